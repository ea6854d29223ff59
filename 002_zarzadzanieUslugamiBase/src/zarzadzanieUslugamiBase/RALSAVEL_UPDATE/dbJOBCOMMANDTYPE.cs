/*
 * Maps rows of WAPROERP_US_JOBCOMMANDTYPE as an XPO persistent object. Each command type belongs
 * to a job category and carries a program code and a name, and job steps and schedules point back
 * to it. Setters use SetPropertyValue so XPO tracks the changes for saving.
 */
using DevExpress.Xpo;
using PELSANIA.RALSAVEL;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    [Persistent("WAPROERP_US_JOBCOMMANDTYPE")]
    public class dbJOBCOMMANDTYPE : XPLiteObject
    {
        /// <summary>Command types the engine names; 0 is the synchronisation job's step (its schedule is inserted with command_type 0).</summary>
        public static class Typy { public const int Adres_internetowy = 0; }

        int fcommand_type;
        /// <summary>
        /// Key(false) means the key is not generated, so the caller must set a unique command_type
        /// before saving.
        /// </summary>
        [KeyAttribute(false)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
        public int command_type
        {
            get { return fcommand_type; }
            set { SetPropertyValue<int>("command_type", ref fcommand_type, value); }
        }

        dbJOBCATEGORY fcategory_id;
        /// <summary>
        /// XPO pairs the two ends of an association by this name, so it must match the collection
        /// in dbJOBCATEGORY.
        /// </summary>
        [Association("JOBCOMMANDTYPEReferencesdbJOBCATEGORY")]
        public dbJOBCATEGORY category_id
        {
            get { return fcategory_id; }
            set { SetPropertyValue<dbJOBCATEGORY>("category_id", ref fcategory_id, value); }
        }

        ProductCodeId fprg_kod;
        
        public ProductCodeId prg_kod
        {
            get { return fprg_kod; }
            set { SetPropertyValue<ProductCodeId>("prg_kod", ref fprg_kod, value); }
        }

        string fname;
        /// <summary>
        /// Limits the stored name to 255 characters.
        /// </summary>
        [SizeAttribute(255)]
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        [Association("dbJOBSTEPSReferencesdbdbJOBCOMMANDTYPE")]
        public XPCollection<dbJOBSTEPS> dbJOBSTEPSCollection
        {
            // Holds the job steps whose command-type reference points to this row, paired through
            // the association name.
            get { return GetCollection<dbJOBSTEPS>("dbJOBSTEPSCollection"); }
        }

        [Association("dbSCHEDULESReferencesdbdbJOBCOMMANDTYPE")]
        public XPCollection<dbSCHEDULES> dbSCHEDULESCollection
        {
            // Holds the schedules whose command-type reference points to this row.
            get { return GetCollection<dbSCHEDULES>("dbSCHEDULESCollection"); }
        }

        /// <summary>
        /// XPO needs this constructor to create and load objects within a session.
        /// </summary>
        public dbJOBCOMMANDTYPE(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
