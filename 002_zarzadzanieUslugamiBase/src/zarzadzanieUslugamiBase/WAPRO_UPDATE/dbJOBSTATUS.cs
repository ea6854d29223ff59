using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Run status of a job, schedule, step or mail. status_id is the number the procedures use
    /// (WAPROERP_US_JOB_UPDATE_INFO: 20 success, 30 failure; "run_status > 10": runs that finished); typ is its kind.
    /// </summary>
    [Persistent("WAPROERP_US_JOBSTATUS")]
    public class dbJOBSTATUS : XPLiteObject
    {
        public enum StatusTypy { niewykonano = 0, niepowodzenie = 1, powodzenie = 2, przekroczonalicecnja = 3 }

        public enum IDStatusu { niewykonano = 10, powodzenie = 20, niepowodzenie = 30, przekroczonalicencja = 40 }

        int fstatus_id;
        [Key(false)]
        public int status_id
        {
            get { return fstatus_id; }
            set { SetPropertyValue<int>("status_id", ref fstatus_id, value); }
        }

        string fname;
        [Size(255)]
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        StatusTypy ftyp;
        public StatusTypy typ
        {
            get { return ftyp; }
            set { SetPropertyValue<StatusTypy>("typ", ref ftyp, value); }
        }

        public dbJOBSTATUS(Session session) : base(session) { }
    }
}
