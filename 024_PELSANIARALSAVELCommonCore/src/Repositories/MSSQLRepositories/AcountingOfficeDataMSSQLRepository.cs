/*
 * An empty repository for IAccountingOfficeDataRepository that holds only a parameterless
 * constructor.
 */
using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories
{
    public class AcountingOfficeDataMSSQLRepository : IAccountingOfficeDataRepository
    {
        public AcountingOfficeDataMSSQLRepository() { }
    }
}
