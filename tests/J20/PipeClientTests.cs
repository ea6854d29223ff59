/*
 * Starts a pipe peer that reports version 16.0 and sends a program-verification request through
 * PipeClient's static entry point. The test checks the fields the peer received and the static
 * error flag PipeClient sets from the peer's answer.
 */
using System;
using AlmeVik;
using UpdateServer;
using WaproUpdateMain;
using Xunit;

namespace Tests.J20
{
    // J20: 018's pipe exchange with the update service; stubs/UpdateServer plays the service's end of the pipe.
    public class PipeClientTests
    {
        [Fact]
        public void VerificationRequestCarriesTheProgramAndTheServiceAnswerIsApplied()
        {
            using (var service = new UpdatePipe(new Version(16, 0)))
            {
                // The arguments 7, 3 and "17.0" reach the peer as prg_kod, ilosc_plikow and
                // wersja_sql_min. After the answer from a peer built with 16.0,
                // blad_weryfikacji_prg is true.
                PipeClient.PipeClientstart(true, 0, true, PipeWymiana.Akcje.weryfikacja_programu, 7, "Fakturka", "", 3, "17.0");
                var request = service.LastRequest;
                Assert.Equal(7, request.prg_kod);
                Assert.Equal(3, request.ilosc_plikow);
                Assert.Equal("17.0", request.wersja_sql_min);
                Assert.True(PipeClient.blad_weryfikacji_prg);

                // A verification call without a program throws before anything is sent. The flag
                // is false afterwards, so the call clears the value left by the previous one.
                var error = Assert.Throws<Exception>(() => PipeClient.PipeClientstart(true, 0, true, PipeWymiana.Akcje.weryfikacja_programu));
                Assert.Equal("Nie podano programu do weryfikacji", error.Message);
                Assert.False(PipeClient.blad_weryfikacji_prg);
            }
        }
    }
}
