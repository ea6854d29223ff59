/*
 * Edits one description definition in memory: its name, its language and description, and its list
 * of attributes. The caller passes in a `GeniusDefinicjaOpisu` and this window changes that same
 * object. Attributes are added or changed through `GeniusOpisyDefinicjaPodstawowa` and removed
 * straight from `rekord.lista_atrybutow`. The text fields are copied back only in `zapisz`, after
 * validation. `zapis` tells the caller whether to persist the record. The language is chosen in
 * `GeniusOpisyJezyki`, which keeps the code separately from the displayed name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALSAVELBusinesslink;
using System.Windows.Input;

namespace GalroLor
{
    /// <summary>
    /// Interaction logic for GeniusOpisyKonfiguracja.xaml
    /// </summary>
    public partial class GeniusOpisyKonfiguracja : Window
    {
        /// <summary>
        /// Set to true only by a successful `zapisz`; the caller reads it after `ShowDialog`
        /// returns.
        /// </summary>
        public bool zapis { get; private set; }
        Polaczenie polacz;
        string nazwa_tabeli;
        int id_firmy = 0;
        int prg_kod = 0;
        GeniusDefinicjaOpisu rekord;
        /// <summary>
        /// The language code of the definition, updated by `wybierz`; the text box shows only the
        /// language name.
        /// </summary>
        string kod_jezyka = "";

        public GeniusOpisyKonfiguracja(Polaczenie _polacz, int _id_firmy, int _prg_kod, string _nazwa_tabeli, GeniusDefinicjaOpisu _rekord)
        {
            InitializeComponent();

            polacz = _polacz;
            nazwa_tabeli = _nazwa_tabeli;
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;
            rekord = _rekord;

            nazwa.Text = rekord.nazwa;
            jezyk.Text = rekord.jezyk;
            kod_jezyka = rekord.kod_jezyka;
            opis.Text = rekord.opis;

            zaladuj("");
        }

        /// <summary>
        /// Refreshes the attribute grid and selects the attribute named `_atrybut`, or the first
        /// row if the name is empty.
        /// </summary>
        void zaladuj(string _atrybut)
        {
            // The same list instance is rebound, so the source is cleared first to make the grid
            // show the sorted and recoloured contents.
            dgKolumnyprzypisane.ItemsSource = null;

            // Grid order must match list order, because `SelectedIndex` is used as a list index
            // elsewhere.
            rekord.lista_atrybutow.Sort((x, y) => x.atrybut.CompareTo(y.atrybut));

            rekord.koloruj();

            dgKolumnyprzypisane.ItemsSource = rekord.lista_atrybutow;

            bpopraw.IsEnabled = rekord.lista_atrybutow.Count > 0;
            busun.IsEnabled = rekord.lista_atrybutow.Count > 0;
            // Saving needs at least one attribute here; `zapisz` requires five.
            bzapisz.IsEnabled = rekord.lista_atrybutow.Count > 0;

            if(rekord.lista_atrybutow.Count > 0)
            {
                if(String.IsNullOrEmpty(_atrybut))
                {
                    dgKolumnyprzypisane.SelectedIndex = 0;
                }
                else
                {
                    // With duplicate attribute names, the first one is selected. If none matches,
                    // -1 leaves no selection.
                    dgKolumnyprzypisane.SelectedIndex = rekord.lista_atrybutow.FindIndex(en => en.atrybut == _atrybut);
                }
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Insert)
            {
                e.Handled = true;
                dodaj();
            }

            if(e.Key == Key.F2 && rekord.lista_atrybutow.Count > 0)
            {
                e.Handled = true;
                popraw();
            }

            // Delete pressed while typing in a text box is left to the text box and does not
            // remove an attribute.
            if(e.Key == Key.Delete && rekord.lista_atrybutow.Count > 0 && !(e.OriginalSource is TextBox))
            {
                e.Handled = true;
                usun();
            }

            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        void dodaj()
        {
            try
            {
                GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut nowyAtrybut = new GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut();
                nowyAtrybut.nazwa_tabeli = nazwa_tabeli;

                GeniusOpisyDefinicjaPodstawowa edycja = new GeniusOpisyDefinicjaPodstawowa(polacz, id_firmy, prg_kod, nazwa_tabeli, nowyAtrybut);
                edycja.ShowDialog();

                // The new attribute is added to the definition only if the sub-editor confirmed.
                if (edycja.zapis)
                {
                    rekord.lista_atrybutow.Add(nowyAtrybut);
                    zaladuj(nowyAtrybut.atrybut);
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bprzypisz_Click(object sender, RoutedEventArgs e)
        {
            dodaj();
        }

        void popraw()
        {
            try
            {
                if(dgKolumnyprzypisane.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut atrybut = rekord.lista_atrybutow[dgKolumnyprzypisane.SelectedIndex];

                    GeniusOpisyDefinicjaPodstawowa edycja = new GeniusOpisyDefinicjaPodstawowa(polacz, id_firmy, prg_kod, nazwa_tabeli, atrybut);
                    edycja.ShowDialog();

                    if (edycja.zapis)
                    {
                        // The attribute was edited in place; reloading re-sorts it and keeps it
                        // selected by name.
                        zaladuj(atrybut.atrybut);
                    }
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bpopraw_Click(object sender, RoutedEventArgs e)
        {
            popraw();
        }

        void usun()
        {
            try
            {
                if (dgKolumnyprzypisane.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut atrybut = rekord.lista_atrybutow[dgKolumnyprzypisane.SelectedIndex];

                    try
                    {
                        Pytanie pytanie = new Pytanie("Czy na pewno chcesz usunąć atrybut?", polacz);
                        pytanie.ShowDialog();

                        if (pytanie.tak)
                        {
                            // Removed by reference, so only that exact object is taken out, even
                            // if names repeat.
                            rekord.lista_atrybutow.Remove(atrybut);
                            zaladuj("");

                        }
                    }
                    catch (Exception Ex)
                    {
                        Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                        ostrzezenie.ShowDialog();
                    }
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void busun_Click(object sender, RoutedEventArgs e)
        {
            usun();
        }

        void zapisz()
        {
            try
            {
                // Name, language and description must all be non-empty, and the definition needs
                // at least five attributes (four fails). A failure shows the message and keeps the
                // window open.
                if(String.IsNullOrEmpty(nazwa.Text) || 
                    String.IsNullOrEmpty(jezyk.Text) ||
                    String.IsNullOrEmpty(opis.Text))
                {
                    throw new Exception("Poszę wypełnić wszytskie pola");
                }

                if(rekord.lista_atrybutow.Count < 5)
                {
                    throw new Exception("Poszę dodać minimum pięć atrybutów");
                }

                // Values are copied into the record only after validation, so the text fields
                // never change the record on a failed save.
                rekord.kod_jezyka = kod_jezyka;
                rekord.nazwa = nazwa.Text;
                rekord.jezyk = jezyk.Text;
                rekord.opis = opis.Text;

                zapis = true;
                this.Close();
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bzapisz_Click(object sender, RoutedEventArgs e)
        {
            zapisz();
        }

        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void wybierz()
        {
            try
            {
                GeniusOpisyJezyki jezyki = new GeniusOpisyJezyki(polacz, id_firmy, prg_kod);
                jezyki.ShowDialog();
                // A null selection means the language dialog was closed without a choice, and the
                // previous language is kept.
                if (jezyki.wybrany != null)
                {
                    kod_jezyka = jezyki.wybrany.kod;
                    jezyk.Text = jezyki.wybrany.nazwa;
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);

                ostrzezenie.ShowDialog();
            }
        }

        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            wybierz();
        }
    }
}
