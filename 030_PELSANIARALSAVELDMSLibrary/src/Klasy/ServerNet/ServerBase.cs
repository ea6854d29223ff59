/*
 * Shared groundwork for SMTP, IMAP and POP3 clients built on Rebex, turning the text settings in
 * an AuthParams into Rebex connection and login options. For each protocol, a setConnection method
 * maps the security setting to an SslMode and connects. A matching setAuthentication method maps
 * the authentication setting to that protocol's mechanism and logs in. Subclasses supply connect,
 * disconnect, isConnected and isBusy, and call connectionErrorService when connecting fails, so
 * that the session is torn down before the error is thrown again. Each helper wraps any failure in
 * a plain Exception whose message is prefixed with the step and protocol.
 */
using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet
{
    public abstract class ServerBase
    {
        /// <summary>
        /// Every helper reads serverName, port, security, authentication, login, password and token
        /// from this object, so it must be set before any of them runs; a null here ends in the
        /// wrapped error of whichever helper runs first.
        /// </summary>
        public AuthParams auth = null;

        public ServerBase(AuthParams accessParams)
        {
            this.auth = accessParams;
        }

        /// <summary>
        /// Requests delivery status notifications for successful delivery only, with the full
        /// original message returned. The session is passed by ref but never reassigned; only its
        /// properties are set.
        /// </summary>
        protected void setDeliveryStatusSmtp(ref Rebex.Net.Smtp session)
        {
            try
            {
                session.DeliveryStatusNotificationConditions = Rebex.Net.DeliveryStatusNotificationConditions.Success;
                session.DeliveryStatusNotificationOriginalMessageMethod = Rebex.Net.DeliveryStatusNotificationOriginalMessageMethod.FullMessage;
            }
            catch (Exception ex) { throw new Exception("Ustawianie DeliveryStatus. " + ex.Message); }
        }

        protected void setConnectionSmtp(ref Rebex.Net.Smtp session)
        {
            try
            {
                Rebex.Net.SslMode security;
                // The security value is compared in lower case after ToString. "ssl" selects
                // Implicit (encrypted from the first byte), "tls" selects Explicit (the connection
                // is upgraded after connecting) and "brak" selects no encryption. Any other text,
                // such as "SSL/TLS", throws, and the throw is wrapped by the catch below.
                switch (this.auth.security.ToString().ToLower())
                {
                    case "ssl":
                        security = Rebex.Net.SslMode.Implicit;
                        break;
                    case "tls":
                        security = Rebex.Net.SslMode.Explicit;
                        break;
                    case "brak":
                        security = Rebex.Net.SslMode.None;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'security' (" + this.auth.security + ").");
                }

                // The session must already be constructed by the caller; this call connects to
                // serverName on the configured port and does not log in.
                session.Connect(this.auth.serverName, this.auth.port, security);
            }
            catch (Exception e) { throw new Exception("Błąd połączenia sesji smtp. " + e.Message); }
        }

        protected void setAuthenticationSmtp(ref Rebex.Net.Smtp session)
        {
            try
            {
                Rebex.Net.SmtpAuthentication authentication;
                // Accepted values, in any case, are auto, crammd5, digestmd5, gssapi, login, ntlm,
                // oauth20 and plain. SMTP has no "cleartext" entry, unlike IMAP and POP3, so that
                // value throws here.
                switch (auth.authentication.ToString().ToLower())
                {
                    case "auto":
                        authentication = Rebex.Net.SmtpAuthentication.Auto;
                        break;
                    case "crammd5":
                        authentication = Rebex.Net.SmtpAuthentication.CramMD5;
                        break;
                    case "digestmd5":
                        authentication = Rebex.Net.SmtpAuthentication.DigestMD5;
                        break;
                    case "gssapi":
                        authentication = Rebex.Net.SmtpAuthentication.GssApi;
                        break;
                    case "login":
                        authentication = Rebex.Net.SmtpAuthentication.Login;
                        break;
                    case "ntlm":
                        authentication = Rebex.Net.SmtpAuthentication.Ntlm;
                        break;
                    case "oauth20":
                        authentication = Rebex.Net.SmtpAuthentication.OAuth20;
                        break;
                    case "plain":
                        authentication = Rebex.Net.SmtpAuthentication.Plain;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'authentication' (" + auth.authentication + ").");
                }
                // A non-empty token takes precedence: login and password are then ignored and only
                // the token goes to Login with the chosen mechanism. A null or empty token falls
                // back to login and password.
                if (String.IsNullOrEmpty(auth.token))
                    session.Login(auth.login, auth.password, authentication);
                else
                    session.Login(auth.token, authentication);
            }
            catch (Exception e) { throw new Exception("Błąd autentykacji sesji smtp. " + e.Message); }
        }

        /// <summary>
        /// Same security mapping as setConnectionSmtp, applied to an Imap session; only the error
        /// prefix differs.
        /// </summary>
        protected void setConnectionImap(ref Rebex.Net.Imap session)
        {
            try
            {
                Rebex.Net.SslMode security;
                switch (this.auth.security.ToString().ToLower())
                {
                    case "ssl":
                        security = Rebex.Net.SslMode.Implicit;
                        break;
                    case "tls":
                        security = Rebex.Net.SslMode.Explicit;
                        break;
                    case "brak":
                        security = Rebex.Net.SslMode.None;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'security' (" + this.auth.security + ").");
                }

                session.Connect(this.auth.serverName, this.auth.port, security);
            }
            catch (Exception e) { throw new Exception("Błąd połączenia sesji imap. " + e.Message); }
        }

        protected void setAuthenticationImap(ref Rebex.Net.Imap session)
        {
            try
            {
                Rebex.Net.ImapAuthentication authentication;
                // IMAP accepts "cleartext" in addition to the SMTP values. The case order does not
                // matter, since each text matches at most one case.
                switch (auth.authentication.ToString().ToLower())
                {
                    case "auto":
                        authentication = Rebex.Net.ImapAuthentication.Auto;
                        break;
                    case "cleartext":
                        authentication = Rebex.Net.ImapAuthentication.ClearText;
                        break;
                    case "crammd5":
                        authentication = Rebex.Net.ImapAuthentication.CramMD5;
                        break;
                    case "digestmd5":
                        authentication = Rebex.Net.ImapAuthentication.DigestMD5;
                        break;
                    case "gssapi":
                        authentication = Rebex.Net.ImapAuthentication.GssApi;
                        break;
                    case "login":
                        authentication = Rebex.Net.ImapAuthentication.Login;
                        break;
                    case "ntlm":
                        authentication = Rebex.Net.ImapAuthentication.Ntlm;
                        break;
                    case "plain":
                        authentication = Rebex.Net.ImapAuthentication.Plain;
                        break;
                    case "oauth20":
                        authentication = Rebex.Net.ImapAuthentication.OAuth20;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'authentication' (" + auth.authentication + ").");
                }
                if (String.IsNullOrEmpty(auth.token))
                    session.Login(auth.login, auth.password, authentication);
                else
                    session.Login(auth.token, authentication);
            }
            catch (Exception e) { throw new Exception("Błąd autentykacji sesji imap. " + e.Message); }
        }

        /// <summary>
        /// Same security mapping as for SMTP and IMAP, applied to a Pop3 session.
        /// </summary>
        protected void setConnectionPop3(ref Rebex.Net.Pop3 session)
        {
            try
            {
                Rebex.Net.SslMode security;
                switch (this.auth.security.ToString().ToLower())
                {
                    case "ssl":
                        security = Rebex.Net.SslMode.Implicit;
                        break;
                    case "tls":
                        security = Rebex.Net.SslMode.Explicit;
                        break;
                    case "brak":
                        security = Rebex.Net.SslMode.None;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'security' (" + this.auth.security + ").");
                }

                session.Connect(this.auth.serverName, this.auth.port, security);
            }
            catch (Exception e) { throw new Exception("Błąd połączenia sesji pop3. " + e.Message); }
        }

        protected void setAuthenticationPop3(ref Rebex.Net.Pop3 session)
        {
            try
            {
                Rebex.Net.Pop3Authentication authentication;
                // POP3 accepts everything IMAP does plus "apop".
                switch (auth.authentication.ToString().ToLower())
                {
                    case "apop":
                        authentication = Rebex.Net.Pop3Authentication.Apop;
                        break;
                    case "auto":
                        authentication = Rebex.Net.Pop3Authentication.Auto;
                        break;
                    case "cleartext":
                        authentication = Rebex.Net.Pop3Authentication.ClearText;
                        break;
                    case "crammd5":
                        authentication = Rebex.Net.Pop3Authentication.CramMD5;
                        break;
                    case "digestmd5":
                        authentication = Rebex.Net.Pop3Authentication.DigestMD5;
                        break;
                    case "gssapi":
                        authentication = Rebex.Net.Pop3Authentication.GssApi;
                        break;
                    case "login":
                        authentication = Rebex.Net.Pop3Authentication.Login;
                        break;
                    case "ntlm":
                        authentication = Rebex.Net.Pop3Authentication.Ntlm;
                        break;
                    case "plain":
                        authentication = Rebex.Net.Pop3Authentication.Plain;
                        break;
                    case "oauth20":
                        authentication = Rebex.Net.Pop3Authentication.OAuth20;
                        break;
                    default:
                        throw new Exception("Nieznana wartość parametru 'authentication' (" + auth.authentication + ").");
                }
                if (String.IsNullOrEmpty(auth.token))
                    session.Login(auth.login, auth.password, authentication);
                else
                    session.Login(auth.token, authentication);
            }
            catch (Exception e) { throw new Exception("Błąd autentykacji sesji pop3. " + e.Message); }
        }

        /// <summary>
        /// Meant for a subclass's connect catch block. It first calls disconnect(true) to release
        /// any half-open session and keeps that call's message if it throws, then always throws.
        /// The message joins the session name in lower case, auth.getInformation(), the original
        /// error and any disconnect error, and it is trimmed so no trailing space remains when the
        /// disconnect succeeded.
        /// </summary>
        protected void connectionErrorService(String forSessionName, Exception ex)
        {
            string msgDisconnected = "";
            // force is true, so an ordinary cleanup failure should not throw; anything that still
            // escapes is only added to the message.
            try { this.disconnect(true); }
            catch (Exception e) { msgDisconnected = e.Message; }
            string msg = "Błąd tworzenia połączenia " + forSessionName.ToLower() + ". " + auth.getInformation() + " " + ex.Message + ". " + msgDisconnected;
            throw new Exception(msg.Trim());
        }

        public abstract void connect();

        public abstract void disconnect(bool force);

        public abstract bool isConnected();

        public abstract bool isBusy();

        /// <summary>
        /// Returns the name of the first folder in the "%" listing (one hierarchy level, per IMAP
        /// LIST wildcards) whose name contains one of the words in byNames, ignoring case. Words
        /// are tried in the given order, and every folder is checked before moving on to the next
        /// word, so earlier words win. For example, byNames "sent|wysłane" with separator '|'
        /// returns "Sent Items" before "wysłane" is tried.
        /// </summary>
        public static string findFolder(Rebex.Net.Imap session, string byNames, char nameSeparator)
        {
            try
            {
                Rebex.Net.ImapFolderCollection list = session.GetFolderList("%", Rebex.Net.ImapFolderListMode.None, true);
                // An empty word, such as one produced by a trailing separator, matches every
                // folder because IndexOf("") is 0, so the first listed folder is returned.
                string[] wordNames = byNames.Split(nameSeparator);
                foreach (string wordName in wordNames)
                {
                    string name = wordName.ToLower();
                    foreach (Rebex.Net.ImapFolder folder in list)
                    {
                        if (folder.Name.ToLower().IndexOf(name) != -1) return folder.Name;
                    }
                }
            }
            catch (Exception e) { throw new Exception("Błąd wyszukiwania folderu imap. " + e.Message); }
            
            // Reached only when no word occurs in any folder name.
            return null;
        }
    }
}
