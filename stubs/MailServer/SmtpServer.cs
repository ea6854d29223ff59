// Stand-in for the SMTP side of an e-Poczta account's mail server (not a product's code): accepts any
// login (AUTH PLAIN/LOGIN) and keeps every mail it is given; nothing is relayed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServer
{
    public sealed class ReceivedMail
    {
        public string From;
        public List<string> To = new List<string>();
        public byte[] Data;
    }

    public sealed class SmtpServer : IDisposable
    {
        private readonly TcpListener listener;
        public readonly List<ReceivedMail> Received = new List<ReceivedMail>();
        public event Action<ReceivedMail> MailReceived;

        public SmtpServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Dispose() => listener.Stop();

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream net = client.GetStream())
            {
                var latin = Encoding.GetEncoding("ISO-8859-1");
                void Send(string line) { byte[] b = latin.GetBytes(line + "\r\n"); net.Write(b, 0, b.Length); }
                string Read()
                {
                    var sb = new StringBuilder();
                    int ch;
                    while ((ch = net.ReadByte()) >= 0 && ch != '\n') if (ch != '\r') sb.Append((char)ch);
                    return ch < 0 && sb.Length == 0 ? null : sb.ToString();
                }
                try
                {
                    Send("220 127.0.0.1 ESMTP stand-in");
                    var mail = new ReceivedMail();
                    string line;
                    while ((line = Read()) != null)
                    {
                        string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                        if (cmd == "EHLO") { Send("250-127.0.0.1"); Send("250-AUTH PLAIN LOGIN"); Send("250 8BITMIME"); }
                        else if (cmd == "HELO") Send("250 127.0.0.1");
                        else if (cmd == "AUTH")
                        {
                            string[] p = line.Split(' ');
                            if (p.Length > 1 && p[1].ToUpperInvariant() == "LOGIN") { Send("334 VXNlcm5hbWU6"); Read(); Send("334 UGFzc3dvcmQ6"); Read(); }
                            else if (p.Length == 2) { Send("334 "); Read(); }
                            Send("235 2.7.0 Authentication successful");
                        }
                        else if (cmd == "MAIL") { mail = new ReceivedMail { From = Address(line) }; Send("250 OK"); }
                        else if (cmd == "RCPT") { mail.To.Add(Address(line)); Send("250 OK"); }
                        else if (cmd == "DATA")
                        {
                            Send("354 Start mail input; end with <CRLF>.<CRLF>");
                            var data = new StringBuilder();
                            while ((line = Read()) != null && line != ".") data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            mail.Data = latin.GetBytes(data.ToString());
                            lock (Received) Received.Add(mail);
                            MailReceived?.Invoke(mail);
                            Send("250 OK queued");
                        }
                        else if (cmd == "RSET" || cmd == "NOOP") Send("250 OK");
                        else if (cmd == "QUIT") { Send("221 Bye"); return; }
                        else Send("502 Command not implemented");
                    }
                }
                catch (IOException) { }
            }
        }

        private static string Address(string line)
        {
            int a = line.IndexOf('<'), b = line.IndexOf('>');
            return a >= 0 && b > a ? line.Substring(a + 1, b - a - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
