using System;
using PELSANIA.RALSAVEL.DMS.Library.Klasy.ServerNet;
using PELSANIA.RALSAVEL.EMAIL.OAuthGoogle;
using Rebex.Mail;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Wspólna część wysyłki: połączenia z serwerami konta (SMTP do wysyłki, IMAP na kopię w
    /// folderze wysłanych, gdy konto odbiera przez IMAP), wysłanie i zamknięcie połączeń.
    /// </summary>
    public class WysylkaEmaila
    {
        protected Global glob = null;
        protected Log log = null;
        protected string IdGrupy = null;
        protected string IdSesji = null;

        private ServerSmtp serwerSmtp = null;
        private ServerImap serwerImap = null;

        // Nazwy szukanego folderu wysłanych na serwerze IMAP (Utils.znajdzFolder/ServerBase.findFolder).
        private const string folderWyslane = "sent|wysłane|wyslane";

        public WysylkaEmaila(Global glob, string IdGrupy, string IdSesji)
        {
            this.glob = glob;
            this.IdGrupy = IdGrupy;
            this.IdSesji = IdSesji;
            this.log = new Log(glob.ConnectionString, IdGrupy, IdSesji);
        }

        /// <summary>
        /// Łączy się z serwerami konta. Hasło konta jest odkodowywane w bazie; konto z OAuth
        /// (Google) loguje się tokenem odświeżonym w razie potrzeby.
        /// </summary>
        public void UtworzPolaczenia()
        {
            glob.EmailHaslo = ProceduryWbudowane.OdkodujHaslo(glob.ConnectionString, glob.Haslo);
            string token = PobierzTokenOAuth();

            AuthParams parSmtp = new AuthParams(glob.SerwerPocztyWych, glob.PortPocztyWych, glob.SSLPocztyWych, glob.AutPocztyWych, glob.Login, glob.EmailHaslo);
            parSmtp.token = token;
            serwerSmtp = new ServerSmtp(parSmtp);
            serwerSmtp.connect();

            if (glob.ImapPocztyPrzych == true)
            {
                AuthParams parImap = new AuthParams(glob.SerwerPocztyPrzych, glob.PortPocztyPrzych, glob.SSLPocztyPrzych, glob.AutPocztyPrzych, glob.Login, glob.EmailHaslo);
                parImap.token = token;
                serwerImap = new ServerImap(parImap);
                serwerImap.connect();
            }
            log.Add("Połączenie", "Nawiązano połączenie z serwerem.", Log.Status.Processing, Log.Level.Details);
        }

        private string PobierzTokenOAuth()
        {
            if (glob.OauthSystem == null || glob.OauthSystem.ToUpper() != "GOOGLE")
                return null;

            OAuthCredential token = ProceduryWbudowane.PobierzTokenOauth(glob, (int)glob.IdKonfiguracji);
            if (token == null)
                throw new Exception("Brak tokenu OAuth 2.0 konta.");
            OAuthCredential nowy = Authentication.CheckRefreshToken(token);
            if (nowy.AccessToken != token.AccessToken)
                ProceduryWbudowane.ZapiszTokenOauth(glob, (int)glob.IdKonfiguracji, nowy.AccessToken, nowy.RefreshToken, nowy.Issued, nowy.ExpiresInSeconds, nowy.user);
            return Authentication.PrepareInitialResponse(glob.AdresEmail, nowy.AccessToken);
        }

        public void WyslijNaSerwer(ref MailMessage Email)
        {
            try
            {
                serwerSmtp.send(Email, glob.PotwierdzenieOdbioru == true);
                log.Add("Wysyłanie wiadomości", "Wysłano wiadomość na serwer.", Log.Status.Processing, Log.Level.Details);
            }
            catch (Exception ex)
            {
                ZakonczPolaczenia(true);
                throw new ExitException(log, "Wysyłanie wiadomości", "Błąd wysyłania wiadomości. " + ex.Message,
                    Log.Status.Error, Log.Level.Details);
            }
        }

        /// <summary>
        /// Kopia wysłanej wiadomości w folderze wysłanych na serwerze IMAP. Wiadomość jest już
        /// wysłana i zapisana w bazie, więc błąd kopii tylko trafia do logu.
        /// </summary>
        public void ZapiszWyslaneNaSerwerze(MailMessage Email)
        {
            if (serwerImap == null)
                return;
            try
            {
                if (!serwerImap.storeSent(Email, folderWyslane))
                    log.Add("Kopia wiadomości", "Nie znaleziono folderu wysłanych na serwerze.", Log.Status.Processing, Log.Level.Details);
            }
            catch (Exception ex)
            {
                log.Add("Kopia wiadomości", "Błąd zapisu kopii wiadomości na serwerze. " + ex.Message, Log.Status.Processing, Log.Level.Details);
            }
        }

        // Zamyka połączenia; po błędzie (naBlad) zamyka siłowo, bez zgłaszania błędów.
        public void ZakonczPolaczenia(bool naBlad)
        {
            try
            {
                if (serwerSmtp != null) serwerSmtp.disconnect(naBlad);
                if (serwerImap != null) serwerImap.disconnect(naBlad);
            }
            finally
            {
                serwerSmtp = null;
                serwerImap = null;
            }
        }
    }
}
