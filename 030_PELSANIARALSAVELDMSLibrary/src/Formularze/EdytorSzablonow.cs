using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;

namespace PELSANIA.RALSAVEL.DMS.Library.Formularze
{
    /// <summary>
    /// Edytor szablonu e-mail: nazwa, opis, temat, treść i rodzaj treści (HTML). idSzablonu 0 oznacza
    /// nowy szablon. Zapisz (F10) zapisuje i zamyka z DialogResult.OK, Esc anuluje.
    /// </summary>
    public class EdytorSzablonow : XtraForm
    {
        private Global glob = null;
        private int idSzablonu = 0;
        private TextEdit teNazwa = new TextEdit(), teOpis = new TextEdit(), teTemat = new TextEdit();
        private MemoEdit meTresc = new MemoEdit();
        private CheckEdit ceHtml = new CheckEdit();
        private SimpleButton sBtnZapisz = new SimpleButton(), sBtnAnuluj = new SimpleButton();

        public EdytorSzablonow(Global glob, int idSzablonu)
        {
            this.glob = glob;
            this.idSzablonu = idSzablonu;
            Text = idSzablonu == 0 ? "Nowy szablon e-mail" : "Edycja szablonu e-mail";
            Width = 640; Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            ceHtml.Text = "Treść HTML";
            ceHtml.Checked = true;
            sBtnZapisz.Text = "Zapisz (F10)";
            sBtnAnuluj.Text = "Anuluj (Esc)";
            sBtnAnuluj.DialogResult = DialogResult.Cancel;
            CancelButton = sBtnAnuluj;
            sBtnZapisz.Click += (s, e) => Zapisz();

            TableLayoutPanel tl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 6 };
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Dodaj(tl, "Nazwa", teNazwa); Dodaj(tl, "Opis", teOpis); Dodaj(tl, "Temat", teTemat); Dodaj(tl, "Treść", meTresc);
            tl.Controls.Add(ceHtml, 1, 4);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.Add(sBtnAnuluj); przyciski.Controls.Add(sBtnZapisz);
            sBtnAnuluj.Width = sBtnZapisz.Width = 110;
            tl.Controls.Add(przyciski, 1, 5);
            for (int i = 0; i < 6; i++) tl.RowStyles.Add(i == 3 ? new RowStyle(SizeType.Percent, 100) : new RowStyle(SizeType.Absolute, 32));
            Controls.Add(tl);
            Load += (s, e) => Wczytaj();
        }

        private static void Dodaj(TableLayoutPanel tl, string etykieta, Control kontrolka)
        {
            int wiersz = tl.Controls.Count / 2;
            tl.Controls.Add(new LabelControl { Text = etykieta }, 0, wiersz);
            kontrolka.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tl.Controls.Add(kontrolka, 1, wiersz);
        }

        private void Wczytaj()
        {
            if (idSzablonu == 0) return;
            DataTable dt = ProceduryWbudowane.PobierzSzablon(glob, idSzablonu);
            if (dt == null || dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            teNazwa.Text = r["NAZWA"].ToString();
            teOpis.Text = r["OPIS"].ToString();
            teTemat.Text = r["TEMAT"].ToString();
            meTresc.Text = r["SZABLON_TRESC"].ToString();
            ceHtml.Checked = r["CZY_HTML"].ToString() != "0";
        }

        private void Zapisz()
        {
            if (string.IsNullOrEmpty(teNazwa.Text.Trim()))
            {
                Utils.ErrorMessage("Podaj nazwę szablonu.");
                return;
            }
            try
            {
                ProceduryWbudowane.ZapiszSzablon(glob, idSzablonu, teNazwa.Text.Trim(), teTemat.Text, meTresc.Text, (byte)(ceHtml.Checked ? 1 : 0), teOpis.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Błąd zapisu szablonu. " + ex.Message);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F10)
            {
                sBtnZapisz.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
