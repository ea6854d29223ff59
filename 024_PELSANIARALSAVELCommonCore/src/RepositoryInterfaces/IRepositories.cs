using System.Collections.Generic;
using PELSANIA.RALSAVEL.Common.Model.BUF;

namespace PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces
{
    public interface IBufDokumentRepository
    {
        IEnumerable<BUF_DOKUMENT> Get();
        BUF_DOKUMENT GetById(int bufDokumentId);
        BUF_DOKUMENT Update(BUF_DOKUMENT bufDokument);
    }

    public interface IBufMapaRepository { }
    public interface IBufAdresRepository { }
    public interface IBufVatRepository { }
    public interface IBufZalacznikRepository { }
    public interface IBufZaliczkaRepository { }
    public interface IFirmaRepository { }
    public interface IAccountingOfficeDataRepository { }
}
