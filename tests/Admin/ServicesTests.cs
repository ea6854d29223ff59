/*
 * Drives the service-creation dialog with a fake strategy that only records what it is asked to
 * create, and presses F10 through the dialog's protected key handler. A second test writes
 * connections through SupportUpdate into a fresh temporary file and reads back which databases
 * ended up in it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Services;
using Xunit;

namespace Tests.Admin
{
    // J17: what of the services manager runs without a Windows service manager: the dialog that creates a service
    // (under Xvfb) and the connection file a strategy writes for the service it creates.
    public class ServicesTests
    {
        /// <summary>
        /// Fake strategy: it records each creation request as one pipe-joined string and returns
        /// null instead of a service state. Its free name and connection file are fixed, so the
        /// expected result can be spelled out.
        /// </summary>
        class Strategy : ISupportServices
        {
            public List<string> Created = new List<string>();
            public bool CommonMode => false;
            public bool AdminMode => false;
            public object Product => ProductCodeId.Aukcje;
            public string ProductName => null;
            public string PrefixUslugi => "RALSAVELAukcje";
            public string SciezkaPliku { get; set; }
            public string PlikEXEUslugi => "/opt/ralsavel/AukcjeUsluga.exe";
            public string Serwer => "127.0.0.1,1433";
            public string Baza => "FIRMA";
            public string OpisUslugi => "opis";
            public string Uwierzytelnianie { get; set; }
            public bool AutoDodawanie => false;
            public ServiceState UtworzUsluge(string nazwa, string exe, List<string> parametry, string wyswietlana, string opis)
            {
                // The fields go in the order name, executable, display name, then the parameters.
                // The test below expects the parameters to hold only the free connection file
                // path.
                Created.Add(string.Join("|", new[] { nazwa, exe, wyswietlana }.Concat(parametry)));
                return null;
            }
            public bool UsunUsluge(ServiceState usluga) => false;
            public void ZatrzymajUsluge(ServiceState usluga) { }
            public void UruchomUsluge(ServiceState usluga) { }
            public ServicesState ListaUslug() => new ServicesState();
            public void PodajWolnaNazweUslugi(out string nazwa, out string wyswietlana, out string plik)
            {
                nazwa = "RALSAVELAukcje2"; wyswietlana = "RALSAVELAukcje2"; plik = "/opt/ralsavel/Polaczenia2.xml";
            }
        }

        /// <summary>
        /// Opens up the protected ProcessCmdKey so that a test can press a key, passing an empty
        /// Message.
        /// </summary>
        class Form : EditServiceForm
        {
            public Form(ISupportServices s) : base(s) { }
            public void Press(Keys key) { var m = new Message(); ProcessCmdKey(ref m, key); }
        }

        [Fact]
        public void F10CreatesTheServiceUnderTheFreeNameWithItsConnectionFile()
        {
            var strategy = new Strategy();
            using (var form = new Form(strategy))
            {
                form.Show();
                form.Press(Keys.F10);
                // Exactly one service must be created, under the free name from
                // PodajWolnaNazweUslugi rather than PrefixUslugi.
                Assert.Equal("RALSAVELAukcje2|/opt/ralsavel/AukcjeUsluga.exe|RALSAVELAukcje2|/opt/ralsavel/Polaczenia2.xml", Assert.Single(strategy.Created));
                // Creation returned null here, and the dialog is still expected to stay open
                // afterwards.
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void UpdateStrategyWritesEachConnectionOnceIntoItsFile()
        {
            // A random subfolder keeps runs from sharing a file. It has to be created first,
            // because Path.Combine only builds the path.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Konfiguracja.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // "wapro_update" differs from the first name only in case, and each call is still
            // expected to return true.
            foreach (var baza in new[] { "WAPRO_UPDATE", "FIRMA", "wapro_update" })
                Assert.True(new SupportUpdate(ProductCodeId.Update, false, "127.0.0.1,1433", baza) { SciezkaPliku = file }.DodajKonfWPliku());
            var bazy = XDocument.Load(file).Descendants("POLACZENIE").Select(p => (string)p.Attribute("BAZA"));
            // The case-different name is expected not to be written again, and the connections
            // stay in the order they were added.
            Assert.Equal(new[] { "WAPRO_UPDATE", "FIRMA" }, bazy);
        }
    }
}
