using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.UI.Interfaces;

namespace PELSANIA.RALSAVEL.Common.UI.Helpers
{
    /// <summary>
    /// Sets the collection's criteria to the base criterion AND the current criterion of every registered control,
    /// again whenever one of them raises UpdateCriteria.
    /// </summary>
    public class FilterManager
    {
        private readonly XPBaseCollection collection;
        private readonly CriteriaOperator baseCriteria;
        private readonly List<ICriteriaControl> controls = new List<ICriteriaControl>();

        public FilterManager(XPBaseCollection collection, CriteriaOperator baseCriteria)
        {
            this.collection = collection;
            this.baseCriteria = baseCriteria;
        }

        public void Register(ICriteriaControl control)
        {
            controls.Add(control);
            control.UpdateCriteria += (s, e) => UpdateCriteria();
        }

        public void UpdateCriteria()
        {
            var criteria = new List<CriteriaOperator> { baseCriteria };
            foreach (var control in controls) criteria.Add(control.CurrentCriteria);
            collection.Criteria = CriteriaOperator.And(criteria.ToArray());
        }
    }
}
