using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using System.Xml.Serialization;
using AlmeVik;
using WaproUpdateMain;
using Xunit;

namespace Tests.J20
{
    // J20: 018's pipe exchange with the update service; the test plays the service's end of the pipe.
    public class PipeClientTests
    {
        static Task<PipeWymiana> Service(PipeWymiana answer)
        {
            var server = new NamedPipeServerStream("wapropipeusluga", PipeDirection.InOut, 1);
            return Task.Run(() =>
            {
                using (server)
                {
                    server.WaitForConnection();
                    var ss = new StreamString(server);
                    ss.WriteString("CONN_OK");
                    var serializer = new XmlSerializer(typeof(PipeWymiana));
                    var request = (PipeWymiana)serializer.Deserialize(new StringReader(ss.ReadString()));
                    var writer = new StringWriter();
                    serializer.Serialize(writer, answer);
                    ss.WriteString(writer.ToString());
                    return request;
                }
            });
        }

        [Fact]
        public void VerificationRequestCarriesTheProgramAndTheServiceAnswerIsApplied()
        {
            var service = Service(new PipeWymiana { blad_weryfikacji_prg = true });
            PipeClient.PipeClientstart(true, 0, true, PipeWymiana.Akcje.weryfikacja_programu, 7, "Fakturka", "", 3, "12.0");
            var request = service.Result;
            Assert.Equal(7, request.prg_kod);
            Assert.Equal(3, request.ilosc_plikow);
            Assert.Equal("12.0", request.wersja_sql_min);
            Assert.True(PipeClient.blad_weryfikacji_prg);

            service = Service(new PipeWymiana { blad_instalacji = true, komunikat = "Brak miejsca na dysku" });
            var error = Assert.Throws<Exception>(() => PipeClient.PipeClientstart(true, 0, true, PipeWymiana.Akcje.weryfikacja_programu));
            Assert.Equal("Brak miejsca na dysku", error.Message);
            Assert.False(PipeClient.blad_weryfikacji_prg);
        }
    }
}
