/*
 * Maps a scheduled job row from WAPROERP_US_JOBS through column attributes, including its last and
 * next run times, owner, company, database GUID and enabled/running flags. Its only logic
 * estimates the wait until the next start.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace PELSANIA.RALSAVEL.Common.Model.WaproUpdate
{
    [Table("WAPROERP_US_JOBS")]
    public class Job
    {
        [Column("job_id")]
        public long Id { get; set; }

        [Column("job_name")]
        public string Name { get; set; }

        [Column("category_id")]
        public long CategoryId { get; set; }

        [Column("prev_run")]
        public DateTime PrevRun { get; set; }

        [Column("next_run")]
        public DateTime NextRun { get; set; }

        [Column("predefined")]
        public bool Predefined { get; set; }

        [Column("use_guid_user")]
        public bool UseGuidUser { get; set; }

        [Column("general")]
        public bool General { get; set; }

        [Column("database_guid")]
        public Guid DataBaseGuid { get; set; }

        [Column("guid_user")]
        public Guid UserGuid { get; set; }

        [Column("user_name")]
        public string UserName { get; set; }

        [Column("prg_kod")]
        public int ProductCodeId { get; set; }

        [Column("company_name")]
        public string CompanyName { get; set; }

        [Column("company_id")]
        public long CompanyId { get; set; }

        [Column("job_key")]
        public string JobKey { get; set; }

        [Column("enabled")]
        public bool Enabled { get; set; }

        [Column("running")]
        public bool Running { get; set; }

        /// <summary>
        /// Compares times of day only and ignores dates. If NextRun is later today (next 14:00, now
        /// 13:30), it returns the 30 minutes left. Otherwise it returns the gap between the prev
        /// and next times of day (prev 10:00, next 12:00, now 13:00 gives 2 hours), which is
        /// negative when PrevRun's time of day is later.
        /// </summary>
        public TimeSpan GetTimeToNextStart()
        {
            return NextRun.TimeOfDay > DateTime.Now.TimeOfDay ? NextRun.TimeOfDay - DateTime.Now.TimeOfDay : NextRun.TimeOfDay - PrevRun.TimeOfDay;
        }
    }
}
