// Stand-in for Rebex.Net Smtp/Imap/Pop3 (not the vendor's code): only the members 002 and 030 call,
// handed on to MailKit's clients.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MimeKit;
using MailKit.Security;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum SslMode { None, Implicit, Explicit }
    public enum SmtpAuthentication { Auto, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }
    public enum ImapAuthentication { Auto, ClearText, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }
    public enum Pop3Authentication { Auto, ClearText, Apop, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, OAuth20 }
    [Flags] public enum DeliveryStatusNotificationConditions { None = 0, Success = 1, Failure = 2, Delay = 4 }
    public enum DeliveryStatusNotificationOriginalMessageMethod { Default, HeadersOnly, FullMessage }
    public enum ImapFolderListMode { All, None }

    public class ConnectionState
    {
        internal ConnectionState(bool connected) { Connection = connected; }
        /// <summary>True while the socket to the server is open.</summary>
        public bool Connection { get; }
    }

    /// <summary>Connect, login and state shared by the three clients.</summary>
    public abstract class NetClient : IDisposable
    {
        internal abstract MailService Service { get; }
        private int busy;

        public bool IsAuthenticated => Service.IsAuthenticated;
        public bool IsBusy => busy > 0;
        public ConnectionState GetConnectionState() => new ConnectionState(Service.IsConnected);

        public void Connect(string serverName, int serverPort, SslMode security) => Run(() =>
            Service.Connect(serverName, serverPort, security == SslMode.Implicit ? SecureSocketOptions.SslOnConnect
                : security == SslMode.Explicit ? SecureSocketOptions.StartTls : SecureSocketOptions.None));

        public void Disconnect() => Run(() => Service.Disconnect(true));
        public void Dispose() => Service.Dispose();

        internal T Run<T>(Func<T> work)
        {
            System.Threading.Interlocked.Increment(ref busy);
            try { return work(); }
            finally { System.Threading.Interlocked.Decrement(ref busy); }
        }
        internal void Run(Action work) => Run(() => { work(); return 0; });

        /// <summary>Auto lets the server's list decide; ClearText/Apop use no SASL mechanism (the
        /// protocol's own login); any other name is that SASL mechanism only.</summary>
        internal void Authenticate(string user, string password, string method) => Run(() =>
        {
            var cred = new NetworkCredential(user, password);
            if (method == "Auto") { Service.Authenticate(cred); return; }
            if (method == "ClearText" || method == "Apop") { Service.AuthenticationMechanisms.Clear(); Service.Authenticate(cred); return; }
            var names = new Dictionary<string, string> { { "Plain", "PLAIN" }, { "Login", "LOGIN" }, { "CramMD5", "CRAM-MD5" },
                { "DigestMD5", "DIGEST-MD5" }, { "Ntlm", "NTLM" }, { "GssApi", "GSSAPI" }, { "OAuth20", "XOAUTH2" } };
            var sasl = SaslMechanism.Create(names[method], cred);
            if (sasl == null) throw new NotSupportedException("Authentication method " + method + " is not supported.");
            Service.Authenticate(sasl);
        });

        /// <summary>Logs in with a ready XOAUTH2 initial response: base64("user=U\x01auth=Bearer T\x01\x01").</summary>
        internal void AuthenticateToken(string initialResponse) => Run(() =>
        {
            string[] fields = Encoding.UTF8.GetString(Convert.FromBase64String(initialResponse)).Split('\x01');
            string user = fields.First(f => f.StartsWith("user=")).Substring(5);
            string token = fields.First(f => f.StartsWith("auth=Bearer ")).Substring(12);
            Service.Authenticate(new SaslMechanismOAuth2(user, token));
        });
    }

    public class Smtp : NetClient
    {
        private readonly DsnSmtpClient client = new DsnSmtpClient();
        internal override MailService Service => client;

        public DeliveryStatusNotificationConditions DeliveryStatusNotificationConditions { get => client.Conditions; set => client.Conditions = value; }
        public DeliveryStatusNotificationOriginalMessageMethod DeliveryStatusNotificationOriginalMessageMethod
        {
            get => client.Method;
            set { client.Method = value; client.DeliveryStatusNotificationType = value == DeliveryStatusNotificationOriginalMessageMethod.FullMessage ? DeliveryStatusNotificationType.Full : value == DeliveryStatusNotificationOriginalMessageMethod.HeadersOnly ? DeliveryStatusNotificationType.HeadersOnly : DeliveryStatusNotificationType.Unspecified; }
        }

        public void Login(string userName, string password, SmtpAuthentication method) => Authenticate(userName, password, method.ToString());
        public void Login(string token, SmtpAuthentication method) => AuthenticateToken(token);

        public void Send(MailMessage mail) => Run(() => client.Send(mail.ToMimeKit()));

        /// <summary>A plain-text message built from the four values.</summary>
        public void Send(string from, string to, string subject, string body)
        {
            var mail = new MailMessage { Subject = subject, BodyText = body };
            mail.From.Add(from);
            mail.To.Add(to);
            Send(mail);
        }

        private class DsnSmtpClient : SmtpClient
        {
            public DeliveryStatusNotificationConditions Conditions;
            public DeliveryStatusNotificationOriginalMessageMethod Method;
            protected override DeliveryStatusNotification? GetDeliveryStatusNotifications(MimeKit.MimeMessage message, MimeKit.MailboxAddress mailbox)
            {
                if (Conditions == DeliveryStatusNotificationConditions.None) return null;
                DeliveryStatusNotification n = 0;
                if ((Conditions & DeliveryStatusNotificationConditions.Success) != 0) n |= DeliveryStatusNotification.Success;
                if ((Conditions & DeliveryStatusNotificationConditions.Failure) != 0) n |= DeliveryStatusNotification.Failure;
                if ((Conditions & DeliveryStatusNotificationConditions.Delay) != 0) n |= DeliveryStatusNotification.Delay;
                return n;
            }
        }
    }

    public class ImapFolder { internal ImapFolder(string name) { Name = name; } public string Name { get; } }
    public class ImapFolderCollection : List<ImapFolder> { }

    public class Imap : NetClient
    {
        private readonly ImapClient client = new ImapClient();
        internal override MailService Service => client;

        public void Login(string userName, string password, ImapAuthentication method) => Authenticate(userName, password, method.ToString());
        public void Login(string token, ImapAuthentication method) => AuthenticateToken(token);

        /// <summary>Folders of the personal namespace; "%" gives the top level only, "*" every level.
        /// The list mode and the last flag only chose extra folder data here, which the callers do not read.</summary>
        public ImapFolderCollection GetFolderList(string folderPattern, ImapFolderListMode mode, bool withDetails) => Run(() =>
        {
            var list = new ImapFolderCollection();
            var seen = new HashSet<string>();
            void Add(IMailFolder parent, bool deep)
            {
                foreach (var f in parent.GetSubfolders(false)) { if (seen.Add(f.FullName)) list.Add(new ImapFolder(f.FullName)); if (deep) Add(f, true); }
            }
            if (seen.Add(client.Inbox.FullName)) list.Add(new ImapFolder(client.Inbox.FullName));
            // Any pattern other than "*" is treated as "%" and folder names are never matched
            // against it, so a pattern such as "Sent*" still returns INBOX and every top-level
            // folder; Rebex returns only the folders that match the pattern.
            Add(client.GetFolder(client.PersonalNamespaces[0]), folderPattern == "*");
            return list;
        });

        /// <summary>Appends the message to the folder, marked as seen.</summary>
        public void StoreMessage(string folderPath, MailMessage mail) => Run(() =>
            client.GetFolder(folderPath).Append(mail.ToMimeKit(), MessageFlags.Seen));
    }

    public class Pop3 : NetClient
    {
        private readonly Pop3Client client = new Pop3Client();
        internal override MailService Service => client;

        public void Login(string userName, string password, Pop3Authentication method) => Authenticate(userName, password, method.ToString());
        public void Login(string token, Pop3Authentication method) => AuthenticateToken(token);
    }
}
