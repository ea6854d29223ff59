/*
 * These are DevExpress XPO persistent classes, each mapped to a table of the same name, whose
 * properties hold the column values of one row. Each object lives in the Session passed to its
 * constructor, and that session loads and saves it. Every setter goes through SetPropertyValue, so
 * XPO sees the change and writes it on the next commit. A terminal server owns two child tables,
 * administrators and login history, which point back to it through paired associations.
 * Installed-file rows point to a WAPRO_ZESTAWY object in the same way.
 */
using DevExpress.Xpo;
using System;

namespace AlmeVik.WAPRO_UPDATE
{
	/// <summary>
	/// XPLiteObject adds no optimistic-locking column and no deferred-deletion column, so the table
	/// needs only the columns declared here.
	/// </summary>
	public class WAPRO_UPDATE_BAZY : XPLiteObject
	{
		public WAPRO_UPDATE_BAZY(Session session) : base(session) { }
		/// <summary>
		/// XPO calls AfterConstruction only for a newly created object, not for one loaded from the
		/// database, so defaults for new rows would be set here after the base call.
		/// </summary>
		public override void AfterConstruction() { base.AfterConstruction(); }
		int fID;
		/// <summary>
		/// Key(true) makes the key generated on insert, so ID stays 0 on a new object until the
		/// session saves it and the generated value comes back.
		/// </summary>
		[Key(true)]
		public int ID
		{
			get { return fID; }
			// SetPropertyValue stores the value in the field, marks the object as changed and
			// raises change notification. Writing the field directly would skip all three.
			set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
		}
		int fPRG_KOD;
		public int PRG_KOD
		{
			get { return fPRG_KOD; }
			set { SetPropertyValue<int>(nameof(PRG_KOD), ref fPRG_KOD, value); }
		}
		string fBAZA;
		/// <summary>
		/// Size(255) sets the width of the database column. A longer string does not fit that
		/// column.
		/// </summary>
		[Size(255)]
		public string BAZA
		{
			get { return fBAZA; }
			set { SetPropertyValue<string>(nameof(BAZA), ref fBAZA, value); }
		}
		string fWERSJA;
		[Size(255)]
		public string WERSJA
		{
			get { return fWERSJA; }
			set { SetPropertyValue<string>(nameof(WERSJA), ref fWERSJA, value); }
		}
		string fINFO;
		/// <summary>
		/// With no Size attribute, XPO maps the string to its default column width of 100
		/// characters.
		/// </summary>
		public string INFO
		{
			get { return fINFO; }
			set { SetPropertyValue<string>(nameof(INFO), ref fINFO, value); }
		}
		string fINFO2;
		public string INFO2
		{
			get { return fINFO2; }
			set { SetPropertyValue<string>(nameof(INFO2), ref fINFO2, value); }
		}
		DateTime fOST_AKTYWNOSC;
		public DateTime OST_AKTYWNOSC
		{
			get { return fOST_AKTYWNOSC; }
			set { SetPropertyValue<DateTime>(nameof(OST_AKTYWNOSC), ref fOST_AKTYWNOSC, value); }
		}
	}

    /// <summary>
    /// Each row links one file name and its installation name to a WAPRO_ZESTAWY object, together
    /// with an install date.
    /// </summary>
    public class WAPRO_UPDATE_INSTALACJE_PLIKI : XPLiteObject
    {
        public WAPRO_UPDATE_INSTALACJE_PLIKI(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }
        /// <summary>
        /// XPO uses the association name to join this reference with the collection end that has
        /// the same name. Renaming it on only one side breaks the link.
        /// </summary>
        [Association("WAPRO_UPDATE_INSTALACJE_PLIKIReferencesWAPRO_ZESTAWY")]
        public WAPRO_ZESTAWY ID_ZEST
        {
            get { return fID_ZEST; }
            set { SetPropertyValue<WAPRO_ZESTAWY>(nameof(ID_ZEST), ref fID_ZEST, value); }
        }
        WAPRO_ZESTAWY fID_ZEST;
        [Size(255)]
        public string INSTALACJA
        {
            get { return fINSTALACJA; }
            set { SetPropertyValue<string>(nameof(INSTALACJA), ref fINSTALACJA, value); }
        }
        string fINSTALACJA;
        [Size(255)]
        public string PLIK
        {
            get { return fPLIK; }
            set { SetPropertyValue<string>(nameof(PLIK), ref fPLIK, value); }
        }
        string fPLIK;
        public DateTime DATA_INSTALACJI
        {
            get { return fDATA_INSTALACJI; }
            set { SetPropertyValue<DateTime>(nameof(DATA_INSTALACJI), ref fDATA_INSTALACJI, value); }
        }
        DateTime fDATA_INSTALACJI;
    }

    /// <summary>
    /// Each row records one user login on a terminal server.
    /// </summary>
    public class WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWAN : XPLiteObject
    {
        public WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWAN(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }
        /// <summary>
        /// This name matches the HISTORIA_LOGOWAN collection on WAPRO_UPDATE_SERWERY_TERMINALOWE.
        /// Setting this reference adds the row to that server's collection.
        /// </summary>
        [Association("HISTORIA_LOGOWANReferencesSERWERY_TERMINALOWE")]
        public WAPRO_UPDATE_SERWERY_TERMINALOWE ID_SERWERA
        {
            get { return fID_SERWERA; }
            set { SetPropertyValue<WAPRO_UPDATE_SERWERY_TERMINALOWE>(nameof(ID_SERWERA), ref fID_SERWERA, value); }
        }
        WAPRO_UPDATE_SERWERY_TERMINALOWE fID_SERWERA;
        [Size(255)]
        public string UZYTKOWNIK
        {
            get { return fUZYTKOWNIK; }
            set { SetPropertyValue<string>(nameof(UZYTKOWNIK), ref fUZYTKOWNIK, value); }
        }
        string fUZYTKOWNIK;
        public DateTime DATA_LOGOWANIA
        {
            get { return fDATA_LOGOWANIA; }
            set { SetPropertyValue<DateTime>(nameof(DATA_LOGOWANIA), ref fDATA_LOGOWANIA, value); }
        }
        DateTime fDATA_LOGOWANIA;
    }

    /// <summary>
    /// Each row names one administrator of a terminal server, with free-text details.
    /// </summary>
    public class WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZY : XPLiteObject
    {
        public WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZY(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }
        /// <summary>
        /// This name matches the ADMINISTRATORZY collection on WAPRO_UPDATE_SERWERY_TERMINALOWE,
        /// which makes this reference the owning side of that pair.
        /// </summary>
        [Association("ADMINISTRATORZYReferencesSERWERY_TERMINALOWE")]
        public WAPRO_UPDATE_SERWERY_TERMINALOWE ID_SERWERA
        {
            get { return fID_SERWERA; }
            set { SetPropertyValue<WAPRO_UPDATE_SERWERY_TERMINALOWE>(nameof(ID_SERWERA), ref fID_SERWERA, value); }
        }
        WAPRO_UPDATE_SERWERY_TERMINALOWE fID_SERWERA;
        [Size(255)]
        public string NAZWA_ADMINISTRATORA
        {
            get { return fNAZWA_ADMINISTRATORA; }
            set { SetPropertyValue<string>(nameof(NAZWA_ADMINISTRATORA), ref fNAZWA_ADMINISTRATORA, value); }
        }
        string fNAZWA_ADMINISTRATORA;
        public string INFORMACJE
        {
            get { return fINFORMACJE; }
            set { SetPropertyValue<string>(nameof(INFORMACJE), ref fINFORMACJE, value); }
        }
        string fINFORMACJE;
    }

    /// <summary>
    /// This type is the parent row. The two collections below list the administrator and
    /// login-history rows that refer to it.
    /// </summary>
    public class WAPRO_UPDATE_SERWERY_TERMINALOWE : XPLiteObject
    {
        public WAPRO_UPDATE_SERWERY_TERMINALOWE(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }
        [Size(255)]
        public string NAZWA_SERWERA
        {
            get { return fNAZWA_SERWERA; }
            set { SetPropertyValue<string>(nameof(NAZWA_SERWERA), ref fNAZWA_SERWERA, value); }
        }
        string fNAZWA_SERWERA;
        public string INFORMACJE
        {
            get { return fINFORMACJE; }
            set { SetPropertyValue<string>(nameof(INFORMACJE), ref fINFORMACJE, value); }
        }
        string fINFORMACJE;
        /// <summary>
        /// GetCollection builds the collection on first access and loads the rows whose ID_SERWERA
        /// is this server. Adding an item to it sets that item's ID_SERWERA to this server.
        /// </summary>
        [Association("ADMINISTRATORZYReferencesSERWERY_TERMINALOWE")]
        public XPCollection<WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZY> WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZYs
        {
            get { return GetCollection<WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZY>(nameof(WAPRO_UPDATE_SERWERY_TERMINALOWE_ADMINISTRATORZYs)); }
        }
        /// <summary>
        /// This collection works the same way for login history, paired by the HISTORIA_LOGOWAN
        /// association name.
        /// </summary>
        [Association("HISTORIA_LOGOWANReferencesSERWERY_TERMINALOWE")]
        public XPCollection<WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWAN> WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWANs
        {
            get { return GetCollection<WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWAN>(nameof(WAPRO_UPDATE_SERWERY_TERMINALOWE_HISTORIA_LOGOWANs)); }
        }
    }
}
