/*
 * Concrete singleton database that reads its connection string from ApplicationParameters during
 * construction, so those parameters must be set before first use.
 */
using PELSANIA.RALSAVEL.Common.Core.XPODatabase.Base;

namespace PELSANIA.RALSAVEL.Common.Core.XPODatabase
{
    public sealed class Data : DataBase<Data>
    {
        public override string ConnectionString
        {
            get { return PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.ApplicationParameters.Instance.Connection.DbConnection.ConnectionString; }
        }
    }
}
