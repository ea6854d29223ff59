/*
 * Runs the start-up of a settings window that must end fully configured or throw. The constructor
 * loads the connection settings, asks once for a licence number, fills the month and year pickers
 * and picks the service variant. If the service status is unconfigured or awaiting specification,
 * it chains modal dialogs; each one that is cancelled or not confirmed throws the same exception.
 * It then checks the database structure version, sets certificate mode through ustawCertyfikaty,
 * makes sure automatic tasks exist through uruchomczynnosci and loads base data. Both helpers read
 * and write the shared polaczenie and konfig state.
 */
using System;
using System.Collections.Generic;
using PELSANIA.RALSAVEL;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WAPROBusinesslink;
using MetodyFormatka = WAPROBusinesslink.MetodyFormatka;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for Formatka.xaml
    /// </summary>
    public partial class Formatka : Window
    {
        private bool pobieranie;
        private int aktywnytab;
        private obsKsef obslugaKSEF;
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string dataksefstart = "";

        private List<Uzytkownik> users;
        private List<Kontakt> kontakty;
        private List<PozycjaFirma> firmy;
        private List<PozycjaFirma> firmyJST;
        private List<UzytkownikProgramu> uzytkowncyProgramu;
        private List<LogSynchronizacji> historia;
        private List<BladKsef> bladyksef;
        private Polaczenie polaczenie;
        /// <summary>
        /// Replaced with a fresh, newly loaded instance on every call of ustawCertyfikaty.
        /// </summary>
        private Konfiguracja konfig;
        private List<GrupaParamtrow> grupy;
        /// <summary>
        /// True for the whole constructor and cleared only on its last line, so code run while the
        /// controls are being set up can tell it apart from user edits.
        /// </summary>
        private bool ladowanie;
        private bool cert_firmy, cert_firmy_off;
        private string cert_firmy_nazwa, cert_firmy_nazwa_off;

        /// <summary>
        /// The _obslugaKSEF argument is only a starting value: it is overwritten from the
        /// application variant below. Callers must catch the exceptions thrown when setup is
        /// abandoned.
        /// </summary>
        public Formatka(obsKsef _obslugaKSEF, Polaczenie _polaczenie)
        {
            ladowanie = true;
            InitializeComponent();
            MetodyFormatka.ustawparametrypodpisu();
            this.polaczenie = _polaczenie;
            // Both loads must come before the licence and status checks, which read fields they
            // fill.
            polaczenie.zaladuj();
            polaczenie.zaladujtrybtestowy();
            obslugaKSEF = _obslugaKSEF;
            wyborDaty.SelectedDate = DateTime.Now;

            // The licence dialog is shown at most once. The second check below throws if the
            // number is still empty after it closes.
            if (String.IsNullOrEmpty(polaczenie.aplikacja_numer_licencji))
            {
                UzupelnienieLicencji uzupelnienieLicencji = new UzupelnienieLicencji(this.polaczenie);
                uzupelnienieLicencji.ShowDialog();
            }
            if (String.IsNullOrEmpty(polaczenie.aplikacja_numer_licencji))
            { 
                throw new Exception("Usługa nie została skonfigurowana.");    
            }

            // Maps month 1–12 to index 0–11, for example March gives index 2. This relies on mies
            // holding the twelve months in order.
            mies.SelectedIndex = DateTime.Now.Month - 1;
            // Lists every year from 2021 up to the current year. For 2024 that gives four items,
            // and the last one (the current year) is selected next.
            for (int i = 2021; i <= DateTime.Now.Year; i++)
            {
                rok.Items.Add(i.ToString());
            }
            rok.SelectedIndex = rok.Items.Count - 1;
            // The check ignores case because the text is upper-cased first. Any variant containing
            // BIURO selects KsefBiuro; everything else selects KsefZwykly.
            if (polaczenie.aplikacja_wariant.ToUpper().Contains("BIURO"))
                obslugaKSEF = obsKsef.KsefBiuro;
            else
                obslugaKSEF = obsKsef.KsefZwykly;

            // Captured before any dialog runs, because MainWindow and the reload below can change
            // status_uslugi. Later branches need the status the window started with.
            bool konfiguracjawstepna = (int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.nieskonfigurowana;
            
            if ((int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.musirozpoczacspecyfikacje_klient ||
                (int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.musirozpoczacspecyfikacje_maniak || 
                (int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.nieskonfigurowana)
            {
                // konfiguracja wstepna

                    if (konfiguracjawstepna)
                    {
                        // The demo notice appears only in test mode, and only during first-time
                        // configuration.
                        if (polaczenie.tryb_testowyBL)
                        {
                            // TRYB DEMONSTRACYJNY
                            TrybDEMO trybDEMO = new TrybDEMO();
                            trybDEMO.ShowDialog();

                            if (!trybDEMO.OK) throw new Exception("Usługa nie została skonfigurowana.");
                        }


                        // The start wizard must end with OK, or setup stops here.
                        Kreator_start start = new Kreator_start(obslugaKSEF, polaczenie);
                        start.ShowDialog();

                        if (!start.OK) throw new Exception("Usługa nie została skonfigurowana.");

                    }




                    // The mode choice is offered only when the status is still unconfigured, an
                    // internal NIP is set and tryb_jst is non-zero. A returned tryb of 0 counts as
                    // a cancel.
                    if ((int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.nieskonfigurowana && !String.IsNullOrEmpty(polaczenie.nip_wewnetrzny) && polaczenie.tryb_jst != 0)
                    {
                        int tryb = 0;

                        WybierzTrybJST jst = new WybierzTrybJST(polaczenie);
                        jst.ShowDialog();
                        tryb = jst.tryb;
                        if (tryb == 0)
                        {
                         throw new Exception("Usługa nie została skonfigurowana.");   
                        }
                        else
                        {
                            polaczenie.ustaw_tryb_jst(tryb);
                        }

                    }

                    // Shown for all three incomplete statuses, not only first-time configuration.
                    MainWindow okno = new MainWindow(polaczenie);

                    okno.ShowDialog();

                    // Reloaded so that the status check below sees what the MainWindow dialog
                    // saved.
                    polaczenie.zaladuj();


                    // If the status is still one of the three incomplete values, the window cannot
                    // continue.
                    if ((int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.musirozpoczacspecyfikacje_klient || (int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.musirozpoczacspecyfikacje_maniak || (int)polaczenie.status_uslugi == (int)Polaczenie.statusy_uslugi.nieskonfigurowana)
                    {
                        throw new Exception("Usługa nie została skonfigurowana.");
                    }




                    // Only first-time configuration runs the certificate setup, the full wizard
                    // and task creation here. Both ustawCertyfikaty and the task check run again
                    // further down.
                    if (konfiguracjawstepna)
                    {
                    ustawCertyfikaty();

                        Kreator kreator = new Kreator(obslugaKSEF, polaczenie);

                        kreator.ShowDialog();


                        uruchomczynnosci();
                    }

                // Reached on every pass through the configuration branch, whether it was
                // first-time setup or not.
                pobierzstatystyki(true);
                wlaczocr();
            }

            // A database newer than the module blocks startup. A mere mismatch only shows a
            // warning and continues.
            if (polaczenie.wersja_strukturBLSPR_blokuj)
            {

                throw new Exception("Uwaga! Wersja struktur w bazie danych jest wyższa niż wersja modułu Busiensslink! Wersja struktur w bazie danych: " + polaczenie.wersja_strukturBL + ", wersja modułu Busiensslink: " + polaczenie.wersja_strukturBLAkt + ". Zaktualizuj program do najnowszej wersji lub zainstaluj wszystkie aktualizacje WAPRO Update!");

            }
            if (!polaczenie.wersja_strukturBLSPR)
            {

                Ostrzezenie ost = new Ostrzezenie("Uwaga! Wersja struktur w bazie danych nie jest zgodna z wersją modułu Busiensslink! Wersja struktur w bazie danych: " + polaczenie.wersja_strukturBL + ", wersja modułu Busiensslink: " + polaczenie.wersja_strukturBLAkt + ". Zaktualizuj program do najnowszej wersji lub zainstaluj wszystkie aktualizacje WAPRO Update!", polaczenie);
                ost.ShowDialog();

            }


            // Runs on every start, after any configuration branch, so certificate mode reflects
            // the current token state.
            ustawCertyfikaty();


            // When no tasks are defined, a normal start asks the user first. A start that just did
            // first-time configuration creates them without asking.
            if (!polaczenie.sprawdzZadaniaBL())
            {
                if (!konfiguracjawstepna)
                {
                    Pytanie pytanie = new Pytanie("Dla firmy " + polaczenie.dzierzawca_nazwa + " w bazie danych " + polaczenie.baza + " nie ma zdefiniowanych zadań busiensslink / KSeF w czynnościach automatycznych. Czy chcesz utworzyć zadania i uruchomić synchronizację bazy " + polaczenie.baza + " z usługą businesslink / KSeF?", polaczenie);
                    pytanie.ShowDialog();
                    if (pytanie.tak)
                        uruchomczynnosci();

                }
                else
                {
                    uruchomczynnosci();
                }
            }

            // Base data is loaded only after every check has passed.
            zaladujPodstawowe();


            ladowanie = false;
        }

        /// <summary>
        /// Creates the tasks before asking anything, so they exist even if the user declines to
        /// open the service manager.
        /// </summary>
        private void uruchomczynnosci()
        {
            polaczenie.utworzZadaniaBL();
                
            Pytanie pytanie = new Pytanie("Uwaga. Do prawidłowej wymiany danych niezbędna jest działająca usługa WAPRO czynności automatyczne. Konfiguracja jej zalecana jest tylko na komputerze będącym serwerem aplikacji. Czy chcesz uruchomić aplikację WAPRO Czynności automatyczne i skonfigurować usługę?", polaczenie);
            pytanie.ShowDialog();

            if (pytanie.tak)
            {
                // Topmost is dropped so the external manager is not hidden behind this window.
                // WaitForExit then blocks this thread until the manager closes, and Topmost is
                // restored afterwards.
                this.Topmost = false; 


                Process proc = System.Diagnostics.Process.Start(Path.Combine(Path.Combine(WAPROProduct.CommonPath, "WAPRO Czynnosci automatyczne"), "zarzadzanieUslugamiWin.exe"));
                proc.WaitForExit();
                this.Topmost = true;
            }
        }

        /// <summary>
        /// Decides whether to switch to certificate mode. It returns without changes when
        /// certyfikatKSeF is already set. It switches when no token row exists for this firm and
        /// program code, or when a token warning is returned and the user agrees.
        /// </summary>
        private void ustawCertyfikaty()
        {
            konfig = new Konfiguracja();
            konfig.pobierz(polaczenie.id_firmy, polaczenie, (int)polaczenie.aplikacja_prgkod, true);
            // The connection is opened here because both commands below use polaczenie.cn.
            polaczenie.otworz();

            if (konfig.certyfikatKSeF)
                return;

            bool jest = false;
            // Only checks whether at least one token row exists; the row's contents are not read.
            using (SqlCommand cn = new SqlCommand("select top 1 * from WAPROERP_PELSANIA_USLUGI_BL_KSEF_TOKEN where ID_FIRMY=@ID_FIRMY and PRG_KOD = @PRG_KOD", polaczenie.cn))
            {
                cn.CommandType = CommandType.Text;
                cn.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                cn.Parameters.Add(new SqlParameter("@PRG_KOD", (int)polaczenie.aplikacja_prgkod));

                using (SqlDataReader reader = cn.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        jest = true;

                    }

                    reader.Close();
                }
            }


            // With no token on record, certificate mode is set without asking the user.
            if (!jest)
            {
                konfig.ustawtokenceryfikat();
                return;
            }


            // The third argument is fixed at 1. A non-empty result means there is a token warning,
            // which triggers the question to the user.
            string zapytanie = "select dbo.WAPROERP_PELSANIA_Uslugi_Func_OstrzegajOTokenach(@ID_FIRMY, @PRG_KOD, 1)";
            string rezultat = "";
            using (SqlCommand cn = new SqlCommand(zapytanie, polaczenie.cn))
            {
                cn.CommandType = CommandType.Text;
                cn.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                cn.Parameters.Add(new SqlParameter("@PRG_KOD", (int)polaczenie.aplikacja_prgkod));

                using (SqlDataReader reader = cn.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        rezultat = reader.GetString(0);
                    }

                    reader.Close();
                }
            }

            // If the user declines, the method ends without changing konfig.
            if (!String.IsNullOrEmpty(rezultat))
            {
                PytanieCertyfikat okno = new PytanieCertyfikat();
                okno.ShowDialog();

                if (okno.tak)
                {
                    konfig.ustawtokenceryfikat();
                    return;
                }
            }
        }
    }
}
