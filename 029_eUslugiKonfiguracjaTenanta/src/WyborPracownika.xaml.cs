/*
 * Lets the user pick one employee from a list read from the database through MetodyFormatka,
 * filtered by the text in the filter box. The list is queried again on every key release in that
 * box. The chosen employee is exposed through wybor, which stays null if the window is closed
 * without a choice.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for WyborPracownika.xaml
    /// </summary>
    public partial class WyborPracownika : Window
    {
        private int id_firmy;
        private List<Pracownik> pracownicy;
        private Polaczenie polaczenie;
        public Pracownik wybor { get; private set; }
        
        public WyborPracownika(Polaczenie _polaczenie)
        {
            InitializeComponent();
            polaczenie = _polaczenie;
            id_firmy = polaczenie.id_firmy;
            wybor = null;
            zaladujPracownikow("");
        }

        private void zaladujPracownikow(string _filtr)
        {
            // An empty list is set before the query, so a failed query leaves an empty grid and a
            // disabled button instead of the previous results.
            pracownicy = new List<Pracownik>();
            bWybierz.IsEnabled = false;
            try { pracownicy = MetodyFormatka.pobierzPracownikowzbazy(polaczenie, _filtr); }
            catch (Exception e)
            {
                Ostrzezenie o = new Ostrzezenie(e.Message, polaczenie);
                o.ShowDialog();
            }
            dgUsers.ItemsSource = pracownicy;
            if (pracownicy.Count > 0)
            {
                bWybierz.IsEnabled = true;
                dgUsers.SelectedIndex = 0;
            }
        }

        private void filtr_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release, arrow keys included, sends a new query with the current text.
            zaladujPracownikow(filtr.Text);
        }

        private void wybierz()
        {
            // This check covers both no selection (index -1) and an index beyond the list. The
            // grid is bound directly to pracownicy, so the grid index maps straight onto it.
            if (dgUsers.SelectedIndex >= 0 && pracownicy.Count > dgUsers.SelectedIndex)
            {
                wybor = pracownicy[dgUsers.SelectedIndex];
                Close();
            }
        }

        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            wybierz();
        }

        private void bZamkinij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter picks an employee only when the button is enabled, which means the last load
            // returned at least one row.
            if (e.Key == Key.Return && bWybierz.IsEnabled)
            {
                e.Handled = true;
                wybierz();
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void dgUsers_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled before the grid reacts to it, so the selected row does not
            // move before Window_KeyUp picks it.
            UIElement el = e.OriginalSource as UIElement;
            if (e.Key == Key.Return && el != null)
            {
                e.Handled = true;
            }
        }
    }
}
