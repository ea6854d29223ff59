using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Core.XPODatabase;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Common.Core.Repositories.MSSQLRepositories
{
    public partial class BufDokumentMSSQLRepository
    {
        /// <summary>The buffered documents (all, or the one with the id) through the shared XPO database.</summary>
        private IEnumerable<BUF_DOKUMENT> GetDokument(int? id)
        {
            return new XPCollection<BUF_DOKUMENT>(Singleton<Data>.Instance.MainDB.GetNewUnitOfWork(),
                id == null ? null : CriteriaOperator.Parse("ID_BUF_DOKUMENT=?", id.Value));
        }
    }
}
