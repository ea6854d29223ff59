/*
 * Drives a WPF window that looks up, registers or activates a tenant for the service named by
 * polaczenie.kod_uslugi, with one shared Polaczenie object holding all state. The constructor
 * loads the connection and checks structure versions. Window_Loaded strips the system menu and
 * starts wyszukajTenanta, which fetches tenant data through MetodyFormatka, may ask whether this
 * is a branch, reconciles licence changes, picks a licence when only one fits, and then fills the
 * form through odswiez_dane. odswiez_dane maps status_uslugi to the visible buttons, banners,
 * title and editable fields, and totals the window height in wysokosc_okna. Button handlers check
 * the form fields and start zalozTenanta or aktywujTenanta, which copy the form into polaczenie
 * and call AktualizacjaTenanta; a failure swaps the form for an error panel, and blad_wyjdz
 * decides whether the back button returns to the form or closes the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Logika interakcji dla klasy MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Ustawienia okna

        /// <summary>
        /// Height the full form should take, as computed by odswiez_dane: it starts at 420 and each
        /// status banner shown adds 40, so a trial banner gives 460. bWroc_Click restores this
        /// height when returning from the error panel.
        /// </summary>
        double wysokosc_okna = 420;

        /// <summary>
        /// Set only when wyszukajTenanta fails. bWroc_Click then closes the window instead of
        /// returning to a form that was never filled.
        /// </summary>
        bool blad_wyjdz = false;

        /// <summary>
        /// Win32 index that selects the window style word for GetWindowLong/SetWindowLong.
        /// Window_Loaded clears the WS_SYSMENU bit from that word, which removes the title-bar
        /// system menu and its close box.
        /// </summary>
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// P/Invoke reading the 32-bit style word; SetWindowLong below writes it back after the bit
        /// is cleared.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        #endregion

        #region Połączenie

        /// <summary>
        /// Shared state for the whole window. Every method reads the service code, status and
        /// licence fields from it and writes chosen values back, so the form always shows what this
        /// object held at the last odswiez_dane call.
        /// </summary>
        WAPROBusinesslink.Polaczenie polaczenie;

        #endregion

        #region Konstruktor

        /// <summary>
        /// zaladuj runs before anything else because the version flags and kod_uslugi checked here
        /// come from it. For any service code other than "portalhr", a set
        /// wersja_strukturBLSPR_blokuj throws, so the window is never built and the exception
        /// reaches whoever creates it. A false wersja_strukturBLSPR only raises a modal warning,
        /// and construction then continues. The window starts at the compact 500×200 loading size;
        /// odswiez_dane applies the full size later.
        /// </summary>
        public MainWindow(WAPROBusinesslink.Polaczenie _polaczenie)
        {
            InitializeComponent();

            polaczenie = _polaczenie;
            polaczenie.zaladuj();

            // ToLower makes the match case-insensitive, so "PortalHR" also skips the version
            // checks.
            if (polaczenie.kod_uslugi.ToLower() != "portalhr")
            {
                // The blocking flag is tested first and takes precedence over the non-blocking
                // mismatch.
                if (polaczenie.wersja_strukturBLSPR_blokuj)
                {
                    throw new Exception("Uwaga! Wersja struktur w bazie danych jest wyższa niż wersja modułu Busiensslink! Wersja struktur w bazie danych: " + polaczenie.wersja_strukturBL + ", wersja modułu Busiensslink: " + polaczenie.wersja_strukturBLAkt + ". Zaktualizuj program do najnowszej wersji lub zainstaluj wszystkie aktualizacje WAPRO Update!");
                }
                else if (!polaczenie.wersja_strukturBLSPR)
                {
                    Ostrzezenie ost = new Ostrzezenie("Uwaga! Wersja struktur w bazie danych nie jest zgodna z wersją modułu Busiensslink! Wersja struktur w bazie danych: " + polaczenie.wersja_strukturBL + ", wersja modułu Busiensslink: " + polaczenie.wersja_strukturBLAkt + ". Zaktualizuj program do najnowszej wersji lub zainstaluj wszystkie aktualizacje WAPRO Update!", polaczenie);
                    // ShowDialog blocks the constructor until the user dismisses the warning.
                    ost.ShowDialog();
                }
            }

            wysokosc_okna = 420;

            // Compact size that matches the loading panel shown while wyszukajTenanta runs.
            this.Height = 200;
            this.Width = 500;
        }

        /// <summary>
        /// Rebuilds the whole form from polaczenie: the block notice, status banners and height,
        /// the branch/JST fields, the service and program headers, the owner and admin fields, and
        /// the per-status buttons and editable fields. It runs after a successful lookup and again
        /// from bWroc_Click, so it resets the height and banners on each call instead of adding to
        /// earlier values.
        /// </summary>
        void odswiez_dane()
        {
            // A blocked API produces a modal notice only; the rest of the form is still filled
            // below.
            if (polaczenie.blokada_api)
            {
                Ostrzezenie ost = new Ostrzezenie("Komunikacja z usługą " + (polaczenie.kod_uslugi.ToLower() == "portalhr" ? "PortalHR" : "BusinessLink") + " została zablokowana dnia " + polaczenie.data_blokady_api.ToShortDateString() + " o godzinie " + polaczenie.data_blokady_api.ToShortTimeString() + ". " + polaczenie.powod_blokady_api + ". Skontaktuj się z serwisem WAPRO lub swoim Partnerem.", polaczenie);
                ost.ShowDialog();
            }

            // Reset before banner heights are added, so repeated calls do not grow the window. Two
            // calls with a trial banner both give 460, not 500.
            wysokosc_okna = 420;

            // All banners are hidden first; at most one of the branches below makes one visible.
            trybtestowy.Visibility = System.Windows.Visibility.Hidden;
            trybtestowyprzeterminowany.Visibility = System.Windows.Visibility.Hidden;
            trybprzeterminowany.Visibility = System.Windows.Visibility.Hidden;

            // The trial banner needs both the okres_probny flag and the in-trial status; the flag
            // alone falls through to the other checks.
            if (polaczenie.okres_probny && polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.w_trakcie_okresu_probnego)
            {
                trybtestowy.Visibility = System.Windows.Visibility.Visible;
                trybprzeterminowany.Visibility = System.Windows.Visibility.Hidden;
                wysokosc_okna += 40;

                // Looks through the banner's Bold inlines for Runs containing the placeholder
                // "XXX" and puts in the number of days left on the service licence. An expiry on
                // the 20th seen on the 15th gives 5, and a past expiry gives a negative number.
                trybtestowytekst.Inlines.ToList<Inline>().ForEach(en =>
                {
                    if (en.GetType() == typeof(Bold))
                    {
                        ((Bold)en).Inlines.ToList<Inline>().ForEach(en2 =>
                        {
                            if (en2.GetType() == typeof(Run))
                            {
                                Run zm = (Run)en2;
                                if (zm.Text.Contains("XXX"))
                                {
                                    // Taking .Date on both sides drops the time of day, so the
                                    // difference counts whole calendar days.
                                    TimeSpan wyn = polaczenie.usluga_licencja_data_waznosci.Date - DateTime.Now.Date;

                                    zm.Text = zm.Text.Replace("XXX", wyn.Days.ToString());
                                }
                            }
                        });
                    }
                });
            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.wygasl)
            {
                // Expired service shows its own banner and adds the same 40 to the height.
                trybtestowy.Visibility = System.Windows.Visibility.Hidden;
                wysokosc_okna += 40;
                trybprzeterminowany.Visibility = System.Windows.Visibility.Visible;
            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.usunieto_probne)
            {
                // Removed trial shows the expired-trial banner.
                trybtestowy.Visibility = System.Windows.Visibility.Hidden;
                wysokosc_okna += 40;
                trybtestowyprzeterminowany.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Any other status shows no banner and leaves the height at 420.
                trybtestowy.Visibility = System.Windows.Visibility.Hidden;
            }

            // Head office with no nip_wewnetrzny hides both panels. Any non-empty nip_wewnetrzny
            // shows the JST panel whatever oddzial is. Otherwise a non-empty id_wewnetrzne shows
            // the branch panel. When none of these holds, both panels keep their previous
            // visibility.
            if (polaczenie.oddzial == Polaczenie.oddzial_typ.Centrala && String.IsNullOrEmpty(polaczenie.nip_wewnetrzny))
            {
                oddzial.Visibility = Visibility.Hidden;
                jst.Visibility = Visibility.Hidden;
            }
            else if(!String.IsNullOrEmpty(polaczenie.nip_wewnetrzny))
            {
                oddzial.Visibility = Visibility.Hidden;
                jst.Visibility = Visibility.Visible;
            }
            else if (!String.IsNullOrEmpty(polaczenie.id_wewnetrzne))
            {
                oddzial.Visibility = Visibility.Visible;
                jst.Visibility = Visibility.Hidden;
            }

            // Both ID boxes receive the same id_wewnetrzne; only the visible panel shows it.
            nip_jst.Text = polaczenie.nip_wewnetrzny;
            ID_KSEF_oddzialu.Text = polaczenie.id_wewnetrzne;
            ID_KSEF_jst.Text = polaczenie.id_wewnetrzne;

            // The full form is always 830 wide; its height comes from the banner total above.
            this.Height = wysokosc_okna;
            this.Width = 830;

            // The service code, compared case-insensitively, picks the group headers and the
            // consent text. Any other code keeps the defaults set in XAML.
            if (polaczenie.kod_uslugi.ToLower() == "portalhr")
            {
                Administrator.Header = "Administrator usługi PortalHR";
                LicencjaUsluga.Header = "PortalHR";
                choscon.Text = "Oświadczam, że zapoznałem się i akceptuję regulamin usługi PortalHR oraz umowę powierzenia przetwarzania danych osobowych.";
            }
            else if (polaczenie.kod_uslugi.ToLower() == "businesslink")
            {
                Administrator.Header = "Administrator usługi Businesslink";
                LicencjaUsluga.Header = "BusinessLink";
                choscon.Text = "Oświadczam, że zapoznałem się i akceptuję regulamin usługi Businesslink oraz umowę powierzenia przetwarzania danych osobowych.";
            }
            // Each program code sets its own licence header. A code not listed here keeps the XAML
            // default header.
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Fakir)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Fakir";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Kaper)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Kaper";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Mag)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Mag";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Fakturka)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Fakturka";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Best)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Best";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Gang)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Gang";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Analizy)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Analizy";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Mobile)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Mobile";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.Aukcje)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO Aukcje";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.JPK)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO JPK";
                }
            }
            if (polaczenie.aplikacja_prgkod == WAPROBusinesslink.Polaczenie.programy.PPK)
            {
                {
                    LicencjaProgram.Header = "Licencja WAPRO PPK";
                }
            }

            // Owner and program data are copied again on every call, so they follow polaczenie
            // after each lookup.
            nazwa_wlascieciela.Text = polaczenie.wlasciciel_nazwa_pelna;
            nip_wlascieciela.Text = polaczenie.wlasciciel_nip;
            numer_licencji.Text = polaczenie.aplikacja_numer_licencji;
            // The program licence number becomes editable only when the connection has none.
            // bDemo, bRozpocznij and bAktywuj all refuse to proceed while it is empty.
            if (String.IsNullOrEmpty(numer_licencji.Text))
            {
                numer_licencji.IsReadOnly = false;
            }
            Wersja_programu.Text = polaczenie.aplikacja_wersja;
            Wariant_programu.Text = polaczenie.aplikacja_wariant;
            // Admin fields are filled from polaczenie only while the e-mail box is empty, so
            // values typed in or picked with bWybierz survive a refresh after an error. Each
            // service code reads its own set of admin fields.
            if (String.IsNullOrEmpty(adres_admin.Text))
            {
                if (polaczenie.kod_uslugi.ToLower() == "portalhr")
                {
                    imie_admin.Text = polaczenie.admin_imie;
                    nazwisko_admin.Text = polaczenie.admin_nazwisko;
                    adres_admin.Text = polaczenie.admin_email;
                }
                else if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    imie_admin.Text = polaczenie.admin_imiebl;
                    nazwisko_admin.Text = polaczenie.admin_nazwiskobl;
                    adres_admin.Text = polaczenie.admin_emailbl;
                }
            }

            // Service licence variant and package are shown in every status; the licence number
            // and expiry are set per status below.
            wariant.Text = polaczenie.usluga_licencja_wariant;
            zasob.Text = polaczenie.usluga_licencja_pakiet;

            // Start status is the registration form. okres_probny decides whether the trial button
            // or the start button is shown. Admin and partner fields are unlocked and given white
            // backgrounds, and bWybierz lets the user pick an administrator from a list.
            if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.start)
            {
                numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    Title = "Formularz rejestracyjny usługi Businesslink";
                }
                else
                {
                    Title = "Formularz rejestracyjny usługi PortalHR";
                }
                aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                if (!polaczenie.okres_probny)
                {
                    bDemo.Visibility = Visibility.Hidden;
                    bRozpocznij.Visibility = Visibility.Visible;
                }
                else
                {
                    bDemo.Visibility = Visibility.Visible;
                    bRozpocznij.Visibility = Visibility.Hidden;
                }

                // Activation is not offered before a tenant exists.
                bAktywuj.Visibility = Visibility.Hidden;
                bAktywuj.Visibility = Visibility.Hidden;

                // Only in start status can the admin fields be edited; no other branch unlocks
                // them.
                nip_partera.IsReadOnly = false;
                imie_admin.IsReadOnly = false;
                nazwisko_admin.IsReadOnly = false;
                adres_admin.IsReadOnly = false;
                bWybierz.Visibility = Visibility.Visible;

                nip_partera.Background = new SolidColorBrush(Colors.White);
                imie_admin.Background = new SolidColorBrush(Colors.White);
                nazwisko_admin.Background = new SolidColorBrush(Colors.White);
                adres_admin.Background = new SolidColorBrush(Colors.White);

            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.w_trakcie_okresu_probnego)
            {
                // During a trial the form keeps its registration title but offers activation
                // instead. Consent is ticked and locked because it was given at registration. The
                // partner NIP stays editable.
                numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    Title = "Formularz rejestracyjny usługi Businesslink";
                }
                else
                {
                    Title = "Formularz rejestracyjny usługi PortalHR";
                }
                aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                bDemo.Visibility = Visibility.Hidden;
                bRozpocznij.Visibility = Visibility.Hidden;
                bAktywuj.Visibility = Visibility.Visible;

                Oswiadczenie.IsChecked = true;
                Oswiadczenie.IsEnabled = false;

                nip_partera.IsReadOnly = false;
                bWybierz.Visibility = Visibility.Hidden;
            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.usunieto_probne)
            {
                // A removed trial offers the same activation path as a running trial.
                numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    Title = "Formularz rejestracyjny usługi Businesslink";
                }
                else
                {
                    Title = "Formularz rejestracyjny usługi PortalHR";
                }
                aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                bRozpocznij.Visibility = Visibility.Hidden;
                bDemo.Visibility = Visibility.Hidden;
                bAktywuj.Visibility = Visibility.Visible;

                Oswiadczenie.IsChecked = true;
                Oswiadczenie.IsEnabled = false;

                nip_partera.IsReadOnly = false;
                bWybierz.Visibility = Visibility.Hidden;
            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.aktywny)
            {
                // An active service switches the title to configuration and hides every action
                // button, so the window only shows data.
                numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    Title = "Konfiguracja usługi Businesslink";
                }
                else
                {
                    Title = "Konfiguracja usługi PortalHR";
                }
                aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                bRozpocznij.Visibility = Visibility.Hidden;
                bDemo.Visibility = Visibility.Hidden;
                bAktywuj.Visibility = Visibility.Hidden;

                Oswiadczenie.IsChecked = true;
                Oswiadczenie.IsEnabled = false;

                bWybierz.Visibility = Visibility.Hidden;
            }
            else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.wygasl)
            {
                // An expired service is shown like an active one: the configuration title and no
                // action buttons.
                numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                if (polaczenie.kod_uslugi.ToLower() == "businesslink")
                {
                    Title = "Konfiguracja usługi Businesslink";
                }
                else
                {
                    Title = "Konfiguracja usługi PortalHR";
                }
                aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                bRozpocznij.Visibility = Visibility.Hidden;
                bDemo.Visibility = Visibility.Hidden;
                bAktywuj.Visibility = Visibility.Hidden;

                Oswiadczenie.IsChecked = true;
                Oswiadczenie.IsEnabled = false;

                bWybierz.Visibility = Visibility.Hidden;
            }
            // Partner NIP is reloaded after the status branches in every case, so the connection's
            // value replaces anything typed earlier.
            nip_partera.Text = polaczenie.partnera_nip;

            // The office panel applies only to the Mag and Fakturka program codes with
            // wersja_biuro set. Nothing here hides it again, so once shown it stays visible.
            if (polaczenie.aplikacja_prgkod == Polaczenie.programy.Mag || polaczenie.aplikacja_prgkod == Polaczenie.programy.Fakturka)
            {
                if (polaczenie.wersja_biuro)
                {
                    BiuroInfo.Visibility = Visibility.Visible;
                    nazwa_biura.Text = polaczenie.dzierzawca_nazwa_pelna;
                    nip_biura.Text = polaczenie.dzierzawca_nip;
                }
            }
        }

        #endregion

        #region Przyciski

        private void bZamknij_Click(object sender, RoutedEventArgs e)
        {
            // Closes without saving; nothing from the form is kept in polaczenie.
            this.Close();
        }

        /// <summary>
        /// Works out the start button's state from the current box state rather than from the event
        /// type. The button that matches okres_probny is enabled only when consent is ticked and a
        /// service licence number is present; otherwise it is disabled.
        /// </summary>
        private void Oswiadczenie_Checked(object sender, RoutedEventArgs e)
        {
            if (Oswiadczenie.IsChecked == true && !String.IsNullOrEmpty(numer_licencji_usluga.Text))
            {
                if (polaczenie.okres_probny)
                {
                    bDemo.IsEnabled = true;
                }
                else
                {
                    bRozpocznij.IsEnabled = true;
                }
            }
            else
            {
                if (polaczenie.okres_probny)
                {
                    bDemo.IsEnabled = false;
                }
                else
                {
                    bRozpocznij.IsEnabled = false;
                }
            }
        }

        #endregion

        #region Konfiguracja

        /// <summary>
        /// Runs once from Window_Loaded. It shows the loading panel, fetches tenant data, may ask
        /// whether this is a branch, checks that licences exist, reports licence changes and pushes
        /// them to the server, selects a licence when only one fits, and then shows the form
        /// through odswiez_dane. Any exception from these steps, including after an await, lands in
        /// the catch below. The catch shows the message in the error panel and sets blad_wyjdz.
        /// </summary>
        async void wyszukajTenanta()
        {
            try
            {
                this.Height = 200;
                this.Width = 500;
                Dane.Visibility = System.Windows.Visibility.Hidden;
                ladowanie.Visibility = System.Windows.Visibility.Visible;

                // The status is saved before the fetch, which can change status_uslugi. The
                // notices and the update decision below depend on the status the window opened
                // with.
                WAPROBusinesslink.Polaczenie.statusy_uslugi status_start = polaczenie.status_uslugi;

                Takcja.Text = "Trwa pobieranie danych...";
                // Fills polaczenie with tenant and licence data; the checks below read from it.
                await MetodyFormatka.pobierzDaneTenanta(polaczenie);

                // The branch question appears only when all of these hold: tenant and licence
                // exist, the window opened in start status, tenant_id is known, the service is
                // "businesslink", the program licence number differs from the one that created the
                // tenant, sprawdzDzierzawceNaSerwerze returns false for this tenant, and the
                // current mode is head office.
                if (polaczenie.jest_tenant && polaczenie.jest_licencja && status_start == WAPROBusinesslink.Polaczenie.statusy_uslugi.start && !String.IsNullOrEmpty(polaczenie.tenant_id) && polaczenie.kod_uslugi.ToLower() == "businesslink" && polaczenie.aplikacja_numer_licencji != polaczenie.aplikacja_zakladajaca_numer_licencji && !MetodyFormatka.sprawdzDzierzawceNaSerwerze(polaczenie, polaczenie.tenant_id) && polaczenie.oddzial == Polaczenie.oddzial_typ.Centrala)
                {
                    OddzialCzyPrzywrocenie zap = new OddzialCzyPrzywrocenie(polaczenie);
                    zap.ShowDialog();
                    // Closing the dialog without an answer aborts the lookup through the error
                    // panel.
                    if (zap.odpowiedz_zwrot == OddzialCzyPrzywrocenie.odpowiedz.brak_odpowiedzi)
                    {
                        throw new Exception("Konfiguracja usługi została przerwana.");
                    }

                    // Choosing branch switches the mode and fetches again, so the data shown
                    // belongs to the branch. Any other answer sets head office explicitly.
                    if (zap.odpowiedz_zwrot == OddzialCzyPrzywrocenie.odpowiedz.oddzial)
                    {
                        polaczenie.ustaw_oddzial(Polaczenie.oddzial_typ.Oddzial);
                        Takcja.Text = "Trwa pobieranie danych oddziału...";
                        await MetodyFormatka.pobierzDaneTenanta(polaczenie);
                    }
                    else
                    {
                        polaczenie.ustaw_oddzial(Polaczenie.oddzial_typ.Centrala);
                    }
                }

                // An empty licence list is fatal only when the tenant or its licence is missing
                // and the program is not Gang.
                if (polaczenie.dostepne_licencje.Count == 0)
                {
                    if (!polaczenie.jest_tenant || !polaczenie.jest_licencja)
                    {
                        if(polaczenie.aplikacja_prgkod != Polaczenie.programy.Gang)
                        {
                            throw new Exception("Nie znaleziono dostępnych licencji na usługę BusinessLink. Skontaktuj się z działem handlowym WAPRO lub swoim Partnerem.");
                        }
                    }
                }

                if (polaczenie.jest_tenant && polaczenie.jest_licencja)
                {
                    if(!String.IsNullOrEmpty(polaczenie.zmianawariantu) || !String.IsNullOrEmpty(polaczenie.zmianapakietu) || !String.IsNullOrEmpty(polaczenie.zmiananumeru) || !String.IsNullOrEmpty(polaczenie.zmianadaty))
                    {
                        // Change notices are skipped when the window opened in start status; the
                        // update below still runs in that case.
                        if (status_start != WAPROBusinesslink.Polaczenie.statusy_uslugi.start)
                        {
                            // The message lists zmianawariantu first, then each non-empty change
                            // on its own line.
                            Informacja inf = new Informacja("Zmieniono parametry licencji usługi:" + Environment.NewLine + polaczenie.zmianawariantu + (!String.IsNullOrEmpty(polaczenie.zmianapakietu) ? Environment.NewLine + polaczenie.zmianapakietu : "") + (!String.IsNullOrEmpty(polaczenie.zmiananumeru) ? Environment.NewLine + polaczenie.zmiananumeru : "") + (!String.IsNullOrEmpty(polaczenie.zmianadaty) ? Environment.NewLine + polaczenie.zmianadaty : ""), polaczenie);
                            inf.ShowDialog();
                        }
                    }

                    // A changed internal ID gets its own notice, again only outside start status.
                    if (polaczenie.id_wewnetrzne != polaczenie.id_wewnetrzne_cloud && status_start != WAPROBusinesslink.Polaczenie.statusy_uslugi.start)
                    {
                        Informacja inf = new Informacja("Zmieniono identyfikator KSeF oddziału / JST", polaczenie);
                        inf.ShowDialog();
                    }

                    // The server update runs when any change field is non-empty, the internal ID
                    // differs from the cloud one, the window opened in start status, or
                    // wlacz_businessbank is set. Otherwise nothing is sent.
                    if(!String.IsNullOrEmpty(polaczenie.zmianawariantu) || polaczenie.id_wewnetrzne != polaczenie.id_wewnetrzne_cloud || !String.IsNullOrEmpty(polaczenie.zmianapakietu) || !String.IsNullOrEmpty(polaczenie.zmiananumeru) || !String.IsNullOrEmpty(polaczenie.zmianadaty) || status_start == WAPROBusinesslink.Polaczenie.statusy_uslugi.start || polaczenie.wlacz_businessbank)
                    { 
                        Takcja.Text = "Trwa aktywowanie usługi...";
                        // The licence number is stored before AktualizacjaTenanta, which sends
                        // what polaczenie holds.
                        polaczenie.uzupelnijLicencjeUslugi(polaczenie.usluga_numer_licencji);
                        await MetodyFormatka.AktualizacjaTenanta(polaczenie);
                    }
                }

                // In a trial or removed trial, non-demo licences decide the form. More than one
                // shows bLic so the user can pick. Exactly one is selected and displayed. None
                // leaves the current licence as it is.
                if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.w_trakcie_okresu_probnego || polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.usunieto_probne)
                {
                    if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count > 1)
                    {
                        bLic.Visibility = Visibility.Visible;
                    }
                    else if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count == 1)
                    {
                        bLic.Visibility = Visibility.Hidden;
                        polaczenie.wybierz_licencje(polaczenie.dostepne_licencje.FindAll(en => !en.demo)[0]);
                        numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                        wariant.Text = polaczenie.usluga_licencja_wariant;
                        zasob.Text = polaczenie.usluga_licencja_pakiet;
                        aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                    }
                }
                else if (polaczenie.status_uslugi == WAPROBusinesslink.Polaczenie.statusy_uslugi.start)
                {
                    // In start status a single non-demo licence is selected automatically, and
                    // several show bLic. With no non-demo licence the first demo licence is used,
                    // and with no licence at all configuration fails. For example, one demo and
                    // two paid licences show bLic, and the demo licence is ignored.
                    if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count == 1)
                    {
                        polaczenie.wybierz_licencje(polaczenie.dostepne_licencje.FindAll(en => !en.demo)[0]);
                        numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                        wariant.Text = polaczenie.usluga_licencja_wariant;
                        zasob.Text = polaczenie.usluga_licencja_pakiet;
                        aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                    }
                    else if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count > 1)
                    {
                        bLic.Visibility = Visibility.Visible;
                    }
                    else if (polaczenie.dostepne_licencje.FindAll(en => en.demo).Count > 0)
                    {
                        polaczenie.wybierz_licencje(polaczenie.dostepne_licencje.FindAll(en => en.demo)[0]);
                        numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                        wariant.Text = polaczenie.usluga_licencja_wariant;
                        zasob.Text = polaczenie.usluga_licencja_pakiet;
                        aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                    }
                    else
                    {
                        throw new Exception("Próba skonfigurowania usługi zakończyła się niepowodzeniem. Skontaktuj się z działem handlowym lub swoim Partnerem.");
                    }
                }

                // On success the loading panel and any earlier error panel are hidden before the
                // form is filled.
                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                Blady.Visibility = System.Windows.Visibility.Hidden;
                Dane.Visibility = System.Windows.Visibility.Visible;
                odswiez_dane();
            }
            catch (Exception ex)
            {
                // The error panel keeps the compact width; the height stays at the 200 set above.
                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                tBlad.Text = ex.Message;
                Blady.Visibility = System.Windows.Visibility.Visible;
                this.Width = 500;
                // The form was never filled, so the back button must close the window instead of
                // returning.
                blad_wyjdz = true;
            }
        }

        /// <summary>
        /// Registers the tenant from the form. It stores the admin e-mail, first name, last name
        /// and partner NIP in polaczenie's buffer, sets the service licence from the text box, and
        /// calls AktualizacjaTenanta. Success shows the Powodzenie panel. Failure shows the error
        /// panel but leaves blad_wyjdz alone, so the back button returns to the form.
        /// </summary>
        async void zalozTenanta()
        {
            try
            {
                this.Height = 200;
                this.Width = 500;
                Dane.Visibility = System.Windows.Visibility.Hidden;
                ladowanie.Visibility = System.Windows.Visibility.Visible;

                Takcja.Text = "Trwa dodawanie dzierżawcy...";

                // Arguments in order: e-mail, first name, last name, partner NIP.
                polaczenie.uzupelnijbufor(adres_admin.Text, imie_admin.Text, nazwisko_admin.Text, nip_partera.Text);

                polaczenie.uzupelnijLicencjeUslugi(numer_licencji_usluga.Text);
                await MetodyFormatka.AktualizacjaTenanta(polaczenie);

                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                Powodzenie.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                tBlad.Text = ex.Message;
                Blady.Visibility = System.Windows.Visibility.Visible;
                this.Width = 500;
            }
        }

        /// <summary>
        /// Turns a trial into a paid service. It stops with a message when no non-demo licence
        /// exists. When several exist and the licence box is empty, it refuses only if the licence
        /// currently held in polaczenie is a demo one; otherwise it sends whatever the box
        /// contains.
        /// </summary>
        async void aktywujTenanta()
        {
            try
            {
                this.Height = 200;
                this.Width = 500;
                Dane.Visibility = System.Windows.Visibility.Hidden;
                ladowanie.Visibility = System.Windows.Visibility.Visible;
                // The display name is used only in the error message below.
                String nazwa_uslugi = polaczenie.kod_uslugi.ToLower() == "portalhr" ? "PortalHR" : "BusinessLink";
                if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count == 0)
                {
                    throw new Exception("Nie zakupiłeś usługi  " + nazwa_uslugi + ". Aby to zrobić skorzystaj z Moje konto WAPRO lub skontaktuj się z działem handlowym lub swoim Partnerem.");
                }
                else if (polaczenie.dostepne_licencje.FindAll(en => !en.demo).Count > 1 && String.IsNullOrEmpty(numer_licencji_usluga.Text))
                {
                    // Find returns null when the current number is not in the list, and then no
                    // error is raised.
                    Licencja lic_sprawdz = polaczenie.dostepne_licencje.Find(en => en.usluga_numer_licencji == polaczenie.usluga_numer_licencji);
                    if (lic_sprawdz != null && lic_sprawdz.demo)
                    {
                        throw new Exception("Znaleziono kilka nieprzypisanych wariantów usługi. Wybierz jeden z nich i spróbuj ponownie.");
                    }
                }


                Takcja.Text = "Trwa aktywowanie usługi...";
                // The licence is stored before the update, which sends what polaczenie holds.
                polaczenie.uzupelnijLicencjeUslugi(numer_licencji_usluga.Text);
                await MetodyFormatka.AktualizacjaTenanta(polaczenie);

                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                Powodzenie.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                tBlad.Text = ex.Message;
                Blady.Visibility = System.Windows.Visibility.Visible;
                this.Width = 500;
            }
        }

        /// <summary>
        /// Checks the required fields in a fixed order: admin e-mail, first name, last name,
        /// service licence, program licence. The first empty one is reported in a warning dialog,
        /// and registration starts only when all are present.
        /// </summary>
        private void bDemo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(adres_admin.Text))
                {
                    throw new Exception("Adres e-mail administratora jest wymagany");
                }
                if (String.IsNullOrEmpty(imie_admin.Text))
                {
                    throw new Exception("Imię administratora jest wymagane");
                }
                if (String.IsNullOrEmpty(nazwisko_admin.Text))
                {
                    throw new Exception("Nazwisko administratora jest wymagane");
                }
                if (String.IsNullOrEmpty(numer_licencji_usluga.Text))
                {
                    throw new Exception("Wybierz licnecję usługi.");
                }
                if (String.IsNullOrEmpty(numer_licencji.Text))
                {
                    throw new Exception("Numer licencji programu jest wymagany!");
                }

                // zalozTenanta catches and shows its own server errors, so this catch only sees
                // the checks above.
                zalozTenanta();
            }
            catch (Exception ex)
            {
                Ostrzezenie ost = new Ostrzezenie("Błąd podczas dodawania dzierżawcy: " + ex.Message, polaczenie);
                ost.ShowDialog();
            }
        }

        /// <summary>
        /// Leaves the error panel. After a successful lookup it restores the saved height and
        /// rebuilds the form through odswiez_dane, and admin entries survive because the e-mail box
        /// is not empty. After a failed lookup it closes the window.
        /// </summary>
        private void bWroc_Click(object sender, RoutedEventArgs e)
        {
            if (!blad_wyjdz)
            {
                this.Height = wysokosc_okna;
                odswiez_dane();
                ladowanie.Visibility = System.Windows.Visibility.Hidden;
                Blady.Visibility = System.Windows.Visibility.Hidden;
                Dane.Visibility = System.Windows.Visibility.Visible;
            }
            else 
            {
                Close();
            }
        }

        #endregion

        /// <summary>
        /// The native handle exists once the window has loaded, so the style change is made here.
        /// Clearing WS_SYSMENU removes the system menu and close box, leaving closing to the
        /// window's own buttons. The lookup then starts without being awaited.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            // Read-modify-write keeps every other style bit and clears only the system-menu bit.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);

            wyszukajTenanta();
        }

        /// <summary>
        /// Opens the licence picker, owned by this window. A null licencja_wybrana, as when the
        /// picker is cancelled, changes nothing. Otherwise the choice is applied to polaczenie and
        /// the four licence fields are refreshed from it. Errors appear in a warning dialog.
        /// </summary>
        private void bLic_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WyborLicencji wl = new WyborLicencji(this,polaczenie);
                wl.ShowDialog();
                if (wl.licencja_wybrana != null)
                {
                    polaczenie.wybierz_licencje(wl.licencja_wybrana);
                    numer_licencji_usluga.Text = polaczenie.usluga_numer_licencji;
                    wariant.Text = polaczenie.usluga_licencja_wariant;
                    zasob.Text = polaczenie.usluga_licencja_pakiet;
                    aktywna_do.Text = polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ost = new Ostrzezenie(ex.Message,polaczenie);
                ost.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a confirmation with the service name, licence number, variant and expiry. Only
        /// when the user confirms does it check the program licence number and start
        /// aktywujTenanta.
        /// </summary>
        private void bAktywuj_Click(object sender, RoutedEventArgs e)
        {

            WylaczenieTrybuDemo demo = new WylaczenieTrybuDemo(polaczenie.kod_uslugi.ToLower() == "portalhr" ? "PortalHR" : "BusinessLink", polaczenie.usluga_numer_licencji, polaczenie.usluga_licencja_wariant, polaczenie.usluga_licencja_data_waznosci);
            demo.ShowDialog();

            if (demo.tak)
            {
                try
                {
                    if (String.IsNullOrEmpty(numer_licencji.Text))
                    {
                        throw new Exception("Numer licencji programu jest wymagany!");
                    }

                    aktywujTenanta();
                }
                catch (Exception ex)
                {
                    Ostrzezenie ost = new Ostrzezenie("Błąd podczas dodawania dzierżawcy: " + ex.Message, polaczenie);
                    ost.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Two key chords. Ctrl+Shift+B calls ustawBlokadeLicencji, then shows either the request
        /// error in the error panel or a confirmation dialog. Ctrl+Shift+OemQuestion (the /? key)
        /// asks for confirmation and then calls usuntenanta. Both mark the key as handled.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {

            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key == Key.B)
            {
                e.Handled = true;
                polaczenie.ustawBlokadeLicencji();

                // The request error comes from polaczenie's own error fields rather than an
                // exception.
                if (polaczenie.czy_blad_zapytania)
                {
                    ladowanie.Visibility = System.Windows.Visibility.Hidden;
                    tBlad.Text = polaczenie.blad_zapytania;
                    Blady.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Informacja inf = new Informacja("Blokada synchronizacji dokumentów została wyłączona", polaczenie);
                    inf.ShowDialog();
                }
            }

            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key == Key.OemQuestion)
            {
                e.Handled = true;
                Pytanie pyt = new Pytanie("Czy na pewno chcesz wykasować konfigurację dzierżawcy?", polaczenie);
                pyt.ShowDialog();
                // Nothing is removed unless the user confirms.
                if (pyt.tak)
                {
                    polaczenie.usuntenanta();
                }
            }
        }

        /// <summary>
        /// Fills the three admin fields from the chosen employee; a null wybor, as when cancelled,
        /// changes nothing. Because the e-mail box is then non-empty, later odswiez_dane calls keep
        /// these values.
        /// </summary>
        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            WyborPracownika wp = new WyborPracownika(polaczenie);
            wp.ShowDialog();
            if (wp.wybor != null)
            {
                imie_admin.Text = wp.wybor.Imie;
                nazwisko_admin.Text = wp.wybor.Nazwisko;
                adres_admin.Text = wp.wybor.mail;
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link target through the shell's default handler; Handled stops WPF from
            // navigating itself.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Start action used when there is no trial; it runs the same required-field checks in the
        /// same order as bDemo_Click before zalozTenanta.
        /// </summary>
        private void bRozpocznij_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(adres_admin.Text))
                {
                    throw new Exception("Adres e-mail administratora jest wymagany");
                }
                if (String.IsNullOrEmpty(imie_admin.Text))
                {
                    throw new Exception("Imię administratora jest wymagane");
                }
                if (String.IsNullOrEmpty(nazwisko_admin.Text))
                {
                    throw new Exception("Nazwisko administratora jest wymagane");
                }
                if (String.IsNullOrEmpty(numer_licencji_usluga.Text))
                {
                    throw new Exception("Wybierz licnecję usługi.");
                }
                if (String.IsNullOrEmpty(numer_licencji.Text))
                {
                    throw new Exception("Numer licencji programu jest wymagany!");
                }

                zalozTenanta();
            }
            catch (Exception ex)
            {
                Ostrzezenie ost = new Ostrzezenie("Błąd podczas dodawania dzierżawcy: " + ex.Message, polaczenie);
                ost.ShowDialog();
            }
        }

        /// <summary>
        /// Reads IsChecked instead of trusting the event type, so after an uncheck the else branch
        /// runs and disables the start button that matches okres_probny.
        /// </summary>
        private void Oswiadczenie_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Oswiadczenie.IsChecked == true && !String.IsNullOrEmpty(numer_licencji_usluga.Text))
            {
                if (polaczenie.okres_probny)
                {
                    bDemo.IsEnabled = true;
                }
                else
                {
                    bRozpocznij.IsEnabled = true;
                }
            }
            else
            {
                if (polaczenie.okres_probny)
                {
                    bDemo.IsEnabled = false;
                }
                else
                {
                    bRozpocznij.IsEnabled = false;
                }
            }
        }
    }
}
