// Stand-in for the IMAP side of an e-Poczta account's mail server (not a product's code): only what
// storing a copy of a sent mail needs - login (any user), folder list (INBOX, Sent) and APPEND, which
// keeps each appended message in memory and as an .eml file under <folder>/<mailbox>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace MailServer
{
    public sealed class ImapServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string folder;
        private static readonly string[] Mailboxes = { "INBOX", "Sent" };
        public readonly List<KeyValuePair<string, string>> Appended = new List<KeyValuePair<string, string>>();

        public ImapServer(int port, string folder)
        {
            this.folder = folder;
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
                    Send("* OK [CAPABILITY IMAP4rev1 AUTH=PLAIN] stand-in ready");
                    string line;
                    while ((line = Read()) != null)
                    {
                        string[] p = line.Split(new[] { ' ' }, 3);
                        string tag = p[0], cmd = p.Length > 1 ? p[1].ToUpperInvariant() : "", args = p.Length > 2 ? p[2] : "";
                        switch (cmd)
                        {
                            case "CAPABILITY": Send("* CAPABILITY IMAP4rev1 AUTH=PLAIN"); Send(tag + " OK CAPABILITY completed"); break;
                            case "NOOP": Send(tag + " OK NOOP completed"); break;
                            case "LOGIN": Send(tag + " OK LOGIN completed"); break;
                            case "AUTHENTICATE":
                                if (!args.Contains(" ")) { Send("+ "); Read(); }
                                Send(tag + " OK AUTHENTICATE completed");
                                break;
                            case "LIST":
                            case "LSUB":
                                foreach (string m in Mailboxes)
                                    if (Regex.IsMatch(m, "^" + Regex.Escape(args.Substring(args.LastIndexOf(' ') + 1).Trim('"')).Replace("\\*", ".*").Replace("%", "[^/]*") + "$", RegexOptions.IgnoreCase))
                                        Send("* " + cmd + " (\\HasNoChildren" + (m == "Sent" ? " \\Sent" : "") + ") \"/\" " + m);
                                if (args.EndsWith("\"\"")) Send("* " + cmd + " (\\Noselect) \"/\" \"\"");
                                Send(tag + " OK " + cmd + " completed");
                                break;
                            case "APPEND":
                                Match lit = Regex.Match(args, @"\{(\d+)\+?\}$");
                                string mailbox = args.Split(' ')[0].Trim('"');
                                if (!args.EndsWith("+}")) Send("+ Ready for literal data");
                                byte[] data = new byte[int.Parse(lit.Groups[1].Value)];
                                for (int o = 0; o < data.Length;) o += net.Read(data, o, data.Length - o);
                                Read();
                                string text = latin.GetString(data);
                                lock (Appended) Appended.Add(new KeyValuePair<string, string>(mailbox, text));
                                if (folder != null)
                                {
                                    Directory.CreateDirectory(Path.Combine(folder, mailbox));
                                    File.WriteAllBytes(Path.Combine(folder, mailbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml"), data);
                                }
                                Console.WriteLine("IMAP APPEND to " + mailbox + " (" + data.Length + " bytes)");
                                Send(tag + " OK APPEND completed");
                                break;
                            case "LOGOUT": Send("* BYE"); Send(tag + " OK LOGOUT completed"); return;
                            default: Send(tag + " BAD unknown command"); break;
                        }
                    }
                }
                catch (IOException) { }
            }
        }
    }
}
