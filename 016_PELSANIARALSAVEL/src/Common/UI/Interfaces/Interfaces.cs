using System;
using DevExpress.Data.Filtering;

namespace PELSANIA.RALSAVEL.Common.UI.Interfaces
{
    /// <summary>A control whose data RefreshTimerControl reloads when its countdown ends.</summary>
    public interface IGridRefreshControl
    {
        void GridRefresh();
    }

    /// <summary>A control that contributes one criterion to a FilterManager.</summary>
    public interface ICriteriaControl
    {
        event EventHandler UpdateCriteria;
        CriteriaOperator CurrentCriteria { get; }
    }
}
