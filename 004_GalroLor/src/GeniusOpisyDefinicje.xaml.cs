/*
 * Lists the description definitions stored for one company, program code and table, and lets the
 * user add, edit, delete, mark as default or assign them. Every change goes through `zaladuj`,
 * which rebuilds `listaDefinicji` from the database, binds it to the grid and restores the
 * selection by definition id. Editing happens on a `GeniusDefinicjaOpisu` object inside
 * `GeniusOpisyKonfiguracja`. The record is written with `zapisz` only when that dialog reports
 * `zapis`. In assignment mode (`przypisanie`), `wybierz` passes the chosen definition to a stored
 * procedure for the current record or selection, then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALSAVELBusinesslink;

namespace GalroLor
{
    /// <summary>
    /// Interaction logic for GeniusOpisyDefinicje.xaml
    /// </summary>
    public partial class GeniusOpisyDefinicje : Window
    {
        /// <summary>
        /// Shared connection; each database step brackets its work with `otworz` and `zamknij`.
        /// </summary>
        Polaczenie polacz;
        /// <summary>
        /// Rebuilt by each `zaladuj`. The grid's `SelectedIndex` is used directly as an index into
        /// this list, so it must stay the grid's `ItemsSource`.
        /// </summary>
        List<GeniusDefinicjaOpisu> listaDefinicji = new List<GeniusDefinicjaOpisu>();
        /// <summary>
        /// Compared case-insensitively in SQL, both when listing definitions and when finding the
        /// table's primary key.
        /// </summary>
        string nazwa_tabeli;
        int id_firmy = 0;
        int prg_kod = 0;
        /// <summary>
        /// Passed to the assignment procedure as the single target record unless `dla_zaznaczonych`
        /// is set.
        /// </summary>
        int id_rekordu = 0;
        /// <summary>
        /// `id_sesji` and `uzycie` are only forwarded to the assignment procedure.
        /// </summary>
        int id_sesji = 0;
        int uzycie = 0;
        bool dla_zaznaczonych = false;
        bool przypisanie = false;

        public GeniusOpisyDefinicje(Polaczenie _polacz, int _id_firmy, int _prg_kod, string _nazwa_tabeli, int _id_rekordu, int _id_sesji, int _uzycie, bool _dla_zaznaczonych, bool _przypisanie)
        {
            try
            {
                InitializeComponent();

                polacz = _polacz; 
                nazwa_tabeli = _nazwa_tabeli;
                id_firmy = _id_firmy;
                prg_kod = _prg_kod;
                id_rekordu = _id_rekordu;
                id_sesji = _id_sesji;
                uzycie = _uzycie;
                dla_zaznaczonych = _dla_zaznaczonych;
                przypisanie = _przypisanie;


                // Assignment mode shows the select button and hides the default button; otherwise
                // the opposite.
                if (przypisanie)
                {
                    ldomyslna.Visibility = Visibility.Hidden;
                    bdomyslna.Visibility = Visibility.Hidden;

                    lwybierz.Visibility = Visibility.Visible;
                    bwybierz.Visibility = Visibility.Visible;
                }
                else
                {
                    ldomyslna.Visibility = Visibility.Visible;
                    bdomyslna.Visibility = Visibility.Visible;

                    lwybierz.Visibility = Visibility.Hidden;
                    bwybierz.Visibility = Visibility.Hidden;
                }

                // Passing 0 selects the first row after loading.
                zaladuj(0);
            }
            catch (Exception Ex)
            {
                throw Ex.InnerException;
            }
        }

        /// <summary>
        /// `_id` is the definition id to reselect after loading; 0 means the first row.
        /// </summary>
        void zaladuj(int _id)
        {
            try
            {
                // Alternates per row: the first definition gets 0, the second 1, the third 0, and
                // so on.
                int kolor = 0;

                polacz.otworz();

                listaDefinicji = new List<GeniusDefinicjaOpisu>();

                // The inner join on the language dictionary leaves out definitions whose language
                // code has no dictionary row. `DOMYSLNA` is converted to bit so that
                // `GetBoolean(9)` can read it.
                using (SqlCommand zapytanie = new SqlCommand(@"select 
                                d.ID, d.ID_FIRMY, d.PRG_KOD, d.NAZWA, d.JEZYK, j.NAZWA, d.OPIS, d.ILOSC_SEKCJI, d.ILOSC_OPISOW, convert(bit,d.DOMYSLNA), d.NAZWA_TABELI, d.KLUCZ
                                from
                                WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje d 
                                join WAPROERP_PELSANIA_Uslugi_SlownikJezykow j on j.KOD = d.JEZYK
                                where d.ID_FIRMY = @ID_FIRMY and d.PRG_KOD = @PRG_KOD and upper(d.NAZWA_TABELI) = upper(@NAZWA_TABELI) order by d.NAZWA", polacz.cn))
                {
                    zapytanie.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    zapytanie.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                    zapytanie.Parameters.Add(new SqlParameter("@NAZWA_TABELI", nazwa_tabeli));
                    zapytanie.CommandType = CommandType.Text;

                    using (SqlDataReader czytnik = zapytanie.ExecuteReader())
                    {
                        while (czytnik.Read())
                        {
                            // Columns are read by ordinal, so the order of the select list must
                            // match. Ordinal 5 is the language name from the dictionary, while 4
                            // is the code.
                            GeniusDefinicjaOpisu nowa = new GeniusDefinicjaOpisu(czytnik.GetInt32(1), czytnik.GetInt32(2), czytnik.GetString(10), czytnik.GetString(11));
                            nowa.id = czytnik.GetInt32(0);
                            nowa.kolor = kolor;
                            nowa.nazwa = czytnik.GetString(3);
                            nowa.kod_jezyka = czytnik.GetString(4);
                            nowa.jezyk = czytnik.GetString(5);
                            nowa.opis = czytnik.GetString(6);
                            nowa.ilosc_sekcji = czytnik.GetInt32(7);
                            nowa.ilosc_opisow = czytnik.GetInt32(8);
                            nowa.domyslna = czytnik.GetBoolean(9);
                            listaDefinicji.Add(nowa);

                            if (kolor == 0)
                            {
                                kolor = 1;
                            }
                            else
                            {
                                kolor = 0;
                            }
                        }

                        czytnik.Close();
                    }
                }

                // Each definition loads its own details with the connection. This runs after the
                // reader block has ended.
                listaDefinicji.ForEach(p => {p.zaladuj(polacz); });

                dgdefinicje.ItemsSource = listaDefinicji;

                polacz.zamknij();

                // Edit, delete and default actions need at least one row.
                bzmien.IsEnabled = listaDefinicji.Count > 0;
                busun.IsEnabled = listaDefinicji.Count > 0;
                bdomyslna.IsEnabled = listaDefinicji.Count > 0;

                if (listaDefinicji.Count > 0)
                {
                    if(_id == 0)
                    {
                        dgdefinicje.SelectedIndex = 0;
                    }
                    else
                    {
                        // If the id is not in the reloaded list, `FindIndex` returns -1 and the
                        // grid is left with no selection.
                        dgdefinicje.SelectedIndex = listaDefinicji.FindIndex(en => en.id == _id);
                    }
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Creates a definition for the current table. The table's primary key column is looked up
        /// first, because the new definition is built with it.
        /// </summary>
        void dodaj()
        {
            try
            {
                polacz.otworz();

                string klucz_tabeli = "";

                // Reads the primary key columns of the table from the SQL Server catalog views.
                // Only the first returned row is used.
                using (SqlCommand zapytanie = new SqlCommand(@"SELECT COL_NAME(ic.OBJECT_ID,ic.column_id) 
                            FROM    sys.indexes AS i INNER JOIN 
                                    sys.index_columns AS ic ON  i.OBJECT_ID = ic.OBJECT_ID
                                                            AND i.index_id = ic.index_id
                            WHERE   i.is_primary_key = 1 and upper(OBJECT_NAME(ic.OBJECT_ID)) = upper(@NAZWA_TABELI)", polacz.cn))
                {
                    zapytanie.Parameters.Add(new SqlParameter("@NAZWA_TABELI", nazwa_tabeli));
                    zapytanie.CommandType = CommandType.Text;

                    using (SqlDataReader czytnik = zapytanie.ExecuteReader())
                    {
                        if (czytnik.Read())
                        {
                            klucz_tabeli = czytnik.GetString(0);
                        }

                        czytnik.Close();
                    }
                }

                // A table without a primary key cannot get a definition; the exception text is
                // shown in the warning dialog.
                if (String.IsNullOrEmpty(klucz_tabeli))
                {
                    throw new Exception("Nie znaleziono klucza tabeli " + nazwa_tabeli);
                }

                GeniusDefinicjaOpisu rekord_definicji = new GeniusDefinicjaOpisu(id_firmy, prg_kod, nazwa_tabeli, klucz_tabeli);

                GeniusOpisyKonfiguracja edycja = new GeniusOpisyKonfiguracja(polacz, id_firmy, prg_kod, nazwa_tabeli, rekord_definicji);
                edycja.ShowDialog();

                // `zapis` is true only after the editor's validation passed. Cancelling leaves the
                // database unchanged.
                if (edycja.zapis)
                {
                    rekord_definicji.zapisz(polacz);
                    // Reloads with the saved record's id so that the grid selects it.
                    zaladuj(rekord_definicji.id);
                }

                polacz.zamknij();
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bdodaj_Click(object sender, RoutedEventArgs e)
        {
            dodaj();
        }

        /// <summary>
        /// Edits the selected definition object directly. `zmien` saves it and reloads only if the
        /// editor confirmed.
        /// </summary>
        void zmien()
        {
            try
            {
                // `SelectedIndex` is -1 when nothing is selected, for example after a reload that
                // did not find the requested id.
                if(dgdefinicje.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu rekord_definicji = listaDefinicji[dgdefinicje.SelectedIndex];

                    GeniusOpisyKonfiguracja edycja = new GeniusOpisyKonfiguracja(polacz, id_firmy, prg_kod, nazwa_tabeli, rekord_definicji);
                    edycja.ShowDialog();

                    if (edycja.zapis)
                    {
                        rekord_definicji.zapisz(polacz);
                        zaladuj(rekord_definicji.id);
                    }
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bzmien_Click(object sender, RoutedEventArgs e)
        {
            zmien();
        }

        /// <summary>
        /// Deletes the selected definition after a yes/no confirmation, then reloads and selects
        /// the first row.
        /// </summary>
        void usun()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu rekord_definicji = listaDefinicji[dgdefinicje.SelectedIndex];

                    Pytanie pytanie = new Pytanie("Czy na pewno chcesz usunąć definicję?", polacz);
                    pytanie.ShowDialog();

                    if (pytanie.tak)
                    {
                        polacz.otworz();

                        // Deletes by id only; company and table are not part of the condition.
                        using (SqlCommand zapytanie = new SqlCommand("delete from WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje where ID = @ID", polacz.cn))
                        {
                            zapytanie.Parameters.Add(new SqlParameter("@ID", rekord_definicji.id));
                            zapytanie.CommandType = CommandType.Text;

                            zapytanie.ExecuteNonQuery();
                        }

                        zaladuj(0);

                        polacz.zamknij();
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

        /// <summary>
        /// Marks the selected definition as default through the record's own method, then reloads
        /// so that the flag column and the selection reflect the stored state.
        /// </summary>
        void domyslna()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu rekord_definicji = listaDefinicji[dgdefinicje.SelectedIndex];

                    rekord_definicji.ustaw_domyslna(polacz);

                    zaladuj(rekord_definicji.id);
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bdomyslna_Click(object sender, RoutedEventArgs e)
        {
            domyslna();
        }

        /// <summary>
        /// Insert adds, F2 edits, Delete removes, Ctrl+D marks as default, and Escape or Enter
        /// closes. The actions that act on a row are ignored while the list is empty.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert)
            {
                e.Handled = true;
                dodaj();
            }

            if (e.Key == Key.F2 && listaDefinicji.Count > 0)
            {
                e.Handled = true;
                zmien();
            }

            if (e.Key == Key.Delete && listaDefinicji.Count > 0)
            {
                e.Handled = true;
                usun();
            }

            // `Keyboard.Modifiers` is read at key-up time, so Ctrl must still be held when D is
            // released.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.D && listaDefinicji.Count > 0)
            {
                e.Handled = true;
                domyslna();
            }

            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.Close();
            }

            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                this.Close();
            }
        }

        /// <summary>
        /// Assigns the selected definition through a stored procedure, then closes the window. On
        /// error the window stays open and shows the message.
        /// </summary>
        void wybierz()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusDefinicjaOpisu rekord_definicji = listaDefinicji[dgdefinicje.SelectedIndex];

                    polacz.otworz();

                    using (SqlCommand zapytanie = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_Genius_PrzypiszDefinicjeOpisow", polacz.cn))
                    {
                        zapytanie.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                        zapytanie.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                        zapytanie.Parameters.Add(new SqlParameter("@TABELA", nazwa_tabeli));
                        // With `dla_zaznaczonych` set, record id 0 is sent, for example
                        // `ID_REKORDU` = 0 instead of 125, and the session id carries the context.
                        // Otherwise the single record id is sent.
                        int _id_rekordu = dla_zaznaczonych ? 0 : id_rekordu;
                        zapytanie.Parameters.Add(new SqlParameter("@ID_REKORDU", _id_rekordu));
                        zapytanie.Parameters.Add(new SqlParameter("@ID_SESJI", id_sesji));
                        zapytanie.Parameters.Add(new SqlParameter("@UZYCIE", uzycie));
                        zapytanie.Parameters.Add(new SqlParameter("@ID_DEFINICJI", rekord_definicji.id));
                        zapytanie.CommandType = CommandType.StoredProcedure;

                        zapytanie.ExecuteNonQuery();
                    }

                    polacz.zamknij();

                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(Ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }
        }

        private void bwybierz_Click(object sender, RoutedEventArgs e)
        {
            wybierz();
        }
    }
}
