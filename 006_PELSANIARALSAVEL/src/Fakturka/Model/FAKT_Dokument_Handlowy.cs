/*
 * Maps a trade document to an XPO persistent object with an integer key and a document number.
 * Each setter goes through SetPropertyValue so XPO can track the change.
 */
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB.Exceptions;

namespace PELSANIA.RALSAVEL.Fakturka.Model
{
    public class FAKT_Dokument_Handlowy : XPLiteObject
    {
        private int fID;
        public FAKT_Dokument_Handlowy(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        /// <summary>
        /// Key(true) marks the key as generated by XPO rather than assigned by callers.
        /// </summary>
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue("ID", ref fID, value); }
        }
        private string fNr_Dokumentu;
        public string Nr_Dokumentu
        {
            get { return fNr_Dokumentu; }
            set { SetPropertyValue("Nr_Dokumentu", ref fNr_Dokumentu, value); }
        }
    }
}
