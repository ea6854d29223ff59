/*
 * Edits the code and name of one GeniusJezyk in a modal window. The constructor copies the
 * record's values into the two text boxes. Saving, by button or F10, checks that both boxes are
 * non-empty, writes them back into the record object the caller passed in, sets zapis and closes.
 * The caller reads zapis to tell a save from a close by Escape or the close button; in that case
 * the record is left unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.SqlClient;
using WAPROBusinesslink;

namespace GalroLor
{
    /// <summary>
    /// Interaction logic for GeniusOpisyJezykUpd.xaml
    /// </summary>
    public partial class GeniusOpisyJezykUpd : Window
    {
        WAPROBusinesslink.Polaczenie polacz;
        GeniusJezyk rekord;
        /// <summary>
        /// True only after a successful zapisz; the caller checks it after ShowDialog returns.
        /// </summary>
        public bool zapis { get; private set; }
        public GeniusOpisyJezykUpd(WAPROBusinesslink.Polaczenie _polacz, GeniusJezyk _rekord)
        {
            InitializeComponent();
            polacz = _polacz;
            rekord = _rekord;

            kod.Text = rekord.kod;
            nazwa.Text = rekord.nazwa;
        }

        void zapisz()
        {
            try
            {                
                // Each failed check throws, and the catch below shows the message; the window
                // stays open and the record is not touched.
                if (String.IsNullOrEmpty(kod.Text))
                {
                    throw new Exception("Kod języka jest wymagany");
                }
                if (String.IsNullOrEmpty(nazwa.Text))
                {
                    throw new Exception("Nazwa języka jest wymagana");
                }
                
                // Assigns into the caller's object, not a copy, so the caller sees the new values
                // directly and stores them itself.
                rekord.kod = kod.Text;
                rekord.nazwa = nazwa.Text;

                zapis = true;
                Close();
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void bzapisz_Click(object sender, RoutedEventArgs e)
        {
            zapisz();
        }

        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10)
            {
                e.Handled = true;
                zapisz();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
