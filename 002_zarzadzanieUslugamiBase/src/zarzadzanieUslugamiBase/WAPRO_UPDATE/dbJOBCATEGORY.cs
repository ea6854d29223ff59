using System;
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// Job category; category_id is the number the SQL of the engine filters on ("category_id = 0" synchronisation,
    /// 5 Portal, 6 Businesslink, 7-10 and 12 the independent threads), so kategoria is that number read as Kategorie.
    /// </summary>
    [Persistent("WAPROERP_US_JOBCATEGORY")]
    public class dbJOBCATEGORY : XPLiteObject
    {
        public enum Kategorie
        {
            // The synchronisation job's category as dbJOBS.obsluga_zadania treats it: no licence, lock or interval checks.
            BRAK = 0,
            Synchronizacja = 0,
            EPoczta = 1,
            SQL = 2,
            WS = 3,
            Dowolna = 4,
            Portal = 5,
            Businesslink = 6,
            BusinesslinkStan = 7,
            BusinessBankTrans = 8,
            BusinessBankPrzelew = 9,
            BusinessBankSaldo = 10,
            BusinessBank = 11,
            BusinessGenius = 12,
            ConnectionToHubTaxOrder = 13,
            // Uslugi.JobTypes.IF_LOCAL: no category row carries it.
            IF_LOCAL = -1
        }

        int fcategory_id;
        [Key(false)]
        public int category_id
        {
            get { return fcategory_id; }
            set { SetPropertyValue<int>("category_id", ref fcategory_id, value); }
        }

        Guid fcategory_uid;
        public Guid category_uid
        {
            get { return fcategory_uid; }
            set { SetPropertyValue<Guid>("category_uid", ref fcategory_uid, value); }
        }

        string fname;
        [Size(255)]
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        [NonPersistent]
        public Kategorie kategoria { get { return (Kategorie)category_id; } }

        [Association("dbJOBSReferencesdbJOBCATEGORY")]
        public XPCollection<dbJOBS> dbJOBSCollection { get { return GetCollection<dbJOBS>("dbJOBSCollection"); } }

        [Association("JOBCOMMANDTYPEReferencesdbJOBCATEGORY")]
        public XPCollection<dbJOBCOMMANDTYPE> dbJOBCOMMANDTYPECollection { get { return GetCollection<dbJOBCOMMANDTYPE>("dbJOBCOMMANDTYPECollection"); } }

        public dbJOBCATEGORY(Session session) : base(session) { }
    }
}
