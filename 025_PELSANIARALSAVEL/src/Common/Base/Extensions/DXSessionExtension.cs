/*
 * Loads persistent objects of a given class from the rows of a select result, reading the first
 * column of each row as the integer key.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class DXSessionExtension
    {
        public static IEnumerable<TObj> GetObjectsByKey<TObj>(this Session session, SelectStatementResultRow[] idCollection) where TObj : class
        {
            var idList = new List<int>(idCollection
                .Select(r => (object[])r.Values)
                .Select(v => Convert.ToInt32(v[0])));

            var info = session.GetClassInfo<TObj>();

            var queryResult = session.GetObjectsByKey(new[] { new ObjectsByKeyQuery(info, idList) }, true);

            // The result holds one collection per query; OfType keeps only the TObj instances from
            // the single query.
            return queryResult[0].OfType<TObj>();
        }
    }
}
