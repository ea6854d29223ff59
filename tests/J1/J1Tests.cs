/*
 * Drives loading and saving of the update module's configuration through static Polaczenie and
 * Konfiguracja state, against a SQL Server database and an HTTPS update server started on port
 * 443. Each instance reads the server's port and login from the conf file into Polaczenie's static
 * fields. Each test empties the configuration table and writes its own row before loading, so
 * Konfiguracja.rekord reflects only that row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlmeVik;
using WaproUpdateMain;
using Xunit;

namespace Tests.J1
{
    /// <summary>
    /// J1 (028 configuration): needs the SQL Server stand-in running (stubs/SqlServer, with 010's sql
    /// loaded) and stubs/UpdateServer/setup.sh done (hosts, certificate); the update stand-in is
    /// started here on 127.0.0.1:443 with tests/J1/data.
    /// </summary>
    public class J1Tests
    {
        /// <summary>
        /// The repository root is the first ancestor of the output directory that contains a
        /// "stubs" directory.
        /// </summary>
        private static readonly string root = Korzen();
        private readonly string serwer;

        public J1Tests()
        {
            // Only lines containing '=' and not starting with '#' count. The key is the text
            // before the first '=', and the value is everything after it, so a value may itself
            // contain '='. A repeated key makes ToDictionary throw.
            var conf = File.ReadAllLines(Path.Combine(root, "stubs/SqlServer/SqlServerStandIn.conf"))
                .Where(l => l.Contains('=') && !l.StartsWith("#")).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
            serwer = "127.0.0.1," + conf["port"];
            // These static fields are also what the code under test reads, so every test shares
            // this login.
            Polaczenie.uzytkownik = conf["login"];
            Polaczenie.haslo = conf["password"];
        }

        private static string Korzen()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent;
            return d.FullName;
        }

        [Fact]
        public void LoadChainFillsConfigurationFromDatabaseAndUpdateService()
        {
            using (var conn = new SqlConnection(Polaczenie.zwroc_polaczenie(serwer, Polaczenie.uzytkownik, Polaczenie.haslo)))
            {
                conn.Open();
                // The table is emptied so that pobierz reads exactly the one row inserted next.
                new SqlCommand("delete from WAPRO_KONFIGURACJA", conn).ExecuteNonQuery();
                // TRYB_PRACY 0 reads back as KONFIGURACJA_SERWERA, as the later assertion shows.
                var cmd = new SqlCommand("insert into WAPRO_KONFIGURACJA (TRYB_PRACY, LOGOWANIE_SQL, KATALOG_ZAPISU, AUTO_INSTALACJA) values (@t, @l, @k, @a)", conn);
                cmd.Parameters.AddWithValue("@t", 0);
                cmd.Parameters.AddWithValue("@l", true);
                cmd.Parameters.AddWithValue("@k", @"D:\WAPRO\aktualizacje");
                cmd.Parameters.AddWithValue("@a", true);
                cmd.ExecuteNonQuery();
            }

            Polaczenie.inicjuj_polaczenie(serwer);
            // The connection has to be initialised first. pobierz(true) fills the static
            // Konfiguracja.rekord from the table.
            Konfiguracja.pobierz(true);
            // The server exists only while pobierz_konfiguracje_ws runs. It serves tests/J1/data,
            // which is where kto_zapisal and godzina_instalacji come from.
            using (new UpdateServer.UpdateServer(443, Path.Combine(root, "tests/J1/data"), Path.Combine(root, "stubs/UpdateServer/cert/server.pfx"), "standin"))
                PobieranieDanych.pobierz_konfiguracje_ws(true);

            Assert.Equal(@"D:\WAPRO\aktualizacje", Konfiguracja.rekord.KATALOG_ZAPISU);
            Assert.True(Konfiguracja.rekord.LOGOWANIE_SQL);
            Assert.Equal(AlmeVik.WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.KONFIGURACJA_SERWERA, Konfiguracja.rekord.TRYB_PRACY);
            Assert.Equal("ADMIN", PobieranieDanych.konfiguracja_ws.kto_zapisal);
            Assert.Equal(new DateTime(2026, 12, 1, 22, 0, 0), PobieranieDanych.konfiguracja_ws.godzina_instalacji);

            // A setting changed and saved through the configuration row is read back.
            Konfiguracja.rekord.KATALOG_ZAPISU = @"E:\kopie";
            Konfiguracja.zapisz();
            Konfiguracja.pobierz(true);
            Assert.Equal(@"E:\kopie", Konfiguracja.rekord.KATALOG_ZAPISU);
        }

        [Fact]
        public void ListWindowPicksTheWorkModeFromItsListAndSavesIt()
        {
            using (var conn = new SqlConnection(Polaczenie.zwroc_polaczenie(serwer, Polaczenie.uzytkownik, Polaczenie.haslo)))
            {
                conn.Open();
                new SqlCommand("delete from WAPRO_KONFIGURACJA; insert into WAPRO_KONFIGURACJA (TRYB_PRACY) values (0)", conn).ExecuteNonQuery();
            }
            Polaczenie.inicjuj_polaczenie(serwer);
            Konfiguracja.pobierz(true);
            var komunikaty = new List<string>();
            using (var okno = new OknoKonfiguracjaLista())
            {
                okno.Show();
                var lista = (DataGridView)okno.Controls["lista"];
                // Column 1 of the first row is the work-mode cell. BeginEdit creates its ComboBox
                // editor, and choosing an item there sets the cell's new value.
                lista.CurrentCell = lista.Rows[0].Cells[1];
                lista.BeginEdit(true);
                ((ComboBox)lista.EditingControl).SelectedItem = "KONFIGURACJA_STANOWISKA";
                // The save button's click is handed to BufferTests.Dialogs with the list
                // komunikaty, which afterwards must hold exactly the one confirmation text.
                Tests.Buffer.BufferTests.Dialogs(((Button)okno.Controls["bzapisz"]).PerformClick, komunikaty);
            }
            Assert.Equal("Konfiguracja została zapisana.", Assert.Single(komunikaty));
            Konfiguracja.pobierz(true);
            Assert.Equal(AlmeVik.WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.KONFIGURACJA_STANOWISKA, Konfiguracja.rekord.TRYB_PRACY);
        }

        [Fact]
        public void AdministratorLoginRefusesWrongPassword()
        {
            // The login window connects to the server in serwerWU, so it is set first. A wrong
            // password throws SqlException and leaves the status false; the right one returns
            // true.
            Polaczenie.serwerWU = serwer;
            using (var logowanie = new LogowanieAdministrator())
            {
                Assert.ThrowsAny<SqlException>(() => logowanie.Zaloguj(Polaczenie.uzytkownik, Polaczenie.haslo + "x"));
                Assert.False(logowanie.ZwrocStatusLogowania());
                Assert.True(logowanie.Zaloguj(Polaczenie.uzytkownik, Polaczenie.haslo));
            }
        }
    }
}
