/*
 * Builds the KSeF configuration window from the connection and configuration data, and refreshes
 * each of its grids. zaladujPodstawowe loads polaczenie and konfig first. It fills the licence
 * fields and reads the current KSEF_WZORZEC row. Then, from obslugaKSEF, the program code and
 * konfig.certyfikatKSeF, it sets which tabs, buttons and status banners are visible and rewrites
 * header and label wording. Each list loader resets its list, fetches rows through MetodyFormatka,
 * gives them alternating kolor values, binds them to a DataGrid and restores a selection by mail
 * or ID. A failed fetch is shown in an Ostrzezenie dialog, and the loader goes on with an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    public partial class Formatka : Window
    {
        /// <summary>
        /// The order matters: zaladuj runs before konfig.pobierz, so the id_firmy and
        /// aplikacja_prgkod passed to it, and everything read from polaczenie below, come from the
        /// freshly loaded connection state.
        /// </summary>
        private void zaladujPodstawowe()
        {
            try
            {
                // ladowanie stays true while the controls below are filled and is set back to
                // false only as the last step of the try block.
                this.ladowanie = true;
                this.polaczenie.zaladuj();
                this.konfig = new Konfiguracja();
                this.konfig.pobierz(this.polaczenie.id_firmy, this.polaczenie, (int)this.polaczenie.aplikacja_prgkod, true);
                MetodyFormatka.dodajInfoODzierzawcy(this.polaczenie);
                // For the FKir and FK programs in the wersja_biuro variant, a KsefZwykly mode is
                // raised to KsefBiuro; Ksef_brak is left as it is. This runs before the switch
                // below, so the switch and the later header wording see the raised value.
                if ((this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK) && this.polaczenie.wersja_biuro && this.obslugaKSEF == Formatka.obsKsef.KsefZwykly)
                    this.obslugaKSEF = Formatka.obsKsef.KsefBiuro;
                this.numer_licencji_usluga.Text = this.polaczenie.usluga_numer_licencji;
                this.nip.Text = this.polaczenie.wlasciciel_nip;
                this.wariant.Text = this.polaczenie.usluga_licencja_wariant;
                this.zasob.Text = this.polaczenie.usluga_licencja_pakiet;
                // ToShortDateString formats the validity date with the current thread culture.
                this.aktywna_do.Text = this.polaczenie.usluga_licencja_data_waznosci.ToShortDateString();
                // The connection is opened only around the template query and closed again right
                // after the reader is disposed.
                this.polaczenie.otworz();
                // Reads one KSEF_WZORZEC row whose DATA_OD to DATA_DO range contains the database
                // server's current time. The first column is KOD_SYSTEMOWY and NR_WZORU joined by
                // " - "; the second is DATA_OD converted to varchar(20) on the server.
                using (SqlCommand sqlCommand = new SqlCommand("select top 1 KOD_SYSTEMOWY +' - ' + NR_WZORU, convert(varchar(20),DATA_OD) from KSEF_WZORZEC where DATA_OD <= GETDATE() and DATA_DO >= GETDATE()", this.polaczenie.cn))
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        // When no template row covers the current time, kodksef and dataksef keep
                        // whatever text they already had.
                        if (sqlDataReader.Read())
                        {
                            this.kodksef.Text = sqlDataReader[0].ToString();
                            this.dataksef.Text = sqlDataReader[1].ToString();
                        }
                        sqlDataReader.Close();
                    }
                }
                this.polaczenie.zamknij();
                // The tab indexes chosen below are positions in tc. KsefZwykly hides the firm
                // list, KsefBiuro shows it and selects index 1, and Ksef_brak also hides the KSeF
                // buttons and group boxes and selects index 3.
                switch (this.obslugaKSEF)
                {
                    case Formatka.obsKsef.KsefZwykly:
                        this.tabFirms.Visibility = Visibility.Collapsed;
                        // odswiezTokenFirmy is followed by an explicit zamknij, so the connection
                        // is closed again before the tab selection continues.
                        this.odswiezTokenFirmy();
                        this.polaczenie.zamknij();
                        // FK and FKir also get the user token tab. If tabJST is visible the first
                        // tab is selected, otherwise index 2; all other programs go to index 3.
                        if (this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK)
                        {
                            this.tabUsersToken.Visibility = Visibility.Visible;
                            if (this.tabJST.Visibility == Visibility.Visible)
                                this.tc.SelectedIndex = 0;
                            else
                                this.tc.SelectedIndex = 2;
                            break;
                        }
                        this.tc.SelectedIndex = 3;
                        break;
                    case Formatka.obsKsef.KsefBiuro:
                        this.odswiezTokenFirmy();
                        this.tabFirms.Visibility = Visibility.Visible;
                        this.tc.SelectedIndex = 1;
                        break;
                    case Formatka.obsKsef.Ksef_brak:
                        this.tabFirms.Visibility = Visibility.Collapsed;
                        this.bNadaj.Visibility = Visibility.Collapsed;
                        this.bUsun.Visibility = Visibility.Collapsed;
                        this.bwyslij.Visibility = Visibility.Collapsed;
                        this.ksef.Visibility = Visibility.Collapsed;
                        this.ksefrodzajident.Visibility = Visibility.Collapsed;
                        this.ksefrodzajupr.Visibility = Visibility.Collapsed;
                        this.tc.SelectedIndex = 3;
                        break;
                }
                // The two parameter tabs are exclusive: FK and FKir see tabparam, and every other
                // program code sees tabparamFK.
                if (this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK)
                {
                    this.tabparam.Visibility = Visibility.Visible;
                    this.tabparamFK.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.tabparamFK.Visibility = Visibility.Visible;
                    this.tabparam.Visibility = Visibility.Collapsed;
                }
                // The hint text and both group headers are first set to the firm wording and
                // switched to the accounting-office wording only for KsefBiuro. Because the firm
                // replacement always runs first, the result does not depend on the wording the
                // headers had before a repeated call. For example, a header holding "biura
                // rachunkowego" becomes "firmy" here and goes back to "biura rachunkowego" below
                // in KsefBiuro mode.
                this.tokengorainfoBrak1.Text = "Do pobierania dokumentów z KSeF niezbędny jest certyfikat autoryzacyjny firmy.";
                GroupBox ksefOffline = this.ksefOffline;
                string str1 = ksefOffline.Header.ToString();
                string str2 = str1.Replace("biura rachunkowego", "firmy");
                ksefOffline.Header = str2;
                GroupBox ksef = this.ksef;
                string str3 = ksef.Header.ToString();
                string str4 = str3.Replace("biura rachunkowego", "firmy");
                ksef.Header = str4;
                // For FK and FKir the hint mentions both fetching and sending KSeF documents, not
                // only fetching.
                if (this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK)
                    this.tokengorainfoBrak1.Text = "Do pobierania i wysyłania dokumentów KSeF niezbędny jest certyfikat autoryzacyjny firmy.";
                if (this.obslugaKSEF == Formatka.obsKsef.KsefBiuro)
                {
                    this.tokengorainfoBrak1.Text = "Do pobierania dokumentów biura rachunkowego z KSeF niezbędny jest certyfikat autoryzacyjny biura.";
                    GroupBox ksefOffline2 = this.ksefOffline;
                    string str5 = ksefOffline2.Header.ToString();
                    string str6 = str5.Replace("firmy", "biura rachunkowego");
                    ksefOffline2.Header = str6;
                    GroupBox ksef2 = this.ksef;
                    string str7 = ksef2.Header.ToString();
                    string str8 = str7.Replace("firmy", "biura rachunkowego");
                    ksef2.Header = str8;
                    if (this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK)
                        this.tokengorainfoBrak1.Text = "Do pobierania i wysyłania dokumentów KSeF biura rachunkowego niezbędny jest certyfikat autoryzacyjny biura.";
                }
                // Both combo boxes take their SelectedIndex straight from the stored integers, so
                // those values must be valid item positions in the combo boxes.
                this.GETSELF.SelectedIndex = this.polaczenie.bl_pobieranie_dokumentow_wlasnych;
                this.BLAutBCF.SelectedIndex = this.polaczenie.bc_dokumenty_przychodzace;
                // Every status banner is collapsed first, so that only the set picked by the chain
                // below ends up visible.
                this.trybtestowy.Visibility = Visibility.Collapsed;
                this.trybtestowy2.Visibility = Visibility.Collapsed;
                this.trybprzeterminowany.Visibility = Visibility.Collapsed;
                this.trybtestowyprzeterminowany.Visibility = Visibility.Collapsed;
                this.stan30.Visibility = Visibility.Collapsed;
                this.stannieaktywna.Visibility = Visibility.Collapsed;
                this.stanpelna.Visibility = Visibility.Collapsed;
                // && binds tighter than ||, so this reads as (okres_probny and status aktywowany)
                // or tryb_testowyBL. Test mode alone is enough to show the trial banners, whatever
                // the service status.
                if (this.polaczenie.okres_probny && this.polaczenie.status_uslugi == Polaczenie.statusy_uslugi.aktywowany || this.polaczenie.tryb_testowyBL)
                {
                    // trybtestowy is shown for a trial period, and trybtestowy2 replaces it when
                    // tryb_testowyBL is set.
                    if (!this.polaczenie.tryb_testowyBL)
                    {
                        this.trybtestowy2.Visibility = Visibility.Collapsed;
                        this.trybtestowy.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.trybtestowy2.Visibility = Visibility.Visible;
                        this.trybtestowy.Visibility = Visibility.Collapsed;
                    }
                    this.stan30.Visibility = Visibility.Visible;
                    // Walks the top-level inlines of trybtestowytekst and, inside each Bold, each
                    // Run holding the marker "XXX", and replaces the marker with the whole days
                    // left until the licence expires. Only the dates are compared, so a validity
                    // date ten days after today gives "10", and a past date gives a negative
                    // number. Once replaced, the marker is gone, so later calls leave the first
                    // number in place.
                    this.trybtestowytekst.Inlines.ToList<Inline>().ForEach((Action<Inline>)(en =>
                    {
                        // The exact type is compared, so subclasses of Bold and Run, and runs
                        // nested deeper than one Bold level, are not searched.
                        if (!(en.GetType() == typeof(Bold)))
                            return;
                        ((Bold)en).Inlines.ToList<Inline>().ForEach((Action<Inline>)(en2 =>
                        {
                            if (en2.GetType() != typeof(Run))
                                return;
                            Run run = (Run)en2;
                            if (!run.Text.Contains("XXX"))
                                return;
                            TimeSpan timeSpan = this.polaczenie.usluga_licencja_data_waznosci.Date - DateTime.Now.Date;
                            run.Text = run.Text.Replace("XXX", timeSpan.Days.ToString());
                        }));
                    }));
                }
                else if (this.polaczenie.status_uslugi == Polaczenie.statusy_uslugi.expiry)
                {
                    this.trybprzeterminowany.Visibility = Visibility.Visible;
                    this.stannieaktywna.Visibility = Visibility.Visible;
                }
                else if (this.polaczenie.status_uslugi == Polaczenie.statusy_uslugi.wyjasnienie)
                {
                    this.trybtestowyprzeterminowany.Visibility = Visibility.Visible;
                    this.stannieaktywna.Visibility = Visibility.Visible;
                }
                else
                    this.stanpelna.Visibility = Visibility.Visible;
                this.odswiez_info_awarie();
                // Switches the wording and columns between token and certificate mode. The
                // replacements are case-sensitive, so only the lowercase word is swapped in most
                // labels. The capitalised phrase in tokengorainfoOK is handled as a whole phrase.
                // The two branches mirror each other, so the method can flip the texts in either
                // direction on a repeated call.
                if (!this.konfig.certyfikatKSeF)
                {
                    this.tokengorainfoOK.Text = this.tokengorainfoOK.Text.Replace("Certyfikat zarejestrowany", "Token zarejestrowany");
                    this.tokengorainfoBrak.Text = this.tokengorainfoBrak.Text.Replace("certyfikat", "token");
                    this.tokengorainfoBrak1.Text = this.tokengorainfoBrak1.Text.Replace("certyfikat", "token");
                    this.tdodajtokengora.Text = this.tdodajtokengora.Text.Replace("certyfikat", "token");
                    this.tftoken5.Text = this.tftoken5.Text.Replace("certyfikat", "token");
                    this.tusuntokengora.Text = this.tusuntokengora.Text.Replace("certyfikat", "token");
                    this.bWyslijTokenFt.Text = this.bWyslijTokenFt.Text.Replace("certyfikat", "token");
                    this.tutoken5.Text = this.tutoken5.Text.Replace("certyfikat", "token");
                    this.twyslijtokengora.Text = this.twyslijtokengora.Text.Replace("certyfikat", "token");
                    this.firmtokcertopis.Text = this.firmtokcertopis.Text.Replace("certyfikat", "token");
                    this.bWyslijTokenFt.Text = this.bWyslijTokenFt.Text.Replace("certyfikat", "token");
                    this.usertokcertopis.Text = this.usertokcertopis.Text.Replace("certyfikat", "token");
                    this.bWyslijTokenUTt.Text = this.bWyslijTokenUTt.Text.Replace("certyfikat", "token");
                    this.bGenerujTokenUTt.Text = this.bGenerujTokenUTt.Text.Replace("certyfikat", "token");
                    // In token mode the serial number, dates and certificate columns and buttons
                    // are hidden, and the token column and ctokenf are shown.
                    this.tokengorainfoOK1.Visibility = Visibility.Visible;
                    this.tokengorainfoOKNumerSeryjny.Visibility = Visibility.Collapsed;
                    this.tokengorainfoOKData.Visibility = Visibility.Collapsed;
                    this.ksefdatawazn.Visibility = Visibility.Collapsed;
                    this.coltokenu.Visibility = Visibility.Visible;
                    this.colcertuoff.Visibility = Visibility.Collapsed;
                    this.colcertu.Visibility = Visibility.Collapsed;
                    this.colcertt.Visibility = Visibility.Collapsed;
                    this.colcertfoff.Visibility = Visibility.Collapsed;
                    this.firdataod.Visibility = Visibility.Collapsed;
                    this.bWyslijCertyfikatFT.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatFT.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatFTusun.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatUT.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatUTusun.Visibility = Visibility.Collapsed;
                    this.bWyslijCertyfikatUT.Visibility = Visibility.Collapsed;
                    this.ctokenf.Visibility = Visibility.Visible;
                    // This assignment overwrites the firm or office header set earlier, so in
                    // token mode the ksef header is always the firm token text.
                    this.ksef.Header = "Token KSeF firmy";
                }
                else
                {
                    this.tokengorainfoOK.Text = this.tokengorainfoOK.Text.Replace("Token zarejestrowany", "Certyfikat zarejestrowany");
                    this.tokengorainfoBrak.Text = this.tokengorainfoBrak.Text.Replace("token", "certyfikat");
                    this.tokengorainfoBrak1.Text = this.tokengorainfoBrak1.Text.Replace("token", "certyfikat");
                    this.tdodajtokengora.Text = this.tdodajtokengora.Text.Replace("token", "certyfikat");
                    this.firmtokcertopis.Text = this.firmtokcertopis.Text.Replace("token", "certyfikat");
                    this.tftoken5.Text = this.tftoken5.Text.Replace("token", "certyfikat");
                    this.usertokcertopis.Text = this.usertokcertopis.Text.Replace("token", "certyfikat");
                    this.tusuntokengora.Text = this.tusuntokengora.Text.Replace("token", "certyfikat");
                    this.bWyslijTokenFt.Text = this.bWyslijTokenFt.Text.Replace("token", "certyfikat");
                    this.tutoken5.Text = this.tutoken5.Text.Replace("token", "certyfikat");
                    this.twyslijtokengora.Text = this.twyslijtokengora.Text.Replace("token", "certyfikat");
                    this.bWyslijTokenFt.Text = this.bWyslijTokenFt.Text.Replace("token", "certyfikat");
                    this.bWyslijTokenUTt.Text = this.bWyslijTokenUTt.Text.Replace("token", "certyfikat");
                    this.bGenerujTokenUTt.Text = this.bGenerujTokenUTt.Text.Replace("token", "certyfikat");
                    this.tokengorainfoOK1.Visibility = Visibility.Collapsed;
                    this.tokengorainfoOKNumerSeryjny.Visibility = Visibility.Visible;
                    this.tokengorainfoOKData.Visibility = Visibility.Visible;
                    this.ksefdatawazn.Visibility = Visibility.Visible;
                    this.coltokenu.Visibility = Visibility.Collapsed;
                    this.colcertuoff.Visibility = Visibility.Visible;
                    this.colcertu.Visibility = Visibility.Visible;
                    this.colcertt.Visibility = Visibility.Visible;
                    // The offline firm certificate column is made visible only for FK and FKir.
                    // For other programs it keeps its current visibility in certificate mode.
                    if (this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FKir || this.polaczenie.aplikacja_prgkod == Polaczenie.programy.FK)
                        this.colcertfoff.Visibility = Visibility.Visible;
                    this.ctokenf.Visibility = Visibility.Collapsed;
                    this.firdataod.Visibility = Visibility.Visible;
                    this.ksef.Header = "Certyfikat KSeF firmy";
                    // A non-empty nip_wewnetrzny switches both headers to the JST wording,
                    // replacing the firm and office headers set above.
                    if (!string.IsNullOrEmpty(this.polaczenie.nip_wewnetrzny))
                    {
                        this.ksef.Header = "Certyfikat KSeF JST";
                        this.ksefOffline.Header = "Certyfikat Offline JST";
                    }
                }
                this.ladowanie = false;
            }
            catch (Exception ex)
            {
                // Any failure during loading is reported in a modal Ostrzezenie dialog, and the
                // window stays open with whatever had been filled so far.
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }
        }

        /// <summary>
        /// Reloads the cloud users grid and reselects the user whose mail equals _mail. An empty or
        /// null _mail, or one that is not found, selects the first row.
        /// </summary>
        private void zaladujUzytkownikow(string _mail)
        {
            // The list is reset before the fetch, so a failed fetch binds an empty grid and not
            // the previous users.
            this.users = new List<Uzytkownik>();

            try
            {
                this.users = MetodyFormatka.pobierzUzytkownikowzChmury(this.polaczenie);
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }

            // kolor alternates 0, 1, 0, 1 along the list order, starting with 0 for the first row.
            int num1 = 0;
            this.users.ForEach((Action<Uzytkownik>)(en =>
            {
                en.kolor = num1;
                num1 = num1 == 0 ? 1 : 0;
            }));
            this.dgUsers.ItemsSource = (IEnumerable<Uzytkownik>)this.users;

            // An empty list leaves the grid with no selection and skips the mail lookup.
            if (this.users.Count <= 0)
                return;

            if (string.IsNullOrEmpty(_mail))
            {
                this.dgUsers.SelectedIndex = 0;
            }
            else
            {
                int num2 = this.users.FindIndex((Predicate<Uzytkownik>)(en => en.mail.ToUpper().Trim() == _mail.ToUpper().Trim()));
                if (num2 <= -1)
                    this.dgUsers.SelectedIndex = 0;
                else
                    this.dgUsers.SelectedIndex = num2;
            }
        }

        /// <summary>
        /// Reloads the program users grid, using the company certificates cert_firmy and
        /// cert_firmy_off in the fetch. It then applies the text filter and reselects the row whose
        /// ID equals _ID.
        /// </summary>
        private void zaladujUzytkownikowPRG(int _ID)
        {
            this.uzytkowncyProgramu = new List<UzytkownikProgramu>();
            try
            {
                this.uzytkowncyProgramu = MetodyFormatka.pobierzUzytkownikowProgramu(this.polaczenie, this.konfig, this.cert_firmy, this.cert_firmy_off);
                // A non-empty filter keeps users whose nazwa or identyfikator contains the filter
                // text, compared case-insensitively as a substring.
                if (!string.IsNullOrEmpty(this.filtr_uzytkownik.Text))
                    this.uzytkowncyProgramu = this.uzytkowncyProgramu.FindAll((Predicate<UzytkownikProgramu>)(en => en.nazwa.ToUpper().Contains(this.filtr_uzytkownik.Text.ToUpper()) || en.identyfikator.ToUpper().Contains(this.filtr_uzytkownik.Text.ToUpper())));
                // With no users left after filtering, the delete and certificate buttons are
                // hidden and disabled. The generate and send token buttons stay visible but
                // disabled. A non-empty result does not change any of these buttons here.
                if (this.uzytkowncyProgramu.Count == 0)
                {
                    this.bUsunUT.Visibility = Visibility.Collapsed;
                    this.bUsunUT.IsEnabled = false;
                    this.bGenerujTokenUT.Visibility = Visibility.Visible;
                    this.bWyslijTokenUT.Visibility = Visibility.Visible;
                    this.bGenerujTokenUT.IsEnabled = false;
                    this.bWyslijTokenUT.IsEnabled = false;
                    this.bWyslijCertyfikatUT.IsEnabled = false;
                    this.bWyslijCertyfikatUT.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatUT.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatUTusun.Visibility = Visibility.Collapsed;
                    this.bWyslij2CertyfikatUT.IsEnabled = false;
                    this.bWyslij2CertyfikatUTusun.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }

            // Stripes are assigned after filtering, so visible rows alternate from 0 even when the
            // filter removed entries.
            int num = 0;
            this.uzytkowncyProgramu.ForEach((Action<UzytkownikProgramu>)(en =>
            {
                en.kolor = num;
                num = num == 0 ? 1 : 0;
            }));
            this.dgUsersTokens.ItemsSource = (IEnumerable<UzytkownikProgramu>)this.uzytkowncyProgramu;

            // The row with the requested ID is preferred, then the first row. An empty list leaves
            // nothing selected.
            int num2 = this.uzytkowncyProgramu.FindIndex((Predicate<UzytkownikProgramu>)(en => en.ID == _ID));
            if (num2 > -1)
            {
                this.dgUsersTokens.SelectedIndex = num2;
            }
            else
            {
                if (this.uzytkowncyProgramu.Count <= 0)
                    return;

                this.dgUsersTokens.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reloads the cloud contacts grid. bUsunK is disabled up front and enabled again only when
        /// at least one contact was loaded, so deleting is impossible on an empty grid.
        /// </summary>
        private void zaladujKontakty(string _mail)
        {
            this.kontakty = new List<Kontakt>();
            this.bUsunK.IsEnabled = false;
            try
            {
                this.kontakty = MetodyFormatka.pobierzKontaktyzChmury(this.polaczenie);
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }

            int num1 = 0;
            this.kontakty.ForEach((Action<Kontakt>)(en =>
            {
                en.kolor = num1;
                num1 = num1 == 0 ? 1 : 0;
            }));

            this.dgContacts.ItemsSource = (IEnumerable<Kontakt>)this.kontakty;

            if (this.kontakty.Count <= 0)
                return;

            this.bUsunK.IsEnabled = true;

            if (string.IsNullOrEmpty(_mail))
            {
                this.dgContacts.SelectedIndex = 0;
            }
            else
            {
                // The same trimmed, case-insensitive mail match as for users, falling back to the
                // first contact when _mail is not found.
                int num2 = this.kontakty.FindIndex((Predicate<Kontakt>)(en => en.mail.ToUpper().Trim() == _mail.ToUpper().Trim()));
                if (num2 <= -1)
                    this.dgContacts.SelectedIndex = 0;
                else
                    this.dgContacts.SelectedIndex = num2;
            }

        }

        /// <summary>
        /// Reloads the statistics grid for the month and year chosen in the combo boxes. Nothing is
        /// selected in the grid afterwards.
        /// </summary>
        private void zaladujStystyki()
        {
            List<PozycjaStatystyki> source = new List<PozycjaStatystyki>();
            try
            {
                // mies is zero-based, so SelectedIndex 0 requests month 1. rok's selected item is
                // parsed as an integer inside the try block, so a missing or non-numeric year is
                // shown in the dialog and leaves the grid empty.
                source = MetodyFormatka.pobierzStatystykizChmury(this.polaczenie, this.mies.SelectedIndex + 1, int.Parse(this.rok.SelectedItem.ToString()));
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }
            int num = 0;
            source.ForEach((Action<PozycjaStatystyki>)(en =>
            {
                en.kolor = num;
                num = num == 0 ? 1 : 0;
            }));
            this.dgStats.ItemsSource = (IEnumerable<PozycjaStatystyki>)source;
        }

        /// <summary>
        /// Reloads the KSeF work-mode journal grid. A failed fetch binds an empty list.
        /// </summary>
        private void zaladujTryby()
        {
            List<TrybPracyKsef> source = new List<TrybPracyKsef>();
            try
            {
                source = MetodyFormatka.pobierzTrybyPracy(this.polaczenie);
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }
            int num = 0;
            source.ForEach((Action<TrybPracyKsef>)(en =>
            {
                en.kolor = num;
                num = num == 0 ? 1 : 0;
            }));
            this.dgDziennikTrybow.ItemsSource = (IEnumerable<TrybPracyKsef>)source;
        }

        /// <summary>
        /// Reloads the JST companies grid and reselects the row whose ID equals _ID, falling back
        /// to the first row.
        /// </summary>
        private void zaladujFirmyJST(int _ID)
        {
            this.firmyJST = new List<PozycjaFirma>();
            try
            {
                this.firmyJST = MetodyFormatka.pobierzFirmyJST(this.polaczenie, this.konfig);
                // bWyslijTokenJST is enabled only when at least one JST company was fetched. If
                // the fetch throws, the button keeps its previous state.
                this.bWyslijTokenJST.IsEnabled = this.firmyJST.Count > 0;
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }

            int num = 0;
            this.firmyJST.ForEach((Action<PozycjaFirma>)(en =>
            {
                en.kolor = num;
                num = num == 0 ? 1 : 0;
            }));

            this.dgJST.ItemsSource = (IEnumerable<PozycjaFirma>)this.firmyJST;
            int num2 = this.firmyJST.FindIndex((Predicate<PozycjaFirma>)(en => en.ID == _ID));
            if (num2 > -1)
            {
                this.dgJST.SelectedIndex = num2;
            }
            else
            {
                if (this.firmyJST.Count <= 0)
                    return;

                this.dgJST.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reloads the companies grid, applies the name or NIP filter and reselects the row whose
        /// ID equals _ID, falling back to the first row.
        /// </summary>
        private void zaladujFirmy(int _ID)
        {
            this.firmy = new List<PozycjaFirma>();
            try
            {
                this.firmy = MetodyFormatka.pobierzFirmy(this.polaczenie, this.konfig);
                // Both buttons are enabled from the count before filtering, so a filter that hides
                // every row leaves them enabled.
                this.bWyslijTokenF.IsEnabled = this.firmy.Count > 0;
                this.bNadajFir.IsEnabled = this.firmy.Count > 0;
            }
            catch (Exception ex)
            {
                new Ostrzezenie(ex.Message, this.polaczenie).ShowDialog();
            }

            int num1 = 0;
            this.firmy.ForEach((Action<PozycjaFirma>)(en =>
            {
                en.kolor = num1;
                num1 = num1 == 0 ? 1 : 0;
            }));
            // A non-empty filter keeps companies whose nazwaFirmy or nipFirmy contains the filter
            // text, case-insensitively. The filtered list replaces firmy, so the ID lookup below
            // searches only the visible rows.
            if (!string.IsNullOrEmpty(this.filtr_nazwa_firmy.Text))
                this.firmy = this.firmy.FindAll((Predicate<PozycjaFirma>)(en => en.nazwaFirmy.ToUpper().Contains(this.filtr_nazwa_firmy.Text.ToUpper()) || en.nipFirmy.ToUpper().Contains(this.filtr_nazwa_firmy.Text.ToUpper())));
            this.dgFirms.ItemsSource = (IEnumerable<PozycjaFirma>)this.firmy;
            int num2 = this.firmy.FindIndex((Predicate<PozycjaFirma>)(en => en.ID == _ID));
            if (num2 > -1)
            {
                this.dgFirms.SelectedIndex = num2;
            }
            else
            {
                if (this.firmy.Count <= 0)
                    return;

                this.dgFirms.SelectedIndex = 0;
            }
        }
    }
}
