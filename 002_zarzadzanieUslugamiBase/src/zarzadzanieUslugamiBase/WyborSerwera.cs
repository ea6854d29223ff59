/*
 * A SQL Server login dialog. It restores the last server name and Windows-authentication choice
 * from the stored window settings and checks the input. It then logs in through Data.zaloguj and,
 * on success, closes and starts the WAPRO Update program for that server. Both settings are
 * written under the "wapro_ac_log" group during construction and again on every close, so they
 * persist whether or not a login succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.XtraEditors;

namespace zarzadzanieUslugamiBase
{
    public partial class WyborSerwera : XtraForm
    {
        /// <summary>
        /// Set only after Data.zaloguj returns without throwing, so serwer is still null after the
        /// dialog if no login completed.
        /// </summary>
        public string serwer { get; private set; }
        public Boolean uwierzytelnianie { get; private set; }

        public WyborSerwera()
        {
            try
            {
                InitializeComponent();

                //pobieramy nazwę serwera
                try
                {
                    textSerwer.Text = UstawieniaOkien.PobierzDane("wapro_ac_log", "serwer", "").ToString();
                    // The flag is stored as the text from bool.ToString ("True" or "False"), which
                    // Convert.ToBoolean parses back. A failure while reading either value resets
                    // both fields.
                    ch_uwierzytelnianie.Checked = Convert.ToBoolean(UstawieniaOkien.PobierzDane("wapro_ac_log", "logowanie", false));
                }
                catch
                {
                    textSerwer.Text = "";
                    ch_uwierzytelnianie.Checked = false;
                }
                //ZABEZPIECZENIE CZY INACZEJ NIE UZUPELNIA
                UstawieniaOkien.ZapiszUstawienia("wapro_ac_log", "serwer", textSerwer.Text);
                // Saves the values just read, or the reset defaults, so a setting that failed to
                // load is replaced at once.
                UstawieniaOkien.ZapiszUstawienia("wapro_ac_log", "logowanie", ch_uwierzytelnianie.Checked.ToString());
            }
            catch (Exception ex)
            {
                Ostrzezenie o = new Ostrzezenie(ex.Message);
                o.ShowDialog();
            }
        }

        private void bpolacz_Click(object sender, EventArgs e)
        {
            polacz();
        }

        private void polacz()
        {
            try
            {
                if (String.IsNullOrEmpty(textSerwer.Text))
                {
                    Ostrzezenie o = new Ostrzezenie("Nie podano serwera!");
                    o.ShowDialog();
                    return;
                }
                // User name and password are required only when Windows authentication is not
                // ticked.
                if (!ch_uwierzytelnianie.Checked && String.IsNullOrEmpty(textuser.Text))
                {
                    Ostrzezenie o = new Ostrzezenie("Nie podano nazwy użytkownika!");
                    o.ShowDialog();
                    return;
                }
                if (!ch_uwierzytelnianie.Checked && String.IsNullOrEmpty(textpass.Text))
                {
                    Ostrzezenie o = new Ostrzezenie("Nie podano hasła!");
                    o.ShowDialog();
                    return;
                }
                // If the login throws, the catch below shows the message and the form stays open
                // with serwer and uwierzytelnianie unset.
                Data.zaloguj(textSerwer.Text, ch_uwierzytelnianie.Checked, textuser.Text, textpass.Text);

                serwer = textSerwer.Text;
                uwierzytelnianie = ch_uwierzytelnianie.Checked;
                // Close does not end this method. FormClosing saves the settings, and the code
                // below still runs after Close returns.
                base.Close();

                string arg = "";
                // Quotes are stripped from the server name before it is wrapped in quotes. For
                // example, SRV\SQL gives "SRV\SQL " "" "0", which is three arguments, with a
                // trailing space kept inside the first.
                arg = "\"" + serwer.Replace("\"", "") + " \" \"\" \"0\" ";

                Process updaterProcess = new Process();
                string path = System.IO.Path.Combine(PELSANIA.RALSAVEL.WAPROProduct.CommonPath, "WAPRO Update");
                updaterProcess.StartInfo.FileName = System.IO.Path.Combine(path, "WAPROUpdate.exe");
                updaterProcess.StartInfo.Arguments = arg;
                updaterProcess.Start();

            }
            catch (Exception ex)
            {
                Ostrzezenie o = new Ostrzezenie(ex.Message);
                o.ShowDialog();
            }

        }

        private void logowanie_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter pressed in any field reaches this handler; Enter starts a
            // login only while the connect button is visible.
            if (e.KeyCode == Keys.Return && bpolacz.Visible)
            {
                e.Handled = true;
                polacz();
            }
            if (e.KeyCode == Keys.F1)
            {
                btnhlp_uruchom();
                e.Handled = true;
            }
        }

        private void btnhlp_uruchom()
        {
            // This library has no help to open, so F1 is only taken, as in Harmonogram.
        }

        /// <summary>
        /// Runs on every close, including Cancel and after a successful login, so the typed server
        /// and authentication choice are kept even when no login was attempted.
        /// </summary>
        private void WyborSerwera_FormClosing(object sender, FormClosingEventArgs e)
        {
            UstawieniaOkien.ZapiszUstawienia("wapro_ac_log", "serwer", textSerwer.Text);
            UstawieniaOkien.ZapiszUstawienia("wapro_ac_log", "logowanie", ch_uwierzytelnianie.Checked.ToString());
        }
    }
}
