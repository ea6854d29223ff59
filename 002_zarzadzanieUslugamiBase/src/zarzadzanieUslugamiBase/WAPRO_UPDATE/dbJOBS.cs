/*
 * Stores one scheduled job as an XPO entity, together with its owning context (database, program
 * code, company, optional user) and its child schedules, steps, mail settings and actions.
 * utwozzadanie and wykonajTeraz turn the job's enabled schedules into a Quartz job detail and
 * trigger set. obsluga_zadania is the run path for one schedule: it writes a history row, checks
 * host binding, concurrency, minimum interval, job key and licence, runs the steps, then
 * recomputes next_run through zmien_date_next. The key methods come in pairs that build the same
 * salted MD5 string, so a key written by a nadajklucz method only passes the matching sprawdzKlucz
 * method. The static *_stat properties act as a filter shared by every instance when
 * ostatni_status is read.
 */
using System;
using System.Collections.Generic;


using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Security.Cryptography;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using Quartz.Collection;
using Quartz;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
	/// <summary>
	/// The class maps to the named table; as an XPLiteObject it carries no optimistic-lock or
	/// deferred-deletion columns, so deletes remove rows outright.
	/// </summary>
	[Persistent("WAPROERP_US_JOBS")]
	
	public class dbJOBS : XPLiteObject
	{
		/// <summary>
		/// Salt placed at the front of every key string; changing it makes every stored job_key
		/// fail the sprawdzKlucz checks, because those recompute the hash and compare.
		/// </summary>
		private const string KEY = "JOB_KEY_SALT_PLACEHOLDER";

		/// <summary>
		/// XPO needs this constructor to bind the object to a session; every load, save and commit
		/// in this class goes through that session.
		/// </summary>
		public dbJOBS(Session session) : base(session) { }
		
		public override void AfterConstruction()
		{
			base.AfterConstruction();
		}

		int fjob_id;
		/// <summary>
		/// [Key] is used without auto-generation, so job_id must be set before saving; it also
		/// becomes the Quartz job name and group and is part of every key hash.
		/// </summary>
		[Key]
		public int job_id
		{
			get { return fjob_id; }
			set { SetPropertyValue<int>("job_id", ref fjob_id, value); }
		}

		string fjob_name;
		[Size(255)]
		public string job_name
		{
			get { return fjob_name; }
			set { SetPropertyValue<string>("job_name", ref fjob_name, value); }
		}

		dbJOBCATEGORY fcategory_id;
		/// <summary>
		/// category_id is read without null checks in nast_uruchomienie, obsluga_zadania and
		/// zmien_date_next, so a job must have a category before those run.
		/// </summary>
		[Association("dbJOBSReferencesdbJOBCATEGORY")]
		public dbJOBCATEGORY category_id
		{
			get { return fcategory_id; }
			set { SetPropertyValue<dbJOBCATEGORY>("category_id", ref fcategory_id, value); }
		}

		/// <summary>
		/// DateTime.MinValue here means "never run": ost_uruchomienie shows its text fallback for
		/// it.
		/// </summary>
		DateTime fprev_run;
		public DateTime prev_run
		{
			get { return fprev_run; }
			set { SetPropertyValue<DateTime>("prev_run", ref fprev_run, value); }
		}

		/// <summary>
		/// obsluga_zadania resets this to DateTime.MinValue before recomputing it, so
		/// zmien_date_next can then accept the earliest future date.
		/// </summary>
		DateTime fnext_run;
		public DateTime next_run
		{
			get { return fnext_run; }
			set { SetPropertyValue<DateTime>("next_run", ref fnext_run, value); }
		}

		/// <summary>
		/// predefined is part of the standard key string, so flipping it invalidates an existing
		/// job_key; it also decides whether Dowolna jobs need a key at all.
		/// </summary>
		bool fpredefined;
		public bool predefined
		{
			get { return fpredefined; }
			set { SetPropertyValue<bool>("predefined", ref fpredefined, value); }
		}

		bool fuse_guid_user;
		public bool use_guid_user
		{
			get { return fuse_guid_user; }
			set { SetPropertyValue<bool>("use_guid_user", ref fuse_guid_user, value); }
		}

		/// <summary>
		/// General jobs skip the busy-host and minimum-interval guards and the database validation,
		/// and change how ostatni_status filters schedules.
		/// </summary>
		bool fgeneral;
		public bool general
		{
			get { return fgeneral; }
			set { SetPropertyValue<bool>("general", ref fgeneral, value); }
		}

		dbDATABASE_GUIDS fdatabase_guid;
		[Association("dbJOBReferencesdbDATABASE_GUIDS")]
		public dbDATABASE_GUIDS database_guid
		{
			get { return fdatabase_guid; }
			set { SetPropertyValue<dbDATABASE_GUIDS>("database_guid", ref fdatabase_guid, value); }
		}

		Guid fguid_user;
		public Guid guid_user
		{
			get { return fguid_user; }
			set { SetPropertyValue<Guid>("guid_user", ref fguid_user, value); }
		}

		string fuser_name;
		[Size(255)]
		public string user_name
		{
			get { return fuser_name; }
			set { SetPropertyValue<string>("user_name", ref fuser_name, value); }
		}

		string fcompany_name;
		[Size(200)]
		public string company_name
		{
			get { return fcompany_name; }
			set { SetPropertyValue<string>("company_name", ref fcompany_name, value); }
		}

		ProductCodeId fprg_kod;
		public ProductCodeId prg_kod
		{
			get { return fprg_kod; }
			set { SetPropertyValue<ProductCodeId>("prg_kod", ref fprg_kod, value); }
		}

		int fcompany_id;
		public int company_id
		{
			get { return fcompany_id; }
			set { SetPropertyValue<int>("company_id", ref fcompany_id, value); }
		}

		/// <summary>
		/// Holds 32 uppercase hex characters from CreateMD5; an empty value is filled in on the
		/// first run that reaches a key check.
		/// </summary>
		string fjob_key;
		public string job_key
		{
			get { return fjob_key; }
			set { SetPropertyValue<string>("job_key", ref fjob_key, value); }
		}

		bool fenabled;
		public bool enabled
		{
			get { return fenabled; }
			set { SetPropertyValue<bool>("enabled", ref fenabled, value); }
		}

		/// <summary>
		/// Reset to false at the start of each run and in finally; set to true only while the steps
		/// of a categorized job execute.
		/// </summary>
		bool frunning;
		public bool running
		{
			get { return frunning; }
			set { SetPropertyValue<bool>("running", ref frunning, value); }
		}

		/// <summary>
		/// Formats prev_run as day.month.year time, e.g. 5 March 2024 14:07:09 becomes "05.03.2024
		/// 14:07:09"; any value not after MinValue gives the "not executed" text.
		/// </summary>
		public string ost_uruchomienie
		{
			get
			{
				if (prev_run > DateTime.MinValue)
					return ((DateTime)prev_run).ToString("dd.MM.yyyy HH:mm:ss");
				else
					return "nie wykonano";             
			}                   
		}

		public string nast_uruchomienie
		{
			get
			{
				// There are three outcomes. The five listed categories always get the "not
				// applicable" text. Other categories get next_run formatted when it is later than
				// prev_run, and an empty string otherwise. For example, prev_run 10:00 and
				// next_run 10:05 shows the 10:05 date.
				if(next_run > prev_run && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinesslinkStan && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankSaldo && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankPrzelew && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankTrans && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessGenius)
					return ((DateTime)next_run).ToString("dd.MM.yyyy HH:mm:ss");
				else if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinesslinkStan && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankSaldo && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankPrzelew && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankTrans && category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessGenius)
					return "";
				return "nie dotyczy";
			}
		}

		public string info
		{
			get
			{
				// General jobs return a single label. Otherwise the text gives the database name
				// (or a placeholder when none is linked), the program code, the company id
				// followed by the name when one is present, and a user line only when
				// use_guid_user is set.
				return general ? "Zadanie ogólnodostępne" : "Baza danych: " + (database_guid == null ? "Brak danych" : database_guid.pobierz_nazwe_bazy()) + Environment.NewLine + "Program: " + prg_kod.ToString() + Environment.NewLine + "Firma: " + (string.IsNullOrEmpty(company_name) ? company_id.ToString() : company_id.ToString() + " " + company_name) + (use_guid_user ? Environment.NewLine + "Użytkownik: " + (string.IsNullOrEmpty(user_name) ? "Brak danych": user_name) + Environment.NewLine : "");
			}
		}

		/// <summary>
		/// These statics belong to the process, not to a row: callers set them before reading
		/// ostatni_status on general jobs, and prg_kod_stat of 0 turns the narrowing off.
		/// </summary>
		[NonPersistent]
		public static string database_guid_stat { get; set; }
		[NonPersistent]
		public static int prg_kod_stat { get; set; }
		[NonPersistent]
		public static int firma_stat { get; set; }

		public bool? ostatni_status 
		{
			get 
			{
				// Mutates the shared dbSCHEDULESCollection (top count, criteria, sorting). Other
				// methods overwrite CriteriaString before use, but the descending sort set here
				// stays on the collection.
				dbSCHEDULESCollection.TopReturnedObjects = 1;

				if(!general)
					dbSCHEDULESCollection.CriteriaString = "prev_run is not null";
				else if (prg_kod_stat > 0)
					dbSCHEDULESCollection.CriteriaString = "prev_run is not null and ((database_guid = '" + database_guid_stat.ToString() + "' and prg_kod = " + prg_kod_stat.ToString() + " and company_id = "
						+ firma_stat.ToString() + " ) or database_guid is null)";
				else
					dbSCHEDULESCollection.CriteriaString = "prev_run is not null";

				SortingCollection sortColl = new SortingCollection();
				sortColl.Add(new SortProperty("prev_run", DevExpress.Xpo.DB.SortingDirection.Descending));
				dbSCHEDULESCollection.Sorting = sortColl;

				// Reload drops cached contents so the new criteria and sort apply; Load then
				// fetches them, making element 0 the schedule with the latest prev_run.
				dbSCHEDULESCollection.Reload();
				dbSCHEDULESCollection.Load();

				if (dbSCHEDULESCollection.Count > 0)
				{
					// Only the newest history row of that schedule that passes the status filter
					// is considered, ordered by run_date descending.
					dbSCHEDULESCollection[0].dbJOBHISTORYCollection.TopReturnedObjects = 1;
					dbSCHEDULESCollection[0].dbJOBHISTORYCollection.CriteriaString = "run_status > 10";

					SortingCollection hisSortColl = new SortingCollection();
					hisSortColl.Add(new SortProperty("run_date", DevExpress.Xpo.DB.SortingDirection.Descending));
					dbSCHEDULESCollection[0].dbJOBHISTORYCollection.Sorting = hisSortColl;

					dbSCHEDULESCollection[0].dbJOBHISTORYCollection.Reload();
					dbSCHEDULESCollection[0].dbJOBHISTORYCollection.Load();

					if (dbSCHEDULESCollection[0].dbJOBHISTORYCollection.Count > 0)
					{
						// The result is true only for the success status id and false for any
						// other matched status. The method falls through to null when no schedule
						// has run yet or no history row matches.
						if (dbSCHEDULESCollection[0].dbJOBHISTORYCollection[0].run_status.status_id == (int)dbJOBSTATUS.IDStatusu.powodzenie)
							return true;
						else
							return false;
					}
				}
				return null;
			}
		}

		[NonPersistent()]
		public dbJOBSTATUS niewykonano { get; private set; }

		[NonPersistent()]
		public dbJOBSTATUS niepowodzenie { get; private set; }

		[NonPersistent()]
		public dbJOBSTATUS powodzenie { get; private set; }

		[NonPersistent()]
		public dbJOBSTATUS braklicencji { get; private set; }

		/// <summary>
		/// Both stay null until utwozzadanie or wykonajTeraz builds them; each call replaces them
		/// with new instances.
		/// </summary>
		public IJobDetail Zadanie { get; private set; }
		public Quartz.Collection.HashSet<Quartz.ITrigger> Triggery { get; private set; }

		/// <summary>
		/// The association collections are created lazily by GetCollection; their CriteriaString is
		/// changed by several methods, so a filter set in one call persists into the next.
		/// </summary>
		[Association("dbJOBSTEPSReferencesdbJOBS")]
		public XPCollection<dbJOBSTEPS> dbJOBSTEPSCollection
		{
			get { return GetCollection<dbJOBSTEPS>("dbJOBSTEPSCollection"); }
		}

		[Association("dbSCHEDULESReferencesdbJOBS")]
		public XPCollection<dbSCHEDULES> dbSCHEDULESCollection
		{
			get { return GetCollection<dbSCHEDULES>("dbSCHEDULESCollection"); }
		}

		[Association("dbJOBMAILCONFIGReferencesdbJOBS")]
		public XPCollection<dbJOBMAILCONFIG> dbJOBMAILCONFIGCollection
		{
			get { return GetCollection<dbJOBMAILCONFIG>("dbJOBMAILCONFIGCollection"); }
		}

		[Association("dbJOB_ACTIONSReferencesdbJOBS")]
		public XPCollection<dbJOB_ACTIONS> dbJOB_ACTIONSs
		{
			get { return GetCollection<dbJOB_ACTIONS>("dbJOB_ACTIONSs"); }
		}

		/// <summary>
		/// Builds the Quartz job and one trigger per enabled schedule. Any exception is passed on
		/// unchanged to the caller.
		/// </summary>
		public void utwozzadanie(string _serwer, bool _uwierzytelnianieWind)
		{
			try
			{
				Triggery = new Quartz.Collection.HashSet<Quartz.ITrigger>();
				
				// The job key uses the job id for both name and group, e.g. job 42 gives 42.42.
				// Job data carries the server name, plus WIN or SQL for the authentication mode,
				// which JobBase reads at execution time.
				Zadanie = JobBuilder.Create<JobBase>().WithIdentity(job_id.ToString().Trim(), job_id.ToString().Trim()).UsingJobData("serwer", _serwer).UsingJobData("uwierzytelnianie", _uwierzytelnianieWind ? "WIN" : "SQL").Build();

				dbSCHEDULESCollection.CriteriaString = "enabled = 1";
				dbSCHEDULESCollection.Reload();
				dbSCHEDULESCollection.Load();
				// For each enabled schedule, obsluz builds its trigger; the trigger is collected,
				// and zmien_date_next moves this job's next_run to the earliest future run,
				// committing as it goes.
				dbSCHEDULESCollection.ToList().ForEach(en =>
				{
					en.obsluz();
					Triggery.Add(en.trigger);
					zmien_date_next(en.next_run, true);
				});
				
			}
			catch
			{ 
				throw;
			}
		}

		/// <summary>
		/// Does nothing unless at least one schedule passes the enabled filter. Otherwise it
		/// replaces every existing trigger of this job with a single trigger from the first enabled
		/// schedule.
		/// </summary>
		public void wykonajTeraz(string _serwer, bool _uwierzytelnianieWind)
		{
			dbSCHEDULESCollection.CriteriaString = "enabled = 1";
			if(dbSCHEDULESCollection.ToList().Count > 0)
            {
				Triggery = new Quartz.Collection.HashSet<Quartz.ITrigger>();

				Zadanie = JobBuilder.Create<JobBase>().WithIdentity(job_id.ToString().Trim(), job_id.ToString().Trim()).UsingJobData("serwer", _serwer).UsingJobData("uwierzytelnianie", _uwierzytelnianieWind ? "WIN" : "SQL").Build();

				Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>> toSchedule = new Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>>();
				// Triggery has just been emptied, so no existing trigger name can match it; every
				// trigger currently registered for this job key is unscheduled, each one blocking
				// until done.
				var triggersWasIsNotNow = JobObslugaZadan.scheduler.GetTriggersOfJob(Zadanie.Key).Result.ToList().FindAll(t => Triggery.ToList().FindIndex(nt => nt.Key.Name == t.Key.Name) == -1);
				triggersWasIsNotNow.ForEach(tr =>
				{
					JobObslugaZadan.scheduler.UnscheduleJob(tr.Key).Wait();
				});

				Triggery.Clear();

				// The first schedule in collection order is used; its own wykonajTeraz prepares
				// the trigger that is added next.
				dbSCHEDULESCollection.ToList()[0].wykonajTeraz();

				Triggery.Add(dbSCHEDULESCollection.ToList()[0].trigger);
				toSchedule.Add(Zadanie, Triggery);

				HandleException.SaveToEventLog("Uruchomienie harmonogramu dla zadania " + job_name, System.Diagnostics.EventLogEntryType.Information);

				// replace = true overwrites a job already stored under the same key instead of
				// failing.
				JobObslugaZadan.scheduler.ScheduleJobs(toSchedule, true);
			}
		}

		/// <summary>
		/// Hashes with MD5 over the windows-1250 bytes of the input and returns uppercase hex, two
		/// characters per byte (0x0A becomes "0A"), giving 32 characters.
		/// </summary>
		static string CreateMD5(string input)
		{
			using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
			{
				byte[] inputBytes = System.Text.Encoding.GetEncoding("windows-1250").GetBytes(input);
				byte[] hashBytes = md5.ComputeHash(inputBytes);

				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < hashBytes.Length; i++)
				{
					sb.Append(hashBytes[i].ToString("X2"));
				}
				return sb.ToString();
			}
		}

		public void nadajklucz()
		{
			// The standard key string is the salt, program code number, company id, job id and
			// predefined flag, joined with semicolons. For program 5, company 1, job 42 and
			// predefined false, it ends in ";5;1;42;False" before uppercasing.
			string klucz = KEY + ";" + ((int)prg_kod).ToString() + ";" + company_id.ToString() + ";" + job_id.ToString() + ";" + predefined.ToString();
			if (string.IsNullOrEmpty(klucz))
				return;

			// Uppercasing before hashing makes the key independent of the case of the bool text;
			// sprawdzKlucz must apply the same step to get the same hash.
			job_key = CreateMD5(klucz.ToUpper());

			this.Save();
			this.Session.CommitTransaction();
		}

		/// <summary>
		/// Rebuilds the same string as nadajklucz and returns false when job_key is empty or
		/// differs. Comparison ignores case and surrounding spaces.
		/// </summary>
		private bool sprawdzKlucz()
		{
			string klucz = KEY + ";" + ((int)prg_kod).ToString()+";" + company_id.ToString() + ";" + job_id.ToString() + ";" + predefined.ToString();
			if (string.IsNullOrEmpty(klucz))
				return false;

			string kluczLokalny = CreateMD5(klucz.ToUpper());

			if (string.IsNullOrEmpty(job_key))
				return false;

			if (kluczLokalny.ToUpper().Trim() != job_key.ToUpper().Trim())
				return false;


			return true;
		}

		public void nadajklucz_rozszerzone(string _serwer)
		{
			// The extended key string binds the key to the server name and job id only, so the
			// same job on another server name gets a different hash; case differences disappear
			// through ToUpper.
			string klucz = KEY + ";" + _serwer + ";" + job_id.ToString();
			if (string.IsNullOrEmpty(klucz))
				return;

			job_key = CreateMD5(klucz.ToUpper());

			this.Save();
			this.Session.CommitTransaction();
		}

		/// <summary>
		/// Counterpart of nadajklucz_rozszerzone: it succeeds only when called with the same server
		/// name that produced the stored key.
		/// </summary>
		private bool sprawdzKlucz_rozszerzone(string _serwer)
		{
			string klucz = KEY + ";" + _serwer + ";" + job_id.ToString();
			if (string.IsNullOrEmpty(klucz))
				return false;

			string kluczLokalny = CreateMD5(klucz.ToUpper());

			if (string.IsNullOrEmpty(job_key))
				return false;

			if (kluczLokalny.ToUpper().Trim() != job_key.ToUpper().Trim())
				return false;


			return true;
		}

		/// <summary>
		/// Runs one schedule of this job. It returns false for schedule id 0, an unknown schedule,
		/// a program-code mismatch or a failed step. It returns true when the run succeeds, and
		/// also when some categories hit the busy or interval guard. Guard violations throw after
		/// the history row is marked failed.
		/// </summary>
		public bool obsluga_zadania(IJobExecutionContext scheduleContext, string _serwer, bool _uwierzytelnianieWind, int _schedule_id = 0)
		{
			bool wynik_dzialania = false;
			Reload();
			int id_trigger = 0;
			int schedule_id = _schedule_id;
			// Without an explicit id, the trigger name is parsed as the schedule id, e.g. trigger
			// "17" runs schedule 17. int.Parse throws on a non-numeric name.
			if(schedule_id == 0 && scheduleContext != null)
				schedule_id = int.Parse(scheduleContext.Trigger.Key.Name.ToString());

			if (schedule_id == 0)
				return wynik_dzialania;

			bool wykonuje = false;
			dbSCHEDULES shed = null;
			dbJOBHISTORY historia = null;
			// Status rows are looked up by type once per run; a type missing from the table leaves
			// its property null.
			XPCollection<dbJOBSTATUS> coll = new XPCollection<dbJOBSTATUS>(this.Session);
			niewykonano = coll.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.niewykonano);
			niepowodzenie = coll.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.niepowodzenie);
			powodzenie = coll.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.powodzenie);
			braklicencji = coll.ToList().Find(c => c.typ == dbJOBSTATUS.StatusTypy.przekroczonalicecnja);

			string errSynchro = "";

			try
			{
				// running is cleared and committed first, so a flag left over from an interrupted
				// run cannot persist into this one.
				running = false;
				this.Save();
				this.Session.CommitTransaction();

				dbSCHEDULESCollection.CriteriaString = "schedule_id = " + schedule_id.ToString();
				dbSCHEDULESCollection.Reload();
				dbSCHEDULESCollection.Load();

				if (dbSCHEDULESCollection.ToList().Count == 0)
					return wynik_dzialania;

				shed = dbSCHEDULESCollection.ToList().First();
				shed.dbJOBSTEPSCollection.Reload();
				shed.dbJOBSTEPSCollection.Load();
				shed.Reload();

				// A running_host older than four hours counts as stale and is cleared. For
				// example, prev_run 08:00 and now 12:30 frees the schedule.
				if(shed.prev_run.AddHours(4) <= DateTime.Now && !string.IsNullOrEmpty(shed.running_host))
				{
					shed.running_host = "";
					shed.Save();
					shed.Session.CommitTransaction();
				}

				if(category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
				{
					// Seconds-frequency schedules reuse their last history row instead of adding
					// one per tick; its step histories are deleted, except for the five listed
					// categories.
					if (shed.freq_type ==	Uslugi.Czestotliwosci.Sekundy)
					{
						shed.dbJOBHISTORYCollection.Reload();
						shed.dbJOBHISTORYCollection.Load();
						if (shed.dbJOBHISTORYCollection.Count > 0)
						{
							historia = shed.dbJOBHISTORYCollection.Last();
							if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinesslinkStan
								&& category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankSaldo
								&& category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankPrzelew
								&& category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessBankTrans
								&& category_id.kategoria != dbJOBCATEGORY.Kategorie.BusinessGenius)
								historia.Session.Delete(historia.JOBSTEPHISTORies);
							historia.Save();
						}
					}
					if (historia == null)
					{
						historia = new dbJOBHISTORY(this.Session);
						shed.dbJOBHISTORYCollection.Add(historia);
					}
					historia.run_date = DateTime.Now;
					historia.run_status = niewykonano;
					historia.run_duration = 0;
					historia.step_count = 0;
					historia.status_description = "";
					historia.schedule_id = shed;
					historia.host = Environment.MachineName;
					historia.version = sprawdzbaze.wersja_info;
				}
				else
				{
					// Uncategorized (BRAK) jobs keep a single history row, always marked
					// successful. The first run also renames the job.
					if(shed.dbJOBHISTORYCollection.Count == 0)
                    {
						job_name = "Synchronizacja zadań";
						historia = new dbJOBHISTORY(this.Session);
						historia.run_date = DateTime.Now;
						historia.run_status = powodzenie;
						historia.status_description = "";
						historia.run_duration = 0;
						historia.step_count = 0;
						historia.schedule_id = shed;
						shed.dbJOBHISTORYCollection.Add(historia);
					}
                    else
						historia = shed.dbJOBHISTORYCollection.First();

					historia.run_date = DateTime.Now;
					historia.run_status = powodzenie;
					historia.status_description = "";
					historia.run_duration = 0;
					historia.step_count = 0;
					historia.host = Environment.MachineName;
					historia.version = sprawdzbaze.wersja_info;
				}

				historia.Save();
				this.Save();
				this.Session.CommitTransaction();

				Data.inicjujConfig(_serwer, _uwierzytelnianieWind);
				Data.nazwa_serwera(_serwer, _uwierzytelnianieWind);
				string hostTaBaza = Environment.MachineName;
				string hostWyslucabaza = "";
				// The first machine to run writes its name into the config row. Any later run on a
				// machine with a different name (compared case-insensitively) throws.
				XPCollection<dbWAPROERP_US_CONFIG> config_coll = new XPCollection<dbWAPROERP_US_CONFIG>(this.Session);
				config_coll.Reload();
				config_coll.Load();
				if (config_coll.Count > 0)
				{
					var usl = config_coll.First();
					if (string.IsNullOrEmpty(usl.host_name))
					{
						usl.host_name = hostTaBaza;
						usl.Save();
						usl.Session.CommitTransaction();
					}
					else
					{
						hostWyslucabaza = usl.host_name;
						if (hostWyslucabaza.ToUpper() != hostTaBaza.ToUpper())
						{
							throw new Exception("Usługa została skonfigurowana na komputerze " + hostWyslucabaza + " i tylko na nim powinna być uruchomiona.");
						}
					}
				}

				// A schedule already claimed by a host blocks non-general jobs. The six listed
				// categories quietly return true; others throw. wykonuje is still false at this
				// point, so finally does not release the other host's claim.
				if (!string.IsNullOrEmpty(shed.running_host) && !general)
				{
					if (category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinesslinkStan
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankSaldo
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.ConnectionToHubTaxOrder
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankTrans
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankPrzelew
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessGenius)
					{
						return true;
					}
					else
						throw new Exception("Harmonogram jest w trakcie wykonywania przez usługę: HOST - " + shed.running_host);
				}

				// Re-entry within 3 seconds of prev_run is refused for categorized, non-general,
				// non-seconds schedules. For example, prev_run 10:00:00 and now 10:00:02 is
				// blocked.
				if (shed.prev_run.AddSeconds(3) >= DateTime.Now && shed.freq_type != Uslugi.Czestotliwosci.Sekundy && category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK && !general)
				{
					if (category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinesslinkStan
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankSaldo
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankTrans
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankPrzelew
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessGenius)
					{
						return true;
					}
					else
						throw new Exception("Odstęp pomiędzy kolejnymi wywołaniami harmonogramu musi wynosić conajmniej 5 sekund ");
				}

				// For these five categories, old step histories are removed every run, so only the
				// current run's steps remain under the reused history.
				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
				{
					if (category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinesslinkStan
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankSaldo
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankTrans
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankPrzelew
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessGenius)
					{
						historia.Session.Delete(historia.JOBSTEPHISTORies);
						Session.CommitTransaction();
					}
				}

				string msg = "";
				string nazwaProgramu = "";
				// The display name is used only in error text and passed to the licence check;
				// other codes leave it empty.
				if (prg_kod == ProductCodeId.Kaper)
					nazwaProgramu = "WAPRO Kaper";
				if (prg_kod == ProductCodeId.Fakir)
					nazwaProgramu = "WAPRO Fakir";
				if (prg_kod == ProductCodeId.Best)
					nazwaProgramu = "WAPRO Best";
				if (prg_kod == ProductCodeId.Mag)
					nazwaProgramu = "WAPRO Mag";
				if (prg_kod == ProductCodeId.Gang)
					nazwaProgramu = "WAPRO Gang";
				if (prg_kod == ProductCodeId.Mobile)
					nazwaProgramu = "WAPRO Mobile";
				if (prg_kod == ProductCodeId.Aukcje)
					nazwaProgramu = "WAPRO Aukcje";
				if (prg_kod == ProductCodeId.Fakturka)
					nazwaProgramu = "WAPRO Fakturka";

				if(!general && database_guid != null)
					database_guid.sprawdzpoprawnowscbazy(_serwer, _uwierzytelnianieWind);

				if (database_guid != null)
				{
					// An empty version string means the program structures were not found in the
					// linked database. msg is also passed on to the licence checks below.
					msg = Data.wersja_bazy(_serwer, _uwierzytelnianieWind, database_guid.database_name, (int)prg_kod);
					if (string.IsNullOrEmpty(msg))
						throw new Exception("Nie znaleziono struktur programu " + nazwaProgramu + " w bazie " + database_guid.database_name);
				}

				// From here on, finally must release running_host and the running flag and clear
				// the trigger flag, because this run now owns the schedule.
				wykonuje = true;
				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
					shed.running_host = System.Environment.MachineName;
				else
					shed.running_host = null;
				shed.Save();
				shed.Session.CommitTransaction();
				bool czy_aktywna = false;

				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
				{
					// Minute schedules under 15 for Businesslink or Portal are raised to 15 and
					// saved. If the last run was less than 15 minutes ago the run throws, e.g.
					// interval 5, prev_run 10:00, now 10:10.
					if (shed.freq_type == Uslugi.Czestotliwosci.Minuty && shed.freq_interval < 15)
					{
						if (category_id.kategoria == dbJOBCATEGORY.Kategorie.Businesslink
							|| category_id.kategoria == dbJOBCATEGORY.Kategorie.Portal)
						{
							shed.freq_interval = 15;
							shed.edit = true;
							shed.Save();
							shed.Session.CommitTransaction();
							if(shed.prev_run.AddMinutes(15) > DateTime.Now)
								throw new Exception("Odstęp pomiędzy kolejnymi wywołaniami harmonogramu musi wynosić conajmniej 15 minut ");
						}
					}
					// Key checks per category. EPoczta and WS need no key, and neither do
					// predefined Dowolna jobs. The others must belong to an allowed ProductCodeId,
					// or the run returns false. A missing key is generated, then verified.
					if(category_id.kategoria != dbJOBCATEGORY.Kategorie.EPoczta)
					{
						if(category_id.kategoria == dbJOBCATEGORY.Kategorie.Businesslink)
						{
							if (prg_kod != ProductCodeId.Kaper 
								&& prg_kod != ProductCodeId.Fakir 
								&& prg_kod != ProductCodeId.Mag
								&& prg_kod != ProductCodeId.Fakturka)
								return wynik_dzialania;

							if (string.IsNullOrEmpty(job_key))
								this.nadajklucz();
							if (!this.sprawdzKlucz())
								throw new Exception("Nieprawidłowy klucz zadania");
						}
						else if(category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinesslinkStan
							|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankSaldo
							|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankTrans
							|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBankPrzelew
							|| category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessGenius)
						{
							if (prg_kod != ProductCodeId.Kaper
								&& prg_kod != ProductCodeId.Fakir
								&& prg_kod != ProductCodeId.Mag
								&& prg_kod != ProductCodeId.Fakturka)
								return wynik_dzialania;

							if (string.IsNullOrEmpty(job_key))
								this.nadajklucz();
							if (!this.sprawdzKlucz())
								throw new Exception("Nieprawidłowy klucz zadania");
						}
						else if (category_id.kategoria == dbJOBCATEGORY.Kategorie.Portal)
						{
							if (prg_kod != ProductCodeId.Gang)
								return wynik_dzialania;

							if (string.IsNullOrEmpty(job_key))
								this.nadajklucz();
							if (!this.sprawdzKlucz())
								throw new Exception("Nieprawidłowy klucz zadania");
						}
						else if(category_id.kategoria != dbJOBCATEGORY.Kategorie.WS)
						{
							// Reached for WS-excluded categories other than the ones above; only
							// non-predefined Dowolna jobs are checked further.
							if(category_id.kategoria != dbJOBCATEGORY.Kategorie.Dowolna || predefined == false)
                            {
								if(category_id.kategoria == dbJOBCATEGORY.Kategorie.Dowolna && predefined == false)
                                {
									// Custom jobs need either an own-task licence for the program
									// and database or the extended version on the server; the
									// latter switches to the server-bound key format.
									bool rozszerzone = false;
									if (!ObsulgaLicencji.sprawdz_czy_wlasne_zadania(prg_kod, database_guid.database_name, msg))
									{
										if(!ObsulgaLicencji.sprawdz_wersje_rozszerzana(_serwer))
											throw new Exception("Obsługa zadań własnych dostępna jest tylko dla programu WAPRO Mag w wariancie Presiż Plus lub w wersji rozszerzonej programu WAPRO Czynności automatyczne");
										rozszerzone = true;
									}

									if (!rozszerzone)
									{
										if (string.IsNullOrEmpty(job_key))
											this.nadajklucz();
										if (!this.sprawdzKlucz())
											throw new Exception("Nieprawidłowy klucz zadania");
									}
									else
									{
										if (string.IsNullOrEmpty(job_key))
											this.nadajklucz_rozszerzone(_serwer);
										if (!this.sprawdzKlucz_rozszerzone(_serwer))
											throw new Exception("Nieprawidłowy klucz zadania");
									}
								}
							}
						}
					}

					// The stored procedure claims the trigger. A return of 0 means it is taken:
					// within four hours of prev_run that throws, and otherwise id_trigger becomes
					// 1 so finally still releases the flag.
					id_trigger = Data.WykonajProcedureSQLWartosc("WAPROERP_US_Job_synchronizacja", "@id_trigger", schedule_id.ToString(), "@mozliwe_dzialanie", _serwer, _uwierzytelnianieWind);
					if(id_trigger == 0)
                    {
						if(shed.prev_run.AddHours(4) >= DateTime.Now)
							throw new Exception("Zadanie jest już w trakcie wykonywania");
						else 
							id_trigger = 1;
					}

					try
					{
						string nazwaOyginalnejBazy = "";
						if(shed.database_guid != null)
							nazwaOyginalnejBazy = shed.database_guid.pobierz_nazwe_bazy();

						// Only an active licence lets steps run. An exceeded licence marks the
						// history with the licence status. An exception is logged and treated the
						// same as an exceeded licence.
						ObsulgaLicencji.statusy status_lic = ObsulgaLicencji.czy_aktywna(_serwer, shed.prg_kod, nazwaOyginalnejBazy, msg, nazwaProgramu, Session);
						if (status_lic == ObsulgaLicencji.statusy.przekroczony)
							historia.run_status = braklicencji;
						czy_aktywna = status_lic == ObsulgaLicencji.statusy.aktywny;
					}
					catch (Exception ex)
					{
						HandleException.SaveToEventLog("Błąd podczas sprawdzania licencji 1: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
						czy_aktywna = false;
						historia.run_status = braklicencji;
					}
					historia.Save();
					// prev_run is stamped on both job and schedule before the steps run, so the
					// interval guards of the next call measure from this moment.
					prev_run = DateTime.Now;
					shed.prev_run = prev_run;
					shed.Save();
					Session.CommitTransaction();
				}
				else
				{
					// Uncategorized jobs skip the checks, schedule their next run one minute ahead
					// and always count as active.
					prev_run = DateTime.Now;
					next_run = prev_run.AddMinutes(1);
					shed.prev_run = prev_run;
					shed.next_run = next_run;
					shed.Save();
					Session.CommitTransaction();
					czy_aktywna = true;
				}

				if (czy_aktywna)
				{
					if (category_id.kategoria == dbJOBCATEGORY.Kategorie.Businesslink
						|| category_id.kategoria == dbJOBCATEGORY.Kategorie.Portal)
					{
						if (database_guid != null)
						{
							string typ = "";
							if(category_id.kategoria == dbJOBCATEGORY.Kategorie.Businesslink)
								typ = "BusinessLink";
							else if(category_id.kategoria == dbJOBCATEGORY.Kategorie.BusinessBank)
								typ = "BusinessBink";
							else
								typ = "PortalHR";

							// Synchronisation is verified only when the program version is at
							// least the threshold shown. Its error text is held in errSynchro and
							// written to the history in finally.
							if(database_guid.pobierz_wersje_programu(_serwer, _uwierzytelnianieWind, (int)prg_kod) >= 8900)
								errSynchro = Data.weryfikuj_synchronizacje(_serwer, database_guid, _uwierzytelnianieWind, (int)prg_kod, company_id, typ, job_id);
						}
					}

					if(category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
					{
						// Categorized jobs run only status-0 steps of this schedule and set
						// running while they do; uncategorized jobs run command_type-0 steps.
						dbJOBSTEPSCollection.CriteriaString = "job_id = " + job_id.ToString() + " and status = 0 and schedule_id = " + schedule_id.ToString();
						running = true;
						this.Save();
						this.Session.CommitTransaction();
					}
					else
						dbJOBSTEPSCollection.CriteriaString = "job_id = " + job_id.ToString() + " and command_type = 0";

					bool jest_ok = true;
					wynik_dzialania = true;

					dbJOBSTEPSCollection.ToList().ForEach(en =>
					{
						dbJOBSTEPHISTORY hist = null;

						if(category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
						{
							shed.Reload();
							// jest_ok holds the result of the most recently executed step. A
							// dependent step is skipped only when that step failed, and skipped
							// steps get no history row.
							if (en.dependent && !jest_ok)
								return;

							hist = new dbJOBSTEPHISTORY(Session);
							hist.step_id = en;
							hist.message_id = 0;
							hist.message = "";
							hist.run_status = niewykonano;
							hist.run_date = DateTime.Now;
							hist.run_duration = 0;
							hist.retries_attempted = 0;
							historia.JOBSTEPHISTORies.Add(hist);
							// Steps belonging to another program, company or database are recorded
							// as failed without running. This does not change jest_ok or
							// wynik_dzialania, but it still fails the overall history status
							// below.
							if (en.prg_kod != shed.prg_kod)
							{
								hist.run_status = niepowodzenie;
								hist.message = "Wskazany harmonogram dla zadania należy do innego programu.";
							}
							else if (en.company_id != shed.company_id)
							{
								hist.run_status = niepowodzenie;
								hist.message = "Wskazany harmonogram dla zadania należy do innej firmy.";
							}
							else if (en.database_guid != shed.database_guid)
							{
								hist.run_status = niepowodzenie;
								hist.message = "Wskazany harmonogram dla zadania należy do innej bazy danych.";
							}
							else
							{
								// The step writes its own outcome into hist; one failing step
								// makes the method return false, while the remaining steps still
								// run.
								jest_ok = en.obsluga(hist, _serwer, _uwierzytelnianieWind);
								if (!jest_ok)
									wynik_dzialania = false;
							}

						}
						else
							en.obsluga(null, _serwer, _uwierzytelnianieWind);

						if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
						{
							// Duration is whole seconds since the step's history was created;
							// retries are always recorded as 1.
							TimeSpan time = DateTime.Now - hist.run_date;
							hist.run_duration = (int)time.TotalSeconds;
							hist.retries_attempted = 1;
						}
					});

					// The history is successful only if every step history recorded success.
					if(category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
					{
						if(historia.JOBSTEPHISTORies.ToList().FindIndex(en => en.run_status.typ != dbJOBSTATUS.StatusTypy.powodzenie) != -1)
							historia.run_status = niepowodzenie;
						else 
							historia.run_status = powodzenie;
					}
				}

				Reload();
				shed.Reload();

				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
				{
					TimeSpan time = DateTime.Now - historia.run_date;
					historia.run_duration = (int)time.TotalSeconds;
					historia.step_count = dbJOBSTEPSCollection.ToList().Count;
					// A run with no steps leaves no history, unless it was stopped by the licence
					// status.
					if(historia.step_count == 0 && historia.run_status.status_id != braklicencji.status_id)
					{
						shed.dbJOBHISTORYCollection.Remove(historia);
						historia.Delete();
					}
				}

				// Next-run candidates are enabled schedules that recur or start in the future,
				// plus the schedule just run so that it can be disabled.
				dbSCHEDULESCollection.CriteriaString = "(enabled = 1 and (freq_type <> 0 or (freq_type = 0 and active_start_date > Now()))) or schedule_id = " + schedule_id.ToString();

				// Resetting to MinValue lets zmien_date_next accept the first future date and then
				// keep only earlier ones.
				if (dbSCHEDULESCollection.Count > 0)
					next_run = DateTime.MinValue;

				dbSCHEDULESCollection.ToList().ForEach(en =>
				{
					en.Reload();
					en.obsluz();
					zmien_date_next(en.next_run, false);
					if (en.schedule_id == schedule_id)
					{
						// After a run, the current schedule is disabled when it is specific,
						// one-time, or past its end date (unless it never ends), for categorized
						// jobs only.
						if (en.specific_schedule || (en.freq_type == Uslugi.Czestotliwosci.Jednorazowo || (!en.never_ends && en.active_end_date <= DateTime.Now)))
						{
							if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
								en.enabled = false;
						}
					}
					en.Save();
					Session.CommitTransaction();
				});

				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
				{
					shed.Reload();
					Session.CommitTransaction();
				}

				// Mail goes out only for categorized jobs that have steps and a mail config
				// matching the schedule's company, database and program; sendoption 1 always
				// sends, otherwise only when some step's status is a failure.
				if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK
					&& dbJOBMAILCONFIGCollection.ToList().FindAll(en => en.company_id == shed.company_id && en.database_guid == shed.database_guid && en.prg_kod == shed.prg_kod).Count != 0
					&& dbJOBSTEPSCollection.ToList().Count != 0)
				{
					dbJOBMAILCONFIG mailConfig = dbJOBMAILCONFIGCollection.ToList().Find(en => en.company_id == shed.company_id && en.database_guid == shed.database_guid && en.prg_kod == shed.prg_kod);
					if (mailConfig.sendoption == 1)
						mailConfig.wyslijEmail();
					else if (dbJOBSTEPSCollection.ToList().FindIndex(en => en.status.typ == dbJOBSTATUS.StatusTypy.niepowodzenie) != -1)
						mailConfig.wyslijEmail();
				}

				return wynik_dzialania;
			}
			catch(Exception e)
			{
				// On any exception the history, if created, gets duration, failed status and
				// message; this is committed before the exception is rethrown.
				if (historia != null)
				{
					TimeSpan time = DateTime.Now - historia.run_date;
					historia.run_duration = (int)time.TotalSeconds;
					historia.run_status = niepowodzenie;
					historia.status_description = "Błąd: " + e.Message;
					historia.Save();
				}
				Session.CommitTransaction();
				throw;
			}
			finally
			{
				// Runs only when this call claimed the schedule; it clears running_host and
				// running even after an exception.
				if (shed != null && wykonuje)
				{
					wykonuje = false;
					shed.running_host = null;
					shed.Save();
					running = false;
					// A synchronisation error turns the run into a failure and is appended to any
					// existing description after ". ".
					if (!string.IsNullOrEmpty(errSynchro) && historia != null)
					{
						TimeSpan time = DateTime.Now - historia.run_date;
						historia.run_duration = (int)time.TotalSeconds;
						historia.run_status = niepowodzenie;
						if (string.IsNullOrEmpty(historia.status_description))
							historia.status_description = errSynchro;
						else
							historia.status_description += ". " + errSynchro;
						historia.Save();
					}
					this.Save();
					Session.CommitTransaction();
					if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK)
					{
						// The stored procedure releases the trigger claim taken at the start;
						// id_trigger stays 0 only if the run failed before claiming it.
						if (id_trigger != 0)
							Data.WykonajProcedureSQL("WAPROERP_US_Job_zdejmij_flage", "@id_trigger", schedule_id.ToString(), _serwer, _uwierzytelnianieWind);
					}
				}
			}
		}

		/// <summary>
		/// Keeps next_run at the earliest future date offered. With now 10:00 and next_run 12:00,
		/// an offer of 11:00 is accepted and an offer of 13:00 is ignored. A next_run already in
		/// the past is replaced by any future offer.
		/// </summary>
		public void zmien_date_next(DateTime data, bool committrans)
		{
			// Past dates are never accepted, and a future date never replaces an earlier future
			// one.
			if ((data >= next_run && next_run > DateTime.Now) || (data <= next_run && next_run < DateTime.Now) || data < DateTime.Now)
				return;

			next_run = data;
			this.Save();

			// Changes to uncategorized jobs are only saved here; the transaction is committed just
			// for categorized jobs when the caller asks.
			if (category_id.kategoria != dbJOBCATEGORY.Kategorie.BRAK && committrans)
				Session.CommitTransaction();
		}
	}
}
