/*
 * Sends one request over a named pipe to either a service or an application process chosen by ID,
 * then acts on the single reply. PipeClientstart connects and waits for the "CONN_OK" greeting. It
 * fills a PipeWymiana with connection, user, process and install details, sends it as XML built by
 * ZapisXml, and turns the XML reply back into a PipeWymiana through OdczytXml. The reply can set
 * the shared blad_weryfikacji_prg flag or raise its message as an exception. Failures are rethrown
 * or written to the event log, as the caller chooses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using PELSANIA.RALSAVEL.RD.Base;
using System.Security.Principal;
using System.Xml;
using System.Xml.Serialization;
using AlmeVik;

namespace WaproUpdateMain
{
public static class PipeClient
{
    /// <summary>
    /// Holds the result of the last verification request. It is reset on every call and set only
    /// from a parsed reply to weryfikacja_programu, so read it after PipeClientstart returns.
    /// </summary>
    public static bool blad_weryfikacji_prg = false;
    public static void PipeClientstart(bool _usluga, int _id_procesu, bool _rzuc_wyjatek, PipeWymiana.Akcje _akcja 
        ,int prg_kod = 0,string nazwa_prg="", string zest = "", int ilosc_plikow = 0, string wersjasqlmin = "")
    {
        blad_weryfikacji_prg = false;
        try
        {
            // The ternary picks the suffix: a service target gives "wapropipeusluga", and an
            // application with process ID 42 gives "wapropipeaplikacja42".
            var pipeClient =
                new NamedPipeClientStream(".", "wapropipe" + (_usluga ? "usluga" : "aplikacja" + _id_procesu),
                    PipeDirection.InOut, PipeOptions.None,
                    TokenImpersonationLevel.Impersonation);
            // Waits at most 10 000 ms; a timeout throws and is handled by the catch below.
            pipeClient.Connect(10 * 1000);
            var ss = new StreamString(pipeClient);

            // Validate the server's signature string.
            if (ss.ReadString() == "CONN_OK")
            {
                PipeWymiana wymiana = new PipeWymiana();
                wymiana.serwer = Polaczenie.serwerWU;
                wymiana.baza   = Polaczenie.bazaWAPRO;
                wymiana.user   = Environment.UserName;

                wymiana.inst_prg      = nazwa_prg;
                wymiana.inst_zest     = zest;
                wymiana.ilosc_plikow  = ilosc_plikow;

                wymiana.akcja = _akcja;
                wymiana.wersja_sql_min = wersjasqlmin;
                wymiana.prg_kod = prg_kod;
                wymiana.id_procesu = System.Diagnostics.Process.GetCurrentProcess().Id;

                wymiana.uzytkownik = Funkcje.GetProcessOwner(System.Diagnostics.Process.GetCurrentProcess().Id);

                ss.WriteString(ZapisXml(wymiana, _usluga));
                var xml_wyn = ss.ReadString();
                pipeClient.Close();

                // A null here means the reply did not parse; OdczytXml has already logged that,
                // and the call then ends without an error.
                var wymianakon = OdczytXml(xml_wyn);
                if (wymianakon != null)
                {
                    if (_akcja == PipeWymiana.Akcje.weryfikacja_programu)
                    {
                        blad_weryfikacji_prg = wymianakon.blad_weryfikacji_prg;
                    }
                    // Only a failed install that carries a non-empty message becomes an exception;
                    // a failure without a message is ignored.
                    if (wymianakon.blad_instalacji && !String.IsNullOrEmpty(wymianakon.komunikat))
                    {
                        throw new Exception(wymianakon.komunikat);
                    }
                }
            }
            else
            {
                pipeClient.Close();

                throw new Exception("Usługa nie odpowiada");
            }
        }
        catch (Exception ex)
        {
            // The caller chooses whether to receive the exception or have it only logged.
            if (_rzuc_wyjatek)
            {
                throw ex;
            }
            HandleException.SaveToEventLog(ex.Message, EventLogEntryType.Error);
        }
    }

    private static PipeWymiana OdczytXml(string xmlin)
    {
        PipeWymiana wyn = null;
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PipeWymiana));
            using (TextReader reader = new StringReader(xmlin))
            {
                wyn = (PipeWymiana)serializer.Deserialize(reader);
            }
        }
        catch (Exception ex)
        {
            HandleException.SaveToEventLog("Wystąpił błąd podczas deserializacji XML!\r\n" + ex.Message, EventLogEntryType.Error);
        }

        return wyn;
    }

    /// <summary>
    /// Returns the serialized request, or an empty string on failure, which PipeClientstart then
    /// sends unchanged.
    /// </summary>
    private static string ZapisXml(PipeWymiana wymiana,bool _usluga )
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PipeWymiana));

            // Utwórz StringWriter i XmlWriter, aby zapisać wynik do stringa
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(xmlWriter, wymiana);
                    return stringWriter.ToString();
                }
            }

        }
        catch (Exception ex)
        {
            // In service mode the error is shown through Informacja; otherwise it goes to the
            // event log.
            if (_usluga)
                Informacja.Pokaz("Wystąpił błąd podczas serializacji XML!\r\n" + ex.Message,Informacja.Typy.e);
            else
                HandleException.SaveToEventLog("Wystąpił błąd podczas serializacji XML!\r\n" + ex.Message, EventLogEntryType.Error);
        }

        return "";
    }

}
}
