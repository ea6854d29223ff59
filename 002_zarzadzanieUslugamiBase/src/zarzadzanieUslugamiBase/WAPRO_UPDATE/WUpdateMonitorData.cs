/*
 * XPO persistent classes that map the job-monitoring tables. A job run row (dbJOBHISTORY) owns its
 * step rows (dbJOBSTEPHISTORY) through one named association, and both kinds of row point at a run
 * status. Further classes hold a host row and a configuration row with thread limits, waiting
 * times and last-run stamps. Each class is an XPLiteObject, so its rows are loaded and saved
 * through the XPO Session given to its constructor. Every setter goes through SetPropertyValue,
 * which reports the change to that session before it commits. The int keys are generated by the
 * database, so a new object gets its id only after it is saved.
 */
using System;

using DevExpress.Xpo;

using zarzadzanieUslugamiBase;
using PELSANIA.RALSAVEL;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    #region JOB history
    /// <summary>
    /// Persistent maps the class to this table name; each property becomes a column with the same
    /// name as the property.
    /// </summary>
    [Persistent("WAPROERP_US_JOBHISTORY")]
    public class dbJOBHISTORY : XPLiteObject
    {
        int fhistory_id;

        [Key(true)]
        public int history_id
        {
            get { return fhistory_id; }
            set { SetPropertyValue<int>("history_id", ref fhistory_id, value); }
        }

        dbJOBSTATUS frun_status;

        /// <summary>
        /// XPO pairs the two ends of an association by this exact string, so renaming it on one
        /// side only breaks the link.
        /// </summary>
        [Association("dbJOBHISTORYReferencesdbJOBSTATUS")]
        public dbJOBSTATUS run_status
        {
            get { return frun_status; }
            set { SetPropertyValue<dbJOBSTATUS>("run_status", ref frun_status, value); }
        }

        dbSCHEDULES fschedule_id;

        /// <summary>
        /// Holds the schedule object itself, not a number, despite the name; the table column
        /// stores that object's key.
        /// </summary>
        [Association("dbJOBHISTORYReferencesdbSCHEDULES")]
        public dbSCHEDULES schedule_id
        {
            get { return fschedule_id; }
            set { SetPropertyValue<dbSCHEDULES>("schedule_id", ref fschedule_id, value); }
        }

        DateTime frun_date;

        public DateTime run_date
        {
            get { return frun_date; }
            set { SetPropertyValue<DateTime>("run_date", ref frun_date, value); }
        }

        int frun_duration;

        public int run_duration
        {
            get { return frun_duration; }
            set { SetPropertyValue<int>("run_duration", ref frun_duration, value); }
        }

        int fstep_count;

        public int step_count
        {
            get { return fstep_count; }
            set { SetPropertyValue<int>("step_count", ref fstep_count, value); }
        }

        /// <summary>
        /// No Size attribute, so XPO gives this column its default width of 100 characters, unlike
        /// the 255 used for the host columns below.
        /// </summary>
        string fhost;

        public string host
        {
            get { return fhost; }
            set { SetPropertyValue<string>("host", ref fhost, value); }
        }

        string fversion;

        public string version
        {
            get { return fversion; }
            set { SetPropertyValue<string>("version", ref fversion, value); }
        }

        string fstatus_description;

        public string status_description
        {
            get { return fstatus_description; }
            set { SetPropertyValue<string>("status_description", ref fstatus_description, value); }
        }

        /// <summary>
        /// Computed for display only and never stored. When status_description is null or empty,
        /// the name of the linked run_status is shown instead. For example, an empty description
        /// with a status named "OK" shows "OK", while a description "Timeout" shows "Timeout"
        /// whatever the status is.
        /// </summary>
        [NonPersistent()]
        public string status_wyswietlany
        {
            get
            {
                if (String.IsNullOrEmpty(status_description))
                    return run_status.name;
                else
                    return status_description;
            }
        }

        /// <summary>
        /// This is the other end of dbJOBSTEPHISTORY.history_id: setting a step's history_id to
        /// this run adds the step here, and adding a step here sets its history_id. The collection
        /// is loaded through the session on first access.
        /// </summary>
        [Association("dbJOBSTEPHISTORYReferencesdbJOBHISTORY")]
        public XPCollection<dbJOBSTEPHISTORY> JOBSTEPHISTORies
        {
            get { return GetCollection<dbJOBSTEPHISTORY>("JOBSTEPHISTORies"); }
        }

        public dbJOBHISTORY(Session session) : base(session) { }

        /// <summary>
        /// XPO calls AfterConstruction only for objects created in code, not for rows loaded from
        /// the table, so any defaults for new runs belong here.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// A step-level row under a dbJOBHISTORY run, with its own status, timing, message and retry
    /// count, and a link to the step definition.
    /// </summary>
    [Persistent("WAPROERP_US_JOBSTEPHISTORY")]
    public class dbJOBSTEPHISTORY : XPLiteObject
    {
        int fhistory_step_id;

        [Key(true)]
        public int history_step_id
        {
            get { return fhistory_step_id; }
            set { SetPropertyValue<int>("history_step_id", ref fhistory_step_id, value); }
        }

        /// <summary>
        /// Holds the parent run object rather than its int key; the table column named history_id
        /// stores that run's history_id.
        /// </summary>
        dbJOBHISTORY fhistory_id;

        [Association("dbJOBSTEPHISTORYReferencesdbJOBHISTORY")]
        public dbJOBHISTORY history_id
        {
            get { return fhistory_id; }
            set { SetPropertyValue<dbJOBHISTORY>("history_id", ref fhistory_id, value); }
        }

        dbJOBSTEPS fstep_id;

        [Association("dbJOBSTEPHISTORYReferencesdbJOBSTEPS")]
        public dbJOBSTEPS step_id
        {
            get { return fstep_id; }
            set { SetPropertyValue<dbJOBSTEPS>("step_id", ref fstep_id, value); }
        }

        int fmessage_id;

        public int message_id
        {
            get { return fmessage_id; }
            set { SetPropertyValue<int>("message_id", ref fmessage_id, value); }
        }

        string fmessage;

        /// <summary>
        /// Unlimited maps to a maximum-length text column, so long step messages are not cut to the
        /// 100-character default.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string message
        {
            get { return fmessage; }
            set { SetPropertyValue<string>("message", ref fmessage, value); }
        }

        string fdll_version;

        [Size(255)]
        public string dll_version
        {
            get { return fdll_version; }
            set { SetPropertyValue<string>("dll_version", ref fdll_version, value); }
        }

        dbJOBSTATUS frun_status;

        [Association("dbJOBSTEPHISTORYReferencesdbJOBSTATUS")]
        public dbJOBSTATUS run_status
        {
            get { return frun_status; }
            set { SetPropertyValue<dbJOBSTATUS>("run_status", ref frun_status, value); }
        }

        DateTime frun_date;

        public DateTime run_date
        {
            get { return frun_date; }
            set { SetPropertyValue<DateTime>("run_date", ref frun_date, value); }
        }

        int frun_duration;

        public int run_duration
        {
            get { return frun_duration; }
            set { SetPropertyValue<int>("run_duration", ref frun_duration, value); }
        }

        int fretries_attempted;

        public int retries_attempted
        {
            get { return fretries_attempted; }
            set { SetPropertyValue<int>("retries_attempted", ref fretries_attempted, value); }
        }

        public dbJOBSTEPHISTORY(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
    #endregion

    #region jobConfig
    /// <summary>
    /// Maps the configuration table. Nothing here sets defaults or checks ranges, so every limit
    /// and waiting time in use comes straight from the stored row.
    /// </summary>
    [Persistent("WAPROERP_US_CONFIG")]
    public class dbWAPROERP_US_CONFIG : XPLiteObject
    {
        int fid;

        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        int frunning_thread_limit;

        public int running_thread_limit
        {
            get { return frunning_thread_limit; }
            set { SetPropertyValue<int>("running_thread_limit", ref frunning_thread_limit, value); }
        }

        int fnext_start_waiting_time;

        public int next_start_waiting_time
        {
            get { return fnext_start_waiting_time; }
            set { SetPropertyValue<int>("next_start_waiting_time", ref fnext_start_waiting_time, value); }
        }

        int fnext_start_waiting_time_error;

        public int next_start_waiting_time_error
        {
            get { return fnext_start_waiting_time_error; }
            set { SetPropertyValue<int>("next_start_waiting_time_error", ref fnext_start_waiting_time_error, value); }
        }

        int frunning_thread_max_number;

        public int running_thread_max_number
        {
            get { return frunning_thread_max_number; }
            set { SetPropertyValue<int>("running_thread_max_number", ref frunning_thread_max_number, value); }
        }

        /// <summary>
        /// Stored as an int column rather than a boolean, so it holds a number and not true or
        /// false.
        /// </summary>
        int findependent_threads_enabled;

        public int independent_threads_enabled
        {
            get { return findependent_threads_enabled; }
            set { SetPropertyValue<int>("independent_threads_enabled", ref findependent_threads_enabled, value); }
        }

        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue, not null.
        /// </summary>
        DateTime frunning_thread_max_date;

        public DateTime running_thread_max_date
        {
            get { return frunning_thread_max_date; }
            set { SetPropertyValue<DateTime>("running_thread_max_date", ref frunning_thread_max_date, value); }
        }

        DateTime flast_run;

        public DateTime last_run
        {
            get { return flast_run; }
            set { SetPropertyValue<DateTime>("last_run", ref flast_run, value); }
        }

        string fhost_name;

        [Size(255)]
        public string host_name
        {
            get { return fhost_name; }
            set { SetPropertyValue<string>("host_name", ref fhost_name, value); }
        }

        public dbWAPROERP_US_CONFIG(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
    #endregion

    #region jobData
    /// <summary>
    /// One row per host name, holding when the service there last ran and which service version it
    /// reports.
    /// </summary>
    [Persistent("WAPROERP_US_HOST")]
    public class dbWAPROERP_US_HOST : XPLiteObject
    {
        int fid;

        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        DateTime flast_run;

        public DateTime last_run
        {
            get { return flast_run; }
            set { SetPropertyValue<DateTime>("last_run", ref flast_run, value); }
        }

        string fhost_name;

        [Size(255)]
        public string host_name
        {
            get { return fhost_name; }
            set { SetPropertyValue<string>("host_name", ref fhost_name, value); }
        }

        string fservice_version;

        [Size(255)]
        public string service_version
        {
            get { return fservice_version; }
            set { SetPropertyValue<string>("service_version", ref fservice_version, value); }
        }

        public dbWAPROERP_US_HOST(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
    #endregion
}
