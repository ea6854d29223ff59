/*
 * Stores one VAT summary row of a buffered document: net, VAT and gross amounts, a second set with
 * a _WAL suffix, pre-correction values and _ROZNICA columns. Each row links to a BUF_DOKUMENT
 * through a named association. Only the parent reference goes through SetPropertyValue; the rest
 * are auto-properties, so assigning them raises no change notification from this class. No member
 * computes a total or a difference, so each value holds only what was assigned.
 */
using PELSANIA.RALSAVEL.Common.Model.Base;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;

namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    /// <summary>
    /// Deleting a row removes it from the table at once rather than marking it for a later purge.
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_VAT : XPCustomObjectEx
    {
        [Display(Name = "Kod VAT", AutoGenerateFilter = false)]
        public string KOD_VAT { get; set; }

        [Display(Name = "Netto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal NETTO { get; set; }

        [Display(Name = "VAT", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal VAT { get; set; }

        [Display(Name = "Brutto", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal BRUTTO { get; set; }

        [Display(Name = "Netto wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal NETTO_WAL { get; set; }

        [Display(Name = "VAT wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal VAT_WAL { get; set; }

        [Display(Name = "Brutto wal.", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = "{0:N}")]
        public decimal BRUTTO_WAL { get; set; }

        /// <summary>
        /// XPO generates this integer key on insert; it reads 0 until the session saves the object.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID_BUF_VAT { get; set; }

        private BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// XPO matches this name with the other end declared on BUF_DOKUMENT, which ties the
        /// reference to the parent's collection of VAT rows.
        /// </summary>
        [DevExpress.Xpo.Association(@"BUF_DOKUMENT-BUF_VAT")]
        [Display(AutoGenerateField = false)]
        public BUF_DOKUMENT ID_BUF_DOKUMENT
        {
            get { return fID_BUF_DOKUMENT; }
            set { SetPropertyValue<BUF_DOKUMENT>(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value); }
        }

        /// <summary>
        /// A plain int kept apart from the ID_BUF_DOKUMENT reference; nothing here keeps the two in
        /// agreement.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENTU { get; set; }

        [Display(AutoGenerateField = false)]
        public string KOD_VAT_OPIS { get; set; }

        [Display(AutoGenerateField = false)]
        public string KOD_VAT_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public string KOD_VAT_OPIS_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal NETTO_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal VAT_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal BRUTTO_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal NETTO_WAL_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal VAT_WAL_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal BRUTTO_WAL_PRZED_KOR { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal STAWKA_VAT { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal STAWKA_VAT_PRZED_KOR { get; set; }

        /// <summary>
        /// The _ROZNICA columns are stored, not derived. With NETTO 100 and NETTO_PRZED_KOR 80,
        /// NETTO_ROZNICA stays 0 until code assigns 20 or -20, and the class fixes no sign
        /// convention.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public decimal NETTO_ROZNICA { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal VAT_ROZNICA { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal BRUTTO_ROZNICA { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal NETTO_WAL_ROZNICA { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal VAT_WAL_ROZNICA { get; set; }

        [Display(AutoGenerateField = false)]
        public decimal BRUTTO_WAL_ROZNICA { get; set; }

        /// <summary>
        /// Required by XPO to create and load rows within the given session.
        /// </summary>
        public BUF_VAT(Session session) : base(session) { }
        /// <summary>
        /// Runs only for rows created in code; it adds nothing beyond the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
