using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;
using PELSANIA.RALSAVEL.Common.Model.BUF;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSAccessRepositories
{
    public partial class BufVatMSAccessRepository : IBufVatRepository
    {
    }
}
