/*
 * Lets the user type or correct a KSeF token, optionally prefilled by the caller, and returns it
 * in the token property. Confirming by button or F10 with a non-empty field stores the text and
 * closes. An empty field leaves the window open with no message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for WpiszTokenKsef.xaml
    /// </summary>
    public partial class WpiszTokenKsef : Window
    {
        Polaczenie polaczenie;
        public string token { get; private set; }
        /// <summary>
        /// The default empty string means the field starts blank.
        /// </summary>
        public WpiszTokenKsef(Polaczenie _polaczenie, string _token="")
        {
            InitializeComponent();
            token = _token;
            tokent.Text = token;
            polaczenie = _polaczenie;
        }

        void zarejestruj()
        {
            try
            {
                if (!String.IsNullOrEmpty(tokent.Text))
                {
                    token = tokent.Text;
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
            // Clearing token lets the caller tell cancel apart from confirm, even when a prefilled
            // token was passed in.
            token = "";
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
                // Escape closes without clearing token, so it keeps the value passed to the
                // constructor.
                Close();
            }
        }
    }
}
