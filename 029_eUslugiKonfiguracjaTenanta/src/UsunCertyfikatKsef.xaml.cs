/*
 * Offers three choices and reports which one was taken through tryb, which the caller reads after
 * the window closes. Each button sets tryb and closes the window: Rejestruj gives program,
 * Wyrejestruj gives bl, Anuluj gives anuluj. Closing without a button leaves tryb at the enum's
 * zero value, anuluj. Hyperlinks in the window are opened by the system rather than inside the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WAPROBusinesslink;
using Ostrzezenie = eUslugiKonfiguracjaTenanta.Ostrzezenie;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for UsunCertyfikatKsef.xaml
    /// </summary>
    public partial class UsunCertyfikatKsef : Window
    {
        public tryb_typ tryb { get; private set; }
        Polaczenie polaczenie;
        public UsunCertyfikatKsef(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
        }

        /// <summary>
        /// Called only from bRejestruj_Click.
        /// </summary>
        private void zarejestruj()
        {
            try
            {
                tryb = tryb_typ.program; // rejestrujemy
                this.Close();
            }
            catch (Exception o)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(o.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }

        }

        #region Przyciski
        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            zarejestruj();
        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tryb = tryb_typ.anuluj; // anulowano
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
            // Hands the link's absolute URI to Process.Start so the system picks the program that
            // opens it; marking the event handled keeps the window from navigating.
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
                tryb = tryb_typ.bl; // wyrejestrujemy
                this.Close();
            }
            catch (Exception o)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(o.Message, polaczenie);
                ostrzezenie.ShowDialog();
            }
        }
        /// <summary>
        /// The numeric values 0, 1 and 2 match the int codes that WybierzTrybJST stores in its own
        /// tryb for cancel, register and unregister.
        /// </summary>
        public enum tryb_typ
        {
            anuluj = 0,
            program = 1,
            bl = 2
        }
    }
}
