/*
 * Passes a grid view straight to the base GridHandler; no input handling is changed.
 */
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.Utils;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.GridView
{
    public class GridViewHandlerBase : GridHandler
    {
        public GridViewHandlerBase(DevExpress.XtraGrid.Views.Grid.GridView gridView) : base(gridView) { }
    }
}
