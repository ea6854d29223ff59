/*
 * Runs the shared connection, configuration, history and description-definition classes against a
 * SQL Server database whose port and login come from a key=value conf file. Each test instance
 * draws a random company id, so rows written by different tests and runs do not meet. Helpers run
 * single statements through the connection's own open and close. A connection is made either
 * directly for the company, or by first inserting a buffer row whose identity becomes the id given
 * to the longer constructor. The tests cover the licence lookup, the structure-version check,
 * configuration creation, history filtering and saving languages and definitions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WAPROBusinesslink;
using Xunit;

namespace Tests.Businesslink
{
    /// <summary>
    /// WAPROBusinesslink (shared by 029 and 004) against stubs/SqlServer (Businesslink/sql loaded, company database FIRMA)
    /// and stubs/Businesslink, the BusinessLink service stand-in that answers unpaid. The WPF windows themselves can't run here.
    /// </summary>
    public class BusinesslinkTests
    {
        /// <summary>
        /// This static initializer runs once for the class. If FindConf throws, the type fails to
        /// initialise and every test in the class fails.
        /// </summary>
        static readonly string[] Conf = File.ReadAllLines(FindConf());
        static string FindConf()
        {
            // The environment variable wins. Otherwise the search walks up from the output
            // directory and returns the first ancestor that holds the conf file.
            if (Environment.GetEnvironmentVariable("STANDIN_CONF") != null) return Environment.GetEnvironmentVariable("STANDIN_CONF");
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "stubs/SqlServer/SqlServerStandIn.conf"))) return Path.Combine(d.FullName, "stubs/SqlServer/SqlServerStandIn.conf");
            throw new FileNotFoundException("SqlServerStandIn.conf");
        }
        /// <summary>
        /// Returns the text after "key=" on the first line starting with it; a key with no line
        /// makes First throw. For key "port", a line "port=X" gives "X".
        /// </summary>
        static string Setting(string key) => Conf.First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);

        /// <summary>
        /// kv alternates parameter name and value. The connection is opened and closed around each
        /// call, so callers never hold it open. Both "no row" and a NULL value come back as null,
        /// because ExecuteScalar gives null for the first and DBNull for the second.
        /// </summary>
        static object Sql(Polaczenie p, string sql, params object[] kv)
        {
            p.otworz();
            try
            {
                using (var cmd = new System.Data.SqlClient.SqlCommand(sql, p.cn))
                {
                    for (int i = 0; i < kv.Length; i += 2) cmd.Parameters.AddWithValue((string)kv[i], kv[i + 1]);
                    object o = cmd.ExecuteScalar();
                    return o == DBNull.Value ? null : o;
                }
            }
            finally { p.zamknij(); }
        }

        /// <summary>
        /// The id is drawn in [100000, 900000). xUnit builds a new instance for each test, so each
        /// test gets its own company id.
        /// </summary>
        readonly int firma = new Random().Next(100000, 900000);

        // The connection 004's MetodyApi opens (company, program, encrypt/trust flags).
        Polaczenie Polacz(int prg = 3) => new Polaczenie("127.0.0.1," + Setting("port"), "FIRMA", firma, Setting("login"), Setting("password"), false, true, prg);

        // The connection App.Application_Startup (029) opens from the start arguments: buffer id, company 0, product code.
        Polaczenie PolaczZBufora(string kod_uslugi, int prg = 3)
        {
            // This first connection only inserts the buffer row. The row carries the company,
            // program, licence number and tax id that zaladuj later reads back.
            Polaczenie p = Polacz(prg);
            int bufor = Convert.ToInt32(Sql(p, "insert into WAPROERP_PELSANIA_Uslugi_Bufor (KOD_USLUGI, ID_FIRMY, PRG_KOD, NUMER_LICENCJI, DZIERZAWCA_NIP) values (@K, @F, @P, 'MAG-1234', '5250001009'); select convert(int, SCOPE_IDENTITY())",
                "@K", kod_uslugi, "@F", firma, "@P", prg));
            // The buffer id and company 0 are passed here. The real company id is known only after
            // zaladuj reads the buffer row, as the first test asserts.
            return new Polaczenie("127.0.0.1," + Setting("port"), "FIRMA", bufor, 0, 1, prg, false, Setting("login"), Setting("password"), false, true);
        }

        [Fact]
        public async Task J4_tenant_start_finds_no_licence_and_the_update_is_refused_unpaid()
        {
            // "businesslink" is a service code with a matching structure-version row, so
            // wersja_strukturBLSPR comes out true. The random codes in the next test do not have
            // such a row.
            Polaczenie p = PolaczZBufora("businesslink");
            p.zaladuj();
            Assert.Equal(firma, p.id_firmy);
            Assert.Equal("MAG-1234", p.aplikacja_numer_licencji);
            Assert.Equal(Polaczenie.statusy_uslugi.start, p.status_uslugi);
            Assert.True(p.wersja_strukturBLSPR);

            // MainWindow.wyszukajTenanta: no tenant and no licence ends in "Nie znaleziono dostępnych licencji".
            await MetodyFormatka.pobierzDaneTenanta(p);
            Assert.False(p.jest_tenant);
            Assert.Empty(p.dostepne_licencje);

            // zalozTenanta: the service refuses, the message reaches the window and no tenant is stored.
            p.uzupelnijLicencjeUslugi("BL-1");
            // The service's refusal surfaces as a plain Exception whose message contains "nie jest
            // opłacona". The error flag is set, and no TENANT_ID row exists for the company
            // afterwards.
            var ex = await Assert.ThrowsAsync<Exception>(() => MetodyFormatka.AktualizacjaTenanta(p));
            Assert.Contains("nie jest opłacona", ex.Message);
            Assert.True(p.czy_blad_zapytania);
            Assert.Null(Sql(p, "select TENANT_ID from WAPROERP_PELSANIA_Uslugi_Dzierzawca where ID_FIRMY = @F", "@F", firma));
        }

        [Fact]
        public void Structure_version_newer_than_the_module_blocks_an_older_one_only_warns()
        {
            // The service code is unique to this company id, so no structure-version row exists
            // for it yet.
            string kod = "test" + firma;
            Polaczenie p = PolaczZBufora(kod);
            p.zaladuj();
            Assert.False(p.wersja_strukturBLSPR);          // no version row: mismatch, warning only
            Assert.False(p.wersja_strukturBLSPR_blokuj);
            // A stored version one above the module's constant makes pobierzWersjeStruktur set the
            // block flag. The row is deleted once the assertion has passed.
            Sql(p, "insert into WAPROERP_PELSANIA_Uslugi_WersjaStruktur (KOD_USLUGI, WERSJA) values (@K, @W)", "@K", kod, "@W", Polaczenie.WERSJA_STRUKTUR + 1);
            p.pobierzWersjeStruktur();
            Assert.True(p.wersja_strukturBLSPR_blokuj);
            Sql(p, "delete from WAPROERP_PELSANIA_Uslugi_WersjaStruktur where KOD_USLUGI = @K", "@K", kod);
        }

        [Fact]
        public void Configuration_is_created_only_when_asked_and_the_token_certificate_switch_is_kept()
        {
            Polaczenie p = Polacz();
            // With the last argument false, pobierz only reads, so no configuration row appears.
            // With true it creates one, with the certificate switch off.
            new Konfiguracja().pobierz(firma, p, 3, false);     // 004: reads only
            Assert.Null(Sql(p, "select 1 from WAPROERP_PELSANIA_Uslugi_BL_Konfiguracja where ID_FIRMY = @F", "@F", firma));
            Konfiguracja k = new Konfiguracja();
            k.pobierz(firma, p, 3, true);                       // 029: creates the row
            Assert.False(k.certyfikatKSeF);
            // The switch is persisted: a fresh instance reading the same company sees it on, with
            // the offline type "ONLINE".
            k.ustawtokenceryfikat();
            Konfiguracja k2 = new Konfiguracja();
            k2.pobierz(firma, p, 3, true);
            Assert.True(k2.certyfikatKSeF);
            Assert.Equal("ONLINE", k2.ksefofflinetype);
        }

        [Fact]
        public void History_of_one_day_by_type_and_errors_only()
        {
            Polaczenie p = Polacz();
            DateTime dzis = DateTime.Today.AddHours(10);
            // The rows are: A at 10:00 today with status 0, B at 11:00 today with status 1, and A
            // at 10:00 yesterday.
            foreach (var w in new[] { ("A", 0, dzis), ("B", 1, dzis.AddHours(1)), ("A", 0, dzis.AddDays(-1)) })
                Sql(p, "insert into WAPROERP_PELSANIA_Uslugi_BL_Historia (ID_FIRMY, PRG_KOD, TYP, STATUS_WYKONANIA, DATA_WYS, KOMUNIKAT) values (@F, 3, @T, @S, @D, 'x')",
                    "@F", firma, "@T", w.Item1, "@S", w.Item2, "@D", w.Item3);
            // Only this company's rows for the day of dzis are returned, newest first, so B
            // (11:00) comes before A (10:00). "Wszystkie" applies no type filter, type "A" keeps
            // only A, and true keeps only the status-1 row B. The types list names each type once,
            // yesterday's A included.
            Assert.Equal(new[] { "B", "A" }, MetodyFormatka.pobierzHistoriezbazy(p, dzis, "Wszystkie", false).Select(h => h.TYP));
            Assert.Equal(new[] { "A" }, MetodyFormatka.pobierzHistoriezbazy(p, dzis, "A", false).Select(h => h.TYP));
            Assert.Equal(new[] { "B" }, MetodyFormatka.pobierzHistoriezbazy(p, dzis, "Wszystkie", true).Select(h => h.TYP));
            Assert.Equal(new[] { "A", "B" }, MetodyFormatka.pobierzTypyHistorii(p));
        }

        // J15 (004 GalroLor): what the language and definition windows save, through 004's classes (no WPF type on this path).
        [Fact]
        public void J15_languages_and_a_definition_with_its_attributes_are_saved_and_a_missing_column_refused()
        {
            Polaczenie p = Polacz();
            new GalroLor.GeniusJezyk(firma, 3) { kod = "PL", nazwa = "Polski" }.zapisz(p);
            new GalroLor.GeniusJezyk(firma, 3) { kod = "EN", nazwa = "Angielski" }.zapisz(p);
            // The name "Inny" is new, so the refusal comes from the code: "pl" clashes with "PL"
            // regardless of case. The language count stays at 2.
            var dup = Assert.Throws<Exception>(() => new GalroLor.GeniusJezyk(firma, 3) { kod = "pl", nazwa = "Inny" }.zapisz(p));
            Assert.Equal("Istnieje już język o podanym kodzie lub nazwie", dup.Message);
            Assert.Equal(2, Sql(p, "select count(*) from WAPROERP_PELSANIA_Uslugi_SlownikJezykow where ID_FIRMY = @F", "@F", firma));

            // GeniusOpisyDefinicje.dodaj's key lookup
            string klucz = (string)Sql(p, @"SELECT COL_NAME(ic.OBJECT_ID,ic.column_id) FROM sys.indexes AS i INNER JOIN sys.index_columns AS ic ON i.OBJECT_ID = ic.OBJECT_ID
                AND i.index_id = ic.index_id WHERE i.is_primary_key = 1 and upper(OBJECT_NAME(ic.OBJECT_ID)) = upper(@NAZWA_TABELI)", "@NAZWA_TABELI", "Magazyn");
            Assert.Equal("ID_MAGAZYNU", klucz.ToUpper());
            // Each attribute points at the Magazyn table through its key column.
            // powiazanie_warunek is empty and wartosc names the column to show.
            GalroLor.GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut Atrybut(string nazwa, string kolumna) =>
                new GalroLor.GeniusDefinicjaOpisu.GeniusDefinicjaOpisuAtrybut { atrybut = nazwa, nazwa_tabeli = "Magazyn", klucz = klucz, powiazanie_warunek = "", wartosc = kolumna };
            var def = new GalroLor.GeniusDefinicjaOpisu(firma, 3, "Magazyn", klucz) { nazwa = "Opis magazynu", kod_jezyka = "PL", opis = "Krótko" };
            def.lista_atrybutow.Add(Atrybut("Nazwa", "NAZWA"));
            def.lista_atrybutow.Add(Atrybut("Identyfikator", klucz));
            // zapisz stores the definition and its attributes and fills def.id, which the reload
            // and the queries below use.
            def.zapisz(p);
            // The reload starts from the id alone. zaladuj is given an already open connection, so
            // it is opened and closed around the call here.
            var wczytana = new GalroLor.GeniusDefinicjaOpisu(firma, 3, "Magazyn", klucz) { id = def.id };
            p.otworz();
            wczytana.zaladuj(p);
            p.zamknij();
            // The attributes come back ordered by name ("Identyfikator" before "Nazwa"), not in
            // the order they were added.
            Assert.Equal(new[] { "Identyfikator:" + klucz, "Nazwa:NAZWA" }, wczytana.lista_atrybutow.Select(a => a.atrybut + ":" + a.wartosc));
            // kod_jezyka is stored in the JEZYK column.
            Assert.Equal("PL", Sql(p, "select JEZYK from WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicje where ID = @I", "@I", def.id));

            def.lista_atrybutow.Add(Atrybut("Opis", "OPIS"));   // MAGAZYN has no OPIS column
            // A column missing from the table makes the save fail with a message that starts with
            // "Definicja atrybutów jest błędna" and names the column in lower case.
            var zla = Assert.Throws<Exception>(() => def.zapisz(p));
            Assert.StartsWith("Definicja atrybutów jest błędna", zla.Message);
            Assert.Contains("opis", zla.Message);

            // an attribute that cannot be stored leaves the saved ones as they were
            def.lista_atrybutow.Insert(0, Atrybut(new string('A', 201), "NAZWA"));   // ATRYBUT holds 200 characters
            // ThrowsAny also accepts an exception type derived from Exception, since this failure
            // is not from the definition's own check.
            Assert.ThrowsAny<Exception>(() => def.zapisz(p));
            Assert.Equal(3, Sql(p, "select count(*) from WAPROERP_PELSANIA_Uslugi_Genius_OpisyDefinicjeAtrybuty where ID_DEF = @I", "@I", def.id));
        }
    }
}
