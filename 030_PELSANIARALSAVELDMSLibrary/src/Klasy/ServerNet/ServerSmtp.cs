using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet
{
    /// <summary>
    /// Sesja SMTP do wysyłki; połączona, gdy gniazdo jest otwarte i logowanie się udało.
    /// </summary>
    public class ServerSmtp : ServerBase
    {
        /// <summary>
        /// Null until connect() succeeds in creating it, and null again after disconnect().
        /// getSession() throws while it is null.
        /// </summary>
        private Rebex.Net.Smtp session = null;

        public ServerSmtp(AuthParams accessParams) : base(accessParams) { }

        public Rebex.Net.Smtp getSession()
        {
            if (this.session == null)
                throw new Exception("Brak sesji smtp.");
            return this.session;
        }

        public override bool isConnected()
        {
            if (this.session != null && this.session.GetConnectionState().Connection)
                if (this.session.IsAuthenticated) return true;
            return false;
        }

        public override bool isBusy()
        {
            // Throws through getSession() when there is no session, instead of reporting not busy.
            if (getSession().IsBusy) return true;
            return false;
        }

        public override void connect()
        {
            try
            {
                // connect() refuses to replace a live session or a leftover unconnected one, so
                // call disconnect first. Any failure is handed to connectionErrorService rather
                // than thrown.
                if (this.isConnected()) throw new Exception("Połączenie do sesji smtp już istniało.");
                if (this.session != null) throw new Exception("Niepołączony obiekt sesji smtp już istniał.");

                this.session = new Rebex.Net.Smtp();
                setConnectionSmtp(ref this.session);
                setAuthenticationSmtp(ref this.session);
            }
            catch (Exception e) { this.connectionErrorService("smtp", e); }
        }

        /// <summary>
        /// Wysyła wiadomość; z potwierdzeniem doręczenia prosi serwer o zawiadomienie (DSN).
        /// </summary>
        public void send(Rebex.Mail.MailMessage email, bool potwierdzenie)
        {
            try
            {
                // The delivery-status request is applied to the session just before Send, so that
                // it covers this message.
                if (potwierdzenie) setDeliveryStatusSmtp(ref this.session);
                getSession().Send(email);
            }
            catch (Exception e) { throw new Exception("Błąd wysyłania wiadomości smtp. " + e.Message); }
        }

        public override void disconnect(bool force)
        {
            try
            {
                try
                {
                    if (this.session == null) throw new Exception("Brak sesji.");
                    this.session.Disconnect();
                    this.session.Dispose();
                    this.session = null;
                }
                catch (Exception e)
                {
                    if (this.session != null)
                    {
                        try { this.session.Dispose(); } catch { }
                        this.session = null;
                    }
                    // Only the message is carried on; the original stack trace is lost.
                    if (!force) throw new Exception(e.Message);
                }
            }
            catch (Exception e) { throw new Exception("Błąd rozłaczania smtp. " + e.Message); }
        }
    }
}
