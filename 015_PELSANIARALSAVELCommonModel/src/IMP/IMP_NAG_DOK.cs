/*
 * Maps the header of an imported document that belongs to an import transaction and may point to a
 * buffered document. The only public constructor takes the owning IMP_TRANSAKCJA. It creates the
 * header in that transaction's Session and sets the back-reference, so the header joins the
 * transaction's Dokumenty collection through their shared association.
 */
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Model.IMP.Enumerators;

namespace PELSANIA.RALSAVEL.Common.Model.IMP
{
    public class IMP_NAG_DOK : XPCustomObjectEx
    {
        int fID_DOKUMENTU;
        IMP_TRANSAKCJA fID_TRANSAKCJI;
        string fNUMER_DOKUMENTU;
        StatusDokumentu fSTATUS;
        BUF_DOKUMENT fID_BUF_DOKUMENT;

        private IMP_NAG_DOK(Session session) : base(session)
        {
        }

        /// <summary>
        /// A null transaction throws at impTransakcja.Session before any field is set.
        /// </summary>
        public IMP_NAG_DOK(IMP_TRANSAKCJA impTransakcja) : this(impTransakcja.Session)
        {
            ID_TRANSAKCJI = impTransakcja;
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENTU
        {
            get { return fID_DOKUMENTU; }
            set { SetPropertyValue("ID_DOKUMENTU", ref fID_DOKUMENTU, value); }
        }

        [DevExpress.Xpo.Association("IMP_TRANSAKCJA-IMP_NAG_DOK")]
        public IMP_TRANSAKCJA ID_TRANSAKCJI
        {
            get { return fID_TRANSAKCJI; }
            set { SetPropertyValue("ID_TRANSAKCJI", ref fID_TRANSAKCJI, value); }
        }
        public string NUMER_DOKUMENTU
        {
            get { return fNUMER_DOKUMENTU; }
            set { SetPropertyValue("NUMER_DOKUMENTU", ref fNUMER_DOKUMENTU, value); }
        }
        public StatusDokumentu STATUS
        {
            get { return fSTATUS; }
            set { SetPropertyValue("STATUS", ref fSTATUS, value); }
        }

        /// <summary>
        /// Carries no Association attribute, so it is a one-way reference with no matching
        /// collection on BUF_DOKUMENT.
        /// </summary>
        public BUF_DOKUMENT ID_BUF_DOKUMENT
        {
            get { return fID_BUF_DOKUMENT; }
            set { SetPropertyValue("ID_BUF_DOKUMENT", ref fID_BUF_DOKUMENT, value); }
        }
    }
}
