/*
 * Lists the connection's available licences, leaving out demo ones, and lets the user pick one.
 * The choice is exposed as licencja_wybrana, which stays null when the window is closed without
 * choosing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for WyborLicencji.xaml
    /// </summary>
    public partial class WyborLicencji : Window
    {
        public Licencja licencja_wybrana { get; set; }
        public WyborLicencji(Window _okno, Polaczenie _polaczenie)
        {
            InitializeComponent();
            // Setting Owner ties the dialog to the calling window.
            this.Owner = _okno;
            ListaPozycji.ItemsSource = _polaczenie.dostepne_licencje.FindAll(en=>en.demo==false);
            licencja_wybrana = null;
        }
        private void ListaPozycji_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change enables the button, and nothing here disables it again.
            bWybierz.IsEnabled = true;
        }

        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                licencja_wybrana = (Licencja)ListaPozycji.SelectedItem;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void bZamknij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
