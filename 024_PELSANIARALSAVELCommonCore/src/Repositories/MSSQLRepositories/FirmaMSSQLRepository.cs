using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;
using PELSANIA.RALSAVEL.Common.Model;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories
{
    public partial class FirmaMSSQLRepository : IFirmaRepository
    {
    }
}
