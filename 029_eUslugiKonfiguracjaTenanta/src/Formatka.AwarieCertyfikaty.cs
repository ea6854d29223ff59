/*
 * Handlers on the tenant configuration window that switch the KSeF offline mode, issue, send and
 * delete tokens or certificates for program users, client firms and JST entries, tick firms in the
 * grid, and move download dates back. The mode switch reads the configuration through
 * konfig.pobierz, asks for confirmation, writes the new status with one stored procedure, then
 * reads the configuration again and redraws the related views. The grid handlers take the row at
 * the grid's SelectedIndex from the matching list, call a token or certificate routine, and reload
 * that list. Nearly every handler catches exceptions and shows their message in an Ostrzezenie
 * dialog.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Data.SqlClient;
using WAPROBusinesslink;
using System.Windows.Threading;
using System.Windows.Interop;

namespace eUslugiKonfiguracjaTenanta
{
    public partial class Formatka : Window
    {
        /// <summary>
        /// Decides what to do from the offline type stored in the configuration. Empty or ONLINE
        /// offers OFFLINE24; each of the four non-online values offers a return to ONLINE. Any
        /// other value skips every branch, so only the closing reload and redraw run.
        /// </summary>
        private void wlacz_wylacz_awarie()
        {
            // Reads the configuration first so the branch below follows the value now stored, not
            // one loaded when the window opened.
            konfig.pobierz(polaczenie.id_firmy, polaczenie, (int)polaczenie.aplikacja_prgkod, true);
            // A null or empty type counts as ONLINE, so a firm with no status row yet can still
            // have OFFLINE24 switched on.
            if(string.IsNullOrEmpty(konfig.ksefofflinetype) || konfig.ksefofflinetype == "ONLINE")
            {
                Pytanie pyt = new Pytanie("Czy na pewno chcesz włączyć tryb OFFLINE24? Włączenie tego trybu spowoduje że faktury sprzedaży wystawiane będą w trybie offline i wysyłane będą przy kolejnej synchronizacji z KSeF.", polaczenie);
                pyt.ShowDialog();
                // pyt.tak is true only when the user confirmed. If they decline, nothing is
                // written, but the reload and redraw at the end of the method still run.
                if (pyt.tak)
                {
                    // The connection is opened just for this call and closed after it. If
                    // ExecuteNonQuery throws, control jumps past zamknij to the caller's catch.
                    polaczenie.otworz();
                    using (SqlCommand kom = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF", polaczenie.cn))
                    {
                        kom.CommandType = System.Data.CommandType.StoredProcedure;
                        // The same 0 goes to all three DOK_ parameters, in this branch and in the
                        // others.
                        int czy_ustawic = 0;
                        kom.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                        kom.Parameters.Add(new SqlParameter("@PRG_KOD", polaczenie.aplikacja_prgkod));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINETYPE", "OFFLINE24"));
                        // Register time and start time come from two separate DateTime.Now calls,
                        // both in local time, so they may differ by a few ticks. The planned stop
                        // stays NULL, so no end date is set.
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATEREGISTER", DateTime.Now));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATESTART", DateTime.Now));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEPLANNEDDATESTOP", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@DOK_ZABLOKOWANY", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_ONLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_OFFLINE", czy_ustawic));
                        // The description is built from a fixed phrase and the name
                        // pobierz_nazwe_uzytkownika returns. The same name also goes to
                        // @UZYTKOWNIK.
                        kom.Parameters.Add(new SqlParameter("@DESCRIPTION", "Tryb włączony przez użytkownika " + polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.Parameters.Add(new SqlParameter("@UZYTKOWNIK", polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.ExecuteNonQuery();
                    }
                    polaczenie.zamknij();
                }
            }

            else if (konfig.ksefofflinetype == "OFFLINE24")
            {
                // Leaving OFFLINE24 writes ONLINE with NULL register date, start date, planned
                // stop and description. The three automatic modes below send the same values.
                Pytanie pyt = new Pytanie("Czy na pewno chcesz wyłączyć tryb OFFLINE24? Włączenie tego trybu spowoduje że faktury sprzedaży wystawiane będą w trybie online i wysyłane będą bezzwłocznie do KSeF.", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    polaczenie.otworz();
                    using (SqlCommand kom = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF", polaczenie.cn))
                    {
                        kom.CommandType = System.Data.CommandType.StoredProcedure;
                        int czy_ustawic = 0;
                        kom.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                        kom.Parameters.Add(new SqlParameter("@PRG_KOD", polaczenie.aplikacja_prgkod));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINETYPE", "ONLINE"));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATEREGISTER", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATESTART", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEPLANNEDDATESTOP", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@DOK_ZABLOKOWANY", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_ONLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_OFFLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DESCRIPTION", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@UZYTKOWNIK", polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.ExecuteNonQuery();
                    }
                    polaczenie.zamknij();
                }
            }

            else if (konfig.ksefofflinetype == "OFFLINE")
            {
                // OFFLINE, EMERGENCY and CRITICAL_FAILURE differ from each other only in the
                // question text. The text warns that the mode can be set again automatically.
                Pytanie pyt = new Pytanie("Czy na pewno chcesz wyłączyć tryb KSeF OFFLINE? Ten tryb jest ustawiany automatycznie po wykryciu awarii KSeF. Jeśli podczas wysyłania faktury sprzedaży okaże się że błąd nadal występuje, tryb zostanie ustawiony ponownie.", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    polaczenie.otworz();
                    using (SqlCommand kom = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF", polaczenie.cn))
                    {
                        kom.CommandType = System.Data.CommandType.StoredProcedure;
                        int czy_ustawic = 0;
                        kom.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                        kom.Parameters.Add(new SqlParameter("@PRG_KOD", polaczenie.aplikacja_prgkod));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINETYPE", "ONLINE"));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATEREGISTER", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATESTART", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEPLANNEDDATESTOP", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@DOK_ZABLOKOWANY", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_ONLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_OFFLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DESCRIPTION", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@UZYTKOWNIK", polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.ExecuteNonQuery();
                    }
                    polaczenie.zamknij();
                }
            }

            else if (konfig.ksefofflinetype == "EMERGENCY")
            {
                Pytanie pyt = new Pytanie("Czy na pewno chcesz wyłączyć tryb KSeF EMERGENCY? Ten tryb jest ustawiany automatycznie po wykryciu awarii KSeF. Jeśli podczas wysyłania faktury sprzedaży okaże się że błąd nadal występuje, tryb zostanie ustawiony ponownie.", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    // The call has the same shape as in the OFFLINE branch. Keep all four
                    // return-to-ONLINE calls in step when the procedure's parameters change.
                    polaczenie.otworz();
                    using (SqlCommand kom = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF", polaczenie.cn))
                    {
                        kom.CommandType = System.Data.CommandType.StoredProcedure;
                        int czy_ustawic = 0;
                        kom.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                        kom.Parameters.Add(new SqlParameter("@PRG_KOD", polaczenie.aplikacja_prgkod));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINETYPE", "ONLINE"));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATEREGISTER", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATESTART", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEPLANNEDDATESTOP", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@DOK_ZABLOKOWANY", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_ONLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_OFFLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DESCRIPTION", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@UZYTKOWNIK", polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.ExecuteNonQuery();
                    }
                    polaczenie.zamknij();
                }
            }
            else if (konfig.ksefofflinetype == "CRITICAL_FAILURE")
            {
                Pytanie pyt = new Pytanie("Czy na pewno chcesz wyłączyć tryb KSeF CRITICAL FAILURE? Ten tryb jest ustawiany automatycznie po wykryciu awarii KSeF. Jeśli podczas wysyłania faktury sprzedaży okaże się że błąd nadal występuje, tryb zostanie ustawiony ponownie.", polaczenie);
                pyt.ShowDialog();
                if (pyt.tak)
                {
                    // The parameters match the three branches above. Only the confirmation text
                    // tells this mode apart.
                    polaczenie.otworz();
                    using (SqlCommand kom = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_ZarejestrujStatusKSEF", polaczenie.cn))
                    {
                        kom.CommandType = System.Data.CommandType.StoredProcedure;
                        int czy_ustawic = 0;
                        kom.Parameters.Add(new SqlParameter("@ID_FIRMY", polaczenie.id_firmy));
                        kom.Parameters.Add(new SqlParameter("@PRG_KOD", polaczenie.aplikacja_prgkod));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINETYPE", "ONLINE"));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATEREGISTER", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEDATESTART", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@KSEFOFFLINEPLANNEDDATESTOP", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@DOK_ZABLOKOWANY", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_ONLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DOK_OFFLINE", czy_ustawic));
                        kom.Parameters.Add(new SqlParameter("@DESCRIPTION", DBNull.Value));
                        kom.Parameters.Add(new SqlParameter("@UZYTKOWNIK", polaczenie.pobierz_nazwe_uzytkownika()));
                        kom.ExecuteNonQuery();
                    }
                    polaczenie.zamknij();
                }
            }
            // Reads the configuration again so odswiez_info_awarie and zaladujTryby show the
            // status the procedure stored. This step runs after every branch, including a declined
            // dialog.
            konfig.pobierz(polaczenie.id_firmy, polaczenie, (int)polaczenie.aplikacja_prgkod, true);
            odswiez_info_awarie();
            zaladujTryby();
        }

        /// <summary>
        /// Errors from the mode switch end here: a database or dialog exception is shown by
        /// message, and the window stays open.
        /// </summary>
        private void bWlaczTrybOffline_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wlacz_wylacz_awarie();
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// The inner catch handles errors from the work. The outer catch only sees an exception
        /// thrown while showing the inner warning.
        /// </summary>
        private void bWyslijCertyfikatUT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // This check only stops an index past the end of the list. With no row
                    // selected, SelectedIndex is -1, the check passes (Count >= 0), and the
                    // indexer's exception ends in the warning dialog.
                    if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                    {
                        UzytkownikProgramu uzytk = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                        // The user path passes true first, the tenant's NIP, internal id and name,
                        // the selected user row and the tenant firm id, followed by true and
                        // false.
                        nadajTokenCertyfikat(true, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, uzytk, polaczenie.id_firmy, true, false);
                        // The user list is reloaded with the user's ID after the call, so the grid
                        // shows the state nadajTokenCertyfikat left behind.
                        zaladujUzytkownikowPRG(uzytk.ID);
                    }
                }
                catch (Exception exc)
                {
                    Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow for a client firm. It passes false first, the firm's own NIP and name, null
        /// for the internal id and the user, and the firm's ID.
        /// </summary>
        private void bWyslijCertyfikatFT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {

                    PozycjaFirma poz_firma = firmy[dgFirms.SelectedIndex];
                    // The firm variant shares the trailing true and false with the user call
                    // above. bNadajoff below is the call that ends in true.
                    nadajTokenCertyfikat(false, poz_firma.nipFirmy, null, poz_firma.nazwaFirmy, null, poz_firma.ID, true, false);
                    zaladujFirmy(poz_firma.ID);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }


        /// <summary>
        /// Sends the existing token or certificate of the selected program user, then reloads the
        /// user list with the user's ID.
        /// </summary>
        private void bWyslij2CertyfikatUT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu uzytk = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    wyslijTokenCertyfikat(true, uzytk, true, false);
                    zaladujUzytkownikowPRG(uzytk.ID);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the selected user's token. The user's nazwa_off is passed as the name, together
        /// with the tenant firm id.
        /// </summary>
        private void bWyslij2CertyfikatUTusun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (uzytkowncyProgramu.Count >= dgUsersTokens.SelectedIndex + 1)
                {
                    UzytkownikProgramu uzytk = uzytkowncyProgramu[dgUsersTokens.SelectedIndex];
                    // The fourth argument is true here. The JST delete further down passes false
                    // in that position and true last.
                    usunToken(true, uzytk, polaczenie.id_firmy, true, uzytk.nazwa_off, false);
                    zaladujUzytkownikowPRG(uzytk.ID);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// The selected-row check only decides whether wyslijTokenCeryfikat(true) is called.
        /// Nothing from the row is passed to it, and the firm list is not reloaded afterwards.
        /// </summary>
        private void bWyslij2CertyfikatFT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma poz_firma = firmy[dgFirms.SelectedIndex];
                    wyslijTokenCeryfikat(true);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Same pattern for deletion: the selection gates the call to usunTokenCeryfikat(true,
        /// false), and no row data goes into it.
        /// </summary>
        private void bWyslij2CertyfikatFTusun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma poz_firma = firmy[dgFirms.SelectedIndex];
                    usunTokenCeryfikat(true, false);
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Switches between the token view and the certificate view through
        /// konfig.ustawtokenceryfikat. It then reloads the basic data and the grid on the active
        /// tab: tab 1 holds firms and tab 2 holds users.
        /// </summary>
        private void bprzelaczCert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                konfig.ustawtokenceryfikat();

                zaladujPodstawowe();
                if (tc.SelectedIndex == 1)
                {
                    // pobieranie is true while a list loads. If it is already true on entry, the
                    // reload is skipped, and the flag is set back to false in either case.
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujFirmy(0);
                    }
                    pobieranie = false;
                }
                else if (tc.SelectedIndex == 2)
                {
                    if (!pobieranie)
                    {
                        pobieranie = true;
                        zaladujUzytkownikowPRG(0);
                    }
                    pobieranie = false;
                }
                // The label names the other view, the one the next click switches to. Example:
                // when certificates are shown, it reads "Pokaż tokeny KSeF".
                if (konfig.certyfikatKSeF)
                    tprzelaczCert.Text = "Pokaż tokeny KSeF";
                else
                    tprzelaczCert.Text = "Pokaż certyfikaty KSeF";
            }
            catch(Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }

        }

        /// <summary>
        /// Issues a token or certificate for the tenant's own firm, with true as the last argument.
        /// This handler and the two below have no try/catch, so their exceptions leave the handler.
        /// </summary>
        private void bNadajoff_Click(object sender, RoutedEventArgs e)
        {
            nadajTokenCertyfikat(false, polaczenie.dzierzawca_nip, polaczenie.id_wewnetrzne, polaczenie.dzierzawca_nazwa, null, polaczenie.id_firmy, true, true);
        }

        private void bUsunoff_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the tenant firm's token, using cert_firmy_nazwa_off as the name. No user row
            // is passed.
            usunToken(false, null, polaczenie.id_firmy, true, cert_firmy_nazwa_off, false);
        }

        private void bwyslijoff_Click(object sender, RoutedEventArgs e)
        {
            // Sends the tenant firm's token or certificate. The false first argument and the null
            // user mark the firm path, as in the firm handlers above.
            wyslijTokenCertyfikat(false, null, true, false);
        }

        /// <summary>
        /// The Space key ticks or unticks the selected firm and then moves to the next row, so the
        /// user can walk down the list by pressing Space.
        /// </summary>
        private void dgFirms_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Space && firmy.Count >= dgFirms.SelectedIndex + 1)
                {
                    PozycjaFirma firma = firmy[dgFirms.SelectedIndex];
                    if(firma != null)
                    {
                        firma.zaznaczony = !firma.zaznaczony;
                        // Items.Refresh makes the grid read the changed zaznaczony values from the
                        // list again.
                        dgFirms.Items.Refresh();
                        // The selection moves down only if a row follows. Example: with 5 firms,
                        // index 3 moves to 4; at index 4, the check 5 > 5 fails and the selection
                        // stays.
                        if(firmy.Count > dgFirms.SelectedIndex + 1)
                        {
                            dgFirms.SelectedIndex += 1;
                            dgFirms.Focus();
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Ticks every firm in the list, then refreshes the grid and gives it focus back.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                firmy.ForEach(f => f.zaznaczony = true);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }

        }

        /// <summary>
        /// Clears the tick on every firm, with the same refresh and focus as selecting all.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                firmy.ForEach(f => f.zaznaczony = false);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Inverts each firm's tick one by one, so ticked firms become unticked and the rest become
        /// ticked.
        /// </summary>
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {

                firmy.ForEach(f => f.zaznaczony = !f.zaznaczony);
                dgFirms.Items.Refresh();
                dgFirms.Focus();
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }

        }

        /// <summary>
        /// The JST send passes false for the user and firm flags and true last, then reloads the
        /// JST list starting from 0.
        /// </summary>
        private void bWyslijTokenJST_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wyslijTokenCertyfikat(false, null, false, true);
                zaladujFirmyJST(0);
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        private void bWyslij2CertyfikatJSTusun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The name passed for the JST token is cert_firmy_nazwa with a fixed suffix. The
                // final true sets this call apart from the other usunToken calls.
                usunToken(false, null, polaczenie.id_firmy, false, cert_firmy_nazwa+ "jdnnadjst", true);
                zaladujFirmyJST(0);
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the send button for an inactive JST row and the delete button for an active one,
        /// so only one of them can be used. Hidden keeps the button's space in the layout.
        /// </summary>
        private void dgJST_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (firmyJST.Count >= dgJST.SelectedIndex + 1)
                {
                    if (firmyJST[dgJST.SelectedIndex].aktywny)
                    {
                        bWyslijTokenJST.Visibility = System.Windows.Visibility.Hidden;
                        bWyslijTokenJST.IsEnabled = false;
                        bWyslij2CertyfikatJSTusun.Visibility = System.Windows.Visibility.Visible;
                        bWyslij2CertyfikatJSTusun.IsEnabled = true;
                    }
                    else
                    {
                        bWyslijTokenJST.Visibility = System.Windows.Visibility.Visible;
                        bWyslijTokenJST.IsEnabled = true;
                        bWyslij2CertyfikatJSTusun.Visibility = System.Windows.Visibility.Hidden;
                        bWyslij2CertyfikatJSTusun.IsEnabled = false;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the date dialog in office mode (true). A cancelled dialog returns before any
        /// change is made.
        /// </summary>
        private void ustawdatebiuro()
        {
            try
            {
                CofanieDatyPobierania czdp = new CofanieDatyPobierania(polaczenie, true);
                czdp.ShowDialog();
                if (!czdp.OK)
                    return;
                // dla_biura applies the date to the office firm itself. Otherwise the date goes to
                // each ticked client firm.
                if (czdp.dla_biura)
                {
                    MetodyFormatka.ustawDateFirmy(polaczenie, czdp.data_od);
                    zaladujPodstawowe();
                }
                else
                {
                    // If no client is ticked, the method throws before any update, and the warning
                    // shows the message.
                    PozycjaFirma frm = firmy.Find(en => en.zaznaczony);
                    if (frm == null)
                        throw new Exception("Proszę zaznaczyć klientów biura");
                    // Each ticked client is updated with a separate call. If one call throws, the
                    // earlier clients keep the new date and the firm list is not reloaded.
                    firmy.FindAll(f => f.zaznaczony).ForEach(f =>
                        {
                            MetodyFormatka.ustawDateKlienta(polaczenie, f, czdp.data_od);
                        });
                    // The firm list is reloaded from 0 after the updates, then refreshed and
                    // focused.
                    zaladujFirmy(0);
                    dgFirms.Items.Refresh();
                    dgFirms.Focus();
                }
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the same dialog in single-firm mode (false) and sets only the current firm's date,
        /// then reloads the basic data.
        /// </summary>
        private void ustawdatefirma()
        {
            try
            {
                CofanieDatyPobierania czdp = new CofanieDatyPobierania(polaczenie, false);
                czdp.ShowDialog();
                if (!czdp.OK)
                    return;
                MetodyFormatka.ustawDateFirmy(polaczenie, czdp.data_od);
                zaladujPodstawowe();
            }
            catch (Exception exc)
            {
                Ostrzezenie ost = new Ostrzezenie(exc.Message, polaczenie); ost.ShowDialog();
            }
        }

        /// <summary>
        /// The office-date button delegates to ustawdatebiuro, which catches its own errors.
        /// </summary>
        private void firustawdate_Click(object sender, RoutedEventArgs e)
        {
            ustawdatebiuro();
        }

        /// <summary>
        /// The user-tab date button delegates to ustawdatefirma, which catches its own errors.
        /// </summary>
        private void userustawdate_Click(object sender, RoutedEventArgs e)
        {
            ustawdatefirma();
        }
    }
}
