using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet
{
    /// <summary>
    /// Sesja IMAP do zapisu kopii wysłanych; połączona, gdy gniazdo jest otwarte i logowanie się udało.
    /// </summary>
    public class ServerImap : ServerBase
    {
        private Rebex.Net.Imap session = null;

        public ServerImap(AuthParams accessParams) : base(accessParams) { }

        public Rebex.Net.Imap getSession()
        {
            if (this.session == null)
                throw new Exception("Brak sesji imap.");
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
                if (this.isConnected()) throw new Exception("Połączenie do sesji imap już istniało.");
                if (this.session != null) throw new Exception("Niepołączony obiekt sesji imap już istniał.");

                this.session = new Rebex.Net.Imap();
                setConnectionImap(ref this.session);
                setAuthenticationImap(ref this.session);
            }
            catch (Exception e) { this.connectionErrorService("imap", e); }
        }

        /// <summary>
        /// Zapisuje kopię wysłanej wiadomości w folderze "wysłane" serwera (pierwszy folder
        /// pasujący do nazw, np. "sent|wysłane"); bez takiego folderu nic nie zapisuje.
        /// </summary>
        public bool storeSent(Rebex.Mail.MailMessage email, string nazwyFolderu)
        {
            try
            {
                string folder = findFolder(getSession(), nazwyFolderu, '|');
                if (folder == null) return false;
                getSession().StoreMessage(folder, email);
                return true;
            }
            catch (Exception e) { throw new Exception("Błąd zapisu wiadomości imap. " + e.Message); }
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
                    if (!force) throw new Exception(e.Message);
                }
            }
            catch (Exception e) { throw new Exception("Błąd rozłaczania imap. " + e.Message); }
        }
    }
}
