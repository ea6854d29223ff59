// Stand-in for the mail server of an e-Poczta account (not a product's code): SmtpServer (any login)
// and ImapServer (copies of sent mails) on 127.0.0.1; every mail received is printed and kept as an
// .eml file.
// Usage: mono MailServer.exe [smtp port=2525] [folder=./mails] [imap port=1143]
using System;
using System.IO;

namespace MailServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "mails");
            int imapPort = args.Length > 2 ? int.Parse(args[2]) : 1143;
            Directory.CreateDirectory(folder);
            using (new ImapServer(imapPort, folder))
            using (SmtpServer server = new SmtpServer(port))
            {
                server.MailReceived += mail =>
                {
                    string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
                    File.WriteAllBytes(file, mail.Data);
                    Console.WriteLine(mail.From + " -> " + string.Join(", ", mail.To) + " (" + file + ")");
                };
                Console.WriteLine("SMTP on 127.0.0.1:" + port + ", IMAP on 127.0.0.1:" + imapPort + ", mails kept in " + folder + ". Ctrl+C ends.");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
