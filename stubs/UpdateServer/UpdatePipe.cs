// Stand-in for the WAPRO Update service's end of its named pipe (not the vendor's code), for 018's PipeClient.
// Pipe "wapropipeusluga", one exchange a connection, framed by 010's StreamString: "CONN_OK", the client's
// PipeWymiana XML, the answer's PipeWymiana XML. The answer is worked out from the request:
// weryfikacja_programu with no program named gives blad_instalacji with its komunikat; otherwise the program fails
// verification (blad_weryfikacji_prg) when its minimum SQL version (wersja_sql_min) is above the version of the SQL
// Server the service works with (given to the constructor; Main gives the SQL Server stand-in's 16.0).
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Xml.Serialization;
using AlmeVik;

namespace UpdateServer
{
    public sealed class UpdatePipe : IDisposable
    {
        public const string Name = "wapropipeusluga";
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(PipeWymiana));
        private readonly Version sqlVersion;
        private volatile bool stopped;
        private NamedPipeServerStream pipe;

        /// <summary>The last request read from the pipe.</summary>
        public PipeWymiana LastRequest { get; private set; }

        public UpdatePipe(Version sqlVersion)
        {
            this.sqlVersion = sqlVersion;
            pipe = new NamedPipeServerStream(Name, PipeDirection.InOut, 1);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            // One listener serves every call, each disconnected after its answer: a call made as soon as the previous
            // answer is read waits for it (a listener disposed and made anew would reset a call that came in between).
            using (pipe)
                while (true)
                {
                    try
                    {
                        pipe.WaitForConnection();
                        if (stopped) return;
                        try
                        {
                            var ss = new StreamString(pipe);
                            ss.WriteString("CONN_OK");
                            var request = (PipeWymiana)serializer.Deserialize(new StringReader(ss.ReadString()));
                            var answer = Answer(request);
                            LastRequest = request;
                            Console.WriteLine($"pipe {request.akcja} {request.inst_prg} ({request.prg_kod}) sql {request.wersja_sql_min} -> "
                                + (answer.blad_instalacji ? answer.komunikat : "blad_weryfikacji_prg=" + answer.blad_weryfikacji_prg));
                            var writer = new StringWriter();
                            serializer.Serialize(writer, answer);
                            ss.WriteString(writer.ToString());
                        }
                        finally { pipe.Disconnect(); }
                    }
                    catch (Exception ex) { Console.Error.WriteLine("pipe: " + ex.Message); }
                    if (stopped) return;
                }
        }

        private PipeWymiana Answer(PipeWymiana request)
        {
            var answer = new PipeWymiana();
            if (string.IsNullOrEmpty(request.inst_prg))
            {
                answer.blad_instalacji = true;
                answer.komunikat = "Nie podano programu do weryfikacji";
            }
            else if (!string.IsNullOrEmpty(request.wersja_sql_min))
            {
                if (!Version.TryParse(request.wersja_sql_min, out var required))
                {
                    answer.blad_instalacji = true;
                    answer.komunikat = "Nieprawidłowa wersja SQL '" + request.wersja_sql_min + "'";
                }
                else answer.blad_weryfikacji_prg = required > sqlVersion;
            }
            return answer;
        }

        public void Dispose()
        {
            stopped = true;
            // Wakes the listener waiting for a connection, so that it leaves and frees the pipe's name.
            try { using (var wake = new NamedPipeClientStream(".", Name)) wake.Connect(1000); } catch (Exception) { }
        }
    }
}
