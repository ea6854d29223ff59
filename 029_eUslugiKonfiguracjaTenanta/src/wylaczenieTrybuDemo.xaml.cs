/*
 * Asks whether to activate a service for a given licence number, variant and expiry date, and
 * shows text built from those values. The answer is read from tak, which becomes true only through
 * the Tak button; the Nie button and the close button both leave it false. A hyperlink in the
 * window opens its address in an external process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Navigation;


namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for wylaczenieTrybuDemo.xaml
    /// </summary>
    public partial class WylaczenieTrybuDemo : Window
    {
        public bool tak { get; private set; }
        public WylaczenieTrybuDemo(String _usluga, String _licencja_numer, String _licencja_wariant, DateTime _data_licencji)
        {
            InitializeComponent();
            tak = false;
            // The expiry date is shown in the current culture's short date format.
            i1.Text = "Czy chcesz aktywować usługę o numerze licencji: " + _licencja_numer + " " + _licencja_wariant + " ważną do " + _data_licencji.ToShortDateString() + "?";
            i2.Text = "Jeśli nie zakupiłeś dotychczas usługi " + _usluga + " możesz przedłużyć jej ważność oraz rozbudować wariant.";
        }

        private void bZamknij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bTak_Click(object sender, RoutedEventArgs e)
        {
            tak = true;
            Close();
        }

        private void bNie_Click(object sender, RoutedEventArgs e)
        {
            tak = false;
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The link's absolute address is passed to Process.Start, and navigation is marked
            // handled so the window itself does not navigate.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

    }
}
