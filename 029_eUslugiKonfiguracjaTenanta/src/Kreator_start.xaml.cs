/*
 * Opening window of a wizard. The constructor loads the connection with polaczenie.zaladuj()
 * before anything else can use it. The caller decides whether to go on from OK, which becomes true
 * only when bBL closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WAPROBusinesslink;
using Ostrzezenie = eUslugiKonfiguracjaTenanta.Ostrzezenie;

namespace eUslugiKonfiguracjaTenanta {
    /// <summary>
    /// Interaction logic for Kreator_start.xaml
    /// </summary>
    public partial class Kreator_start : Window {
        Formatka.obsKsef obslugaKSEF;
        public bool OK { get; private set; }

        Polaczenie polaczenie;

        public Kreator_start(Formatka.obsKsef _obslugaKSEF, Polaczenie _polaczenie) {
            InitializeComponent();
            polaczenie = _polaczenie;
            polaczenie.zaladuj();
            obslugaKSEF = _obslugaKSEF;

            // Closing the window any other way, such as from the title bar, leaves this false.
            OK = false;
        }

        #region Klawiature
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
            
        }
        #endregion


        private void bBL_Click(object sender, RoutedEventArgs e)
        {
            OK = true;
            this.Close();
        }


    }
}
