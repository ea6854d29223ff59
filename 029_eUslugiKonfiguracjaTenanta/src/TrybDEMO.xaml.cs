/*
 * Confirmation window whose result the caller reads from OK after it closes. OK is true only after
 * bBL_Click. bBLno_Click and any other way of closing leave the false that the constructor set.
 */
using System.Windows;
using System.Windows.Controls;

namespace eUslugiKonfiguracjaTenanta {
    /// <summary>
    /// Interaction logic for TrybDEMO.xaml
    /// </summary>
    public partial class TrybDEMO : Window {

        public bool OK { get; private set; }

        public TrybDEMO() {
            InitializeComponent();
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

        private void bBLno_Click(object sender, RoutedEventArgs e)
        {
            OK = false;
            this.Close();
        }



    }
}
