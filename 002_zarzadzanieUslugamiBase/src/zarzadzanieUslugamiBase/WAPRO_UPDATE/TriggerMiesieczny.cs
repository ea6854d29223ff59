using System;
using Quartz;
using Quartz.Impl.Triggers;
using Quartz.Spi;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    /// <summary>
    /// The monthly schedule of dbSCHEDULES: every RepeatInterval months, counted from the month of
    /// the start time, on day DzienMiesiaca at GodzinaDnia, the day taken back to the last day of
    /// a shorter month. A cron month step restarts each January, and Quartz's calendar interval
    /// keeps the day that a short month cut, so neither gives this.
    /// </summary>
    [Serializable]
    public class TriggerMiesieczny : CalendarIntervalTriggerImpl, IScheduleBuilder
    {
        public int DzienMiesiaca { get; set; }
        public TimeSpan GodzinaDnia { get; set; }

        /// <summary>The trigger is its own schedule, for TriggerBuilder.WithSchedule.</summary>
        public TriggerMiesieczny(int dzienMiesiaca, TimeSpan godzinaDnia, int coIleMiesiecy, bool wykonajPominiete)
        {
            DzienMiesiaca = dzienMiesiaca;
            GodzinaDnia = godzinaDnia;
            RepeatIntervalUnit = IntervalUnit.Month;
            RepeatInterval = coIleMiesiecy;
            // A missed run fires at once with wykonajPominiete; otherwise the next regular time is awaited.
            MisfireInstruction = wykonajPominiete ? Quartz.MisfireInstruction.CalendarIntervalTrigger.FireOnceNow : Quartz.MisfireInstruction.CalendarIntervalTrigger.DoNothing;
        }

        public IMutableTrigger Build() => this;

        public override DateTimeOffset? ComputeFirstFireTimeUtc(ICalendar calendar)
        {
            SetNextFireTimeUtc(GetFireTimeAfter(StartTimeUtc.AddTicks(-1)));
            return GetNextFireTimeUtc();
        }

        public override DateTimeOffset? GetFireTimeAfter(DateTimeOffset? afterTime)
        {
            DateTime start = StartTimeUtc.LocalDateTime;
            DateTime after = (afterTime ?? DateTimeOffset.UtcNow).LocalDateTime;
            for (DateTime miesiac = new DateTime(start.Year, start.Month, 1); ; miesiac = miesiac.AddMonths(RepeatInterval))
            {
                DateTime termin = miesiac.AddDays(Math.Min(DzienMiesiaca, DateTime.DaysInMonth(miesiac.Year, miesiac.Month)) - 1) + GodzinaDnia;
                if (EndTimeUtc.HasValue && termin > EndTimeUtc.Value.LocalDateTime)
                    return null;
                if (termin >= start && termin > after)
                    return new DateTimeOffset(termin);
            }
        }
    }
}
