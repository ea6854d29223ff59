/*
 * Persists one log entry tied to a BUF_DOKUMENT: a KodKomunikatu code converted for storage, its
 * message text, an integer ID_DOKUMENTU, a TYP_DOKUMENTU string, three extra strings P1 to P3 and
 * an entry time. Rows link to their parent through a named XPO association. Each setter goes
 * through SetPropertyValue, which stores the value and tells the session the object changed so the
 * next commit writes it. Only the message code and text stay visible to generated UI; every other
 * field is hidden.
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

    /// <summary>
    /// With deferred deletion off, deleting a log entry removes its row on commit rather than
    /// flagging it as deleted.
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_DOKUMENT_LOG : PELSANIA.RALSAVEL.Common.Model.Base.XPCustomObjectEx
    {
        public BUF_DOKUMENT_LOG(Session session) : base(session)
        {
        }
        /// <summary>
        /// XPO runs this only for entries created in code, not for ones loaded from the database,
        /// so anything set here never overwrites stored values.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// The field name differs from the property name; XPO maps the column and raises change
        /// events by the property name ID_DOKUMENT_LOG passed through nameof, so that name must
        /// keep matching the property.
        /// </summary>
        int fID_DOKUMENTU_LOG = default(int);
        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENT_LOG
        {
            get
            {
                return fID_DOKUMENTU_LOG;
            }
            set
            {
                SetPropertyValue<int>(nameof(ID_DOKUMENT_LOG), ref fID_DOKUMENTU_LOG, value);
            }
        }

        BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// XPO joins this reference to the BUF_DOKUMENT collection with the same association name,
        /// so changing the string on one side alone breaks the link.
        /// </summary>
        [DevExpress.Xpo.Association(@"BUF_DOKUMENT-BUF_DOKUMENT_LOG")]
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

        /// <summary>
        /// A plain integer rather than an association, so XPO enforces no link between this value
        /// and any persistent object.
        /// </summary>
        int fID_DOKUMENTU = default(int);
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENTU
        {
            get
            {
                return fID_DOKUMENTU;
            }
            set
            {
                SetPropertyValue<int>(nameof(ID_DOKUMENTU), ref fID_DOKUMENTU, value);
            }
        }

        string fTYP_DOKUMENTU = default(string);
        [Display(AutoGenerateField = false)]
        public string TYP_DOKUMENTU
        {
            get
            {
                return fTYP_DOKUMENTU;
            }
            set
            {
                SetPropertyValue<string>(nameof(TYP_DOKUMENTU), ref fTYP_DOKUMENTU, value);
            }
        }

        // for values refer to a valueconverter, if the type changes alter it in ValueConverter as well
        // PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters.KodKomunikatuToEnumValueConverter
        PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.KodKomunikatu fKOD_KOMUNIKATU = default(PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.KodKomunikatu);
        /// <summary>
        /// With no AutoGenerate flag set, this field keeps both its generated UI field and its
        /// filter.
        /// </summary>
        [Display(Name = @"Kod komunikatu")]
        [ValueConverter(typeof(KodKomunikatuToEnumValueConverter))]
        public PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.KodKomunikatu KOD_KOMUNIKATU
        {
            get
            {
                return fKOD_KOMUNIKATU;
            }
            set
            {
                SetPropertyValue<PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.KodKomunikatu>(nameof(KOD_KOMUNIKATU), ref fKOD_KOMUNIKATU, value);
            }
        }

        string fTRESC_KOMUNIKATU = default(string);
        [Display(Name = @"Treść komunikatu")]
        public string TRESC_KOMUNIKATU
        {
            get
            {
                return fTRESC_KOMUNIKATU;
            }
            set
            {
                SetPropertyValue<string>(nameof(TRESC_KOMUNIKATU), ref fTRESC_KOMUNIKATU, value);
            }
        }

        string fP1 = default(string);
        [Display(AutoGenerateField = false)]
        public string P1
        {
            get
            {
                return fP1;
            }
            set
            {
                SetPropertyValue<string>(nameof(P1), ref fP1, value);
            }
        }

        string fP2 = default(string);
        [Display(AutoGenerateField = false)]
        public string P2
        {
            get
            {
                return fP2;
            }
            set
            {
                SetPropertyValue<string>(nameof(P2), ref fP2, value);
            }
        }

        string fP3 = default(string);
        [Display(AutoGenerateField = false)]
        public string P3
        {
            get
            {
                return fP3;
            }
            set
            {
                SetPropertyValue<string>(nameof(P3), ref fP3, value);
            }
        }

        /// <summary>
        /// Nullable, so an entry saved without a time stores NULL rather than DateTime.MinValue.
        /// </summary>
        DateTime? fDATA_WPISU = default(DateTime?);
        [Display(AutoGenerateField = false)]
        public DateTime? DATA_WPISU
        {
            get
            {
                return fDATA_WPISU;
            }
            set
            {
                SetPropertyValue<DateTime?>(nameof(DATA_WPISU), ref fDATA_WPISU, value);
            }
        }
    }
}
