/*
 * Sends mail through the library's exported entry points against the company database, a local
 * SMTP server, and in one test a local IMAP server, then checks delivery, the folder the mail is
 * filed in, and the log. Parameters such as recipients, subject and body are written under a
 * session GUID before an entry point reads them. Results come back as strings holding a mail id or
 * a negative code. The window entry points return only once their window closes, so a Windows
 * Forms timer is started before the call; it finds the window by type name, acts on it through
 * reflection, and after 50 ticks of 200 ms closes every open form.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using Xunit;

namespace Tests.Mail
{
    /// <summary>
    /// The company database FIRMA on the SQL Server stand-in (stubs/SqlServer/start.sh must have run). The library's
    /// connection parameters ("server,database,user,password") carry no port: the stand-in answers on the default 1433.
    /// </summary>
    public static class MailDb
    {
        public const string Parametry = "127.0.0.1,FIRMA,sa,StandIn.2026";
        /// <summary>
        /// The connection string is rebuilt from Parametry on every access.
        /// </summary>
        public static string Cs => Utils.getConnectionString(Parametry);
    }

    // J9: the host writes the session's parameters (as 002 does) and calls WyslijWTleGrupa; the mail goes
    // through the library's own send path (Rebex stand-in -> MailKit) to an SMTP server on 127.0.0.1.
    public class EPocztaSendTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; Konto receives the real one through smtp.Port.
        /// The server is disposed with the test instance.
        /// </summary>
        private readonly MailServer.SmtpServer smtp = new MailServer.SmtpServer(0);
        /// <summary>
        /// The company id is a random seven-digit string, parsed to int wherever it goes into an id
        /// column.
        /// </summary>
        private readonly string firma = new Random().Next(1000000, 9999999).ToString();

        public void Dispose() => smtp.Dispose();

        /// <summary>
        /// The received raw bytes are parsed with MimeKit to read the subject and the HTML body.
        /// </summary>
        private static MimeKit.MimeMessage Mail(MailServer.ReceivedMail mail) => MimeKit.MimeMessage.Load(new MemoryStream(mail.Data));

        private static object Sql(string sql, params object[] wartosci)
        {
            using (var c = new SqlConnection(MailDb.Cs))
            using (var cmd = new SqlCommand(sql, c))
            {
                for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        // A company account of program 7 sending through the local SMTP server, with a default signature;
        // with imapPort it keeps copies of sent mails on the local IMAP server.
        private void Konto(int port, string podpis, int imapPort = 0)
        {
            // In order, the parameters are: the password encoded through
            // ProceduryWbudowane.ZakodujHaslo, the SMTP port, a false individual-account flag, the
            // company id, an IMAP flag that is true only when imapPort > 0, and the IMAP port.
            Sql("insert into zd_konfiguracja (nazwa, adres_email, haslo, login, serwer_poczty_wychodzacej, port_poczty_wychodzacej, ssl_poczty_wychodzacej, " +
                "aut_poczty_wychodzacej, serwer_poczty_przychodzacej, imap_poczty_przychodzacej, id_firmy, id_programu, konto_indywidualne, " +
                "port_poczty_przychodzacej, ssl_poczty_przychodzacej, aut_poczty_przychodzacej) " +
                "values ('Biuro', 'biuro@firma.pl', @p0, 'biuro', '127.0.0.1', @p1, 'brak', 'plain', '127.0.0.1', @p4, @p3, 7, @p2, @p5, 'brak', 'auto')",
                ProceduryWbudowane.ZakodujHaslo(MailDb.Cs, "tajne"), port, false, int.Parse(firma), imapPort > 0, imapPort);
            if (podpis != null)
                Sql("insert into zd_podpisy (id_konfiguracji, nazwa, podpis, domyslny) select max(id), 'Podpis', @p0, @p1 from zd_konfiguracja where id_firmy = @p2",
                    podpis, true, int.Parse(firma));
        }

        /// <summary>
        /// The "Do" value holds two addresses separated by "; ". A fresh group GUID is used unless
        /// one is given, and program "7" matches the account Konto created.
        /// </summary>
        private string Wyslij(string sesja, string temat, string grupa = null)
        {
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Do", "klient@example.com; druga@example.com");
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Temat", temat);
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Tresc", "Faktura w załączeniu.");
            return ePocztaExported.WyslijWTleGrupa(MailDb.Parametry, grupa ?? Guid.NewGuid().ToString(), sesja, firma, "7", "1", "F");
        }

        [Fact]
        public void BackgroundSendIsDeliveredAndLogged()
        {
            using (var imap = new MailServer.ImapServer(0, null))
            {
                Konto(smtp.Port, "<html><body>\n<p class=\"podpis\">Jan Kowalski</p></body></html>", imap.Port);
                string sesja = Guid.NewGuid().ToString();

                string wynik = Wyslij(sesja, "Faktura 1/2026");

                // A positive result is the stored mail's id. On failure, the code and the
                // library's message for it go into the assertion text.
                Assert.True(int.Parse(wynik) > 0, "exit code " + wynik + ": " + ePocztaExported.PobierzKomunikat(MailDb.Parametry, sesja, wynik, "1"));
                MailServer.ReceivedMail mail = Assert.Single(smtp.Received);
                Assert.Equal(2, mail.To.Count);
                Assert.Equal("Faktura 1/2026", Mail(mail).Subject);
                Assert.Contains("Faktura w załączeniu.", Mail(mail).HtmlBody);
                // The log entry for the session points at the same mail id that was returned.
                Assert.Equal(wynik, ePocztaExported.PobierzObiektIdZLogu(MailDb.Parametry, sesja));
                Assert.Contains("Wiadomość została wysłana", ePocztaExported.PobierzKomunikat(MailDb.Parametry, sesja, wynik, "0"));
                Assert.Equal("Sent", Sql("select f.kod from zd_emaile e join zd_foldery f on f.id_folderu = e.id_folderu where e.id = @p0", int.Parse(wynik)));
                // The IMAP server received exactly one append, into the "Sent" folder, carrying
                // the raw mail with its subject header.
                var kopia = Assert.Single(imap.Appended);
                Assert.Equal("Sent", kopia.Key);
                Assert.Contains("Subject: Faktura 1/2026", kopia.Value);
            }
        }

        // Rules of the send path: a default signature is not required to hold '<p class=', and a mail that
        // could not be sent waits in the Outbox (-3) as not sent.
        [Fact]
        public void SignatureWithoutClassAndUnreachableServer()
        {
            Konto(smtp.Port, "<p>Jan Kowalski</p>");
            string wynik = Wyslij(Guid.NewGuid().ToString(), "Podpis bez klasy");
            Assert.True(int.Parse(wynik) > 0, "exit code " + wynik);
            string tresc = Mail(Assert.Single(smtp.Received)).HtmlBody;
            // The body text comes before the signature, so a signature without a class is appended
            // after the content.
            Assert.True(tresc.IndexOf("Faktura w załączeniu.") < tresc.IndexOf("Jan Kowalski"), tresc);

            // With the SMTP server stopped, the send returns -3, yet the mail is still logged
            // under the session with an id.
            smtp.Dispose();
            string sesja = Guid.NewGuid().ToString();
            Assert.Equal("-3", Wyslij(sesja, "Serwer niedostępny"));
            int id = int.Parse(ePocztaExported.PobierzObiektIdZLogu(MailDb.Parametry, sesja));
            Assert.Equal("Outbox", Sql("select f.kod from zd_emaile e join zd_foldery f on f.id_folderu = e.id_folderu where e.id = @p0", id));
            Assert.Equal(false, Sql("select email_wyslany from zd_emaile where id = @p0", id));
        }
    
        // J10: the history window of a group (PokazOknoZLogu) lists each send of the group with its status.
        [Fact]
        public void OperationsHistoryWindowListsTheGroupsSends()
        {
            Konto(smtp.Port, null);
            string grupa = Guid.NewGuid().ToString(), sesja = Guid.NewGuid().ToString();
            Assert.True(int.Parse(Wyslij(sesja, "Historia", grupa)) > 0);

            System.Data.DataTable wiersze = null;
            int tykniecia = 0;
            // A Windows Forms timer ticks only while a message loop runs on this thread, which the
            // window's own loop provides during PokazOknoZLogu.
            var zegar = new System.Windows.Forms.Timer { Interval = 200 };
            zegar.Tick += (s, e) =>
            {
                var otwarte = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
                var okno = otwarte.FirstOrDefault(f => f.GetType().Name == "Operacje");
                if (okno == null)
                {
                    // anything else (an error box) is closed after 10 s so the test fails instead of waiting
                    if (++tykniecia > 50) { zegar.Stop(); otwarte.ForEach(f => f.Close()); }
                    return;
                }
                zegar.Stop();
                // The grid is a private field of the window, so it is read through reflection. Its
                // DataSource holds the rows the window shows.
                object siatka = okno.GetType().GetField("grdControlOperacje", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno);
                wiersze = (System.Data.DataTable)siatka.GetType().GetProperty("DataSource").GetValue(siatka);
                okno.Close();
            };
            zegar.Start();
            // Closing the window makes PokazOknoZLogu return "-10". The rows were captured in the
            // tick just before the close.
            Assert.Equal("-10", ePocztaExported.PokazOknoZLogu(MailDb.Parametry, grupa));

            Assert.NotNull(wiersze);
            // The group had one send, so exactly one row is expected, showing its session, subject
            // and status "Wykonano".
            System.Data.DataRow wiersz = Assert.Single(wiersze.Rows.Cast<System.Data.DataRow>());
            Assert.Equal(sesja, wiersz["ID_SESJI"]);
            Assert.Equal("Historia", wiersz["TYTUL"]);
            Assert.Equal("Wykonano", wiersz["STATUS"]);
        }
    
        // J9 from a window: PokazOknoDoWysylki opens the send window with the session's parameters; Wyślij sends it.
        [Fact]
        public void WindowSendIsDeliveredAndReturnsTheMailId()
        {
            Konto(smtp.Port, null);
            string sesja = Guid.NewGuid().ToString();
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Do", "klient@example.com");
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Temat", "Z okna");
            ProceduryWbudowane.DodajParametr(MailDb.Cs, sesja, "Tresc", "<p>Oferta</p>");
            int tykniecia = 0;
            var zegar = new System.Windows.Forms.Timer { Interval = 200 };
            zegar.Tick += (s, e) =>
            {
                var otwarte = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
                var okno = otwarte.FirstOrDefault(f => f.GetType().Name == "EdycjaEmaila");
                // tykniecia counts up twice on ticks where the window is open. With the window
                // open from the first tick, the check sees 0 and then 2, so Send is clicked on the
                // second tick.
                if (okno != null && tykniecia++ == 2)
                {
                    object wyslij = okno.GetType().GetField("sBtnWyslij", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno);
                    wyslij.GetType().GetMethod("PerformClick").Invoke(wyslij, null);
                }
                // This is the same 50-tick limit. It counts up once on a tick without the window
                // and twice on a tick with it.
                if (++tykniecia > 50) { zegar.Stop(); otwarte.ForEach(f => f.Close()); }
            };
            zegar.Start();

            string wynik = ePocztaExported.PokazOknoDoWysylki(MailDb.Parametry, sesja, firma, "7", "1", "F");
            // The timer is stopped as soon as the entry point returns, so it cannot close forms
            // opened by later code.
            zegar.Stop();

            Assert.True(int.Parse(wynik) > 0, "exit code " + wynik);
            Assert.Equal("Z okna", Mail(Assert.Single(smtp.Received)).Subject);
            Assert.Equal("Sent", Sql("select f.kod from zd_emaile e join zd_foldery f on f.id_folderu = e.id_folderu where e.id = @p0", int.Parse(wynik)));
        }
    
        // J10 templates: the template editor's save (sp_zd_email_ZapiszSzablon) keeps the subject.
        [Fact]
        public void TemplateIsSavedWithItsSubject()
        {
            // ZapiszSzablon with id 0 creates a new template. The name includes the company id, so
            // the lookup below finds exactly one row.
            var glob = new Global(MailDb.Parametry) { IdProgramu = 7, IdKonfiguracji = 1 };
            string nazwa = "Szablon " + firma;

            ProceduryWbudowane.ZapiszSzablon(glob, 0, nazwa, "Faktura {nr}", "<p>W załączeniu faktura.</p>", 1, "Faktury");

            // Single throws if the name matches no template or more than one.
            var wiersz = ProceduryWbudowane.PobierzListeSzablonow(glob).Rows.Cast<System.Data.DataRow>().Single(r => (string)r["NAZWA"] == nazwa);
            Assert.Equal("Faktura {nr}", wiersz["temat"]);
        }

        // Runs akcja on the host's window once its grid shows rows; anything left open is closed after 10 s.
        private static void WOknie(string okno, Action<System.Windows.Forms.Form, DevExpress.XtraGrid.Views.Grid.GridView> akcja)
        {
            int tykniecia = 0;
            var zegar = new System.Windows.Forms.Timer { Interval = 200 };
            zegar.Tick += (s, e) =>
            {
                var otwarte = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
                var f = otwarte.FirstOrDefault(x => x.GetType().Name == okno);
                var widok = f?.GetType().GetField("grViewSzablony", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (widok != null && widok.RowCount > 0) { zegar.Stop(); try { akcja(f, widok); } catch (Exception) { otwarte.ForEach(x => x.Close()); } }
                else if (++tykniecia > 50) { zegar.Stop(); otwarte.ForEach(x => x.Close()); }
            };
            zegar.Start();
        }

        // J10 template windows: a template chosen in an operation's cell (PokazOknoPrzypisaniaSzablonow) is saved for
        // the account; the templates window in pick mode (PokazOknoSzablonow, Tryb 0) returns the chosen template's id.
        [Fact]
        public void TemplateIsAssignedInItsCellAndPicked()
        {
            Konto(smtp.Port, null);
            string nazwa = "Wybrany " + firma, kod = "OP" + firma;
            ProceduryWbudowane.ZapiszSzablon(new Global(MailDb.Parametry) { IdProgramu = 7 }, 0, nazwa, "Temat", "<p>Treść</p>", 1, "");
            int id = Convert.ToInt32(Sql("select max(id_szablonu) from zd_email_szablony where nazwa = @p0", nazwa));
            // The operation code is unique to this company id, so its row can be found in the grid
            // by KOD_OPERACJI.
            Sql("insert into zd_email_operacje values (@p0, 'Operacja testowa')", kod);

            WOknie("PrzypisanieSzablonow", (okno, widok) =>
            {
                // The template id is typed into the focused row's ID_SZABLONU cell, and
                // CloseEditor posts it. No save button is pressed; the assignment is in the
                // database after the window closes.
                widok.FocusedRowHandle = Enumerable.Range(0, widok.RowCount).First(h => (string)widok.GetRowCellValue(h, "KOD_OPERACJI") == kod);
                widok.FocusedColumn = widok.Columns["ID_SZABLONU"];
                widok.ShowEditor();
                widok.ActiveEditor.EditValue = id;
                widok.CloseEditor();
                okno.Close();
            });
            Assert.Equal("0", ePocztaExported.PokazOknoPrzypisaniaSzablonow(MailDb.Parametry, Guid.NewGuid().ToString(), firma, "7", "1", "F"));
            // The join through the account limits the check to this company's assignment of the
            // operation.
            Assert.Equal(id, Convert.ToInt32(Sql("select s.id_szablonu from zd_email_szablony_operacji s join zd_konfiguracja k on k.id = s.id_konfiguracji where s.kod_operacji = @p0 and k.id_firmy = @p1", kod, int.Parse(firma))));

            WOknie("Szablony", (okno, widok) =>
            {
                widok.FocusedRowHandle = Enumerable.Range(0, widok.RowCount).First(h => (string)widok.GetRowCellValue(h, "NAZWA") == nazwa);
                ((System.Windows.Forms.Button)okno.GetType().GetField("sBtnWybierz", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno)).PerformClick();
            });
            Assert.Equal(id.ToString(), ePocztaExported.PokazOknoSzablonow(MailDb.Parametry, Guid.NewGuid().ToString(), firma, "7", "1", "F", "0"));
        }
    }
}
