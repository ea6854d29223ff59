using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;
using PELSANIA.RALSAVEL.Common.Model.BUF;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories
{
    public partial class BufMapaMSSQLRepository : IBufMapaRepository
    {
    }
}
