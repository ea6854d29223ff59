/*
 * Lists the language dictionary rows for one firm and program code, and lets the user add, edit,
 * delete or pick one. zaladuj fills listaDefinicji and binds it to the grid. Grid positions are
 * used as indexes into that list, so every action that changes data calls zaladuj again. Add and
 * edit pass a GeniusJezyk to GeniusOpisyJezykUpd. When that dialog reports zapis, the record's own
 * zapisz writes it through polacz. Delete runs a SQL delete here. Picking a row stores it in
 * wybrany and closes the window, so the caller reads wybrany after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.SqlClient;
using WAPROBusinesslink;

namespace GalroLor
{
    /// <summary>
    /// Interaction logic for GeniusOpisyJezyki.xaml
    /// </summary>
    public partial class GeniusOpisyJezyki : Window
    {
        WAPROBusinesslink.Polaczenie polacz;
        /// <summary>
        /// Kept in the same order as the grid rows, so dgdefinicje.SelectedIndex is a valid index
        /// into it.
        /// </summary>
        List<GeniusJezyk> listaDefinicji = new List<GeniusJezyk>();
        /// <summary>
        /// Stays null unless the user picks a row with domyslna, so a null after ShowDialog means
        /// nothing was chosen.
        /// </summary>
        public GeniusJezyk wybrany { get; private set; }
        int id_firmy;
        int prg_kod;
        public GeniusOpisyJezyki(WAPROBusinesslink.Polaczenie _polacz, int _id_firmy, int _prg_kod)
        {
            InitializeComponent();
            polacz = _polacz;
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;

            // An id of 0 means no row to reselect, so the first row is selected.
            zaladuj(0);

        }

        /// <summary>
        /// Reloads all languages for id_firmy and prg_kod, ordered by KOD, replaces the grid source
        /// and then selects the row whose id equals _id. Any failure is shown in an Ostrzezenie
        /// dialog instead of being thrown.
        /// </summary>
        void zaladuj(int _id)
        {
            try
            {
                // Alternates per row: the first row gets 0, the second 1, the third 0, and so on.
                // The value is stored on each item.
                int kolor = 0;
                polacz.otworz();

                // A new list each time, so the grid's ItemsSource gets a fresh reference and shows
                // the reloaded rows.
                listaDefinicji = new List<GeniusJezyk>();

                using (SqlCommand cmdwyszukaj = new SqlCommand(
                            @"select 
                                j.ID, j.KOD, j.NAZWA
                                from
                                WAPROERP_PELSANIA_Uslugi_SlownikJezykow j 
                                where j.ID_FIRMY = @ID_FIRMY and j.PRG_KOD = @PRG_KOD order by j.KOD"
                            , polacz.cn))
                {
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                    cmdwyszukaj.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader dr = cmdwyszukaj.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            GeniusJezyk p = new GeniusJezyk(id_firmy, prg_kod);
                            p.id = dr.GetInt32(0);
                            p.kod = dr.GetString(1);
                            p.nazwa = dr.GetString(2);
                            p.kolor = kolor;
                            listaDefinicji.Add(p);
                            if (kolor == 0)
                            {
                                kolor = 1;
                            }
                            else
                            {
                                kolor = 0;
                            }
                        }
                        dr.Close();
                    }
                }
                dgdefinicje.ItemsSource = listaDefinicji;
                polacz.zamknij();
                // Edit, delete and pick need a selected row, so they are disabled while the list
                // is empty.
                bzmien.IsEnabled = listaDefinicji.Count > 0 ? true : false;
                busun.IsEnabled = listaDefinicji.Count > 0 ? true : false;
                bdomyslna.IsEnabled = listaDefinicji.Count > 0 ? true : false;
                if (listaDefinicji.Count > 0)
                {
                    if (_id == 0)
                    {
                        dgdefinicje.SelectedIndex = 0;
                    }
                    else
                    {
                        // FindIndex returns -1 when no row has that id, and setting SelectedIndex
                        // to -1 leaves no row selected.
                        dgdefinicje.SelectedIndex = listaDefinicji.FindIndex(en => en.id == _id);
                    }
                }
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The new GeniusJezyk is stored only if the edit dialog set zapis. The reload then selects
        /// it by n.id, and an id of 0 falls back to the first row.
        /// </summary>
        void dodaj()
        {
            try
            {
                GeniusJezyk n = new GeniusJezyk(id_firmy, prg_kod);
                GeniusOpisyJezykUpd okno = new GeniusOpisyJezykUpd(polacz, n);
                okno.ShowDialog();
                if (okno.zapis)
                {
                    n.zapisz(polacz);
                    // Reloads so the saved row appears in KOD order and gets selected.
                    zaladuj(n.id);
                }
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void bdodaj_Click(object sender, RoutedEventArgs e)
        {
            dodaj();
        }

        void zmien()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    // Edits the object that is already in the list. The reload after saving
                    // replaces the list in any case, so an edit that is not saved is never written
                    // to the database.
                    GeniusJezyk n = listaDefinicji[dgdefinicje.SelectedIndex];
                    GeniusOpisyJezykUpd okno = new GeniusOpisyJezykUpd(polacz, n);
                    okno.ShowDialog();
                    if (okno.zapis)
                    {
                        n.zapisz(polacz);
                        zaladuj(n.id);
                    }
                }
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void bzmien_Click(object sender, RoutedEventArgs e)
        {
            zmien();
        }

        /// <summary>
        /// Deletes the selected language by ID after the Pytanie dialog returns tak, then reloads
        /// with 0 so the first remaining row is selected.
        /// </summary>
        void usun()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusJezyk n = listaDefinicji[dgdefinicje.SelectedIndex];
                    Pytanie sp = new Pytanie("Czy na pewno chcesz usunąć język?", polacz);
                    sp.ShowDialog();
                    if (sp.tak)
                    {
                        polacz.otworz();
                        using (SqlCommand cmdwyszukaj = new SqlCommand(
                                    @"delete from WAPROERP_PELSANIA_Uslugi_SlownikJezykow where ID = @ID"
                                    , polacz.cn))
                        {
                            cmdwyszukaj.Parameters.Add(new SqlParameter("@ID", n.id));
                            cmdwyszukaj.CommandType = System.Data.CommandType.Text;
                            cmdwyszukaj.ExecuteNonQuery();
                        }
                        zaladuj(0);
                        polacz.zamknij();
                    }
                }
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void busun_Click(object sender, RoutedEventArgs e)
        {
            usun();
        }

        void domyslna()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    // The chosen row is handed back through wybrany; closing here ends the
                    // caller's ShowDialog.
                    wybrany = listaDefinicji[dgdefinicje.SelectedIndex];
                    Close();
                }
            }
            catch (Exception e)
            {
                Ostrzezenie ok = new Ostrzezenie(e.Message, polacz);
                ok.ShowDialog();
            }
        }

        private void bdomyslna_Click(object sender, RoutedEventArgs e)
        {
            domyslna();
        }

        /// <summary>
        /// The Count checks stop F2, Delete and Enter from acting on an empty list. Insert and
        /// Escape work at any time.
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
            if (e.Key == Key.Enter && listaDefinicji.Count > 0)
            {
                e.Handled = true;
                domyslna();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
