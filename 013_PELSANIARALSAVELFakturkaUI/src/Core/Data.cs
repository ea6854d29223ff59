/*
 * Gives the DataBase base class its connection string, read afresh on every access rather than
 * cached.
 */
using PELSANIA.RALSAVEL.Common.Core.XPODatabase.Base;

namespace PELSANIA.RALSAVEL.Fakturka.Core
{
    /// <summary>The Fakturka buffer database, connected from Fakturka's ApplicationParameters.</summary>
    public sealed class Data : DataBase<Data>
    {
        public override string ConnectionString
        {
            // The doubled name picks Fakturka's own parameter class, not the common one.
            get { return ApplicationParameters.ApplicationParameters.Instance.Connection.DbConnection.ConnectionString; }
        }
    }
}
