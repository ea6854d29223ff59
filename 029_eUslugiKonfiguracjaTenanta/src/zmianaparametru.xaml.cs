/*
 * Edits one Parametr. It shows the parameter's description, then either a free-text box or a combo
 * of allowed values, depending on whether listaWartosci is empty. Saving by button or F10 passes
 * the text, or the chosen description, to parametr.ustawwartosc and closes the window. If a call
 * throws, a warning appears and the window stays open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for ZmianaParametru.xaml
    /// </summary>
    public partial class ZmianaParametru : Window
    {
        Polaczenie polaczenie;
        Parametr parametr;
        public ZmianaParametru(Polaczenie _polaczenie, Parametr _parametr)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
            parametr = _parametr;
            // opis2 takes precedence; opis is used only when opis2 is null or empty.
            if (!string.IsNullOrEmpty(parametr.opis2)) { Opis.Text = parametr.opis2; } else { Opis.Text = parametr.opis; }

            if (parametr.listaWartosci.Count() == 0)
            {
                wartosccombo.Visibility = Visibility.Collapsed;
                wartosctekst.Visibility = Visibility.Visible;
                wartosctekst.Text = parametr.wartosc;
            }
            else
            {
                wartosccombo.Visibility = Visibility.Visible;
                wartosctekst.Visibility = Visibility.Collapsed;
                wartosccombo.Items.Clear();
                // The combo holds descriptions, not raw values, so a list with entries described
                // "Tak" and "Nie" shows exactly those two strings.
                parametr.listaWartosci.ForEach(en => wartosccombo.Items.Add(en.opis));
                // Selection works by matching wartoscOpis against those strings. If no item equals
                // it, nothing is selected and SelectedIndex stays -1.
                wartosccombo.SelectedItem = parametr.wartoscOpis;
            }


        }

        private void bZmien_Click(object sender, RoutedEventArgs e)
        {
            zapisz();
        }

        private void bAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void zapisz()
        {
            try
            {
                if (parametr.listaWartosci.Count() == 0)
                {
                    parametr.ustawwartosc(wartosctekst.Text);
                }
                else
                {
                    // With no combo selection, the window closes without calling ustawwartosc,
                    // leaving the value unchanged.
                    if (wartosccombo.SelectedIndex >= 0)
                    {
                        // The selected description, for example "Nie", is the value passed to
                        // ustawwartosc.
                        parametr.ustawwartosc(wartosccombo.SelectedItem.ToString());
                    }
                }

                Close();
            }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
        }
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10)
            {
                e.Handled = true;
                zapisz();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
