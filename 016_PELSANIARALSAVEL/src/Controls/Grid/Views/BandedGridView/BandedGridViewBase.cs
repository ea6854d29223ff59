/*
 * Defines a banded grid view that stretches one flagged column across the column panel, restyles
 * the built-in checkbox selector column and its band, and recolors the focused row and hyperlink
 * cells in checkbox multi-select mode. Both constructors attach the same four event handlers,
 * which read designer properties on this view and colors from the hosting GridControlBase.
 * LayoutChanged reruns the width recalculation after each layout pass unless auto column width is
 * on. The registrator at the end creates the view, its handler, view info and painter under the
 * name BandedGridViewEx, kept equal to the view's own ViewName.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.EditForm.Helpers;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Controls.Grid.Columns;

namespace PELSANIA.RALSAVEL.Controls.Grid.Views.BandedGridView

{
    public class BandedGridViewBase : DevExpress.XtraGrid.Views.BandedGrid.BandedGridView
    {
        // This variable is used to skip column widths resizing process if it already started
        private bool needColumnRecalc = false;

        /// <summary>
        /// Null or empty leaves the selector header untouched, because the header draw handler
        /// returns before applying any check column setting.
        /// </summary>
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("Check column header caption"), Description("")]
        public string CheckColumnHeaderCaption
        {
            get; set;
        }

        /// <summary>
        /// Null keeps the selector column's current width; a value is written to the column each
        /// time its header is drawn.
        /// </summary>
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        [Browsable(true), RalsavelCategory("RALSAVEL - check column configuration"), DisplayName("Check column width"), Description("")]
        public int? CheckColumnWidth
        {
            get; set;
        }

        /// <summary>
        /// The default NoWrap takes effect only once a check column caption is set.
        /// </summary>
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
        /// Designer constructor; the grid constructor below subscribes the same handlers, so both
        /// must change together.
        /// </summary>
        public BandedGridViewBase()
        {
            CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(this.BandedGridViewBase_CustomDrawColumnHeader);           
            CustomDrawBandHeader += new DevExpress.XtraGrid.Views.BandedGrid.BandHeaderCustomDrawEventHandler(BandedGridViewBase_CustomDrawBandHeader);
            RowStyle += new RowStyleEventHandler(BandedGridViewBase_RowStyle);
            RowCellStyle += new RowCellStyleEventHandler(BandedGridViewBase_RowCellStyle);
        }

        public BandedGridViewBase(DevExpress.XtraGrid.GridControl ownerGrid) : base(ownerGrid)
        {
            CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(this.BandedGridViewBase_CustomDrawColumnHeader);
            CustomDrawBandHeader += new DevExpress.XtraGrid.Views.BandedGrid.BandHeaderCustomDrawEventHandler(BandedGridViewBase_CustomDrawBandHeader);
            RowStyle += new RowStyleEventHandler(BandedGridViewBase_RowStyle);
            RowCellStyle += new RowCellStyleEventHandler(BandedGridViewBase_RowCellStyle);
        }

        // This name is used by the ViewInfoXmlSerializer
        protected override string ViewName
        {
            // Kept equal to BandedGridViewInfoRegistratorBase.ViewName.
            get { return "BandedGridViewEx"; }
        }

        // We need to override function CreateColumnCollection
        protected override GridColumnCollection CreateColumnCollection()
        {
            // RecalculateColumnWidths casts each column to BandedGridColumnBase, so the collection
            // has to create that type.
            return new BandedGridColumnCollectionBase(this);
        }

        public override void LayoutChanged()
        {
            base.LayoutChanged();
            // Setting a column's Width inside RecalculateColumnWidths can call back into
            // LayoutChanged; the flag makes that nested call stop after the base layout work
            // instead of recursing.
            if (needColumnRecalc) return;
            needColumnRecalc = true;
            // With ColumnAutoWidth on, the grid sizes columns itself, so the fill column is left
            // alone.
            if (!OptionsView.ColumnAutoWidth) RecalculateColumnWidths();
            needColumnRecalc = false;
        }

        protected virtual void RecalculateColumnWidths()
        {
            // Sums the widths of visible columns not flagged FillEmptySpace and keeps the flagged
            // one; if several visible columns are flagged, the last in collection order wins, and
            // hidden columns count toward neither.
            BandedGridColumnBase columnToResize = null;
            int columnsWidth = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!Columns[i].Visible)
                    continue;
                if (((BandedGridColumnBase)Columns[i]).FillEmptySpace) columnToResize = (BandedGridColumnBase)Columns[i];
                else columnsWidth += Columns[i].Width;
            }
            // Nothing changes while ColumnPanelWidth is zero. Example: panel 600, other visible
            // widths 150 and 200, so the fill column gets 600 - 350 = 250.
            if (columnToResize != null && ViewInfo.ViewRects.ColumnPanelWidth > 0)
            {
                columnToResize.Width = ViewInfo.ViewRects.ColumnPanelWidth - columnsWidth;
            }
        }

        /// <summary>
        /// Acts only when the host grid has FocusedGridRowColor set and the view is in checkbox
        /// multi-select mode; the host must be a GridControlBase or the cast throws.
        /// </summary>
        private void BandedGridViewBase_RowStyle(object sender, RowStyleEventArgs e)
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
                    // HighPriority lets this back color and white text win over the grid's own
                    // focused and selected row styling.
                    e.HighPriority = true;
                }
            }
        }

        /// <summary>
        /// Recolors text in hyperlink-editor columns only, and only in checkbox multi-select mode
        /// with HyperLinkTextColor set. White goes to the focused row always and to selected rows
        /// only while the grid has focus; every other row gets the configured link color.
        /// </summary>
        private void BandedGridViewBase_RowCellStyle(object sender, RowCellStyleEventArgs e)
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

        private void BandedGridViewBase_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != null)
            {
                // This is the field name of the selector column the grid adds for checkbox row
                // selection.
                if (e.Column.FieldName == "DX$CheckboxSelectorColumn")
                {
                    if (String.IsNullOrEmpty(this.CheckColumnHeaderCaption))
                        return;
                    // Runs on every header paint, so these settings are reapplied each time;
                    // e.Info.Caption is set too because the header being drawn already holds the
                    // old text.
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
        /// Blanks the caption of any band holding the selector column, either the built-in one or
        /// the column bound to OptionsSelection.CheckBoxSelectorField. Default drawing still runs
        /// with empty text, and the customization caption is replaced with a fixed string.
        /// </summary>
        private void BandedGridViewBase_CustomDrawBandHeader(object sender, DevExpress.XtraGrid.Views.BandedGrid.BandHeaderCustomDrawEventArgs e)
        {
            if (e.Band != null && (e.Band.Columns["DX$CheckboxSelectorColumn"] != null || e.Band.Columns[OptionsSelection.CheckBoxSelectorField] != null))
            {
                e.Band.AppearanceHeader.Options.UseTextOptions = true;
                e.Band.CustomizationCaption = "INVISIBLE";
                e.Band.Caption = "";
                e.Info.Caption = "";
            }     
    }
}

    // This class creates the infrastructure of this view
    public class BandedGridViewHandlerBase : DevExpress.XtraGrid.Views.BandedGrid.Handler.BandedGridHandler
    {
        /// <summary>
        /// Adds nothing to the base banded handler; created by CreateHandler below.
        /// </summary>
        public BandedGridViewHandlerBase(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView) : base(gridView) { }
    }

    // This class creates the infrastructure of this view
    public class BandedGridViewInfoBase : DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridViewInfo
    {
        public BandedGridViewInfoBase(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView) : base(gridView) { }
    }

    // This class identifies the infrastructure of this View 
    public class BandedGridViewInfoRegistratorBase : DevExpress.XtraGrid.Registrator.BandedGridInfoRegistrator
    {
        // The view's name is used during xml serialization
        public override string ViewName
        {
            get
            {
                // Kept equal to BandedGridViewBase.ViewName.
                return "BandedGridViewEx";
            }
        }

        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            // Views created here go through the grid constructor, so they get the same event
            // handlers.
            return new BandedGridViewBase(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The as casts yield null for a view that is not a BandedGridViewBase, and that null
            // reaches the base constructor; the handler and painter below behave the same.
            return new BandedGridViewInfoBase(view as BandedGridViewBase);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new BandedGridViewHandlerBase(view as BandedGridViewBase);
        }

        public override BaseViewPainter CreatePainter(BaseView view)
        {
            return new BandedGridViewPainterBase(view as BandedGridViewBase);
        }
    }

    /// <summary>
    /// All drawing comes from the base banded painter; customization happens through the view's
    /// draw events.
    /// </summary>
    public class BandedGridViewPainterBase : DevExpress.XtraGrid.Views.BandedGrid.Drawing.BandedGridPainter
    {
        public BandedGridViewPainterBase(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view)
            : base(view)
        {
        }      
    }
}
