/*
 * Persists one action of a job as an XPO object in WAPROERP_US_JOB_ACTIONS, linked to its job and
 * action type and owning parameter rows. The generic details and details2 fields are read
 * according to the action type's category, and szczegoly builds a readable summary from them.
 */
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
	[Persistent("WAPROERP_US_JOB_ACTIONS")]
	public class dbJOB_ACTIONS : XPLiteObject
	{
		int fid;
		/// <summary>
		/// Key(true) lets XPO generate the id when the object is saved.
		/// </summary>
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		int flp;
		public int lp
		{
			get { return flp; }
			set { SetPropertyValue<int>("lp", ref flp, value); }
		}

		dbJOBS fjob_id;
		[Association("dbJOB_ACTIONSReferencesdbJOBS")]
		public dbJOBS job_id
		{
			get { return fjob_id; }
			set { SetPropertyValue<dbJOBS>("job_id", ref fjob_id, value); }
		}
		dbACTION_TYPES faction_type;
		[Association("dbJOB_ACTIONSReferencesdbACTION_TYPES")]
		public dbACTION_TYPES action_type
		{
			get { return faction_type; }
			set { SetPropertyValue<dbACTION_TYPES>("action_type", ref faction_type, value); }
		}

		string fname;
		public string name
		{
			get { return fname; }
			set { SetPropertyValue<string>("name", ref fname, value); }
		}
		string fdescription;
		public string description
		{
			get { return fdescription; }
			set { SetPropertyValue<string>("description", ref fdescription, value); }
		}
		string fdetails;
		public string details
		{
			get { return fdetails; }
			set { SetPropertyValue<string>("details", ref fdetails, value); }
		}
		string fdetails2;
		public string details2
		{
			get { return fdetails2; }
			set { SetPropertyValue<string>("details2", ref fdetails2, value); }
		}

		/// <summary>
		/// The enum type is declared on dbJOBSTEPS_ACTIONS, so job actions and job-step actions
		/// share one set of location values.
		/// </summary>
		dbJOBSTEPS_ACTIONS.typy_lokalizacji flocation;
		public dbJOBSTEPS_ACTIONS.typy_lokalizacji location
		{
			get { return flocation; }
			set { SetPropertyValue<dbJOBSTEPS_ACTIONS.typy_lokalizacji>("location", ref flocation, value); }
		}

		public dbJOB_ACTIONS(DevExpress.Xpo.Session session) : base(session) {
		}

		public override void AfterConstruction() {
			base.AfterConstruction();
		}

		public string szczegoly
		{
			get 
			{
				// Needs action_type set. For example, a DLL action with details "a.dll" and
				// details2 "Run" gives "Bioblioteka dll: a.dll; metoda Run".
				if (action_type.kategoria == dbACTION_TYPES.Kategorie.DLL)
				{
					return "Bioblioteka dll: " + details + "; metoda " + details2;
				} 
				else if (action_type.kategoria == dbACTION_TYPES.Kategorie.SQL)
				{
					return "Procedura SQL: " + details;
				}
				// E-mail and EXE actions get an empty summary.
				return "";
			}
		}

		[Association("dbJOB_ACTIONS_PARAMReferencesdbJOB_ACTIONS")]
		public XPCollection<dbJOB_ACTIONS_PARAM> dbJOB_ACTIONS_PARAMs
		{
			get { return GetCollection<dbJOB_ACTIONS_PARAM>("dbJOB_ACTIONS_PARAMs"); }
		}

	}
}
