using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Message record for one run; value holds the last error text for the step, and null or empty
    /// means no error was recorded.
    /// </summary>
    [PersistentAttribute("WAPROERP_US_JOB_ACTIONS_COM")]
    public class WAPROERP_US_JOB_ACTIONS_COM : XPLiteObject
    {

        private int fid;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        private string fvalue;
        public string value
        {
            get { return fvalue; }
            set { SetPropertyValue<string>("value", ref fvalue, value); }
        }

        public WAPROERP_US_JOB_ACTIONS_COM(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }
}
