/*
 * Sends a status e-mail over SMTP using mail settings that are persisted through DevExpress XPO,
 * one record per row of WAPROERP_US_JOBMAILCONFIG. Both wyslijEmail overloads read the same stored
 * server, port, SSL mode, credentials, sender, recipient and subject, and connect through Rebex
 * Smtp. One overload sends the stored body text alone. The other is gated by enabled and appends a
 * report on the linked dbJOBS job and, optionally, on each of its steps. Both turn any failure
 * into a single Exception with a Polish prefix.
 */
using System;
using System.Linq;
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Derives from XPLiteObject, which adds no OID column of its own, so operator_id is the key.
    /// </summary>
    [Persistent("WAPROERP_US_JOBMAILCONFIG")]
    public class dbJOBMAILCONFIG : XPLiteObject
    {
        private int foperator_id;
        private dbJOBS fjob_id;
        private dbDATABASE_GUIDS fdatabase_guid;
        private PELSANIA.RALSAVEL.ProductCodeId fprg_kod;
        private int fcompany_id;
        private string fforenamename;
        private string fadres;
        private string fpass;
        private string fusername;
        private string fservername;
        private int fport;
        private Rebex.Net.SslMode fsmtpmode;
        private Rebex.Net.SmtpAuthentication fauthenticationsmtp;
        private int fsendoption;
        private bool fsendjobsteps;
        private string fmailsubject;
        private string fsendto;
        private string femail;
        private Guid fguid_user;
        private bool fenabled;

        public dbJOBMAILCONFIG(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        
        /// <summary>
        /// Sends the stored email text unchanged, with no job details, and does not check enabled.
        /// </summary>
        public void wyslijEmail(bool test)
        {
            try
            {
                // If the server, user name, sender address or recipient is null or empty, the
                // method returns without sending and without raising an error.
                if (String.IsNullOrEmpty(servername) || String.IsNullOrEmpty(username) || String.IsNullOrEmpty(adres) || String.IsNullOrEmpty(sendto))
                    return;
                Rebex.Net.Smtp smtp = new Rebex.Net.Smtp();
                smtp.Connect(servername, port, smtpmode);
                // pass holds the password in encrypted form and is decrypted only here, at login.
                smtp.Login(username, Cryptography.Decrypt(pass, "testpass"), authenticationsmtp);
                smtp.Send(adres, sendto, mailsubject, email);
            }
            catch (Exception ex)
            {
                // Only the original message text is carried into the new exception.
                throw new Exception("Błąd podczas wysyłania wiadomości kontrolnej. " + ex.Message);
            }
        }
        /// <summary>
        /// Sends the job report, and only when enabled is true. job_id and its related objects must
        /// be set, because they are dereferenced with no null check.
        /// </summary>
        public void wyslijEmail()
        {
            if (!enabled)
                return;
            try
            {
                if (String.IsNullOrEmpty(servername) || String.IsNullOrEmpty(username) || String.IsNullOrEmpty(adres) || String.IsNullOrEmpty(sendto))
                    return;
                Rebex.Net.Smtp smtp = new Rebex.Net.Smtp();
                smtp.Connect(servername, port,smtpmode);
                smtp.Login(username, Cryptography.Decrypt(pass, "testpass"), authenticationsmtp);
                // The body is the stored text, three line breaks, then the job name and prev_run.
                // For example, email "OK" and job "Backup" give "OK", three breaks, then "Zadanie:
                // Backup. Wykonano " followed by the prev_run text.
                string tresc = (email + Environment.NewLine + Environment.NewLine + Environment.NewLine
                + "Zadanie: " + job_id.job_name + ". Wykonano " + job_id.prev_run.ToString());          
                // For each step in the job's step collection, this adds a block with the command
                // type, description, database name and status name.
                if (sendjobsteps)
                    job_id.dbJOBSTEPSCollection.ToList().ForEach(en => {                        
                        tresc += (Environment.NewLine + Environment.NewLine
                        + "Rodzaj: " + en.command_type.name + Environment.NewLine
                        + "Szczegóły: " + en.description + Environment.NewLine
                        + "Baza: " + en.database_guid.pobierz_nazwe_bazy() + Environment.NewLine
                        + "Status: " + en.status.name);
                        // For a failed step, this also adds the message of the last history entry
                        // whose step_id is that step, so the order of the history list decides
                        // which message is chosen.
                        if (en.status.typ == dbJOBSTATUS.StatusTypy.niepowodzenie)
                            tresc += (Environment.NewLine + en.JOBSTEPHISTORies.ToList().FindLast(h => h.step_id == en).message);
                    });
                smtp.Send(adres, sendto, mailsubject, tresc);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wysyłania wiadomości kontrolnej. " + ex.Message);
            }
        }
        /// <summary>
        /// Key(true) makes the key value generated by the database.
        /// </summary>
        [Key(true)]
        public int operator_id
        {
            get { return foperator_id; }
            set { SetPropertyValue("operator_id", ref foperator_id, value); }
        }
        /// <summary>
        /// This is one side of an association with dbJOBS, and it supplies the job that the report
        /// overload describes.
        /// </summary>
        [Association("dbJOBMAILCONFIGReferencesdbJOBS")]
        public dbJOBS job_id
        {
            get { return fjob_id; }
            set { SetPropertyValue("job_id", ref fjob_id, value); }
        }
        [Association("dbJOBMAILCONFIGReferencesdbDATABASE_GUIDS")]
        public dbDATABASE_GUIDS database_guid
        {
            get { return fdatabase_guid; }
            set { SetPropertyValue("database_guid", ref fdatabase_guid, value); }
        }
        public PELSANIA.RALSAVEL.ProductCodeId prg_kod
        {
            get { return fprg_kod; }
            set { SetPropertyValue("prg_kod", ref fprg_kod, value); }
        }
        public int company_id
        {
            get { return fcompany_id; }
            set { SetPropertyValue("company_id", ref fcompany_id, value); }
        }
        /// <summary>
        /// Size(-1) maps the string to a column with unlimited length.
        /// </summary>
        [Size(-1)]
        public string forenamename
        {
            get { return fforenamename; }
            set { SetPropertyValue("forenamename", ref fforenamename, value); }
        }
        [Size(-1)]
        public string adres
        {
            get { return fadres; }
            set { SetPropertyValue("adres", ref fadres, value); }
        }
        [Size(-1)]
        public string pass
        {
            get { return fpass; }
            set { SetPropertyValue("pass", ref fpass, value); }
        }
        [Size(-1)]
        public string username
        {
            get { return fusername; }
            set { SetPropertyValue("username", ref fusername, value); }
        }
        [Size(-1)]
        public string servername
        {
            get { return fservername; }
            set { SetPropertyValue("servername", ref fservername, value); }
        }
        [Size(-1)]
        public int port
        {
            get { return fport; }
            set { SetPropertyValue("port", ref fport, value); }
        }
        /// <summary>
        /// This value is passed to Smtp.Connect, and authenticationsmtp is passed to Smtp.Login.
        /// </summary>
        public Rebex.Net.SslMode smtpmode
        {
            get { return fsmtpmode; }
            set { SetPropertyValue("smtpmode", ref fsmtpmode, value); }
        }
        public Rebex.Net.SmtpAuthentication authenticationsmtp
        {
            get { return fauthenticationsmtp; }
            set { SetPropertyValue("authenticationsmtp", ref fauthenticationsmtp, value); }
        }
        public int sendoption
        {
            get { return fsendoption; }
            set { SetPropertyValue("sendoption", ref fsendoption, value); }
        }
        /// <summary>
        /// When true, the report overload appends the per-step details.
        /// </summary>
        public bool sendjobsteps
        {
            get { return fsendjobsteps; }
            set { SetPropertyValue("sendjobsteps", ref fsendjobsteps, value); }
        }
        [Size(-1)]
        public string mailsubject
        {
            get { return fmailsubject; }
            set { SetPropertyValue("mailsubject", ref fmailsubject, value); }
        }
        [Size(-1)]
        public string sendto
        {
            get { return fsendto; }
            set { SetPropertyValue("sendto", ref fsendto, value); }
        }
        /// <summary>
        /// This is the message body, not an address. adres is the sender and sendto is the
        /// recipient given to Smtp.Send.
        /// </summary>
        [Size(-1)]
        public string email
        {
            get { return femail; }
            set { SetPropertyValue("email", ref femail, value); }
        }
        public Guid guid_user
        {
            get { return fguid_user; }
            set { SetPropertyValue("guid_user", ref fguid_user, value); }
        }
        /// <summary>
        /// Checked only by the parameterless wyslijEmail.
        /// </summary>
        public bool enabled
        {
            get { return fenabled; }
            set { SetPropertyValue("enabled", ref fenabled, value); }
        }
    }
}
