/*
 * Event handlers and helpers for the Formatka window. They cover the parameter groups grid and its
 * editor, saving parameters, the synchronisation history and KSeF error logs with their text
 * exports, two combo boxes whose changes go through OknoZmianaLicencji, and the KSeF work-mode
 * banner. They share the form's fields: grupy, firmy, historia, bladyksef and konfig hold loaded
 * data, polaczenie is passed to every dialog and server call, and ladowanie suppresses the combo
 * handlers while the code itself changes a selection. Most methods catch any exception and show
 * its message in an Ostrzezenie dialog instead of letting it escape. After OknoZmianaLicencji
 * closes, failures are read from polaczenie.czy_blad_zapytania and blad_zapytania, which must be
 * cleared before the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Windows.Controls;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    public partial class Formatka : Window
    {
        /// <summary>
        /// Shows the parameters of the selected group; the bounds check skips the work when the
        /// selection is cleared (SelectedIndex -1) or points past the loaded groups.
        /// </summary>
        private void dgGrupyParametrow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (grupy != null && dgGrupyParametrow.SelectedIndex < grupy.Count && dgGrupyParametrow.SelectedIndex >= 0)
                {
                    int kolor = 0;
                    // Stamps alternating kolor values for striped rows, restarting at 0 on every
                    // selection; three parameters get 0, 1, 0.
                    grupy[dgGrupyParametrow.SelectedIndex].listaParametrow.ForEach((en) =>
                    {
                        en.kolor = kolor;
                        kolor = kolor == 0 ? 1 : 0;
                    });
                    dgParametry.ItemsSource = grupy[dgGrupyParametrow.SelectedIndex].listaParametrow;
                    // Only an empty selection is replaced with the first row; selecting it raises
                    // dgParametry_SelectionChanged, which fills the description box.
                    if (grupy[dgGrupyParametrow.SelectedIndex].listaParametrow.Count > 0 && dgParametry.SelectedIndex < 0)
                        dgParametry.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void dgParametry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Both grid indexes must be valid for the current group; otherwise the description
                // box keeps its previous text.
                if (grupy != null && dgGrupyParametrow.SelectedIndex < grupy.Count && dgGrupyParametrow.SelectedIndex >= 0 && dgParametry.SelectedIndex < grupy[dgGrupyParametrow.SelectedIndex].listaParametrow.Count && dgParametry.SelectedIndex >= 0)
                {
                    Parametr parametr = grupy[dgGrupyParametrow.SelectedIndex].listaParametrow[dgParametry.SelectedIndex];
                    // The alternative description opis2 wins whenever it has text; a null or empty
                    // opis2 falls back to opis.
                    if (string.IsNullOrEmpty(parametr.opis2))
                        opisparametru.Text = parametr.opis;
                    else
                        opisparametru.Text = parametr.opis2;
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bzapiszP_Click(object sender, RoutedEventArgs e)
        {
            zapiszP();
        }

        /// <summary>
        /// Saves every group's parameters, not only the visible one. If polaczenie.BC is set,
        /// OknoZmianaLicencji is confirmed first and any error it reports aborts the save before
        /// WyslijParametry runs.
        /// </summary>
        private void zapiszP()
        {
            try
            {
                if (grupy != null)
                {
                    // Becomes 1 if any parameter in any group enables an outgoing or incoming BC
                    // document flag; it is passed to the licence dialog as the requested state.
                    int wlaczbc = 0;

                    grupy.ForEach((en) =>
                    {
                        en.listaParametrow.ForEach((p) =>
                        {
                            // Contains on the upper-cased name also matches names with extra text
                            // around the key, while the value must be exactly "1". A null nazwa
                            // throws and ends up in the catch below.
                            if ((p.nazwa.ToUpper().Contains("BL.BC.OUTGOINGDOCENABLED") && p.wartosc == "1") ||
                            (p.nazwa.ToUpper().Contains("BL.BC.INCOMINGDOCENABLED") && p.wartosc == "1"))
                                wlaczbc = 1;
                        });
                    });
                    // Clears any earlier error so the check after the dialog only reacts to what
                    // this dialog reports.
                    polaczenie.czy_blad_zapytania = false;
                    polaczenie.blad_zapytania = "";
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (polaczenie.BC)
                    {
                        OknoZmianaLicencji oknoZmianaLicencji = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.busienesscheck, wlaczbc);
                        oknoZmianaLicencji.ShowDialog();
                        if (polaczenie.czy_blad_zapytania && !string.IsNullOrEmpty(polaczenie.blad_zapytania))
                        {
                            // Throwing here skips WyslijParametry and the refresh, so nothing is
                            // sent when the licence change failed.
                            throw new Exception(polaczenie.blad_zapytania);
                        }
                    }
                    MetodyFormatka.WyslijParametry(polaczenie, grupy);
                    // Recomputes which parameters still need sending after WyslijParametry has
                    // run.
                    sprawdzParametryDoWyslania();

                    // The grid is refreshed only while a valid parameter row is selected.
                    if (dgGrupyParametrow.SelectedIndex < grupy.Count && dgGrupyParametrow.SelectedIndex >= 0 && dgParametry.SelectedIndex < grupy[dgGrupyParametrow.SelectedIndex].listaParametrow.Count && dgParametry.SelectedIndex >= 0 && grupy[dgGrupyParametrow.SelectedIndex].listaParametrow[dgParametry.SelectedIndex] != null)
                        dgParametry.Items.Refresh();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
            finally
            {
                // Runs even when grupy is null and the wait cursor was never set; the cursor then
                // becomes Arrow rather than its default.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Opens ZmianaParametru on the selected Parametr object itself. After the modal dialog
        /// closes, the grid is refreshed so any change to that object shows, and the pending-send
        /// state is recomputed.
        /// </summary>
        private void zmienP()
        {
            try
            {
                if (grupy != null && dgGrupyParametrow.SelectedIndex < grupy.Count && dgGrupyParametrow.SelectedIndex >= 0 && dgParametry.SelectedIndex < grupy[dgGrupyParametrow.SelectedIndex].listaParametrow.Count && dgParametry.SelectedIndex >= 0)
                {
                    Parametr parametr = grupy[dgGrupyParametrow.SelectedIndex].listaParametrow[dgParametry.SelectedIndex];

                    if (parametr != null)
                    {
                        ZmianaParametru zmianaParametru = new ZmianaParametru(polaczenie, parametr);
                        zmianaParametru.ShowDialog();
                        dgParametry.Items.Refresh();
                        sprawdzParametryDoWyslania();

                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bzmienP_Click(object sender, RoutedEventArgs e)
        {
            zmienP();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            zaladujStystyki();
        }

        /// <summary>
        /// Reloads the company list on every key release in the filter box, passing 0.
        /// </summary>
        private void filtr_nazwa_firmy_KeyUp(object sender, KeyEventArgs e)
        {
            zaladujFirmy(0);
        }

        /// <summary>
        /// Status is loaded before ShowDialog so the window opens already filled; a load failure
        /// shows a warning and the window never opens.
        /// </summary>
        private void stan_uslugi()
        {
            try
            {
                StanUslugi stanUslugi = new StanUslugi(polaczenie);
                stanUslugi.zaladujStatus();
                stanUslugi.ShowDialog();
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bStan_Click(object sender, RoutedEventArgs e)
        {
            stan_uslugi();
        }

        /// <summary>
        /// Issues a token for the selected company only when it is inactive or its token status is
        /// not nadany. It then reloads the company list with that company's ID, where the other
        /// callers pass 0.
        /// </summary>
        private void NadajTokenNip()
        {
            try
            {
                if (firmy.Count >= (dgFirms.SelectedIndex + 1))
                {
                    var firma = firmy[dgFirms.SelectedIndex];
                    if (!firma.aktywny || firma.status != PozycjaFirma.statusyTokenow.nadany)
                    {
                        // Passes the company's NIP, name and ID, with null for the remaining
                        // reference arguments and false for every flag.
                        nadajTokenCertyfikat(false, firma.nipFirmy, null, firma.nazwaFirmy, null, firma.ID, false, false);

                        zaladujFirmy(firma.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }

        }

        private void bNadajFir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NadajTokenNip();
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bkreator_Click(object sender, RoutedEventArgs e)
        {
            // Topmost is cleared while the modal wizard is open and set back once the reloads
            // below have finished.
            Topmost = false;
            Kreator kreator = new Kreator(obslugaKSEF, polaczenie);
            kreator.ShowDialog();
            // After the wizard, the basic data is reloaded, along with the list on the active tab:
            // tab 1 for companies, tab 2 for users.
            zaladujPodstawowe();
            if (tc.SelectedIndex == 1)
                zaladujFirmy(0);
            if (tc.SelectedIndex == 2)
                zaladujUzytkownikowPRG(0);
            Topmost = true;
        }

        /// <summary>
        /// Reloads the user list on every key release in the user filter, passing 0.
        /// </summary>
        private void filtr_uzytkowmik_KeyUp(object sender, KeyEventArgs e)
        {
            zaladujUzytkownikowPRG(0);
        }

        /// <summary>
        /// Opens the sent message of the selected history row; pokazOdpowiedz differs only in
        /// showing ODPOWIEDZ and passing true instead of false.
        /// </summary>
        private void pokazKomunikat()
        {
            try
            {
                if (dgHist.SelectedItem != null)
                {
                    Komunikat kom = new Komunikat(((LogSynchronizacji)dgHist.SelectedItem).KOMUNIKAT, false);
                    kom.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void pokazOdpowiedz()
        {
            try
            {
                if (dgHist.SelectedItem != null)
                {
                    Komunikat kom = new Komunikat(((LogSynchronizacji)dgHist.SelectedItem).ODPOWIEDZ, true);
                    kom.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the currently loaded history, filtered by date, type and the errors-only box, to
        /// a text file. The file holds one header line and then one line per entry, with fields
        /// joined by "; ".
        /// </summary>
        private void eksportuj()
        {
            try
            {

                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                // Set filter for file extension and default file extension
                saveFileDialog.DefaultExt = ".txt";
                saveFileDialog.Filter = "Pliki tekstowe (.txt)|*.txt";
                saveFileDialog.Title = "Podaj nazwę pliku";
                // Display save file dialog by calling ShowDialog method
                Nullable<bool> result = saveFileDialog.ShowDialog();
                // ShowDialog returns bool?; comparing to true treats both cancel (false) and null
                // as "do nothing".
                if (result == true)
                {
                    List<string> l = new List<string>();
                    string linia = "PRG_KOD; ID_FIRMY; TYP; TYP_OPIS; STATUS_WYKONANIA; STATUS_OPIS; DATA_WYSLANIA; KOMUNIKAT_WYSLANY; ODPOWIEDZ";
                    l.Add(linia);
                    historia.ForEach((en) =>
                    {
                        // An entry becomes, for example, "K1; 5; 2; Opis; 0; OK; <date>;
                        // <message>; <answer>"; values are written as they are, without quoting.
                        linia = en.PRG_KOD + "; " + en.ID_FIRMY + "; " + en.TYP + "; " + en.TYP_OPIS + "; " + en.STATUS_WYKONANIA + "; " + en.STATUS_OPIS + "; " + en.data_wys + "; " + en.KOMUNIKAT + "; " + en.ODPOWIEDZ;
                        l.Add(linia);
                    });
                    // WriteAllLines replaces any existing content of the chosen file.
                    File.WriteAllLines(saveFileDialog.FileName, l);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bPokazKomunikat_Click(object sender, RoutedEventArgs e)
        {
            pokazKomunikat();
        }

        private void bPokazOdpowiedz_Click(object sender, RoutedEventArgs e)
        {
            pokazOdpowiedz();
        }

        private void typy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            zaladujHistorie();
        }

        private void wyborDaty_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            zaladujHistorie();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            zaladujHistorie();
        }

        private void bEksportuj_Click(object sender, RoutedEventArgs e)
        {
            eksportuj();
        }

        /// <summary>
        /// Rebuilds the history grid from the server for the selected date, type and errors-only
        /// setting. The list is reset and the buttons disabled before any call, so after a failure
        /// they stay disabled and the export sees an empty list.
        /// </summary>
        private void zaladujHistorie()
        {
            try
            {
                historia = new List<LogSynchronizacji>();
                bPokazKomunikat.IsEnabled = false;
                bPokazOdpowiedz.IsEnabled = false;
                bEksportuj.IsEnabled = false;
                // The type list is filled only once. "Wszystkie" is always the first entry,
                // followed by the types from the server, and re-entry through the selection
                // handlers does not add them again.
                if (typy.Items.Count == 0)
                {
                    typy.Items.Add("Wszystkie");
                    MetodyFormatka.pobierzTypyHistorii(polaczenie).ForEach((en) =>
                    {
                        typy.Items.Add(en);
                    });
                    typy.SelectedIndex = 0;
                }

                // With no date chosen, the current date and time are used and also shown in the
                // picker.
                if (!wyborDaty.SelectedDate.HasValue)
                    wyborDaty.SelectedDate = DateTime.Now;

                // The selected item's text, including "Wszystkie", is passed as the type filter;
                // an indeterminate errors-only box counts as unchecked.
                historia = MetodyFormatka.pobierzHistoriezbazy(polaczenie, wyborDaty.SelectedDate.Value, typy.SelectedItem.ToString(), tylko_bledy.IsChecked.GetValueOrDefault());
                int kolor = 0;
                // Same 0, 1, 0 striping as the parameter grid.
                historia.ForEach((en) =>
                {
                    en.kolor = kolor;
                    kolor = kolor == 0 ? 1 : 0;
                });
                dgHist.ItemsSource = historia;
                // The show and export buttons are enabled only when rows were returned.
                if (historia.Count > 0)
                {
                    bPokazKomunikat.IsEnabled = true;
                    bPokazOdpowiedz.IsEnabled = true;
                    bEksportuj.IsEnabled = true;
                }
                dgHist.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the KSeF error log for the chosen date only, defaulting to today, and enables
        /// export when it has rows.
        /// </summary>
        private void zaladujBledy()
        {
            try
            {

                // The list is reset and the export button disabled before the query, so a failed
                // load leaves nothing to export.
                bladyksef = new List<BladKsef>();
                bEksportujBledy.IsEnabled = false;
                if (!wyborDatyBlady.SelectedDate.HasValue)
                    wyborDatyBlady.SelectedDate = DateTime.Now;

                bladyksef = MetodyFormatka.pobierzBladyKsefzbazy(polaczenie, wyborDatyBlady.SelectedDate.Value);
                int kolor = 0;
                bladyksef.ForEach((en) =>
                {
                    en.kolor = kolor;
                    kolor = kolor == 0 ? 1 : 0;
                });
                dgHistBledy.ItemsSource = bladyksef;
                if (bladyksef.Count > 0)
                {
                    bEksportujBledy.IsEnabled = true;
                }
                dgHistBledy.SelectedIndex = 0;
            }
            catch (Exception ex)
            {

                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the loaded KSeF errors in the same "; "-separated layout as the history export,
        /// with a header naming the eight error fields.
        /// </summary>
        private void eksportujBlady()
        {
            try
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                // Set filter for file extension and default file extension
                saveFileDialog.DefaultExt = ".txt";
                saveFileDialog.Filter = "Pliki tekstowe (.txt)|*.txt";
                saveFileDialog.Title = "Podaj nazwę pliku";
                // Display save file dialog by calling ShowDialog method
                Nullable<bool> result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    List<string> l = new List<string>();
                    string linia = "NIP; IDENTYFIKATOR_SESJI; NAZWA_PROCESU; DATAGODZINA; UZYTKOWNIK; IDENTYFIKATOR_UZYTKOWNIKA; NAZWA_FIRMY; TRESC_BLEDU";
                    l.Add(linia);
                    bladyksef.ForEach((en) =>
                    {
                        linia = en.NIP + "; " + en.IDENTYFIKATOR_SESJI + "; " + en.NAZWA_PROCESU + "; " + en.DATAGODZINA + "; " + en.UZYTKOWNIK + "; " + en.IDENTYFIKATOR_UZYTKOWNIKA + "; " + en.NAZWA_FIRMY + "; " + en.TRESC_BLEDU;
                        l.Add(linia);
                    });
                    File.WriteAllLines(saveFileDialog.FileName, l);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }

        private void bEksportujBledy_Click(object sender, RoutedEventArgs e)
        {
            eksportujBlady();
        }

        private void wyborDatyBlady_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            zaladujBledy();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI through a new process; marking the event handled stops
            // the hyperlink from navigating by itself.
            System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Sends the new BusinessCheck state through OknoZmianaLicencji with the combo's index as
        /// the value. On success the parameters are fetched again, with the third argument 1 when
        /// GETSELF is at index 1 and 2 otherwise.
        /// </summary>
        private void BLAutBCF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Returns early while there is no connection or while ladowanie marks a change
                // made by the code rather than by the user.
                if (polaczenie == null)
                    return;
                if (ladowanie)
                    return;

                // Stale errors are cleared so only this dialog's failure is turned into an
                // exception.
                polaczenie.czy_blad_zapytania = false;
                polaczenie.blad_zapytania = "";
                Mouse.OverrideCursor = Cursors.Wait;
                OknoZmianaLicencji oknoZmianaLicencji = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.busienesscheck, BLAutBCF.SelectedIndex);
                oknoZmianaLicencji.ShowDialog();
                if (polaczenie.czy_blad_zapytania && !string.IsNullOrEmpty(polaczenie.blad_zapytania))
                {
                    throw new Exception(polaczenie.blad_zapytania);
                }
                if (GETSELF.SelectedIndex == 1)
                    MetodyFormatka.pobierzParametry(polaczenie, 0, 0, 1, 0);
                else
                    MetodyFormatka.pobierzParametry(polaczenie, 0, 0, 2, 0);
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
                // Reverts the combo to the other of its two indexes. For example, a failed switch
                // from 0 to 1 sets it back to 0, and the handler raised by that change returns at
                // once because ladowanie is true.
                ladowanie = true;
                if (BLAutBCF.SelectedIndex == 1)
                    BLAutBCF.SelectedIndex = 0;
                else
                    BLAutBCF.SelectedIndex = 1;
                ladowanie = false;
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Same pattern as BLAutBCF_SelectionChanged, using the dokumentyWlasne kind and with no
        /// parameter reload after success.
        /// </summary>
        private void GETSELF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (polaczenie == null)
                    return;
                if (ladowanie)
                    return;

                polaczenie.czy_blad_zapytania = false;
                polaczenie.blad_zapytania = "";
                Mouse.OverrideCursor = Cursors.Wait;
                OknoZmianaLicencji oknoZmianaLicencji = new OknoZmianaLicencji(polaczenie, OknoZmianaLicencji.rodzaj.dokumentyWlasne, GETSELF.SelectedIndex);
                oknoZmianaLicencji.ShowDialog();
                if (polaczenie.czy_blad_zapytania && !string.IsNullOrEmpty(polaczenie.blad_zapytania))
                {
                    throw new Exception(polaczenie.blad_zapytania);
                }
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polaczenie);
                ostrzezenie.ShowDialog();
                // Reverts the combo to its previous index with ladowanie set, so the revert does
                // not open the dialog again.
                ladowanie = true;
                if (GETSELF.SelectedIndex == 1)
                    GETSELF.SelectedIndex = 0;
                else
                    GETSELF.SelectedIndex = 1;
                ladowanie = false;
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                // Clears the connection's error flags on every path, so a later caller does not
                // see this dialog's error.
                if (polaczenie != null)
                {
                    polaczenie.czy_blad_zapytania = false;
                    polaczenie.blad_zapytania = "";
                }
            }
        }

        /// <summary>
        /// Maps konfig.ksefofflinetype to the mode label, its description, its colour and the
        /// toggle caption. A null or empty value counts as ONLINE, the comparisons are
        /// case-sensitive, and any other unrecognised value leaves the four controls as they were.
        /// </summary>
        private void odswiez_info_awarie()
        {
            if (string.IsNullOrEmpty(konfig.ksefofflinetype) || konfig.ksefofflinetype == "ONLINE")
            {
                trybpracyksef.Text = "ONLINE";
                trybpracyksefopis.Text = "Faktury wysyłane są bezzwłocznie do KSeF";
                trybpracyksef.Foreground = new SolidColorBrush(Colors.Green);
                tWlaczTrybOffline.Text = "Włącz tryb OFFLINE24";
            }
            else if (konfig.ksefofflinetype == "OFFLINE24")
            {
                trybpracyksef.Text = "OFFLINE24";
                trybpracyksefopis.Text = "Faktury wysyłane są podczas kolejnej synchronizacji z KSeF";
                trybpracyksef.Foreground = new SolidColorBrush(Colors.Orange);
                tWlaczTrybOffline.Text = "Wyłącz tryb OFFLINE24";
            }
            else if (konfig.ksefofflinetype == "OFFLINE")
            {
                // OFFLINE, EMERGENCY and CRITICAL_FAILURE share the red colour and description and
                // differ only in the label and toggle caption.
                trybpracyksef.Text = "KSeF OFFLINE";
                trybpracyksefopis.Text = "Faktury wysyłane są podczas kolejnej synchronizacji po ustaniu awarii KSeF";
                trybpracyksef.Foreground = new SolidColorBrush(Colors.Red);
                tWlaczTrybOffline.Text = "Wyłącz tryb KSeF OFFLINE";
            }
            else if (konfig.ksefofflinetype == "EMERGENCY")
            {
                trybpracyksef.Text = "KSeF EMERGENCY";
                trybpracyksefopis.Text = "Faktury wysyłane są podczas kolejnej synchronizacji po ustaniu awarii KSeF";
                trybpracyksef.Foreground = new SolidColorBrush(Colors.Red);
                tWlaczTrybOffline.Text = "Wyłącz tryb KSeF EMERGENCY";
            }
            else if (konfig.ksefofflinetype == "CRITICAL_FAILURE")
            {
                // The label reads CRITICAL ERROR while the stored value and the toggle caption use
                // CRITICAL FAILURE.
                trybpracyksef.Text = "KSeF CRITICAL ERROR";
                trybpracyksefopis.Text = "Faktury wysyłane są podczas kolejnej synchronizacji po ustaniu awarii KSeF";
                trybpracyksef.Foreground = new SolidColorBrush(Colors.Red);
                tWlaczTrybOffline.Text = "Wyłącz tryb KSeF CRITICAL FAILURE";
            }
        }
    }
}
