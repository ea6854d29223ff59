/*
 * A persisted mail action belonging to a job step action, with the routine that sends it. obsluga
 * checks the recipient, then registers the recipient, subject, body and one entry per attached
 * document as parameters under a fresh Guid set number through Data.DodajParametr. It then passes
 * that set number to WyslijWTleGrupa along with a connection string built from the server and the
 * step's database. A non-positive result is turned into an exception carrying the text from
 * PobierzKomunikat. On success it marks the status, logs a dbJOBSTEPHISTORY event, commits the
 * session and runs the optional query; on any failure it runs query_error and rethrows.
 */
namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    using DevExpress.Xpo;
    using System;
    using System.Linq;

    [Persistent("WAPROERP_US_JOBSTEPS_ACTIONS_MAILS")]
    public class dbJOBSTEPS_ACTIONS_MAILS : XPLiteObject
    {
        private int fid;
        private int flp;
        private dbJOBSTATUS fstatus;
        dbJOBSTEPS_ACTIONS faction_id;
        private string fdestination;
        private string fsubject;
        private string fcontents;
        private string fcopy;
        private string fuserid;
        private string faccount_type;
        private string fquery;
        private string fquery_error;

        public dbJOBSTEPS_ACTIONS_MAILS(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// _serwer goes into both the connection string and every Data call. _uwierzytelnianieWind
        /// chooses between Windows authentication and Data.login/Data.password. The new history
        /// event is created in _historia's session. action_id, its step_id and step_id.job_id must
        /// be non-null, because every branch walks through them.
        /// </summary>
        public void obsluga(string _serwer, bool _uwierzytelnianieWind, dbJOBHISTORY _historia)
        {
            try
            {
                // This exception is raised inside the try, so a missing recipient also runs
                // query_error and is rethrown with the wrapped message below.
                if (string.IsNullOrEmpty(destination)) throw new Exception("Nie przekazano adresu odbiorcy");


                // The send start time is captured before any parameters are registered, so
                // run_duration covers registration, sending and the result check.
                var czas_start = DateTime.Now;
                // One Guid groups all parameters of this send; its string form is reused for each
                // DodajParametr call, for WyslijWTleGrupa and for PobierzKomunikat.
                Guid nr_zestawu = Guid.NewGuid();
                var _do = destination;
                var _temat = subject;
                var _tresc = contents;
                var _kopia = copy;
                var _uzt_login = userid;
                var _uzt_typ_konta = account_type;
                var baza = action_id.step_id.company_id.ToString();
                // prg_kod is cast to int and formatted as decimal text, so a value of 3 is sent as
                // "3".
                var prg_kod = ((int)action_id.step_id.prg_kod).ToString();
                string ConnectionString;

                // The connection string has four comma-separated parts: server, database name,
                // login and password. With Windows authentication the last two are empty, for
                // example "SRV,DB,,".
                if (_uwierzytelnianieWind == false)
                {
                    ConnectionString = _serwer + "," + action_id.step_id.database_guid.pobierz_nazwe_bazy() + "," + Data.login + "," + Data.password;
                }
                else
                {
                    ConnectionString = _serwer + "," + action_id.step_id.database_guid.pobierz_nazwe_bazy() + ",,";
                }


                Data.DodajParametr(action_id.step_id.database_guid.pobierz_nazwe_bazy(), nr_zestawu.ToString(), "Do", _do, _serwer, _uwierzytelnianieWind);
                Data.DodajParametr(action_id.step_id.database_guid.pobierz_nazwe_bazy(), nr_zestawu.ToString(), "Temat", _temat, _serwer, _uwierzytelnianieWind);
                Data.DodajParametr(action_id.step_id.database_guid.pobierz_nazwe_bazy(), nr_zestawu.ToString(), "Tresc", _tresc, _serwer, _uwierzytelnianieWind);


                //ztupelnienie zalacznikow               
                dbJOBSTEPS_ACTIONS_MAIL_DOCSs.ToList().ForEach(en => 
                { 
                   // Each attached document adds one zalacznikId parameter carrying its integer id
                   // as text. A mail with no attachments adds none.
                   Data.DodajParametr(action_id.step_id.database_guid.pobierz_nazwe_bazy(), nr_zestawu.ToString(), "zalacznikId", en.document.ToString(), _serwer, _uwierzytelnianieWind);

                });

                //Wykonanie polecenia
                var IdZestaw = PELSANIA.RALSAVEL.DMS.Library.Klasy.ePocztaExported.WyslijWTleGrupa(ConnectionString, action_id.step_id.step_uid.ToString(), nr_zestawu.ToString(), baza, prg_kod, _uzt_login, _uzt_typ_konta);

                //obsluga bledow

                if (Convert.ToInt32(IdZestaw) <= 0)
                { var blad = PELSANIA.RALSAVEL.DMS.Library.Klasy.ePocztaExported.PobierzKomunikat(ConnectionString, nr_zestawu.ToString(), IdZestaw, "1"); throw new Exception(blad); }



                //zaloguj powodzenie wykonania i ustaw status kroku
                status = action_id.step_id.job_id.powodzenie;
                //utworz zdarzenie
                dbJOBSTEPHISTORY zdarzenie = new dbJOBSTEPHISTORY(_historia.Session);
                zdarzenie.step_id = action_id.step_id;
                zdarzenie.message_id = 0;
                zdarzenie.message = "Wysłano na adres: " + this.destination;
                zdarzenie.run_status = action_id.step_id.job_id.powodzenie;
                zdarzenie.run_date = czas_start;
                // The cast truncates toward zero, so a send taking 2.7 s is stored as 2.
                zdarzenie.run_duration = (int)(DateTime.Now - zdarzenie.run_date).TotalSeconds;
                zdarzenie.retries_attempted = 1;
                // The event is saved in _historia's session. It is then added to _historia and
                // this object's session is committed before query runs. If query throws, the catch
                // still runs query_error even though the mail was sent and logged.
                zdarzenie.Save();

                //dodaj zadzenie do historii
                _historia.JOBSTEPHISTORies.Add(zdarzenie);
                //komunituj zmiany w bieżacej sesji
                base.Session.CommitTransaction();
                //wykonaj zapytanie sql jeżeli zapytanie jest wartością nie pustą
                if (!String.IsNullOrEmpty(query))
                    Data.WykonajZapytanie(query, _serwer, action_id.step_id.database_guid, _uwierzytelnianieWind);








            }
            catch (Exception ex)
            {

                //zapytanie do wykonania błedu
                if (!String.IsNullOrEmpty(query_error))
                    Data.WykonajZapytanie(query_error, _serwer, action_id.step_id.database_guid, _uwierzytelnianieWind);

                // The new exception keeps only ex.Message, prefixed with the recipient address and
                // a line break.
                throw new Exception("Błąd podczas wysyłania mail na adres: " + destination + Environment.NewLine + ex.Message);
            }

        }


        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        public int lp
        {
            get { return flp; }
            set { SetPropertyValue<int>("lp", ref flp, value); }
        }

        [Association("dbJOBSTEPS_ACTIONS_MAILSReferencesdbJOBSTATUS")]
        public dbJOBSTATUS status
        {
            get { return fstatus; }
            set { SetPropertyValue<dbJOBSTATUS>("status", ref fstatus, value); }
        }

        /// <summary>
        /// obsluga reaches the database, company, program code, step uid and job outcome through
        /// action_id.step_id.
        /// </summary>
        [Association("dbJOBSTEPS_ACTIONS_MAILSeferencesdbJOBSTEPS_ACTIONS")]
        public dbJOBSTEPS_ACTIONS action_id
        {
            get { return faction_id; }
            set { SetPropertyValue<dbJOBSTEPS_ACTIONS>("action_id", ref faction_id, value); }
        }

        [Size(255)]
        public string destination
        {
            get { return fdestination; }
            set { SetPropertyValue<string>("destination", ref fdestination, value); }
        }

        [Size(255)]
        public string subject
        {
            get { return fsubject; }
            set { SetPropertyValue<string>("subject", ref fsubject, value); }
        }

        /// <summary>
        /// Unlike the 255-limited text fields, contents has no Size attribute.
        /// </summary>
        public string contents
        {
            get { return fcontents; }
            set { SetPropertyValue<string>("contents ", ref fcontents, value); }
        }

        [Size(255)]
        public string copy
        {
            get { return fcopy; }
            set { SetPropertyValue<string>("copy", ref fcopy, value); }
        }

        [Size(255)]
        public string userid
        {
            get { return fuserid; }
            set { SetPropertyValue<string>("userid", ref fuserid, value); }
        }

        [Size(255)]
        public string account_type
        {
            get { return faccount_type; }
            set { SetPropertyValue<string>("account_type", ref faccount_type, value); }
        }

        /// <summary>
        /// When non-empty, query is run against the step's database only after a successful send
        /// and commit.
        /// </summary>
        public string query
        {
            get { return fquery; }
            set { SetPropertyValue<string>("query", ref fquery, value); }
        }

        /// <summary>
        /// When non-empty, query_error is run from the catch block for any failure, including a
        /// missing recipient.
        /// </summary>
        public string query_error
        {
            get { return fquery_error; }
            set { SetPropertyValue<string>("query_error", ref fquery_error, value); }
        }

        /// <summary>
        /// These are the attachments sent with the mail. The association name must match the one on
        /// dbJOBSTEPS_ACTIONS_MAIL_DOCS.mail_id so that XPO pairs the two ends.
        /// </summary>
        [Association("dbJOBSTEPS_ACTIONS_MAIL_DOCSReferencesdbJOBSTEPS_ACTIONS_MAILS")]
        public XPCollection<dbJOBSTEPS_ACTIONS_MAIL_DOCS> dbJOBSTEPS_ACTIONS_MAIL_DOCSs
        {
            get
            {
                return GetCollection<dbJOBSTEPS_ACTIONS_MAIL_DOCS>("dbJOBSTEPS_ACTIONS_MAIL_DOCSs");
            }
        }



    }
}
