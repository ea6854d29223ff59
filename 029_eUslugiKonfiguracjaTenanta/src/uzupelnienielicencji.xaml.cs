/*
 * Asks for the program's licence number, with the owner's name and NIP from the connection shown
 * in the header. Confirming by button or F10 passes a non-empty number to
 * polaczenie.aktualizuj_licencje_aplikacji and closes the window. If that call throws, a warning
 * appears and the window stays open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for UzupelnienieLicencji.xaml
    /// </summary>
    public partial class UzupelnienieLicencji : Window
    {
        Polaczenie polaczenie;
        public UzupelnienieLicencji(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
            naglowek.Text = "Proszę podać numer licencji programu, zarejestrowanej dla " + polaczenie.wlasciciel_nazwa+", NIP "+ polaczenie.wlasciciel_nip;
        }

        void zarejestruj()
        {
            try
            {
                // An empty field does nothing: no message appears and the window stays open.
                if (!String.IsNullOrEmpty(licencjat.Text))
                {
                    polaczenie.aktualizuj_licencje_aplikacji(licencjat.Text);
                    // This line is reached only when the update call did not throw.
                    Close();
                }
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }

        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            zarejestruj();
        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10)
            {
                e.Handled = true;
                zarejestruj();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
