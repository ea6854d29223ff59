/*
 * Stores one address or party entry attached to a buffered document, kept as an XPO persistent
 * object. Most fields are plain auto-properties. Only the link to its BUF_DOKUMENT goes through
 * SetPropertyValue, so XPO change tracking and the association bookkeeping run only for that
 * reference. Because of DeferredDeletion(false), deleting an address removes the row outright
 * instead of marking it for later purging.
 */
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;

namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    [DeferredDeletion(false)]
    public class BUF_ADRES :  XPCustomObjectEx
    {
        BUF_DOKUMENT fID_BUF_DOKUMENT;

        public BUF_ADRES(Session session) : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// ROLA is read and written through RolaKontrahentaToEnumValueConverter, so the column
        /// holds whatever that converter produces, not the Rola enum directly.
        /// </summary>
        [Display(Name = "Rola", AutoGenerateFilter = false)]
        [ValueConverter(typeof(RolaKontrahentaToEnumValueConverter))]
        public Rola ROLA { get; set; }
        [Display(Name = "Nr konta", AutoGenerateFilter = false)]
        public string NR_KONTA { get; set; }
        [Display(Name = "Nr konta VAT", AutoGenerateFilter = false)]
        public string NR_KONTA_VAT { get; set; }
        [Display(Name = "NIP", AutoGenerateFilter = false)]
        public string NIP { get; set; }
        [Display(Name = "Nazwa", AutoGenerateFilter = false)]
        public string NAZWA { get; set; }
        [Display(Name = "Ulica, nr", AutoGenerateFilter = false)]
        public string ULICA_NR { get; set; }
        [Display(Name = "Miasto", AutoGenerateFilter = false)]

        public string MIASTO { get; set; }
        [Display(Name = "Kod pocztowy", AutoGenerateFilter = false)]
        public string KOD_POCZTOWY { get; set; }
        [Display(Name = "Kraj", AutoGenerateFilter = false)]
        public string SYM_KRAJU { get; set; }
        [Display(Name = "Punkt odbioru", AutoGenerateFilter = false)]
        public string KOD_PUNKTU { get; set; }
        [Display(Name = "Kod operatora", AutoGenerateFilter = false)]
        public string KOD_OPERATORA { get; set; }
        [Display(AutoGenerateField = false)]
        public string ILN { get; set; }

        /// <summary>
        /// Key(true) lets XPO generate the identity value on first save, so new objects keep 0
        /// until committed.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID_BUF_ADRES { get; set; }

        /// <summary>
        /// The association name must match the collection side declared on BUF_DOKUMENT, or XPO
        /// cannot pair the two ends.
        /// </summary>
        [DevExpress.Xpo.Association("BUF_DOKUMENT-BUF_ADRES")]
        [Display(AutoGenerateField = false)]
        public BUF_DOKUMENT ID_BUF_DOKUMENT
        {
            get { return fID_BUF_DOKUMENT; }
            set { SetPropertyValue("ID_BUF_DOKUMENT", ref fID_BUF_DOKUMENT, value);  }
        }
    }
}
