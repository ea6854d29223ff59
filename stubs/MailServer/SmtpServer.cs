// Stand-in for the SMTP side of an e-Poczta account's mail server (not a product's code): accepts any
// login (AUTH PLAIN/LOGIN) and keeps every mail it is given; nothing is relayed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MailServer
{
    public sealed class ReceivedMail
    {
        public string From;
        public List<string> To = new List<string>();
        public byte[] Data;
    }

    public sealed class SmtpServer : LineServer
    {
        public readonly List<ReceivedMail> Received = new List<ReceivedMail>();
        public event Action<ReceivedMail> MailReceived;

        public SmtpServer(int port) : base(port)
        {
            Start();
        }

        protected override void Serve(Connection connection)
        {
            Action<string> Send = connection.Send;
            Func<string> Read = connection.Read;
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
                    // DATA is taken even when no MAIL FROM or RCPT TO came first, and the mail is
                    // then kept with a null sender and no recipients; an RFC 5321 server answers
                    // such a command with 503 (bad sequence of commands).
                    Send("354 Start mail input; end with <CRLF>.<CRLF>");
                    var data = new StringBuilder();
                    while ((line = Read()) != null && line != ".") data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    mail.Data = Latin.GetBytes(data.ToString());
                    lock (Received) Received.Add(mail);
                    MailReceived?.Invoke(mail);
                    Send("250 OK queued");
                }
                else if (cmd == "RSET" || cmd == "NOOP") Send("250 OK");
                else if (cmd == "QUIT") { Send("221 Bye"); return; }
                else Send("502 Command not implemented");
            }
        }

        private static string Address(string line)
        {
            int a = line.IndexOf('<'), b = line.IndexOf('>');
            return a >= 0 && b > a ? line.Substring(a + 1, b - a - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
