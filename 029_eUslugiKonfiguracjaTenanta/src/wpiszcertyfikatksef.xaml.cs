/*
 * Collects what is needed for certificate-based KSeF access: a password typed into a password box,
 * plus the text of a .crt certificate and a .key key, each read from a file the user picks. The
 * values are exposed through properties that only this window sets, so the caller reads pass,
 * certyfikat and klucz after the window closes. Confirming checks the password, then the
 * certificate, then the key. The first missing one is reported in a warning and the window stays
 * open. Hyperlinks in the window are opened through Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using WAPROBusinesslink;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for WpiszCertyfikatKsef.xaml
    /// </summary>
    public partial class WpiszCertyfikatKsef : Window
    {
        Polaczenie polaczenie;
        public string pass { get; private set; }
        /// <summary>
        /// Holds the whole file content, not the path; the path is shown only in certt.
        /// </summary>
        public string certyfikat { get; private set; }
        public string klucz { get; private set; }
        public WpiszCertyfikatKsef(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
        }

        void zarejestruj()
        {
            try
            {
                // pass is assigned before the checks, so it holds the last typed password even
                // when a later check fails.
                pass = haslo.Password;
                if (String.IsNullOrEmpty(pass))
                    throw new Exception("Nie wprowdzono hasła");
                if (String.IsNullOrEmpty(certyfikat))
                    throw new Exception("Nie wybrano ceryfikatu");
                if(String.IsNullOrEmpty(klucz))
                    throw new Exception("Nie wybrano klucza");
                Close();
            }
            catch (Exception e)
            {
                Ostrzezenie o =new Ostrzezenie(e.Message,polaczenie);
                o.ShowDialog();
            }
        }

        private void bRejestruj_Click(object sender, RoutedEventArgs e)
        {
            zarejestruj();
        }

        /// <summary>
        /// Cancel and Escape close without clearing pass, certyfikat or klucz, so they keep
        /// whatever was set earlier.
        /// </summary>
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

        private void bCert_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.DefaultExt = ".crt";
            od.Filter = "Certyfikat|*.crt";
            od.Title = "Wskaż wygenerowany certyfikat";
            if (od.ShowDialog() == true)
            {
                string filePath = od.FileName;
                // Picking another file replaces the earlier content, while cancelling the file
                // dialog keeps it.
                certyfikat=File.ReadAllText(filePath);
                certt.Text = od.FileName;
            }

        }

        private void bKlucz_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Title = "Wskaż klucz";
            od.DefaultExt = ".key";
            od.Filter = "Klucz|*.key";
            if (od.ShowDialog() == true)
            {
                string filePath = od.FileName;
                klucz = File.ReadAllText(filePath);
                kluczt.Text = od.FileName;
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops WPF from also handling the navigation itself.
            e.Handled = true;
        }

        private void Hyperlink_RequestNavigate_1(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
