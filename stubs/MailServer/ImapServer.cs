// Stand-in for the IMAP side of an e-Poczta account's mail server (not a product's code): only what
// storing a copy of a sent mail needs - login (any user), folder list (INBOX, Sent) and APPEND, which
// keeps each appended message in memory and as an .eml file under <folder>/<mailbox>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MailServer
{
    public sealed class ImapServer : LineServer
    {
        private readonly string folder;
        private static readonly string[] Mailboxes = { "INBOX", "Sent" };
        public readonly List<KeyValuePair<string, string>> Appended = new List<KeyValuePair<string, string>>();

        public ImapServer(int port, string folder) : base(port)
        {
            this.folder = folder;
            Start();
        }

        protected override void Serve(Connection connection)
        {
            Action<string> Send = connection.Send;
            Func<string> Read = connection.Read;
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
                    // Any mailbox name is taken, and its folder created on first use, whereas an
                    // IMAP server must answer NO for a mailbox that does not exist and must not
                    // create it; flags and a date given before the literal are ignored.
                    case "APPEND":
                        Match lit = Regex.Match(args, @"\{(\d+)\+?\}$");
                        string mailbox = args.Split(' ')[0].Trim('"');
                        if (!args.EndsWith("+}")) Send("+ Ready for literal data");
                        byte[] data = new byte[int.Parse(lit.Groups[1].Value)];
                        for (int o = 0; o < data.Length;) o += connection.Net.Read(data, o, data.Length - o);
                        Read();
                        string text = Latin.GetString(data);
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
    }
}
