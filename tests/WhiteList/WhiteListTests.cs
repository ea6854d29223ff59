/*
 * Runs APICaller's taxpayer lookups against a local WhiteListServer that answers from a JSON file,
 * then checks the Podmiot objects built from those answers. Each test instance starts its own
 * server on a free loopback port and sets the environment variable named by
 * SystemZdalny.UrlVariable to its URL before the caller is created. Dispose disposes the server.
 * Async calls are waited on through Result or Wait, so any failure arrives wrapped in an
 * AggregateException. A theory also builds Podmiot straight from an Entity, with no server, to fix
 * how removal and restoration dates change the VAT status.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Entities;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using WhiteList;
using Xunit;

namespace Tests.WhiteList
{
    // J19: 026 APICaller -> EndPointSerachNIP -> stand-in White-list API -> Podmiot
    public class WhiteListTests : IDisposable
    {
        private readonly WhiteListServer server;
        private readonly APICaller caller;

        public WhiteListTests()
        {
            // Binding to port 0 makes the OS assign a free port. The listener is stopped again so
            // that WhiteListServer can bind the same port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = new WhiteListServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WhiteList", "data", "whitelist.json"));
            Environment.SetEnvironmentVariable(SystemZdalny.UrlVariable, server.Url);
            caller = new APICaller(RodzajSystemu.Produkcyjny);
        }

        /// <summary>
        /// xUnit makes a new instance for every test and disposes it afterwards, so each test gets
        /// a fresh server.
        /// </summary>
        public void Dispose() => server.Dispose();

        [Fact]
        public void SearchNip_FillsPodmiot()
        {
            // Result blocks on the task. The outer Result is the API response carrying RequestID,
            // and the inner Result is the Podmiot.
            var response = caller.DanePodatnika(new NIP("123-456-32-18"), new DateTime(2024, 1, 15)).Result;
            var p = response.Result;
            Assert.NotNull(response.RequestID);
            Assert.Equal("ABC SPÓŁKA Z O.O.", p.Nazwa);
            Assert.Equal("123456785", p.REGON.BasePlain);
            Assert.Equal(CzynnyPodatnikStatus.Czynny, p.StatusVAT);
            Assert.False(p.StatusVATCorrected);
            // The order matters here: the IBANs must come back in the same order as the data file
            // lists them.
            Assert.Equal(new[] { "90249000050247256316596736", "61109010140000071219812874" }, p.RachunkiBankowe.IBANs.Select(i => i.BasePlain));
            Assert.All(p.RachunkiBankowe, r => Assert.Equal(RachunekBankowyStatus.JestNaLiscie, r.Status));
            Assert.Equal("JAN", p.Reprezentanci.Single().Imie);
        }

        [Fact]
        public void AccountStatus_KeepsTheVatStatusOfAFoundPodmiot()
        {
            var naDzien = new DateTime(2024, 1, 15);
            var podmioty = caller.DanePodatnikow(new Podmioty(naDzien, new NIP("123-456-32-18")), naDzien).Result.Result;
            // RachunekBankowyStatus works on the same Podmioty collection in place, so the checks
            // that follow show it keeps the VAT status found by the earlier lookup.
            caller.RachunekBankowyStatus(podmioty, naDzien).Wait();
            Assert.Equal(CzynnyPodatnikStatus.Czynny, podmioty.Single().StatusVAT);
            Assert.All(podmioty.Single().RachunkiBankowe, r => Assert.Equal(RachunekBankowyStatus.JestNaLiscie, r.Status));
        }

        [Fact]
        public void SearchNip_RemovedRestoredLater_StatusCorrected()
        {
            var p = caller.DanePodatnika(new NIP("7272351852"), new DateTime(2020, 3, 1)).Result.Result;
            Assert.Equal(CzynnyPodatnikStatus.Niezarejestrowany, p.StatusVAT);
            Assert.True(p.StatusVATCorrected);
        }

        [Fact]
        public void SearchNip_Malformed_ReportsApiError()
        {
            // Blocking on Result wraps the RestException in an AggregateException, so the test
            // unwraps InnerException.
            var e = Assert.Throws<AggregateException>(() => caller.DanePodatnika(new NIP("12345"), new DateTime(2024, 1, 15)).Result);
            var rest = Assert.IsType<RestException>(e.InnerException);
            Assert.Equal("WL-113", rest.Code);
            Assert.Contains("10 znaków", rest.Message);
        }

        [Theory]
        [InlineData("2020-03-01", "2020-01-10", "2020-02-01", CzynnyPodatnikStatus.Czynny)]             // restored before NaDzien
        [InlineData("2020-03-01", "2020-01-10", "2019-05-01", CzynnyPodatnikStatus.Niezarejestrowany)] // restoration predates the removal
        [InlineData("2020-03-01", "2020-04-10", null, CzynnyPodatnikStatus.Czynny)]                     // removed after NaDzien
        public void CorrectStatusVAT_Rules(string naDzien, string removal, string restoration, CzynnyPodatnikStatus expected)
        {
            // A null restoration string gives a null RestorationDate instead of being parsed. The
            // Podmiot constructor's date rules alone decide the expected status.
            var entity = new Entity { Nip = "7272351852", StatusVat = "Czynny", RemovalDate = DateTime.Parse(removal),
                RestorationDate = restoration == null ? (DateTime?)null : DateTime.Parse(restoration) };
            Assert.Equal(expected, new Podmiot(entity, DateTime.Parse(naDzien)).StatusVAT);
        }
    }
}
