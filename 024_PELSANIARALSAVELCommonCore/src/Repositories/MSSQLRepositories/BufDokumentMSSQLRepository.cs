/*
 * Serves BUF_DOKUMENT records to callers of IBufDokumentRepository, passing its reads to
 * GetDokument.
 */
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic;
using PELSANIA.RALSAVEL.Common.Core.RepositoryInterfaces;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories
{
    public partial class BufDokumentMSSQLRepository : IBufDokumentRepository
    {
        public IEnumerable<BUF_DOKUMENT> Get()
        {
            // Get and GetById both use GetDokument: Get passes null, and GetById passes the id.
            return GetDokument(null);
        }

        public BUF_DOKUMENT GetById(int bufDokumentId)
        {
            // Returns the first record GetDokument yields, or the type's default value when it
            // yields none.
            return GetDokument(bufDokumentId).FirstOrDefault();
        }

        public BUF_DOKUMENT Update(BUF_DOKUMENT bufDokument)
        {
            string xml = SerializerHelper.SerializeToString(bufDokument,true,true);
            return null;
        }
    }
}
