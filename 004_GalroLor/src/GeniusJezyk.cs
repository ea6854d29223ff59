/*
 * Holds one entry of the language dictionary for a company and program code, and saves it. zapisz
 * opens the connection and rejects any code or name that already exists in the same company and
 * program, ignoring case and, on update, the entry itself. It then inserts a row and reads back
 * its key when id is 0, or otherwise changes the code and name, and closes the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALSAVELBusinesslink;

namespace GalroLor
{
    public class GeniusJezyk
    {
        #region SkładowePubliczne
        /// <summary>
        /// 0 marks an unsaved entry; zapisz replaces it with the generated key on insert.
        /// </summary>
        public int id { get; set; }
        public int id_firmy { get; private set; }
        public int prg_kod { get; private set; }
        public string kod { get; set; }
        public string nazwa { get; set; }
        public int kolor { get; set; }
        #endregion

        /// <summary>
        /// Company and program code can be set only here, because their setters are private.
        /// </summary>
        public GeniusJezyk(int _id_firmy, int _prg_kod)
        {
            id_firmy = _id_firmy;
            prg_kod = _prg_kod;
        }
        public void zapisz(Polaczenie _polacz)
        {

            #region Zapisanie języka

            _polacz.otworz();
            if (id == 0) // jeżeli dodawanie
            {
                #region Sprawdzenie czy taka wartość istnieje
                bool _istnieje = false;
                // The check matches on code or name, so a clash in either one is enough. With an
                // existing row PL/Polski, a new entry with code pl and any name is rejected.
                using (SqlCommand _cmd_select_assert = new SqlCommand(@"select 1 from WAPROERP_PELSANIA_Uslugi_SlownikJezykow where (upper(KOD) = upper(@KOD) or upper(NAZWA) = upper(@NAZWA)) and ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD", _polacz.cn))
                {
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@KOD", kod));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                    _cmd_select_assert.CommandType = CommandType.Text;
                    using (SqlDataReader _datar_select_assert = _cmd_select_assert.ExecuteReader())
                    {
                        if (_datar_select_assert.Read())
                        {
                            _istnieje = true;
                        }

                        _datar_select_assert.Close();
                    }
                }
                if (_istnieje)
                {
                    // Thrown before the insert, so nothing is written for a duplicate.
                    throw new Exception("Istnieje już język o podanym kodzie lub nazwie");
                }
                #endregion Sprawdzenie czy taka wartość istnieje

                // The batch ends by selecting SCOPE_IDENTITY converted to int, so that GetInt32
                // can read the new key.
                using (SqlCommand _cmd_insert = new SqlCommand("insert into WAPROERP_PELSANIA_Uslugi_SlownikJezykow(KOD, NAZWA, ID_FIRMY, PRG_KOD) values (@KOD, @NAZWA, @ID_FIRMY, @PRG_KOD)\r\n\t\t                         select convert(int,SCOPE_IDENTITY())", _polacz.cn))
                {
                    _cmd_insert.Parameters.Add(new SqlParameter("@KOD", kod));
                    _cmd_insert.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_insert.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_insert.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                    _cmd_insert.CommandType = CommandType.Text;
                    using (SqlDataReader _datar_insert = _cmd_insert.ExecuteReader())
                    {
                        if (_datar_insert.Read())
                        {
                            id = _datar_insert.GetInt32(0);
                        }

                        _datar_insert.Close();
                    }
                }
            }
            else // jeżeli update
            {
                #region Sprawdzenie czy taka wartość istnieje
                bool _istnieje = false;
                // The same check as for an insert, but ID <> @ID leaves out the entry being
                // edited, so saving it unchanged does not count as a duplicate.
                using (SqlCommand _cmd_select_assert = new SqlCommand(@"select 1 from WAPROERP_PELSANIA_Uslugi_SlownikJezykow where (upper(KOD) = upper(@KOD) or upper(NAZWA) = upper(@NAZWA)) and ID_FIRMY = @ID_FIRMY and PRG_KOD = @PRG_KOD and ID <> @ID", _polacz.cn))
                {
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@ID", id));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@KOD", kod));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_select_assert.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                    _cmd_select_assert.CommandType = CommandType.Text;
                    using (SqlDataReader _datar_select_assert = _cmd_select_assert.ExecuteReader())
                    {
                        if (_datar_select_assert.Read())
                        {
                            _istnieje = true;
                        }

                        _datar_select_assert.Close();
                    }
                }
                if (_istnieje)
                {
                    throw new Exception("Istnieje już język o podanym kodzie lub nazwie");
                }
                #endregion Sprawdzenie czy taka wartość istnieje

                // Only KOD and NAZWA change; company and program code stay as stored.
                using (SqlCommand _cmd_update = new SqlCommand(@"update WAPROERP_PELSANIA_Uslugi_SlownikJezykow set KOD = @KOD, NAZWA = @NAZWA where ID = @ID", _polacz.cn))
                {
                    _cmd_update.Parameters.Add(new SqlParameter("@ID", id));
                    _cmd_update.Parameters.Add(new SqlParameter("@KOD", kod));
                    _cmd_update.Parameters.Add(new SqlParameter("@NAZWA", nazwa));
                    _cmd_update.Parameters.Add(new SqlParameter("@ID_FIRMY", id_firmy));
                    _cmd_update.Parameters.Add(new SqlParameter("@PRG_KOD", prg_kod));

                    _cmd_update.CommandType = CommandType.Text;
                    _cmd_update.ExecuteNonQuery();

                    using (SqlDataReader _datar_update = _cmd_update.ExecuteReader())
                    {
                        if (_datar_update.Read())
                        {
                            id = _datar_update.GetInt32(0);
                        }

                        _datar_update.Close();
                    }
                }
            }
            #endregion

            _polacz.zamknij();
        }
    }
}
