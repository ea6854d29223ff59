/*
 * Adds a serializable, designer-visible FillEmptySpace switch to a banded grid column, meant to be
 * held by at most one column per view. Turning it on nudges the width by one and clears the flag
 * on the first other column found holding it; that column's own setter then runs and best-fits it.
 * Turning it off best-fits this column to its content. While the column is loading or has no view,
 * only the flag is stored.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using System.Security.Permissions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.TextEditController;
using PELSANIA.RALSAVEL.Controls.Grid.Columns;

namespace PELSANIA.RALSAVEL.Controls.Grid.Columns
{
    [Designer(typeof(GridColumnBaseDesigner))]
    [PropertyTab(typeof(PELSANIA.RALSAVEL.Controls.Grid.Columns.RalsavelPropertyTab), PropertyTabScope.Component)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class BandedGridColumnBase : DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn
    {
        private bool fillEmptySpace = false;
        public BandedGridColumnBase() : base() { }

        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory, DisplayName("Wypełnij pustą przestrzeń"), Description("TODO: do prawidłowego działania opcji wymagane jest przestawienie opcji ColumnAutoWidth na False oraz ustawienie MaxWidth")]
        public bool FillEmptySpace
        {
            get { return fillEmptySpace; }
            set
            {
                SetFillEmptySpace(value);
            }
        }

        protected virtual void SetFillEmptySpace(bool value)
        {
            fillEmptySpace = value;
            if (IsLoading || View == null)
                return;
            if (fillEmptySpace)
            {
                // We need to repaint column headers
                Width = Width + 1;
                for (int i = 0; i < View.Columns.Count; i++)
                {
                    // Every column in the view must be a BandedGridColumnBase, or this cast
                    // throws. The break stops after the first other holder, whose setter re-enters
                    // this method with false.
                    if (View.Columns[i] != this && ((BandedGridColumnBase)View.Columns[i]).FillEmptySpace)
                    {
                        ((BandedGridColumnBase)View.Columns[i]).FillEmptySpace = false;
                        break;
                    }
                }
            }
            else
            {
                BestFit();
            }
        }
    }
}
