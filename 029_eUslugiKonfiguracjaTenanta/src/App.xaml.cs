/*
 * Reads startup arguments in one of two forms, seven positional values or a single XML document
 * deserialized into ApplicationParameters, then checks the required values. From those values it
 * builds one Polaczenie and opens exactly one window: BladyKsef, MainWindow or Formatka. The run
 * method picks BladyKsef first, and the businesslink flag decides between the other two. Any
 * exception during parsing, validation or window creation is shown in an Ostrzezenie dialog, and
 * the application then shuts down.
 */
using System;
using System.IO;
using System.Windows;
using WAPROBusinesslink;

namespace eUslugiKonfiguracjaTenanta
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // An empty argument list gets its own message, so the count check below only
                // reports wrong nonzero counts.
                if (e.Args.Length == 0)
                    throw new Exception("Brak przekazanych parametrów");

                // Only two shapes are accepted: seven positional values, or one argument holding
                // the whole XML text.
                if (e.Args.Length != 7 && e.Args.Length != 1)
                    throw new Exception("Niepoprawna ilość parametrów: " + e.Args.Length.ToString());

                // In the seven-argument form, company id, employee id, bc, run method and
                // businesslink keep these defaults, so that form always ends in MainWindow.
                String server = "";
                String sql_database = "";
                String sql_login = "";
                String sql_password = "";
                int buffer_id = 0;
                int id_firmy = 0;
                bool businesslink = false;
                int bc = 0;
                int id_pracownika = 0;
                String metoda_wywolania = "";
                bool encrypt = false;
                bool trustServerCertificate = false;
                int prg_kod = 0;
                Formatka.obsKsef obs_ksef = Formatka.obsKsef.Brak;

                if (e.Args.Length == 7)
                {
                    server = e.Args[0];
                    sql_database = e.Args[1];
                    sql_login = e.Args[2];
                    sql_password = e.Args[3];
                    // The positional form carries no product code, so it is fixed here instead of
                    // being checked like the XML value.
                    prg_kod = 5;
                    // A non-numeric buffer id and a zero buffer id fail with the same message.
                    if (!int.TryParse(e.Args[4], out buffer_id))
                        throw new Exception("Brak ID bufora");
                    else if (buffer_id == 0)
                        throw new Exception("Brak ID bufora");
                    try
                    {
                        // The flags come in as integers, and any nonzero value means true: "1"
                        // gives true and "0" gives false. If either value fails to parse, both
                        // flags fall back to false together, even when the first one parsed.
                        encrypt = Convert.ToBoolean(int.Parse(e.Args[5]));
                        trustServerCertificate = Convert.ToBoolean(int.Parse(e.Args[6]));
                    }
                    catch
                    {
                        encrypt = false;
                        trustServerCertificate = false;
                    }
                }
                else
                {
                    // The single argument is the XML content itself, not a file path, and
                    // StringReader feeds it to the serializer.
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ApplicationParameters));
                    using (TextReader reader = new StringReader(e.Args[0]))
                    {
                        ApplicationParameters o = (ApplicationParameters)serializer.Deserialize(reader);
                        server = o.Connection.Server;
                        sql_database = o.Connection.DataBase;
                        sql_login = o.Connection.Login;
                        sql_password = o.Connection.Password;
                        buffer_id = o.Parameters.BufferId;
                        id_firmy = o.Parameters.CompanyId;
                        // Only the value 1 turns businesslink on. BC is kept as an integer and is
                        // compared with 1 in the same way when the connection is built.
                        businesslink = o.Parameters.Businesslink == 1;
                        obs_ksef = (Formatka.obsKsef)o.Parameters.KseF;
                        prg_kod = o.ProductCodeId;
                        id_pracownika = o.Parameters.UserId;
                        metoda_wywolania = o.Parameters.RunMethod;
                        bc = o.Parameters.BC;
                        // Unlike the positional form, a failed conversion here is not caught
                        // locally, so it ends startup through the outer handler.
                        encrypt = Convert.ToBoolean(o.Parameters.Encrypt);
                        trustServerCertificate = Convert.ToBoolean(o.Parameters.TrustCert);

                        // Checks run in order and only the first missing value is reported. Login
                        // and password are not checked.
                        if (String.IsNullOrEmpty(server))
                            throw new Exception("Nie przekazano nazwy serwera");
                        else if (String.IsNullOrEmpty(sql_database))
                            throw new Exception("Nie przekazano nazwy bazy danych");
                        else if (buffer_id == 0)
                            throw new Exception("Nie przekazano nazwy ID bufora");
                        else if (id_firmy == 0)
                            throw new Exception("Nie przekazano nazwy ID firmy");
                        else if (prg_kod == 0)
                            throw new Exception("Nie przekazano nazwy prg kod");
                    }
                    
                }
                // A null run method from the XML becomes an empty string, so the ToUpper call
                // below cannot throw on null.
                if (String.IsNullOrEmpty(metoda_wywolania))
                    metoda_wywolania = "";

                FloatingPointReset.Action();

                Polaczenie p = new Polaczenie(server, sql_database, buffer_id, id_firmy, id_pracownika, prg_kod, bc == 1, sql_login, sql_password, encrypt, trustServerCertificate);
                // The match ignores case, so "PokazBledyKsef" in any casing opens BladyKsef,
                // whatever the businesslink flag says.
                if (metoda_wywolania.ToUpper() == "POKAZBLEDYKSEF")
                {
                    BladyKsef b = new BladyKsef(p);
                    b.Show();
                }
                else
                    if (!businesslink)
                {
                    MainWindow mw = new MainWindow(p);
                    mw.Show();
                }
                else
                {
                    // obs_ksef is a direct cast of the XML integer. In the positional form it
                    // stays Brak, but that path never reaches this branch.
                    Formatka f = new Formatka(obs_ksef, p);
                    f.Show();
                }
            }
            catch (Exception error)
            {
                // No connection is passed, because the failure may happen before one is created.
                Ostrzezenie o = new Ostrzezenie(error.Message, null);
                o.ShowDialog();
                // The dialog is modal, so shutdown happens only after the user closes the warning.
                Current.Shutdown();
            }
        }
    }
}
