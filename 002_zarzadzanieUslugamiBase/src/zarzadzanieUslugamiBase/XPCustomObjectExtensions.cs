/*
 * Reloads an XPO object inside another unit of work by reading its key value and then fetching the
 * object with that key as type T.
 */
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase
{
    public static class XPCustomObjectExtensions
    {
        public static T GetObjectByKey<T>(this XPLiteObject obj, UnitOfWork newSession) where T : XPLiteObject
            => ((Session)newSession).GetObjectByKey<T>(((Session)newSession).GetKeyValue(obj));
    }
}
