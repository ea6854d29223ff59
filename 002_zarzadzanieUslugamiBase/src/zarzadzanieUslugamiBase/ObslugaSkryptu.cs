/*
 * Splits a SQL script file into batches at lines that hold only GO and runs every batch on one
 * connection inside a single transaction scope. The file is read as Windows-1250 text. Lines are
 * gathered into a batch until a GO line closes it. The batches then run in order, and the scope
 * commits only after all of them succeed. If any batch throws, Complete is never reached, so
 * disposing the scope rolls the work back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Transactions;
using System.Data;


namespace zarzadzanieUslugamiBase
{
    public static class ObslugaSkryptu
    {
        public static void obsluga(string sciezka, string conn)
        {
            try
            {
                List<string> lines = new List<string>();


                string zdanie = "";
                foreach (string linia in File.ReadLines(sciezka, Encoding.GetEncoding("Windows-1250")))
                {
                    // GO is matched after trimming and upper-casing, so "go" and "  Go " also
                    // split. Each kept line is prefixed with a newline: lines "A", "go", "B" give
                    // the batches "\nA" and "\nB".
                    if (linia.ToUpper().Trim() != "GO")
                    {
                        zdanie = zdanie + Environment.NewLine + linia;

                    }
                    if (linia.ToUpper().Trim() == "GO")
                    {
                        // Only an empty accumulator is skipped, so consecutive GO lines add
                        // nothing, but a batch made only of blank lines is still sent.
                        if (!String.IsNullOrEmpty(zdanie))
                        {
                            lines.Add(zdanie);
                        }
                        zdanie = "";
                    }
                }
                // Text after the last GO, or a script with no GO at all, becomes the final batch.
                if (!String.IsNullOrEmpty(zdanie))
                {
                    lines.Add(zdanie);

                }

                TransactionOptions _transactionOptions = new TransactionOptions();
                _transactionOptions.Timeout = TimeSpan.FromSeconds(600);
                // Required joins an ambient transaction if one exists; the connection opened
                // inside the scope enlists in it, and the 600-second scope timeout bounds the
                // whole script.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    using (SqlConnection connection = new SqlConnection(conn))
                    {
                        connection.Open();
                        lines.ForEach(en =>
                        {
                            if (en.ToUpper().Trim() != "GO")
                            {

                                try
                                {
                                    using (SqlCommand command = new SqlCommand(en, connection))
                                    {
                                        command.CommandType = CommandType.Text;
                                        // Zero removes the per-command timeout, so only the scope
                                        // timeout limits a long batch.
                                        command.CommandTimeout = 0;
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception err)
                                {
                                    throw new Exception(err.Message);
                                }
                            }
                        });
                        transactionScope.Complete();
                        connection.Close();
                        SqlConnection.ClearPool(connection);
                    }

                }
            }
            catch
            {
                throw;
            }
        }
    }
}
