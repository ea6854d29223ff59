/*
 * Defines a plain grid view that stretches one flagged column across the column panel, restyles
 * the built-in checkbox selector column header, and recolors the focused row and hyperlink cells
 * in checkbox multi-select mode. Both constructors attach the same three event handlers, which
 * read designer properties on this view and colors from the hosting GridControlBase. LayoutChanged
 * reruns the width recalculation after layout whenever auto column width is off, guarded against
 * re-entry. The edit form controller is replaced with CusttomEditFormController, which receives
 * the view's DPI scale helper.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.EditForm.Helpers;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Controls.Grid.Columns;
using PELSANIA.RALSAVEL.Controls.Grid;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.GridView
{
    [Designer(typeof(GridColumnBaseDesigner))]
    [PropertyTab(typeof(PELSANIA.RALSAVEL.Controls.Grid.Columns.RalsavelPropertyTab), PropertyTabScope.Component)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class GridViewBase : DevExpress.XtraGrid.Views.Grid.GridView
    {
        // This variable is used to skip column resizing process if it already started
        private bool needColumnRecalc = false;

        /// <summary>
        /// Kept equal to GridViewRegistrationBase.ViewName.
        /// </summary>
        protected override string ViewName
        {
            // This name is used by the ViewInfoXmlSerializer
            get { return "GridViewEx"; }
        }
        /// <summary>
        /// When null or empty, the header draw handler returns early and none of the check column
        /// settings are applied.
        /// </summary>
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("Check column header caption"), Description("")]
        public string CheckColumnHeaderCaption
        {
            get; set;
        }

        /// <summary>
        /// Null leaves the selector column width alone; otherwise the value is written to the
        /// column on every header paint.
        /// </summary>
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("Check column width"), Description("")]
        public int? CheckColumnWidth
        {
            get; set;
        }

        WordWrap checkColumnTextOptionsWordWrap = WordWrap.NoWrap;
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("TextOptions - WordWrap"), Description("Set column AppearanceHeader - TextOptions - WordWrap")]
        public WordWrap CheckColumnTextOptionsWordWrap
        {
            get { return checkColumnTextOptionsWordWrap; }
            set { checkColumnTextOptionsWordWrap = value; ;}
        }
        
        HorzAlignment checkColumnTextOptionsHAlignment = HorzAlignment.Center;
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("TextOptions - HAlignment"), Description("Set column AppearanceHeader - TextOptions - HAlignment")]
        public HorzAlignment CheckColumnTextOptionsHAlignment
        {
            get { return checkColumnTextOptionsHAlignment; }
            set { checkColumnTextOptionsHAlignment = value; ;}
        }

        /// <summary>
        /// Designer constructor; the grid constructor below must subscribe the same handlers so
        /// both creation paths behave alike.
        /// </summary>
        public GridViewBase()
        {
            CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(GridViewBase_CustomDrawColumnHeader);
            RowStyle += new RowStyleEventHandler(GridViewBase_RowStyle);
            RowCellStyle += new RowCellStyleEventHandler(GridViewBase_RowCellStyle);
        }

        public GridViewBase(DevExpress.XtraGrid.GridControl grid)
            : base(grid)
        {
            CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(GridViewBase_CustomDrawColumnHeader);
            RowStyle += new RowStyleEventHandler(GridViewBase_RowStyle);
            RowCellStyle += new RowCellStyleEventHandler(GridViewBase_RowCellStyle);
        }

        protected override GridColumnCollection CreateColumnCollection()
        {
            // Create the GridColumnCollectionBase class's instance which creates our own columns.
            return new GridColumnCollectionBase(this);
        }
        public override void LayoutChanged()
        {
            // Allow our View to reposition columns when it needs to update its appearance.
            base.LayoutChanged();
            // Assigning Width in RecalculateColumnWidths can bring control back here; the flag
            // reduces that nested call to the base layout only.
            if (needColumnRecalc) return;
            needColumnRecalc = true;
            // Filling is skipped when ColumnAutoWidth is on, because the grid then distributes
            // widths on its own.
            if (!OptionsView.ColumnAutoWidth) RecalculateColumnWidths();
            needColumnRecalc = false;
        }


        protected virtual void RecalculateColumnWidths()
        {
            // Collects the total width of visible unflagged columns and the last visible column
            // whose FillEmptySpace is true. Every column must be a GridColumnBase, or the cast
            // throws.
            GridColumnBase columnToResize = null;
            int columnsWidth = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!Columns[i].Visible)
                    continue;
                if (((GridColumnBase)Columns[i]).FillEmptySpace) columnToResize = (GridColumnBase)Columns[i];
                else columnsWidth += Columns[i].Width;
            }
            // No change while ColumnPanelWidth is zero. Example: panel 800, other visible columns
            // 300 and 250, so the fill column is set to 250.
            if (columnToResize != null && ViewInfo.ViewRects.ColumnPanelWidth > 0)
            {
                columnToResize.Width = ViewInfo.ViewRects.ColumnPanelWidth - columnsWidth;
            }
        }

        /// <summary>
        /// Create this class so we can override the Form.KeyDown event later below.
        /// </summary>
        protected override EditFormController CreateEditFormController()
        {
            // ScaleDPI is handed over so the controller can scale button spacing and panel height
            // to the current DPI.
            return new CusttomEditFormController(this, this.ScaleDPI);
        }

        private void GridViewBase_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != null)
            {
                // This is the field name of the selector column the grid adds for checkbox row
                // selection.
                if (e.Column.FieldName == "DX$CheckboxSelectorColumn")
                {
                    if (String.IsNullOrEmpty(this.CheckColumnHeaderCaption))
                        return;
                    // Reapplied on every header paint; e.Info.Caption is set as well so the header
                    // being drawn shows the new text rather than the old one.
                    e.Column.AppearanceHeader.TextOptions.WordWrap = this.CheckColumnTextOptionsWordWrap;
                    e.Column.AppearanceHeader.TextOptions.HAlignment = this.CheckColumnTextOptionsHAlignment;
                    e.Column.AppearanceHeader.Options.UseTextOptions = true;
                    e.Column.Caption = this.CheckColumnHeaderCaption;
                    e.Info.Caption = this.CheckColumnHeaderCaption;
                    if (CheckColumnWidth.HasValue)
                        e.Column.Width = CheckColumnWidth.Value;
                }
            }
        }

        /// <summary>
        /// Acts only in checkbox multi-select mode with FocusedGridRowColor set. The focused row
        /// gets that back color and white text, and HighPriority lets them win over the grid's own
        /// focus and selection styling. The host control must be a GridControlBase.
        /// </summary>
        private void GridViewBase_RowStyle(object sender, RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            GridControlBase grid = (GridControlBase)view.GridControl;
            if (grid.FocusedGridRowColor == null)
                return;
            if (view.OptionsSelection.MultiSelect && view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
            {
                if (e.RowHandle == view.FocusedRowHandle)
                {
                    e.Appearance.BackColor = grid.FocusedGridRowColor.Value;
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                }
            }
        }
        /// <summary>
        /// Touches only hyperlink-editor columns in checkbox multi-select mode with
        /// HyperLinkTextColor set. While the grid is focused, the focused row and selected rows get
        /// white text; when it is not, only the focused row does, and selected rows fall back to
        /// the link color.
        /// </summary>
        private void GridViewBase_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            GridControlBase grid = (GridControlBase)view.GridControl;
            if (grid.HyperLinkTextColor == null)
                return;
            if (view.OptionsSelection.MultiSelect && view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
            {
                if (grid.Focused)
                {
                    if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)
                    {
                        if (e.RowHandle == view.FocusedRowHandle)
                            e.Appearance.ForeColor = Color.White;
                        else if (view.IsRowSelected(e.RowHandle))
                            e.Appearance.ForeColor = Color.White;
                        else e.Appearance.ForeColor = grid.HyperLinkTextColor.Value;
                    }
                }
                else
                {
                    if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)
                    {
                        if (e.RowHandle == view.FocusedRowHandle)
                            e.Appearance.ForeColor = Color.White;
                        else e.Appearance.ForeColor = grid.HyperLinkTextColor.Value;
                    }
                }
            }
        }
    }
}
