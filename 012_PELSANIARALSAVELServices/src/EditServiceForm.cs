/*
 * A dialog that creates a Windows service from defaults supplied by an ISupportServices handler: a
 * free service name, the connection-file path, the exe, server, database and authentication mode.
 * Admin mode unlocks the server, database and authentication fields and the file picker. The
 * button, F10 and automatic mode all go through UtworzUsluge, which hands the connection-file path
 * to the handler, starts the returned service and closes the form with OK. In automatic mode the
 * form is hidden on Shown and only a Yes/No question is shown.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Services
{
    public partial class EditServiceForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies every default and does the creation and start; the authentication combo writes
        /// back to it on each change.
        /// </summary>
        private ISupportServices ObslugaUslug;
        private string nazwaUslugi = string.Empty;
        private string nazwaUslugiWyswietlana = string.Empty;
        private string sciezkaPliku = string.Empty;

        public EditServiceForm(ISupportServices obslugaUslug)
        {
            InitializeComponent();
            this.ObslugaUslug = obslugaUslug;

            // The three out values are read once here; the name and display name are reused
            // unchanged when the service is created.
            ObslugaUslug.PodajWolnaNazweUslugi(out nazwaUslugi, out nazwaUslugiWyswietlana, out sciezkaPliku);
            txtNazwaUslugi.Text = nazwaUslugi;
            txtPlikExeUslugi.Text = ObslugaUslug.PlikEXEUslugi;
            txtSciezkaPlikuPolaczen.Text = sciezkaPliku;
            txtSerwer.Text = ObslugaUslug.Serwer;
            txtBaza.Text = ObslugaUslug.Baza;
            cmbUwierzytelnianie.Text = ObslugaUslug.Uwierzytelnianie;
            // Outside admin mode the fields stay read-only and the file button disabled, as set in
            // the designer.
            if (ObslugaUslug.AdminMode)
            {
                sBtnWybierzPlik.Enabled = true;
                txtSerwer.ReadOnly = false;
                txtBaza.ReadOnly = false;
                cmbUwierzytelnianie.ReadOnly = false;
            }

            // In automatic mode the form starts minimized; EditServiceForm_Shown then hides it and
            // asks the question instead.
            if(ObslugaUslug.AutoDodawanie)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void UtworzUsluge()
        {
            try
            {
                System.Collections.Generic.List<string> argumenty = new System.Collections.Generic.List<string>();
                // The connection-file path is the only argument passed to the created service.
                argumenty.Add(txtSciezkaPlikuPolaczen.Text);
                // Server and database edited by an admin go to the handler that writes them into
                // the connection file.
                if (ObslugaUslug is SupportAukcje aukcje) { aukcje.Serwer = txtSerwer.Text; aukcje.Baza = txtBaza.Text; }
                else if (ObslugaUslug is SupportSubskrypcje subskrypcje) { subskrypcje.Serwer = txtSerwer.Text; subskrypcje.Baza = txtBaza.Text; }
                else if (ObslugaUslug is SupportUpdate update) { update.Serwer = txtSerwer.Text; update.Baza = txtBaza.Text; }

                // A null result leaves DialogResult untouched, so nothing is started and the form
                // keeps its current result.
                ServiceState r = ObslugaUslug.UtworzUsluge(this.nazwaUslugi, ObslugaUslug.PlikEXEUslugi, argumenty, nazwaUslugiWyswietlana, ObslugaUslug.OpisUslugi);

                if (r != null)
                {
                    ObslugaUslug.UruchomUsluge(r);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (WarningException wex)
            {
                // Only WarningException is caught here; any other exception leaves this method.
                Utils.WarningMessage(wex.Message);

                if (ObslugaUslug.AutoDodawanie)
                {
                    // Abort marks a failed automatic creation, apart from the Cancel set in
                    // EditServiceForm_Shown.
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }
        }

        private void sBtnWybierzPlik_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Pliki połączeń (*.XML;*.xml)|*.XML;*.xml";
            openFileDialog.Title = "Wybierz plik połączeń";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtSciezkaPlikuPolaczen.Text = openFileDialog.FileName;
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Esc closes the form, the same as the Anuluj button.
            if (keyData == (System.Windows.Forms.Keys.Escape))
            {
                this.Close();
                return true;
            }
            else if (keyData == System.Windows.Forms.Keys.F10)
            {
                // F10 is the key the form shows next to "Utwórz usługę".
                UtworzUsluge();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void sBtnUtworzUsluge_Click(object sender, System.EventArgs e)
        {
            UtworzUsluge();
        }

        private void cmbUwierzytelnianie_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Authentication goes to the handler at once, while server and database are copied
            // only at creation.
            ObslugaUslug.Uwierzytelnianie = cmbUwierzytelnianie.Text;
        }

        private void sBtnAnuluj_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void EditServiceForm_Shown(object sender, System.EventArgs e)
        {
            if (ObslugaUslug.AutoDodawanie)
            {
                Visible = false;
                // Cancel is set first, so declining, or a null result from creation, leaves the
                // hidden form closing with Cancel; success overwrites it with OK.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Czy chcesz utworzyć usługę " + nazwaUslugi + "?", "Uwaga!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    UtworzUsluge();
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
        }
    }
}
