/*
 * Lazily cuts a sequence into parts of partSize items, the last possibly shorter; five items with
 * size 2 give {1,2}, {3,4}, {5}.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class EnumerableExtension
    {
        public static IEnumerable<IEnumerable<TItem>> Split<TItem>(this IEnumerable<TItem> source, int partSize)
        {
            var target = source;
            while (target.Any())
            {
                yield return target.Take(partSize);
                target = target.Skip(partSize);
            }
        }
    }
}
