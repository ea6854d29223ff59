/*
 * A warning dialog showing the given message. Its heading, which is also the window title,
 * mentions Businessgenius only when a connection is passed; the connection is not used for
 * anything else.
 */
using System.Data.SqlClient;
using System.Windows;
using RALSAVELBusinesslink;

namespace GalroLor
{
    /// <summary>
    /// Interaction logic for Ostrzezenie.xaml
    /// </summary>
    public partial class Ostrzezenie : Window
    {
        public Ostrzezenie(string _komunikat, Polaczenie _polaczenie)
        {
            InitializeComponent();
            tresc_kom.Text = _komunikat;

            if (_polaczenie != null)
            {
                tytul.Text = "Konfiguracja usługi Businessgenius: Ostrzeżenie";
            }
            else
            {
                tytul.Text = "Konfiguracja usługi: Ostrzeżenie";
            }

            this.Title = tytul.Text;
        }
        private void bZamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }

}
