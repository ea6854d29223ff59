/*
 * Grid editor for the configuration row in Konfiguracja.rekord, which Konfiguracja.pobierz must
 * have loaded before the constructor runs. Wypelnij adds one row per name in ustawienia and picks
 * a checkbox, drop-down or text cell from the property's type, keeping the PropertyDescriptor in
 * the row's Tag. When Konfiguracja.konfiguracja_ws is set, it then appends greyed, read-only rows
 * for that object's non-array properties. Zapisz walks the rows, converts each tagged value back
 * to its property type, writes it into the record and saves through Konfiguracja.zapisz.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AlmeVik
{
    /// <summary>
    /// Lists the WAPRO Update settings: those of the configuration row (editable, saved to
    /// WAPRO_KONFIGURACJA) and, read-only, those the update service returned.
    /// </summary>
    public class OknoKonfiguracjaLista : XtraForm
    {
        /// <summary>
        /// Each name must match a property of WAPRO_KONFIGURACJA exactly: for an unknown name
        /// GetProperties returns null, and Wypelnij then fails on p.PropertyType.
        /// </summary>
        private static readonly string[] ustawienia = { "TRYB_PRACY", "LOGOWANIE_SQL", "KATALOG_ZAPISU", "KATALOG_ZAPISU_KOPIE", "AUTO_INSTALACJA", "AUTO_ZAMYKANIE" };
        private readonly DataGridView lista = new DataGridView();
        private readonly SimpleButton bzapisz = new SimpleButton();
        private readonly SimpleButton bzamknij = new SimpleButton();

        public OknoKonfiguracjaLista()
        {
            Text = "Konfiguracja WAPRO Update";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(620, 460);
            lista.Name = "lista";
            lista.Location = new Point(10, 10); lista.Size = new Size(600, 400);
            lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lista.AllowUserToAddRows = lista.AllowUserToDeleteRows = false;
            lista.RowHeadersVisible = false;
            lista.Columns.Add("ustawienie", "Ustawienie");
            lista.Columns.Add("wartosc", "Wartość");
            // The setting names are fixed; only the value column takes edits.
            lista.Columns[0].ReadOnly = true;
            lista.Columns[0].Width = 250; lista.Columns[1].Width = 330;
            bzapisz.Name = "bzapisz"; bzapisz.Text = "Zapisz";
            bzapisz.Location = new Point(430, 425); bzapisz.Size = new Size(85, 23);
            bzapisz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bzapisz.Click += (s, e) => Zapisz();
            bzamknij.Name = "bzamknij"; bzamknij.Text = "Zamknij";
            bzamknij.Location = new Point(525, 425); bzamknij.Size = new Size(85, 23);
            bzamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bzamknij.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lista, bzapisz, bzamknij });
            CancelButton = bzamknij;
            // Mono makes a form's binding context at its first read and rebinds the grid, ending its edit: made here, a list cell's first edit keeps its list.
            BindingContext = new BindingContext();
            // F4 opens an enum setting's list, as under .NET (Mono starts the edit on F4 and leaves the list closed).
            lista.KeyUp += (s, e) => { if (e.KeyCode == Keys.F4 && lista.EditingControl is ComboBox c) c.DroppedDown = true; };
            Wypelnij();
        }

        private void Wypelnij()
        {
            lista.Rows.Clear();
            foreach (var nazwa in ustawienia)
            {
                var p = TypeDescriptor.GetProperties(Konfiguracja.rekord)[nazwa];
                var wiersz = new DataGridViewRow();
                wiersz.Cells.Add(new DataGridViewTextBoxCell { Value = nazwa });
                if (p.PropertyType == typeof(bool))
                    wiersz.Cells.Add(new DataGridViewCheckBoxCell { Value = p.GetValue(Konfiguracja.rekord) });
                else if (p.PropertyType.IsEnum)
                {
                    var c = new DataGridViewComboBoxCell();
                    c.Items.AddRange(Enum.GetNames(p.PropertyType));
                    // The items are enum names, so the value is set as a name string such as
                    // KONFIGURACJA_SERWERA; Zapisz turns it back into the enum with Enum.Parse.
                    c.Value = p.GetValue(Konfiguracja.rekord).ToString();
                    wiersz.Cells.Add(c);
                }
                else wiersz.Cells.Add(new DataGridViewTextBoxCell { Value = p.GetValue(Konfiguracja.rekord) });
                // The Tag marks the row as one to write back. Service rows added below have no
                // Tag, so Zapisz skips them.
                wiersz.Tag = p;
                lista.Rows.Add(wiersz);
            }
            if (Konfiguracja.konfiguracja_ws == null) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(Konfiguracja.konfiguracja_ws))
            {
                // Arrays are left out because Convert.ToString would show only their type name.
                if (p.PropertyType.IsArray) continue;
                int i = lista.Rows.Add("Usługa: " + p.Name, Convert.ToString(p.GetValue(Konfiguracja.konfiguracja_ws)));
                lista.Rows[i].ReadOnly = true;
                lista.Rows[i].DefaultCellStyle.BackColor = SystemColors.Control;
            }
        }

        private void Zapisz()
        {
            try
            {
                // Commits a cell that is still being edited, so its value is in Cells[1].Value
                // before the rows are read.
                lista.EndEdit();
                foreach (DataGridViewRow wiersz in lista.Rows)
                {
                    var p = wiersz.Tag as PropertyDescriptor;
                    if (p == null) continue;
                    object wartosc = wiersz.Cells[1].Value;
                    // An unchecked-but-empty checkbox (null) becomes false and text cells become
                    // strings. Enum text that does not parse throws; the loop stops before
                    // Konfiguracja.zapisz, and the error is shown below.
                    if (p.PropertyType.IsEnum) wartosc = Enum.Parse(p.PropertyType, Convert.ToString(wartosc));
                    else if (p.PropertyType == typeof(bool)) wartosc = Convert.ToBoolean(wartosc ?? false);
                    else wartosc = Convert.ToString(wartosc);
                    p.SetValue(Konfiguracja.rekord, wartosc);
                }
                // Saves the record and commits the session that Konfiguracja.pobierz opened.
                Konfiguracja.zapisz();
                Informacja.Pokaz("Konfiguracja została zapisana.", Informacja.Typy.Informacja);
            }
            catch (Exception ex)
            {
                Informacja.Pokaz("Wystąpił błąd podczas zapisu konfiguracji!\r\n" + ex.Message, Informacja.Typy.e);
            }
        }
    }
}
