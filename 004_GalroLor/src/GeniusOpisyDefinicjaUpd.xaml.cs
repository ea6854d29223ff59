using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALSAVELBusinesslink;
using System.Data;
using System.Data.SqlClient;

namespace GalroLor
{
    /// <summary>
    /// Okno dodawanie / edycja pojedynczych infomracji do definicji opisu
    /// </summary>
    public partial class GeniusOpisyDefinicjaPodstawowa : Window
    {
        private Polaczenie polacz; //obiekt połączenia z bazami danych
        private string nazwa_tabeli; // nazwa tabeli bazowej
        private int id_firmy; // id programu firmy
        private int prg_kod; // id programu
        /// <summary>
        /// This is the caller's object, edited in place. It changes only when zapisz passes all
        /// checks, and zapis then tells the caller to keep it.
        /// </summary>
        private GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut rekord; // zmienna przechowująca atrybuty definicji

        /// <summary>
        /// True when tabela names a view, and it decides whether the identifier row is shown.
        /// </summary>
        private bool widok; // widok || tabela

        public bool zapis { get; private set; } // potwierdzenie zapisu

        /// <summary>
        /// konstruktor okna z ustawionymi juz podstawowymi danymi
        /// </summary>
        /// <param name="_polacz">Połączenie z bazą danych</param>
        /// <param name="_id_firmy">Indywidualny identyfikator firmy</param>
        /// <param name="_prg_kod">Indywidualny identyfikator programu</param>
        /// <param name="_nazwa_tabeli">nazwa tabeli</param>
        /// <param name="_rekord">Rekord z kolumny z bazy danych </param>
        public GeniusOpisyDefinicjaPodstawowa(Polaczenie _polacz,
                                int _id_firmy,
                                int _prg_kod,
                                string _nazwa_tabeli,
                                GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut _rekord)
        {
            InitializeComponent();
            polacz = _polacz;

            // nazwa_tabeli, polacz and rekord must be set before tabela.Text below. Assigning a
            // name raises tabela_TextChanged, which queries the columns and reads these fields.
            nazwa_tabeli = _nazwa_tabeli;
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;

            rekord = _rekord; // przekazanie rekordu
            tabela.Text = rekord.nazwa_tabeli; // pobranie nazwy tabeli z rekordu
            atrybut.Text = rekord.atrybut; // pobranie atrybutu z rekordu
            warunek.Text = rekord.powiazanie_warunek; // powiazanie warunek z rekordu
            widok = rekord.widok; // flag widoków
            // When no table is stored yet, the base table is used. That again raises
            // tabela_TextChanged and loads its columns and primary key.
            if (string.IsNullOrEmpty(tabela.Text)) // w rekordzie był null
            {
                tabela.Text = nazwa_tabeli;//wpisanie aktualnej nazwy tabeli
            }
            // Checking raises zaawansowana_Checked, which calls zaladuj. An unchecked box fires no
            // event, hence the explicit call below.
            zaawansowana.IsChecked = rekord.zawansowany; //powiazanie reprezentacji rekordu z widokiem

            if (!rekord.zawansowany) // nie ustawiona flaga zawansowanego aktualizatora
            {
                zaladuj();
            }
        }
        /// <summary>
        /// Funkcja ładująca definicje do tabeli
        /// </summary>
        private void zaladuj()
        {
            try //proba - złapania wyjątku
            {
                // Heights are 410 with every row shown, minus 25 without the identifier row and
                // minus 205 without the join condition. A table in basic mode gets 410 - 25 - 205
                // = 180.
                int wys = 410; //miejsce na okno
                if (!widok) //ukrycie ustawień dla tabel
                {
                    // The identifier row is hidden for tables but is still required by zapisz.
                    // tabela_TextChanged fills it with the primary key column.
                    kluczes.Visibility = Visibility.Collapsed;
                    klucze.Visibility = Visibility.Collapsed;
                    wys -= 25; // zmienienie miejsca na okno
                }
                else //wyswietlanie ustawien dla widoków
                {
                    kluczes.Visibility = Visibility.Visible;
                    klucze.Visibility = Visibility.Visible;
                }
                // The join condition is shown only in advanced mode and only for a table other
                // than the base one. Names are compared ignoring case.
                if (zaawansowana.IsChecked == true && tabela.Text.ToUpper() != nazwa_tabeli.ToUpper()) //widoczne zawansowane ustawienie i nazwa nie jest podstawowa
                {
                    opis.Visibility = Visibility.Visible;
                    warunek.Visibility = Visibility.Visible;
                }
                else    // ukrycie ustawienia zaawansowanego
                {
                    opis.Visibility = Visibility.Collapsed;
                    warunek.Visibility = Visibility.Collapsed;
                    wys -= 205; // zmienienie miejsca na okno
                }
                this.Height = wys; // zmienienie wartości miejsca okna
                if (!string.IsNullOrEmpty(tabela.Text)) // sa dane w nazwie tabeli
                {
                    if (tabela.Text.ToUpper() == nazwa_tabeli.ToUpper()) //Jeżeli nazwa tabeli to nazwa tabeli bazowej
                    {
                        // The base table needs no join, so the condition is disabled and emptied.
                        // zapisz requires it only while it is enabled.
                        warunek.IsEnabled = false; //Linia: Powiązanie z tabelą wyłączona
                        warunek.Text = ""; //I wyczyszczona
                    }
                    else
                    {
                        warunek.IsEnabled = true; //Linia: Powiązanie z tabelą włączona
                    }
                }
            }
            catch (Exception e) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(e.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }

        /// <summary>
        /// Funkcja zapisująca dane
        /// </summary>

        private void zapisz()
        {
            try //proba - złapania wyjątku
            {
                // The checks run in this order, and the first failure is shown in Ostrzezenie. The
                // window stays open and rekord is left untouched.
                if (string.IsNullOrEmpty(atrybut.Text)) //flaga atryut pusty
                {
                    throw new Exception("Nazwa atrybutu jest wymagana"); //utworzenie wyjątku
                }
                if (string.IsNullOrEmpty(tabela.Text))  //flaga "nazwa tabeli" pusty
                {
                    throw new Exception("Nazwa tabeli / widoku jest wymagana");//utworzenie wyjątku
                }
                if (string.IsNullOrEmpty(klucze.Text))  //flaga "nazwa identyfikatora" pusty
                {
                    throw new Exception("Nazwa identyfikatora jest wymagana");//utworzenie wyjątku
                }
                if (string.IsNullOrEmpty(wartosci.Text)) //flaga "nazwa wartosci" pusty
                {
                    throw new Exception("Nazwa kolumny jest wymagana");//utworzenie wyjątku
                }
                if (string.IsNullOrEmpty(warunek.Text) && warunek.IsEnabled) //flaga "nazwa warunki" pusty
                {
                    throw new Exception("Połączenie z tabelą jest wymagane");//utworzenie wyjątku
                }
                //Dodanie rekordów do okna
                rekord.atrybut = atrybut.Text;
                rekord.nazwa_tabeli = tabela.Text;
                rekord.klucz = klucze.Text;
                rekord.wartosc = wartosci.Text;
                rekord.powiazanie_warunek = warunek.Text;
                rekord.zawansowany = zaawansowana.IsChecked == true; //Czy ustawienie zawansowane? = True; 
                rekord.widok = widok; //czy widok? = True
                // Set only here, so closing by Zamknij or Escape leaves it false.
                zapis = true; //zapis zakończony = True
                this.Close(); //zamknięcie okna template        
            }
            catch (Exception e) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(e.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }
        /// <summary>
        /// Funkcja zapisz w formularzu
        /// </summary>
        /// <param name="sender">Przycisk "bzapisz" </param>
        /// <param name="e">puste</param>
        private void bzapisz_Click(object sender, RoutedEventArgs e)
        {
            zapisz();
        }

        /// <summary>
        /// Funkcja zamknij w templacie
        /// </summary>
        /// <param name="sender">Przycisk "bzamknij"</param>
        /// <param name="e">puste</param>
        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Detekcja wciśniętych klawiszy / przycisków wywołana dla okna
        /// </summary>
        /// <param name="sender">Blok na którym nastąpiło wciśniecie przycisku</param>
        /// <param name="e">klawisz</param>
        
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10) //jeżeli klawisz to f10
            {
                e.Handled = true;//wciśnięty klawisz przeszedl warstwa wizualna
                zapisz(); //wywołanie funkcji zapisz
            }
            if (e.Key == Key.Escape) //esc - wyjście z okna
            {
                e.Handled = true;//wciśnięty klawisz przeszedl warstwa wizualna
                this.Close();//zamknięcie okna
            }
        }

        /// <summary>
        /// Po wyborze identyfikatora z listy buduje warunek powiązania z tabelą bazową
        /// Jeżeli tabela bazowa ma kolumnę o tej samej nazwie, warunek zostaje uzupełniony
        /// Dostęp przez nazwę tabeli i id
        /// </summary>
        /// <param name="sender">Lista</param>
        /// <param name="e">puste</param>
        private void klucze_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try //proba - złapania wyjątku
            {
                // SelectedItem is null when Items.Clear in tabela_TextChanged drops the selection,
                // so that call does nothing here.
                if (tabela.Text.ToUpper() != nazwa_tabeli.ToUpper() && klucze.SelectedItem != null) //nazwa tabeli bazowej nie jest wybrana i element klikniety
                {
                    // A stored condition is kept when the record already has one for this same
                    // table, so reopening an entry does not overwrite it.
                    if (string.IsNullOrEmpty(rekord.powiazanie_warunek) || tabela.Text.ToUpper() != rekord.nazwa_tabeli.ToUpper()) //warunek w rekordzie pusty lub nazwa tabeli jest inna niż w rekordzie
                    {
                        // For example, table CENY with key ID_ARTYKULU and base ARTYKUL gives
                        // "CENY.ID_ARTYKULU = ARTYKUL.". The column name is appended below only if
                        // the base table has a column of that name. Otherwise the administrator
                        // completes the condition.
                        warunek.Text = tabela.Text.ToUpper().ToUpper() + "." + klucze.SelectedItem.ToString().ToUpper() + " = " + nazwa_tabeli.ToUpper() + "."; //wpisanie w warunkę = do swojej tabeli
                        using (SqlCommand sqlCmd = new SqlCommand("SELECT col.name FROM syscolumns col,sysobjects tab WHERE upper(tab.name)=upper(@NAZWA_TABELI) AND tab.id=col.id and upper(col.name) = upper(@KOLUMNA)", polacz.cn)) //SQL server najbardziej wewnatrzny
                        {
                            sqlCmd.Parameters.Add(new SqlParameter("@NAZWA_TABELI", nazwa_tabeli)); // jako identyfikator przyjmij nazwę tabeli
                            sqlCmd.Parameters.Add(new SqlParameter("@KOLUMNA", klucze.SelectedItem.ToString())); //jako kolumnę podaj zaznaczony element na liscie
                            sqlCmd.CommandType = CommandType.Text; //Typ zapytania
                            using (SqlDataReader sqlReader = sqlCmd.ExecuteReader()) //egzekucja
                            {
                                if (sqlReader.Read()) //odczyt z bazy danych 1-znaleziono rekord 0-nie znaleziono
                                {
                                    warunek.Text = warunek.Text + klucze.SelectedItem.ToString().ToUpper();
                                }
                                sqlReader.Close(); //Zamkniecie czytnika
                            }
                        }
                    }
                }
            }
            catch (Exception err) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(err.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }

        /// <summary>
        /// Funkcja przycisku wybierz. Użytkownik wybiera z nowego okna do której tabeli nowa definicja jest ustawiona
        /// </summary>
        /// <param name="sender">puste</param>
        /// <param name="e">puste</param>
    
        private void bWybierz_Click(object sender, RoutedEventArgs e)
        {
            // The picker gets the advanced flag, which lets it list all tables and offer views. It
            // also gets the current widok as its starting mode.
            try //proba - złapania wyjątku
            {
                //Utworzenie okna wyboru do ktorej tabeli doda definicje
                GeniusOpisyTabele t = new GeniusOpisyTabele(polacz,
                                            zaawansowana.IsChecked == true, widok);
                //Jezeli pojawi sie wyjatek juz go nie przerzuca
                t.ShowDialog();

                // Closing the picker without a choice leaves wybrany null, and the current table
                // and widok are kept.
                if (t.wybrany != null) // wybrano tabelę / widok
                {
                    // widok is set before zaladuj because zaladuj shows or hides the identifier
                    // row from it. Assigning tabela.Text raises tabela_TextChanged, which reloads
                    // the columns.
                    widok = t.widok; //Czy wybrano widok?
                    tabela.Text = t.wybrany.nazwa; // zapisanie wybranej nazwy tabeli
                    zaladuj(); // odświerzenie danych na wyświetlaczu
                }
            }
            catch (Exception err) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(err.Message, polacz); //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog(); //otworzenie okna ostrzeżenia
            }
        }

        /// <summary>
        /// Wykrycie zaznaczenia
        /// Odświerzenie danych
        /// </summary>
        /// <param name="sender">Okno</param>
        /// <param name="e">Puste</param>

        private void zaawansowana_Checked(object sender, RoutedEventArgs e)
        {
            zaladuj();
        }

        /// <summary>
        /// Wykrycie odznaczenia
        /// Odświerzenie danych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zaawansowana_Unchecked(object sender, RoutedEventArgs e)
        {
            zaladuj();
        }

        private void tabela_TextChanged(object sender, TextChangedEventArgs e)
        {
            try //proba - złapania wyjątku
            {
                // Runs on every change of tabela, including each keystroke, and rebuilds both
                // column lists from scratch.
                klucze.Items.Clear(); // usunięcie zawartości bloku identyfikatora
                wartosci.Items.Clear(); // usunięcie zawartości bloku wartości
                polacz.otworz(); // otwarcie połączenia

                using (SqlCommand sqlCmd = new SqlCommand("SELECT col.name FROM syscolumns col,sysobjects tab WHERE upper(tab.name)=upper(@NAZWA_TABELI) AND tab.id=col.id", polacz.cn)) //SQL server najbardziej wewnatrzny
                {

                    sqlCmd.Parameters.Add(new SqlParameter("@NAZWA_TABELI", tabela.Text)); //wpisanie aktualnej nazwy tabeli
                    sqlCmd.CommandType = CommandType.Text; //Typ zapytania
                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader()) //egzekucja
                    {
                        while (sqlReader.Read()) //odczyt wszystkich rekordów do końca strony
                        {
                            // Both lists get the same columns, so the identifier and the value may
                            // be any column of the chosen object.
                            klucze.Items.Add(sqlReader.GetString(0)); //dodanie rekordów do bloku "id"
                            wartosci.Items.Add(sqlReader.GetString(0)); //dodanie rekordów do bloku "wartosc"
                        }
                        sqlReader.Close(); //Zamkniecie czytnika
                    }
                }
                // Returning to the record's own table restores its saved key and value instead of
                // the defaults.
                if (tabela.Text.ToUpper() == rekord.nazwa_tabeli.ToUpper() && !string.IsNullOrEmpty(rekord.klucz)) //flaga czy nazwa tabeli juz jest aktualnie ustawiona i w rekordzie są dane
                {
                    klucze.Text = rekord.klucz; // blok id = rekord.klucz
                    wartosci.Text = rekord.wartosc; // blok wartosci = rekord.wartosc
                }
                else
                {
                    String kluczh = ""; //Pusty string 
                    // For any other table the value is cleared, and the identifier defaults to a
                    // primary key column or stays empty when there is none.
                    wartosci.Text = ""; // Wyczyszczenie bloków
                    using (SqlCommand sqlCmd = new SqlCommand(@"SELECT COL_NAME(ic.OBJECT_ID,ic.column_id) 
                            FROM    sys.indexes AS i INNER JOIN 
                                    sys.index_columns AS ic ON  i.OBJECT_ID = ic.OBJECT_ID
                                                            AND i.index_id = ic.index_id
                            WHERE   i.is_primary_key = 1 and upper(OBJECT_NAME(ic.OBJECT_ID)) = upper(@NAZWA_TABELI)", polacz.cn)) //SQL server najbardziej wewnatrzny
                    {
                        sqlCmd.Parameters.Add(new SqlParameter("@NAZWA_TABELI", tabela.Text));
                        sqlCmd.CommandType = CommandType.Text; //Typ zapytania
                        using (SqlDataReader sqlReader = sqlCmd.ExecuteReader()) //egzekucja
                        {
                            // Only the first returned key column is taken, so with a composite key
                            // the other columns are ignored.
                            if (sqlReader.Read()) //odczyt z bazy danych 1-znaleziono rekord 0-nie znaleziono
                            {
                                kluczh = sqlReader.GetString(0);
                            }
                            sqlReader.Close(); //Zamkniecie czytnika
                        }
                    }
                    klucze.Text = kluczh; // wpisanie do bloku id = kluczh
                }
                // Repeated from zaladuj because this handler also runs on its own, for example
                // while a name is typed.
                if (tabela.Text.ToUpper() == nazwa_tabeli.ToUpper())    //Czy nazwa tabeli to tabela bazowa
                {
                    warunek.IsEnabled = false; //wyłączenie bloku "powiazanie z tabelą bazową"
                    warunek.Text = ""; //wyczyszczenie warunku
                }
                else
                {
                    warunek.IsEnabled = true; //włączenie bloku "powiazanie z tabelą bazową"
                }
            }
            catch (Exception err) //wykrycie wyjątku
            {
                Ostrzezenie w = new Ostrzezenie(err.Message, polacz);      //Stworzenie okna Ostrzeżenia i przekazanie mu wyjatku
                w.ShowDialog();  //otworzenie okna ostrzeżenia
            }
        }
    }
}
