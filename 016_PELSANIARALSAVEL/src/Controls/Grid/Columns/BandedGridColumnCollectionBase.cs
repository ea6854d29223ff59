using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;

namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    /// <summary>
    /// Column collection for BandedGridViewBase. Columns created here, including those added in the
    /// designer, are BandedGridColumnBase, as the view's width code requires.
    /// </summary>
    public class BandedGridColumnCollectionBase : DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumnCollection
    {
            public BandedGridColumnCollectionBase(DevExpress.XtraGrid.Views.Base.ColumnView view) : base(view) { }

            // This function creates a new instance of our column for Designer
            protected override DevExpress.XtraGrid.Columns.GridColumn CreateColumn()
            {
                return new BandedGridColumnBase();
            }
    }
}
