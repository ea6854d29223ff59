/*
 * Runs SQL Server stored procedures and a few inline queries for a mail module: messages, folders,
 * account configurations, categories, signatures, selections, templates, control settings, an
 * operation log, session parameters and OAuth tokens. Every method creates its own SqlConnection
 * and SqlCommand, fills typed parameters from its arguments and from the Global passed in
 * (company, program, user, configuration and folder ids, connection string), executes, and returns
 * a DataTable, scalar, flag or nothing. The class keeps no state; calls share context only through
 * Global and the database. Most methods let database exceptions propagate; the others catch them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.RD.EMAIL;
using Rebex.Mail;
using RalsavelSkin;
using PELSANIA.RALSAVEL.EMAIL.OAuthGoogle;
using System.IO;
using Rebex.Net;
namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    ///  Klasa wywoływania prodecur wbudowanych bazodanowych
    /// </summary>
    ///
    public static class ProceduryWbudowane
    {
        /// <summary>
        /// proc. wbud. usuwa wiadomość pocztową z list na podstawie UID
        /// </summary>
        public static void UsunMailaPoUid(Global glob, string uid)
        {
            // Deletes by mail-server UID. The procedure receives both the UID and
            // glob.IdKonfiguracji, so callers must have the right configuration set in Global
            // before calling. Exceptions from Open or ExecuteNonQuery reach the caller, and the
            // using blocks still dispose the command and connection on that path.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_UsunWiadomoscPoUid", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@uid", SqlDbType.VarChar).Value = uid;
                    comm.Parameters.Add("@id_konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    // The connection string is assigned only after the parameters are built, and
                    // before Open; Open throws InvalidOperationException if no connection string
                    // has been set.
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();
                    comm.ExecuteNonQuery();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }


        /// <summary>
        /// proc. wbud. zapisuje konfigurację posczty
        /// </summary>
        public static void ZapiszKonfiguracjePoz(Global glob, string strKod, string strWartosc)
        {
            // Saves one key/value setting (strKod, strWartosc) for the configuration held in
            // glob.IdKonfiguracji. All four parameters are VarChar without an explicit Size, so
            // ADO.NET takes each parameter's size from the value being sent rather than from a
            // declared length.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_ZapiszKonfiguracjePoz]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@id_konfiguracji", SqlDbType.VarChar).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@Kod", SqlDbType.VarChar).Value = strKod;
                    comm.Parameters.Add("@Wartosc", SqlDbType.VarChar).Value = strWartosc;
                    // The default-value parameter always receives a fixed literal, never a caller
                    // value; only the code and the value change between calls.
                    comm.Parameters.Add("@Wartosc_domyslna", SqlDbType.VarChar).Value = "";
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();
                    comm.ExecuteNonQuery();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera listę folderów
        /// </summary>
        public static DataTable PobierzFoldery(Global glob, int? IdFirmy, int? IdProgramu, int? IdUzytkownika, int? IdKonfiguracji, bool FolderDomyslny)
        {
            // Folder query where every scope id is optional. Each id is sent as its int when set
            // and as a database NULL when null, and FolderDomyslny always goes as a Bit. Example:
            // PobierzFoldery(glob, 3, null, null, 7, false) sends @IdFirmy=3, @IdProgramu=NULL,
            // @IdUzytkownika=NULL, @IdKonfiguracji=7, @Domyslny=0. Only the connection string is
            // taken from glob here.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Foldery]", conn))
                {
                    // The result table is named EmailFolder, the same name the Global-only
                    // overload gives its table.
                    DataTable dt = new DataTable("EmailFolder");
                    comm.CommandType = CommandType.StoredProcedure;
                    // SqlInt32.Null is used for a missing id so the parameter carries an explicit
                    // database NULL instead of a null reference.
                    if (IdFirmy == null)
                        comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = IdFirmy;

                    if (IdProgramu == null)
                        comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = IdProgramu;

                    if (IdUzytkownika == null)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = IdUzytkownika;

                    if (IdKonfiguracji == null)
                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = IdKonfiguracji;

                    // The bool is bound as SqlDbType.Bit, so false travels as 0 and true as 1.
                    comm.Parameters.Add("@Domyslny", SqlDbType.Bit).Value = FolderDomyslny;

                    // ustawienie wartości NULL, ponieważ te wszystkie pola mogą być NULL
                    comm.Parameters["@IdFirmy"].IsNullable = true;
                    comm.Parameters["@IdProgramu"].IsNullable = true;
                    comm.Parameters["@IdUzytkownika"].IsNullable = true;
                    comm.Parameters["@IdKonfiguracji"].IsNullable = true;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    // DataTable.Load reads the reader to its end and builds the columns from the
                    // result schema, so a result set with zero rows still yields a table with its
                    // columns and no rows.
                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }


        /// <summary>
        /// proc. wbud. pobiera listę folderów
        /// </summary>
        public static DataTable PobierzFoldery(Global glob)
        {
            // Same procedure, scoped entirely by Global: the four ids are copied from glob, with
            // no null handling. No @Domyslny is added, so this call works only if the procedure
            // declares a default for that parameter. The parameter order differs from the other
            // overload, which does not matter because stored-procedure parameters are matched by
            // name.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Foldery]", conn))
                {
                    DataTable dt = new DataTable("EmailFolder");
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera listę konfiguracji
        /// </summary>
        public static DataTable PobierzKonfiguracje(Global glob, bool bKontoI)
        {
            // Lists account configurations for the current company and program. bKontoI drives two
            // parameters at once: true sends glob.IdUzytkownika and @KontoIndywidualne=1; false
            // sends a NULL user id and @KontoIndywidualne=0. Example: user 12 and bKontoI=false
            // give @IdUzytkownika=NULL, @IdProgramu and @IdFirmy from glob, @KontoIndywidualne=0.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Konfiguracje_Konta]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.CommandType = CommandType.StoredProcedure;
                    if (bKontoI)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@KontoIndywidualne", SqlDbType.Bit).Value = bKontoI;

                    // ustawienie wartości NULL, ponieważ te wszystkie pola mogą być NULL
                    comm.Parameters["@IdUzytkownika"].IsNullable = true;


                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }


        /// <summary>
        /// proc. wbud. pobiera parametry konfiguracji poczty
        /// </summary>
        public static DataTable PobierzKonfiguracjePoz(Global glob)
        {
            // Reads the stored setting rows for glob.IdKonfiguracji, the same configuration id
            // that ZapiszKonfiguracjePoz writes under. The returned table is unnamed and its
            // columns come entirely from the procedure.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_Pobierz_Konfiguracje_Poz]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Id_konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }


        /// <summary>
        /// proc. wbud. pobiera propozycje do suggestera najcześciej używanych adresów 
        /// </summary>
        public static List<string> PobierzAdresyDoSuggestera(string input, Global glob)
        {
            // Collects autocomplete addresses for the typed text. Input, program, company and
            // configuration ids go to the procedure, and each returned row's E_MAIL value is
            // appended in the order the reader yields rows. An empty result gives an empty list,
            // never null.
            List<string> suggestions = new List<string>();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_SP_POBIERZ_WIADOMOSCI_SUGGESTER]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    // input is bound as NVarChar, while the other text parameters in this class
                    // use VarChar, so characters outside the server code page reach the procedure
                    // unchanged.
                    comm.Parameters.Add("@input", SqlDbType.NVarChar).Value = input;
                    comm.Parameters.Add("@PRGKOD", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@ID_Firmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@ID_KONFIGURACJI", SqlDbType.Int).Value = glob.IdKonfiguracji;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    SqlDataReader r = comm.ExecuteReader();

                    while (r.Read())
                    {
                        // The direct cast requires every returned E_MAIL to be a non-null string;
                        // a database NULL in any row would throw InvalidCastException and end the
                        // lookup with no list returned.
                        string output = (string)r["E_MAIL"];
                        suggestions.Add(output);
                    }

                    conn.Close(); 
                    conn.Dispose();

                }
            }
            return (suggestions);
        }


        /// <summary>
        ///  proc. wbud. pobiera listę adresów email
        /// </summary>
        public static DataTable PobierzListeAdresowEMail(Global glob)
        {
            // Loads the address book for the current program and company. Unlike the suggester it
            // sends no search text and no configuration id, so from this side the result depends
            // only on those two ids.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_SP_POBIERZ_KSIAZKE_APLIKACJA]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@PRGKOD", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@ID_Firmy", SqlDbType.Int).Value = glob.IdFirmy;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera listę kategorii poczty
        /// </summary>
        public static DataTable PobierzKategorie(Global glob)
        {
            // Runs with no parameters at all; only the connection string is taken from glob, so
            // nothing on the client side narrows the category list by company, user or
            // configuration.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Kategorie]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. zmienia kategorie email
        /// </summary>
        public static void ZmienKategorieEmaila(Global glob, int? iIdKat)
        {
            // Assigns a category to the message whose id is held in glob.IdEmail, so callers must
            // set that field before calling. A null iIdKat is sent as SqlInt32.Null. CommandType
            // is set after the parameters are added; the order is irrelevant as long as it is set
            // before execution.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zapisz_Kategorie_Emaila]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.Parameters.Add("@IdEmail", SqlDbType.VarChar).Value = glob.IdEmail;

                    if (iIdKat == null)
                        comm.Parameters.Add("@IdKategoria", SqlDbType.VarChar).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdKategoria", SqlDbType.VarChar).Value = iIdKat;

                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    // The procedure is executed through a reader; any rows it returns are loaded
                    // into a local table that goes out of scope when the method ends, so for the
                    // caller the call acts like a non-query.
                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// proc. wbud. zmienia kategorie emaili w listach
        /// </summary>
        public static void ZmienKategorieEmaila(Global glob, Dictionary<int, int> IdDict, int? iIdKat)
        {
            // Bulk variant: the connection is opened before the command is built. The command is
            // given only the user id and the category, and the user id is the same value that
            // DodajZaznaczenie stores as @IdSesji; which messages change is resolved inside the
            // procedure.
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = glob.ConnectionString;
                conn.Open();
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_zapisz_kategorie_w_emailach]", conn))
                {
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.VarChar).Value = glob.IdUzytkownika;
                    // Same null handling as the single-message overload: a null category id
                    // becomes SqlInt32.Null, a value is sent as it is.
                    if (iIdKat == null)
                        comm.Parameters.Add("@IdKategoria", SqlDbType.VarChar).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@IdKategoria", SqlDbType.VarChar).Value = iIdKat;

                    comm.CommandType = CommandType.StoredProcedure;

                    comm.ExecuteNonQuery();
                }
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// proc. wbud. zmienia nazwę kategorii email
        /// </summary>
        public static void ZmienNazweKategorii(Global glob, int iIdKat, string strNazwa)
        {
            // Renames one category. Nothing is returned, so an id that matches no category is only
            // visible to the caller if the procedure itself raises an error.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zmien_Nazwe_Kategorii]", conn))
                {
                    comm.Parameters.Add("@IdKategorii", SqlDbType.VarChar).Value = iIdKat;
                    comm.Parameters.Add("@Nazwa", SqlDbType.VarChar).Value = strNazwa;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }


        /// <summary>
        /// proc. wbud. dodaje emaila
        /// </summary>
        public static int? DodajEmaila(Global glob, string strEmailDo, string strEmailDW, string strEmailOd, string strEmailUDW, string strTresc, DateTime dData, int iIleZalacznikow, string strZalacznikICS,
                                        bool? bPotwierdzenieOdczytu, string strPriorytet, string strTemat, string strEmailReplyTo, string strEmailMessageId, string strPop3UniqueId,
                                        string strPop3InternalId, bool? bEmailPrzeczytany, bool bEmailRoboczy, bool bEmailWyslany, string strEmailMimeFormat, int iIDFolderu)
        {
            // Inserts one message and returns its new id. Addressing, body, flags and MIME text
            // come from the arguments and the folder from iIDFolderu, while the configuration,
            // company, user and program ids all come from glob. The procedure's first result set
            // must carry an ID column; the id is read from its first row, and no rows gives null.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Email]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Email_Do", SqlDbType.VarChar).Value = strEmailDo;
                    comm.Parameters.Add("@Email_DW", SqlDbType.VarChar).Value = strEmailDW;
                    // For a null sender the expression substitutes DBNull.Value.ToString(), so the
                    // parameter always receives a string value rather than a database NULL; the
                    // ICS attachment and both POP3 ids use the same pattern.
                    comm.Parameters.Add("@Email_Od", SqlDbType.VarChar).Value = strEmailOd != null ? strEmailOd : System.DBNull.Value.ToString();
                    comm.Parameters.Add("@Email_UDW", SqlDbType.VarChar).Value = strEmailUDW;
                    comm.Parameters.Add("@Tresc", SqlDbType.VarChar).Value = strTresc;
                    // dData is bound as SqlDbType.DateTime, whose range starts in 1753, so
                    // DateTime.MinValue or any earlier date would be rejected when the command
                    // runs.
                    comm.Parameters.Add("@Data", SqlDbType.DateTime).Value = dData;
                    comm.Parameters.Add("@Liczba_Zalacznikow", SqlDbType.Int).Value = iIleZalacznikow;
                    comm.Parameters.Add("@Zalacznik_ICS", SqlDbType.VarChar).Value = strZalacznikICS != null ? strZalacznikICS : System.DBNull.Value.ToString();
                    comm.Parameters.Add("@Potwierdzenie_Odczytu", SqlDbType.Bit).Value = bPotwierdzenieOdczytu;
                    comm.Parameters.Add("@Priorytet", SqlDbType.VarChar).Value = strPriorytet;
                    comm.Parameters.Add("@Temat", SqlDbType.VarChar).Value = strTemat;
                    comm.Parameters.Add("@Email_InReplyTo", SqlDbType.VarChar).Value = strEmailReplyTo;
                    comm.Parameters.Add("@Email_MessageId", SqlDbType.VarChar).Value = strEmailMessageId;
                    comm.Parameters.Add("@Pop3_UniqueId", SqlDbType.VarChar).Value = strPop3UniqueId != null ? strPop3UniqueId : System.DBNull.Value.ToString();
                    comm.Parameters.Add("@Pop3_InternalId", SqlDbType.VarChar).Value = strPop3InternalId != null ? strPop3InternalId : System.DBNull.Value.ToString();
                    comm.Parameters.Add("@Email_Przeczytany", SqlDbType.Bit).Value = bEmailPrzeczytany;
                    comm.Parameters.Add("@Email_Roboczy", SqlDbType.Bit).Value = bEmailRoboczy;
                    comm.Parameters.Add("@Email_Wyslany", SqlDbType.Bit).Value = bEmailWyslany;
                    comm.Parameters.Add("@Id_Folderu", SqlDbType.Int).Value = iIDFolderu;
                    comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@Id_Firmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@Id_Uzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;

                    comm.Parameters.Add("@Email_Mime", SqlDbType.Text).Value = strEmailMimeFormat;

                    // ustawienie wartości NULL, ponieważ te wszystkie pola mogą być NULL
                    comm.Parameters["@Id_Uzytkownika"].IsNullable = true;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();
                    DataTable dt = new DataTable("EmailId");
                    dt.Load(comm.ExecuteReader());
                    int? ID = null;
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // The unboxing cast requires ID to come back as an int; a bigint or
                            // decimal column, such as the decimal that SCOPE_IDENTITY() yields,
                            // would throw InvalidCastException here.
                            ID = (int)dt.Rows[0]["ID"];
                        }
                    }
                    conn.Close();
                    conn.Dispose();

                    conn.Close();
                    conn.Dispose();

                    return ID;
                }
            }
        }

        /// <summary>
        /// proc. wbud. dodaje emaila
        /// </summary>
        public static int? DodajEmaila(Global glob, string strEmailDo, string strEmailDW, string strEmailOd, string strEmailUDW, string strTresc, DateTime dData, int iIleZalacznikow, string strZalacznikICS,
                                       bool? bPotwierdzenieOdczytu, string strPriorytet, string strTemat, string strEmailReplyTo, string strEmailMessageId, string strPop3UniqueId,
                                       string strPop3InternalId, bool? bEmailPrzeczytany, bool bEmailRoboczy, bool bEmailWyslany, string strEmailMimeFormat, int iIDFolderu, int IIdKonfiguracji, int? IdUzytkownika)
        {
            // Variant where the caller chooses the account: IIdKonfiguracji replaces
            // glob.IdKonfiguracji, and IdUzytkownika decides whether a user id is sent at all. The
            // new id is read with ExecuteScalar (first column of the first row) rather than by
            // column name. Any exception, from parameter setup through parsing, is shown in a
            // message box and turned into a null return, so null means the insert path failed
            // somewhere.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Email]", conn))
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@Email_Do", SqlDbType.VarChar).Value = strEmailDo;
                        comm.Parameters.Add("@Email_DW", SqlDbType.VarChar).Value = strEmailDW;
                        comm.Parameters.Add("@Email_Od", SqlDbType.VarChar).Value = strEmailOd != null ? strEmailOd : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Email_UDW", SqlDbType.VarChar).Value = strEmailUDW;
                        comm.Parameters.Add("@Tresc", SqlDbType.VarChar).Value = strTresc;
                        comm.Parameters.Add("@Data", SqlDbType.DateTime).Value = dData;
                        comm.Parameters.Add("@Liczba_Zalacznikow", SqlDbType.Int).Value = iIleZalacznikow;
                        comm.Parameters.Add("@Zalacznik_ICS", SqlDbType.VarChar).Value = strZalacznikICS != null ? strZalacznikICS : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Potwierdzenie_Odczytu", SqlDbType.Bit).Value = bPotwierdzenieOdczytu;
                        comm.Parameters.Add("@Priorytet", SqlDbType.VarChar).Value = strPriorytet;
                        comm.Parameters.Add("@Temat", SqlDbType.VarChar).Value = strTemat;
                        comm.Parameters.Add("@Email_InReplyTo", SqlDbType.VarChar).Value = strEmailReplyTo;
                        comm.Parameters.Add("@Email_MessageId", SqlDbType.VarChar).Value = strEmailMessageId;
                        comm.Parameters.Add("@Pop3_UniqueId", SqlDbType.VarChar).Value = strPop3UniqueId != null ? strPop3UniqueId : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Pop3_InternalId", SqlDbType.VarChar).Value = strPop3InternalId != null ? strPop3InternalId : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Email_Przeczytany", SqlDbType.Bit).Value = bEmailPrzeczytany;
                        comm.Parameters.Add("@Email_Roboczy", SqlDbType.Bit).Value = bEmailRoboczy;
                        comm.Parameters.Add("@Email_Wyslany", SqlDbType.Bit).Value = bEmailWyslany;
                        comm.Parameters.Add("@Id_Folderu", SqlDbType.Int).Value = iIDFolderu;
                        comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = IIdKonfiguracji;
                        comm.Parameters.Add("@Id_Firmy", SqlDbType.Int).Value = glob.IdFirmy;

                        // Only the presence of IdUzytkownika matters here: a value sends
                        // glob.IdUzytkownika, not the argument itself, and null sends
                        // DBNull.Value. Example: IdUzytkownika=5 with glob.IdUzytkownika=12 sends
                        // 12.
                        if (!IdUzytkownika.HasValue)
                        {
                            comm.Parameters.Add("@Id_Uzytkownika", SqlDbType.Int).Value = DBNull.Value;
                        }
                        else
                        {
                            comm.Parameters.Add("@Id_Uzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                        }

                        comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;

                        comm.Parameters.Add("@Email_Mime", SqlDbType.Text).Value = strEmailMimeFormat;

                        // ustawienie wartości NULL, ponieważ te wszystkie pola mogą być NULL
                        comm.Parameters["@Id_Uzytkownika"].IsNullable = true;

                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();

                        DataTable dt = new DataTable("EmailId");
                        var id = comm.ExecuteScalar();

                        // The scalar's text is parsed back to int. A null scalar (no rows) throws
                        // NullReferenceException and non-numeric text throws FormatException, and
                        // both end in the catch below. Example: a decimal scalar 42 prints as "42"
                        // and parses to 42.
                        int? ID = int.Parse(id.ToString());



                        conn.Close();
                        conn.Dispose();

                        conn.Close();
                        conn.Dispose();

                        return ID;

                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is shown to the user; the exception is not rethrown, and
                // the caller receives null.
                MessageBox.Show("Wystąpił błąd:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// proc. wbud. modyfikuje emaila
        /// </summary>
        public static void ModyfikujEmaila(Global glob, string strEmailDo, string strEmailOd, string strTresc, DateTime dData, int iIleZalacznikow,
                                        bool? bPotwierdzenieOdczytu, string strPriorytet, string strTemat, string strEmailMimeFormat, int iIdFolderu, int iId)
        {
            // Updates the existing message iId with new recipient, sender, body, date, attachment
            // count, read-receipt flag, priority, subject, MIME text and folder. Unlike
            // DodajEmaila it sends no CC or BCC, no POP3 ids and no scope ids, and takes only the
            // connection string from glob.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zapisz_Email]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Email_Do", SqlDbType.VarChar).Value = strEmailDo;
                    // A null sender is replaced by DBNull.Value.ToString() exactly as in
                    // DodajEmaila, so the update receives a string value here too.
                    comm.Parameters.Add("@Email_Od", SqlDbType.VarChar).Value = strEmailOd != null ? strEmailOd : System.DBNull.Value.ToString();
                    comm.Parameters.Add("@Tresc", SqlDbType.VarChar).Value = strTresc;
                    comm.Parameters.Add("@Data", SqlDbType.DateTime).Value = dData;
                    comm.Parameters.Add("@Liczba_Zalacznikow", SqlDbType.Int).Value = iIleZalacznikow;
                    comm.Parameters.Add("@Potwierdzenie_Odczytu", SqlDbType.Bit).Value = bPotwierdzenieOdczytu;
                    comm.Parameters.Add("@Priorytet", SqlDbType.VarChar).Value = strPriorytet;
                    comm.Parameters.Add("@Temat", SqlDbType.VarChar).Value = strTemat;
                    comm.Parameters.Add("@Email_Mime", SqlDbType.VarChar).Value = strEmailMimeFormat;
                    comm.Parameters.Add("@Id_Folderu", SqlDbType.Int).Value = iIdFolderu;
                    comm.Parameters.Add("@Id", SqlDbType.Int).Value = iId;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// proc. wbud. usuwa wyrażenia intersekcji dla emaila 
        /// </summary>
        public static bool UsunAdresyIntersekcji(Global glob, int idEmail, string pole)
        {
            // Removes the address links stored for one message and one field code. @pole has Size
            // 4, and ADO.NET truncates longer strings to the declared size when sending, so only
            // codes of up to four characters reach the procedure intact. The method returns true
            // whenever ExecuteNonQuery completes; a failure surfaces as an exception, never as
            // false.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Email_UsunIntersekcja", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdEmail", SqlDbType.Int).Value = idEmail;
                    comm.Parameters.Add("@pole", SqlDbType.VarChar, 4).Value = pole;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                    return true;

                }
            }
        }

        /// <summary>
        /// proc. wbud. zlicza wiadomości 
        /// </summary>
        public static String PoliczEmaile(Global glob)
        {
            // Counts messages in glob.IdFolderu for the current configuration, company and
            // program, and returns the scalar as text. Example: a scalar 17 returns "17"; no
            // result row returns null.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[ZD_sp_Policz_Emaile]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@IdFolderu", SqlDbType.Int).Value = glob.IdFolderu;
                    // Comparing with == true also compiles when KontoIndywidualne is a bool?; in
                    // that case a null flag takes the else branch and sends NULL, the same as
                    // false.
                    if (glob.KontoIndywidualne == true)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    object returnValue;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();
                    returnValue = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();
                    // ExecuteScalar returns null only when the procedure yields no first row; that
                    // is the case mapped to a null return here.
                    if (returnValue != null)
                        return returnValue.ToString();
                    return null;


                }
            }
        }

        /// <summary>
        /// proc. wbud. zlicza wiadomości 
        /// </summary>
        public static String PoliczEmaile(Global glob, int idFolderu)
        {
            // Same count for an explicit folder id instead of glob.IdFolderu. Any failure in
            // parameter setup, opening or executing is caught and returns null, the same value as
            // an empty result, so callers must read null as "no count available".
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[ZD_sp_Policz_Emaile]", conn))
                {

                    try
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                        comm.Parameters.Add("@IdFolderu", SqlDbType.Int).Value = idFolderu;
                        if (glob.KontoIndywidualne == true)
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                        else
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                        comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                        comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                        object returnValue;

                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();
                        returnValue = comm.ExecuteScalar();

                        conn.Close();
                        conn.Dispose();
                        if (returnValue != null)
                            return returnValue.ToString();
                        return null;
                    }
                    catch
                    {
                        return null;
                    }



                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera pop3Id ostatnio pobranego emaila
        /// </summary>
        public static String PobierzPop3IdNajnowszegoEmaila(Global glob, int Id_konf)
        {
            // Returns, as text, the POP3 id the procedure reports for configuration Id_konf, or
            // null when no row comes back. Only the configuration id argument is sent; company,
            // user and program from glob are not passed.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[ZD_sp_Pobierz_Pop3Id_Odebrany_Email]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = Id_konf;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    object returnValue = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();

                    if (returnValue != null)
                        return returnValue.ToString();
                    return null;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera datę ostatnio pobranego emaila
        /// </summary>
        public static DateTime? PobierzDateNajnoweszegoPobraneEmaila(Global glob, int Id_konf)
        {
            // Reads the newest stored message date for configuration Id_konf, scoped by company,
            // program and, for individual accounts, the user id. Id_konf comes from the argument,
            // not from glob.IdKonfiguracji, so callers can query an account other than the current
            // one.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("dbo.ZD_sp_Pobierz_Date_Najnowszy_Email", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;

                    if (glob.KontoIndywidualne == true)
                        comm.Parameters.Add("@Id_Uzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@Id_Uzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                    comm.Parameters.Add("@Id_Firmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = Id_konf;
                    // ustawienie wartości NULL, ponieważ te wszystkie pola mogą być NULL
                    comm.Parameters["@Id_Uzytkownika"].IsNullable = true;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    object returnValue = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();

                    // DBNull maps to null; an aggregate such as MAX over no rows gives one NULL
                    // row and takes that path. Any other value is turned into text and parsed by
                    // DateTime.Parse, and both steps use the current culture, so a date
                    // round-trips unchanged.
                    if (returnValue != System.DBNull.Value)
                        return DateTime.Parse(returnValue.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. usuwa wiadomość
        /// </summary>
        public static bool UsunEmaila(Global glob, int iId)
        {
            // Calls ZD_sp_Przenies_Email_Do_Usunietych for one message id. The true result only
            // means the call completed; errors arrive as exceptions.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("dbo.ZD_sp_Przenies_Email_Do_Usunietych", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdEmail", SqlDbType.Int).Value = iId;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();


                    return true;
                }
            }
        }

        /// <summary>
        /// proc. wbud. usuwa wiadomości
        /// </summary>
        public static bool UsunEmaile(Global glob)
        {
            // Bulk counterpart with no message ids: only glob.IdUzytkownika is sent, the same
            // value that DodajZaznaczenie stores as @IdSesji, so the procedure decides which
            // messages are affected. Returns true once the call completes.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("dbo.ZD_sp_Zapisz_Usuniecia_Emaili", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                    return true;
                }
            }
        }



        /// <summary>
        ///  proc. wbud. przenosi wiadomość 
        /// </summary>
        public static bool PrzeniesEmailaDoWyslanych(Global glob, int iId)
        {
            // Calls ZD_sp_Przenies_Email_Do_Wyslanych for one message id; as with UsunEmaila, true
            // only signals that the call completed without an exception.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Przenies_Email_Do_Wyslanych", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdEmail", SqlDbType.Int).Value = iId;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                    return true;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera Mime Format wiadomosci 
        /// </summary>
        public static MailMessage PobierzEmailMimeFormat(Global glob, int iIdEmail)
        {
                // Rebuilds a Rebex MailMessage from stored MIME text. The connection string goes
                // straight into the constructor here instead of being assigned later. If the
                // reader yields no rows, the method still returns the newly created MailMessage
                // with nothing loaded, not null.
                using (SqlConnection conn = new SqlConnection(glob.ConnectionString))
                {
                    using (SqlCommand comm = new SqlCommand("ZD_sp_Pobierz_Email_Mime_Format", conn))
                    {

                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@EmailId", SqlDbType.Int).Value = iIdEmail;

                        conn.Open();

                        using (SqlDataReader r = comm.ExecuteReader())
                        {
                            if (r != null)
                            {
                                MailMessage msg = new MailMessage();

                                while (r.Read())
                                {
                                    // Each row's Email_Mime_Format value is converted to text,
                                    // encoded as UTF-8 bytes and handed to MailMessage.Load;
                                    // GetOrdinal throws IndexOutOfRangeException if the result set
                                    // has no column of that name.
                                    msg.Load(Encoding.UTF8.GetBytes(r.GetValue(r.GetOrdinal("Email_Mime_Format")).ToString()));
                                }
                                r.Close(); 
                                conn.Close();
                                conn.Dispose();

                                return msg;
                            }
                            else
                            {
                                conn.Close();
                                conn.Dispose();

                                return null;
                            }
                        }



                    }
                }
            
        }

        /// <summary>
        ///  proc. wbud. pobiera wiadomości
        /// </summary>
        public static DataTable PobierzEmaile(Global glob)
        {
            // Lists messages for the current scope: company, program, configuration and, for
            // individual accounts, the user id. The table is created before the connection, so the
            // method returns it after both using blocks have closed.
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Pobierz_Emaile", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;

                    if (glob.KontoIndywidualne == true)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    // When glob.IdFolderu is null, the folder id is taken from glob.dictIdKod
                    // under the key "Received", so that entry must exist before the first call.
                    // Example: IdFolderu null and dictIdKod["Received"] = 4 send @IdFolderu=4.
                    if (!glob.IdFolderu.HasValue)
                        comm.Parameters.Add("@IdFolderu", SqlDbType.Int).Value = glob.dictIdKod["Received"];
                    else
                        comm.Parameters.Add("@IdFolderu", SqlDbType.Int).Value = glob.IdFolderu;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();
                }
            }
            return dt;
        }

        /// <summary>
        ///  proc. wbud. pobiera wiadomości
        /// </summary>
        public static DataTable PobierzEmaile(Global glob, int iIdFolderu)
        {
            // Same procedure with the folder fixed by the argument; glob.IdFolderu and the
            // "Received" lookup are not consulted. The user id still follows
            // glob.KontoIndywidualne.
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Pobierz_Emaile", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;

                    if (glob.KontoIndywidualne == true)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@IdFolderu", SqlDbType.Int).Value = iIdFolderu;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();
                }

            }

            return dt;
        }

        /// <summary>
        ///  proc. wbud. dosdaje wiersz do tablicy atrybutów
        /// </summary>
        public static void DodajZaznaczenie(Global glob, int iIdUzycie, int iId, int iId2)
        {
            // Stores one selection row. glob.IdUzytkownika is sent as @IdSesji, so selections are
            // grouped by user id; iIdUzycie tells what the selection is for, and iId and iId2
            // carry the selected pair. OdznaczZaznaczenia, UsunZaznaczenie and
            // UsunWszystkieZaznaczenia operate on the same user id.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Dodaj_Email_Zaznaczenie", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdSesji", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Uzycie", SqlDbType.Int).Value = iIdUzycie;
                    comm.Parameters.Add("@Id", SqlDbType.Int).Value = iId;
                    comm.Parameters.Add("@Id2", SqlDbType.Int).Value = iId2;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                }
            }
        }

        public static void OdznaczZaznaczenia(Global glob, int iIdUzycie)
        {
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Odznacz_Email_Zaznaczenia", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdSesji", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Uzycie", SqlDbType.Int).Value = iIdUzycie;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                }
            }
        }

        /// <summary>
        ///  proc. wbud. usuwa zaznaczenie
        /// </summary>
        public static void UsunZaznaczenie(Global glob, int iId)
        {
            // Passes the user id as @IdSesji and a single item id; no usage code is sent, so the
            // procedure alone decides how the id is matched across usage codes.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Usun_Email_Zaznaczenie", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdSesji", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Id", SqlDbType.Int).Value = iId;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. usuwa wszystkie zaznaczenia w liście wiadomości
        /// </summary>
        public static void UsunWszystkieZaznaczenia(Global glob)
        {
            // Sends the user id under the name @IdUzytkownika, while the other selection
            // procedures receive the same value as @IdSesji.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Usun_Wszystkie_Zaznaczenia", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// proc. wbud. oznacza emaial jako przeczytanego
        /// </summary>
        public static bool UstawEmailPrzeczytany(Global glob, int iId, bool bPrzeczytany)
        {
            // Sets the read flag on one message. Example: (glob, 42, true) sends @EmailID=42 and
            // @Przeczytany=1. Returns true once the procedure completes; failures are exceptions.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Ustaw_EmailPrzeczytany", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@EmailID", SqlDbType.Int).Value = iId;
                    comm.Parameters.Add("@Przeczytany", SqlDbType.Bit).Value = bPrzeczytany;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                    return true;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. ustawia email odczytany
        /// </summary>
        public static bool UstawEmailPrzeczytany(Global glob, bool bPrzeczytany)
        {
            // Bulk form: only the user id and the flag are sent, the same user id that
            // DodajZaznaczenie stores as @IdSesji; the messages affected are chosen by the
            // procedure.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("ZD_sp_Zapisz_Emaile_Przeczytany", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Przeczytany", SqlDbType.Bit).Value = bPrzeczytany;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                    return true;
                }
            }
        }

        /// <summary>
        /// proc. wbud. zapisuje podpis
        /// </summary>
        public static void ZapiszPodpis(Global glob, int? iIdPodpisu, string strNazwaPodpisu, string strPodpis, bool bPodpisDomyslny)
        {
            // Saves a signature for the current company, configuration and program. A null
            // iIdPodpisu is sent as SqlInt32.Null and a value as the id; the user id follows
            // glob.KontoIndywidualne as in the other account-scoped calls, and bPodpisDomyslny is
            // bound as a Bit.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zapisz_Podpis_Konta]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    if (glob.KontoIndywidualne == true)
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    else
                        comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                    if (iIdPodpisu == null)
                        comm.Parameters.Add("@Id", SqlDbType.Int).Value = SqlInt32.Null;
                    else
                        comm.Parameters.Add("@Id", SqlDbType.Int).Value = iIdPodpisu;

                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@Podpis", SqlDbType.VarChar).Value = strPodpis;
                    comm.Parameters.Add("@Nazwa", SqlDbType.VarChar).Value = strNazwaPodpisu;
                    comm.Parameters.Add("@PodpisDomyslny", SqlDbType.Bit).Value = bPodpisDomyslny;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                }
            }
        }

        /// <summary>
        ///  proc. wbud. usuwa podpis
        /// </summary>
        public static bool UsunPodpis(Global glob, int idPodpisu)
        {
            // Calls the delete procedure for one signature id and returns true once it completes;
            // errors propagate as exceptions.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("dbo.ZD_sp_Usun_Podpis_Konta", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Id", SqlDbType.Int).Value = idPodpisu;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                    return true;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera listę podpisów
        /// </summary>
        public static DataTable PobierzPodpisy(Global glob)
        {
            // Scope depends on glob.bKontoZmienione. When false, the configuration is
            // glob.IdKonfiguracji and the user id is sent only for individual accounts. When true,
            // the configuration comes from glob.dtDrugieKonto and the user-id choice is reversed.
            // Example: KontoIndywidualne=true, bKontoZmienione=true, user 12, Id 9 in
            // dtDrugieKonto's first row give @IdUzytkownika=NULL and @IdKonfiguracji=9.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Podpisy]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;

                    if (!glob.bKontoZmienione)
                    {
                        if (glob.KontoIndywidualne == true)
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                        else
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    }
                    else
                    {
                        if (glob.KontoIndywidualne == true)
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                        else
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;

                        // With the flag set, dtDrugieKonto must hold at least one row whose Id is
                        // an int; an empty table throws IndexOutOfRangeException and another
                        // column type fails the cast.
                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = (int)glob.dtDrugieKonto.Rows[0]["Id"];
                    }

                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera szczuegóły podpisu
        /// </summary>
        public static DataTable PobierzSzczegolyPodpisu(Global glob, int iIdPodpisu)
        {
            // Loads the details of one signature by id; no company, user or configuration scope is
            // sent, only the connection string is taken from glob.
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_SzczegolyPodpisu]", conn))
                {
                    comm.Parameters.Add("@IdPodpisu", SqlDbType.Int).Value = iIdPodpisu;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();
                }
            }

            return dt;
        }

        /// <summary>
        /// proc. wbud. pobiera szczegoły podpisu na podstawie jego nazwy
        /// </summary>
        public static DataTable PobierzSzczegolyPodpisuPoNazwie(Global glob, string nazwaPodpisu)
        {
            // Finds a signature by name within the company and program; the configuration follows
            // the same bKontoZmienione switch as PobierzPodpisy, but no user id is sent.
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_SzczegolyPodpisu_PoNazwie]", conn))
                {
                    comm.Parameters.Add("@Id_Firmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;
                    if (!glob.bKontoZmienione)
                    {
                        comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    }
                    else
                    {
                        comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = (int)glob.dtDrugieKonto.Rows[0]["Id"];
                    }
                    comm.Parameters.Add("@Nazwa_Podpisu", SqlDbType.VarChar).Value = nazwaPodpisu;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();
                }
            }

            return dt;
        }

        /// <summary>
        /// proc. wbud. pobiera ID domyślnego podpisu
        /// </summary>
        public static int? PobierzPodpisDomyslny(Global glob)
        {
            // Uses the same scope switch as PobierzPodpisy, including the reversed user-id choice
            // when bKontoZmienione is set, and the configuration id from dtDrugieKonto's first
            // row.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Domyslny_Podpis]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;

                    if (!glob.bKontoZmienione)
                    {
                        if (glob.KontoIndywidualne == true)
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                        else
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;

                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    }
                    else
                    {
                        if (glob.KontoIndywidualne == true)
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = SqlInt32.Null;
                        else
                            comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;

                        comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = (int)glob.dtDrugieKonto.Rows[0]["Id"];

                    }
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    object returnValue = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();
                    // The scalar is turned into text and parsed with int.Parse. Example: scalar 5
                    // becomes "5" and then 5; no result row gives null.
                    if (returnValue != null)
                        return int.Parse(returnValue.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera parametry potrzebne do wysłania wiadomości
        /// </summary>
        public static DataTable PobierzParametry(Global glob, string strIdSesji)
        {
            // Reads the parameter rows stored under a string session id. DodajParametr writes
            // entries keyed by a session id, a code and a value; only the connection string is
            // taken from glob here.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Parametry]", conn))
                {
                    DataTable dt = new DataTable();
                    comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = strIdSesji;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera id wiadomosci usunietej
        /// </summary>
        public static string PobierzEmailUsuniety(Global glob, string strPop3Id)
        {
            // Sends only the POP3 id, with no configuration or company scope, and returns the
            // scalar as text, or null when no row comes back.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Email_Usuniety]", conn))
                {
                    comm.Parameters.Add("@IdPop3Email", SqlDbType.VarChar).Value = strPop3Id;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    object returnedValue = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();

                    if (returnedValue != null)
                        return returnedValue.ToString();
                    return null;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera id wiadomosci do pobrania
        /// </summary>
        public static DataTable PobierzListeEmailiDoPobrania(Global glob)
        {
            // Lists the POP3 ids the procedure reports for glob.IdKonfiguracji; the configuration
            // id is the only scope sent.
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Pop3Id_Do_Pobrania]", conn))
                {
                    comm.Parameters.Add("@IdKonfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. usuwa wisady Pop3Ids (wiadomości pobierane masowo)
        /// </summary>
        public static void UsunPop3Ids(Global glob, Guid gGuid)
        {
            // Guid.ToString() uses the default "D" format: 36 characters, 32 hex digits in five
            // hyphen-separated groups, so the procedure receives that text form, not a
            // uniqueidentifier.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("dbo.ZD_sp_Usun_Pop3Ids", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@Guid", SqlDbType.VarChar).Value = gGuid.ToString();
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. dodaje intersekcję emaila
        /// </summary>
        public static void UzupelnijObiektyEmaila(Global glob, string strIdSesji, int? ID_maila)
        {
            // Passes a message id, a session id string and the program id to the procedure. The
            // message id is an int? such as DodajEmaila returns, assigned as it is; nothing is
            // returned to the caller.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Email_Obiekty]", conn))
                {
                    comm.Parameters.Add("@IDEMAIL", SqlDbType.Int).Value = ID_maila;
                    comm.Parameters.Add("@IDSESJI", SqlDbType.VarChar).Value = strIdSesji;
                    comm.Parameters.Add("@IDPROGRAMU", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. dodaje intersekcję emaila
        /// </summary>
        public static void UzupelnijObiektyEmaila(Global glob, string strKod, int iIdObiektu, string strIdSesji, int? ID_emaila)
        {
            // Single-object form: besides the message, session and program ids it sends an object
            // code and an object id, so one call covers one object rather than everything under
            // the session.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Email_Obiekt]", conn))
                {
                    comm.Parameters.Add("@IDEMAIL", SqlDbType.Int).Value = ID_emaila;
                    comm.Parameters.Add("@KOD", SqlDbType.VarChar).Value = strKod;
                    comm.Parameters.Add("@IDPROGRAMU", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IDOBIEKTU", SqlDbType.Int).Value = iIdObiektu;
                    comm.Parameters.Add("@IDSESJI", SqlDbType.VarChar).Value = strIdSesji;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. dodaje intersekcję emaila na podstawie wybranej osoby z ksiazki
        /// </summary>
        public static void UzupelnijObiektyEmailaOWyborZKsiazki(Global glob, string strKod, int iIdObiektu, int? ID_emaila, string strAdresat)
        {
            // Address-book form: sends the recipient text strAdresat in place of a session id,
            // along with the code, object id, program id and message id.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Email_Obiekt_z_Ksiazki]", conn))
                {
                    comm.Parameters.Add("@IDEMAIL", SqlDbType.Int).Value = ID_emaila;
                    comm.Parameters.Add("@KOD", SqlDbType.VarChar).Value = strKod;
                    comm.Parameters.Add("@IDPROGRAMU", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IDOBIEKTU", SqlDbType.Int).Value = iIdObiektu;
                    comm.Parameters.Add("@ADRESAT", SqlDbType.VarChar).Value = strAdresat;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. koduje hasło
        /// </summary>
        public static String ZakodujHaslo(string connectionString, string strHaslo)
        {
            // Encodes a password through a database procedure. It takes a raw connection string
            // instead of Global, sends the plain text as VarChar and reads column HasloZakodowane
            // from the first returned row. If no row comes back the empty string set below is
            // returned.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_ZakodujHaslo]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@haslo", SqlDbType.VarChar).Value = strHaslo;

                    conn.ConnectionString = connectionString;
                    conn.Open();

                    DataTable dt = new DataTable();

                    dt.Load(comm.ExecuteReader());

                    string strHasloZakodowane = "";

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            strHasloZakodowane = (string)dt.Rows[0]["HasloZakodowane"];
                        }
                    }

                    conn.Close();
                    conn.Dispose();

                    conn.Close();
                    conn.Dispose();

                    return strHasloZakodowane;
                }
            }
        }

        /// <summary>
        /// Reverse of ZakodujHaslo: same raw connection string and VarChar input, reads
        /// HasloOdkodowane from the first row and returns the empty string when the procedure gives
        /// no row.
        /// </summary>
        public static String OdkodujHaslo(string connectionString, string strHaslo)
        {
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_OdkodujHaslo]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@haslo", SqlDbType.VarChar).Value = strHaslo;

                    conn.ConnectionString = connectionString;
                    conn.Open();

                    DataTable dt = new DataTable();

                    dt.Load(comm.ExecuteReader());

                    string strHasloOdkodowane = "";

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            strHasloOdkodowane = (string)dt.Rows[0]["HasloOdkodowane"];
                        }
                    }

                    conn.Close();
                    conn.Dispose();

                    conn.Close();
                    conn.Dispose();

                    return strHasloOdkodowane;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera wersję programu z bazy
        /// </summary>
        public static String ZwrocNrWersji(Global glob)
        {
            // Returns the WERSJA value of the first row through ToString, so any column type
            // works; null when the procedure gives no row.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Wersje_ePoczty]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    DataTable dt = new DataTable();

                    dt.Load(comm.ExecuteReader());

                    string strNumerWersji = null;

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            strNumerWersji = dt.Rows[0]["WERSJA"].ToString();
                        }
                    }

                    conn.Close();
                    conn.Dispose();

                    conn.Close();
                    conn.Dispose();

                    return strNumerWersji;
                }
            }
        }

        /// <summary>
        ///  proc. wbud. usuwa maile dla konfiguracji konta
        /// </summary>
        public static void UsunMaileKonfiguracji(Global glob, int? idKonfiguracji)
        {
            // Sends the configuration id as an Int; only the connection string comes from glob, so
            // the id passed in may differ from the current glob.IdKonfiguracji.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Usun_Emaile_Konfiguracji]", conn))
                {
                    comm.Parameters.Add("@ID_KONFIGURACJI", SqlDbType.Int).Value = idKonfiguracji;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        ///  proc. wbud. usuwa konfiguracje kont
        /// </summary>
        public static void UsunKonfiguracje(Global glob, int? idKonfiguracji)
        {
            // Sends the configuration id to the delete procedure; like UsunMaileKonfiguracji it
            // takes the id from the argument, not from glob.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Usun_Konfiguracje]", conn))
                {
                    comm.Parameters.Add("@ID_KONFIGURACJI", SqlDbType.Int).Value = idKonfiguracji;
                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        ///  proc. wbud. przypisuje maile do nowej konfiguracji 
        /// </summary>
        public static void PrzepnijMaileNaKonfiguracje(Global glob, int? idKonfiguracjiZrodlowej, int? idKonfiguracjiDecelowej)
        {
            // Sends a source and a target configuration id to the procedure; both come from the
            // arguments, and nothing is returned.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Przepnij_Maile_Pomiedzy_Konfiguracjami]", conn))
                {
                    comm.Parameters.Add("@ID_KONFIGURACJI_ZRODLOWEJ", SqlDbType.Int).Value = idKonfiguracjiZrodlowej;
                    comm.Parameters.Add("@ID_KONFIGURACJI_DOCELOWEJ", SqlDbType.Int).Value = idKonfiguracjiDecelowej;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();

                }
            }
        }

        /// <summary>
        ///  proc. wbud. dodaje intersekcję
        /// </summary>
        public static void DodajIntersekcje(Global glob, int idEmail, string strAdresy, string strPole)
        {
            // Stores address links for one message field. Comma-plus-space separators are
            // rewritten to semicolons: "A, B, C" becomes "A;B;C", while a bare comma without a
            // space is left as it is. A null strAdresy throws NullReferenceException before the
            // command runs.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Email_Intersekcja]", conn))
                {
                    comm.Parameters.Add("@IdEmail", SqlDbType.VarChar).Value = idEmail;
                    comm.Parameters.Add("@AdresyEmail", SqlDbType.VarChar).Value = strAdresy.Replace(", ", ";");
                    comm.Parameters.Add("@Pole", SqlDbType.VarChar).Value = strPole;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. dodaje maile do ksiazki
        /// </summary>
        public static void DodajAdresyEmail(Global glob, string strAdresy)
        {
            // Adds addresses to the book. Separators become semicolons as in DodajIntersekcje, and
            // all double quotes are then removed. Example: "\"N\" <A>, <B>" becomes "N <A>;<B>".
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Adresy_Email]", conn))
                {
                    comm.Parameters.Add("@AdresyEmail", SqlDbType.VarChar).Value = strAdresy.Replace(", ", ";").Replace("\"", "");
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera utstawienia dla kontrolki
        /// </summary>
        public static DataTable PobierzUstawieniaKontrolek(Global glob, string KodKontrolki)
        {
            // Reads saved settings for one control code, scoped by company, program and user; the
            // user id is always sent, with no individual-account check.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Ustawienia_Kontrolek]", conn))
                {
                    DataTable dt = new DataTable();

                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Kontrolka", SqlDbType.VarChar).Value = KodKontrolki;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    dt.Load(comm.ExecuteReader());

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera ustawienia dla kontrolki 
        /// </summary>
        public static Stream PobierzUstawieniaKontrolekStream(Global glob, string KodKontrolki)
        {
            // Same procedure as PobierzUstawieniaKontrolek, but only the first column of the first
            // row is used: its text is encoded as UTF-8 into a MemoryStream positioned at 0. No
            // row gives null. The stream overload of ZapiszUstawieniaKontrolek writes text that
            // this method reads back.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Pobierz_Ustawienia_Kontrolek]", conn))
                {

                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Kontrolka", SqlDbType.VarChar).Value = KodKontrolki;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    Object o = comm.ExecuteScalar();

                    conn.Close();
                    conn.Dispose();

                    if (o == null)
                        return null;

                    Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(o.ToString()));

                    return stream;
                }
            }
        }

        /// <summary>
        /// proc. wbud. zapisuje atrybuty kontrolki 
        /// </summary>
        public static void ZapiszUstawieniaKontrolek(Global glob, Stream stream, string KodKontrolki)
        {
            // Rewinds first so the whole stream is saved even after the caller has just written to
            // it; the stream must support seeking. StreamReader detects a byte order mark and
            // otherwise reads UTF-8, matching the UTF-8 bytes produced by
            // PobierzUstawieniaKontrolekStream.
            stream.Seek(0, SeekOrigin.Begin);
            StreamReader str = new StreamReader(stream);

            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zapisz_Ustawienia_Kontrolek]", conn))
                {


                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Kontrolka", SqlDbType.VarChar).Value = KodKontrolki;
                    // Size -1 declares varchar(max), so the XML is sent at full length; width and
                    // height are sent as NULL in this overload.
                    comm.Parameters.Add("@UstawieniaXml", SqlDbType.VarChar, -1).Value = str.ReadToEnd().ToString();
                    comm.Parameters.Add("@Szerokosc", SqlDbType.Int).Value = SqlInt32.Null;
                    comm.Parameters.Add("@Wysokosc", SqlDbType.Int).Value = SqlInt32.Null;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera zmienne
        /// </summary>
        public static DataTable PobierzZmienne(Global glob)
        {
            // Loads the variable list; the program id is the only scope sent.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_Sp_PobierzZmienne]", conn))
                {
                    DataTable dt = new DataTable();

                    comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    // The reader is loaded into dt, which also closes it.
                    var orbj = comm.ExecuteReader();
                    dt.Load(orbj);

                    conn.Close();
                    conn.Dispose();

                    return dt;
                }
            }
        }

        /// <summary>
        /// proc. wbud. zapisuje atrybuty kontrolki 
        /// </summary>
        public static void ZapiszUstawieniaKontrolek(Global glob, string KodKontrolki, int Szerokosc, int Wysokosc)
        {
            // Saves width and height with a NULL XML, the mirror of the stream overload, which
            // saves XML with NULL sizes. Both call the same procedure, so each call carries only
            // one of the two kinds of data.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Zapisz_Ustawienia_Kontrolek]", conn))
                {
                    comm.Parameters.Add("@IdFirmy", SqlDbType.Int).Value = glob.IdFirmy;
                    comm.Parameters.Add("@IdProgramu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = glob.IdUzytkownika;
                    comm.Parameters.Add("@Kontrolka", SqlDbType.VarChar).Value = KodKontrolki;
                    comm.Parameters.Add("@UstawieniaXml", SqlDbType.VarChar).Value = DBNull.Value;
                    comm.Parameters.Add("@Szerokosc", SqlDbType.Int).Value = Szerokosc;
                    comm.Parameters.Add("@Wysokosc", SqlDbType.Int).Value = Wysokosc;
                    comm.CommandType = CommandType.StoredProcedure;

                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera kategorie i operaje
        /// </summary>
        public static DataTable PobierzListeSzablonowOperacje(Global glob)
        {
            // Loads templates and their operations for glob.IdKonfiguracji. The connection is
            // created here without a using block and closed explicitly after loading. On any
            // exception the method shows the message and returns null.
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                DataTable dtKodyEpostaSzablon = new DataTable();

                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_listaSzablonowOperacje", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@ID_KONFIGURACJI", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    dtKodyEpostaSzablon.Load(comm.ExecuteReader());
                }
                // DataTable.Load can mark columns read-only from the reader's schema; clearing the
                // flag lets ID_SZABLONU be changed in the returned table.
                dtKodyEpostaSzablon.Columns["ID_SZABLONU"].ReadOnly = false;
                conn.Close();
                conn.Dispose();
                return dtKodyEpostaSzablon;
            }
            catch (Exception ex)
            {
                // Empty messages and a single space are not shown; whichever way the method fails,
                // it returns null.
                if (!String.IsNullOrEmpty(ex.Message) && ex.Message != " ")
                    Utils.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// proc. wbud. usuwa szablon emaila
        /// </summary>
        public static bool UsunSzablon(Global glob, int idSzablonu)
        {
            // Runs the template delete and returns true; any exception, including a failed Open,
            // is caught and reported only as false.
            try
            {

                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_usunSzablon", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@id_szablonu", SqlDbType.Int).Value = idSzablonu;
                    comm.ExecuteNonQuery();

                }
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera tablicę szablonów
        /// </summary>
        public static DataTable PobierzListeSzablonow(Global glob)
        {
            // Loads every template; no scope parameter is sent. Failures show the message (unless
            // empty or a single space) and return null.
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                DataTable dtKodyEpostaSzablon = new DataTable();

                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_listaSzablonow", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    dtKodyEpostaSzablon.Load(comm.ExecuteReader());
                }
                // The first column is made read-only so the returned table blocks changes to it.
                dtKodyEpostaSzablon.Columns[0].ReadOnly = true;
                conn.Close();
                conn.Dispose();
                return dtKodyEpostaSzablon;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message) && ex.Message != " ")
                    Utils.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        ///  proc. wbud. pobiera tablicę szablonów
        /// </summary>
        public static DataTable PobierzListeSzablonow2(Global glob)
        {
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                DataTable dtKodyEpostaSzablon = new DataTable();

                // The first SELECT reads from the template table, so it yields one identical row
                // per template and UNION collapses them into one placeholder row with id 0.
                // Example: 3 templates give 1 placeholder plus 3 rows, 4 in all; an empty table
                // gives no rows and no placeholder. Without ORDER BY the row order is not
                // guaranteed.
                using (SqlCommand comm = new SqlCommand("select 0 as ID_SZABLONU, '<Wybierz szablon>' AS NAZWA from zd_email_szablony \r\n" +
                                                    "union \r\n" +
                                                    "select ID_SZABLONU, NAZWA from zd_email_szablony", conn))
                {
                    comm.CommandType = CommandType.Text;
                    dtKodyEpostaSzablon.Load(comm.ExecuteReader());
                }

                conn.Close();
                conn.Dispose();
                return dtKodyEpostaSzablon;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message) && ex.Message != " ")
                    Utils.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// proc. wbud. powiela szablon emaila
        /// </summary>
        public static bool PowielSzablon(Global glob, int idSzablonu)
        {
            // Runs the duplicate procedure for one template id; true on completion, false for any
            // exception.
            try
            {

                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_powielSzablon", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@id_szablonu", SqlDbType.Int).Value = idSzablonu;
                    comm.ExecuteNonQuery();

                }
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// proc. wbud. przypisuje szablon do operacji
        /// </summary>
        public static bool PrzypiszSzablonOperacji(Global glob, string kodOperacji, int idSzablonu)
        {
            try
            {

                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_przypiszSzablonOperacji", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    // @kod_operacji has Size 30, so longer operation codes are truncated to 30
                    // characters when sent. Like the delete and duplicate helpers, any exception
                    // gives false.
                    comm.Parameters.Add("@kod_operacji", SqlDbType.VarChar, 30).Value = kodOperacji;
                    comm.Parameters.Add("@id_konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@id_szablonu", SqlDbType.Int).Value = idSzablonu;
                    comm.ExecuteNonQuery();

                }
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  proc. wbud. zapisuej szablon do bazy
        /// </summary>
        public static void ZapiszSzablon(Global glob, int idSzablonu, string nazwa, string temat, string szablonTresc, byte czyHtml, string opis)
        {
            // Saves a template for the current program and configuration. Sizes cap name at 50,
            // subject at 300 and description at 500 characters, and the body is varchar(max);
            // longer name, subject or description strings are truncated when sent. czyHtml is a
            // byte bound as TinyInt. Exceptions propagate.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[sp_zd_email_ZapiszSzablon]", conn))
                {
                    comm.Parameters.Add("@Id_Szablonu", SqlDbType.Int).Value = idSzablonu;
                    comm.Parameters.Add("@Id_Programu", SqlDbType.Int).Value = glob.IdProgramu;
                    comm.Parameters.Add("@Nazwa", SqlDbType.VarChar, 50).Value = nazwa;
                    comm.Parameters.Add("@Temat", SqlDbType.VarChar, 300).Value = temat;
                    comm.Parameters.Add("@szablon_tresc", SqlDbType.VarChar, -1).Value = szablonTresc;
                    comm.Parameters.Add("@Id_Konfiguracji", SqlDbType.Int).Value = glob.IdKonfiguracji;
                    comm.Parameters.Add("@czy_html", SqlDbType.TinyInt).Value = czyHtml;
                    comm.Parameters.Add("@opis", SqlDbType.VarChar, 500).Value = opis;



                    comm.CommandType = CommandType.StoredProcedure;
                    conn.ConnectionString = glob.ConnectionString;
                    conn.Open();

                    comm.ExecuteNonQuery();

                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// proc. wbud. pobiera szablon na podstawie id szablonu
        /// </summary>
        public static DataTable PobierzSzablon(Global glob, int idSzablonu)
        {
            // Loads one template by id. Failures show the message (unless empty or a single space)
            // and return null.
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                DataTable dtKodyEpostaSzablon = new DataTable();

                using (SqlCommand comm = new SqlCommand("dbo.sp_zd_email_pobierzSzablon", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@id_szablonu", SqlDbType.Int).Value = idSzablonu;
                    dtKodyEpostaSzablon.Load(comm.ExecuteReader());
                }
                conn.Close();
                conn.Dispose();
                return dtKodyEpostaSzablon;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message) && ex.Message != " ")
                    Utils.ErrorMessage(ex.Message);
                return null;
            }
        }

        public static void ZapiszDoLogu(string connectionString, string idGrupy, string idSesji, string tytul, string komunikat, bool blad, int? kodStatusu, int kodPoziomu, int? idObiektu, bool zakonczono)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_EPLog_Pozycja_Dodaj]", conn))
                    {
                        comm.Parameters.Add("@IdGrupy", SqlDbType.VarChar).Value = idGrupy != null ? idGrupy : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = idSesji;
                        comm.Parameters.Add("@Funkcja", SqlDbType.VarChar).Value = tytul != null ? tytul : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Komunikat", SqlDbType.VarChar).Value = komunikat != null ? komunikat : System.DBNull.Value.ToString();
                        comm.Parameters.Add("@Szczegoly", SqlDbType.Bit).Value = kodPoziomu;

                        if (kodStatusu.HasValue)
                            comm.Parameters.Add("@KodStatusu", SqlDbType.Int).Value = kodStatusu;
                        else
                            comm.Parameters.Add("@KodStatusu", SqlDbType.Int).Value = System.DBNull.Value;

                        comm.Parameters.Add("@Blad", SqlDbType.Bit).Value = blad;
                        comm.Parameters.Add("@Zakonczono", SqlDbType.Bit).Value = zakonczono;

                        if (idObiektu.HasValue)
                            comm.Parameters.Add("@IdObiektu", SqlDbType.Int).Value = idObiektu;
                        else
                            comm.Parameters.Add("@IdObiektu", SqlDbType.Int).Value = System.DBNull.Value;

                        comm.CommandType = CommandType.StoredProcedure;
                        conn.ConnectionString = connectionString;
                        conn.Open();

                        comm.ExecuteNonQuery();

                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            catch(Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message starts with the
                // method name; only the message text is carried over, the original exception is
                // not attached as InnerException.
                throw new Exception("Błąd w ZapiszDoLogu. " + e.Message);
            }
        }

        /// <summary>
        /// Zwraca wszystkie wpisy dziennika z danej sesji.
        /// </summary>
        /// <param name="connectionString">Connectio string do bazy danych</param>
        /// <param name="idSesji">id sesji, dla której szukane są operacje</param>
        /// <param name="poziomKom">Poziom komunikatów:
        /// 0 - błędy,
        /// 1 - błędy i ostrzeżenia,
        /// 2 - wszystko</param>
        /// <returns>Zwraca pozycje puli logu</returns>
        public static DataTable PobierzOperacjeZLogu(string connectionString, string idSesji, int poziomKom)
        {
            // poziomKom is bound as TinyInt, which holds 0 to 255, so the documented levels fit.
            // Errors are rethrown with the method name as prefix, in the same way as ZapiszDoLogu.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_EPLog_Operacja_Pobierz]", conn))
                    {
                        DataTable dt = new DataTable();
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = idSesji;
                        comm.Parameters.Add("@Szczegoly", SqlDbType.TinyInt).Value = poziomKom;

                        conn.ConnectionString = connectionString;
                        conn.Open();

                        dt.Load(comm.ExecuteReader());
                        conn.Close();
                        conn.Dispose();
                        return dt;
                    }
                }
            }
            catch(Exception e)
            {
                throw new Exception("Błąd w PobierzOperacjeZLogu. " + e.Message);
            }
        }

        /// <summary>
        /// Zwraca grupę operacji z dziennika operacji
        /// </summary>
        /// <param name="glob">Obiekt glob używany przez aplikację</param>
        /// <param name="idGrupy">Id operacji w dzienniku, dla których zwracane są logi</param>
        /// <returns>Zwraca pule logu</returns>
        public static DataTable PobierzGrupeOperacjiZLogu(Global glob, string idGrupy)
        {
            // Loads every log entry of one group id; errors are rethrown with the method name
            // prefixed, carrying only the original message text.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_EPLog_Operacje_Pobierz]", conn))
                    {
                        DataTable dt = new DataTable();
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdGrupy", SqlDbType.VarChar).Value = idGrupy;
                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();
                        dt.Load(comm.ExecuteReader());
                        conn.Close();
                        conn.Dispose();
                        return dt;
                    }
                }
            }
            catch(Exception e)
            {
                throw new Exception("Błąd w PobierzGrupeOperacjiZLogu. " + e.Message);
            }
        }

        /// <summary>
        /// Zwraca id ostatniego przetwarzanego pliku (tego w którym ostatnio zapisano log)
        /// </summary>
        /// <param name="glob">Obiekt glob używany przez aplikację</param>
        /// <param name="idSesji">ID sesji, w której szukane są logi</param>
        /// <returns>id ostatniego przetwarzanego pliku</returns>
        public static int? PobierzObiektIdZLogu(Global glob, string idSesji)
        {
            // Returns the object id the procedure reports for a session, parsed from the scalar's
            // text. Example: scalar 315 becomes "315" and then 315; no row gives null. Any
            // failure, parsing included, is rethrown with the method name prefixed.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_EPLog_ObiektId_Pobierz]", conn))
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = idSesji;
                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();
                        object returnValue = comm.ExecuteScalar();
                        conn.Close();
                        conn.Dispose();
                        if (returnValue != null)
                            return int.Parse(returnValue.ToString());
                        return null;
                    }
                }
            }
            catch(Exception e)
            {
                throw new Exception("Błąd w PobierzObiektIdZLogu. " + e.Message);
            }
        }

        /// <summary>
        /// Usuwa wszystkie logi z daną sesją
        /// </summary>
        /// <param name="glob">Obiekt glob używany przez aplikację</param>
        /// <param name="idSesji">ID sesji, w której szukane są logi</param>
        public static void UsunOperacjeZLogu(Global glob, string idSesji)
        {
            // Runs the delete for every entry of the session id; errors are rethrown with the
            // method name prefixed.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_EPLog_Operacja_Usun]", conn))
                    {
                        DataTable dt = new DataTable();
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = idSesji;
                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();
                        comm.ExecuteNonQuery();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd w UsunOperacjeZLogu. " + e.Message);
            }
        }

        /// <summary>
        /// Dodaje parametr przetwarzania
        /// </summary>
        /// <param name="connectionString">Connectio string do bazy danych</param>
        /// <param name="idSesji">Id Sesji, z którą skojarzony jest parametr</param>
        /// <param name="kod">Kod parametru</param>
        /// <param name="wartosc">Wartość parametru</param>
        public static void DodajParametr(string connectionString, string idSesji, string kod, string wartosc)
        {
            // Stores one code/value pair under a string session id using a raw connection string;
            // PobierzParametry reads parameters back by session id. Errors are rethrown with the
            // method name prefixed.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[ZD_sp_Dodaj_Parametr]", conn))
                    {
                        DataTable dt = new DataTable();
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@IdSesji", SqlDbType.VarChar).Value = idSesji;
                        comm.Parameters.Add("@Kod", SqlDbType.VarChar).Value = kod;
                        comm.Parameters.Add("@Wartosc", SqlDbType.VarChar).Value = wartosc;
                        conn.ConnectionString = connectionString;
                        conn.Open();
                        comm.ExecuteNonQuery();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd w DodajParametr. " + e.Message);
            }
        }
        /// <summary>
        ///   proc. wbud. pobiera załącznik binarny wiadomości
        /// </summary>
        public static DataTable PobierzZalacznikBin(Global glob, int idZalacznika)
        {
            // Loads the stored attachment row for one document id; the table is returned as the
            // procedure shapes it. Errors are rethrown with a fixed prefix and the original
            // message.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    using (SqlCommand comm = new SqlCommand("[dbo].[sp_zd_email_PobierzDokumentPodstawowy]", conn))
                    {
                        DataTable dt = new DataTable();
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.Add("@id_dokumentu_podstawowego", SqlDbType.Int).Value = idZalacznika;
                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();
                        dt.Load(comm.ExecuteReader());
                        conn.Close();
                        conn.Dispose();
                        return dt;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd pobierania załącznika binarnego z bazy. " + e.Message);
            }
        }

        /// <summary>
        /// Pobiera nazwę załącznika binarnego z bazy
        /// </summary>
        /// <param name="glob">Obiekt glob używany przez aplikację</param>
        /// <param name="idDokumentu">Id załącznika</param>
        /// <returns>Nazwa dokumentu</returns>
        public static string PobierzNazweZalacznikaBin(Global glob, int idDokumentu)
        {
            // Returns the stored file name for a document id, or an empty string when no row
            // matches or on any error, after an info message.
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                string nazwa = string.Empty;
                conn.Open();
                DataTable dtZalacznikiBin = new DataTable();
                // WITH (NOLOCK) reads without waiting for shared locks, so it can see rows from
                // uncommitted transactions; TOP 1 keeps at most one name.
                using (SqlCommand comm = new SqlCommand("select top 1 nazwa_pliku from zd_dokument_podstawowy with (nolock) where id_dokumentu_podstawowego = @id_dokumentu_podstawowego", conn))
                {
                    comm.CommandType = CommandType.Text;
                    comm.Parameters.Add("@id_dokumentu_podstawowego", SqlDbType.Int).Value = idDokumentu;
                    object a = comm.ExecuteScalar();
                    if (a != null)
                    {
                        nazwa = a.ToString();
                    }
                }
                conn.Close();
                conn.Dispose();
                return nazwa;
            }
            catch (Exception ex)
            {
                Utils.InfoMessage(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// proc. wbud. Zapisauje token OAuth do bazy
        /// </summary>
        public static void ZapiszTokenOauth(Global glob, int IdKonfiguracji, string token, string refreshToken, DateTime issued, long expiresIn, string userId)
        {
            // Stores an OAuth access token, refresh token, issue time, lifetime in seconds-like
            // units as given, and user id for one account. Errors are shown through
            // Utils.ErrorMessage and not rethrown, so the caller cannot see that the save failed.
            using (SqlConnection conn = new SqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[dbo].[ZD_SP_ZapiszToken]", conn))
                {
                    try
                    {
                        comm.Parameters.Add("@id_konta", SqlDbType.Int).Value = IdKonfiguracji;
                        comm.Parameters.Add("@token", SqlDbType.VarChar, -1).Value = token;
                        comm.Parameters.Add("@refreshToken", SqlDbType.VarChar, -1).Value = refreshToken;
                        comm.Parameters.Add("@issued", SqlDbType.DateTime).Value = issued;
                        comm.Parameters.Add("@expiresIn", SqlDbType.BigInt).Value = expiresIn;
                        comm.Parameters.Add("@userId", SqlDbType.VarChar, 50).Value = userId;
                        comm.CommandType = CommandType.StoredProcedure;
                        conn.ConnectionString = glob.ConnectionString;
                        conn.Open();

                        comm.ExecuteNonQuery();

                        conn.Close();
                        conn.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Utils.ErrorMessage(ex.Message);
                    }
                }
            }
        }


        /// <summary>
        ///  pobiera token OAuth
        /// </summary>
        public static OAuthCredential PobierzTokenOauth(Global glob, int IdKonfiguracji)
        {
            // Reads the token row for one account with an inline query and rebuilds an
            // OAuthCredential from it. No row throws IndexOutOfRangeException at the first
            // Rows[0], which the catch reports and turns into null.
            try
            {
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                DataTable dtTokenOauth = new DataTable();

                using (SqlCommand comm = new SqlCommand("select ACCESS_TOKEN, REFRESH_TOKEN, EXPIRES_IN, DATA_GENEROWANIA, USER_ID from ZD_TOKENY_UZYTKOWNIKA where ID_KONTA = @id_konta", conn))
                {
                    comm.CommandType = CommandType.Text;
                    comm.Parameters.Add("@id_konta", SqlDbType.Int).Value = IdKonfiguracji;
                    dtTokenOauth.Load(comm.ExecuteReader());
                }
                conn.Close();
                conn.Dispose();

                string accessToken = dtTokenOauth.Rows[0]["ACCESS_TOKEN"].ToString();
                string refreshToken = dtTokenOauth.Rows[0]["REFRESH_TOKEN"].ToString();
                // EXPIRES_IN and DATA_GENEROWANIA are read as text and parsed back with long.Parse
                // and DateTime.Parse in the current culture, matching the values stored by
                // ZapiszTokenOauth.
                long expiresIn = long.Parse(dtTokenOauth.Rows[0]["EXPIRES_IN"].ToString());
                DateTime issued = DateTime.Parse(dtTokenOauth.Rows[0]["DATA_GENEROWANIA"].ToString());
                string userId = dtTokenOauth.Rows[0]["USER_ID"].ToString();

                var token = new OAuthCredential(accessToken, refreshToken, issued, expiresIn, userId);
                return token;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message) && ex.Message != " ")
                    Utils.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// zwraca adres strony pomocy pod klucz 
        /// </summary>
        public static Uri FuncPodajUrlHelp(Global glob, string kod)
        {
            // Maps a help key to an address through the scalar function ZD_FN_PrzemapujHelp and
            // returns it as a Uri. @chm has Size 100, so longer keys are truncated when sent.
            try
            {
                string adres = "";
                SqlConnection conn = new SqlConnection(glob.ConnectionString);
                conn.Open();
                using (SqlCommand comm = new SqlCommand("select dbo.ZD_FN_PrzemapujHelp(@chm)", conn))
                {
                    comm.CommandType = CommandType.Text;
                    comm.Parameters.Add("@chm", SqlDbType.VarChar, 100).Value = kod;
                    adres = comm.ExecuteScalar().ToString();
                }
                conn.Close();
                conn.Dispose();
                return new Uri(adres);
            }
            catch
            {
                // Any failure falls back to a fixed absolute help page: a missing result
                // (NullReferenceException on ToString), text that Uri cannot parse as an absolute
                // address (UriFormatException), or a connection error.
                return new Uri("https://help.example/dokumentacja-erp/desktop/docs/moduly-wspolne/e-poczta/epoczta-o-programie");
            }
        }


    }
}
