/*
 * Holds one description definition row and its list of attribute rows, and moves them between
 * memory and the SQL Server tables through the Polaczenie connection. zaladuj fills
 * lista_atrybutow for the current id. zapisz writes the header, inserting when id is 0 and
 * updating otherwise, then replaces the attribute rows of that id and finally runs sprawdz, which
 * asks a stored procedure to check the definition. ustaw_domyslna switches the default flag within
 * the group that shares company, program code and table name. koloruj recomputes the alternating
 * kolor values that zaladuj also assigns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using RALSAVELBusinesslink;
using System.Linq;

namespace GalroLor
{
    /// <summary>
    /// An id of 0 marks a definition not yet stored. id_firmy, prg_kod, nazwa_tabeli and klucz are
    /// fixed by the constructor, written only by the insert in zapisz, and used by ustaw_domyslna
    /// to pick the group of definitions.
    /// </summary>
    public class GeniusDefinicjaOpisu
    {
        #region SkładowePubliczne
        public int id { get; set; }
        public int id_firmy { get;  private set; }
        public int prg_kod { get; private set; }
        public string nazwa { get; set; }
        public string kod_jezyka { get; set; }
        /// <summary>
        /// Not read or written by any method here; the JEZYK column is filled from kod_jezyka.
        /// </summary>
        public string jezyk { get; set; }
        public string opis { get; set; }
        /// <summary>
        /// Both counts are forced to 1 by zapisz on every save, whatever was set before.
        /// </summary>
        public int ilosc_sekcji { get; set; }
        public int ilosc_opisow { get; set; }
        public bool domyslna { get; set; }
        public string nazwa_tabeli { get;  private set; }
        public string klucz { get; private set; }
        public int kolor { get; set; }
        /// <summary>
        /// zaladuj replaces this with a new list, so a reference to the old list held elsewhere no
        /// longer reflects the definition.
        /// </summary>
        public List<GeniusDefinicjaOpisuAtrybut> lista_atrybutow { get; set; }
        #endregion

        #region Konstruktory
        public GeniusDefinicjaOpisu(int _id_firmy, int _prg_kod, string _nazwa_tabeli, string _klucz)
        {
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;
            // Starts empty so that koloruj and zapisz can iterate it before any zaladuj call.
            lista_atrybutow = new List<GeniusDefinicjaOpisuAtrybut>();
            nazwa_tabeli = _nazwa_tabeli;
            klucz = _klucz;
        }
        #endregion

        #region Funkcje publiczne
        /// <summary>
        /// Reads the attribute rows whose ID_DEF equals id into a fresh list, sorted by table, join
        /// condition, attribute and value. It never calls otworz, so _polacz.cn must already be
        /// open. Columns 1 to 5 are read with GetString, so a NULL in any of them makes the reader
        /// throw; the query turns NULL into 0 for the two flag columns.
        /// </summary>
        public void zaladuj(Polaczenie _polacz)
        {
            lista_atrybutow = new List<GeniusDefinicjaOpisuAtrybut>();
            // Alternates in query order, so three rows get kolor 0, 1 and 0.
            int _kolor = 0;

            using (SqlCommand _cmd_selectdefinicjaatrybut = new SqlCommand(@"select ID, ATRYBUT, NAZWA_TABELI, KLUCZ, POWIAZANIE_WARUNEK, WARTOSC, convert(bit,isnull(WIDOK_ZAAWANSOWANY,0)), convert(bit,isnull(WIDOK_SQL,0)) from WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicjeAtrybuty where ID_DEF = @ID_DEF order by NAZWA_TABELI, POWIAZANIE_WARUNEK, ATRYBUT, WARTOSC", _polacz.cn))
            {
                _cmd_selectdefinicjaatrybut.Parameters.Add(new SqlParameter("@ID_DEF", id));
                _cmd_selectdefinicjaatrybut.CommandType = CommandType.Text;
                using (SqlDataReader _datar_selectdefinicjaatrybut = _cmd_selectdefinicjaatrybut.ExecuteReader())
                {
                    //* tworzenie listy atrybutow i wartosci pochodzacych z bazy danych
                    while (_datar_selectdefinicjaatrybut.Read())
                    {
                        GeniusDefinicjaOpisuAtrybut _definicja_atrybutu = new GeniusDefinicjaOpisuAtrybut();
                        _definicja_atrybutu.id = _datar_selectdefinicjaatrybut.GetInt32(0);
                        _definicja_atrybutu.kolor = _kolor;
                        _definicja_atrybutu.atrybut = _datar_selectdefinicjaatrybut.GetString(1);
                        _definicja_atrybutu.nazwa_tabeli = _datar_selectdefinicjaatrybut.GetString(2);
                        _definicja_atrybutu.klucz = _datar_selectdefinicjaatrybut.GetString(3);
                        _definicja_atrybutu.powiazanie_warunek = _datar_selectdefinicjaatrybut.GetString(4);
                        _definicja_atrybutu.wartosc = _datar_selectdefinicjaatrybut.GetString(5);
                        // Column 6 is WIDOK_ZAAWANSOWANY and column 7 is WIDOK_SQL, matching the
                        // order of the select list.
                        _definicja_atrybutu.zawansowany = _datar_selectdefinicjaatrybut.GetBoolean(6);
                        _definicja_atrybutu.widok = _datar_selectdefinicjaatrybut.GetBoolean(7);
                        lista_atrybutow.Add(_definicja_atrybutu);
                        if (_kolor == 0)
                        {
                            _kolor = 1;
                        }
                        else
                        {
                            _kolor = 0;
                        }
                    }

                    _datar_selectdefinicjaatrybut.Close();
                }
            }
        }
        /// <summary>
        /// The header has to be saved first, because a new definition gets the id used as ID_DEF
        /// only from the insert. If sprawdz throws, the exception reaches the caller after the
        /// attribute rows have already been committed.
        /// </summary>
        public void zapisz(Polaczenie _polacz)
        {

            #region Zapisanie głowy definicji

            string query = "";
            _polacz.otworz();
            // The insert batch ends with SCOPE_IDENTITY, so the generated key comes back through a
            // reader.
            if (id == 0)
            {
                query = "insert into WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje(NAZWA, JEZYK, OPIS, ILOSC_SEKCJI, ILOSC_OPISOW, DOMYSLNA, NAZWA_TABELI, KLUCZ, ID_FIRMY, PRG_KOD) values (@NAZWA, @JEZYK, @OPIS, @ILOSC_SEKCJI, @ILOSC_OPISOW, @DOMYSLNA, @NAZWA_TABELI, @KLUCZ, @ID_FIRMY, @PRG_KOD)" +
                    "\r\n\t\t                         select convert(int,SCOPE_IDENTITY())";
                using (SqlCommand _cmd_insert = new SqlCommand(query, _polacz.cn))
                {
                    ilosc_opisow = 1;
                    ilosc_sekcji = 1;

                    _cmd_insert.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_insert.Parameters.Add(new SqlParameter("@JEZYK", kod_jezyka));
                    _cmd_insert.Parameters.Add(new SqlParameter("@OPIS", opis));
                    _cmd_insert.Parameters.Add(new SqlParameter("@ILOSC_SEKCJI", ilosc_sekcji));
                    _cmd_insert.Parameters.Add(new SqlParameter("@ILOSC_OPISOW", ilosc_opisow));
                    _cmd_insert.Parameters.Add(new SqlParameter("@DOMYSLNA", domyslna));
                    _cmd_insert.Parameters.Add(new SqlParameter("@NAZWA_TABELI", nazwa_tabeli));
                    _cmd_insert.Parameters.Add(new SqlParameter("@KLUCZ", klucz));
                    _cmd_insert.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_insert.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                    _cmd_insert.CommandType = CommandType.Text;
                    using (SqlDataReader _datar_insert = _cmd_insert.ExecuteReader())
                    {
                        if (_datar_insert.Read())
                        {
                            // Sets id so that the attribute rows below are stored under the new
                            // key.
                            id = _datar_insert.GetInt32(0);
                        }

                        _datar_insert.Close();
                    }
                }
            }
            else
            {
                // Only the name, language code, description and default flag change; ILOSC_SEKCJI,
                // ILOSC_OPISOW, NAZWA_TABELI, KLUCZ, ID_FIRMY and PRG_KOD stay as stored.
                query = "update WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje set NAZWA = @NAZWA, JEZYK = @JEZYK, OPIS = @OPIS, DOMYSLNA = @DOMYSLNA where ID = @ID";
                using (SqlCommand _cmd_update = new SqlCommand(query, _polacz.cn))
                {
                    // These assignments change memory only; the update statement does not send
                    // them.
                    ilosc_opisow = 1;
                    ilosc_sekcji = 1;

                    _cmd_update.Parameters.Add(new SqlParameter("@ID", id));
                    _cmd_update.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_update.Parameters.Add(new SqlParameter("@JEZYK", kod_jezyka));
                    _cmd_update.Parameters.Add(new SqlParameter("@OPIS", opis));
                    _cmd_update.Parameters.Add(new SqlParameter("@DOMYSLNA", domyslna));

                    _cmd_update.CommandType = CommandType.Text;
                    _cmd_update.ExecuteNonQuery();
                }
            }

            #endregion

            #region Zapisanie listy atrybutów

            // The attributes are saved by deleting them all and then inserting the list again.
            // These statements run in one transaction, so a failure part-way leaves the old rows
            // in place.
            using (SqlTransaction _transakcja = _polacz.cn.BeginTransaction())
            {
                query = "delete from WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicjeAtrybuty where ID_DEF = @ID";
                using (SqlCommand _cmd_delete = new SqlCommand(query, _polacz.cn, _transakcja))
                {
                    _cmd_delete.Parameters.Add(new SqlParameter("@ID", id));

                    _cmd_delete.CommandType = CommandType.Text;
                    _cmd_delete.ExecuteNonQuery();
                }


                // Zapisuje poszczególną wartość na liscie                 
                lista_atrybutow.ForEach(_definicjaAtryButu =>
                {
                    // Each attribute is inserted with the header id. Its own id and kolor are not
                    // sent, so the in-memory ids do not match the new rows until zaladuj reloads
                    // them.
                    query = "insert into WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicjeAtrybuty(ID_DEF, ATRYBUT, NAZWA_TABELI, KLUCZ, POWIAZANIE_WARUNEK, WARTOSC, WIDOK_ZAAWANSOWANY, WIDOK_SQL) values (@ID_DEF, @ATRYBUT, @NAZWA_TABELI, @KLUCZ, @POWIAZANIE_WARUNEK, @WARTOSC, @WIDOK_ZAAWANSOWANY, @WIDOK_SQL)";
                    using (SqlCommand _cmd_insert = new SqlCommand(query, _polacz.cn, _transakcja))
                    {
                        _cmd_insert.Parameters.Add(new SqlParameter("@ID_DEF", id));
                        _cmd_insert.Parameters.Add(new SqlParameter("@ATRYBUT", _definicjaAtryButu.atrybut));
                        _cmd_insert.Parameters.Add(new SqlParameter("@NAZWA_TABELI", _definicjaAtryButu.nazwa_tabeli));
                        _cmd_insert.Parameters.Add(new SqlParameter("@KLUCZ", _definicjaAtryButu.klucz));
                        _cmd_insert.Parameters.Add(new SqlParameter("@POWIAZANIE_WARUNEK", _definicjaAtryButu.powiazanie_warunek));
                        _cmd_insert.Parameters.Add(new SqlParameter("@WARTOSC", _definicjaAtryButu.wartosc));
                        _cmd_insert.Parameters.Add(new SqlParameter("@WIDOK_ZAAWANSOWANY", _definicjaAtryButu.zawansowany));
                        _cmd_insert.Parameters.Add(new SqlParameter("@WIDOK_SQL", _definicjaAtryButu.widok));

                        _cmd_insert.CommandType = CommandType.Text;
                        _cmd_insert.ExecuteNonQuery();
                    }
                }
                );

                // The commit runs only after every insert has succeeded, and the check below then
                // sees the committed rows.
                _transakcja.Commit();
            }

            #endregion Zapisanie listy atrybutów

            #region Sprawdzenie poprawności definicji zapytania pytania

            sprawdz(_polacz);

            #endregion Sprawdzenie poprawności definicji zapytania pytania

            _polacz.zamknij();
        }
        /// <summary>
        /// Gives the same 0/1 pattern that zaladuj assigns, over the list as it stands now. Four
        /// items get 0, 1, 0 and 1.
        /// </summary>
        public void koloruj()
        {
            int _kolor = 0;
            lista_atrybutow.ForEach(x =>
            {
                x.kolor = _kolor;
                if (_kolor == 0)
                {
                    _kolor = 1;
                }
                else
                {
                    _kolor = 0;
                }

            });
        }
        /// <summary>
        /// Clears DOMYSLNA on every definition that shares this prg_kod, id_firmy and nazwa_tabeli,
        /// then flips this object's flag and writes it to its own row. Called on the current
        /// default, it leaves the group with no default. Called on any other definition, it makes
        /// that one the only default.
        /// </summary>
        public void ustaw_domyslna(Polaczenie _polacz)
        {
            _polacz.otworz();

            #region Zdejmuje domyślność
            using (SqlCommand _cmd_zdejmij_domyslna = new SqlCommand(@"update WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje set DOMYSLNA = 0 where PRG_KOD = @PRG_KOD and ID_FIRMY = @ID_FIRMY and NAZWA_TABELI = @NAZWA_TABELI", _polacz.cn))
            {
                _cmd_zdejmij_domyslna.Parameters.Add(new SqlParameter("@NAZWA_TABELI", nazwa_tabeli));
                _cmd_zdejmij_domyslna.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                _cmd_zdejmij_domyslna.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                _cmd_zdejmij_domyslna.CommandType = CommandType.Text;
                _cmd_zdejmij_domyslna.ExecuteNonQuery();
            }

            #endregion Zdejmuje domyślność

            #region Ustawenie domyślności na definicji
            // The toggle works from the in-memory value, so that value must match the stored flag
            // for the result above to hold.
            if (domyslna)
            {
                domyslna = false;
            }
            else
            {
                domyslna = true;
            }

            // This runs after the group reset, so the reset cannot overwrite this row's new value.
            using (SqlCommand _cmd_ustaw_domyslna = new SqlCommand(@"update WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje set DOMYSLNA = @DOMYSLNA where ID = @ID", _polacz.cn))
            {
                _cmd_ustaw_domyslna.Parameters.Add(new SqlParameter("@ID", id));
                _cmd_ustaw_domyslna.Parameters.Add(new SqlParameter("@DOMYSLNA", domyslna));

                _cmd_ustaw_domyslna.CommandType = CommandType.Text;
                _cmd_ustaw_domyslna.ExecuteNonQuery();
            }
            #endregion

            _polacz.zamknij();
        }
        #endregion

        #region Funkcje prywatne

        /// <summary>
        /// One attribute row of the definition. kolor lives only in memory; zawansowany maps to
        /// WIDOK_ZAAWANSOWANY and widok maps to WIDOK_SQL.
        /// </summary>
        public class GeniusDefinicjaOpisuAtrybut
        {
            public int id { get; set; }
            public string atrybut  { get; set; }
            public string nazwa_tabeli { get; set; }
            public string klucz { get; set; }
            public string powiazanie_warunek { get; set; }
            public string wartosc { get; set; }
            public int kolor { get; set; }
            public bool zawansowany { get; set; }
            public bool widok { get; set; }
        }

        private void sprawdz(Polaczenie _polacz)
        {
            try
            {
                try
                {
                    using (SqlCommand _cmd_sprawdz = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_Genius_GenerujOpisySpr", _polacz.cn))
                    {
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@ID_DEF", id));
                        int _sprawdzz = 1;
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@SPR", _sprawdzz));
                        // A size of -1 makes the output parameter varchar(max), so a long
                        // generated query is not cut short.
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@SQL", SqlDbType.VarChar, -1)).Direction = ParameterDirection.Output;

                        _cmd_sprawdz.CommandType = CommandType.StoredProcedure;
                        _cmd_sprawdz.ExecuteNonQuery();
                    }
                }
                catch (Exception _ex_sprawdz)
                {
                    using (SqlCommand _cmd_sprawdz = new SqlCommand("WAPROERP_PELSANIA_Uslugi_Proc_Genius_GenerujOpisySpr", _polacz.cn))
                    {
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@ID_DEF", id));
                        int _sprawdzz = 0;
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@SPR", _sprawdzz));
                        _cmd_sprawdz.Parameters.Add(new SqlParameter("@SQL", SqlDbType.VarChar, -1)).Direction = ParameterDirection.Output;

                        _cmd_sprawdz.CommandType = CommandType.StoredProcedure;
                        _cmd_sprawdz.ExecuteNonQuery();
                        // Read after ExecuteNonQuery, because output parameter values are filled
                        // only once the command has run.
                        string _zapytanie = _cmd_sprawdz.Parameters["@SQL"].Value.ToString();

                        throw new Exception("Zapytanie: " + _zapytanie + " zwróciło błąd: " + _ex_sprawdz.Message);
                    }
                }
            }
            catch (Exception _ex)
            {
                throw new Exception("Definicja atrybutów jest błędna. Sprawdź warunki połączenia z tabelą. " + Environment.NewLine + _ex.Message);
            }
        }

        #endregion Funkcje prywatne
    }
}
