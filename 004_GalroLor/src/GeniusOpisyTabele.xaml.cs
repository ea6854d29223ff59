using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using RALSAVELBusinesslink;
using System.Data;
using System.Data.SqlClient;

namespace GalroLor
{
    /// <summary>
    /// Okno wyboru definicji do domyslnej (Tylko tabele + dodatkowe =False  Tylko widoki = True)
    /// </summary>
    public partial class GeniusOpisyTabele : Window
    {
        private Polaczenie polacz; //obiekt polaczenia z baza danych
        private List<Tabela> listaDefinicji; //lista dostepnych tabel
        public bool widok { get; private set; } // widok || tabela 
        public Tabela wybrany { get; private set; } // wybrana definicja  
        /// <summary>
        /// Off: only ARTYKUL, MAGAZYN and KATEGORIA_ARTYKULU are listed, and the views checkbox is
        /// hidden.
        /// </summary>
        private bool zaawansowany; //Wywolano w trybie widoczne wszystkie tabele || widoczne tabele tylko krytyczne dla dzialania programu

        /// <summary>
        /// konstruktor okna z ustawionymi juz podstawowymi danymi
        /// </summary>
        /// <param name="_polacz">Obiekt polaczenia z baza danych</param>
        /// <param name="_zaawansowany">Czy wywolano w trybie zaawansowanym </param>
        /// <param name="_widok">Czy tylko widoki</param>
        public GeniusOpisyTabele(Polaczenie _polacz,
                                bool _zaawansowany, bool _widok)
        {
            InitializeComponent();
            
            // polacz and zaawansowany must be set before IsChecked below, because checking the box
            // runs zaladuj through lwidok_Checked.
            polacz = _polacz;
            zaawansowany = _zaawansowany;
            if (!zaawansowany) //jesli tryb podstawowy to bez checkboxa
            {
                lwidok.Visibility = Visibility.Collapsed;
            }
            widok = _widok; //Widoki?
            // Setting true raises Checked, which loads the list of views. False leaves the box at
            // its default, so no event fires and the tables are loaded explicitly below.
            lwidok.IsChecked = widok; //włączenie/wyłączenie checkboxa
            if (!widok) //Zaladuj widoki lub pokaż tabele
            {
                zaladuj();
            }
        }

        /// <summary>
        /// Funkcja ładująca definicje do tabeli do tabeli
        /// </summary>
        private void zaladuj()
        {
            //
            //Wypisanie Tabel / Widoków
            //
            try //proba - złapania wyjątku
            {
                // Alternates 0,1,0,1 down the rows, and the row style in XAML shades the rows with
                // kolor 1.
                int kolor = 0; //Ustawienie zmiennej koloru dla wierszy w tabeli
                polacz.otworz(); //Otworzenie połączenia z baza
                // A fresh list is built on every reload, and the chosen row is later looked up by
                // its position in this list.
                listaDefinicji = new List<Tabela>();

                // xtype U lists user tables and V lists views. The name exclusions apply in both
                // modes. Typed text is matched anywhere in the name, ignoring case, so ART finds
                // ARTYKUL. Without advanced mode the result is further limited to three tables.
                using (SqlCommand sqlCmd = new SqlCommand("select name from sysobjects "+
                                                            //Jeżeli ma być zaznaczone widok = True
                                                            //To wymagany typ obiektu V
                                                            //Jeżeli nie - U
                                                            //I=index P=procedury składowane V=widoki
                                                            "where xtype = '" + (lwidok.IsChecked == false ? "U" : "V") + "' "+
                                                            //Z listy powyżej usunąć najważniejsze tabele i widoki oraz wszystkie te spełniające 
                                                            //Określone zależności
                                                            "and name not like 'RODO%' " +
                                                            "and name not like 'A4B%' " +
                                                            "and name not like 'ABSM%' " +
                                                            "and name not like 'BUF%' " +
                                                            "and name not like 'AUK%' " +
                                                            "and name not like 'INI%' " +
                                                            "and name not like 'AKTYWNOSC%' " +
                                                            "and name not like '%BLMT%' " +
                                                            "and name not like '%VAX%' " +
                                                            "and name not like '%Uslugi_SL%' " +
                                                            "and name not like 'PORTAL_%' " +
                                                            "and name not like 'XML%' " +
                                                            "and name not like 'ZD_%' " +
                                                            "and name not like 'IMP%' " +
                                                            "and name not like 'IWP%' " +
                                                            //Wszystkie string służą do filtracji danych przy pobieraniu widoków i tabel w zależności
                                                            //Od wyboru administratora
                                                            "and name not like '%KSEF%' " +
                                                            "and name not like 'MK%' " +
                                                            (string.IsNullOrEmpty(kod.Text.Trim()) ? "" : "and upper(name) like '%' + upper(@KOD) + '%'") +
                                                            (zaawansowany == false ? " and upper(name) in ('ARTYKUL', 'MAGAZYN', 'KATEGORIA_ARTYKULU') order by name" : " order by name"), polacz.cn)) //SQL server
                {
                    // The parameter is added under the same condition as the filter clause in the
                    // query text, which keeps the two in step.
                    if (!string.IsNullOrEmpty(kod.Text.Trim())) //filtr po wpisanej nazwie
                    {
                        sqlCmd.Parameters.Add(new SqlParameter("@KOD", kod.Text.Trim().ToUpper()));
                    }
                    sqlCmd.CommandType = CommandType.Text;//Typ zapytania
                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader()) //egzekucja
                    {
                        while (sqlReader.Read()) //odczyt z bazy danych 1-znaleziono rekord 0-nie znaleziono
                        {
                            Tabela t = new Tabela();
                            t.nazwa = sqlReader.GetString(0); //Pobieranie nazwy z pierwszej kolumny 
                            t.kolor = kolor; //ustawienie koloru (bialy - szary ; biały - szary)
                            listaDefinicji.Add(t);
                            if (kolor == 0) //podmiana koloru
                            {
                                kolor = 1;
                            }
                            else
                            {
                                kolor = 0;
                            }
                        }
                        sqlReader.Close(); //Zamkniecie czytnika
                    }
                }
                dgdefinicje.ItemsSource = listaDefinicji; //dodanie rekordów do tabeli
                polacz.zamknij();

                // An empty result disables Wybierz, and Enter is gated on the same count in
                // Window_KeyUp.
                bdomyslna.IsEnabled = listaDefinicji.Count > 0; //istnieją rekordy?

                if (listaDefinicji.Count > 0)
                {
                    // Preselecting the first row lets Enter choose it without a click.
                    dgdefinicje.SelectedIndex = 0; //ustawieniue pierwszego rekordu jako podswietlonego
                }
                dgdefinicje.Focus(); //ustawienie skupienia na tabeli
            }
            catch (Exception e) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(e.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }
        /// <summary>
        /// Przycisk zamknij rysowany na dole głównej template
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Puste</param>
        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close(); //Zamknięcie okna
        }

        /// <summary>
        /// Funkcja wyboru zaznaczonej definicji
        /// </summary>
        private void domyslna()
        {
            try //proba - złapania wyjątku
            {
                // Does nothing when no row is selected, and the window stays open.
                if (dgdefinicje.SelectedIndex > -1) //w tabeli cos jest?
                {
                    // Read at the moment of choice, because the user may have switched between
                    // tables and views after opening. This way the caller learns what kind of
                    // object the name is.
                    widok = lwidok.IsChecked == true; //zaznaczenie widok         
                    wybrany = listaDefinicji[dgdefinicje.SelectedIndex]; // wybranie tabeli            
                    this.Close(); // zamknięcie            
                }
            }
            catch (Exception e) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(e.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }
        /// <summary>
        /// Przycisk domyślny rysowany na dole głównej template
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Puste</param>
        private void bdomyslna_Click(object sender, RoutedEventArgs e)
        {
            domyslna(); //wybór definicji
        }

        /// <summary>
        /// Detekcja wciśniętych klawiszy / przycisków wywołana dla okna
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Wciśnięty klawisz</param>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && listaDefinicji != null && listaDefinicji.Count > 0) //Wykryty klawisz Return/Enter i dane w liście nie są puste
            {
                e.Handled = true;
                domyslna(); //wybór definicji
            }
            // Escape closes with wybrany still null, which bWybierz_Click takes as no choice.
            if (e.Key == Key.Escape) //esc - wyjście z okna
            {
                e.Handled = true;
                this.Close(); //zamknięcie okna
            }
        }

        /// <summary>
        /// Wykrycie zaznaczenia widoków
        /// Odświerzenie listy danych
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Puste</param>
        private void lwidok_Checked(object sender, RoutedEventArgs e)
        {
            zaladuj();
        }

        /// <summary>
        /// Wykrycie odznauczenie widoków
        /// Odświerzenie listy danych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lwidok_Unchecked(object sender, RoutedEventArgs e)
        {
            zaladuj();
        }

        /// <summary>
        /// Detekcja wciśniętego Tab i filtrowanie listy po wpisanej nazwie
        /// </summary>
        /// <param name="sender">Lista</param>
        /// <param name="e">Klawisz</param>
        private void kod_KeyUp(object sender, KeyEventArgs e)
        {
            // The name filter is applied only on Tab or OemBackTab, not on each keystroke.
            if (e.Key == Key.Tab || e.Key == Key.OemBackTab) //detekcja Tab
            {
                e.Handled = true; //wciśnięty klawisz przeszedl warstwa wizualna
                // The trimmed text is written back so the box shows exactly what the query filters
                // on.
                kod.Text = kod.Text.Trim(); //Usunięcie białych znaków z początku i końca stringa

                zaladuj();
            }
        }
    }

    /// <summary>
    /// Pozycja listy tabel / widoków
    /// </summary>
    public class Tabela
    {
        public string nazwa { get; set; } // nazwa tabeli / widoku
        /// <summary>
        /// Holds 0 or 1, alternating per row, and 1 is shaded by the grid's row style.
        /// </summary>
        public int kolor { get; set; } // kolor wiersza
    }
}
