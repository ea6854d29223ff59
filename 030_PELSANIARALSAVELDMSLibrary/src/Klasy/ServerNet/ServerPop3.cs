/*
 * Manages one POP3 session on top of ServerBase. connect creates a new Rebex Pop3 object, connects
 * and logs in with the shared helpers, and refuses to start while a session object still exists.
 * disconnect closes and disposes the object and sets it back to null so connect can run again;
 * with force, cleanup failures are absorbed instead of reported. isConnected requires both an open
 * connection and a completed login, while getSession and isBusy throw when there is no session.
 */
using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet
{
    public class ServerPop3 : ServerBase
    {
        private Rebex.Net.Pop3 session = null;

        public ServerPop3(AuthParams accessParams) : base(accessParams) { }

        public Rebex.Net.Pop3 getSession()
        {
            if (this.session == null)
                throw new Exception("Brak sesji pop3.");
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
            if (getSession().IsBusy) return true;
            return false;
        }

        public override void connect()
        {
            try
            {
                if (this.isConnected()) throw new Exception("Połączenie do sesji pop3 już istniało.");
                // A leftover session object blocks a new connect until disconnect clears it; after
                // a failed connect, connectionErrorService already does that.
                if (this.session != null) throw new Exception("Niepołączony obiekt sesji pop3 już istniał.");

                this.session = new Rebex.Net.Pop3();
                setConnectionPop3(ref this.session);
                setAuthenticationPop3(ref this.session);
            }
            catch (Exception e) { this.connectionErrorService("pop3", e); }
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
                    // After a failed Disconnect or Dispose the object is still set, so
                    // ensureDisconnection retries each step on its own and clears it. Without
                    // force, the original error is then thrown again.
                    if (this.session != null) ensureDisconnection();
                    if (!force) throw new Exception(e.Message);
                }
            }
            catch (Exception e) { throw new Exception("Błąd rozłaczania pop3. " + e.Message); }
        }

        private void ensureDisconnection()
        {
            try
            {
                try { this.session.Disconnect(); } catch { }
                try { this.session.Dispose(); } catch { }
                try { this.session = null; } catch { }
            }
            catch (Exception e) { throw new Exception("Błąd rozłączania siłowego. " + e.Message); }
        }
    }
}
