/*
 * Registers GridViewBase under the name GridViewEx and supplies its view info and handler types.
 * CreatePainter is not overridden, so painting comes from the base GridInfoRegistrator.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Handler;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.GridView
{
    public class GridViewRegistrationBase : GridInfoRegistrator
    {
        // The view's name is used during xml serialization
        public override string ViewName
        {
            get
            {
                return "GridViewEx";
            }
        }


        // Here we should identify our newly created view infrastructure.
        public override BaseView CreateView(GridControl grid)
        {
            return new GridViewBase(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The as cast yields null for a view that is not a GridViewBase, and that null is
            // passed to the base constructor; CreateHandler behaves the same way.
            return new GridViewInfoBase(view as GridViewBase);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new GridViewHandlerBase(view as GridViewBase);
        }
    }
}
