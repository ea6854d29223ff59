// Stand-in for the WAPRO Update REST service (not the vendor's code).
// HTTPS on 127.0.0.1: GET /api/waproUpdate/<method> answers the JSON file <data folder>/<method>.json
// (the JSON of 018's WU_* classes); a method without a file gives 404 with {"blad":...}; other verbs 405.
// The code's host names (updates.example, updates-dev.example) reach it through /etc/hosts and a local
// certificate made by setup.sh. Main also answers on the service's pipe (UpdatePipe).
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public sealed class UpdateServer : IDisposable
    {
        private const string Prefix = "/api/waproUpdate/";
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly string dataFolder;

        public UpdateServer(int port, string dataFolder, string pfxFile, string pfxPassword)
        {
            this.dataFolder = dataFolder;
            certificate = new X509Certificate2(pfxFile, pfxPassword);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(client));
            }
        }

        private void Handle(TcpClient client)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream(), false))
                {
                    ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                    string[] request = ReadLine(ssl).Split(' ');
                    int length = 0;
                    for (string h; (h = ReadLine(ssl)) != "";)
                        if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
                    for (int i = 0; i < length && ssl.ReadByte() >= 0; i++) { }
                    var (status, body) = Answer(request[0], request.Length > 1 ? request[1] : "");
                    Console.WriteLine($"{request[0]} {(request.Length > 1 ? request[1] : "")} -> {status}");
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : "Error")}\r\n" +
                        $"Content-Type: application/json; charset=utf-8\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n");
                    ssl.Write(head); ssl.Write(bytes); ssl.Flush();
                }
            }
            catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
        }

        private (int, string) Answer(string verb, string target)
        {
            string path = target.Split('?')[0];
            if (!path.StartsWith(Prefix)) return (404, Error("Nieznana ścieżka " + path));
            if (verb != "GET") return (405, Error("Metoda " + verb + " nie jest obsługiwana"));
            string method = Uri.UnescapeDataString(path.Substring(Prefix.Length));
            string file = Path.Combine(dataFolder, method + ".json");
            if (method.IndexOfAny(new[] { '/', '\\' }) >= 0 || method.Contains("..") || !File.Exists(file))
                return (404, Error("Brak danych dla " + method));
            return (200, File.ReadAllText(file));
        }

        private static string Error(string text) => "{\"blad\":\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";

        private static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            for (int b; (b = s.ReadByte()) >= 0 && b != '\n';) if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }

        public void Dispose() => listener.Stop();

        // UpdateServer.exe <port> <data folder> <pfx file> [pfx password]
        public static void Main(string[] args)
        {
            if (args.Length < 3) { Console.Error.WriteLine("UpdateServer.exe <port> <data folder> <pfx file> [pfx password]"); Environment.Exit(2); }
            using (new UpdateServer(int.Parse(args[0]), args[1], args[2], args.Length > 3 ? args[3] : ""))
            using (new UpdatePipe(new Version(16, 0)))
            {
                Console.WriteLine($"WAPRO Update stand-in on https://127.0.0.1:{args[0]}{Prefix} (data: {args[1]}) and pipe {UpdatePipe.Name}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
