/*
 * Yes/no question whose answer the caller reads from tak after the window closes. Tak sets it true
 * and Nie sets it false. Zamknij closes without setting it, so it keeps its default of false.
 */
using System.Windows;
using System.Windows.Controls;

namespace eUslugiKonfiguracjaTenanta {
    /// <summary>
    /// Interaction logic for PytanieCertyfikat.xaml
    /// </summary>
    public partial class PytanieCertyfikat : Window {
        public bool tak { get; private set; }
        public PytanieCertyfikat() {
            InitializeComponent();
        }

        private void bZamknij_Click(object sender, RoutedEventArgs e) {
            this.Close();

        }

        private void bTak_Click(object sender, RoutedEventArgs e) {
            tak = true;
            this.Close();

        }

        private void bNie_Click(object sender, RoutedEventArgs e) {
            tak = false;
            this.Close();

        }
    }
}
