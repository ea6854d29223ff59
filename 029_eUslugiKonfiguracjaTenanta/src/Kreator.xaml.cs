using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Threading;
using WAPROBusinesslink;
using static eUslugiKonfiguracjaTenanta.Formatka;
using System.Diagnostics;
using static WAPROBusinesslink.Polaczenie;
using static WAPROBusinesslink.PozycjaFirma;
using static WAPROBusinesslink.UzytkownikProgramu;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for Kreator.xaml
    /// </summary>
    public partial class Kreator : System.Windows.Window
    {
        /// <summary>
        /// Mode chosen by the caller. KsefBiuro routes the wizard through the client-firm list and
        /// the *biuro screen variants. Any other value routes it through the program-user list and
        /// the plain screens, and also starts document download after each credential registration
        /// or generation.
        /// </summary>
        private obsKsef obslugaKSEF;
        /// <summary>
        /// Client firms bound to dgFirms. Handlers index this list with dgFirms.SelectedIndex,
        /// which works only because the grid's ItemsSource is this same list. zaladujFirmy replaces
        /// it on every reload, including on each filter keystroke, and the zaznaczony marks on its
        /// items drive the bulk send and delete paths.
        /// </summary>
        private List<PozycjaFirma> firmy;
        /// <summary>
        /// Program users bound to dgUsersTokens and indexed with that grid's SelectedIndex.
        /// zaladujUzytkownikowPRG replaces it on every reload and rebinds the grid, so a handler
        /// must read the selected user before calling a reload.
        /// </summary>
        private List<UzytkownikProgramu> uzytkowncyProgramu;
        /// <summary>
        /// Shared connection and tenant context. Its fields (id_firmy, aplikacja_prgkod,
        /// dzierzawca_nip, id_wewnetrzne and others) feed every query and MetodyFormatka call here,
        /// and its czy_blad_zapytania / blad_zapytania fields carry failures back from
        /// OknoZmianaLicencji.
        /// </summary>
        private Polaczenie polaczenie;
        /// <summary>
        /// Warehouses read in zaladujParametryMaga. The warehouse combo holds only their names, so
        /// b_ekran_parametry_dalej_Click maps the chosen name back to an id through this list,
        /// taking the first entry whose name matches.
        /// </summary>
        private List<mag_magazyn> lista_magazynow;
        /// <summary>
        /// Chooses between the plain screens and the *_zustawieniami / ekran_4fak variants in the
        /// navigation handlers; true selects the _zustawieniami or ekran_4fak path. The constructor
        /// sets it to true.
        /// </summary>
        private bool dok_wlasne;
        /// <summary>
        /// True while code sets combo selections itself. GETSELF_SelectionChanged and
        /// BLAutBCF_SelectionChanged return at once while it is set, so initial values and error
        /// rollbacks do not open OknoZmianaLicencji a second time.
        /// </summary>
        private bool ladowanie;
        /// <summary>
        /// Tenant configuration. certyfikatKSeF switches texts, grid columns, dialogs and the
        /// arguments of the KSeF calls between token and certificate handling, and
        /// wysylajautomatycznie / czaswysylkiautomatycznej back the automatic-send combo.
        /// </summary>
        private Konfiguracja konfig;
        /// <summary>
        /// Set by odswiezTokenFirmy in certificate mode when the main firm's active online
        /// certificate row allows sending. It is passed to pobierzUzytkownikowProgramu on every
        /// user reload.
        /// </summary>
        private bool cert_firmy;
        /// <summary>
        /// Set by odswiezTokenFirmy in certificate mode as soon as any active offline certificate
        /// row exists for the main firm, whatever its status. It is passed to
        /// pobierzUzytkownikowProgramu together with cert_firmy.
        /// </summary>
        private bool cert_firmy_off;
        /// <summary>
        /// LOGIN_KSEF of the main firm's token or online certificate row, or empty when no row was
        /// found. bUsun_Click passes it to usunTokenCertyfikat, where it also decides whether the
        /// certificate-removal dialog is shown.
        /// </summary>
        private string cert_firmy_nazwa;
        /// <summary>
        /// LOGIN_KSEF of the main firm's offline certificate row, or empty when none exists.
        /// bUsunoff_Click passes it on for deletion.
        /// </summary>
        private string cert_firmy_nazwa_off;
        /// <summary>
        /// Builds the wizard in a fixed order: load the connection and configuration, refuse to
        /// open without a licence number, fill the firm or user list, set the sending and parameter
        /// controls, then relabel the window for token or certificate mode. The list is loaded
        /// before odswiezTokenFirmy has ever run, so cert_firmy and cert_firmy_off are still false
        /// during that first load.
        /// </summary>
        public Kreator(obsKsef _obslugaKSEF, Polaczenie _polaczenie)
        {
            // Raised before InitializeComponent so that selection changes made while the XAML
            // loads, and while this constructor sets GETSELF and BLAutBCF below, are ignored by
            // the handlers that test this flag.
            ladowanie = true;
            InitializeComponent();
            polaczenie = _polaczenie;
            // zaladuj runs before konfig.pobierz because the latter reads polaczenie.id_firmy and
            // aplikacja_prgkod.
            polaczenie.zaladuj();
            konfig = new Konfiguracja();
            konfig.pobierz(polaczenie.id_firmy, polaczenie, (int)polaczenie.aplikacja_prgkod, true);
            obslugaKSEF = _obslugaKSEF;
            // A missing licence number aborts construction with an exception, so the caller never
            // receives a window for an unconfigured service and must handle the throw.
            if (string.IsNullOrEmpty(polaczenie.aplikacja_numer_licencji))
            {
                throw new Exception("Usługa nie została skonfigurowana.");
            }
            MetodyFormatka.ustawparametrypodpisu();
            // Only one list is filled here: client firms in KsefBiuro mode, program users
            // otherwise. The other list field stays null until its own load method runs.
            if (obslugaKSEF == obsKsef.KsefBiuro)
            {
                zaladujFirmy(0);
            }
            else
            {
                zaladujUzytkownikowPRG(0);
            }
            // programy.mag reads its warehouse-buffer parameters from the connection. Every other
            // program maps the stored automatic-send interval to a combo index instead.
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                zaladujParametryMaga();
            }
            else
            {
                if (!konfig.wysylajautomatycznie)
                {
                    autoczaswyslij.SelectedIndex = 0;
                }
                else
                {
                    // Maps minutes to combo positions: 15→1, 30→2, 60→3, 120→4, 240→5, so a stored
                    // 60 selects index 3. An unlisted value such as 45 falls back to index 1 (15
                    // minutes), and disabled sending selects index 0.
                    // b_ekran_parametry_dalej_Click applies the reverse mapping.
                    if (konfig.czaswysylkiautomatycznej == 15)
                    {
                        autoczaswyslij.SelectedIndex = 1;
                    }
                    else if (konfig.czaswysylkiautomatycznej == 30)
                    {
                        autoczaswyslij.SelectedIndex = 2;
                    }
                    else if (konfig.czaswysylkiautomatycznej == 60)
                    {
                        autoczaswyslij.SelectedIndex = 3;
                    }
                    else if (konfig.czaswysylkiautomatycznej == 120)
                    {
                        autoczaswyslij.SelectedIndex = 4;
                    }
                    else if (konfig.czaswysylkiautomatycznej == 240)
                    {
                        autoczaswyslij.SelectedIndex = 5;
                    }
                    else
                    {
                        autoczaswyslij.SelectedIndex = 1;
                    }
                }
            }
            // The KSeF option starts checked, so bBL_Click takes the KSeF path unless the user
            // unchecks it.
            blksef.IsChecked = true;
            if (polaczenie.aplikacja_prgkod == programy.fakir)
            {
                // Summary texts carry an XXX placeholder that is replaced with the program's
                // display name; each branch tests a different programy value, and a program
                // matching none of them keeps the placeholder.
                podsum1.Text = podsum1.Text.Replace("XXX", "Fakir");
                podsum2.Text = podsum2.Text.Replace("XXX", "Fakir");
            }
            else if (polaczenie.aplikacja_prgkod == programy.kaper)
            {
                podsum1.Text = podsum1.Text.Replace("XXX", "Kaper");
                podsum2.Text = podsum2.Text.Replace("XXX", "Kaper");
            }
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                podsum1.Text = podsum1.Text.Replace("XXX", "Mag");
                podsum2.Text = podsum2.Text.Replace("XXX", "Mag");
            }
            if (polaczenie.aplikacja_prgkod == programy.fakturkagotowka)
            {
                podsum1.Text = podsum1.Text.Replace("XXX", "Fakturka");
                podsum2.Text = podsum2.Text.Replace("XXX", "Fakturka");
            }
            // The four BC controls are shown only when the connection reports BC; Hidden rather
            // than Collapsed keeps their layout space either way.
            if (polaczenie.BC)
            {
                BLAutBCs.Visibility = Visibility.Visible;
                BLAutBC.Visibility = Visibility.Visible;
                BLBCs.Visibility = Visibility.Visible;
                BLBC.Visibility = Visibility.Visible;
            }
            else
            {
                BLAutBCs.Visibility = Visibility.Hidden;
                BLAutBC.Visibility = Visibility.Hidden;
                BLBCs.Visibility = Visibility.Hidden;
                BLBC.Visibility = Visibility.Hidden;
            }
            // Called with retry enabled, so a first failure costs a ten-second pause inside the
            // constructor before the second attempt, and a second failure shows a dialog without
            // stopping construction.
            pobierzstatystyki(true);
            dok_wlasne = true;
            // Both combos take their index straight from the stored connection values. ladowanie
            // is still true, so their SelectionChanged handlers do nothing here.
            GETSELF.SelectedIndex = polaczenie.bl_pobieranie_dokumentow_wlasnych;
            BLAutBCF.SelectedIndex = polaczenie.bc_dokumenty_przychodzace;
            // A fresh Konfiguracja is read with the same arguments as at the start of the
            // constructor and replaces the earlier instance; every later use of konfig in this
            // window reads this second one.
            konfig = new Konfiguracja();
            konfig.pobierz(polaczenie.id_firmy, polaczenie, (int)polaczenie.aplikacja_prgkod, true);
            // In certificate mode every label that says token is rewritten. The replacement is a
            // plain case-sensitive substring swap, so a text changes only where it contains
            // exactly the spelling passed to Replace, and Header values are converted to string
            // first.
            if (konfig.certyfikatKSeF)
            {
                ttoken1.Text = ttoken1.Text.Replace("token", "certyfikat");
                ttoken2d.Text = ttoken2d.Text.Replace("Token", "Certyfikat");
                ttoken3d.Text = ttoken3d.Text.Replace("Token", "Certyfikat");
                ttoken4d.Text = ttoken4d.Text.Replace("Token", "Certyfikat");
                ttoken5d.Text = ttoken5d.Text.Replace("Token", "Certyfikat");
                ttoken6d.Text = ttoken6d.Text.Replace("Token", "Certyfikat");
                ttoken7d.Text = ttoken7d.Text.Replace("Token", "Certyfikat");
                ttoken8d.Text = ttoken8d.Text.Replace("Token", "Certyfikat");
                ttoken9d.Text = ttoken9d.Text.Replace("Token", "Certyfikat");
                ttoken10d.Text = ttoken10d.Text.Replace("Token", "Certyfikat");
                ttoken11d.Text = ttoken11d.Text.Replace("Token", "Certyfikat");
                tokengorainfoOK.Text = tokengorainfoOK.Text.Replace("Token", "Certyfikat");
                tokengorainfoost.Text = tokengorainfoost.Text.Replace("Token", "Certyfikat");
                tokengorainfoOK.Text = tokengorainfoOK.Text.Replace("Token", "Certyfikat");
                tokengorainfoBrak.Text = tokengorainfoBrak.Text.Replace("token", "certyfikat");
                tokengorainfoBrak1.Text = tokengorainfoBrak1.Text.Replace("token", "certyfikat");
                tdodajtokengora.Text = tdodajtokengora.Text.Replace("token", "certyfikat");
                tusuntokengora.Text = tusuntokengora.Text.Replace("token", "certyfikat");
                twyslijtokengora.Text = twyslijtokengora.Text.Replace("token", "certyfikat");

                ttoken17d.Text = ttoken17d.Text.Replace("Token", "Certyfikat");
                ttoken18d.Text = ttoken18d.Text.Replace("Token", "Certyfikat");
                ttoken19d.Text = ttoken19d.Text.Replace("Token", "Certyfikat");
                ttoken20d.Text = ttoken20d.Text.Replace("Token", "Certyfikat");
                ttoken21d.Text = ttoken21d.Text.Replace("Token", "Certyfikat");
                ttoken22d.Text = ttoken22d.Text.Replace("Token", "Certyfikat");
                ttoken23.Text = ttoken23.Text.Replace("token", "certyfikat");
                ttoken24dh.Header = ttoken24dh.Header.ToString().Replace("Token", "Certyfikat");
                ttoken26.Text = ttoken26.Text.Replace("token", "certyfikat");
                ttoken27.Text = ttoken27.Text.Replace("token", "certyfikat");
                ttoken28.Text = ttoken28.Text.Replace("tToken", "certyfikat");

                ttoken29d.Text = ttoken29d.Text.Replace("Token", "Certyfikat");
                ttoken30d.Text = ttoken30d.Text.Replace("Token", "Certyfikat");
                ttoken31d.Text = ttoken31d.Text.Replace("Token", "Certyfikat");
                ttoken32d.Text = ttoken32d.Text.Replace("Token", "Certyfikat");
                ttoken33d.Text = ttoken33d.Text.Replace("Token", "Certyfikat");
                ttoken34d.Text = ttoken34d.Text.Replace("Token", "Certyfikat");
                ttoken35.Text = ttoken35.Text.Replace("token", "certyfikat");
                ttoken36dh.Header = ttoken36dh.Header.ToString().Replace("Token", "Certyfikat");
                ttoken37.Text = ttoken37.Text.Replace("token", "certyfikat");
                ttoken38.Text = ttoken38.Text.Replace("token", "certyfikat");
                ttoken39.Text = ttoken39.Text.Replace("token", "certyfikat");

                ttoken40d.Text = ttoken40d.Text.Replace("Token", "Certyfikat");
                ttoken41d.Text = ttoken41d.Text.Replace("Token", "Certyfikat");
                ttoken42d.Text = ttoken42d.Text.Replace("Token", "Certyfikat");
                ttoken43d.Text = ttoken43d.Text.Replace("Token", "Certyfikat");
                ttoken44d.Text = ttoken44d.Text.Replace("Token", "Certyfikat");
                ttoken45d.Text = ttoken45d.Text.Replace("Token", "Certyfikat");
                ttoken46d.Text = ttoken46d.Text.Replace("Token", "Certyfikat");

                ttoken47d.Text = ttoken47d.Text.Replace("Token", "Certyfikat");
                ttoken48d.Text = ttoken48d.Text.Replace("Token", "Certyfikat");
                ttoken49d.Text = ttoken49d.Text.Replace("Token", "Certyfikat");
                ttoken50d.Text = ttoken50d.Text.Replace("Token", "Certyfikat");
                ttoken51d.Text = ttoken51d.Text.Replace("Token", "Certyfikat");
                ttoken52d.Text = ttoken52d.Text.Replace("Token", "Certyfikat");
                ttoken53d.Text = ttoken53d.Text.Replace("Token", "Certyfikat");
                ttoken54d.Text = ttoken54d.Text.Replace("Token", "Certyfikat");
                ttoken55d.Text = ttoken55d.Text.Replace("Token", "Certyfikat");
                ttoken56d.Text = ttoken56d.Text.Replace("Token", "Certyfikat");
                tokengorainfoost.Text = tokengorainfoost.Text.Replace("Token", "Certyfikat");

                // Grid columns and buttons for the other credential type are hidden. The offline
                // certificate column colcertfoff appears only for programy.mag and
                // programy.fakturkagotowka, matching the offline panel width set in
                // odswiezTokenFirmy.
                coltokenu.Visibility = Visibility.Hidden;
                colcertuoff.Visibility = Visibility.Visible;
                colcertu.Visibility = Visibility.Visible;
                colcertt.Visibility = Visibility.Visible;
                if (polaczenie.aplikacja_prgkod == programy.mag || polaczenie.aplikacja_prgkod == programy.fakturkagotowka) {
                    colcertfoff.Visibility = Visibility.Visible;
                }
                ctokenf.Visibility = Visibility.Hidden;
                // Help hyperlinks get a different target in certificate mode;
                // Hyperlink_RequestNavigate opens whatever NavigateUri holds when clicked.
                n1.NavigateUri = new Uri("https://ksef.podatki.gov.pl//modul-certyfikatow-i-uprawnien-mcu/");
                n2.NavigateUri = new Uri("https://ksef.podatki.gov.pl//modul-certyfikatow-i-uprawnien-mcu/");
                n3.NavigateUri = new Uri("https://ksef.podatki.gov.pl//modul-certyfikatow-i-uprawnien-mcu/");
            }
            else
            {
                // Token mode hides all offline and certificate send/delete buttons.
                // dgUsersTokens_SelectionChanged and dgFirms_SelectionChanged touch those buttons
                // only when certyfikatKSeF is true, so they stay hidden for the life of the
                // window.
                coltokenu.Visibility = Visibility.Visible;
                colcertuoff.Visibility = Visibility.Hidden;
                colcertu.Visibility = Visibility.Hidden;
                colcertt.Visibility = Visibility.Hidden;
                colcertfoff.Visibility = Visibility.Hidden;
                bWyslijCertyfikatFT.Visibility = Visibility.Hidden;
                bWyslij2CertyfikatFT.Visibility = Visibility.Hidden;
                bWyslij2CertyfikatFTusun.Visibility = Visibility.Hidden;
                bWyslij2CertyfikatUT.Visibility = Visibility.Hidden;
                bWyslij2CertyfikatUTusun.Visibility = Visibility.Hidden;
                bWyslijCertyfikatUT.Visibility = Visibility.Hidden;
                ctokenf.Visibility = Visibility.Visible;
            }
            // Cleared last so the combo handlers react only to user changes made after
            // construction.
            ladowanie = false;
        }
        /// <summary>
        /// Reads the main firm's KSeF credential from the database and sets the online status panel
        /// and, in certificate mode, the offline panel. Every call first resets both panels to the
        /// no-credential state, then overrides that from the first matching row, so a missing row
        /// leaves the add buttons visible. It also refreshes cert_firmy, cert_firmy_off and both
        /// login names used by the delete buttons, opening the connection itself and closing it at
        /// the end.
        /// </summary>
        private void odswiezTokenFirmy()
        {
            polaczenie.otworz();
            // Starting point for every refresh: add/send buttons visible, delete hidden, and only
            // the missing-credential frames shown. The branches below switch these only when a row
            // is found.
            bNadaj.Visibility = Visibility.Visible;
            bwyslij.Visibility = Visibility.Visible;
            bUsun.Visibility = Visibility.Hidden;
            tokenramka.Visibility = Visibility.Hidden;
            tokenramkabrak.Visibility = Visibility.Visible;
            tokenramkaerr.Visibility = Visibility.Hidden;
            tokenramkaost.Visibility = Visibility.Hidden;
            tokenramkaoff.Visibility = Visibility.Hidden;
            tokenramkabrakoff.Visibility = Visibility.Visible;
            tokenramkaerroff.Visibility = Visibility.Hidden;
            tokenramkaostoff.Visibility = Visibility.Hidden;
            bNadajoff.Visibility = Visibility.Visible;
            bwyslijoff.Visibility = Visibility.Visible;
            bUsunoff.Visibility = Visibility.Hidden;
            // Token mode reads one row from the token table for TYP_TOKENU 0 and this program, and
            // collapses the offline column to zero width.
            if (!konfig.certyfikatKSeF) {
                bool test1 = false;
                cert_firmy_nazwa = "";
                using (SqlCommand command = new SqlCommand("select top 1 isnull(RODZAJ_IDENT,1), isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(LOGIN_KSEF,'') from WAPROERP_PELSANIA_USLUGI_BL_KSEF_TOKEN where ID_FIRMY=@id_firmy and TYP_TOKENU = 0 and PRG_KOD = @prg_kod", polaczenie.cn))
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@id_firmy", polaczenie.id_firmy);
                    command.Parameters.AddWithValue("@prg_kod", (int)polaczenie.aplikacja_prgkod);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // RODZAJ_IDENT defaults to 1 when NULL. The value 0 is shown as a
                            // qualified company signature, any other value as a qualified company
                            // seal.
                            if (int.Parse(reader[0].ToString()) == 0)
                            {
                                ksefrodzajident.Text = "Kwalifikowany podpis firmowy";
                            }
                            else
                            {
                                ksefrodzajident.Text = "Kwalifikowana pieczęć firmowa";
                            }
                            // Rights are read in order: WYSYLANIE 0 means receive only; otherwise
                            // ODBIERANIE 0 means send only; otherwise both. Example: WYSYLANIE 1
                            // with ODBIERANIE 0 shows the send-only text.
                            if (int.Parse(reader[1].ToString()) == 0)
                            {
                                ksefrodzajupr.Text = "Odbieranie dokumentów";
                            }
                            else if (int.Parse(reader[2].ToString()) == 0)
                            {
                                ksefrodzajupr.Text = "Wysyłanie dokumentów";
                            }
                            else
                            {
                                ksefrodzajupr.Text = "Wysyłanie i odbieranie dokumentów";
                            }
                            // GetString needs a non-NULL string, which the isnull in the query
                            // guarantees.
                            cert_firmy_nazwa = reader.GetString(3);
                            test1 = true;
                        }
                        reader.Close();
                    }
                }
                // test1 becomes true only when a row was read, so the presence of a row alone
                // decides between the token-present and the no-token layout.
                if (test1)
                {
                    bNadaj.Visibility = Visibility.Hidden;
                    bwyslij.Visibility = Visibility.Hidden;
                    bUsun.Visibility = Visibility.Visible;
                    tokenramka.Visibility = Visibility.Visible;
                    tokenramkabrak.Visibility = Visibility.Hidden;
                }
                else
                {
                    bNadaj.Visibility = Visibility.Visible;
                    bwyslij.Visibility = Visibility.Visible;
                    bUsun.Visibility = Visibility.Hidden;
                    tokenramka.Visibility = Visibility.Hidden;
                    tokenramkabrak.Visibility = Visibility.Visible;
                }
                coff.Width = new GridLength(0);
            }
            else
            {
                // The offline panel gets a star width only for programy.mag and
                // programy.fakturkagotowka; elsewhere it collapses to zero width while the offline
                // query below still runs and sets its fields.
                if (polaczenie.aplikacja_prgkod == programy.mag || polaczenie.aplikacja_prgkod == programy.fakturkagotowka) {
                    coff.Width = new GridLength(300, GridUnitType.Star);
                } else {
                    coff.Width = new GridLength(0);
                }
                    // Online certificate lookup. The id is matched against ID_FIRMY_BIURO_KL when
                    // set and ID_FIRMY otherwise, and only an active, non-offline row with
                    // receiving enabled qualifies; a NULL status counts as PENDING.
                    string com = "select top 1 isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(STATUS_CERTYFIKATU,'PENDING'), isnull(NUMER_SERYJNY,''), DATA_WAZNOSCI, isnull(STATUS_OPIS,''), isnull(PLANUJ,0), isnull(LOGIN_KSEF,'') from WAPROERP_PELSANIA_USLUGI_BL_KSEF_CERTYFIKAT where isnull(ID_FIRMY_BIURO_KL,ID_FIRMY)=@id_firmy and TYP_TOKENU = 0 and TRYB_OFFLINE = 0 and AKTYWNY = 1 and ODBIERANIE = 1 and PRG_KOD = @prg_kod";
                cert_firmy = false;
                cert_firmy_nazwa = "";
                using (SqlCommand command = new SqlCommand(com, polaczenie.cn))
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@id_firmy", polaczenie.id_firmy);
                    command.Parameters.AddWithValue("@prg_kod", (int)polaczenie.aplikacja_prgkod);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            cert_firmy_nazwa = reader.GetString(7);
                            // Same rights order as in token mode, with shorter texts. cert_firmy
                            // becomes true only in the branches that allow sending, that is
                            // whenever WYSYLANIE is not 0.
                            if (int.Parse(reader[0].ToString()) == 0)
                            {
                                ksefrodzajupr.Text = "Odbieranie";
                            }
                            else if (int.Parse(reader[1].ToString()) == 0)
                            {
                                ksefrodzajupr.Text = "Wysyłanie";
                                cert_firmy = true;
                            }
                            else
                            {
                                ksefrodzajupr.Text = "Wysyłanie i odbieranie";
                                cert_firmy = true;
                            }

                            // Status decides the panel: PENDING shows the waiting frame without
                            // serial number or date, INACTIVE and ERROR show the error frame
                            // (ERROR appends STATUS_OPIS), and any other status is judged by its
                            // expiry date. In every case with a row the delete button replaces the
                            // add buttons.
                            if (reader.GetString(2) == "PENDING")
                            {
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Hidden;
                                tokenramkaost.Visibility = Visibility.Visible;
                                tokenramka.Visibility = Visibility.Hidden;
                                tokengorainfoost.Text = "Ceryfikat oczekuje na rejestrację";
                                tokengorainfoOstNumerSeryjny.Visibility = Visibility.Hidden;
                                tokengorainfoOstData.Visibility = Visibility.Hidden;
                                tokengorainfoOst2.Visibility = Visibility.Hidden;
                                ksefrodzajidentost.Visibility = Visibility.Hidden;
                                ksefdatawaznost.Visibility = Visibility.Hidden;
                                ksefrodzajuprost.Visibility = Visibility.Hidden;
                            }
                            else if (reader.GetString(2) == "INACTIVE")
                            {
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Visible;
                                tokengorainfoerr.Text = "Certyfikat nieaktywny";
                                tokenramkaost.Visibility = Visibility.Hidden;
                                tokenramka.Visibility = Visibility.Hidden;
                            }
                            else if (reader.GetString(2) == "ERROR")
                            {
                                bNadaj.Visibility = Visibility.Hidden;
                                bwyslij.Visibility = Visibility.Hidden;
                                bUsun.Visibility = Visibility.Visible;
                                tokenramkabrak.Visibility = Visibility.Hidden;
                                tokenramkaerr.Visibility = Visibility.Visible;
                                tokengorainfoerr.Text = "Certyfikat nieaktywny. " + reader.GetString(5);
                                tokenramkaost.Visibility = Visibility.Hidden;
                                tokenramka.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                // A NULL DATA_WAZNOSCI is replaced by the current time, so such a
                                // row can never be treated as valid beyond the ten-day window
                                // below.
                                DateTime data = DateTime.Now;
                                if (!reader.IsDBNull(4))
                                {
                                    data = reader.GetDateTime(4);
                                }
                                // Three bands by expiry: already past gives the error frame;
                                // within ten days gives the warning frame with serial number and
                                // date; later gives the OK frame. Example: a date five days ahead
                                // shows the warning, one forty days ahead the OK frame.
                                if (data < DateTime.Now)
                                {
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Visible;
                                    tokengorainfoerr.Text = "Data ważności certyfikatu minęła";
                                    tokenramkaost.Visibility = Visibility.Hidden;
                                    tokenramka.Visibility = Visibility.Hidden;
                                }
                                else if (data < DateTime.Now.AddDays(10))
                                {
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Hidden;
                                    tokenramkaost.Visibility = Visibility.Visible;
                                    tokenramka.Visibility = Visibility.Hidden;
                                    tokengorainfoost.Text = "Zbliża się koniec ważności certyfikatu";
                                    tokengorainfoOstNumerSeryjny.Visibility = Visibility.Visible;
                                    tokengorainfoOstData.Visibility = Visibility.Visible;
                                    tokengorainfoOst2.Visibility = Visibility.Visible;
                                    ksefrodzajidentost.Visibility = Visibility.Visible;
                                    ksefdatawaznost.Visibility = Visibility.Visible;
                                    ksefrodzajuprost.Visibility = Visibility.Visible;
                                    ksefrodzajidentost.Text = reader.GetString(3);
                                    ksefdatawaznost.Text = data.ToShortDateString();
                                    // The warning panel repeats the rights text computed above for
                                    // this row.
                                    ksefrodzajuprost.Text = ksefrodzajupr.Text;
                                }
                                else
                                {
                                    bNadaj.Visibility = Visibility.Hidden;
                                    bwyslij.Visibility = Visibility.Hidden;
                                    bUsun.Visibility = Visibility.Visible;
                                    tokenramkabrak.Visibility = Visibility.Hidden;
                                    tokenramkaerr.Visibility = Visibility.Hidden;
                                    tokenramkaost.Visibility = Visibility.Hidden;
                                    tokenramka.Visibility = Visibility.Visible;
                                    tokengorainfoOK1.Visibility = Visibility.Hidden;
                                    tokengorainfoOKNumerSeryjny.Visibility = Visibility.Visible;
                                    tokengorainfoOKData.Visibility = Visibility.Visible;
                                    tokengorainfoOK2.Visibility = Visibility.Visible;
                                    ksefdatawazn.Visibility = Visibility.Visible;
                                    ksefrodzajident.Text = reader.GetString(3);
                                    ksefdatawazn.Text = data.ToShortDateString();
                                }
                            }
                        }
                        reader.Close();
                    }
                }
                // Offline certificate lookup: like the online one but with TRYB_OFFLINE = 1 and no
                // ODBIERANIE filter, so any active offline row of this program qualifies.
                string com1 = "select top 1 isnull(WYSYLANIE,0), isnull(ODBIERANIE,0), isnull(STATUS_CERTYFIKATU,'PENDING'), isnull(NUMER_SERYJNY,''), DATA_WAZNOSCI, isnull(STATUS_OPIS,''), isnull(PLANUJ,0), isnull(LOGIN_KSEF,'') from WAPROERP_PELSANIA_USLUGI_BL_KSEF_CERTYFIKAT where isnull(ID_FIRMY_BIURO_KL,ID_FIRMY)=@id_firmy and TYP_TOKENU = 0 and AKTYWNY = 1 and TRYB_OFFLINE = 1 and PRG_KOD = @prg_kod";
                cert_firmy_off = false;
                cert_firmy_nazwa_off = "";
                using (SqlCommand command = new SqlCommand(com1, polaczenie.cn))
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@id_firmy", polaczenie.id_firmy);
                    command.Parameters.AddWithValue("@prg_kod", (int)polaczenie.aplikacja_prgkod);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Set as soon as a row exists, before its status is examined, so a
                            // pending or expired offline certificate also counts.
                            cert_firmy_off = true;
                            cert_firmy_nazwa_off = reader.GetString(7);
                            // Same status and expiry rules as the online panel, applied to the
                            // *off controls; the offline panel shows no rights text.
                            if (reader.GetString(2) == "PENDING")
                            {
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Hidden;
                                tokenramkaostoff.Visibility = Visibility.Visible;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                                tokengorainfoostoff.Text = "Ceryfikat oczekuje na rejestrację";
                                tokengorainfoOstNumerSeryjnyoff.Visibility = Visibility.Hidden;
                                tokengorainfoOstDataoff.Visibility = Visibility.Hidden;
                                ksefrodzajidentostoff.Visibility = Visibility.Hidden;
                                ksefdatawaznostoff.Visibility = Visibility.Hidden;
                            }
                            else if (reader.GetString(2) == "INACTIVE")
                            {
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Visible;
                                tokengorainfoerroff.Text = "Certyfikat nieaktywny";
                                tokenramkaostoff.Visibility = Visibility.Hidden;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                            }
                            else if (reader.GetString(2) == "ERROR")
                            {
                                bNadajoff.Visibility = Visibility.Hidden;
                                bwyslijoff.Visibility = Visibility.Hidden;
                                bUsunoff.Visibility = Visibility.Visible;
                                tokenramkabrakoff.Visibility = Visibility.Hidden;
                                tokenramkaerroff.Visibility = Visibility.Visible;
                                tokengorainfoerroff.Text = "Certyfikat nieaktywny. " + reader.GetString(5);
                                tokenramkaostoff.Visibility = Visibility.Hidden;
                                tokenramkaoff.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                DateTime data = DateTime.Now;
                                if (!reader.IsDBNull(4))
                                {
                                    data = reader.GetDateTime(4);
                                }
                                if (data < DateTime.Now)
                                {
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Visible;
                                    tokengorainfoerroff.Text = "Data ważności certyfikatu minęła";
                                    tokenramkaostoff.Visibility = Visibility.Hidden;
                                    tokenramkaoff.Visibility = Visibility.Hidden;
                                }
                                else if (data < DateTime.Now.AddDays(10))
                                {
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Hidden;
                                    tokenramkaostoff.Visibility = Visibility.Visible;
                                    tokenramkaoff.Visibility = Visibility.Hidden;
                                    tokengorainfoostoff.Text = "Zbliża się koniec ważności certyfikatu";
                                    tokengorainfoOstNumerSeryjnyoff.Visibility = Visibility.Visible;
                                    tokengorainfoOstDataoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentostoff.Visibility = Visibility.Visible;
                                    ksefdatawaznostoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentostoff.Text = reader.GetString(3);
                                    ksefdatawaznostoff.Text = data.ToShortDateString();
                                }
                                else
                                {
                                    bNadajoff.Visibility = Visibility.Hidden;
                                    bwyslijoff.Visibility = Visibility.Hidden;
                                    bUsunoff.Visibility = Visibility.Visible;
                                    tokenramkabrakoff.Visibility = Visibility.Hidden;
                                    tokenramkaerroff.Visibility = Visibility.Hidden;
                                    tokenramkaostoff.Visibility = Visibility.Hidden;
                                    tokenramkaoff.Visibility = Visibility.Visible;
                                    tokengorainfoOK1off.Visibility = Visibility.Hidden;
                                    tokengorainfoOKNumerSeryjnyoff.Visibility = Visibility.Visible;
                                    tokengorainfoOKDataoff.Visibility = Visibility.Visible;
                                    ksefdatawaznoff.Visibility = Visibility.Visible;
                                    ksefrodzajidentoff.Text = reader.GetString(3);
                                    ksefdatawaznoff.Text = data.ToShortDateString();
                                }
                            }
                        }
                        reader.Close();
                    }
                }
            }
            // Closes the connection opened at the start; the readers are already disposed by their
            // using blocks.
            polaczenie.zamknij();
        }
        /// <summary>
        /// Runs MetodyFormatka.sprawdzStatusChmura. When it throws and _ponawiaj is true, the
        /// method waits ten seconds on the calling thread and tries once more with retries off; a
        /// second failure is shown in an Ostrzezenie dialog instead of propagating, so the caller
        /// continues either way.
        /// </summary>
        private void pobierzstatystyki(bool _ponawiaj)
        {
            try
            {
                MetodyFormatka.sprawdzStatusChmura(polaczenie);
            }
            catch (Exception _ex)
            {
                if (_ponawiaj)
                {
                    Thread.Sleep(10000);
                    pobierzstatystyki(false);
                }
                else
                {
                    Ostrzezenie okno = new Ostrzezenie("Weryfikacja stanu usługi. " + _ex.Message, polaczenie);
                    okno.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Loads programy.mag parameters into the controls: auto-import checkbox, default
        /// warehouse, the two BC combos and the auto-send combo. It returns at once for other
        /// programs, and empty values for the three combos leave their XAML defaults in place.
        /// </summary>
        private void zaladujParametryMaga()
        {
            if (polaczenie.aplikacja_prgkod != programy.mag)
            {
                return;
            }
            string wart = polaczenie.mag_pobierz_parametr("BufImportDH");
            // Comparison goes through ToLower, so TAK or Tak also tick the box; any other value,
            // including an empty one, clears it.
            if (wart.ToLower() == "tak")
            {
                chautoimport.IsChecked = true;
            }
            else
            {
                chautoimport.IsChecked = false;
            }
            // The default warehouse is stored as text and compared with each warehouse id's
            // ToString in the loop below.
            wart = polaczenie.mag_pobierz_parametr("BufMagazynDom");
            lista_magazynow = polaczenie.mag_pobierz_magazyny();
            magazyny.Items.Clear();
            int i = 0;
            string sel = "";
            // Every warehouse name goes into the combo in list order, and sel keeps the last name
            // whose id text equals the stored value.
            lista_magazynow.ForEach(en => { magazyny.Items.Add((string)en.nazwa); if (en.id.ToString() == wart) { sel = en.nazwa; } i++; });
            // No match, or an empty parameter, selects the first warehouse; otherwise the matching
            // name is selected.
            if (string.IsNullOrEmpty(sel))
            {
                magazyny.SelectedIndex = 0;
            }
            else
            {
                magazyny.SelectedItem = sel;
            }
            wart = polaczenie.mag_pobierz_parametr("BLAutBC");
            if (!string.IsNullOrEmpty(wart))
            {
                BLAutBC.Text = wart;
            }
            wart = polaczenie.mag_pobierz_parametr("BLBC");
            if (!string.IsNullOrEmpty(wart))
            {
                BLBC.Text = wart;
            }
            wart = polaczenie.mag_pobierz_parametr("BLAutWys");
            // The stored text is assigned to the combo's Text; it is the same kind of value that
            // b_ekran_parametry_dalej_Click passes from autoczaswyslij.Text to
            // mag_ustaw_parametry.
            if (!string.IsNullOrEmpty(wart))
            {
                autoczaswyslij.Text = wart;
            }
        }
        /// <summary>
        /// Reloads the user grid: fetches users with the current certificate flags, applies the
        /// text filter, colours rows alternately, rebinds the grid and reselects the user with ID
        /// _ID, falling back to the first row. Errors from fetching or filtering are shown in a
        /// dialog and the method continues with the list it holds at that point (empty when the
        /// fetch itself failed), so the grid is still rebound.
        /// </summary>
        private void zaladujUzytkownikowPRG(int _ID)
        {
            uzytkowncyProgramu = new List<UzytkownikProgramu>();
            try {
                uzytkowncyProgramu = MetodyFormatka.pobierzUzytkownikowProgramu(polaczenie, konfig, cert_firmy, cert_firmy_off);
                if (!string.IsNullOrEmpty(filtruzytkownika.Text)) {
                    // Case-insensitive substring match on identyfikator or nazwa; the filter ko
                    // keeps both KOWAL and any user whose name contains Ko.
                    uzytkowncyProgramu = uzytkowncyProgramu.FindAll(en => en.identyfikator.ToUpper().Contains(filtruzytkownika.Text.ToUpper()) || en.nazwa.ToUpper().Contains(filtruzytkownika.Text.ToUpper()));
                }
                // With no rows every user action is disabled, and generate/send stay visible but
                // inactive. dgUsersTokens_SelectionChanged re-enables them only once a row is
                // selected.
                if (uzytkowncyProgramu.Count == 0) {
                    bUsunUT.Visibility = Visibility.Hidden;
                    bUsunUT.IsEnabled = false;
                    bGenerujTokenUT.Visibility = Visibility.Visible;
                    bWyslijTokenUT.Visibility = Visibility.Visible;
                    bGenerujTokenUT.IsEnabled = false;
                    bWyslijTokenUT.IsEnabled = false;
                    bWyslijCertyfikatUT.IsEnabled = false;
                    bWyslijCertyfikatUT.Visibility = Visibility.Hidden;
                    bWyslij2CertyfikatUT.Visibility = Visibility.Hidden;
                    bWyslij2CertyfikatUTusun.Visibility = Visibility.Hidden;
                    bWyslij2CertyfikatUT.IsEnabled = false;
                    bWyslij2CertyfikatUTusun.IsEnabled = false;
                }
            }
            catch (Exception ex) {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
            // kolor alternates 0,1,0,1 in list order after filtering, so the striping follows the
            // visible rows.
            int nr = 0;
            uzytkowncyProgramu.ForEach(en => {
                en.kolor = nr;
                nr = nr == 0 ? 1 : 0;
            });
            dgUsersTokens.ItemsSource = uzytkowncyProgramu;
            // Restores the selection by ID rather than by index because the list is rebuilt;
            // callers pass 0 after bulk or filter changes to land on the first row.
            int ind = uzytkowncyProgramu.FindIndex(en => { return en.ID == _ID; });
            if (ind > -1) {
                dgUsersTokens.SelectedIndex = ind;
            }
            else if (uzytkowncyProgramu.Count > 0) {
                dgUsersTokens.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Company counterpart of zaladujUzytkownikowPRG: fetches client firms, filters them by
        /// name or NIP, enables the send and generate buttons only when some firm remains, stripes
        /// the rows and reselects firm _ID or else the first row.
        /// </summary>
        private void zaladujFirmy(int _ID)
        {
            firmy = new List<PozycjaFirma>();
            try
            {
                firmy = MetodyFormatka.pobierzFirmy(polaczenie, konfig);
                if (!string.IsNullOrEmpty(filtrfirmy.Text))
                {
                    // Case-insensitive substring match on nazwaFirmy or nipFirmy, so a partial NIP
                    // such as 123 finds every firm whose NIP contains it.
                    firmy = firmy.FindAll(en => en.nazwaFirmy.ToUpper().Contains(filtrfirmy.Text.ToUpper()) || en.nipFirmy.ToUpper().Contains(filtrfirmy.Text.ToUpper()));
                }
                // Window_KeyUp tests these IsEnabled flags before running the company shortcuts;
                // dgFirms_SelectionChanged may change them again when the grid selects a row.
                bWyslijTokenF.IsEnabled = firmy.Count > 0;
                b_ekran_business_token_magF.IsEnabled = firmy.Count > 0;
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
            int nr = 0;
            firmy.ForEach(en =>
            {
                en.kolor = nr;
                nr = nr == 0 ? 1 : 0;
            });
            dgFirms.ItemsSource = firmy;
            int ind = firmy.FindIndex(en => { return en.ID == _ID; });
            if (ind > -1)
            {
                dgFirms.SelectedIndex = ind;
            }
            else if (firmy.Count > 0)
            {
                dgFirms.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Keyboard shortcuts: Ctrl+W or Ctrl+Delete toggles send/delete for the selected firm,
        /// Ctrl+K generates a firm credential, Ctrl+G, Ctrl+Delete and Ctrl+W act on the selected
        /// user, and Escape closes. Company shortcuts check IsEnabled, user shortcuts check
        /// Visibility.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (e.Key == Key.W || e.Key == Key.Delete)
                {
                    if (bWyslijTokenF.IsEnabled)
                    {
                        e.Handled = true;
                        wyslijUsunTokenCertyfikatNip();
                    }
                }
            }
            // Each block is a separate if, and setting e.Handled does not stop the later checks in
            // this method.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (e.Key == Key.K)
                {
                    if (b_ekran_business_token_magF.IsEnabled)
                    {
                        e.Handled = true;
                        nadajTokenCertyfikatNip();
                    }
                }
            }
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (e.Key == Key.G)
                {
                    if (bGenerujTokenUT.Visibility == Visibility.Visible)
                    {
                        generujtokenCertyfikatU();
                        e.Handled = true;
                    }
                }
            }
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (e.Key == Key.Delete)
                {
                    if (bUsunUT.Visibility == Visibility.Visible)
                    {
                        usunTokenCertyfikatU();
                        e.Handled = true;
                    }
                }
            }
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (e.Key == Key.W)
                {
                    if (bWyslijTokenUT.Visibility == Visibility.Visible)
                    {
                        wyslijTokenCertyfikatU();
                        e.Handled = true;
                    }
                }
            }

            // Escape closes the window without the confirmation that bAnuluj_Click asks for.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Registers a token or certificate the user already holds, for the main firm or for a
        /// program user, for online or offline use. The dialog result is the only input: a blank
        /// token, or a blank certificate, key or password, ends the method silently. Errors from
        /// the cloud call are shown in a dialog rather than rethrown, so callers always go on to
        /// their refresh.
        /// </summary>
        private void wyslijTokenCertyfikat(bool _dlauytkownika, UzytkownikProgramu _uzytkownik, bool _offline)
        {
            int id_uzytek = 0;
            if (_dlauytkownika)
            {
                id_uzytek = _uzytkownik.ID;
            }
            string token = "";
            string certyfikat = "";
            string klucz = "";
            string haslo = "";
            int wysylanie = 0;
            int odbieranie = 0;
            // Token mode asks only for the token string; certificate mode needs all three of
            // certificate, key and password.
            if (!konfig.certyfikatKSeF)
            {
                WpiszTokenKsef NK = new WpiszTokenKsef(polaczenie, "");
                NK.ShowDialog();
                token = NK.token;
                if (string.IsNullOrEmpty(token))
                {
                    return;
                }
            }
            else
            {
                WpiszCertyfikatKsef NK = new WpiszCertyfikatKsef(polaczenie);
                NK.ShowDialog();
                certyfikat = NK.certyfikat;
                klucz = NK.klucz;
                haslo = NK.pass;
                if (string.IsNullOrEmpty(certyfikat) || string.IsNullOrEmpty(klucz) || string.IsNullOrEmpty(haslo))
                {
                    return;
                }
            }
            // Rights: a user credential receives only; an online certificate for the firm sends,
            // and a yes answer adds receiving; offline use and any firm token send only. Example:
            // firm certificate online with the answer no gives wysylanie 1, odbieranie 0.
            if (_dlauytkownika)
            {
                odbieranie = 1;
                wysylanie = 0;
            }
            else if (!_offline && konfig.certyfikatKSeF)
            {
                odbieranie = 0;
                wysylanie = 1;
                Pytanie pyt = new Pytanie($"Czy chcesz za pomocą wygenerowanego certyfikatu firmy wysyłać dokumenty do KSeF? Jeśli będzie przeznaczony tylko do pobierania dokumentów, należy wygenerować certyfikaty dla użytkowików uprawnionych do wysyłania dokumentów do KSeF. ", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    odbieranie = 1;
                }
            }
            else
            {
                odbieranie = 0;
                wysylanie = 1;
            }
            try
            {
                // id_uzytek stays 0 for firm credentials, and !_dlauytkownika tells the call
                // whether this is the firm's own credential. The firm's NIP and internal NIP come
                // from the connection, never from the grid.
                MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, 1, polaczenie.dzierzawca_nip, polaczenie.nip_wewnetrzny, token, certyfikat, klucz, haslo, polaczenie.id_firmy, wysylanie, odbieranie, id_uzytek, konfig, _offline, null, !_dlauytkownika, false);
                // Document download is started after registration only outside KsefBiuro mode.
                if (obslugaKSEF != obsKsef.KsefBiuro)
                {
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Removes a firm or user credential. In certificate mode for the firm, UsunCertyfikatKsef
        /// is shown only when the login name contains CERTYFIKAT in any case, and its choice sets
        /// bl; other names proceed without a question. Token-mode firm deletions and every user
        /// deletion ask a yes/no question first.
        /// </summary>
        private void usunTokenCertyfikat(bool _dlauytkownika, UzytkownikProgramu _uzytkownik, int _IDfirmy, bool _offline, string _loginLsef)
        {
            int id_uzytek = 0;
            bool bl = true;
            if (konfig.certyfikatKSeF && !_dlauytkownika)
            {
                if (_loginLsef.ToUpper().Contains("CERTYFIKAT"))
                {
                    UsunCertyfikatKsef usun = new UsunCertyfikatKsef(polaczenie);
                    usun.ShowDialog();
                    if (usun.tryb == UsunCertyfikatKsef.tryb_typ.anuluj)
                    {
                        return;
                    }
                    // bl is true when the dialog returned tryb_typ.bl and false for any other
                    // non-cancel choice; it is passed to usunTokenCertyfikatChmura next to the
                    // offline flag.
                    bl = usun.tryb == UsunCertyfikatKsef.tryb_typ.bl;
                }
                if (_dlauytkownika)
                {
                    id_uzytek = _uzytkownik.ID;
                }
            }
            else if (!_dlauytkownika)
            {
                Pytanie pyt = new Pytanie($"Czy na pewno usunąć {(konfig.certyfikatKSeF ? "certyfikat" : "token")} KSeF firmy?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
            }
            else
            {
                Pytanie pyt = new Pytanie($"Czy na pewno usunąć {(konfig.certyfikatKSeF ? "certyfikat" : "token")} KSeF użytkownika {_uzytkownik.identyfikator}?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
                // Only user deletions pass a non-zero user id; firm deletions send 0.
                id_uzytek = _uzytkownik.ID;
            }
            try
            {
                MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, 0, _loginLsef, id_uzytek, konfig, _offline, null, bl, false);
            }
            catch (Exception exc)
            {
                Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the main firm's online credential named by the last refresh, then rereads the
        /// panel so it shows the database state after the deletion.
        /// </summary>
        private void bUsun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                usunTokenCertyfikat(false, null, polaczenie.id_firmy, false, cert_firmy_nazwa);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Generates a new token or certificate through the cloud call, for the main firm, a client
        /// firm or a program user, online or offline. It refuses when any firm is marked, then
        /// confirms through GenerujCertyfikatKsef in certificate mode or a yes/no question plus
        /// GenerujToken in token mode. Every failure, including that refusal, ends in an
        /// Ostrzezenie dialog, so callers always continue to their reload.
        /// </summary>
        private void nadajTokenCertyfikat(bool _dlauytkownika, string _NIP, string _id_wewn, string _nazwa, UzytkownikProgramu _uzytkownik, int _IDfirmy, bool _offline, bool _glowny)
        {
            try
            {
                int id_uzytek = 0;
                if (!_dlauytkownika)
                {
                    // Generation works on one target at a time; marked rows are reserved for the
                    // bulk send and delete paths, so any marked firm blocks this even when the
                    // target is the main firm.
                    if (firmy != null && firmy.FindAll(en => en.zaznaczony).Count > 0)
                    {
                        throw new Exception($"Opcja generowania certyfikatów nie jest dostępna dla zaznaczonych rekordów. Użyj opcji wyślij certyfikat.");
                    }
                    if (konfig.certyfikatKSeF)
                    {
                        GenerujCertyfikatKsef gen = new GenerujCertyfikatKsef(polaczenie);
                        gen.ShowDialog();
                        if (!gen.ok)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Pytanie pyt = new Pytanie($"Czy na pewno wygenerować i wysłać {(konfig.certyfikatKSeF ? "certyfikat" : "token")} dla firmy {_nazwa}?", polaczenie);
                        pyt.ShowDialog();
                        if (!pyt.tak)
                        {
                            return;
                        }
                    }

                }
                else
                {
                    if (konfig.certyfikatKSeF)
                    {
                        GenerujCertyfikatKsef gen = new GenerujCertyfikatKsef(polaczenie);
                        gen.ShowDialog();
                        if (!gen.ok)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Pytanie pyt = new Pytanie($"Czy na pewno wygenerować i wysłać {(konfig.certyfikatKSeF ? "certyfikat" : "token")} użytkownika {_uzytkownik.identyfikator}?", polaczenie);
                        pyt.ShowDialog();
                        if (!pyt.tak)
                        {
                            return;
                        }
                    }
                    id_uzytek = _uzytkownik.ID;
                }
                // The identification type defaults to 1 and only the token dialog changes it:
                // Podpis keeps 1, any other choice gives 0. Certificate mode always passes 1.
                int rodzajident_int = 1;
                if (!konfig.certyfikatKSeF)
                {
                    GenerujToken generujToken = new GenerujToken();
                    generujToken.ShowDialog();
                    if (!generujToken.OK)
                    {
                        return;
                    }
                    if (generujToken.wybrany_rodzajident == GenerujToken.rodzaj_ident.Podpis)
                    {
                        rodzajident_int = 1;
                    }
                    else
                    {
                        rodzajident_int = 0;
                    }
                }
                // Rights: users send only; the main firm online with a certificate receives, and
                // for programy.mag or programy.fakturkagotowka a yes answer adds sending; every
                // other case, such as a client firm or offline use, gets both. Example: client
                // firm online in token mode gives wysylanie 1, odbieranie 1.
                int wysylanie = 0;
                int odbieranie = 0;
                if (_dlauytkownika)
                {
                    wysylanie = 1;
                    odbieranie = 0;
                }
                else if (!_offline && _IDfirmy == polaczenie.id_firmy && konfig.certyfikatKSeF)
                {
                    wysylanie = 0;
                    odbieranie = 1;
                    if (konfig.certyfikatKSeF && (polaczenie.aplikacja_prgkod == programy.mag || polaczenie.aplikacja_prgkod == programy.fakturkagotowka))
                    {
                        Pytanie pyt = new Pytanie($"Czy chcesz za pomocą wygenerowanego certyfikatu firmy wysyłać dokumenty do KSeF? Jeśli będzie przeznaczony tylko do pobierania dokumentów, należy wygenerować certyfikaty dla użytkowików uprawnionych do wysyłania dokumentów do KSeF. ", polaczenie);
                        pyt.ShowDialog();
                        if (pyt.tak)
                        {
                            wysylanie = 1;
                        }
                    }
                }
                else
                {
                    wysylanie = 1;
                    odbieranie = 1;
                }
                try
                {
                    // Topmost is cleared for the cloud call and set again only after it and the
                    // optional download start return normally.
                    Topmost = false;
                    MetodyFormatka.nadajTokenCertyfikatChmura(polaczenie, konfig, rodzajident_int, _NIP, _id_wewn, odbieranie, wysylanie, id_uzytek, _IDfirmy, _offline, _glowny);
                    if (obslugaKSEF != obsKsef.KsefBiuro)
                    {
                        MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    }
                    Topmost = true;

                }
                catch (Exception exc)
                {
                    Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                    okno.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Switches firm buttons for the selected row: a firm that is aktywny with status wyslany
        /// shows only delete, any other shows send and generate. In certificate mode for
        /// programy.mag and programy.fakturkagotowka, aktywny2 decides between the offline
        /// generate/send buttons and the offline delete button. Any exception is swallowed.
        /// </summary>
        private void dgFirms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    // This is the same test wyslijUsunTokenCertyfikatNip uses, so the visible
                    // button and the action of the shared toggle agree.
                    if (firma.aktywny && firma.status == PozycjaFirma.statusyTokenow.wyslany)
                    {
                        b_ekran_business_usunF.Visibility = Visibility.Visible;
                        b_ekran_business_usunF.IsEnabled = true;
                        bWyslijTokenF.Visibility = Visibility.Hidden;
                        bWyslijTokenF.IsEnabled = false;
                        b_ekran_business_token_magF.Visibility = Visibility.Hidden;
                        b_ekran_business_token_magF.IsEnabled = false;
                    }
                    else
                    {
                        b_ekran_business_usunF.Visibility = Visibility.Hidden;
                        b_ekran_business_usunF.IsEnabled = false;
                        bWyslijTokenF.Visibility = Visibility.Visible;
                        bWyslijTokenF.IsEnabled = true;
                        b_ekran_business_token_magF.Visibility = Visibility.Visible;
                        b_ekran_business_token_magF.IsEnabled = true;
                    }
                    // aktywny2 changes buttons only in certificate mode for those two programs;
                    // otherwise the offline buttons keep their current state.
                    if (firma.aktywny2)
                    {
                        if (konfig.certyfikatKSeF)
                        {
                            if (polaczenie.aplikacja_prgkod == programy.mag || polaczenie.aplikacja_prgkod == programy.fakturkagotowka)
                            {
                                bWyslijCertyfikatFT.IsEnabled = false;
                                bWyslijCertyfikatFT.Visibility = Visibility.Hidden;
                                bWyslij2CertyfikatFT.Visibility = Visibility.Hidden;
                                bWyslij2CertyfikatFTusun.Visibility = Visibility.Visible;
                                bWyslij2CertyfikatFTusun.IsEnabled = true;
                                bWyslij2CertyfikatFT.IsEnabled = false;
                            }
                        }
                    }
                    else
                    {
                        if (konfig.certyfikatKSeF)
                        {
                            if (polaczenie.aplikacja_prgkod == programy.mag || polaczenie.aplikacja_prgkod == programy.fakturkagotowka)
                            {
                                bWyslijCertyfikatFT.IsEnabled = true;
                                bWyslijCertyfikatFT.Visibility = Visibility.Visible;
                                bWyslij2CertyfikatFT.Visibility = Visibility.Visible;
                                bWyslij2CertyfikatFTusun.Visibility = Visibility.Hidden;
                                bWyslij2CertyfikatFT.IsEnabled = true;
                                bWyslij2CertyfikatFTusun.IsEnabled = false;
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Registers an existing token or certificate for client firms: the marked firms when any
        /// are marked, otherwise the selected one. One confirmation and one credential input cover
        /// all targets, so every marked firm receives the same credential.
        /// </summary>
        private void wyslijTokenCeryfikat(bool _offline)
        {
            if (firmy == null)
            {
                return;
            }
            PozycjaFirma firma = null;
            // Count >= SelectedIndex + 1 checks the upper bound; with 3 firms, index 2 passes and
            // index 3 returns.
            if (firmy.Count >= dgFirms.SelectedIndex + 1)
            {
                firma = firmy[dgFirms.SelectedIndex];
            }
            else
            {
                return;
            }
            // Marks override the selection: when any firm is marked, the selected row is used only
            // for the checks above and the work runs on the marked set.
            if (firmy.FindAll(en => en.zaznaczony).Count > 0)
            {
                Pytanie pyt = new Pytanie($"Czy na pewno wysłać  {(konfig.certyfikatKSeF ? "certyfikat" : "token")} KSeF dla zaznaczonych firm?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
            }
            else
            {
                Pytanie pyt = new Pytanie($"Czy na pewno wysłać  {(konfig.certyfikatKSeF ? "certyfikat" : "token")} KSeF dla firmy {firma.nazwaFirmy}?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
            }
            polaczenie.otworz();
            string token = "";
            string certyfikat = "";
            string klucz = "";
            string haslo = "";
            // Always 1 on this path; no identification dialog is shown.
            int rodzajident_int = 1;
            if (!konfig.certyfikatKSeF)
            {
                WpiszTokenKsef NK = new WpiszTokenKsef(polaczenie, "");
                NK.ShowDialog();
                token = NK.token;
                if (string.IsNullOrEmpty(token))
                {
                    return;
                }
            }
            else
            {
                WpiszCertyfikatKsef NK = new WpiszCertyfikatKsef(polaczenie);
                NK.ShowDialog();
                certyfikat = NK.certyfikat;
                klucz = NK.klucz;
                haslo = NK.pass;
                if (string.IsNullOrEmpty(certyfikat) || string.IsNullOrEmpty(klucz) || string.IsNullOrEmpty(haslo))
                {
                    return;
                }
            }
            int wysylanie = 0;
            int odbieranie = 1;
            // Receiving is always requested; only programy.mag asks whether sending is added.
            // Example: answering yes gives wysylanie 1, odbieranie 1.
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                Pytanie pyt = new Pytanie($"Czy certyfikat będzie używany również do wysyłania dokumentów do KSeF w imieniu klienta? ", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    wysylanie = 1;
                }
            }
            try
            {
                // Single firm: registers, starts download and reloads with the firm's id so it
                // stays selected.
                if (firmy.FindAll(en => en.zaznaczony).Count == 0)
                {
                    string prefiks = "Rejestracja certyfikatu dla firmy: " + firma.nazwaFirmy;
                    MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, rodzajident_int, firma.nipFirmy, null, token, certyfikat, klucz, haslo, firma.ID, odbieranie, wysylanie, 0, konfig, _offline, prefiks, false, false);
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    zaladujFirmy(firma.ID);
                }
                else
                {
                    // Bulk: calls the cloud once per marked firm in list order. If one call
                    // throws, the loop stops, firms already processed keep their registration, and
                    // the download start and reload are skipped.
                    firmy.FindAll(en => en.zaznaczony).ForEach(en =>
                    {
                        string prefiks = "Rejestracja certyfikatu dla firmy: " + en.nazwaFirmy;
                        MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, rodzajident_int, en.nipFirmy, null, token, certyfikat, klucz, haslo, en.ID, odbieranie, wysylanie, 0, konfig, _offline, prefiks, false, false);
                    });
                    // Download is started once after all registrations, and the reload passes 0 so
                    // the first row is selected.
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    zaladujFirmy(0);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Deregisters the credential of the marked firms, or of the selected firm when none is
        /// marked, after one confirmation. _offline selects which stored login name is sent:
        /// nazwa_off for offline, nazwa_aut otherwise.
        /// </summary>
        private void usunTokenCeryfikat(bool _offline)
        {
            if (firmy == null)
            {
                return;
            }
            PozycjaFirma firma = null;
            if (firmy.Count >= dgFirms.SelectedIndex + 1)
            {
                firma = firmy[dgFirms.SelectedIndex];
            }
            else
            {
                return;
            }
            if (firmy.FindAll(en => en.zaznaczony).Count > 0)
            {
                Pytanie pyt = new Pytanie($"Czy na pewno usunąć wysłany {(konfig.certyfikatKSeF ? "certyfikat" : "token")} zaznaczonych firm?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
            }
            else
            {
                Pytanie pyt = new Pytanie($"Czy na pewno usunąć wysłany {(konfig.certyfikatKSeF ? "certyfikat" : "token")}  firmy {firma.nazwaFirmy}?", polaczenie);
                pyt.ShowDialog();
                if (!pyt.tak)
                {
                    return;
                }
            }
            polaczenie.otworz();
            try
            {
                // As with sending, a throw inside the loop ends it early and skips the reload, so
                // the grid keeps its state from before the deletion.
                if (firmy.FindAll(en => en.zaznaczony).Count > 0)
                {
                    firmy.FindAll(en => en.zaznaczony).ForEach(en =>
                       {
                           string prefiks = "Wyrejestrowywanie certyfikatu dla firmy: " + en.nazwaFirmy;
                           MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, en.nipFirmy, null, en.ID, _offline ? en.nazwa_off : en.nazwa_aut, 0, konfig, _offline, prefiks, true, false);
                       });
                }
                else
                {
                    string prefiks = "Wyrejestrowywanie certyfikatu dla firmy: " + firma.nazwaFirmy;
                    // prefiks labels the operation with the firm name, and the firm's id is passed
                    // so the call targets that client.
                    MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, firma.nipFirmy, null, firma.ID, _offline ? firma.nazwa_off : firma.nazwa_aut, 0, konfig, _offline, prefiks, true, false);
                }
                zaladujFirmy(0);
            }
            catch (Exception exc)
            {
                Ostrzezenie okno = new Ostrzezenie(exc.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Single entry for the company send/delete toggle used by the send button, the delete
        /// button, Ctrl+W and Ctrl+Delete. A firm that is aktywny and wyslany is deregistered,
        /// anything else goes to the send path; both act online only.
        /// </summary>
        private void wyslijUsunTokenCertyfikatNip()
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    if (firma.aktywny && firma.status == PozycjaFirma.statusyTokenow.wyslany)
                    {
                        usunTokenCeryfikat(false);
                    }
                    else
                    {
                        wyslijTokenCeryfikat(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Wraps the toggle in a second error dialog layer; the toggle already catches its own
        /// exceptions.
        /// </summary>
        private void bWyslijTokenF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wyslijUsunTokenCertyfikatNip();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the selected user's online credential by its nazwa_aut, then reloads the users
        /// and reselects the same user by ID.
        /// </summary>
        private void usunTokenCertyfikatU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    usunTokenCertyfikat(true, _uzytkownik, polaczenie.id_firmy, false, _uzytkownik.nazwa_aut);
                    zaladujUzytkownikowPRG(_uzytkownik.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        private void bUsunUT_Click(object sender, RoutedEventArgs e)
        {
            usunTokenCertyfikatU();
        }

        /// <summary>
        /// User counterpart of dgFirms_SelectionChanged: aktywny with status wyslany shows only
        /// delete; in certificate mode aktywny2 switches between offline generate/send and offline
        /// delete, for every program. Exceptions are swallowed.
        /// </summary>
        private void dgUsersTokens_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    if (uzytkownik.aktywny && uzytkownik.status == UzytkownikProgramu.statusyTokenow.wyslany)
                    {
                        bGenerujTokenUT.Visibility = Visibility.Hidden;
                        bWyslijTokenUT.Visibility = Visibility.Hidden;
                        bUsunUT.Visibility = Visibility.Visible;
                        bGenerujTokenUT.IsEnabled = false;
                        bWyslijTokenUT.IsEnabled = false;
                        bUsunUT.IsEnabled = true;
                    }
                    else
                    {
                        bGenerujTokenUT.Visibility = Visibility.Visible;
                        bWyslijTokenUT.Visibility = Visibility.Visible;
                        bUsunUT.Visibility = Visibility.Hidden;
                        bGenerujTokenUT.IsEnabled = true;
                        bWyslijTokenUT.IsEnabled = true;
                        bUsunUT.IsEnabled = false;
                    }
                    if (uzytkownik.aktywny2)
                    {
                        if (konfig.certyfikatKSeF)
                        {
                            bWyslijCertyfikatUT.IsEnabled = false;
                            bWyslijCertyfikatUT.Visibility = Visibility.Hidden;
                            bWyslij2CertyfikatUT.Visibility = Visibility.Hidden;
                            bWyslij2CertyfikatUTusun.Visibility = Visibility.Visible;
                            bWyslij2CertyfikatUT.IsEnabled = false;
                            bWyslij2CertyfikatUTusun.IsEnabled = true;
                        }
                    }
                    else
                    {
                        if (konfig.certyfikatKSeF)
                        {
                            bWyslijCertyfikatUT.IsEnabled = true;
                            bWyslijCertyfikatUT.Visibility = Visibility.Visible;
                            bWyslij2CertyfikatUT.Visibility = Visibility.Visible;
                            bWyslij2CertyfikatUTusun.Visibility = Visibility.Hidden;
                            bWyslij2CertyfikatUT.IsEnabled = true;
                            bWyslij2CertyfikatUTusun.IsEnabled = false;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Generates an online credential for the selected user under the tenant's NIP, internal id
        /// and name, then reloads the users keeping the selection.
        /// </summary>
        private void generujtokenCertyfikatU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    nadajTokenCertyfikat(true, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, _uzytkownik, polaczenie.id_firmy, false, false);
                    zaladujUzytkownikowPRG(_uzytkownik.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        private void bGenerujTokenUT_Click(object sender, RoutedEventArgs e)
        {
            generujtokenCertyfikatU();
        }

        /// <summary>
        /// Registers an existing credential for the selected user online, then reloads keeping the
        /// selection.
        /// </summary>
        private void wyslijTokenCertyfikatU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    wyslijTokenCertyfikat(true, _uzytkownik, false);
                    zaladujUzytkownikowPRG(_uzytkownik.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        private void bWyslijTokenUT_Click(object sender, RoutedEventArgs e)
        {
            wyslijTokenCertyfikatU();
        }

        /// <summary>
        /// Return reloads the firm list; filtrfirmy_TextChanged also reloads on every change.
        /// </summary>
        private void filtr_nip_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                zaladujFirmy(0);
            }
        }

        private void filtr_nazwa_firmy_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                zaladujFirmy(0);
            }
        }

        /// <summary>
        /// Generates an online credential for the selected client firm unless it is already aktywny
        /// and wyslany. Its own id is passed as _IDfirmy, so the rights logic in
        /// nadajTokenCertyfikat treats it as a client unless it equals polaczenie.id_firmy.
        /// </summary>
        private void nadajTokenCertyfikatNip()
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    if (!(firma.aktywny && firma.status == PozycjaFirma.statusyTokenow.wyslany))
                    {
                        nadajTokenCertyfikat(false, firma.nipFirmy, null, firma.nazwaFirmy, null, firma.ID, false, false);
                        zaladujFirmy(firma.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        private void bNadajFir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                nadajTokenCertyfikatNip();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// First-screen Next. With the KSeF option checked it switches the service on and opens
        /// screen 2 in the variant for the mode and program, then refreshes the credential panel;
        /// unchecked, it asks to confirm the BL-only choice and opens the BL-only path. Errors go
        /// to an Ostrzezenie dialog and the screen stays put.
        /// </summary>
        private void bBL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (blksef.IsChecked.GetValueOrDefault())
                {
                    try
                    {
                        // A failure here is rethrown with a prefix, which stops before
                        // mag_wlacz_ksef and the screen change.
                        MetodyFormatka.pobierzParametry(polaczenie, 1, 0, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Wystąpił błąd podczas zmiany parametrów. {ex.Message}");
                    }

                    polaczenie.mag_wlacz_ksef();
                    ekran_1.Visibility = Visibility.Hidden;
                    ekran_2.Visibility = Visibility.Visible;
                    // Screen 2 variants: KsefBiuro shows ekr2MagBiuro for programy.mag, otherwise
                    // ekr2Biuro or ekr2Biuro_zustawieniami by dok_wlasne; other modes show
                    // ekr2Mag, ekr2 or ekr2_zustawieniami by the same rules. b_powrot21_Click and
                    // b_powrot22_Click repeat this table.
                    if (obslugaKSEF == obsKsef.KsefBiuro)
                    {
                        if (polaczenie.aplikacja_prgkod == programy.mag) {
                            ekr2Mag.Visibility = Visibility.Hidden;
                            ekr2.Visibility = Visibility.Hidden;
                            ekr2Biuro.Visibility = Visibility.Hidden;
                            ekr2MagBiuro.Visibility = Visibility.Visible;
                            ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                            ekr2_zustawieniami.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ekr2Mag.Visibility = Visibility.Hidden;
                            ekr2.Visibility = Visibility.Hidden;
                            ekr2_zustawieniami.Visibility = Visibility.Hidden;
                            if (!dok_wlasne)
                            {
                                ekr2Biuro.Visibility = Visibility.Visible;
                                ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ekr2Biuro.Visibility = Visibility.Hidden;
                                ekr2Biuro_zustawieniami.Visibility = Visibility.Visible;
                            }
                            ekr2MagBiuro.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        if (polaczenie.aplikacja_prgkod == programy.mag)
                        {
                            ekr2Mag.Visibility = Visibility.Visible;
                            ekr2.Visibility = Visibility.Hidden;
                            ekr2Biuro.Visibility = Visibility.Hidden;
                            ekr2MagBiuro.Visibility = Visibility.Hidden;
                            ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                            ekr2_zustawieniami.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ekr2Mag.Visibility = Visibility.Hidden;
                            if (!dok_wlasne)
                            {
                                ekr2.Visibility = Visibility.Visible;
                                ekr2_zustawieniami.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ekr2.Visibility = Visibility.Hidden;
                                ekr2_zustawieniami.Visibility = Visibility.Visible;
                            }
                            ekr2Biuro.Visibility = Visibility.Hidden;
                            ekr2MagBiuro.Visibility = Visibility.Hidden;
                            ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                        }
                    }
                    // The panel refresh runs after the screen switch, so the credential state on
                    // screen 2 matches the database when it appears.
                    odswiezTokenFirmy();
                }
                else //tylko BL
                {
                    // BL only: nothing changes unless the answer is yes. Then parameters are sent
                    // with first argument 2, KSeF is switched off in the program, and programy.mag
                    // goes to the warehouse parameter screen in its BL-only form while other
                    // programs go straight to the final BL screen.
                    Pytanie pyt = new Pytanie("Czy na pewno chcesz zrezygnować z wysyłania i odbierania dokumentów z KSEF? Komunikację z KSEF możesz włączyć w późniejszym czasie poprzez ponowne uruchomienie kreatora na oknie konfiguracji usługi busienesslink.", polaczenie);
                    pyt.ShowDialog();
                    if (pyt.tak)
                    {
                        MetodyFormatka.pobierzParametry(polaczenie, 2, 0, 0, 0);
                        polaczenie.mag_wylacz_ksef();
                        ekran_1.Visibility = Visibility.Hidden;
                        if (polaczenie.aplikacja_prgkod == programy.mag)
                        {
                            ekran_4mag.Visibility = Visibility.Visible;
                            ekr4MagTylkoBL.Visibility = Visibility.Visible;
                            ekr4Mag.Visibility = Visibility.Hidden;
                            ekr4Magbiuro.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ekran_5tylkoBL.Visibility = Visibility.Visible;
                            ekr5MagTylkoBL.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        private void b_tylkoBL_Zakoncz_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Generates the main firm's own online credential with _glowny true, then rereads the firm
        /// panel; in certificate mode this takes the main-firm branch of the rights logic.
        /// </summary>
        private void b_ekran_business_token_mag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                nadajTokenCertyfikat(false, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, null, polaczenie.id_firmy, false, true);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Registers an existing credential for the main firm online, then rereads the panel.
        /// </summary>
        private void b_ekran_business_token_ksef_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wyslijTokenCertyfikat(false, null, false);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Next from the client-firm screen: programy.mag goes to the warehouse parameters (office
        /// variant), dok_wlasne true goes to ekran_4fak (office variant), otherwise straight to the
        /// final KSeF screen in its office form.
        /// </summary>
        private void bprzejdzF_Click(object sender, RoutedEventArgs e)
        {
            ekran_3biuro.Visibility = Visibility.Hidden;
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                ekran_4mag.Visibility = Visibility.Visible;
                ekr4MagTylkoBL.Visibility = Visibility.Hidden;
                ekr4Mag.Visibility = Visibility.Hidden;
                ekr4Magbiuro.Visibility = Visibility.Visible;
                return;
            }
            if (dok_wlasne)
            {
                ekran_4fak.Visibility = Visibility.Visible;
                ekr4Fakbiuro.Visibility = Visibility.Visible;
                ekr4Fak.Visibility = Visibility.Hidden;
                return;
            }
            ekran_5z_ksef.Visibility = Visibility.Visible;
            ekr_5z_ksefMag.Visibility = Visibility.Hidden;
            ekr_5z_ksef.Visibility = Visibility.Hidden;
            ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
            ekr_5z_ksefbiuro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Next from the user screen: the same three-way choice as bprzejdzF_Click, but showing the
        /// non-office variants.
        /// </summary>
        private void bprzejdzUT_Click(object sender, RoutedEventArgs e)
        {
            ekran_3.Visibility = Visibility.Hidden;
            if (polaczenie.aplikacja_prgkod == programy.mag) {
                ekran_4mag.Visibility = Visibility.Visible;
                ekr4MagTylkoBL.Visibility = Visibility.Hidden;
                ekr4Mag.Visibility = Visibility.Visible;
                ekr4Magbiuro.Visibility = Visibility.Hidden;
            } else {
                if (dok_wlasne) {
                    ekran_4fak.Visibility = Visibility.Visible;
                    ekr4Fakbiuro.Visibility = Visibility.Hidden;
                    ekr4Fak.Visibility = Visibility.Visible;
                } else {
                    ekran_5z_ksef.Visibility = Visibility.Visible;
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Visible;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                }
            }
        }

        private void magazyny_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        /// <summary>
        /// Next from screen 2: KsefBiuro always goes to the client-firm screen; other modes go to
        /// the user screen only for programy.mag, and otherwise to ekran_4fak or the final screen
        /// by dok_wlasne.
        /// </summary>
        private void b_ekran_business_token_dalej_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ekran_2.Visibility = Visibility.Hidden;
                if (obslugaKSEF == obsKsef.KsefBiuro)
                {
                    if (polaczenie.aplikacja_prgkod == programy.mag)
                    {
                        ekran_3biuro.Visibility = Visibility.Visible;
                        ekr3biuroMag.Visibility = Visibility.Visible;
                        ekr3biuro.Visibility = Visibility.Hidden;
                        ekr3biuro_zustawieniami.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekran_3biuro.Visibility = Visibility.Visible;
                        ekr3biuroMag.Visibility = Visibility.Hidden;
                        if (!dok_wlasne)
                        {
                            ekr3biuro.Visibility = Visibility.Visible;
                            ekr3biuro_zustawieniami.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ekr3biuro.Visibility = Visibility.Hidden;
                            ekr3biuro_zustawieniami.Visibility = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    if (polaczenie.aplikacja_prgkod == programy.mag)
                    {
                        ekran_3.Visibility = Visibility.Visible;
                        ekr3Mag.Visibility = Visibility.Visible;
                        ekr3.Visibility = Visibility.Hidden;
                        ekr3biuro.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        if (!dok_wlasne)
                        {
                            ekran_5z_ksef.Visibility = Visibility.Visible;
                            ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                            ekr_5z_ksef.Visibility = Visibility.Visible;
                            ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                            ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            ekran_4fak.Visibility = Visibility.Visible;
                            ekr4Fakbiuro.Visibility = Visibility.Hidden;
                            ekr4Fak.Visibility = Visibility.Visible;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the programy.mag parameters and moves to the last screen. A warehouse must be
        /// chosen and must map to a non-zero id. With BC, the BC combos go through
        /// OknoZmianaLicencji and pobierzParametry, and an error reported back in polaczenie stops
        /// the method before the screen changes.
        /// </summary>
        private void b_ekran_parametry_dalej_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (magazyny.SelectedItem == null)
                {
                    throw new Exception("Proszę wskazać magazyn");
                }
                int id_mag = 0;
                // The combo holds names only, so the id is found by name; a name missing from
                // lista_magazynow leaves id 0 and is rejected like no choice.
                mag_magazyn wybrany_magazyn = lista_magazynow.Find(en => en.nazwa == magazyny.SelectedItem.ToString());
                if (wybrany_magazyn != null)
                {
                    id_mag = wybrany_magazyn.id;
                }
                if (id_mag == 0)
                {
                    throw new Exception("Proszę wskazać magazyn");
                }
                // The text Nigdy switches automatic sending off; otherwise the index maps back to
                // minutes: 1→15, 2→30, 3→60, 4→120, 5→240. Example: index 4 gives 120, while index
                // 0 with any other text keeps the default 15.
                konfig.wysylajautomatycznie = autoczaswyslij.Text != "Nigdy";
                konfig.czaswysylkiautomatycznej = 15;
                if (konfig.wysylajautomatycznie)
                {
                    if (autoczaswyslij.SelectedIndex == 1)
                    {
                        konfig.czaswysylkiautomatycznej = 15;
                    }
                    else if (autoczaswyslij.SelectedIndex == 2)
                    {
                        konfig.czaswysylkiautomatycznej = 30;
                    }
                    else if (autoczaswyslij.SelectedIndex == 3)
                    {
                        konfig.czaswysylkiautomatycznej = 60;
                    }
                    else if (autoczaswyslij.SelectedIndex == 4)
                    {
                        konfig.czaswysylkiautomatycznej = 120;
                    }
                    else if (autoczaswyslij.SelectedIndex == 5)
                    {
                        konfig.czaswysylkiautomatycznej = 240;
                    }
                }
                // The combo texts themselves, not the computed minutes, go to mag_ustaw_parametry.
                polaczenie.mag_ustaw_parametry(chautoimport.IsChecked.GetValueOrDefault(), id_mag
                    , BLAutBC.Text, BLBC.Text, autoczaswyslij.Text);

                if (polaczenie.BC)
                {
                    // Both texts are matched in upper case. When BLAutBC contains WYŁĄCZONE and
                    // BLBC contains NIE, the licence window gets 0 and the parameters (0, 2, 2,
                    // 0); otherwise it gets 1 and the third parameter is 1 when BLAutBC contains
                    // ODBIERANIE, else 2.
                    if (BLAutBC.Text.ToUpper().Contains("WYŁĄCZONE") && BLBC.Text.ToUpper().Contains("NIE"))
                    {
                        OknoZmianaLicencji okno = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.busienesscheck, 0, null);
                        okno.ShowDialog();
                        // OknoZmianaLicencji reports failure through polaczenie; an error flag
                        // without message text is ignored and the flow continues.
                        if (polaczenie.czy_blad_zapytania)
                        {
                            if (!string.IsNullOrEmpty(polaczenie.blad_zapytania))
                            {
                                throw new Exception(polaczenie.blad_zapytania);
                            }
                        }
                        MetodyFormatka.pobierzParametry(polaczenie, 0, 2, 2, 0);
                    }
                    else
                    {
                        OknoZmianaLicencji okno = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.busienesscheck, 1, null);
                        okno.ShowDialog();
                        if (polaczenie.czy_blad_zapytania)
                        {
                            if (!string.IsNullOrEmpty(polaczenie.blad_zapytania))
                            {
                                throw new Exception(polaczenie.blad_zapytania);
                            }
                        }
                        MetodyFormatka.pobierzParametry(polaczenie, 0, 1, BLAutBC.Text.ToUpper().Contains("ODBIERANIE") ? 1 : 2, 0);
                    }
                }
                ekran_4mag.Visibility = Visibility.Hidden;
                // The final screen follows the first-screen choice and the mode: office mode shows
                // ekr_5z_ksefMagbiuro, other modes ekr_5z_ksefMag, and an unchecked KSeF option
                // shows the BL-only final screen.
                if (blksef.IsChecked.GetValueOrDefault())
                {
                    ekran_5z_ksef.Visibility = Visibility.Visible;
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Hidden;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                    if (obslugaKSEF == obsKsef.KsefBiuro)
                    {
                        ekr_5z_ksefMagbiuro.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ekr_5z_ksefMag.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    ekran_5tylkoBL.Visibility = Visibility.Visible;
                    ekr5MagTylkoBL.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Reloads firms only in KsefBiuro mode; the null check returns for any call made before
        /// the constructor assigns polaczenie.
        /// </summary>
        private void filtr_token_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (polaczenie == null)
            {
                return;
            }
            if (obslugaKSEF == obsKsef.KsefBiuro)
            {
                zaladujFirmy(0);
            }
        }
        /// <summary>
        /// Opens the link target through Process.Start with the absolute URI and marks the event
        /// handled.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Back from screen 2 to screen 1; the screen 2 panels keep their variant visibility for
        /// the next visit.
        /// </summary>
        private void b_powrot1_Click(object sender, RoutedEventArgs e)
        {
            ekran_2.Visibility = Visibility.Hidden;
            ekran_1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Back from the user screen to screen 2, re-showing the screen 2 variant with the same
        /// rules as bBL_Click.
        /// </summary>
        private void b_powrot21_Click(object sender, RoutedEventArgs e)
        {
            ekran_3.Visibility = Visibility.Hidden;
            ekran_2.Visibility = Visibility.Visible;
            if (obslugaKSEF == obsKsef.KsefBiuro)
            {
                if (polaczenie.aplikacja_prgkod == programy.mag)
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Visible;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                }
                else
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                    if (!dok_wlasne)
                    {
                        ekr2Biuro.Visibility = Visibility.Visible;
                        ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr2Biuro.Visibility = Visibility.Hidden;
                        ekr2Biuro_zustawieniami.Visibility = Visibility.Visible;
                    }
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (polaczenie.aplikacja_prgkod == programy.mag)
                {
                    ekr2Mag.Visibility = Visibility.Visible;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                }
                else
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    if (!dok_wlasne)
                    {
                        ekr2.Visibility = Visibility.Visible;
                        ekr2_zustawieniami.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr2.Visibility = Visibility.Hidden;
                        ekr2_zustawieniami.Visibility = Visibility.Visible;
                    }
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Back from the client-firm screen to screen 2, using the same variant table as
        /// b_powrot21_Click.
        /// </summary>
        private void b_powrot22_Click(object sender, RoutedEventArgs e)
        {
            ekran_3biuro.Visibility = Visibility.Hidden;
            ekran_2.Visibility = Visibility.Visible;
            if (obslugaKSEF == obsKsef.KsefBiuro)
            {
                if (polaczenie.aplikacja_prgkod == programy.mag)
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Visible;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                }
                else
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                    if (!dok_wlasne)
                    {
                        ekr2Biuro.Visibility = Visibility.Visible;
                        ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr2Biuro.Visibility = Visibility.Hidden;
                        ekr2Biuro_zustawieniami.Visibility = Visibility.Visible;
                    }
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (polaczenie.aplikacja_prgkod == programy.mag)
                {
                    ekr2Mag.Visibility = Visibility.Visible;
                    ekr2.Visibility = Visibility.Hidden;
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr2_zustawieniami.Visibility = Visibility.Hidden;
                }
                else
                {
                    ekr2Mag.Visibility = Visibility.Hidden;
                    if (!dok_wlasne)
                    {
                        ekr2.Visibility = Visibility.Visible;
                        ekr2_zustawieniami.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr2.Visibility = Visibility.Hidden;
                        ekr2_zustawieniami.Visibility = Visibility.Visible;
                    }
                    ekr2Biuro.Visibility = Visibility.Hidden;
                    ekr2MagBiuro.Visibility = Visibility.Hidden;
                    ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Back from the warehouse parameter screen: with KSeF chosen, to the client-firm or user
        /// screen for the mode; in the BL-only path, to screen 1.
        /// </summary>
        private void b_powrot3_Click(object sender, RoutedEventArgs e)
        {
            if (blksef.IsChecked.GetValueOrDefault())
            {
                ekran_4mag.Visibility = Visibility.Hidden;
                if (obslugaKSEF == obsKsef.KsefBiuro)
                {
                    ekran_3biuro.Visibility = Visibility.Visible;
                    if (polaczenie.aplikacja_prgkod == programy.mag)
                    {
                        ekr3biuroMag.Visibility = Visibility.Visible;
                        ekr3biuro.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr3biuroMag.Visibility = Visibility.Hidden;
                        ekr3biuro.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    ekran_3.Visibility = Visibility.Visible;
                    if (polaczenie.aplikacja_prgkod == programy.mag)
                    {
                        ekr3Mag.Visibility = Visibility.Visible;
                        ekr3.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ekr3.Visibility = Visibility.Visible;
                        ekr3Mag.Visibility = Visibility.Hidden;
                    }
                }
            }
            else
            {
                ekran_4mag.Visibility = Visibility.Hidden;
                ekran_1.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Cancel asks before closing, unlike Escape in Window_KeyUp.
        /// </summary>
        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Pytanie pyt = new Pytanie("Czy na pewno chcesz przerwać pracę z kreatorem?", polaczenie);
            pyt.ShowDialog();
            if (pyt.tak)
            {
                Close();
            }
        }
        /// <summary>
        /// Delete button for the selected firm. It runs the same toggle as the send button, and
        /// dgFirms_SelectionChanged shows it only for firms that are aktywny and wyslany, so the
        /// toggle deregisters.
        /// </summary>
        private void b_ekran_business_usunF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wyslijUsunTokenCertyfikatNip();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Back from the final KSeF screen: programy.mag returns to the warehouse screen in the
        /// mode's variant; otherwise dok_wlasne false returns to screen 2 or the client-firm
        /// screen, and true to ekran_4fak.
        /// </summary>
        private void b_ekran_z_ksefWstecz_Click(object sender, RoutedEventArgs e)
        {
            ekran_5z_ksef.Visibility = Visibility.Hidden;
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                ekran_4mag.Visibility = Visibility.Visible;
                ekr4MagTylkoBL.Visibility = Visibility.Hidden;
                ekr4Mag.Visibility = Visibility.Hidden;
                ekr4Magbiuro.Visibility = Visibility.Hidden;
                if (obslugaKSEF == obsKsef.KsefZwykly)
                {
                    ekr4Mag.Visibility = Visibility.Visible;
                }
                else
                {
                    ekr4Magbiuro.Visibility = Visibility.Visible;
                }
            }
            else
            {
                if (!dok_wlasne)
                {
                    if (obslugaKSEF == obsKsef.KsefZwykly)
                    {
                        ekran_2.Visibility = Visibility.Visible;
                        ekr2Mag.Visibility = Visibility.Hidden;
                        ekr2.Visibility = Visibility.Hidden;
                        ekr2_zustawieniami.Visibility = Visibility.Hidden;
                        ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                        ekr2MagBiuro.Visibility = Visibility.Hidden;
                        if (!dok_wlasne)
                        {
                            ekr2.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            ekr2_zustawieniami.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        ekran_3biuro.Visibility = Visibility.Visible;
                        ekr3biuroMag.Visibility = Visibility.Hidden;
                        ekr3biuro.Visibility = Visibility.Hidden;
                        ekr3biuro_zustawieniami.Visibility = Visibility.Hidden;
                        ekr3_zustawieniami.Visibility = Visibility.Hidden;
                        ekr3.Visibility = Visibility.Hidden;
                        if (!dok_wlasne)
                        {
                            ekr3biuro.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            ekr3biuro_zustawieniami.Visibility = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    ekran_4fak.Visibility = Visibility.Visible;
                    ekr4Fakbiuro.Visibility = Visibility.Hidden;
                    ekr4Fak.Visibility = Visibility.Hidden;
                    if (obslugaKSEF == obsKsef.KsefZwykly)
                    {
                        ekr4Fak.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ekr4Fakbiuro.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Back from the final BL-only screen: programy.mag returns to its BL-only warehouse
        /// screen, other programs to screen 1.
        /// </summary>
        private void b_ekran_z_BlWstecz_Click(object sender, RoutedEventArgs e)
        {
            ekran_5tylkoBL.Visibility = Visibility.Hidden;
            if (polaczenie.aplikacja_prgkod == programy.mag)
            {
                ekran_4mag.Visibility = Visibility.Visible;
                ekr4MagTylkoBL.Visibility = Visibility.Visible;
                ekr4Mag.Visibility = Visibility.Hidden;
                ekr4Magbiuro.Visibility = Visibility.Hidden;
            }
            else
            {
                ekran_1.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Reloads on each text change, so the grid follows the filter while typing and the
        /// selection falls to the first row.
        /// </summary>
        private void filtrfirmy_TextChanged(object sender, TextChangedEventArgs e)
        {
            zaladujFirmy(0);
        }

        /// <summary>
        /// Same live reload for the user filter; the selection falls to the first matching user.
        /// </summary>
        private void filtruzytkownika_TextChanged(object sender, TextChangedEventArgs e)
        {
            zaladujUzytkownikowPRG(0);
        }

        /// <summary>
        /// Back from ekran_4fak: KsefZwykly goes to screen 2, other modes to the client-firm
        /// screen, each in the variant chosen by dok_wlasne.
        /// </summary>
        private void b_powrot4f_Click(object sender, RoutedEventArgs e)
        {
            ekran_4fak.Visibility = Visibility.Hidden;
            if (obslugaKSEF == obsKsef.KsefZwykly)
            {
                ekran_2.Visibility = Visibility.Visible;
                ekr2Mag.Visibility = Visibility.Hidden;
                ekr2.Visibility = Visibility.Hidden;
                ekr2_zustawieniami.Visibility = Visibility.Hidden;
                ekr2Biuro_zustawieniami.Visibility = Visibility.Hidden;
                ekr2MagBiuro.Visibility = Visibility.Hidden;
                if (!dok_wlasne)
                {
                    ekr2.Visibility = Visibility.Visible;
                }
                else
                {
                    ekr2_zustawieniami.Visibility = Visibility.Visible;
                }
            }
            else
            {
                ekran_3biuro.Visibility = Visibility.Visible;
                ekr3biuroMag.Visibility = Visibility.Hidden;
                ekr3biuro.Visibility = Visibility.Hidden;
                ekr3biuro_zustawieniami.Visibility = Visibility.Hidden;
                ekr3_zustawieniami.Visibility = Visibility.Hidden;
                ekr3.Visibility = Visibility.Hidden;

                if (!dok_wlasne)
                {
                    ekr3biuro.Visibility = Visibility.Visible;
                }
                else
                {
                    ekr3biuro_zustawieniami.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Next from ekran_4fak to the final screen, choosing among four variants by mode
        /// (KsefBiuro or not) and dok_wlasne.
        /// </summary>
        private void b_ekran_parametryF_dalej_Click(object sender, RoutedEventArgs e)
        {
            ekran_4fak.Visibility = Visibility.Hidden;
            ekran_5z_ksef.Visibility = Visibility.Visible;
            if (obslugaKSEF == obsKsef.KsefBiuro)
            {
                if (!dok_wlasne)
                {
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksef_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Visible;
                }
                else
                {
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro_zustawieniami.Visibility = Visibility.Visible;
                    ekr_5z_ksef_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (!dok_wlasne)
                {
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Visible;
                    ekr_5z_ksefbiuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksef_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                }
                else
                {
                    ekr_5z_ksefMag.Visibility = Visibility.Hidden;
                    ekr_5z_ksef.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro_zustawieniami.Visibility = Visibility.Hidden;
                    ekr_5z_ksef_zustawieniami.Visibility = Visibility.Visible;
                    ekr_5z_ksefMagbiuro.Visibility = Visibility.Hidden;
                    ekr_5z_ksefbiuro.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Applies a change of the GETSELF combo through OknoZmianaLicencji with the new index. An
        /// error reported back through polaczenie is shown and the combo is flipped back under
        /// ladowanie, so the rollback does not trigger this handler again; the finally block resets
        /// the cursor and the error fields.
        /// </summary>
        private void GETSELF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (polaczenie == null || ladowanie)
                {
                    return;
                }
                // Error fields are cleared before the window opens so only a failure from this
                // call is seen afterwards.
                polaczenie.czy_blad_zapytania = false;
                polaczenie.blad_zapytania = "";
                Mouse.OverrideCursor = Cursors.Wait;
                OknoZmianaLicencji okno = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.dokumentyWlasne, GETSELF.SelectedIndex, null);
                okno.ShowDialog();
                if (polaczenie.czy_blad_zapytania)
                {
                    if (!string.IsNullOrEmpty(polaczenie.blad_zapytania))
                    {
                        throw new Exception(polaczenie.blad_zapytania);
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
                // The rollback flips between indexes 0 and 1: index 1 becomes 0, anything else
                // becomes 1.
                ladowanie = true;
                if (GETSELF.SelectedIndex == 1)
                {
                    GETSELF.SelectedIndex = 0;
                }
                else
                {
                    GETSELF.SelectedIndex = 1;
                }

                ladowanie = false;
            }
            finally {
                Mouse.OverrideCursor = Cursors.Arrow;
                if (polaczenie != null)
                {
                    polaczenie.czy_blad_zapytania = false;
                    polaczenie.blad_zapytania = "";
                }
            }
        }
        /// <summary>
        /// Same pattern as GETSELF_SelectionChanged for BLAutBCF, followed by pobierzParametry:
        /// index 1 passes third argument 1, any other index 2. The finally block here resets only
        /// the cursor, not the error fields.
        /// </summary>
        private void BLAutBCF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (polaczenie == null || ladowanie)
                {
                    return;
                }
                polaczenie.czy_blad_zapytania = false;
                polaczenie.blad_zapytania = "";
                Mouse.OverrideCursor = Cursors.Wait;
                OknoZmianaLicencji okno = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.busienesscheck, BLAutBCF.SelectedIndex, null);
                okno.ShowDialog();
                if (polaczenie.czy_blad_zapytania)
                {
                    if (!string.IsNullOrEmpty(polaczenie.blad_zapytania))
                    {
                        throw new Exception(polaczenie.blad_zapytania);
                    }
                }
                if (BLAutBCF.SelectedIndex == 1)
                {
                    MetodyFormatka.pobierzParametry(polaczenie, 0, 0, 1, 0);
                }
                else
                {
                    MetodyFormatka.pobierzParametry(polaczenie, 0, 0, 2, 0);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
                ladowanie = true;
                if (BLAutBCF.SelectedIndex == 1)
                {
                    BLAutBCF.SelectedIndex = 0;
                }
                else
                {
                    BLAutBCF.SelectedIndex = 1;
                }

                ladowanie = false;
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Generates an offline credential for the selected client firm, skipped when the firm is
        /// aktywny and wyslany, then reloads keeping it selected.
        /// </summary>
        private void bWyslijCertyfikatFT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    if (!(firma.aktywny && firma.status == PozycjaFirma.statusyTokenow.wyslany))
                    {
                        nadajTokenCertyfikat(false, firma.nipFirmy, null, firma.nazwaFirmy, null, firma.ID, true, false);
                        zaladujFirmy(firma.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Generates an offline credential for the selected user and reloads keeping the selection;
        /// the outer catch adds a second dialog layer.
        /// </summary>
        private void bWyslijCertyfikatUT_Click(object sender, RoutedEventArgs e)
        {
            try { 
                try
                {
                    if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                    {
                        UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                        nadajTokenCertyfikat(true, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, _uzytkownik, polaczenie.id_firmy, true, false);
                        zaladujUzytkownikowPRG(_uzytkownik.ID);
                    }
                }
                catch (Exception ex)
                {
                    Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                    okno.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Offline registration of an existing credential for the marked firms or the selected one,
        /// through wyslijTokenCeryfikat(true).
        /// </summary>
        private void bWyslij2CertyfikatFT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    wyslijTokenCeryfikat(true);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Offline deregistration for the marked or selected firms through
        /// usunTokenCeryfikat(true), which sends nazwa_off.
        /// </summary>
        private void bWyslij2CertyfikatFTusun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    usunTokenCeryfikat(true);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Offline registration of an existing credential for the selected user, then a reload
        /// keeping the selection.
        /// </summary>
        private void bWyslij2CertyfikatUT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    wyslijTokenCertyfikat(true, _uzytkownik, true);
                    zaladujUzytkownikowPRG(_uzytkownik.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Offline deletion for the selected user using nazwa_off, then a reload keeping the
        /// selection.
        /// </summary>
        private void bWyslij2CertyfikatUTusun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu _uzytkownik = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    usunTokenCertyfikat(true, _uzytkownik, polaczenie.id_firmy, true, _uzytkownik.nazwa_off);
                    zaladujUzytkownikowPRG(_uzytkownik.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }
        /// <summary>
        /// Generates the main firm's own offline credential with _offline and _glowny true, which
        /// gets both sending and receiving, then rereads both panels.
        /// </summary>
        private void bNadajoff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                nadajTokenCertyfikat(false, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, null, polaczenie.id_firmy, true, true);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the main firm's offline credential named by the last refresh, then rereads the
        /// panels.
        /// </summary>
        private void bUsunoff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                usunTokenCertyfikat(false, null, polaczenie.id_firmy, true, cert_firmy_nazwa_off);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Registers an existing credential for the main firm offline; wyslijTokenCertyfikat then
        /// requests sending only.
        /// </summary>
        private void bwyslijoff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wyslijTokenCertyfikat(false, null, true);
                odswiezTokenFirmy();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Space toggles the mark on the selected firm, refreshes the grid so the change shows, and
        /// moves to the next row unless the selection is on the last one. Example: with 5 firms,
        /// Space on index 2 marks it and moves to 3; on index 4 it stays. Marked firms drive the
        /// bulk send and delete paths.
        /// </summary>
        private void dgFirms_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Space)
                {
                    if (firmy.Count >= dgFirms.SelectedIndex + 1)
                    {
                        PozycjaFirma f = firmy[dgFirms.SelectedIndex];
                        if (f != null)
                        {
                            f.zaznaczony = !f.zaznaczony;
                            dgFirms.Items.Refresh();
                            // Strict > keeps the selection on the last row instead of moving past
                            // the end.
                            if (firmy.Count > dgFirms.SelectedIndex + 1)
                            {
                                dgFirms.SelectedIndex++;
                                dgFirms.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }

        }

        /// <summary>
        /// Context menu: marks every firm in the current, possibly filtered, list.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                firmy.ForEach(f => f.zaznaczony = true);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Clears every mark in the current list.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                firmy.ForEach(f => f.zaznaczony = false);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        /// <summary>
        /// Inverts every mark in the current list.
        /// </summary>
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                firmy.ForEach(f => f.zaznaczony = !f.zaznaczony);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception ex)
            {
                Ostrzezenie okno = new Ostrzezenie(ex.Message, polaczenie);
                okno.ShowDialog();
            }
        }

        private void chautowyslka_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void chautowyslka_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void czaswysylkiauto_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        /// <summary>
        /// Blocks typed input that contains any non-digit: 7 passes, a is rejected by setting
        /// Handled.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void autoczaswyslij_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        
    }
}
