/*
 * A persisted attachment row linked to one mail action through mail_id. When the mail is sent, its
 * document integer becomes a zalacznikId parameter in the mail's parameter set.
 */
namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    using DevExpress.Xpo;

    [Persistent("WAPROERP_US_JOBSTEPS_ACTIONS_MAIL_DOCS")]
    public class dbJOBSTEPS_ACTIONS_MAIL_DOCS : XPLiteObject
    {
        private int fid;
        dbJOBSTEPS_ACTIONS_MAILS fmail_id;
        private int fdocument;
        private string fdescription;

        public dbJOBSTEPS_ACTIONS_MAIL_DOCS(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        /// <summary>
        /// The association name matches the collection on dbJOBSTEPS_ACTIONS_MAILS, which lets XPO
        /// keep both sides of the link in step.
        /// </summary>
        [Association("dbJOBSTEPS_ACTIONS_MAIL_DOCSReferencesdbJOBSTEPS_ACTIONS_MAILS")]
        public dbJOBSTEPS_ACTIONS_MAILS mail_id
        {
            get { return fmail_id; }
            set { SetPropertyValue<dbJOBSTEPS_ACTIONS_MAILS>("mail_id", ref fmail_id, value); }
        }

        /// <summary>
        /// When the mail is sent, the id is formatted with ToString, so 42 becomes "42".
        /// </summary>
        public int document
        {
            get { return fdocument; }
            set { SetPropertyValue<int>("document ", ref fdocument, value); }
        }

        public string description
        {
            get { return fdescription; }
            set { SetPropertyValue<string>("description ", ref fdescription, value); }
        }

    }
}
