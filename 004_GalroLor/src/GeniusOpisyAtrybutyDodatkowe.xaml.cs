/*
 * A dialog that shows and changes one text value of the additional attributes for a record of a
 * given table. The constructor stores its arguments and calls zaladuj, which shows the newest
 * stored value for that record, company, program code and table. zmien sends the edited text with
 * the same context to a stored procedure and closes the window on success. F10 and the change
 * button call zmien, while Escape and the close button close the window. Errors from loading or
 * saving appear in an Ostrzezenie dialog.
 */
using System;
using System.Windows;
using System.Windows.Input;
using RALSAVELBusinesslink;
using System.Data;
using System.Data.SqlClient;

namespace GalroLor
{
    public partial class GeniusOpisyAtrybutyDodatkowe : Window
    {
        Polaczenie polacz;
        int id_firmy;
        int prg_kod;
        string tabela;
        int id_rekordu;
        int id_sesji;
        int uzycie;
        bool dla_zaznaczonych;

        public GeniusOpisyAtrybutyDodatkowe(Polaczenie _polacz, int _id_firmy, int _prg_kod, int _id_rekordu, string _tabela, int _id_sesji, int _uzycie, bool _dla_zaznaczonych)
        {
            InitializeComponent();

            polacz = _polacz;
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;
            tabela = _tabela;
            id_rekordu = _id_rekordu;
            id_sesji = _id_sesji;
            uzycie = _uzycie;
            dla_zaznaczonych = _dla_zaznaczonych;

            zaladuj();
        }

        /// <summary>
        /// When several rows match, the one with the highest ID is shown; when none matches, the
        /// text box keeps its initial content. After an error the warning is shown and the
        /// constructor still completes.
        /// </summary>
        private void zaladuj()
        {
            try
            {
                polacz.otworz();
                #region Załadowanie opisu
                using (SqlCommand _cmd_select_opis = new SqlCommand(@"select top 1 op.WARTOSC from WAPROERP_PELSANIA_Uslugi_Genius_AtrybutyDodatkowe op  where op.ID_REKORDU = @ID_REKORDU and op.ID_FIRMY = @ID_FIRMY and op.PRG_KOD = @PRG_KOD and upper(op.NAZWA_TABELI) = @NAZWA_TABELI order by ID desc", polacz.cn))
                {
                    _cmd_select_opis.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_select_opis.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                    _cmd_select_opis.Parameters.Add(new SqlParameter("@ID_REKORDU", id_rekordu));
                    _cmd_select_opis.Parameters.Add(new SqlParameter("@NAZWA_TABELI", tabela));

                    _cmd_select_opis.CommandType = CommandType.Text;
                    using (SqlDataReader _datar_select_opis = _cmd_select_opis.ExecuteReader())
                    {
                        if (_datar_select_opis.Read())
                        {
                            opis.Text = _datar_select_opis.GetString(0);
                        }

                        _datar_select_opis.Close();
                    }
                }
                #endregion

                polacz.zamknij();
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }

        }
        private void bzamknij_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On failure the warning is shown and the window stays open, so the user can edit the text
        /// and try again.
        /// </summary>
        private void zmien()
        {
            try
            {
                polacz.otworz();
                using (SqlCommand _cmd_zmien = new SqlCommand(@"WAPROERP_PELSANIA_Uslugi_Proc_Genius_PrzypiszAtrybutyDodatkowe", polacz.cn))
                {
                    _cmd_zmien.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_zmien.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));
                    _cmd_zmien.Parameters.Add(new SqlParameter("@TABELA", tabela));
                    // When dla_zaznaczonych is set, 0 goes in place of the window's record id;
                    // id_sesji and uzycie are passed unchanged.
                    int _id_rekordu = dla_zaznaczonych == true ? 0 : id_rekordu;
                    _cmd_zmien.Parameters.Add(new SqlParameter("@ID_REKORDU", _id_rekordu));
                    _cmd_zmien.Parameters.Add(new SqlParameter("@ID_SESJI", id_sesji));
                    _cmd_zmien.Parameters.Add(new SqlParameter("@UZYCIE", uzycie));
                    _cmd_zmien.Parameters.Add(new SqlParameter("@WARTOSC", opis.Text));

                    _cmd_zmien.CommandType = CommandType.StoredProcedure;
                    _cmd_zmien.ExecuteNonQuery();
                }

                polacz.zamknij();

                this.Close();
            }
            catch (Exception ex)
            {
                Ostrzezenie ostrzezenie = new Ostrzezenie(ex.Message, polacz);
                ostrzezenie.ShowDialog();
            }

        }

        private void bzmien_Click(object sender, RoutedEventArgs e)
        {
            zmien();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F10)
            {
                // Marking the event handled stops it from routing further once the key has been
                // acted on.
                e.Handled = true;
                zmien();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
