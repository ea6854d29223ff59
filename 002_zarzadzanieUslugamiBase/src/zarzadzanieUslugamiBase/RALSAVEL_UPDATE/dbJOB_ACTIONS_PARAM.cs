/*
 * XPO mapping of one parameter row of a template action. Every setter goes through
 * SetPropertyValue, so XPO tracks the change for the next save. action_id ties the row to its
 * dbJOB_ACTIONS through a named association. param_type uses the parameter-type enum of
 * dbJOBSTEPS_ACTIONS_PARAM, so template parameters and step parameters share one set of types.
 */
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Parameter of a job's template action (dbJOB_ACTIONS); the template twin of dbJOBSTEPS_ACTIONS_PARAM.
    /// </summary>
    [Persistent("WAPROERP_US_JOB_ACTIONS_PARAM")]
    public class dbJOB_ACTIONS_PARAM : XPLiteObject
    {
        private int fid;
        /// <summary>
        /// Key(true) makes the key generated on insert, so new rows do not set id themselves.
        /// </summary>
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        private int flp;
        public int lp
        {
            get { return flp; }
            set { SetPropertyValue<int>("lp", ref flp, value); }
        }

        private dbJOB_ACTIONS faction_id;
        /// <summary>
        /// The association name has to match the one declared on the collection side in
        /// dbJOB_ACTIONS, or XPO cannot pair the two ends.
        /// </summary>
        [Association("dbJOB_ACTIONS_PARAMReferencesdbJOB_ACTIONS")]
        public dbJOB_ACTIONS action_id
        {
            get { return faction_id; }
            set { SetPropertyValue<dbJOB_ACTIONS>("action_id", ref faction_id, value); }
        }

        private string fname;
        [Size(255)]
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        /// <summary>
        /// value has no Size attribute, so it gets XPO's default string column size, unlike the 255
        /// set for name.
        /// </summary>
        private string fvalue;
        public string value
        {
            get { return fvalue; }
            set { SetPropertyValue<string>("value", ref fvalue, value); }
        }

        private dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow fparam_type;
        public dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow param_type
        {
            get { return fparam_type; }
            set { SetPropertyValue<dbJOBSTEPS_ACTIONS_PARAM.typy_parametrow>("param_type", ref fparam_type, value); }
        }

        /// <summary>
        /// XPO creates loaded rows through this session constructor, and new rows must be created
        /// in the session that saves them.
        /// </summary>
        public dbJOB_ACTIONS_PARAM(Session session) : base(session) { }
    }
}
