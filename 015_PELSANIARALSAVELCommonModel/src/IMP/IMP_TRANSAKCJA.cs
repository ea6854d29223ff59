/*
 * Maps an import transaction: one run that belongs to a company, tagged with a product code and a
 * name, with a timestamp and an imported flag. Its document headers (IMP_NAG_DOK) hang off it
 * through the Dokumenty association. The public constructor takes the company and uses that
 * company's Session, so the transaction and its later headers all live in one unit of work.
 * Deletion is immediate because of DeferredDeletion(false).
 */
using System;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Base.ValueConverters;

namespace PELSANIA.RALSAVEL.Common.Model.IMP
{
    [DeferredDeletion(false)]
    public class IMP_TRANSAKCJA : XPCustomObjectEx
    {
        int fID_TRANSAKCJI;
        int fID_MK_ZRDANYCH;
        FIRMA fID_FIRMY;
        string fNAZWA;
        DateTime fDATA_TRANSAKCJI;
        TimeSpan fCZAS_TRANSAKCJI;
        string fUWAGI;
        byte fZAIMPORTOWANY;
        ProductCodeId fPRGKOD;

        private IMP_TRANSAKCJA(Session session) : base(session)
        {
        }

        /// <summary>
        /// Stamps the date and the time of day from the local clock at construction.
        /// ID_MK_ZRDANYCH, UWAGI and ZAIMPORTOWANY keep their defaults until set.
        /// </summary>
        public IMP_TRANSAKCJA(FIRMA firma, string nazwa, ProductCodeId productCodeId) : this(firma.Session)
        {
            ID_FIRMY = firma;
            PRGKOD = productCodeId;
            DATA_TRANSAKCJI = DateTime.Now;
            CZAS_TRANSAKCJI = DateTime.Now.TimeOfDay;
            NAZWA = nazwa;
        }
        

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [Key(true)]
        public int ID_TRANSAKCJI
        {
            get { return fID_TRANSAKCJI; }
            set { SetPropertyValue("ID_TRANSAKCJI", ref fID_TRANSAKCJI, value); }
        }

        public int ID_MK_ZRDANYCH
        {
            get { return fID_MK_ZRDANYCH; }
            set { SetPropertyValue("ID_MK_ZRDANYCH", ref fID_MK_ZRDANYCH, value); }
        }
        public FIRMA ID_FIRMY
        {
            get { return fID_FIRMY; }
            set { SetPropertyValue("ID_FIRMY", ref fID_FIRMY, value); }
        }

        /// <summary>
        /// Size(30) limits the column. The constructor passes nazwa through unchanged, so longer
        /// names are not shortened here.
        /// </summary>
        [Size(30)]
        public string NAZWA
        {
            get { return fNAZWA; }
            set { SetPropertyValue("NAZWA", ref fNAZWA, value); }
        }

        /// <summary>
        /// Stored through a value converter, so the column format is whatever
        /// ClarionDateToDateTimeValueConverter writes, not a native datetime.
        /// </summary>
        [ValueConverter(typeof(ClarionDateToDateTimeValueConverter))]
        public DateTime DATA_TRANSAKCJI
        {
            get { return fDATA_TRANSAKCJI; }
            set { SetPropertyValue("DATA_TRANSAKCJI", ref fDATA_TRANSAKCJI, value); }
        }

        /// <summary>
        /// Only the time-of-day part lives here, converted for storage by
        /// ClarionTimeToTimeSpanValueConverter. The date is held separately in DATA_TRANSAKCJI.
        /// </summary>
        [ValueConverter(typeof(ClarionTimeToTimeSpanValueConverter))]
        public TimeSpan CZAS_TRANSAKCJI
        {
            get { return fCZAS_TRANSAKCJI; }
            set { SetPropertyValue("CZAS_TRANSAKCJI", ref fCZAS_TRANSAKCJI, value); }
        }

        [Size(500)]
        public string UWAGI
        {
            get { return fUWAGI; }
            set { SetPropertyValue("UWAGI", ref fUWAGI, value); }
        }

        /// <summary>
        /// The database default of 0 applies only to rows inserted without this column. XPO itself
        /// writes the byte's current value, which starts at 0.
        /// </summary>
        [ColumnDbDefaultValue("((0))")]
        public byte ZAIMPORTOWANY
        {
            get { return fZAIMPORTOWANY; }
            set { SetPropertyValue("ZAIMPORTOWANY", ref fZAIMPORTOWANY, value); }
        }

        public ProductCodeId PRGKOD
        {
            get { return fPRGKOD; }
            set { SetPropertyValue("PRGKOD", ref fPRGKOD, value); }
        }

        /// <summary>
        /// Pairs with IMP_NAG_DOK.ID_TRANSAKCJI through the same association name. The collection
        /// is loaded lazily.
        /// </summary>
        [Association("IMP_TRANSAKCJA-IMP_NAG_DOK")]
        public XPCollection<IMP_NAG_DOK> Dokumenty
        {
            get { return GetCollection<IMP_NAG_DOK>("Dokumenty"); }
        }
    }
}
