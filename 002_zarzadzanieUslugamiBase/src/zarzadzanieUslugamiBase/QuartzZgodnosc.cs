// The Quartz 2 collection types and the synchronous ScheduleJobs call the engine was written against, over Quartz 3 (NuGet).
using System.Collections.Generic;
using System.Linq;
using Quartz;

namespace Quartz.Collection
{
    public interface ISet<T> : System.Collections.Generic.ISet<T>, IReadOnlyCollection<T> { }

    public class HashSet<T> : System.Collections.Generic.HashSet<T>, ISet<T> { }
}

namespace zarzadzanieUslugamiBase
{
    internal static class QuartzZgodnosc
    {
        public static void ScheduleJobs(this IScheduler scheduler, Dictionary<IJobDetail, Quartz.Collection.ISet<ITrigger>> triggersAndJobs, bool replace)
        {
            scheduler.ScheduleJobs(triggersAndJobs.ToDictionary(p => p.Key, p => (IReadOnlyCollection<ITrigger>)p.Value), replace).GetAwaiter().GetResult();
        }
    }
}
