/*
 * Shows a small borderless status window; before it appears, the constructor asks for a SQL Server
 * name through the server-choice dialog and ends the process if none was given. Once the window is
 * shown, a background task connects to that server, loads the configuration and hides the window.
 * It then opens the configuration list on the UI thread, after an administrator login if the
 * configuration requires one, and closes the form. Any exception during this is shown in a message
 * box, and the form closes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using WaproUpdateMain;
using AlmeVik;
using static zarzadzanieUslugamiBase.ControlExtensions;
using WAPRO_UPDATE = AlmeVik.WAPRO_UPDATE;

namespace WaproUpdateKonfiguracja
{
    public partial class Oknoglowne : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept so Laduj can read the chosen server name after the constructor returns.
        /// </summary>
        private WyborSerwera _serwer { get; set; } = null;
        public Oknoglowne()
        {
            InitializeComponent();

            Polaczenie.nazwaAplikacji = "WAPRO Update configuration";

            _serwer = new WyborSerwera();
            // Modal, so the constructor waits here until the dialog closes.
            _serwer.ShowDialog();

            // An empty name means the dialog was closed without Polacz; Kill ends the process
            // before Application.Run ever shows this form.
            if (String.IsNullOrEmpty(_serwer.zwroc_serwer()))
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }


        }



        /// <summary>
        /// Runs on a thread-pool task started from Oknoglowne_Shown, so every control change goes
        /// through InvokeIfRequired or Invoke.
        /// </summary>
        private void Laduj()
        {
            try
            {
                this.InvokeIfRequired(value => labelOpis.Visible = value, true);
                this.InvokeIfRequired(value => labelOpis.Text = value, "Trwa łączenie z bazą danych. Proszę czekać...");
                // Repaints the label so the new text is visible before the blocking connection
                // call.
                this.InvokeIfRequired(this.Refresh);
                Polaczenie.inicjuj_polaczenie(_serwer.zwroc_serwer());

                this.InvokeIfRequired(value => labelOpis.Text = value, "Trwa pobieranie konfiguracji. Proszę czekać...");
                this.InvokeIfRequired(this.Refresh);
                Konfiguracja.pobierz(true);
                PobieranieDanych.pobierz_konfiguracje_ws(true);
                this.InvokeIfRequired(value => labelOpis.Text = value, "");
                this.InvokeIfRequired(value => this.Visible = value, false);
                this.InvokeIfRequired(this.Refresh);

                // KonfigStart opens modal dialogs, so it runs on the UI thread; Invoke waits until
                // they close, and the following Close ends Application.Run.
                this.Invoke(new Action(() => KonfigStart()));
                this.Invoke(new Action(() => this.Close()));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Wystąpił błąd podczas nawiązywania połaczenia z serwerem!\r\n" + ex.Message, "WAPRO Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Invoke(new Action(() => this.Close()));
            }
        }

        private void KonfigStart()
        {
            bool status = false;

            // In station-configuration mode no list window is opened and the form just closes.
            if (Konfiguracja.rekord.TRYB_PRACY == WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.KONFIGURACJA_STANOWISKA) return;

            if (Konfiguracja.rekord.LOGOWANIE_SQL)
            {
                LogowanieAdministrator logowanie = new LogowanieAdministrator();
                logowanie.ShowDialog();
                status = logowanie.ZwrocStatusLogowania();
            }
            else status = true;

            if (status)
            {
                using (OknoKonfiguracjaLista KonfigLista = new OknoKonfiguracjaLista())
                {
                    KonfigLista.ShowDialog();
                }
            }
        }


        /// <summary>
        /// Shown fires after the form is first displayed, so the status label can paint while
        /// loading runs off the UI thread.
        /// </summary>
        private void Oknoglowne_Shown(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                Laduj();

            });
        }
    }
}
