/*
 * Shows the error records that MetodyFormatka.pobierzBladyKsefzbazy returns for one chosen day
 * through the given Polaczenie, and saves them as a semicolon-separated text file. The constructor
 * sets the date picker to today and loads the list. Each later date change reloads it through
 * zaladujHistorie. The export button or Ctrl+E writes whatever historia holds at that moment.
 * Exceptions from loading or writing are not thrown on; their message is shown in an Ostrzezenie
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WAPROBusinesslink;
using Ostrzezenie = eUslugiKonfiguracjaTenanta.Ostrzezenie;
using Microsoft.Win32;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for BladyKsef.xaml
    /// </summary>
    public partial class BladyKsef : Window
    {

        int id_firmy;
        /// <summary>
        /// Rows bound to dgHist and read by eksportuj; a new list replaces it on every load.
        /// </summary>
        List<BladKsef> historia;
        Polaczenie polaczenie;
        public BladyKsef(Polaczenie _polaczenie)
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
                historia = new List<BladKsef>();

                // Export stays disabled unless the load below succeeds and returns at least one
                // row, so a failed or empty load leaves nothing to export.
                bEksportuj.IsEnabled = false;
                // A cleared picker falls back to today, so SelectedDate.Value below cannot throw.
                if (!wyborDaty.SelectedDate.HasValue)
                    wyborDaty.SelectedDate = DateTime.Now;
                historia = MetodyFormatka.pobierzBladyKsefzbazy(polaczenie, wyborDaty.SelectedDate.Value);
                dgHist.ItemsSource = historia;

                if(historia.Count>0)
                    bEksportuj.IsEnabled = true;

                dgHist.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }


        #region Przyciski
        private void bZamkinij_Click(object sender, RoutedEventArgs e){
            this.Close();
        }
        #endregion
        #region Klawiature
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e){
            if (e.Key == System.Windows.Input.Key.Escape){
                e.Handled = true;
                this.Close();
            }
            // Ctrl+E does the same as the export button and is ignored while that button is
            // disabled.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.E && bEksportuj.IsEnabled)
            {
                e.Handled = true;
                eksportuj();
            }
        }
        #endregion

        private void dgHist_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }

        void eksportuj()
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = ".txt";
                saveFileDialog.Filter = "Pliki tekstowe (.txt)|*.txt";
                saveFileDialog.Title = "Podaj nazwę pliku";

                // Show save file dialog box
                Nullable<bool> result = saveFileDialog.ShowDialog();
                // ShowDialog returns false or null when the user cancels; only an explicit true
                // writes a file.
                if (result == true)
                {
                    List<string> lista = new List<string>();
                    // Header lists the eight columns each row writes.
                    string wpis = "NIP; IDENTYFIKATOR_SESJI; NAZWA_PROCESU; DATAGODZINA; UZYTKOWNIK; IDENTYFIKATOR_UZYTKOWNIKA; NAZWA_FIRMY; TRESC_BLEDU";
                    lista.Add(wpis);

                    historia.ForEach(delegate (BladKsef wiersz)
                    {
                        // One line per record, fields in the same order as the header and joined
                        // by "; ".
                        wpis = wiersz.NIP + "; " +wiersz.IDENTYFIKATOR_SESJI + "; " + wiersz.NAZWA_PROCESU + "; " + wiersz.DATAGODZINA + "; " + wiersz.UZYTKOWNIK + "; " + wiersz.IDENTYFIKATOR_UZYTKOWNIKA + "; " + wiersz.NAZWA_FIRMY + "; " + wiersz.TRESC_BLEDU;
                        lista.Add(wpis);
                    });
                    // WriteAllLines overwrites any existing file at the chosen path.
                    System.IO.File.WriteAllLines(saveFileDialog.FileName,lista);
                }
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void wyborDaty_SelectedDateChanged(object sender, SelectionChangedEventArgs e){
            zaladujHistorie();
        }

        private void bEksportuj_Click(object sender, RoutedEventArgs e)
        {
            eksportuj();
        }
    }
}
