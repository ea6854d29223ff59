/*
 * Window logic for configuring a tenant's cloud e-services: activating users and deleting
 * contacts, and issuing, sending and removing KSeF tokens or certificates for the tenant's firm,
 * for program users and for client firms, plus loading parameter groups. Most actions follow one
 * path. The code reads the row at a grid's SelectedIndex from the matching list (users, kontakty,
 * firmy, uzytkowncyProgramu), asks for confirmation in a modal Pytanie, calls a MetodyFormatka
 * cloud method with the shared polaczenie and konfig, and then reloads the affected list.
 * konfig.certyfikatKSeF chooses between the token flow and the certificate flow throughout.
 * Exceptions are shown to the user in a modal Ostrzezenie rather than rethrown, although a few
 * selection handlers swallow them silently.
 */
using System;
using System.Linq;
using WAPROBusinesslink;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;


namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Logika interakcji dla klasy Formatka.xaml
    /// </summary>
    public partial class Formatka : Window
    {
        /// <summary>
        /// Toggles a cloud user's activation. An active user is deactivated and an inactive one is
        /// activated, each only after a confirmation dialog.
        /// </summary>
        private void deaktywujUsera()
        {
            try
            {
                // The selection must point inside the list. With 3 users and SelectedIndex 3, 3 <
                // 4 holds and the throw is reached. With no selection, the index is -1 and the
                // throw is reached too. The catch below turns the message into a warning dialog.
                if (dgUsers.SelectedIndex < 0 || users.Count < dgUsers.SelectedIndex + 1)
                    throw new Exception("Proszę zaznaczyć użtkownika");
                Uzytkownik _user = users[dgUsers.SelectedIndex];
                // Maps the current state to the method code sent to the cloud: 0 for an active
                // user (deactivate) and 1 for an inactive one (activate).
                int _metoda = 0;
                if (_user.aktywny)
                    _metoda = 0;
                else
                    _metoda = 1;

                // The question wording follows the current state. Declining returns before the
                // cloud call, so neither the user nor the list changes.
                if (_user.aktywny)
                {
                    Pytanie py1 = new Pytanie("Czy na pewno deaktywować użytkownika?", polaczenie);
                    py1.ShowDialog();
                    if (!py1.tak)
                        return;
                }
                else
                {
                    Pytanie py1 = new Pytanie("Czy na pewno aktywować użytkownika?", polaczenie);
                    py1.ShowDialog();
                    if (!py1.tak)
                        return;
                }

                // Reloads only after the cloud call succeeds, passing the user's mail. A failure
                // skips the reload and goes to the warning.
                MetodyFormatka.deaktywujUseraChmura(polaczenie, _user.ID, _metoda);
                zaladujUzytkownikow(_user.mail);
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }


        }
        private void bDeaktywujU_Click(object sender, RoutedEventArgs e)
        {
            deaktywujUsera();
        }
        private void bPobierzK_Click(object sender, RoutedEventArgs e)
        {
            zaladujKontakty("");
        }
        /// <summary>
        /// Deletes the selected contact in the cloud after confirmation. The bounds rule is the
        /// same as for users, and an invalid selection is reported before any question is asked.
        /// </summary>
        private void usunKontakt()
        {
            try
            {
                if (dgContacts.SelectedIndex < 0 || kontakty.Count < dgContacts.SelectedIndex + 1)
                    throw new Exception("Proszę zaznaczyć kontakt");
                Pytanie py1 = new Pytanie("Czy na pewno usunąć kontakt?", polaczenie);
                py1.ShowDialog();
                if (!py1.tak)
                    return;
                Kontakt _kontakt = kontakty[dgContacts.SelectedIndex];
                MetodyFormatka.usunKontaktChmura(polaczenie, _kontakt.ID);
                // Reloads contacts with an empty string, the same argument the fetch button uses.
                zaladujKontakty("");
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bUsunK_Click(object sender, RoutedEventArgs e)
        {
            usunKontakt();
        }



        /// <summary>
        /// ShowDialog blocks until the registration window closes, so zaladujPodstawowe always sees
        /// whatever that window changed.
        /// </summary>
        private void konfigurujU()
        {
            MainWindow mw = new MainWindow(polaczenie);
            mw.ShowDialog();
            zaladujPodstawowe();
        }
        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            konfigurujU();
        }

        /// <summary>
        /// Sends an existing KSeF credential, either for the tenant's firm or, when _dlauytkownika
        /// is set, for _uzytkownik. Token mode takes one token string, while certificate mode takes
        /// a certificate, a key and a password. Cancelling or leaving a value empty returns before
        /// any cloud call.
        /// </summary>
        private void wyslijTokenCertyfikat(bool _dlauytkownika, UzytkownikProgramu _uzytkownik, bool _offline, bool _jst)
        {
            // id_u stays 0 for a firm-level send. Only a user send carries the user's ID.
            int id_u = 0;
            if (_dlauytkownika)
                id_u = _uzytkownik.ID;
            string token = "";
            string certyfikat = "";
            string klucz = "";
            string haslo = "";
            // In token mode an empty token ends the method. In certificate mode all three of
            // certificate, key and password must be non-empty.
            if (!konfig.certyfikatKSeF)
            {
                WpiszTokenKsef wt1 = new WpiszTokenKsef(polaczenie, "");
                wt1.ShowDialog();
                token = wt1.token;
                if (string.IsNullOrEmpty(token))
                    return;
            }
            else
            {
                WpiszCertyfikatKsef wt1 = new WpiszCertyfikatKsef(polaczenie);
                wt1.ShowDialog();
                certyfikat = wt1.certyfikat;
                klucz = wt1.klucz;
                haslo = wt1.pass;
                if (string.IsNullOrEmpty(certyfikat) || string.IsNullOrEmpty(klucz) || string.IsNullOrEmpty(haslo))
                    return;
            }
            // For a user credential, receiving is 1 and sending is 0.
            int odbieranie = 0;
            int wysylanie = 0;
            //UZytkownik
            if (_dlauytkownika)
            {
                odbieranie = 1;
                wysylanie = 0;
            }
            else
            {
                //Firma
                if (!_offline && konfig.certyfikatKSeF && (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP_PLUS))
                {
                    // An online firm credential in certificate mode under ERP or ERP_PLUS starts
                    // as send 1, receive 0. Answering yes to the question below turns it into send
                    // 1, receive 1.
                    odbieranie = 0;
                    wysylanie = 1;
                    Pytanie py1 = new Pytanie("Czy chcesz za pomocą wygenerowanego certyfikatu firmy wysyłać dokumenty do KSeF? Jeśli będzie przeznaczony tylko do pobierania dokumentów, należy wygenerować certyfikaty dla użytkowików uprawnionych do wysyłania dokumentów do KSeF. ", polaczenie);
                    py1.ShowDialog();

                    if (py1.tak)
                        odbieranie = 1;
                }
                else
                {
                        // All other firm cases: a non-JST credential is send 1, receive 0, and a
                        // JST credential is send 0, receive 1.
                        if (!_jst)
                        {
                            odbieranie = 0;
                            wysylanie = 1;
                        }
                        else
                        {
                            odbieranie = 1;
                            wysylanie = 0;
                        }
                }
            }
            try
            {
                // The identifier kind is fixed at 1 here. The firm's NIP, internal NIP and firm ID
                // come from the connection. The argument order passes wysylanie before odbieranie,
                // and !_dlauytkownika marks a firm-level credential.
                MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, 1, polaczenie.dzierzawca_nip, polaczenie.nip_wewnetrzny, token, certyfikat, klucz, haslo, polaczenie.id_firmy, wysylanie, odbieranie, id_u, konfig, _offline, null, !_dlauytkownika, _jst);
                // Document download is started only when KSeF handling is not KsefBiuro. The basic
                // data is reloaded in both cases.
                if (obslugaKSEF != obsKsef.KsefBiuro)
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                zaladujPodstawowe();
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bwyslij_Click(object sender, RoutedEventArgs e)
        {
            wyslijTokenCertyfikat(false, null, false, false);
        }

        /// <summary>
        /// Removes a firm or user KSeF token or certificate in the cloud. _loginLsef is the
        /// credential's login name, and _jednorazowy is passed through to the cloud call.
        /// </summary>
        private void usunToken(bool _dlauytkownika, UzytkownikProgramu _uzytkownik, int _IDfirmy, bool _offline, string _loginLsef, bool _jst)
        {
            int id_u = 0;
            bool _jednorazowy = true;
            // In certificate mode for a firm, the UsunCertyfikatKsef dialog appears only when the
            // login name contains "CERTYFIKAT", compared case-insensitively through ToUpper. Any
            // other name goes straight to removal with no question and with _jednorazowy still
            // true.
            if (konfig.certyfikatKSeF && !_dlauytkownika)
            {
                if (_loginLsef.ToUpper().Contains("CERTYFIKAT"))
                {
                    
                    UsunCertyfikatKsef wt1 = new UsunCertyfikatKsef(polaczenie);
                    wt1.ShowDialog();
                    if (wt1.tryb == UsunCertyfikatKsef.tryb_typ.anuluj)
                        return;
                    // _jednorazowy stays true unless the dialog returns something other than bl.
                    // Choosing anuluj has already cancelled the whole removal.
                    _jednorazowy = wt1.tryb == UsunCertyfikatKsef.tryb_typ.bl;
                }

                if (_dlauytkownika)
                    id_u = _uzytkownik.ID;
            }
            else
            {
                // Token mode, or a user credential in either mode: a plain yes/no question whose
                // wording says certificate or token. For a user, id_u is taken only after a yes.
                if (!_dlauytkownika)
                {
                    Pytanie py1 = new Pytanie("Czy na pewno usunąć " + (konfig.certyfikatKSeF ? "certyfikat" : "token") + " KSeF firmy?", polaczenie);
                    py1.ShowDialog();
                    if (!py1.tak)
                        return;
                }
                else
                {
                    Pytanie py1 = new Pytanie("Czy na pewno usunąć " + (konfig.certyfikatKSeF ? "certyfikat" : "token") + " KSeF użytkownika " + _uzytkownik.identyfikator + "?", polaczenie);
                    py1.ShowDialog();
                    if (!py1.tak)
                        return;
                    id_u = _uzytkownik.ID;
                }
            }
            try
            {
                // Passes the connection's internal ID and 0 as the firm ID, together with the
                // login name, the user ID (0 for a firm) and _jednorazowy.
                MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, 0, _loginLsef, id_u, konfig, _offline, null, _jednorazowy, _jst);
                zaladujPodstawowe();
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bUsun_Click(object sender, RoutedEventArgs e)
        {
            // Firm-level removal for the tenant's own firm, using cert_firmy_nazwa as the
            // credential's login name.
            usunToken(false, null, polaczenie.id_firmy, false, cert_firmy_nazwa, false);
        }

        /// <summary>
        /// Generates a new KSeF token or certificate in the cloud for a firm or, when
        /// _dlauytkownika is set, for a program user, then registers it. _glowny is passed through
        /// unchanged to the cloud call.
        /// </summary>
        private void nadajTokenCertyfikat(bool _dlauytkownika, string _NIP, string _id_wewn, string _nazwa ,UzytkownikProgramu _uzytkownik, int _IDfirmy, bool _offline, bool _glowny)
        {
            try
            {
                int id_u = 0;
                if (!_dlauytkownika)
                {
                    // Firm-level generation is refused while any firm row is marked. The thrown
                    // message, which points to the send option, is shown by the outer catch.
                    if (firmy != null)
                    {
                        if (firmy.FindAll(en => en.zaznaczony == true).Count > 0)
                            throw new Exception("Opcja generowania certyfikatów nie jest dostępna dla zaznaczonych rekordów. Użyj opcji wyślij certyfikat.");
                    }
                    // Certificate mode needs the GenerujCertyfikatKsef dialog to end with ok.
                    // Token mode needs a yes to the question.
                    if (konfig.certyfikatKSeF)
                    {
                        GenerujCertyfikatKsef gt2 = new GenerujCertyfikatKsef(polaczenie);
                        gt2.ShowDialog();
                        if (!gt2.ok)
                            return;
                    }
                    else
                    {

                        Pytanie py1 = new Pytanie("Czy na pewno wygenerować i wysłać " + (konfig.certyfikatKSeF ? "certyfikat" : "token") +
                                                        " dla firmy " + _nazwa + "?", polaczenie);
                        py1.ShowDialog();
                        if (!py1.tak)
                            return;
                    }

                    // Reads GUID_RODO_FIRMA for _IDfirmy from the first returned row as text. It
                    // stays an empty string when no row matches. The connection is opened just
                    // before and closed after the reader is disposed.
                    polaczenie.otworz();
                    string idfirmy = "";
                    using (SqlCommand command = new SqlCommand("select GUID_RODO_FIRMA from FIRMA where ID_FIRMY = @ID_FIRMY", polaczenie.cn))
                    {
                        command.CommandType = System.Data.CommandType.Text;

                        command.Parameters.Add(new SqlParameter("@ID_FIRMY", _IDfirmy));
                        using (SqlDataReader dr = command.ExecuteReader())
                        {
                            if (dr.Read())
                                idfirmy = dr[0].ToString();
                        }
                    }
                    polaczenie.zamknij();
                }
                else
                {
                    if (konfig.certyfikatKSeF)
                    {
                        GenerujCertyfikatKsef gt2 = new GenerujCertyfikatKsef(polaczenie);
                        gt2.ShowDialog();
                        if (!gt2.ok)
                            return;
                    }
                    else
                    {
                        Pytanie py1 = new Pytanie("Czy na pewno wygenerować i wysłać " + (konfig.certyfikatKSeF ? "certyfikat" : "token") +
                                                            " użytkownika " + _uzytkownik.identyfikator + "?", polaczenie);
                        py1.ShowDialog();
                        if (!py1.tak)
                            return;
                    }
                    id_u = _uzytkownik.ID;
                }
                // Certificate mode keeps the identifier kind at 1. Token mode asks through
                // GenerujToken and sends 1 when the chosen kind is brak, otherwise 0. Cancelling
                // that dialog ends the method.
                int rodzajident_int = 1;
                if (!konfig.certyfikatKSeF)
                {
                    GenerujToken gt1 = new GenerujToken();
                    gt1.ShowDialog();
                    if (!gt1.OK)
                        return;

                    if (gt1.wybrany_rodzajident == GenerujToken.RodzajIdent.brak)
                        rodzajident_int = 1;
                    else
                        rodzajident_int = 0;
                }
                int odbieranie = 0;
                int wysylanie = 0;
                // A user credential is receive 1, send 0.
                if (_dlauytkownika)
                {
                    odbieranie = 1;
                    wysylanie = 0;
                }
                else
                {
                    // An online firm in certificate mode that is the connection's own firm starts
                    // as send 1, receive 0. In ERP or ERP_PLUS a yes adds receiving, giving 1/1.
                    if (!_offline && _IDfirmy == polaczenie.id_firmy && konfig.certyfikatKSeF)
                    {
                        odbieranie = 0;
                        wysylanie = 1;

                        if (konfig.certyfikatKSeF && (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP_PLUS))
                        {
                            Pytanie py1 = new Pytanie("Czy chcesz za pomocą wygenerowanego certyfikatu firmy wysyłać dokumenty do KSeF? Jeśli będzie przeznaczony tylko do pobierania dokumentów, należy wygenerować certyfikaty dla użytkowików uprawnionych do wysyłania dokumentów do KSeF. ", polaczenie);
                            py1.ShowDialog();
                            if (py1.tak)
                                odbieranie = 1;
                        }
                    }
                    else
                    {
                        // Offline, another firm, or token mode: both receiving and sending are 1.
                        odbieranie = 1;
                        wysylanie = 1;
                    }
                }
                // This inner try reports cloud-call errors. The outer try covers the selection
                // check, the dialogs and the SQL query.
                try
                {
                    // The window is taken out of topmost for the cloud call and put back after the
                    // call returns.
                    this.Topmost = false;

                    MetodyFormatka.nadajTokenCertyfikatChmura(polaczenie, konfig, rodzajident_int, _NIP, _id_wewn, wysylanie, odbieranie, id_u, _IDfirmy, _offline,_glowny);
                    if (obslugaKSEF != obsKsef.KsefBiuro)
                        MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    this.Topmost = true;
                    zaladujPodstawowe();
                }
                catch (Exception ex)
                {
                    Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                    os.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bNadaj_Click(object sender, RoutedEventArgs e)
        {
            // Generates the credential for the tenant's own firm, using the tenant's NIP, internal
            // ID and name, with _glowny set.
            nadajTokenCertyfikat(false, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, null, polaczenie.id_firmy, false,true);
        }
        /// <summary>
        /// The list is reloaded only when the registration dialog leaves a non-empty mail. Closing
        /// it without registering leaves the grid as it was.
        /// </summary>
        private void zarejestrujUsera()
        {
            RejestracjaUsera rg1 = new RejestracjaUsera(polaczenie, users);
            rg1.ShowDialog();
            if (!string.IsNullOrEmpty(rg1.mail))
                zaladujUzytkownikow(rg1.mail);
        }
        private void bZarejestrujU_Click(object sender, RoutedEventArgs e)
        {
            zarejestrujUsera();
        }
        private void dgUsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (users.Count >= dgUsers.SelectedIndex + 1)
                    _ = users[dgUsers.SelectedIndex];
            }
            catch { }
        }
        /// <summary>
        /// Works like user registration: contacts are reloaded only when the dialog returns a mail.
        /// </summary>
        private void zarejestrujKontakt()
        {
            RejestracjaKontaktu rg1 = new RejestracjaKontaktu(polaczenie, kontakty);
            rg1.ShowDialog();
            if (!string.IsNullOrEmpty(rg1.mail))
                zaladujKontakty(rg1.mail);
        }
        private void bZarejestrujK_Click(object sender, RoutedEventArgs e)
        {
            zarejestrujKontakt();
        }
        /// <summary>
        /// If unsaved parameters have enabled the save button and the program is ERP or ERP_PLUS,
        /// they are saved before the window closes. Other programs close without saving.
        /// </summary>
        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            if (bzapiszP.IsEnabled)
            {
                if (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP_PLUS)
                {
                    zapiszP();
                }
            }
            this.Close();
        }


        /// <summary>
        /// Checks the cloud service status. With _ponawiaj true, a failure waits 10 seconds on the
        /// calling thread and tries once more with false, so there are at most two attempts. Only
        /// the final failure shows a warning with the prefixed message.
        /// </summary>
        void pobierzstatystyki(bool _ponawiaj)
        {
            try
            {
                MetodyFormatka.sprawdzStatusChmura(polaczenie);
            }
            catch (Exception ez)
            {
                if (_ponawiaj)
                {
                    System.Threading.Thread.Sleep(10000);
                    pobierzstatystyki(false);
                }
                else
                {
                    Ostrzezenie ez1 = new Ostrzezenie("Weryfikacja stanu usługi. " + ez.Message, polaczenie);
                    ez1.ShowDialog();
                }
            }
        }



        /// <summary>
        /// Adjusts the firm-tab buttons to the selected firm. aktywny switches the main button
        /// between remove and send (labelled token or certificate by mode) and toggles the date
        /// field and the generate button. aktywny2 controls the second certificate buttons.
        /// </summary>
        private void dgFirms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                    // With no row selected the index is -1, so Count >= 0 holds and the indexer
                    // throws. The empty catch leaves the buttons unchanged.
                    if (firmy.Count >= dgFirms.SelectedIndex + 1)
                    {
                        PozycjaFirma f = firmy[dgFirms.SelectedIndex];
                        if (f.aktywny)
                        {
                            if (!konfig.certyfikatKSeF)
                                bWyslijTokenFt.Text = "Usuń token autoryzacyjny";
                            else
                                bWyslijTokenFt.Text = "Usuń certyfikat autoryzacyjny";
                            firustawdate.IsEnabled = true;
                            bNadajFir.Visibility = Visibility.Hidden;
                            bNadajFir.IsEnabled = false;
                        }
                        else
                        {
                            if (!konfig.certyfikatKSeF)
                                bWyslijTokenFt.Text = "Wyślij token autoryzacyjny";
                            else
                                bWyslijTokenFt.Text = "Wyślij certyfikat autoryzacyjny";
                            firustawdate.IsEnabled = false;
                            bNadajFir.Visibility = Visibility.Visible;
                            bNadajFir.IsEnabled = true;
                        }
                        // The second certificate buttons change only in certificate mode under ERP
                        // or ERP_PLUS. In any other setup they keep their current state.
                        if (f.aktywny2)
                        {
                            if (konfig.certyfikatKSeF)
                            {
                            if (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP_PLUS)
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
                            
                            if (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP || polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP_PLUS)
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
            catch
            {
            }



        }
        /// <summary>
        /// Sends one token or certificate for client firms. It goes to every marked firm if any row
        /// is marked, otherwise to the selected firm only.
        /// </summary>
        private void wyslijTokenCeryfikat(bool _offline)
        {
            if (firmy == null)
                return;
            PozycjaFirma f = null;
            if (firmy.Count >= dgFirms.SelectedIndex + 1)
                f = firmy[dgFirms.SelectedIndex];
            else
                return;
            // Marked rows take precedence over the grid selection. The selected firm is still
            // required, because the method returns early without one.
            if (firmy.FindAll(en => en.zaznaczony == true).Count > 0)
            {
                Pytanie py1 = new Pytanie("Czy na pewno wysłać  " + (konfig.certyfikatKSeF ? "certyfikat" : "token") + " KSeF dla zaznaczonych firm?", polaczenie);
                py1.ShowDialog();
                if (!py1.tak)
                    return;
            }
            else
            {
                Pytanie py1 = new Pytanie("Czy na pewno wysłać  " + (konfig.certyfikatKSeF ? "certyfikat" : "token") +
                                        " KSeF dla firmy " + f.nazwaFirmy + "?", polaczenie);
                py1.ShowDialog();
                if (!py1.tak)
                    return;
            }
            // The connection is opened before the credential dialog, so cancelling there returns
            // with it already opened.
            polaczenie.otworz();

            string token = "";
            string certyfikat = "";
            string klucz = "";
            string haslo = "";
            // The identifier kind stays 1 in both modes here.
            int rodzajident_int = 1;
            if (!konfig.certyfikatKSeF)
            {
                WpiszTokenKsef wt1 = new WpiszTokenKsef(polaczenie, "");
                wt1.ShowDialog();
                token = wt1.token;
                if (string.IsNullOrEmpty(token))
                    return;
            }
            else
            {
                WpiszCertyfikatKsef wt1 = new WpiszCertyfikatKsef(polaczenie);
                wt1.ShowDialog();
                certyfikat = wt1.certyfikat;
                klucz = wt1.klucz;
                haslo = wt1.pass;
                if (string.IsNullOrEmpty(certyfikat) || string.IsNullOrEmpty(klucz) || string.IsNullOrEmpty(haslo))
                    return;
            }
            // Client credentials default to receive only. Only ERP, not ERP_PLUS, asks whether to
            // add sending on the client's behalf.
            int wysylanie = 0;
            int odbieranie = 1;
            if (polaczenie.aplikacja_prgkod == Polaczenie.programy.ERP)
            {
                Pytanie py1 = new Pytanie("Czy certyfikat będzie używany również do wysyłania dokumentów do KSeF w imieniu klienta? ", polaczenie);
                py1.ShowDialog();
                if (py1.tak)
                    wysylanie = 1;

            }
            try
            {
                // The single-firm path reloads the firm list with f.ID. The batch path reloads
                // with 0.
                if (firmy.FindAll(en => en.zaznaczony == true).Count == 0)
                {
                    string nazwa = "Rejestracja certyfikatu dla firmy: " + f.nazwaFirmy;
                    MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, rodzajident_int, f.nipFirmy, null, token, certyfikat, klucz, haslo, f.ID, odbieranie, wysylanie, 0, konfig, _offline, nazwa,false,false);
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    zaladujFirmy(f.ID);
                }
                else
                {
                    // Every marked firm gets the same token or certificate and its own descriptive
                    // name. An exception for one firm stops the loop, skips the remaining firms
                    // and the reload, and is shown as a warning.
                    firmy.FindAll(en => en.zaznaczony == true).ForEach(en =>
                    {
                        string nazwa = "Rejestracja certyfikatu dla firmy: " + en.nazwaFirmy;
                        MetodyFormatka.wyslijTokenCertyfikatChmura(polaczenie, rodzajident_int, en.nipFirmy, null, token, certyfikat, klucz, haslo, en.ID, odbieranie, wysylanie, 0, konfig, _offline, nazwa, false,false);
                    });
                    MetodyFormatka.inicjujPobieranieDokumentow(polaczenie);
                    zaladujFirmy(0);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }

        }

        /// <summary>
        /// Removes the sent token or certificate for the marked firms, or for the selected firm
        /// when none is marked, then reloads the firm list with 0.
        /// </summary>
        private void usunTokenCeryfikat(bool _offline, bool _jst)
        {
            if (firmy == null)
                return;
            PozycjaFirma f = null;
            if (firmy.Count >= dgFirms.SelectedIndex + 1)
                f = firmy[dgFirms.SelectedIndex];
            else
                return;
            if (firmy.FindAll(en => en.zaznaczony == true).Count > 0)
            {
                Pytanie py1 = new Pytanie("Czy na pewno usunąć wysłany "+ (konfig.certyfikatKSeF ? "certyfikat" : "token")+ " zaznaczonych firm?", polaczenie);
                py1.ShowDialog();
                if (!py1.tak)
                    return;
            }
            else
            {
                Pytanie py1 = new Pytanie("Czy na pewno usunąć wysłany " + (konfig.certyfikatKSeF ? "certyfikat" : "token") +
                                        "  firmy " + f.nazwaFirmy + "?", polaczenie);
                py1.ShowDialog();
                if (!py1.tak)
                    return;
            }
            polaczenie.otworz();
            try
            {
                if (firmy.FindAll(en => en.zaznaczony == true).Count > 0)
                {
                    firmy.FindAll(en => en.zaznaczony == true).ForEach(en =>
                    {
                        string nazwa = "Wyrejestrowywanie certyfikatu dla firmy: " + en.nazwaFirmy;
                        // The login name comes from nazwa_off for offline removal and from
                        // nazwa_aut otherwise. The final flags are true for one-time use and _jst.
                        MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, en.nipFirmy, null, en.ID, _offline ? en.nazwa_off : en.nazwa_aut, 0, konfig, _offline, nazwa, true,_jst);
                    });
                }
                else
                {
                    string nazwa = "Wyrejestrowywanie certyfikatu dla firmy: " + f.nazwaFirmy;
                    MetodyFormatka.usunTokenCertyfikatChmura(polaczenie, f.nipFirmy, null, f.ID, _offline ? f.nazwa_off : f.nazwa_aut, 0, konfig, _offline, nazwa, true, _jst);
                }
                zaladujFirmy(0);
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }

        }
            

        /// <summary>
        /// Routes the firm button by the selected firm's aktywny flag, the same flag
        /// dgFirms_SelectionChanged uses for the button's label, so the action matches the text
        /// shown.
        /// </summary>
        private void WyslijUsunTokenCertyfikatNip()
        {
            try
            {
                    if (firmy.Count >= dgFirms.SelectedIndex + 1)
                    {
                        if (firmy[dgFirms.SelectedIndex].aktywny)
                        {
                            usunTokenCeryfikat(false, false);
                        }
                        else
                        {
                            wyslijTokenCeryfikat(false);
                        }
                    }
            }

                       
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        /// <summary>
        /// The wrapper has its own catch, but WyslijUsunTokenCertyfikatNip already catches its own
        /// exceptions.
        /// </summary>
        private void bWyslijTokenF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WyslijUsunTokenCertyfikatNip();
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
      
        /// <summary>
        /// Opens the synchronization history window modally and reports any error from it as a
        /// warning.
        /// </summary>
        private void bHistoria_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HistoriaSynchronizacji hs1 = new HistoriaSynchronizacji(polaczenie);
                hs1.ShowDialog();
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }

        private void mies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void rok_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Removes the selected program user's credential using that user's nazwa_aut as the login
        /// name. The user list is then reloaded with the user's ID, even when the removal was
        /// declined.
        /// </summary>
        private void usunTokenU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    var uz = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    usunToken(true, uz, polaczenie.id_firmy, false, uz.nazwa_aut, false);
                    zaladujUzytkownikowPRG(uz.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bUsunUT_Click(object sender, RoutedEventArgs e)
        {
            usunTokenU();
        }

        /// <summary>
        /// The program-user buttons follow the selected row. aktywny shows only remove, otherwise
        /// it shows generate and send. aktywny2 swaps the second certificate buttons, but only in
        /// certificate mode. Any exception, including one from no selection, is swallowed.
        /// </summary>
        private void dgUsersTokens_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu up = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    if (up.aktywny)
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
                    if (up.aktywny2)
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
        /// Generates a credential for the selected program user under the connection's firm with
        /// _glowny false. The user list is reloaded with that user's ID afterwards.
        /// </summary>
        private void generujtokenU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu uz = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    nadajTokenCertyfikat(true, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, uz, polaczenie.id_firmy, false,false);
                    zaladujUzytkownikowPRG(uz.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bGenerujTokenUT_Click(object sender, RoutedEventArgs e)
        {
            generujtokenU();
        }

        /// <summary>
        /// Sends an existing credential for the selected program user as receive-only and reloads
        /// with the user's ID, whether or not anything was sent.
        /// </summary>
        private void wyslijTokenU()
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu uz = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    wyslijTokenCertyfikat(true, uz, false, false);
                    zaladujUzytkownikowPRG(uz.ID);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        private void bWyslijTokenUT_Click(object sender, RoutedEventArgs e)
        {
            wyslijTokenU();
        }


        /// <summary>
        /// Enables the save button when any parameter in any group has status 0, and disables it
        /// otherwise, including when there are no groups.
        /// </summary>
        private void sprawdzParametryDoWyslania()
        {
            bool do_wyslania = false;
            grupy.ForEach(g =>
            {
                g.listaParametrow.ForEach(p =>
                {
                    if (p.status == 0)
                        do_wyslania = true;
                });
            });
            bzapiszP.IsEnabled = do_wyslania;
        }
        /// <summary>
        /// Loads parameter groups from the cloud, binds them to the grid and updates the save
        /// button. Errors are shown as a warning, and the previous grid content stays bound.
        /// </summary>
        private void pobierzParametry()
        {
            try
            {
                grupy = MetodyFormatka.pobierzParametryiGrupy(polaczenie);


                // Alternates the color index by group order. Three groups get 0, 1, 0.
                int k1 = 0;
                grupy.ForEach(en =>
                {
                    en.kolor = k1;
                    k1 = k1 == 0 ? 1 : 0;
                });

                dgGrupyParametrow.ItemsSource = grupy;
                // The first group is selected only when nothing is selected yet, so an existing
                // selection index survives a reload.
                if (grupy.Count > 0 && dgGrupyParametrow.SelectedIndex < 0)
                    dgGrupyParametrow.SelectedIndex = 0;


                sprawdzParametryDoWyslania();

            }
            catch (Exception ex)
            {
                Ostrzezenie os = new Ostrzezenie(ex.Message, polaczenie);
                os.ShowDialog();
            }
        }
        /// <summary>
        /// Sends a parameter change, then reloads the parameters. Any exception is swallowed
        /// silently, and a failed first call skips the reload.
        /// </summary>
        void wlaczocr()
        {
            try
            {
                MetodyFormatka.pobierzParametry(polaczenie, 0, 0, 0, 1);
                pobierzParametry();
            }
            catch { }
        }
    }
}
