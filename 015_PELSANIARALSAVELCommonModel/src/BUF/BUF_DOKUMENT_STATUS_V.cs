/*
 * Exposes status details for a BUF_DOKUMENT as an XPO object keyed by ID: three status
 * descriptions, KSEF reference strings, a URL and a send timestamp. It derives from XPLiteObject,
 * so it carries no optimistic-locking or deferred-deletion columns. It links to its document
 * through a named association.
 */
namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using DevExpress.Utils;
    using System.ComponentModel.DataAnnotations;
    using DevExpress.Xpo.Metadata;

    using System;
    using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;

    using DevExpress.Xpo;


    using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;

    [DeferredDeletion(false)]
    public class BUF_DOKUMENT_STATUS_V : DevExpress.Xpo.XPLiteObject
    {
        public BUF_DOKUMENT_STATUS_V(Session session) : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// These auto-properties store values directly and raise no change notification, unlike the
        /// SetPropertyValue-backed properties further down.
        /// </summary>
        [Display(Name = @"STATUSBUSINESSCHECK_OPIS", AutoGenerateFilter = false)]
        public string STATUSBUSINESSCHECK_OPIS { get; set; }

        [Display(Name = @"STATUSBUSINESSLINK_OPIS", AutoGenerateFilter = false)]
        public string STATUSBUSINESSLINK_OPIS { get; set; }

        [Display(Name = @"STATUSKSEF_OPIS", AutoGenerateFilter = false)]
        public string STATUSKSEF_OPIS { get; set; }

        [Display(Name = @"KSEFREFERENCENUMBER", AutoGenerateFilter = false)]
        public string KSEFREFERENCENUMBER { get; set; }

        [Display(Name = @"KSEFUPOREFERENCE", AutoGenerateFilter = false)]
        public string KSEFUPOREFERENCE { get; set; }

        [Display(Name = @"KSEFUPOURL", AutoGenerateFilter = false)]
        public string KSEFUPOURL { get; set; }

        DateTime? fKSEFDATA_WYSLANIA_DT = default(DateTime?);
        /// <summary>
        /// The "G" pattern shows the culture's short date followed by the long time, so seconds are
        /// kept in the display.
        /// </summary>
        [Display(Name = @"KSEFDATA_WYSLANIA_DT", AutoGenerateFilter = false)]
        [DisplayFormat(DataFormatString = @"G")]
        public DateTime? KSEFDATA_WYSLANIA_DT
        {
            get
            {
                return fKSEFDATA_WYSLANIA_DT;
            }
            set
            {
                SetPropertyValue<DateTime?>(nameof(KSEFDATA_WYSLANIA_DT), ref fKSEFDATA_WYSLANIA_DT, value);
            }
        }

        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID { get; set; }

        BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// XPO pairs this reference with the BUF_DOKUMENT collection bearing the same association
        /// name, which must match on both sides.
        /// </summary>
        [DevExpress.Xpo.Association(@"BUF_DOKUMENT-BUF_DOKUMENT_STATUS_V")]
        [Display(AutoGenerateField = false)]
        public BUF_DOKUMENT ID_BUF_DOKUMENT
        {
            get
            {
                return fID_BUF_DOKUMENT;
            }
            set
            {
                SetPropertyValue<BUF_DOKUMENT>(nameof(ID_BUF_DOKUMENT), ref fID_BUF_DOKUMENT, value);
            }
        }
    }
}
