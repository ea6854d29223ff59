/*
 * Builds SQL Server connection strings from shared static credentials and uses them for short
 * ADO.NET queries and stored-procedure calls against the WAPRO_UPDATE catalog, master and
 * individual named databases. The credentials come either from inicjuj directly or from
 * inicjuj_usluga, which asks a native library for a connection string and parses login, password
 * and flags out of it. One of the two must run before any SQL-authentication call, because every
 * connection string here reads those fields. pobierz_baze and dc keep dbDATABASE_GUIDS records,
 * read through an XPO session, in step with each database's own WAPRODB_ID and with the list from
 * sys.databases. weryfikuj_synchronizacje chains reads and writes across a named database and the
 * update catalog.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;
using System.Runtime.InteropServices;
using System.Text;
using System.Management;
using System.Runtime.ExceptionServices;
using System.Security;
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase
{
    public class Data
    {
        /// <summary>
        /// Native entry point. The StringBuilder arguments are text buffers the native side reads
        /// and writes, so callers must give them capacity up front; inicjuj_usluga passes 2048 for
        /// each.
        /// </summary>
        [DllImport("waproadmin.dll")]
        static extern void GetWaproDBaseConnStrServiceApp(int OwnerWindow, int IDProduktu, StringBuilder Server, StringBuilder DataBase, int LoginType, StringBuilder ConnectorString);

        /// <summary>
        /// Shared by every instance and thread, and read by every SQL-authentication connection
        /// string built here. Set only by inicjuj or inicjuj_usluga.
        /// </summary>
        public static string login { get; private set; }
        /// <summary>
        /// Goes into connection strings as typed; paired with login.
        /// </summary>
        public static string password { get; private set; }
        /// <summary>
        /// When true, each built connection string gets ";Encrypt = yes". inicjuj_usluga can only
        /// raise this to true; only inicjuj can set it back to false.
        /// </summary>
        public static bool encrypt { get; private set; }
        /// <summary>
        /// When true, ";TrustServerCertificate = yes" is appended, in the same way as encrypt.
        /// </summary>
        public static bool trustCert { get; private set; }
        /// <summary>
        /// Created once in the constructor over the WAPRO_UPDATE catalog, with persistent types
        /// taken from the assembly that holds dbJOBS.
        /// </summary>
        public PELSANIA.RALSAVEL.Administrator.WaproXPDatabase MainDB { get; private set; }

        /// <summary>
        /// Serializes calls into the native library, so concurrent inicjuj_usluga calls never enter
        /// it at the same time.
        /// </summary>
        private static readonly object _dllLock = new object();

        /// <summary>
        /// Unless _niesprawdzaj is true, sprawdzbaze.sprawdz runs before MainDB is built, so an
        /// exception from it leaves no MainDB. Any failure is written to the event log and then
        /// rethrown unchanged, so the caller still sees the original exception and stack.
        /// </summary>
        public Data(string _serwer,bool _uwierzytelnianieWind, bool _niesprawdzaj = false)
        {
            try
            {
                if (!_niesprawdzaj) sprawdzbaze.sprawdz(_serwer, _uwierzytelnianieWind);
                // zwrozconn reads the static credentials, so with SQL authentication inicjuj or
                // inicjuj_usluga must already have run.
                MainDB = new PELSANIA.RALSAVEL.Administrator.WaproXPDatabase(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind), new System.Reflection.Assembly[] { typeof(dbJOBS).Assembly });
            }
            catch (Exception ex)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog(ex.Message, System.Diagnostics.EventLogEntryType.Error);
                throw;
            }
        }
        /// <summary>
        /// Replaces all four shared values in one call, including setting the flags back to false,
        /// which inicjuj_usluga never does.
        /// </summary>
        public static void inicjuj(string _login, string _password, bool _encrypt, bool _trustCert)
        {
            login = _login;
            password = _password;
            encrypt = _encrypt;
            trustCert = _trustCert;
        }

        /// <summary>
        /// On .NET Framework these two attributes are what let the AccessViolationException catch
        /// below run; without them a corrupted-state exception from the native call would pass it
        /// by and end the process.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public static void inicjuj_usluga(string _serwer)
        {
            // server and database are filled in as input for the native call; connectorString
            // starts empty and receives its output.
            StringBuilder server = new StringBuilder(2048);
            server.Append(_serwer);

            StringBuilder database = new StringBuilder(2048);
            database.Append("WAPRO_UPDATE");

            StringBuilder connectorString = new StringBuilder(2048);

            lock (_dllLock)
            {
                try
                {
                    // The native call writes the full connection string into connectorString.
                    GetWaproDBaseConnStrServiceApp(0, 1, server, database, 0, connectorString);
                }
                catch (SEHException ex)
                {
                    // Each native failure is wrapped in a plain Exception whose InnerException
                    // keeps the original.
                    throw new Exception("Biblioteka waproadmin.dll zgłosiła błąd SEH: " + ex.Message, ex);
                }
                catch (AccessViolationException ex)
                {
                    throw new Exception("Biblioteka waproadmin.dll zgłosiła naruszenie dostępu: " + ex.Message, ex);
                }
            }

            string conn = connectorString.ToString();
            if (string.IsNullOrEmpty(conn))
                throw new Exception("Pusty connection string");

            // Parsing expects "login,password;" right after the first "WAPRO_UPDATE" plus one
            // separator. Example: for "...WAPRO_UPDATE,usr,pwd;Encrypt=yes" the 13-character skip
            // lands on "u", login becomes "usr" and password becomes "pwd".
            int startIndex = conn.IndexOf("WAPRO_UPDATE");
            if (startIndex == -1)
                throw new Exception("Nieprawidłowy connection string");

            // Skips the name and exactly one following character, which is never checked to be a
            // comma.
            startIndex += "WAPRO_UPDATE,".Length;

            // login
            int endIndex = conn.IndexOf(",", startIndex);
            // Login runs up to the next comma. If none follows, IndexOf gives -1 and Substring
            // throws ArgumentOutOfRangeException.
            login = conn.Substring(startIndex, endIndex - startIndex);

            // password
            startIndex = endIndex + 1;  // po przecinku
            // Password runs from just after that comma to the next semicolon, so it cannot contain
            // ';' and the login cannot contain ','.
            endIndex = conn.IndexOf(";", startIndex);
            password = conn.Substring(startIndex, endIndex - startIndex);

            // encrypt
            if (conn.ToUpper().Contains("ENCRYPT = YES") || conn.ToUpper().Contains("ENCRYPT=YES"))
            {
                // The text is uppercased first, so "Encrypt=yes" and "ENCRYPT = YES" both match,
                // but other spacing around '=' does not. A miss leaves the earlier value in place
                // instead of clearing it.
                encrypt = true;
            }

            // trustCert
            if (conn.ToUpper().Contains("TRUSTSERVERCERTIFICATE = YES") || conn.ToUpper().Contains("TRUSTSERVERCERTIFICATE=YES"))
            {
                // Matched the same way as Encrypt, with the same two spacing forms.
                trustCert = true;
            }

            // A login without a password is rejected. When login and password are both empty the
            // method still succeeds.
            if (string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(login))
                throw new Exception("Nieprawidłowy connection string - brak hasła: " + conn);
        }
        /// <summary>
        /// Connection string for catalog _baza. The SQL-authentication branch adds the static login
        /// and password, and the Windows branch leaves them out. Timeout=0 is a connect timeout of
        /// zero, which SqlClient treats as waiting without limit. All values are concatenated as
        /// given.
        /// </summary>
        public static string zwrozconn(string _baza, string _serwer, bool _uwierzytelnianieWind)
        {
            string conn = "";
            if (_uwierzytelnianieWind == false)
                conn = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=" + _baza + ";App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=0;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                conn = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=" + _baza + ";App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=0" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            return conn;
        }
        /// <summary>
        /// Connects to master with a 10-second connect timeout and returns true if sys.databases
        /// has a row with that name. The name is sent as a parameter, so the match follows the
        /// server's collation.
        /// </summary>
        public static bool czyBazaIstnieje(string _serwer, bool _uwierzytelnianieWind, string _baza)
        {
            bool istnieje = false;
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            using (SqlConnection conn = new SqlConnection(connstr))
            {
                string sql = "select 1 from sys.databases where name = @baza";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.Add(new SqlParameter("@baza", _baza));
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read()) istnieje = true;
                        dr.Close();
                    }
                }
                conn.Close();
                // ClearPool drops the pooled physical connections for this connection string, so
                // the next Open with the same string makes a new one. The same step closes most
                // methods here.
                SqlConnection.ClearPool(conn);
            }
            return istnieje;
        }
        /// <summary>
        /// Codes from 10 to 99 are scaled by ten before the lookup; for example 12 becomes 120,
        /// while 5 and 100 pass through unchanged. Returns an empty string when no WAPRODBSTATE row
        /// matches.
        /// </summary>
        public static string wersja_bazy(string _serwer, bool _uwierzytelnianieWind, string _baza, int _prg_kod)
        {
            if (_prg_kod > 9 && _prg_kod < 100) _prg_kod *= 10;

            string wersja = "";
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=" + _baza + ";App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=" + _baza + ";App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            using (SqlConnection conn = new SqlConnection(connstr))
            {
                string sql = "select top 1 PRGWER from WAPRODBSTATE where PRGKOD = @PRGKOD";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.Add(new SqlParameter("@PRGKOD", _prg_kod));
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read()) wersja = dr[0].ToString();
                        dr.Close();
                    }
                }
                conn.Close();
                SqlConnection.ClearPool(conn);
            }
            return wersja;
        }
        public static string nazwa_serwera(string _serwer, bool _uwierzytelnianieWind)
        {
            string serwer = "";
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            using (SqlConnection conn = new SqlConnection(connstr))
            {
                string sql = "select @@SERVERNAME";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read()) serwer = dr[0].ToString();
                        dr.Close();
                    }
                }
                conn.Close();
                SqlConnection.ClearPool(conn);
            }
            if (serwer.IndexOf("\\") > 0) serwer = serwer.Substring(0, serwer.IndexOf("\\"));
            return serwer;
        }
        /// <summary>
        /// Inserts one WAPROERP_US_CONFIG row with running_thread_max_date set to the server's
        /// GETDATE(), but only when the table has no rows; existing rows are left alone.
        /// </summary>
        public static void inicjujConfig(string _serwer, bool _uwierzytelnianieWind)
        {
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            using (SqlConnection conn = new SqlConnection(connstr))
            {
                string sql = "if not exists(select 1 from WAPROERP_US_CONFIG)\r\n" +
                                    "                                    insert into WAPROERP_US_CONFIG(running_thread_max_date) values(GETDATE())";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
                SqlConnection.ClearPool(conn);
            }
        }

        /// <summary>
        /// Removes jobs whose database is gone. It reads jobs linked to a database GUID that are
        /// not running and whose category_id is above 3, checks each job's database name against
        /// the server's current databases, and runs WAPROERP_US_USUN_CZYNNOSCI for every job with
        /// no match. Returns true once at least one of those calls has completed.
        /// </summary>
        public static bool UsunZadaniaBazy(string _serwer, bool _uwierzytelnianieWind)
        {
            bool usunieto = false;
            List<ZadanieWeryfikacja> lzadania = new List<ZadanieWeryfikacja>();

            using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
            {
                // isnull(d.database_id,0) keeps GetInt32 from meeting NULL, and the join plus the
                // "is not null" filter guarantee a GUID for GetGuid.
                string sql = "select j.job_id, d.database_name, j.job_name, isnull(d.database_id,0), d.database_guid from WAPROERP_US_JOBS j join WAPROERP_US_DATABASE_GUIDS d on d.database_guid = j.database_guid where j.database_guid is not null and isnull(j.running,0) = 0 and j.category_id > 3";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            lzadania.Add(new ZadanieWeryfikacja()
                            {
                                id = dr.GetInt32(0),
                                baza = dr.GetString(1),
                                nazwa = dr.GetString(2),
                                database_id = dr.GetInt32(3),
                                database_guid = dr.GetGuid(4)
                            });
                        dr.Close();
                    }
                }
                conn.Close();
            }

            // The server's database list is read once, after the job query, and every job is
            // checked against that one snapshot.
            List<BazaNaSerwerze> listabaz = zwrocListeBaz(_serwer, _uwierzytelnianieWind);

            lzadania.ForEach(z =>
            {
                z.usun = false;
                // Names are compared after ToUpper, so "Firma" on the server keeps a job recorded
                // for "FIRMA".
                if (listabaz.Find(en => en.nazwa.ToUpper() == z.baza.ToUpper()) == null) z.usun = true;

                if (z.usun == true)
                {
                    // Each deletion opens its own connection to the update catalog.
                    using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                    {
                        conn.Open();
                        using (SqlCommand cmd = new SqlCommand("WAPROERP_US_USUN_CZYNNOSCI", conn))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Parameters.Add(new SqlParameter("@ID_ZADANIA", z.id)).Direction = System.Data.ParameterDirection.Input;
                            cmd.ExecuteNonQuery();
                            // Set only after ExecuteNonQuery returns. An exception from the
                            // procedure leaves ForEach, skips the remaining jobs and propagates to
                            // the caller.
                            usunieto = true;
                        }
                        conn.Close();
                    }
                }
            });
            return usunieto;
        }
        /// <summary>
        /// Checks that _baza exists on the server and reads its WAPRODB_ID. Every dbDATABASE_GUIDS
        /// record that has the same name but a different GUID then gets "BG" appended to its name,
        /// all within one transaction. Example: records "ABC"/old-GUID and "ABC"/current-GUID leave
        /// "ABCBG" and "ABC".
        /// </summary>
        public static void dc(string _serwer, bool _uwierzytelnianieWind, string _baza, DevExpress.Xpo.Session _sesja)
        {
            if (zwrocListeBaz(_serwer, _uwierzytelnianieWind).Find(en => en.nazwa.ToUpper() == _baza.ToUpper()) == null)
                throw new Exception("Nie znaleziono bazy " + _baza + " na serwerze " + _serwer);

            string sql = "select top 1 WAPRODB_ID from waprodb";
            Guid guidbazy = Guid.Empty;
            using (SqlConnection conn = new SqlConnection(zwrozconn(_baza, _serwer, _uwierzytelnianieWind)))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    conn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // The value is parsed from its text form, so a non-GUID value throws
                        // FormatException. With no row, guidbazy stays Empty and the check below
                        // throws.
                        if (dr.Read()) guidbazy = Guid.Parse(dr[0].ToString());
                    }
                }
            }

            if (guidbazy == Guid.Empty) throw new Exception("Nie znaleziono informacji o bazie " + _baza + " w tabeli  WAPRODB");

            XPCollection<dbDATABASE_GUIDS> lista = new XPCollection<dbDATABASE_GUIDS>(_sesja);
            // Reload followed by Load makes the collection fetch its rows from the session's data
            // store now, so the filter below sees current records.
            lista.Reload();
            lista.Load();

            List<dbDATABASE_GUIDS> zmiana_nazwy = lista.ToList().FindAll(en => en.database_name.ToUpper() == _baza.ToUpper() && en.database_guid != guidbazy);
            lista.Session.BeginTransaction();
            zmiana_nazwy.ForEach(en =>
            {
                // A record already renamed to "ABCBG" no longer equals "ABC", so running this
                // again does not append "BG" a second time.
                en.database_name += "BG";
                en.Save();
            });
            lista.Session.CommitTransaction();
        }
        /// <summary>
        /// Lists every database on the server from master, dropping rows with an empty name.
        /// Several methods here use the result for case-insensitive existence checks.
        /// </summary>
        public static List<BazaNaSerwerze> zwrocListeBaz(string _serwer, bool _uwierzytelnianieWind)
        {
            List<BazaNaSerwerze> baza = new List<BazaNaSerwerze>();
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + login + ";Password=" + password + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=master;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            using (SqlConnection conn = new SqlConnection(connstr))
            {
                string sql = "select name, database_id from sys.databases";
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            BazaNaSerwerze bn = new BazaNaSerwerze();
                            bn.nazwa = dr.GetString(0);
                            bn.id = dr.GetInt32(1);
                            if(!string.IsNullOrEmpty(bn.nazwa)) baza.Add(bn);
                        }
                        dr.Close();
                    }
                }
                conn.Close();
                SqlConnection.ClearPool(conn);
            }
            return baza;
        }
        /// <summary>
        /// Checks that the given user and password can open a connection to WAPRO_UPDATE. The
        /// connection string takes uzytkownik and haslo instead of the static credentials, but
        /// still uses the static encrypt flags. With Windows authentication both arguments are
        /// ignored. A failure in the preceding sprawdzbaze.sprawdz call is only logged, while a
        /// failed Open propagates to the caller.
        /// </summary>
        public static void zaloguj(string _serwer, bool _uwierzytelnianieWind, string uzytkownik, string haslo)
        {
            try
            {
                sprawdzbaze.sprawdz(_serwer, _uwierzytelnianieWind);
            }
            catch (Exception ex)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog(ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            string connstr = "";
            if (_uwierzytelnianieWind == false)
                connstr = "Data Source=" + _serwer + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10;USER ID=" + uzytkownik + ";Password=" + haslo + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");
            else
                connstr = "Data Source=" + _serwer + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=10" + (encrypt ? ";Encrypt = yes" : "") + (trustCert ? ";TrustServerCertificate = yes" : "");

            try
            {
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    // Only the Open matters; leaving the using block closes the connection at
                    // once.
                    conn.Open();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the dbDATABASE_GUIDS record for _baza, or null when _baza is empty. It throws if
        /// the database is not on the server. With _nowa, the database first gets a fresh
        /// WAPRODB_ID. It then tries, in order: a record matching both name and GUID, a record
        /// matching the GUID only, a record matching the name only, and finally a new record.
        /// </summary>
        public static dbDATABASE_GUIDS pobierz_baze(string _baza, DevExpress.Xpo.Session _sesja, string _serwer, bool _uwierzytelnianieWind, bool _nowa = false)
        {
            if (string.IsNullOrEmpty(_baza)) return null;

            List<BazaNaSerwerze> baza = zwrocListeBaz(_serwer, _uwierzytelnianieWind);
            if (baza.Find(en => en.nazwa.ToUpper() == _baza.ToUpper()) == null)
                throw new Exception("Nie znaleziono bazy " + _baza + " na serwerze " + _serwer);

            try
            {
                // A failure here is logged and the lookup goes on.
                sprawdzbaze.sprawdz(_serwer, _uwierzytelnianieWind);
            }
            catch (Exception ex)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog(ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            string sql = "";
            Guid guidbazy = Guid.Empty;
            // Marks that this method began the transaction, so the catch block rolls back only a
            // transaction it owns.
            bool rozpoczetoTransakcje = false;

            try
            {
                if (_nowa == true)
                {
                    using (SqlConnection conn = new SqlConnection(zwrozconn(_baza, _serwer, _uwierzytelnianieWind)))
                    {
                        // The update has no WHERE clause, so every WAPRODB row gets its own new
                        // GUID. The old record then no longer matches by GUID, and the name-only
                        // branch below moves it to the new GUID.
                        sql = "update WAPRODB set WAPRODB_ID = NEWID()";
                        using (SqlCommand cmd = new SqlCommand(sql, conn))
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            conn.Open();
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }

                sql = "select top 1 WAPRODB_ID from waprodb";
                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza, _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        conn.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read()) guidbazy = Guid.Parse(dr[0].ToString());
                        }
                    }
                }

                if (guidbazy == Guid.Empty) throw new Exception("Nie znaleziono informacji o bazie " + _baza + " w tabeli  WAPRODB");

                XPCollection<dbDATABASE_GUIDS> lista = new XPCollection<dbDATABASE_GUIDS>(_sesja);
                lista.Reload();
                lista.Load();

                // Matched through pobierz_nazwe_bazy, while the later branches compare
                // database_name directly.
                if (lista.ToList().FindIndex(en => en.pobierz_nazwe_bazy().ToUpper() == _baza.ToUpper() && en.database_guid == guidbazy) != -1)
                    return lista.ToList().Find(en => en.pobierz_nazwe_bazy().ToUpper() == _baza.ToUpper() && en.database_guid == guidbazy);
                else
                {
                    lista.Session.BeginTransaction();
                    rozpoczetoTransakcje = true;
                    // Same GUID under another name, for example a database now opened under a new
                    // name.
                    dbDATABASE_GUIDS kod = lista.ToList().Find(en => en.database_guid == guidbazy);
                    if (kod != null)
                    {
                        // The record takes the new name only when its old name is no longer on the
                        // server. If the old database still exists, the record keeps its old name
                        // and is returned as it is.
                        if (baza.Find(en => en.nazwa.ToUpper() == kod.database_name.ToUpper()) == null)
                        {
                            kod.database_name = _baza;
                            lista.Session.CommitTransaction();
                            kod.Save();
                        }
                        else lista.Session.CommitTransaction();
                        return kod;
                    }
                    else
                    {
                        kod = null;
                        kod = lista.ToList().Find(en => en.database_name.ToUpper() == _baza.ToUpper());
                        if (kod != null)
                        {
                            // Same name with a different GUID: the record takes over the GUID just
                            // read from the database.
                            kod.database_guid = guidbazy;
                            lista.Session.CommitTransaction();
                            kod.Save();
                            return kod;
                        }
                    }
                }

                // Reached only when neither the GUID nor the name matched. The transaction begun
                // before the GUID lookup is still open here and is committed once the new record
                // is added to the collection.
                dbDATABASE_GUIDS dg = new dbDATABASE_GUIDS(_sesja);
                dg.database_guid = guidbazy;
                dg.database_name = _baza;
                lista.Add(dg);
                lista.Session.CommitTransaction();
                return dg;
            }
            catch
            {
                // Rolls back only when this method began the transaction and the session is still
                // in it, then rethrows.
                if (rozpoczetoTransakcje && _sesja.InTransaction) _sesja.RollbackTransaction();
                throw;
            }
        }
        /// <summary>
        /// Calls ZD_sp_Dodaj_Parametr in database _baza with the session id, code and value, all
        /// passed as strings.
        /// </summary>
        public static void DodajParametr(string _baza, string _IDSesji, string _parametr, string _wartosc, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza, _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand("ZD_sp_Dodaj_Parametr", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@IdSesji", _IDSesji)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@Kod", _parametr)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@Wartosc", _wartosc)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Runs the stored procedure named by _procedura, without parameters, in the WAPRO_UPDATE
        /// catalog.
        /// </summary>
        public static void WykonajProcedureSQL(string _procedura, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_procedura, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        SqlConnection.ClearPool(conn);
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Same as above, plus one input parameter whose value is passed as a string.
        /// </summary>
        public static void WykonajProcedureSQL(string _procedura, string _parametr, string _wartosc, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_procedura, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter(_parametr,_wartosc)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Runs the procedure with one string input and reads a TinyInt output parameter, so the
        /// result is in the range 0 to 255. A NULL output gives the text "Null", and
        /// Convert.ToInt32 throws on it.
        /// </summary>
        public static int WykonajProcedureSQLWartosc(string _procedura, string _parametr, string _wartosc, string _parametr_out, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_procedura, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter(_parametr, _wartosc)).Direction = System.Data.ParameterDirection.Input;
                        SqlParameter sqlparam = new SqlParameter(_parametr_out, System.Data.SqlDbType.TinyInt);
                        cmd.Parameters.Add(sqlparam).Direction = System.Data.ParameterDirection.Output;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        return Convert.ToInt32(sqlparam.SqlValue.ToString());
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Same as the one-parameter overload, with two string input parameters.
        /// </summary>
        public static void WykonajProcedureSQL(string _procedura, string _parametr1, string _wartosc1, string _parametr2, string _wartosc2, string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_procedura, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter(_parametr1, _wartosc1)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter(_parametr2, _wartosc2)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// One row of the job query in UsunZadaniaBazy. usun is worked out there and is true when
        /// the job's database is missing.
        /// </summary>
        public class ZadanieWeryfikacja
        {
            public int id { get; set; }
            public string baza { get; set; }
            public string nazwa { get; set; }
            public bool usun { get; set; }

            public int database_id { get; set; }
            public Guid database_guid { get; set; }
        }
        /// <summary>
        /// Fixed at construction. typ decides how WykonajProcedureSQL converts wartosc before
        /// sending it.
        /// </summary>
        public class Parametr
        {
            public string nazwa { get; private set; }
            public object wartosc { get; private set; }
            public dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow typ { get; private set; }
            public Parametr(string _nazwa, object _wartosc, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow _typ)
            {
                nazwa = _nazwa;
                wartosc = _wartosc;
                typ = _typ;
            }
        }
        public class ListaParametrow
        {
            public List<Parametr> lista { get; private set; }
            public ListaParametrow()
            {
                lista = new List<Parametr>();
            }
            public void dodaj(string _nazwa, object _wartosc, dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow _typ)
            {
                if (lista.Find(en => en.nazwa == _nazwa) == null) lista.Add(new Parametr(_nazwa, _wartosc, _typ));
            }
        }
        /// <summary>
        /// Runs the procedure in the database that _baza names, not in the update catalog, with
        /// typed parameters. A null list sends no parameters.
        /// </summary>
        public static void WykonajProcedureSQL(string _procedura, ListaParametrow _listaparam, string _serwer, dbDATABASE_GUIDS _baza, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza.pobierz_nazwe_bazy(), _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_procedura, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        if (_listaparam != null) _listaparam.lista.ForEach(en =>
                        {
                            SqlParameter param = new SqlParameter();
                            param.ParameterName = en.nazwa;
                            // Text values are passed as they are. The number and date types are
                            // parsed from wartosc.ToString() with the current culture, so a
                            // decimal written as "1,5" or "1.5" parses only under a matching
                            // culture.
                            if (en.typ == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.tekst)
                            {
                                param.DbType = System.Data.DbType.String;
                                param.Value = en.wartosc;
                            }
                            else if (en.typ == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_dziesietna)
                            {
                                param.DbType = System.Data.DbType.Decimal;
                                param.Value = decimal.Parse(en.wartosc.ToString());
                            }
                            else if (en.typ == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.liczba_calkowita)
                            {
                                param.DbType = System.Data.DbType.Int32;
                                param.Value = int.Parse(en.wartosc.ToString());
                            }
                            else if (en.typ == dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow.data_czas)
                            {
                                param.DbType = System.Data.DbType.DateTime;
                                param.Value = DateTime.Parse(en.wartosc.ToString());
                            }
                            param.Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(param);
                        });
                        conn.Open();
                        // Zero removes the command timeout. It is set before ExecuteNonQuery, so
                        // the procedure may run without limit.
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                        SqlConnection.ClearPool(conn);
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Throws with a message built in SQL when any session connected to this database has a
        /// program name matching '%administrator%wapro%', compared in lowercase. Otherwise it
        /// returns normally. The nolock hint reads sys.sysprocesses without waiting on locks.
        /// </summary>
        public static void sprawdzCzyDzialaAktualizacja(string _serwer, dbDATABASE_GUIDS _baza, bool _uwierzytelnianieWind)
        {
            try
            {
                bool blokada = false;
                string sprocess = "";

                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza.pobierz_nazwe_bazy(), _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand("select 1, rtrim(PROGRAM_NAME) +' jest uruchomiony. Zadanie zostanie wykonane zgodnie z harmonogramem po zakończeniu jego pracy.' from sys.sysprocesses with (nolock) where lower(PROGRAM_NAME) like '%administrator%wapro%' and [dbid]=db_id()", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        conn.Open();
                        cmd.CommandTimeout = 0;
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // The literal 1 in the query comes back as an int, which is what
                                // the cast expects.
                                if ((int)dr[0] == 1) blokada = true;
                                sprocess = dr[1].ToString();
                            }
                        }
                        conn.Close();
                    }
                    SqlConnection.ClearPool(conn);
                }
                if (blokada == true) throw new Exception(sprocess);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Runs arbitrary text in the database named by _baza. Any failure is written to the event
        /// log as Information together with the command text, and is not rethrown, so the caller
        /// cannot tell it failed.
        /// </summary>
        public static void WykonajZapytanie(string _zapytanie, string _serwer, dbDATABASE_GUIDS _baza, bool _uwierzytelnianieWind)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza.pobierz_nazwe_bazy(), _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand(_zapytanie, conn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        SqlConnection.ClearPool(conn);
                    }
                }
            }
            catch(Exception e)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd podczas wykonywania polecenia:" + Environment.NewLine + _zapytanie + Environment.NewLine + Environment.NewLine + e.Message, System.Diagnostics.EventLogEntryType.Information);
            }

        }
        /// <summary>
        /// First reads the last synchronization time and id for this company, program and service
        /// from the named database. If both exist, the update catalog verifies them and returns a
        /// text. A new time and id are then written to both databases. Returns that text, or ""
        /// when nothing was verified or any step failed.
        /// </summary>
        public static string weryfikuj_synchronizacje(string _serwer, dbDATABASE_GUIDS _baza, bool _uwierzytelnianieWind, int _prg_kod, int _id_firmy, string _nazwa_uslugi, int _job_id)
        {
            try
            {
                string sql = "";
                // MinValue and Empty mean no earlier record; on a first run verification is
                // skipped and only the new marker is written.
                DateTime data_ost_synchr = DateTime.MinValue;
                Guid identyfikator_synchr = Guid.Empty;
                // One time and one GUID are created up front and written to both databases, so the
                // two stores hold the same marker pair.
                DateTime data_biez_synchr = DateTime.Now;
                Guid identyfikator_biez_synchr = Guid.NewGuid();

                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza.pobierz_nazwe_bazy(), _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand("WAPROERP_PELSANIA_USLUGI_SYNCHRONIZACJA_POBIERZ", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@id_firmy", _id_firmy)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@prg_kod", _prg_kod)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@nazwa_uslugi", _nazwa_uslugi)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@job_id", _job_id)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // Only the first row is read. Both columns must be non-NULL, or
                                // GetDateTime or GetGuid throws and the catch returns "".
                                data_ost_synchr = dr.GetDateTime(0);
                                identyfikator_synchr = dr.GetGuid(1);
                            }
                            dr.Close();
                        }
                        conn.Close();
                    }
                }

                if (identyfikator_synchr != Guid.Empty && data_ost_synchr > DateTime.MinValue)
                {
                    using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                    {
                        using (SqlCommand cmd = new SqlCommand("WAPROERP_PELSANIA_USLUGI_SYNCHRONIZACJA_WERYFIKUJ", conn))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Parameters.Add(new SqlParameter("@guid_bazy", _baza.database_guid)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@id_firmy", _id_firmy)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@prg_kod", _prg_kod)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@nazwa_uslugi", _nazwa_uslugi)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@data_ost_synchr", data_ost_synchr)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@identyfikator_synchr", identyfikator_synchr)).Direction = System.Data.ParameterDirection.Input;
                            cmd.Parameters.Add(new SqlParameter("@job_id", _job_id)).Direction = System.Data.ParameterDirection.Input;
                            conn.Open();
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    // Only the first column of the first row is kept. It is
                                    // returned to the caller and not run here.
                                    sql = dr.GetString(0);
                                }
                                dr.Close();
                            }
                            conn.Close();
                        }
                    }
                }

                // The update catalog's WAPROERP_PELSANIA_USLUGI_SYNCHRONIZACJA_DODAJ takes
                // @guid_bazy to tell databases apart.
                using (SqlConnection conn = new SqlConnection(zwrozconn("WAPRO_UPDATE", _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand("WAPROERP_PELSANIA_USLUGI_SYNCHRONIZACJA_DODAJ", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@guid_bazy", _baza.database_guid)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@id_firmy", _id_firmy)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@prg_kod", _prg_kod)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@nazwa_uslugi", _nazwa_uslugi)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@data_ost_synchr", data_biez_synchr)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@identyfikator_synchr", identyfikator_biez_synchr)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@job_id", _job_id)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

                // The procedure with the same name in the named database takes the same arguments
                // except @guid_bazy.
                using (SqlConnection conn = new SqlConnection(zwrozconn(_baza.pobierz_nazwe_bazy(), _serwer, _uwierzytelnianieWind)))
                {
                    using (SqlCommand cmd = new SqlCommand("WAPROERP_PELSANIA_USLUGI_SYNCHRONIZACJA_DODAJ", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@id_firmy", _id_firmy)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@prg_kod", _prg_kod)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@nazwa_uslugi", _nazwa_uslugi)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@data_ost_synchr", data_biez_synchr)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@identyfikator_synchr", identyfikator_biez_synchr)).Direction = System.Data.ParameterDirection.Input;
                        cmd.Parameters.Add(new SqlParameter("@job_id", _job_id)).Direction = System.Data.ParameterDirection.Input;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                return sql;
            }
            catch(Exception ex)
            {
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Błąd podczas weryfikacji usługi:" + _nazwa_uslugi + ": " + ex.Message, System.Diagnostics.EventLogEntryType.Information);
                // An error returns "", just as when nothing was verified, so callers cannot tell
                // the two apart. The message is written to the event log as Information.
                return "";
            }
        }

    }
}
