/*
 * Stores one job schedule as a database row and turns it into a Quartz trigger. The XPO properties
 * hold the timing settings, which obsluz reads. Jobs in the IF_LOCAL category get a repeating
 * minute trigger. Any other job gets a trigger shaped by freq_type, with never_ends deciding
 * whether active_end_date bounds it and do_skip choosing how missed firings are handled; obsluz
 * also derives next_run from that trigger and finally pulls it back to prev_run when a bounded
 * schedule would run past its end. wykonajTeraz instead builds a single immediate run, and both
 * methods leave the result in the trigger property for the caller to register.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System.Linq;
using Quartz;
using Quartz.Collection;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE {
    /// <summary>
    /// Maps the class to the WAPROERP_US_SCHEDULES table; as an XPLiteObject it carries no
    /// optimistic-locking or deferred-deletion columns, so deleting an object removes its row.
    /// </summary>
    [Persistent("WAPROERP_US_SCHEDULES")]
    public class dbSCHEDULES : XPLiteObject {
        /// <summary>
        /// Last trigger built by wykonajTeraz or obsluz; each call replaces it, it stays null until
        /// one of them has run, and only those two methods can assign it.
        /// </summary>
        public ITrigger trigger { get; private set; }

        int fschedule_id;
        [Key(true)]
        public int schedule_id {
            get { return fschedule_id; }
            // SetPropertyValue stores the value and raises XPO's change notification so the object
            // is marked as modified; every setter below follows the same pattern.
            set { SetPropertyValue("schedule_id", ref fschedule_id, value); }
        }
        Guid fschedule_uid;
        public Guid schedule_uid {
            get { return fschedule_uid; }
            set { SetPropertyValue("schedule_uid", ref fschedule_uid, value); }
        }
        dbJOBS fjob_id;
        /// <summary>
        /// The owning job; both trigger-building methods dereference it (its job_id names the
        /// target job and the trigger group, its category selects the IF_LOCAL branch), so it must
        /// be set before either is called.
        /// </summary>
        [Association("dbSCHEDULESReferencesdbJOBS")]
        public dbJOBS job_id {
            get { return fjob_id; }
            set { SetPropertyValue("job_id", ref fjob_id, value); }
        }
        dbJOBCOMMANDTYPE fcommand_type;
        [Association("dbSCHEDULESReferencesdbdbJOBCOMMANDTYPE")]
        public dbJOBCOMMANDTYPE command_type {
            get { return fcommand_type; }
            set { SetPropertyValue("command_type", ref fcommand_type, value); }
        }
        string fname;
        /// <summary>
        /// Size(-1) asks XPO for an unlimited-length text column; description and auto_description
        /// use the same mapping.
        /// </summary>
        [Size(-1)]
        public string name {
            get { return fname; }
            set { SetPropertyValue("name", ref fname, value); }
        }
        string fdescription;
        [Size(-1)]
        public string description {
            get { return fdescription; }
            set { SetPropertyValue("description", ref fdescription, value); }
        }
        string fauto_description;
        [Size(-1)]
        public string auto_description {
            get { return fauto_description; }
            set { SetPropertyValue("auto_description", ref fauto_description, value); }
        }
        bool fenabled;
        public bool enabled {
            get { return fenabled; }
            set { SetPropertyValue("enabled", ref fenabled, value); }
        }
        bool fspecific_schedule;
        public bool specific_schedule {
            get { return fspecific_schedule; }
            set { SetPropertyValue("specific_schedule", ref fspecific_schedule, value); }
        }
        Uslugi.Czestotliwosci ffreq_type;
        /// <summary>
        /// Selects the branch obsluz takes for jobs outside the IF_LOCAL category; any value other
        /// than Jednorazowo, Sekundy, Minuty, Godziny, Dni or Tygodnie falls through to the monthly
        /// branch.
        /// </summary>
        public Uslugi.Czestotliwosci freq_type {
            get { return ffreq_type; }
            set { SetPropertyValue("freq_type", ref ffreq_type, value); }
        }
        int ffreq_interval;
        /// <summary>
        /// Number of units between runs, read per branch: seconds for Sekundy, minutes for Minuty
        /// and IF_LOCAL jobs, hours for Godziny, 24-hour spans for Dni and months for the monthly
        /// branch; the one-off and weekly branches ignore it.
        /// </summary>
        public int freq_interval {
            get { return ffreq_interval; }
            set { SetPropertyValue("freq_interval", ref ffreq_interval, value); }
        }
        int fmonth_day;
        /// <summary>
        /// Day of the month for the monthly branch; when obsluz derives next_run it caps this at
        /// the month's length, so 31 yields 30 in April.
        /// </summary>
        public int month_day {
            get { return fmonth_day; }
            set { SetPropertyValue("month_day", ref fmonth_day, value); }
        }
        bool fmon;
        /// <summary>
        /// mon through sun pick the weekdays of the weekly branch; each true flag adds its day to
        /// the set passed to the cron builder.
        /// </summary>
        public bool mon {
            get { return fmon; }
            set { SetPropertyValue("mon", ref fmon, value); }
        }
        bool ftu;
        public bool tu {
            get { return ftu; }
            set { SetPropertyValue("tu", ref ftu, value); }
        }
        bool fwen;
        public bool wen {
            get { return fwen; }
            set { SetPropertyValue("wen", ref fwen, value); }
        }
        bool fth;
        public bool th {
            get { return fth; }
            set { SetPropertyValue("th", ref fth, value); }
        }
        bool ffr;
        public bool fr {
            get { return ffr; }
            set { SetPropertyValue("fr", ref ffr, value); }
        }
        bool fsat;
        public bool sat {
            get { return fsat; }
            set { SetPropertyValue("sat", ref fsat, value); }
        }
        bool fsun;
        public bool sun {
            get { return fsun; }
            set { SetPropertyValue("sun", ref fsun, value); }
        }
        DateTime factive_start_time;
        /// <summary>
        /// Only its time of day is used: hour and minute in the weekly branch (seconds dropped) and
        /// the full time of day in the monthly branch.
        /// </summary>
        public DateTime active_start_time {
            get { return factive_start_time; }
            set { SetPropertyValue("active_start_time", ref factive_start_time, value); }
        }
        DateTime factive_start_date;
        /// <summary>
        /// Start of the schedule; every obsluz branch passes it to StartAt (the do_skip daily and
        /// weekly variants and the monthly branch only when next_run is unset), and it is the lower
        /// bound of every window searched for next_run.
        /// </summary>
        public DateTime active_start_date {
            get { return factive_start_date; }
            set { SetPropertyValue("active_start_date", ref factive_start_date, value); }
        }
        DateTime factive_end_date;
        /// <summary>
        /// End bound, used only when never_ends is false: it is passed to EndAt on the trigger and
        /// used in the final check that keeps next_run from passing it.
        /// </summary>
        public DateTime active_end_date {
            get { return factive_end_date; }
            set { SetPropertyValue("active_end_date", ref factive_end_date, value); }
        }
        bool fnever_ends;
        public bool never_ends {
            get { return fnever_ends; }
            set { SetPropertyValue("never_ends", ref fnever_ends, value); }
        }
        DateTime fprev_run;
        /// <summary>
        /// obsluz only reads this, copying it back into next_run when a bounded schedule's computed
        /// next run falls after active_end_date.
        /// </summary>
        public DateTime prev_run {
            get { return fprev_run; }
            set { SetPropertyValue("prev_run", ref fprev_run, value); }
        }
        DateTime fnext_run;
        /// <summary>
        /// Written by obsluz with the first fire time after the current moment; for the do_skip
        /// daily and weekly variants and for the monthly branch a stored value also becomes the
        /// trigger's start, with year 1 (the DateTime default) meaning it was never set.
        /// </summary>
        public DateTime next_run {
            get { return fnext_run; }
            set { SetPropertyValue("next_run", ref fnext_run, value); }
        }
        bool fedit;
        public bool edit {
            get { return fedit; }
            set { SetPropertyValue("edit", ref fedit, value); }
        }
        dbDATABASE_GUIDS fdatabase_guid;
        [Association("dbSCHEDULESReferencesdbDATABASE_GUIDS")]
        public dbDATABASE_GUIDS database_guid {
            get { return fdatabase_guid; }
            set { SetPropertyValue("database_guid", ref fdatabase_guid, value); }
        }
        PELSANIA.RALSAVEL.ProductCodeId fprg_kod;
        public PELSANIA.RALSAVEL.ProductCodeId prg_kod {
            get { return fprg_kod; }
            set { SetPropertyValue("prg_kod", ref fprg_kod, value); }
        }
        string fcompany_name;
        [Size(200)]
        public string company_name {
            get { return fcompany_name; }
            set { SetPropertyValue("company_name", ref fcompany_name, value); }
        }
        int fcompany_id;
        public int company_id {
            get { return fcompany_id; }
            set { SetPropertyValue("company_id", ref fcompany_id, value); }
        }
        bool fdo_skip;
        /// <summary>
        /// Chooses the misfire handling: when true, a run missed while the scheduler could not fire
        /// it is fired once the scheduler notices (for hourly schedules only with freq_interval of
        /// 5 or more); when false, it is dropped and the next regular time is awaited. The seconds,
        /// minutes and IF_LOCAL triggers ignore it.
        /// </summary>
        public bool do_skip {
            get { return fdo_skip; }
            set { SetPropertyValue("do_skip", ref fdo_skip, value); }
        }
        dbJOBSTATUS fstatus;
        [Association("dbSCHEDULESReferencesdbJOBSTATUS")]
        public dbJOBSTATUS status {
            get { return fstatus; }
            set { SetPropertyValue("status", ref fstatus, value); }
        }
        DateTime fdate_created;
        public DateTime date_created {
            get { return fdate_created; }
            set { SetPropertyValue("date_created", ref fdate_created, value); }
        }
        DateTime fdate_modified;
        public DateTime date_modified {
            get { return fdate_modified; }
            set { SetPropertyValue("date_modified", ref fdate_modified, value); }
        }
        Guid fguid_user;
        public Guid guid_user {
            get { return fguid_user; }
            set { SetPropertyValue("guid_user", ref fguid_user, value); }
        }
        string fuser_name;
        [Size(50)]
        public string user_name {
            get { return fuser_name; }
            set { SetPropertyValue("user_name", ref fuser_name, value); }
        }

        string frunning_host;
        public string running_host {
            get { return frunning_host; }
            set { SetPropertyValue("running_host", ref frunning_host, value); }
        }

        /// <summary>
        /// Both collections are the many side of one-to-many associations whose other ends are
        /// reference properties on dbJOBSTEPS and dbJOBHISTORY; XPO pairs the two ends by the
        /// association name.
        /// </summary>
        [Association("dbJOBSTEPSReferencesdbSCHEDULES")]
        public XPCollection<dbJOBSTEPS> dbJOBSTEPSCollection { get { return GetCollection<dbJOBSTEPS>("dbJOBSTEPSCollection"); } }
        
        [Association("dbJOBHISTORYReferencesdbSCHEDULES")]
        public XPCollection<dbJOBHISTORY> dbJOBHISTORYCollection { get { return GetCollection<dbJOBHISTORY>("dbJOBHISTORYCollection"); } }
        
        /// <summary>
        /// XPO uses this constructor to create or load the object within the given session.
        /// </summary>
        public dbSCHEDULES(Session session) : base(session) { }
        /// <summary>
        /// Runs only for objects created in code, not for ones loaded from the database; it sets no
        /// defaults, so every property of a new schedule starts at its type's default.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Builds a trigger for one immediate run of the job, independent of the stored timing
        /// settings, and leaves it in trigger. It uses the same key as obsluz's trigger (name from
        /// schedule_id, group from the job id), so within one scheduler only one of the two can be
        /// registered at a time.
        /// </summary>
        public void wykonajTeraz()
        {
            // Priority 9 ranks this below IF_LOCAL triggers and above every periodic one when
            // several are due together; NowWithExistingCount makes a delayed start fire as soon as
            // the scheduler can.
            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                .StartNow()
                .WithSimpleSchedule(s =>
                {
                    // A start now with no repeats gives a single run.
                    s.WithIntervalInMinutes(1)
                    .WithMisfireHandlingInstructionNowWithExistingCount()
                    .WithRepeatCount(0);
                })
                .ForJob(job_id.job_id.ToString())
                .WithPriority(9)
                .Build();

        }

        /// <summary>
        /// Rebuilds trigger from the stored settings and refreshes next_run; job_id and its
        /// category must be loaded, because every branch reads them. Apart from IF_LOCAL jobs, each
        /// branch builds the trigger, asks Quartz for its fire times in a window starting at
        /// active_start_date, and stores one of them as next_run. When several triggers are due at
        /// once Quartz fires the higher priority first, and the values here run from 6 for minutes
        /// to 10 for IF_LOCAL.
        /// </summary>
        public void obsluz()
        {
            // IF_LOCAL jobs ignore freq_type, do_skip and the end date: they repeat every
            // freq_interval minutes from active_start_date forever, and next_run is not recomputed
            // for them, although the end-date check at the bottom still applies.
            if (job_id.category_id.kategoria == Uslugi.JobTypes.IF_LOCAL)
            {
                trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                    .WithSimpleSchedule(s =>
                    {
                        s.WithIntervalInMinutes(freq_interval)
                        .WithMisfireHandlingInstructionNextWithRemainingCount()
                        .RepeatForever();
                    })
                    .StartAt(active_start_date)
                    .ForJob(job_id.job_id.ToString())
                    .WithPriority(10)
                    .Build();
            }
            else
            {
                // One-off schedule; with no repeats it yields a single fire time.
                if (freq_type == Uslugi.Czestotliwosci.Jednorazowo)
                {
                    // Without do_skip, NextWithRemainingCount moves a missed firing to the next
                    // scheduled time after now; with a repeat count of 0 no such time exists, so a
                    // missed one-off run does not fire.
                    if (!do_skip)
                    {
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSimpleSchedule(s =>
                            {
                                s.WithIntervalInMinutes(1)
                                .WithMisfireHandlingInstructionNextWithRemainingCount()
                                .WithRepeatCount(0);
                            })
                            .StartAt(active_start_date)
                            .ForJob(job_id.job_id.ToString())
                            .WithPriority(9)
                            .Build();
                    }
                    else
                    {
                        // With do_skip, NowWithExistingCount fires a missed one-off run as soon as
                        // the scheduler notices it.
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                             .WithSimpleSchedule(s =>
                             {
                                 s.WithIntervalInMinutes(1)
                                 .WithMisfireHandlingInstructionNowWithExistingCount()
                                 .WithRepeatCount(0);
                             })
                             .StartAt(active_start_date)
                             .ForJob(job_id.job_id.ToString())
                             .WithPriority(9)
                             .Build();
                    }

                    // ComputeFireTimes with a count of 1 returns at most the trigger's first fire
                    // time, which is active_start_date; next_run takes it even when it lies in the
                    // past, whereas the other branches keep only times after now.
                    foreach (var i in TriggerUtils.ComputeFireTimes(trigger as Quartz.Spi.IOperableTrigger, null, 1))
                    {

                        // Quartz returns UTC DateTimeOffset values, so each is converted back to
                        // local clock time before it is stored; every branch below does the same.
                        next_run = i.ToLocalTime().DateTime;

                    }
                }

                else if (freq_type == Uslugi.Czestotliwosci.Sekundy)
                {
                    // The never_ends and bounded variants differ only in EndAt(active_end_date);
                    // the same split repeats in the minute, hour, day and weekly branches.
                    if (never_ends)
                    {
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSimpleSchedule(s =>
                            {
                                s.WithIntervalInSeconds(freq_interval)
                                .WithMisfireHandlingInstructionNextWithRemainingCount()
                                .RepeatForever();
                            })
                            .StartAt(active_start_date)
                            .ForJob(job_id.job_id.ToString())
                            .WithPriority(8)
                            .Build();
                    }
                    else
                    {
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSimpleSchedule(s =>
                            {
                                s.WithIntervalInSeconds(freq_interval)
                                .WithMisfireHandlingInstructionNextWithRemainingCount()
                                .RepeatForever();
                            })
                            .StartAt(active_start_date)
                            .EndAt(active_end_date)
                            .ForJob(job_id.job_id.ToString())
                            .WithPriority(8)
                            .Build();
                    }

                    // The window ends 24*freq_interval minutes after now, or after the start when
                    // that lies in the future; in steps of freq_interval seconds that is 1,440
                    // intervals, e.g. freq_interval 30 gives a 720-minute window.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddMinutes(24 * freq_interval) : active_start_date.AddMinutes(24 * freq_interval)))
                    {
                        // Fire times come back in ascending order, so the first one later than now
                        // is the next run; if none falls inside the window, next_run keeps its old
                        // value.
                        if (i.ToLocalTime().DateTime > System.DateTime.Now)
                        {
                            next_run = i.ToLocalTime().DateTime;
                            break;
                        }
                    }
                }
                else if (freq_type == Uslugi.Czestotliwosci.Minuty)
                {
                    if (never_ends)
                    {
                        // Priority 6, the lowest used in this method, applies to both minute
                        // variants.
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSimpleSchedule(s =>
                            {
                                s.WithIntervalInMinutes(freq_interval)
                                .WithMisfireHandlingInstructionNextWithRemainingCount()
                                .RepeatForever();
                            })
                            .StartAt(active_start_date)
                            .ForJob(job_id.job_id.ToString())
                            .WithPriority(6)
                            .Build();
                    }
                    else
                    {
                        trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSimpleSchedule(s =>
                            {
                                s.WithIntervalInMinutes(freq_interval)
                                .WithMisfireHandlingInstructionNextWithRemainingCount()
                                .RepeatForever();
                            })
                            .StartAt(active_start_date)
                            .EndAt(active_end_date)
                            .ForJob(job_id.job_id.ToString())
                            .WithPriority(6)
                            .Build();
                    }

                    // Here 24*freq_interval minutes is 24 intervals: start 09:00, freq_interval
                    // 15, now 09:40 gives 09:00, 09:15, 09:30, 09:45 and so on up to 15:40, so
                    // next_run becomes 09:45.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddMinutes(24 * freq_interval) : active_start_date.AddMinutes(24 * freq_interval)))
                    {
                        if (i.ToLocalTime().DateTime > System.DateTime.Now)
                        {
                            next_run = i.ToLocalTime().DateTime;
                            break;
                        }
                    }
                }

                else if (freq_type == Uslugi.Czestotliwosci.Godziny)
                {
                    // NextWithRemainingCount, which drops missed runs, is used unless do_skip is
                    // set and the interval is at least 5 hours; so freq_interval 3 drops missed
                    // runs even with do_skip, while freq_interval 6 with do_skip fires a missed
                    // run at once.
                    if (!do_skip || freq_interval < 5)
                    {
                        if (never_ends)
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(freq_interval)
                                    .WithMisfireHandlingInstructionNextWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(active_start_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(7)
                                .Build();
                        }
                        else
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(freq_interval)
                                    .WithMisfireHandlingInstructionNextWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(active_start_date)
                                .EndAt(active_end_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(7)
                                .Build();
                        }
                    }
                    else
                    {
                        // Unlike the do_skip daily and weekly variants, these still start at
                        // active_start_date rather than at a stored next_run.
                        if (never_ends)
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(freq_interval)
                                    .WithMisfireHandlingInstructionNowWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(active_start_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(7)
                                .Build();
                        }
                        else
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                               .WithSimpleSchedule(s =>
                               {
                                   s.WithIntervalInHours(freq_interval)
                                   .WithMisfireHandlingInstructionNowWithRemainingCount()
                                   .RepeatForever();
                               })
                               .StartAt(active_start_date)
                               .EndAt(active_end_date)
                               .ForJob(job_id.job_id.ToString())
                               .WithPriority(7)
                               .Build();
                        }
                    }

                    // The window reaches one interval past now, which is long enough to hold the
                    // next fire time: start 08:00, freq_interval 3, now 12:30 gives 08:00, 11:00
                    // and 14:00 up to 15:30, so next_run is 14:00.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddHours(freq_interval) : active_start_date.AddHours(freq_interval)))
                    {
                        if (i.ToLocalTime().DateTime > System.DateTime.Now)
                        {
                            next_run = i.ToLocalTime().DateTime;
                            break;
                        }
                    }
                }
                else if (freq_type == Uslugi.Czestotliwosci.Dni)
                {
                    // A day is counted as 24 hours, so freq_interval 2 means 48-hour steps from
                    // the trigger's start.
                    if (!do_skip)
                    {
                        if (never_ends)
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(24 * freq_interval)
                                    .WithMisfireHandlingInstructionNextWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(active_start_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                        else
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(24 * freq_interval)
                                    .WithMisfireHandlingInstructionNextWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(active_start_date)
                                .EndAt(active_end_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                    }
                    else
                    {
                        if (never_ends)
                        {
                            // With do_skip the trigger starts at the stored next_run when one
                            // exists (its year is not 1), so a stored run that is already past
                            // when the trigger is scheduled counts as a misfire and
                            // NowWithRemainingCount fires it at once; without a stored value it
                            // starts at active_start_date.
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(24 * freq_interval)
                                    .WithMisfireHandlingInstructionNowWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(next_run.Year != 1 ? next_run : active_start_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                        else
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                                .WithSimpleSchedule(s =>
                                {
                                    s.WithIntervalInHours(24 * freq_interval)
                                    .WithMisfireHandlingInstructionNowWithRemainingCount()
                                    .RepeatForever();
                                })
                                .StartAt(next_run.Year != 1 ? next_run : active_start_date)
                                .EndAt(active_end_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                    }

                    // The window is one interval past now: start 1 January 06:00, freq_interval 2,
                    // now 4 January 10:00 gives 1, 3 and 5 January, so next_run is 5 January
                    // 06:00. It still begins at active_start_date even when the trigger starts at
                    // next_run.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddHours(24 * freq_interval) : active_start_date.AddHours(24 * freq_interval)))
                    {
                        if (i.ToLocalTime().DateTime > System.DateTime.Now)
                        {
                            next_run = i.ToLocalTime().DateTime;
                            break;
                        }
                    }
                }
                else if (freq_type == Uslugi.Czestotliwosci.Tygodnie)
                {
                    // Collects the chosen weekdays; with no flag set, the set stays empty and the
                    // cron builder receives an empty day array.
                    Quartz.Collection.HashSet<System.DayOfWeek> day_of_week = new Quartz.Collection.HashSet<System.DayOfWeek>();
                    if (mon)
                        day_of_week.Add(DayOfWeek.Monday);
                    if (tu)
                        day_of_week.Add(DayOfWeek.Tuesday);
                    if (wen)
                        day_of_week.Add(DayOfWeek.Wednesday);
                    if (th)
                        day_of_week.Add(DayOfWeek.Thursday);
                    if (fr)
                        day_of_week.Add(DayOfWeek.Friday);
                    if (sat)
                        day_of_week.Add(DayOfWeek.Saturday);
                    if (sun)
                        day_of_week.Add(DayOfWeek.Sunday);

                    if (!do_skip)
                    {
                        if (never_ends)
                        {
                            // The cron schedule fires at active_start_time's hour and minute on
                            // each chosen day, while active_start_date only sets the earliest
                            // start; DoNothing drops missed firings and waits for the next cron
                            // time.
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(active_start_time.Hour, active_start_time.Minute, day_of_week.ToArray())
                                    .WithMisfireHandlingInstructionDoNothing())
                                    .StartAt(active_start_date)
                                    .ForJob(job_id.job_id.ToString())
                                    .WithPriority(8)
                                    .Build();
                        }
                        else
                        {

                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(active_start_time.Hour, active_start_time.Minute, day_of_week.ToArray())
                                    .WithMisfireHandlingInstructionDoNothing())
                                    .StartAt(active_start_date)
                                    .EndAt(active_end_date)
                                    .ForJob(job_id.job_id.ToString())
                                    .WithPriority(8)
                                    .Build();
                        }


                    }
                    else
                    {
                        if (never_ends)
                        {
                            // FireAndProceed fires one missed run at once and then resumes the
                            // cron times; as in the daily branch, the start prefers a stored
                            // next_run.
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(active_start_time.Hour, active_start_time.Minute, day_of_week.ToArray())
                                .WithMisfireHandlingInstructionFireAndProceed())
                                .StartAt(next_run.Year != 1 ? next_run : active_start_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                        else
                        {
                            trigger = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                            .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(active_start_time.Hour, active_start_time.Minute, day_of_week.ToArray())
                                .WithMisfireHandlingInstructionFireAndProceed())
                                .StartAt(next_run.Year != 1 ? next_run : active_start_date)
                                .EndAt(active_end_date)
                                .ForJob(job_id.job_id.ToString())
                                .WithPriority(8)
                                .Build();
                        }
                    }

                    // Seven days past now cover every chosen weekday once, so the first fire time
                    // later than now in this window is the next run.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddDays(7) : active_start_date.AddDays(7)))
                    {
                        if (i.ToLocalTime().DateTime > System.DateTime.Now)
                        {
                            next_run = i.ToLocalTime().DateTime;
                            break;
                        }
                    }
                }
                else
                {

                    // Every freq_interval months from the start's month, at active_start_time, on
                    // month_day taken back to each month's length; e.g. 08:30:00, month_day 31,
                    // start in November, freq_interval 5 fires on 30 November, 30 April, 30 September,
                    // 28 February and so on. With do_skip a missed run is fired as soon as the
                    // scheduler notices it; without it missed runs are dropped and the next regular
                    // time is awaited.
                    var cron = new TriggerMiesieczny(month_day, active_start_time.TimeOfDay, freq_interval, do_skip);
                    // One builder is kept here and EndAt is added only when the schedule is
                    // bounded; the start prefers a stored next_run over active_start_date,
                    // whatever do_skip is.
                    var tb = TriggerBuilder.Create().WithIdentity(schedule_id.ToString().Trim(), job_id.job_id.ToString())
                       .WithSchedule(cron)
                       .StartAt(next_run.Year != 1 ? next_run : active_start_date)
                       .ForJob(job_id.job_id.ToString())
                       .WithPriority(8);

                    if (!never_ends)
                    {
                       tb= tb.EndAt(active_end_date);
                    }

                    trigger = tb.Build();

                    // The window runs freq_interval months past now, or past a future start, which
                    // is enough to hold one fire time after now.
                    foreach (var i in TriggerUtils.ComputeFireTimesBetween(trigger as Quartz.Spi.IOperableTrigger, null, active_start_date, active_start_date <= System.DateTime.Now ? System.DateTime.Now.AddMonths(freq_interval) : active_start_date.AddMonths(freq_interval)))
                    {
                        DateTime dateTime = i.ToLocalTime().DateTime;

                        // Each fire time is rebuilt with its day set to month_day capped at that
                        // month's length; for a time already on that day this changes nothing.
                        int day2 = RealDay(dateTime, month_day);

                        // The rebuilt value keeps hours, minutes and seconds but sets milliseconds
                        // to zero.
                        DateTime cronTime = new DateTime(dateTime.Year, dateTime.Month, day2, dateTime.Hour, dateTime.Minute, dateTime.Second);
                        if (cronTime > System.DateTime.Now)
                        {
                            next_run = cronTime;
                            break;
                        }
                    }
                }
            }
            /* KONIEC UŻYWANIA TRIGGERÓW */

            int RealDay(DateTime id, int requestedDay)
            {
                // Caps the requested day at the month's length: month_day 31 in February 2023
                // gives min(31, 28) = 28, in April min(31, 30) = 30, and month_day 15 stays 15. As
                // a local function it can be called by the loop above even though it is declared
                // afterwards.
                int daysInMonth = DateTime.DaysInMonth(id.Year, id.Month);
                return Math.Min(requestedDay, daysInMonth);
            }
            // Runs after every branch, IF_LOCAL included: for a bounded schedule a next_run after
            // active_end_date is replaced by prev_run, e.g. an end of 31 March and a computed next
            // run of 2 April leave next_run equal to the previous run.
            if (!never_ends)
            {
                if (next_run > active_end_date)
                {
                    next_run = prev_run;
                }
            }
        }

    }
}
