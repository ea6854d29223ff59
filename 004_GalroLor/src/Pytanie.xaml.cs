using System.Windows;
using System.Windows.Controls;
using RALSAVELBusinesslink;

namespace GalroLor
{
    /// <summary>
    /// Okno pytania z odpowiedzią tak / nie
    /// </summary>
    public partial class Pytanie : Window
    {
        /// <summary>
        /// Stays false unless Tak is clicked, so closing the window any other way reads as no.
        /// </summary>
        public bool tak { get; private set; }

        /// <summary>
        /// Konstruktor okna z ustawionymi juz podstawowymi danymi 
        /// </summary>
        /// <param name="_komunikat">Treść pytania</param>
        /// <param name="_polaczenie">Obiekt połączenia</param>
        public Pytanie(string _komunikat, Polaczenie _polaczenie)
        {
            InitializeComponent();
            
            tresc_kom.Text = _komunikat; //ustawienie treści pytania
            
            tytul.Text = "Konfiguracja usługi Businessgenius: Pytanie"; //ustawienie naglowka
            this.Title = tytul.Text; //ustawienie tytulu        
        }

        /// <summary>
        /// Funkcja zamknij w templacie
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Puste</param>
        private void bZamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void bTak_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so the caller can read the answer after ShowDialog returns.
            tak = true;
            this.Close();
        }

        private void bNie_Click(object sender, RoutedEventArgs e)
        {
            tak = false;
            this.Close();
        }

       
    }
}
