/*
 * Wraps GridViewInfo without changes; GridViewRegistrationBase creates it for GridViewBase.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.GridView
{
    public class GridViewInfoBase : GridViewInfo
    {
        public GridViewInfoBase(DevExpress.XtraGrid.Views.Grid.GridView gridView) : base(gridView) { }
    }
}
