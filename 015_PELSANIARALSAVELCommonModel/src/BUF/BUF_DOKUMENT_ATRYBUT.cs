/*
 * Maps one attribute row attached to a BUF_DOKUMENT to the database through XPO. It holds a
 * document format string and a UfdWersja enum that a value converter turns to and from its stored
 * form. Every setter goes through SetPropertyValue, which stores the value and marks the object
 * changed in its session so the next commit writes it.
 */
namespace PELSANIA.RALSAVEL.Common.Model.BUF
{
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using DevExpress.Utils;
    using System.ComponentModel.DataAnnotations;
    using DevExpress.Xpo.Metadata;

    using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;

    using DevExpress.Xpo;


    using PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters;

    /// <summary>
    /// With deferred deletion off, deleting the object removes the row on commit instead of only
    /// flagging it as deleted.
    /// </summary>
    [DeferredDeletion(false)]
    public class BUF_DOKUMENT_ATRYBUT : PELSANIA.RALSAVEL.Common.Model.Base.XPCustomObjectEx
    {
        public BUF_DOKUMENT_ATRYBUT(Session session) : base(session)
        {
        }
        /// <summary>
        /// XPO calls this only for objects created in code, not for ones loaded from the database,
        /// so defaults set here never overwrite stored values.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        int fID_DOKUMENT_ATRYBUT = default(int);
        /// <summary>
        /// The database generates this key, so a new object reads 0 until its session commits it.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        [Display(AutoGenerateField = false)]
        public int ID_DOKUMENT_ATRYBUT
        {
            get
            {
                return fID_DOKUMENT_ATRYBUT;
            }
            set
            {
                SetPropertyValue<int>(nameof(ID_DOKUMENT_ATRYBUT), ref fID_DOKUMENT_ATRYBUT, value);
            }
        }

        BUF_DOKUMENT fID_BUF_DOKUMENT;
        /// <summary>
        /// XPO pairs this reference with the collection on BUF_DOKUMENT that carries the same
        /// association name, so changing the string on one side alone breaks the link.
        /// </summary>
        [DevExpress.Xpo.Association(@"BUF_DOKUMENT-BUF_DOKUMENT_ATRYBUT")]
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

        // for values refer to a valueconverter, if the type changes alter it in ValueConverter as well
        // PELSANIA.RALSAVEL.Common.Model.BUF.ValueConverters.UfdWersjaToEnumValueConverter
        PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.UfdWersja fUFD_WERSJA = default(PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.UfdWersja);
        /// <summary>
        /// Hidden from generated filter UI but still shown as a field under its display name.
        /// </summary>
        [Display(Name = @"Wersja UFD", AutoGenerateFilter = false)]
        [ValueConverter(typeof(UfdWersjaToEnumValueConverter))]
        public PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.UfdWersja UFD_WERSJA
        {
            get
            {
                return fUFD_WERSJA;
            }
            set
            {
                SetPropertyValue<PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.UfdWersja>(nameof(UFD_WERSJA), ref fUFD_WERSJA, value);
            }
        }

        string fFORMAT_DOKUMENTU = default(string);
        [Display(Name = @"Format dokumentu", AutoGenerateFilter = false)]
        public string FORMAT_DOKUMENTU
        {
            get
            {
                return fFORMAT_DOKUMENTU;
            }
            set
            {
                SetPropertyValue<string>(nameof(FORMAT_DOKUMENTU), ref fFORMAT_DOKUMENTU, value);
            }
        }
    }
}
