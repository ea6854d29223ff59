/*
 * Shows synchronization log entries for one chosen day, filtered by entry type and optionally by
 * errors only, loaded through MetodyFormatka with the given connection. Each change of date, type
 * or the errors-only box reloads the list through zaladujHistorie. That method disables the three
 * action buttons and re-enables them only when rows come back. The keyboard shortcuts check the
 * same enabled flags, so buttons and shortcuts stay in step. The selected row's sent message or
 * response opens in Komunikat, export writes the loaded list to a semicolon-separated text file,
 * and errors show in Ostrzezenie instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using WAPROBusinesslink;
using Microsoft.Win32;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for HistoriaSynchronizacji.xaml
    /// </summary>
    public partial class HistoriaSynchronizacji : Window
    {
        private int id_firmy;
        /// <summary>
        /// This is the list bound to the grid, and export writes this list.
        /// </summary>
        private List<LogSynchronizacji> historia;
        private Polaczenie polaczenie;
        
        public HistoriaSynchronizacji(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
            id_firmy = polaczenie.id_firmy;
            wyborDaty.SelectedDate = DateTime.Now;
            zaladujHistorie();
        }

        private void zaladujHistorie()
        {
            try
            {
                // The list and buttons are reset before the query, so if it throws, the buttons
                // stay disabled.
                historia = new List<LogSynchronizacji>();
                bPokazKomunikat.IsEnabled = false;
                bPokazOdpowiedz.IsEnabled = false;
                bEksportuj.IsEnabled = false;

                // The type list is filled only on the first load. "Wszystkie" always sits at index
                // 0, ahead of the types read from the database.
                if (typy.Items.Count == 0)
                {
                    typy.Items.Add("Wszystkie");
                    MetodyFormatka.pobierzTypyHistorii(polaczenie).ForEach(en =>
                    {
                        typy.Items.Add(en);
                    });
                    typy.SelectedIndex = 0;
                }

                // The user can clear the date picker, so today is used instead, which keeps the
                // .Value below from throwing.
                if (!wyborDaty.SelectedDate.HasValue)
                    wyborDaty.SelectedDate = DateTime.Now;

                // The selected type's display text is passed as is, including "Wszystkie". An
                // undetermined checkbox state counts as false.
                historia = MetodyFormatka.pobierzHistoriezbazy(polaczenie, wyborDaty.SelectedDate.Value, typy.SelectedItem.ToString(), tylko_bledy.IsChecked.GetValueOrDefault());
                    
                dgHist.ItemsSource = historia;
                if (historia.Count > 0)
                {
                    bPokazKomunikat.IsEnabled = true;
                    bPokazOdpowiedz.IsEnabled = true;
                    bEksportuj.IsEnabled = true;
                }
                // The first row is preselected so the show and export actions can act on it at
                // once.
                dgHist.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void bZamkinij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the window. The Ctrl shortcuts act only when the matching button is
            // enabled.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
            else if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.K && bPokazKomunikat.IsEnabled)
            {
                e.Handled = true;
                pokazKomunikat();
            }
            else if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.O && bPokazOdpowiedz.IsEnabled)
            {
                e.Handled = true;
                pokazOdpowiedz();
            }
            else if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.E && bEksportuj.IsEnabled)
            {
                e.Handled = true;
                eksportuj();
            }
        }

        private void dgHist_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void pokazKomunikat()
        {
            try
            {
                if (dgHist.SelectedItem != null)
                {
                    // The same dialog shows the sent message here and the response below, and only
                    // the second argument differs: false here, true there.
                    Komunikat k = new Komunikat(((LogSynchronizacji)dgHist.SelectedItem).KOMUNIKAT, false);
                    k.ShowDialog();
                }
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void pokazOdpowiedz()
        {
            try
            {
                if (dgHist.SelectedItem != null)
                {
                    Komunikat k = new Komunikat(((LogSynchronizacji)dgHist.SelectedItem).ODPOWIEDZ, true);
                    k.ShowDialog();
                }
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void eksportuj()
        {
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                save.DefaultExt = ".txt";
                save.Filter = "Pliki tekstowe (.txt)|*.txt";
                save.Title = "Podaj nazwę pliku";
                if (save.ShowDialog() == true)
                {
                    List<string> Dane = new List<string>();
                    // The header lists the columns in the same order the fields are joined in each
                    // row below. The variable s is reused, first for the header and then for every
                    // entry.
                    string s = "PRG_KOD; ID_FIRMY; TYP; TYP_OPIS; STATUS_WYKONANIA; STATUS_OPIS; DATA_WYSLANIA; KOMUNIKAT_WYSLANY; ODPOWIEDZ";
                    Dane.Add(s);
                    historia.ForEach(en =>
                    {
                        // Each log entry becomes one line, with fields separated by "; ".
                        s = en.PRG_KOD.ToString() + "; " + en.ID_FIRMY.ToString() + "; " + en.TYP + "; " + en.TYP_OPIS + "; " + en.STATUS_WYKONANIA.ToString() + "; " + en.STATUS_OPIS + "; " + en.data_wys + "; " + en.KOMUNIKAT + "; " + en.ODPOWIEDZ;
                        Dane.Add(s);
                    });
                    // Any existing file with the chosen name is overwritten.
                    File.WriteAllLines(save.FileName, Dane);
                }
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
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

        /// <summary>
        /// Every filter change, whether type, date or errors-only, runs a full reload with all
        /// current filter values.
        /// </summary>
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
    }
}
