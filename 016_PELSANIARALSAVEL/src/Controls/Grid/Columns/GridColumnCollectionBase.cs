/*
 * Column collection whose overridden factory makes every column created through it a
 * GridColumnBase, so the extra column options are available on each one.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Layout;

namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    public class GridColumnCollectionBase : GridColumnCollection
    {
        public GridColumnCollectionBase(DevExpress.XtraGrid.Views.Base.ColumnView view)
          : base(view) { }

        protected override GridColumn CreateColumn()
        {
            return new GridColumnBase();
        }
    }
}
