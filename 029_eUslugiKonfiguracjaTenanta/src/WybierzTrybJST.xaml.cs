/*
 * The same three-way choice as UsunCertyfikatKsef, reported as a plain int tryb: 1 from Rejestruj,
 * 2 from Wyrejestruj and 0 from Anuluj. Closing without a button leaves the default 0, so a caller
 * cannot tell it apart from Anuluj. Links in the window are passed to Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WAPROBusinesslink;
using Ostrzezenie = eUslugiKonfiguracjaTenanta.Ostrzezenie;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for WybierzTrybJST.xaml
    /// </summary>
    public partial class WybierzTrybJST : Window
    {
        /// <summary>
        /// The codes 0, 1 and 2 equal the numeric values of UsunCertyfikatKsef.tryb_typ anuluj,
        /// program and bl.
        /// </summary>
        public int tryb { get; private set; }
        Polaczenie polaczenie;
        public WybierzTrybJST(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
        }

        #region Przyciski
        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tryb = 1; // rejestrujemy
                this.Close();
            }
            catch (Exception o)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(o.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }

        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tryb = 0; // anulowano
                this.Close();
            }
            catch (Exception o)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(o.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }
        #endregion
        #region Klawiature
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }
        #endregion

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Lets the system open the link's URI in its default program; Handled stops the window
            // from navigating to it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void Hyperlink_RequestNavigate_1(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Same behaviour as Hyperlink_RequestNavigate.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void bWyrejestruj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The code 2 matches tryb_typ.bl in UsunCertyfikatKsef.
                tryb = 2; // wyrejestrujemy
                this.Close();
            }
            catch (Exception o)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(o.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }
    }
}
