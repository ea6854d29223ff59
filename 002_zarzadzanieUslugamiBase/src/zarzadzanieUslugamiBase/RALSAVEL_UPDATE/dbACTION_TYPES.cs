/*
 * Maps action-type rows of the WAPROERP_US_ACTION_TYPES table as XPO objects, where the key
 * doubles as the action category: kategoria casts it to Kategorie, and the two associations list
 * the job and job-step actions of this type.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
	[Persistent("WAPROERP_US_ACTION_TYPES")]
	public class dbACTION_TYPES : XPLiteObject
	{
		public enum Kategorie
		{
			[System.ComponentModel.Description("Wysyłanie poczty e-mail")]
			EPoczta = 1,
			[System.ComponentModel.Description("Wykonywanie procedur składowanych")]
			SQL = 2,
			[System.ComponentModel.Description("Wywołanie metody z biblioteki dll")]
			DLL = 3,
			[System.ComponentModel.Description("Uruchamianie pliku exe")]
			EXE = 4
		}
		
		int faction_type_id;
		[Key]
		public int action_type_id {
			get { return faction_type_id; }
			set { SetPropertyValue<int>("action_type_id", ref faction_type_id, value); }
		}
		
		string fname;
		[Size(255)]
		public string name {
			get { return fname; }
			set { SetPropertyValue<string>("name", ref fname, value); }
		}
		
		public dbACTION_TYPES(DevExpress.Xpo.Session session)
			: base(session)
		{ }

		public override void AfterConstruction()
		{
			base.AfterConstruction();
		}

		public Kategorie kategoria
		{
			// A plain cast: id 3 gives DLL, while an id outside 1 to 4 yields an unnamed enum
			// value rather than an error.
			get { return (dbACTION_TYPES.Kategorie)action_type_id; }
		}

		[Association("dbJOBSTEPS_ACTIONSReferencesdbACTION_TYPES")]
		public XPCollection<dbJOBSTEPS_ACTIONS> dbJOBSTEPS_ACTIONSCollection
		{
			get { return GetCollection<dbJOBSTEPS_ACTIONS>("dbJOBSTEPS_ACTIONSCollection"); }
		}

		[Association("dbJOB_ACTIONSReferencesdbACTION_TYPES")]
		public XPCollection<dbJOB_ACTIONS> dbJOB_ACTIONSCollection
		{
			get { return GetCollection<dbJOB_ACTIONS>("dbJOB_ACTIONSCollection"); }
		}

	}
}
