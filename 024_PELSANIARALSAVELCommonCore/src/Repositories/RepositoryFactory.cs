/*
 * Creates the buffer repositories behind their interfaces, so callers get an IBuf...Repository
 * without naming a concrete type. Each method reads the product code from the
 * ApplicationParameters singleton and returns a new MSSQL repository instance. Nothing is cached,
 * so every call yields a separate object.
 */
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext;
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.Base;
using PELSANIA.RALSAVEL.Common.Core.Repositories.MSAccessRepositories;
using PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories;
using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories
{
    public static class RepositoryFactory
    {
        public static IBufDokumentRepository CreateBufDokumentRepository()
        {
            IBufDokumentRepository bufDokumentRepository;
            // Reads ApplicationParameters.Instance, so the application parameters must be
            // available before any factory method is called.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufDokumentRepository = new BufDokumentMSSQLRepository();
            else bufDokumentRepository = new BufDokumentMSSQLRepository();
            return bufDokumentRepository;
        }
        public static IBufMapaRepository CreateBufMapaRepository()
        {
            IBufMapaRepository bufMapaRepository;
            // Same pattern as the method above; returns a new BufMapaMSSQLRepository as an
            // IBufMapaRepository.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufMapaRepository = new BufMapaMSSQLRepository();
            else bufMapaRepository = new BufMapaMSSQLRepository();
            return bufMapaRepository;
        }
        public static IBufAdresRepository CreateBufAdresRepository()
        {
            IBufAdresRepository bufAdresRepository;
            // Same pattern; returns a new BufAdresMSSQLRepository as an IBufAdresRepository.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufAdresRepository = new BufAdresMSSQLRepository();
            else bufAdresRepository = new BufAdresMSSQLRepository();
            return bufAdresRepository;
        }
        public static IBufVatRepository CreateBufVatRepository()
        {
            IBufVatRepository bufVatRepository;
            // Same pattern; returns a new BufVatMSSQLRepository as an IBufVatRepository.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufVatRepository = new BufVatMSSQLRepository();
            else bufVatRepository = new BufVatMSSQLRepository();
            return bufVatRepository;
        }
        public static IBufZalacznikRepository CreateBufZalacznikRepository()
        {
            IBufZalacznikRepository bufZalacznikRepository;
            // Same pattern; returns a new BufZalacznikMSSQLRepository as an
            // IBufZalacznikRepository.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufZalacznikRepository = new BufZalacznikMSSQLRepository();
            else bufZalacznikRepository = new BufZalacznikMSSQLRepository();
            return bufZalacznikRepository;
        }
        public static IBufZaliczkaRepository CreateBufZaliczkaRepository()
        {
            IBufZaliczkaRepository bufZaliczkaRepository;
            // Same pattern; returns a new BufZaliczkaMSSQLRepository. These methods differ only in
            // the interface and the class they create.
            if(ApplicationParameters.Instance.ProductCodeId==ProductCodeId.APP_CDN)
                bufZaliczkaRepository = new BufZaliczkaMSSQLRepository();
            else bufZaliczkaRepository = new BufZaliczkaMSSQLRepository();
            return bufZaliczkaRepository;
        }
    }
}
