/*
 * Shows the generated descriptions saved for one record of one table, newest first, and lets the
 * user edit or delete their text. zaladuj fills wyegenrowaneOpisy and binds it to the grid, so
 * grid positions index that list. Selecting a row copies its description into the opis text box.
 * Saving, by button or F10, writes the box's text back to the selected row's database record and
 * to the in-memory item. Deleting removes the database row and reloads.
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
    /// Interaction logic for GeniusWygenerowaneOpisy.xaml
    /// </summary>
    public partial class GeniusWygenerowaneOpisy : Window
    {
        WAPROBusinesslink.Polaczenie polacz;
        int id_firmy;
        int prg_kod;
        string tabela;
        int id_rekordu;
        /// <summary>
        /// Kept in grid order, so dgdefinicje.SelectedIndex indexes it directly.
        /// </summary>
        List<GeniusWygenerowanyOpis> wyegenrowaneOpisy = new List<GeniusWygenerowanyOpis>();
        
        public GeniusWygenerowaneOpisy(WAPROBusinesslink.Polaczenie _polacz, int _id_firmy, int _prg_kod, int _id_rekordu, string _tabela)
        {
            InitializeComponent();
            polacz = _polacz;
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;
            tabela = _tabela;
            id_rekordu = _id_rekordu;
            zaladuj();

        }

        /// <summary>
        /// Loads the descriptions for id_rekordu in tabela, stores them in the list and binds the
        /// list to the grid, then selects the first row if there is one. Errors are shown in an
        /// Ostrzezenie dialog.
        /// </summary>
        void zaladuj()
        {
            try
            {
                int kolor = 0;
                polacz.otworz();

                wyegenrowaneOpisy = new List<GeniusWygenerowanyOpis>();

                // The inner join on language code, program code and firm leaves out descriptions
                // whose language is missing from the dictionary. Rows whose description is null or
                // empty are left out too. ID desc puts the highest IDs first.
                using (SqlCommand cmdwyszukaj = new SqlCommand(
                            @"select op.ID, op.ID_DEF, op.DATA_GENEROWANIA, op.WYGENEROWANY_OPIS, op.KOD_JEZYKA, j.NAZWA, convert(int,isnull(op.ILOSC_EPUNKTOW,0))
                            from WAPROERP_PELSANIA_Uslugi_Genius_WygenerowaneOpisy op
                            join WAPROERP_PELSANIA_Uslugi_SlownikJezykow j on j.KOD = op.KOD_JEZYKA and j.PRG_KOD = op.PRG_KOD and j.ID_FIRMY = op.ID_FIRMY
                            where op.ID_REKORDU = @ID_REKORDU and op.ID_FIRMY = @ID_FIRMY and op.PRG_KOD = @PRG_KOD
                            and upper(op.NAZWA_TABELI) = @NAZWA_TABELI and isnull(op.WYGENEROWANY_OPIS,'') <> ''
                            order by ID desc"
                            , polacz.cn))
                {
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@ID_REKORDU", id_rekordu));
                    // The table name is compared with the upper-cased NAZWA_TABELI column, and the
                    // parameter is passed exactly as the caller gave it.
                    cmdwyszukaj.Parameters.Add(new SqlParameter("@NAZWA_TABELI", tabela));
                    cmdwyszukaj.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader dr = cmdwyszukaj.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            GeniusWygenerowanyOpis p = new GeniusWygenerowanyOpis();
                            p.id = dr.GetInt32(0);
                            p.id_firmy = id_firmy;
                            p.prg_kod = prg_kod;
                            p.id_def = dr.GetInt32(1);
                            p.id_rekordu = id_rekordu;
                            p.nazwa_tabeli = tabela;
                            p.kod_jezyka = dr.GetString(4);
                            p.jezyk = dr.GetString(5);
                            // Readable as Int32 because the query turns a null ILOSC_EPUNKTOW into
                            // 0 and converts it to int.
                            p.epunkty = dr.GetInt32(6);
                            p.data_generowania = dr.GetDateTime(2);
                            p.wygenerowany_opis = dr.GetString(3);
                            // Alternates 0 and 1 from row to row, starting at 0, and is stored on
                            // each item.
                            p.kolor = kolor;
                            wyegenrowaneOpisy.Add(p);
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
                dgdefinicje.ItemsSource = wyegenrowaneOpisy;
                polacz.zamknij();
                // Edit and delete need a selected row, so they are disabled while the list is
                // empty.
                bzmien.IsEnabled = wyegenrowaneOpisy.Count > 0 ? true : false;
                busun.IsEnabled = wyegenrowaneOpisy.Count > 0 ? true : false;
                if (wyegenrowaneOpisy.Count > 0)
                {
                    // Selecting the first row raises SelectionChanged, which fills opis with that
                    // row's text.
                    dgdefinicje.SelectedIndex = 0;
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
        /// Saves the current text of opis as the selected row's description, by ID. No reload
        /// follows, so the selection and row order stay as they are.
        /// </summary>
        void zmien()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusWygenerowanyOpis rek = wyegenrowaneOpisy[dgdefinicje.SelectedIndex];
                    polacz.otworz();
                    using (SqlCommand cmdwyszukaj = new SqlCommand(
                                @"update WAPROERP_PELSANIA_Uslugi_Genius_WygenerowaneOpisy set WYGENEROWANY_OPIS = @WYGENEROWANY_OPIS where ID = @ID"
                                , polacz.cn))
                    {
                        cmdwyszukaj.Parameters.Add(new SqlParameter("@ID", rek.id));
                        cmdwyszukaj.Parameters.Add(new SqlParameter("@WYGENEROWANY_OPIS", opis.Text));
                        cmdwyszukaj.CommandType = System.Data.CommandType.Text;
                        cmdwyszukaj.ExecuteNonQuery();
                        // Keeps the in-memory item in step with the database, so selecting the row
                        // again shows the saved text rather than the old one.
                        rek.wygenerowany_opis = opis.Text;
                    }
                    polacz.zamknij();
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
        /// Deletes the selected description by ID after the Pytanie dialog returns tak, then
        /// reloads, which selects the first remaining row.
        /// </summary>
        void usun()
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusWygenerowanyOpis rek = wyegenrowaneOpisy[dgdefinicje.SelectedIndex];
                    Pytanie sp = new Pytanie("Czy na pewno chcesz usunąć opis?", polacz);
                    sp.ShowDialog();
                    if (sp.tak)
                    {
                        polacz.otworz();
                        using (SqlCommand cmdwyszukaj = new SqlCommand(
                                    @"delete from WAPROERP_PELSANIA_Uslugi_Genius_WygenerowaneOpisy where ID = @ID"
                                    , polacz.cn))
                        {
                            cmdwyszukaj.Parameters.Add(new SqlParameter("@ID", rek.id));
                            cmdwyszukaj.CommandType = System.Data.CommandType.Text;
                            cmdwyszukaj.ExecuteNonQuery();
                        }
                        zaladuj();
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

        /// <summary>
        /// F10 saves and Delete deletes, but only while descriptions exist. Escape closes the
        /// window.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10 && wyegenrowaneOpisy.Count > 0)
            {
                e.Handled = true;
                zmien();
            }
            // Delete is ignored while focus is inside the opis box, so the Delete key while
            // editing text does not remove the whole record.
            if (e.Key == Key.Delete && wyegenrowaneOpisy.Count > 0 && !opis.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                usun();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Shows the selected row's description in opis. Text typed there is kept only if it is
        /// saved before the selection changes.
        /// </summary>
        private void dgdefinicje_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (dgdefinicje.SelectedIndex > -1)
                {
                    GeniusWygenerowanyOpis rek = wyegenrowaneOpisy[dgdefinicje.SelectedIndex];
                    opis.Text = rek.wygenerowany_opis;
                }
            }
            catch (Exception e1)
            {
                Ostrzezenie ok = new Ostrzezenie(e1.Message, polacz);
                ok.ShowDialog();
            }
        }
    }
}
