using DevExpress.Xpo;
using System;

namespace AlmeVik.WAPRO_UPDATE
{
	/// <summary>
	/// The WAPRO Update configuration of this SQL server: one row in WAPRO_KONFIGURACJA.
	/// </summary>
	public class WAPRO_KONFIGURACJA : XPLiteObject
	{
		public enum tryby_pracy
		{
			/// <summary>the configuration is kept centrally on the server</summary>
			KONFIGURACJA_SERWERA = 0,
			/// <summary>each workstation keeps its own configuration</summary>
			KONFIGURACJA_STANOWISKA = 1
		}

		public WAPRO_KONFIGURACJA(Session session) : base(session) { }
		public override void AfterConstruction() { base.AfterConstruction(); }
		int fID;
		[Key(true)]
		public int ID
		{
			get { return fID; }
			set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
		}
		tryby_pracy fTRYB_PRACY;
		public tryby_pracy TRYB_PRACY
		{
			get { return fTRYB_PRACY; }
			set { SetPropertyValue<tryby_pracy>(nameof(TRYB_PRACY), ref fTRYB_PRACY, value); }
		}
		/// <summary>
		/// When set, the configuration program asks for an SQL Server administrator login first.
		/// </summary>
		bool fLOGOWANIE_SQL;
		public bool LOGOWANIE_SQL
		{
			get { return fLOGOWANIE_SQL; }
			set { SetPropertyValue<bool>(nameof(LOGOWANIE_SQL), ref fLOGOWANIE_SQL, value); }
		}
		string fKATALOG_ZAPISU;
		[Size(255)]
		public string KATALOG_ZAPISU
		{
			get { return fKATALOG_ZAPISU; }
			set { SetPropertyValue<string>(nameof(KATALOG_ZAPISU), ref fKATALOG_ZAPISU, value); }
		}
		string fKATALOG_ZAPISU_KOPIE;
		[Size(255)]
		public string KATALOG_ZAPISU_KOPIE
		{
			get { return fKATALOG_ZAPISU_KOPIE; }
			set { SetPropertyValue<string>(nameof(KATALOG_ZAPISU_KOPIE), ref fKATALOG_ZAPISU_KOPIE, value); }
		}
		bool fAUTO_INSTALACJA;
		public bool AUTO_INSTALACJA
		{
			get { return fAUTO_INSTALACJA; }
			set { SetPropertyValue<bool>(nameof(AUTO_INSTALACJA), ref fAUTO_INSTALACJA, value); }
		}
		bool fAUTO_ZAMYKANIE;
		public bool AUTO_ZAMYKANIE
		{
			get { return fAUTO_ZAMYKANIE; }
			set { SetPropertyValue<bool>(nameof(AUTO_ZAMYKANIE), ref fAUTO_ZAMYKANIE, value); }
		}
	}

	/// <summary>
	/// An update set (WU_update.nrzestawu) with the files installed from it.
	/// </summary>
	public class WAPRO_ZESTAWY : XPLiteObject
	{
		public WAPRO_ZESTAWY(Session session) : base(session) { }
		public override void AfterConstruction() { base.AfterConstruction(); }
		Guid fID;
		[Key]
		public Guid ID
		{
			get { return fID; }
			set { SetPropertyValue<Guid>(nameof(ID), ref fID, value); }
		}
		[Association("WAPRO_UPDATE_INSTALACJE_PLIKIReferencesWAPRO_ZESTAWY")]
		public XPCollection<WAPRO_UPDATE_INSTALACJE_PLIKI> WAPRO_UPDATE_INSTALACJE_PLIKIs
		{
			get { return GetCollection<WAPRO_UPDATE_INSTALACJE_PLIKI>(nameof(WAPRO_UPDATE_INSTALACJE_PLIKIs)); }
		}
	}
}
