/*
 * Sends buffered outgoing documents to an exchange service, or to its check, through database
 * procedures, and reports each outcome in message boxes. WyslijDoKSeF checks one document's
 * direction, status, attachments and check errors, then picks the normal send or the forced send.
 * With several documents selected it confirms once and calls itself for each. BL_UruchomProcedure
 * turns a method name into a procedure call, runs it on its own SqlConnection and hands the
 * returned ID to BL_UruchomMetode, which runs a library method on it. Lookups through FuncSQL use
 * the XPO session instead, so two separate connections are in play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;

namespace PELSANIA.RALSAVEL.Fakturka.UI.Buffer.ViewModel
{
    /// <summary>
    /// Fakturka buffer view model; passes ProductCodeId.Fakturka and 1 to the shared base, and adds
    /// sending buffered outgoing documents, one at a time, to the exchange service or to its check.
    /// </summary>
    public class DocumentBufferViewModel : PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel.DocumentBufferViewModel
    {

        /// <summary>
        /// The product code and the 1 are fixed here, so callers pass only the session.
        /// </summary>
        public DocumentBufferViewModel(Session session)
            : base(session, ProductCodeId.Fakturka, 1)
        {
        }

        public int PobierzUprawnienie(string cStr)
        {
            return(1);
        }

        public void MSG_Informacja(string cStr) {
            MessageBox.Show(cStr);
        }

        public void MSG_Ostrzezenie(string cStr)
        {
            MessageBox.Show(cStr);
        }

        /// <summary>
        /// Shows Yes and No buttons with an empty caption. Every caller below goes on only when the
        /// answer is DialogResult.Yes.
        /// </summary>
        private DialogResult MSG_Pytanie(string cStr)
        {
            DialogResult pyt = MessageBox.Show(cStr, "", MessageBoxButtons.YesNo);
            return pyt;
        }

        private int records()
        {
            return(0);
        }

        /// <summary>
        /// Returns a when w is true and b otherwise. Below, bc = 0 always picks the first wording
        /// and any other bc picks the second.
        /// </summary>
        private string choose(bool w, string a, string b)
        {
            string function_result = a;
            if (!w)
            {
               function_result = b;
            }
            return function_result;
        }

        private string clip(int a)
        {
            string function_result = "";
            function_result = a.ToString();
            function_result.Trim();
            return function_result;
        }

        private string clip(string cStr)
        {
            string function_result = cStr;
            function_result.Trim();
            return function_result;
        }

        /// <summary>
        /// Runs cStr on the XPO session, not on the SqlConnection that BL_UruchomProcedure opens.
        /// Callers compare the text result with "1" or "0" by string equality.
        /// </summary>
        private string FuncSQL(string cStr)
        {
            string function_result;
            object obj = base.Session.ExecuteScalar(cStr);
            // The value as text: a number ("1", "0") or an error text; no row or NULL gives "".
            function_result = System.Convert.ToString(obj);
            // Convert.ToString gives "" for null and DBNull, so this branch does not run for the
            // values read here.
            if (function_result == null)
            {
                function_result = "";
            };
            return function_result;
        }

        private void ExecSQL(string cStr)
        {
        }

        private int errorcode()
        {
            return(0);
        }

        private string fileerror()
        {
            string function_result = "";
            return function_result;
        }

        private void CloseSQL()
        {
        }

        private void next()
        {
        }

        /// <summary>
        /// Sends one buffered document; bc == 0 picks the exchange service wording, any other value
        /// the check wording. With several documents selected it asks for confirmation once, then
        /// sends each of them as one document.
        /// </summary>
        public void WyslijDoKSeF(BUF_DOKUMENT document, List<BUF_DOKUMENT> documents, int bc)
        {
            //Wysyłka dokumentów do KSeF
            string metoda;
            int exists, z;
            int dos_se, dh_id = 0;
            int wear = 1;
            string kodSt = "", txtBlad;
            int rek_out = 0, buf_id = 0;
            string wez = "";


            z = 0;
            dos_se = 0;
            rek_out = 0;
            metoda = "BLMT_DOCUMENT_SEND";
            exists = 0;

            // A null document leaves buf_id at 0, which blocks the one-document path. So with a
            // null document and at most one selection, nothing is sent and no message appears.
            if (document == null)
            {
                buf_id = 0;
            }
            else
            {
                buf_id = document.ID_BUF_DOKUMENT;
                dh_id = document.ID_DOKUMENTU;
                wear = (int)document.WE_WY;
                kodSt = document.KOD_STATUSU;
                var typ = document.TYP;

                // Only an invoice sets wez. Then the check uses the source document ID dh_id,
                // while every other type is checked with 0.
                if (typ == TypDokumentu.Faktura)
                {
                    wez = "DH";
                }
            }

            // A single selection counts as none, so the one-document path runs on document; two or
            // more go to the bulk prompt and then each through the one-document path.
            exists = documents.Count;
            if (exists == 1) exists = 0;
            if (exists == 0)
            {
                if (buf_id > 0)
                {
                    // WE_WY cast to int is 0 for an incoming document, which is refused before any
                    // query runs.
                    if (wear == 0)
                    {
                        MSG_Ostrzezenie("Nie można wysłać dokumentu przychodzącego " + choose(bc == 0, "do Busiensslink", "do kontroli Businesscheck") + ".");
                        return;
                    }

                    // A document with status "W" needs a Yes to be resent. Any other answer ends
                    // the call for this document only, so in bulk mode the loop moves on to the
                    // next one.
                    if (kodSt == "W")
                    {
                        if (MSG_Pytanie("Dokument posiada status Wysłany (W)|" + "Czy wysłać ponownie " + choose(bc == 0, "do Busiensslink", "do kontroli Businesscheck") + "?") != DialogResult.Yes)
                        {
                            return;
                        }
                        dos_se = 1;
                    }

                    // For buf_id 42 the query is "select 1 from buf_zalacznik where
                    // id_buf_dokument = 42 and plik is null". It gives "1" when any attachment row
                    // lacks its file and "" otherwise, so one missing file blocks the send.
                    if (FuncSQL("select 1 from buf_zalacznik where id_buf_dokument = " + buf_id.ToString() + " and plik is null") == (1).ToString())
                    {
                        MSG_Ostrzezenie("Nie można wysłać dokumentu, który ma usunięte załączniki!");
                        return;
                    }

                    z = 0;
                    if (clip(wez) == "DH")
                    {
                        z = dh_id;
                    }

                    // The check function gets z. Only an exact "0" leads to the normal send with
                    // the buffer ID; any other text, including "" for NULL, leads to the error
                    // prompt.
                    if (FuncSQL("select dbo.WAPROERP_PELSANIA_Uslugi_Func_CzyBladyBC(" + z.ToString() + ")") == (0).ToString())
                    {
                        metoda = "BLMT_DOCUMENT_SEND";
                        // A result of 1 means the procedure returned a positive ID and the library
                        // method ran without an exception. rek_out then holds that ID for the
                        // error lookup.
                        if (BL_UruchomProcedure(metoda, buf_id, ref rek_out, bc) == 1)
                        {
                            // rek_out is the ID that BL_UruchomProcedure returned; an empty or
                            // null error column yields no row, so FuncSQL returns "".
                            txtBlad = FuncSQL("select dbo.WAPROERP_PELSANIA_Uslugi_Func_BL_PobierzBlad(blad) from WAPROERP_PELSANIA_USLUGI_BLMT_DOCUMENT_SEND_IN where ID = " + rek_out.ToString() + " and ISNULL(BLAD,'') <> ''");
                            if (clip(txtBlad) != "")
                            {
                                MSG_Ostrzezenie("Wysyłanie dokumentu " + choose(bc == 0, "do Busiensslink", "do kontroli Businesscheck") + " zakończyło się niepowodzeniem.|" + clip(txtBlad));
                            }
                            else
                            {
                                MSG_Informacja("Wysyłanie dokumentu " + choose(bc == 0, "do Busiensslink", "do kontroli Businesscheck") + " zostało zakończone.|Wynik operacji sprawdź analizując status dokumentu.");
                            }
                        }
                        else
                        {
                            // Reached when the result is 0: an unknown method, no positive ID, or
                            // a library exception whose message was already shown.
                            MSG_Ostrzezenie("Wysyłanie dokumentu " + choose(bc == 0, "do Busiensslink", "do kontroli Businesscheck") + " zakończyło się niepowodzeniem.");
                        }
                    }
                    else
                    {
                        if (MSG_Pytanie("Kontrola Businesscheck dla dokumentu wykazała błędy. Czy chcesz kontynuować wysyłanie?") == DialogResult.Yes)
                        {
                            // The forced send passes z, the source document ID, rather than
                            // buf_id. For a document that is not an invoice, z is 0.
                            metoda = "BLMT_DOCUMENT_SEND_GO";
                            if (BL_UruchomProcedure(metoda, z, ref rek_out, bc) == 1)
                            {
                                // Same lookup as for the normal send, but it reads the input table
                                // of the forced-send method.
                                txtBlad = FuncSQL("select dbo.WAPROERP_PELSANIA_Uslugi_Func_BL_PobierzBlad(blad) from WAPROERP_PELSANIA_USLUGI_BLMT_DOCUMENT_SEND_GO_IN where ID = " + rek_out.ToString() + " and ISNULL(BLAD,'') <> ''");
                                if (clip(txtBlad) != "")
                                {
                                    MSG_Ostrzezenie("Wysyłanie dokumentu zakończyło się niepowodzeniem.|" + clip(txtBlad));
                                }
                                else
                                {
                                    MSG_Informacja("Wysyłanie dokumentu zostało zakończone.|Wynik operacji sprawdź analizując status dokumentu.");
                                }
                            }
                        }
                        else
                        {
                            MSG_Ostrzezenie("Wysyłanie dokumentu zakończyło się niepowodzeniem.");
                        }
                    }
                }
            }
            else
            {
                // Here exists is the real count and is at least 2. For 3 selected documents the
                // prompt ends in "Ilość: 3". A No ends the whole batch before anything is sent.
                if (MSG_Pytanie("Czy wysłać zaznaczone dokumenty?|Ilość: " + clip(exists)) != DialogResult.Yes)
                {
                    return;
                }
                foreach (var selected in documents)
                {
                    // Each inner call gets an empty list, so it takes the one-document path and
                    // never recurses further. Every document still shows its own prompts and
                    // result messages.
                    WyslijDoKSeF(selected, new List<BUF_DOKUMENT>(), bc);
                }
            }
        }

        /// <summary>
        /// Builds a procedure call from metoda, runs it, and gives back the ID it returns in
        /// id_rek_out. Returns 0 for an unknown method or an error, otherwise BL_UruchomMetode's
        /// result (1 = success, 0 = exception), or 0 when no ID came back.
        /// </summary>
        private int BL_UruchomProcedure(string metoda, int id_rekordu, ref int id_rek_out, int bc)
        { //technika wywołania Ralsavel poprzez funkcje bazodanowe
            int function_result;
            int op = 0;
            string strsql, alias;
            int okno;
            int varTenant = 11000001;
            // function_result starts at 1 and is read only as the first argument of
            // SL_TENANT_STATS. The method returns op, or 0 on the early exits.
            function_result = 1;
            // This connection string feeds the direct SqlConnection calls below, apart from the
            // XPO session.
            string optStr = PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters.ApplicationParameters.Instance.Connection.DbConnection.ConnectionString;
            int operator_id = 1;

            if (clip(metoda) == ("BLMT_SERVICE_INFO"))
            {
                strsql = "BL_PobierzStatusUslugi(" + operator_id.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_DOCUMENT_SEND"))
            {
                // With id_rekordu 42 and bc 0 this gives "BL_DokumentWyslij(1,42,11000001,0, 0)".
                strsql = "BL_DokumentWyslij(" + operator_id.ToString() + "," + id_rekordu.ToString() + "," + varTenant.ToString() + ",0, " + bc.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_DOCUMENT_SEND_GO"))
            {
                strsql = "BL_DokumentWyslij_GO(" + operator_id.ToString() + "," + id_rekordu.ToString() + "," + varTenant.ToString() + "," + bc.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_DOCUMENT_INVALIDATE"))
            {
                strsql = "BL_DokumentAnuluj(" + operator_id.ToString() + "," + id_rekordu.ToString() + "," + varTenant.ToString() + "," + bc.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_DOCUMENT_GET_CONFIRM"))
            {
                strsql = "BL_DokumentPotwierdz(" + operator_id.ToString() + "," + id_rekordu.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_MAPS_SEND"))
            {
                strsql = "BL_MapaWyslij(" + operator_id.ToString() + "," + id_rekordu.ToString() + ")";
            }
            else if (clip(metoda) == ("BLMT_PARTNER_FIND"))
            {
                strsql = "BL_WyszukajPartnera(" + operator_id.ToString() + "," + id_rekordu.ToString() + ")";
            }
            else if (clip(metoda) == ("SL_TENANT_STATS"))
            {
                // This branch also reads id_rek_out as an input and passes it as the third
                // argument.
                var platId = id_rekordu;
                var doId = id_rek_out;
                strsql = "WAPROERP_PELSANIA_Uslugi_Proc_BL_PobierzStatystykiUzycia(" + function_result.ToString() + ",11," + doId.ToString() + "," + platId.ToString() + ")";
            }
            else
            {
                // An unknown name returns 0 before any database call and leaves id_rek_out
                // unchanged.
                return(0);
            }

            alias = metoda;
            okno = 0;

            ExecSQL("call " + strsql);
            if (errorcode() != 0)
            {
                MSG_Ostrzezenie(fileerror());
                CloseSQL();
                return(0);
            }
            else
            {
                int ni1 = 0;
                int ni2 = 0;
                next();

                if (errorcode() == 0)
                {
                    //przepisywanie wyniku z tabeli do zmiennej
                    try
                    {
                        // Removing the parentheses turns the text into a positional T-SQL
                        // procedure call. For example, "BL_DokumentWyslij(1,42,11000001,0, 0)"
                        // becomes "BL_DokumentWyslij 1,42,11000001,0, 0 ", which runs without EXEC
                        // because it is the first statement of the batch.
                        strsql = strsql.Replace("(", " ");
                        strsql = strsql.Replace(")", " ");

                        using (var connection = new System.Data.SqlClient.SqlConnection(optStr))
                        {
                            connection.Open();

                            using (var command = new System.Data.SqlClient.SqlCommand(strsql, connection))
                            {
                                command.CommandType = System.Data.CommandType.Text;

                                // The first column of the first row is cast to int. A null from an
                                // empty result, or any non-int value, throws, and the bare rethrow
                                // passes that exception out through WyslijDoKSeF.
                                ni2 = (int)command.ExecuteScalar();
                            }

                            connection.Close();
                        }
                    }
                    catch
                    {
                        throw;
                    }

                    // Only a positive ID counts. A 0 or negative value leaves op at 0 and
                    // id_rek_out unchanged.
                    ni1 = ni2;

                    CloseSQL();

                    if (ni1 > 0)
                    {
                        // op takes the library result, so a returned ID with a failed library call
                        // still gives 0, even though id_rek_out is set.
                        op = BL_UruchomMetode(alias, ni1, okno);
                        id_rek_out = ni1;
                    }

                    // After a normal send that returned an ID, the follow-up procedure runs for
                    // that ID whatever op is. It gets its own connection, and no result is read.
                    if (ni1 > 0 && clip(metoda) == ("BLMT_DOCUMENT_SEND"))
                    {
                        //obsluga po wysyłce, gdyż mamy wtedy sprawdzony status
                        ExecSQL("call BL_DokumentObslugaPoWyslaniu(" + ni1.ToString() + ")");

                        strsql = "BL_DokumentObslugaPoWyslaniu(" + ni1.ToString() + ")";
                        try
                        {
                            strsql = strsql.Replace("(", " ");
                            strsql = strsql.Replace(")", " ");

                            using (var connection = new System.Data.SqlClient.SqlConnection(optStr))
                            {
                                connection.Open();

                                using (var command = new System.Data.SqlClient.SqlCommand(strsql, connection))
                                {
                                    command.CommandType = System.Data.CommandType.Text;

                                    command.ExecuteNonQuery();
                                }

                                connection.Close();
                            }
                        }
                        catch
                        {
                            throw;
                        }

                        CloseSQL();
                    }
                }
                else
                {
                    MSG_Ostrzezenie("Błąd wysyłania dokumentu " + strsql);
                    CloseSQL();
                    return(0);
                }
            }
            return op;
        }

        /// <summary>
        /// Runs the library registration method for the record; metoda and okno are not used.
        /// Returns 1 on success and 0 after showing the exception message.
        /// </summary>
        private int BL_UruchomMetode(string metoda, int id_rekordu,
                         int okno)
        { //technika wywołania Ralsavel poprzez metodę biblioteki
            int function_result;
            try
            {
                function_result = 0;

                // A fresh parameter object is filled from the application-wide
                // ApplicationParameters instance on each call, and a new FaktBusinessLink is built
                // from it each time.
                var builderParams = new Common.Core.BusinessLogic.ApplicationContext.ApplicationParameters();

                builderParams.ConnectionString = PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters.ApplicationParameters.Instance.ConnectionString;
                builderParams.LicenseInfo = PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters.ApplicationParameters.Instance.LicenseInfo;
                builderParams.Parameters = PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters.ApplicationParameters.Instance.Parameters;
                builderParams.ProductCodeId = PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters.ApplicationParameters.Instance.ProductCodeId;

                PELSANIA.RALSAVEL.Fakturka.Core.BusinessLink.FaktBusinessLink fakt = new PELSANIA.RALSAVEL.Fakturka.Core.BusinessLink.FaktBusinessLink(builderParams);

                var parametr1 = id_rekordu;
                System.IntPtr parametr2 = System.IntPtr.Zero;
                // parametr1 is passed by ref, and whatever RunMethod writes back into it is
                // dropped.
                fakt.RunMethod(Fakturka.Core.BusinessLink.FaktMethod.RegistrationCreateAutorun,
                                  ref parametr1,
                                  parametr2);
                function_result = 1;
            }
            catch (System.Exception error)
            {
                // The exception is shown and absorbed here, so callers see only the 0.
                MessageBox.Show(error.Message);
                function_result = 0;
            }
            return function_result;
        }
    }
}
