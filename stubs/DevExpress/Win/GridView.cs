// Stand-in for DevExpress XtraGrid grid and banded views (not the vendor's code): painting, mouse and keys, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Imitates the XtraGrid table and banded views. ColumnLayout turns the visible columns into x
    /// ranges, shifted by the horizontal scroll offset that LayoutChanged keeps within range, and
    /// both Draw and CalcHitInfo read those ranges, so painting and hit testing line up. Mouse and
    /// key handlers use the hit info to move the focused row, change the selection, sort by a
    /// header or open menus and editors. EditFormController builds a modal dialog from the visible
    /// columns and writes changed values back through SetRowCellValue before raising RowUpdated.
    /// BandedGridView overrides HeaderTop, OrderedColumns and DrawBands, so a band header row sits
    /// above the column headers.
    /// </summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridBestFitMode { Default, Fast, Full }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter, Footer }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace }

    public class RowStyleEventArgs : RowEventArgs { public RowStyleEventArgs(int rowHandle, AppearanceObject a) : base(rowHandle) { Appearance = a; } public AppearanceObject Appearance { get; } public bool HighPriority { get; set; } }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowCellStyleEventArgs : RowEventArgs { public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject a) : base(rowHandle) { Column = column; Appearance = a; } public GridColumn Column { get; } public AppearanceObject Appearance { get; } }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class HeaderObjectInfoArgs { public string Caption { get; set; } public Rectangle Bounds { get; set; } }
    public class CustomDrawEventArgs : EventArgs { public CustomDrawEventArgs(Graphics g, Rectangle b, AppearanceObject a) { Graphics = g; Bounds = b; Appearance = a; } public Graphics Graphics { get; } public Rectangle Bounds { get; } public AppearanceObject Appearance { get; } public bool Handled { get; set; } }
    public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs { public ColumnHeaderCustomDrawEventArgs(Graphics g, GridColumn c, HeaderObjectInfoArgs info, AppearanceObject a) : base(g, info.Bounds, a) { Column = c; Info = info; } public GridColumn Column { get; } public HeaderObjectInfoArgs Info { get; } }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs { public RowCellCustomDrawEventArgs(Graphics g, Rectangle b, AppearanceObject a, int rowHandle, GridColumn c, object v, string text) : base(g, b, a) { RowHandle = rowHandle; Column = c; CellValue = v; DisplayText = text; } public int RowHandle { get; } public GridColumn Column { get; } public object CellValue { get; } public string DisplayText { get; set; } }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs { public PopupMenuShowingEventArgs(GridMenuType t, DXPopupMenu m, Point p, int rowHandle) { MenuType = t; Menu = m; Point = p; HitRowHandle = rowHandle; } public GridMenuType MenuType { get; } public DXPopupMenu Menu { get; } public Point Point { get; } public int HitRowHandle { get; } public bool Allow { get; set; } = true; }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class RowCellClickEventArgs : EventArgs { public RowCellClickEventArgs(MouseEventArgs m, int rowHandle, GridColumn c, object v) { Button = m.Button; Clicks = m.Clicks; Location = m.Location; RowHandle = rowHandle; Column = c; CellValue = v; } public MouseButtons Button { get; } public int Clicks { get; } public Point Location { get; } public int RowHandle { get; } public GridColumn Column { get; } public object CellValue { get; } public bool Handled { get; set; } }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class GridViewAppearances : ViewAppearances
    {
        public AppearanceObject Row => Get("Row"); public AppearanceObject HeaderPanel => Get("HeaderPanel"); public AppearanceObject GroupRow => Get("GroupRow");
        public AppearanceObject FocusedRow => Get("FocusedRow"); public AppearanceObject SelectedRow => Get("SelectedRow"); public AppearanceObject FocusedCell => Get("FocusedCell");
        public AppearanceObject EvenRow => Get("EvenRow"); public AppearanceObject OddRow => Get("OddRow"); public AppearanceObject Empty => Get("Empty"); public AppearanceObject BandPanel => Get("BandPanel");
        public AppearanceObject HideSelectionRow => Get("HideSelectionRow");
    }
    /// <summary>
    /// ShowGroupPanel, ShowFooter and ShowAutoFilterRow are only stored here, and nothing in this
    /// stub draws a group panel, footer or auto-filter row. DevExpress shows each of them when it
    /// is set, and the group panel is on by default.
    /// </summary>
    public class GridOptionsView { public bool ColumnAutoWidth { get; set; } = true; public bool RowAutoHeight { get; set; } public bool ShowGroupPanel { get; set; } = true; public bool ShowIndicator { get; set; } = true; public bool ShowAutoFilterRow { get; set; } public bool ShowColumnHeaders { get; set; } = true; public bool ShowBands { get; set; } = true; public bool ShowFooter { get; set; } public GroupFooterShowMode GroupFooterShowMode { get; set; } public ShowButtonModeEnum ShowButtonMode { get; set; } public ShowFilterPanelMode ShowFilterPanelMode { get; set; } public int BestFitMaxRowCount { get; set; } = -1; public GridBestFitMode BestFitMode { get; set; } public WaitAnimationOptions WaitAnimationOptions { get; set; } }
    public class GridOptionsCustomization { public bool AllowGroup { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowFilter { get; set; } = true; }

    /// <summary>Table view: a header row and one row per data row; click, keys and the context menu work on the rows.</summary>
    public partial class GridView : ColumnView, IEditFormOwner
    {
        EditFormController editForm;
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }
        protected override string ViewName => "GridView";
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        /// <summary>
        /// GroupCount is a plain number in this stub and no rows are grouped, so Draw paints data
        /// rows only. In DevExpress, grouping by columns creates group rows, and GroupCount reports
        /// how many columns the rows are grouped by.
        /// </summary>
        public int GroupCount { get; set; }
        public int DetailHeight { get; set; } = 350;
        public int FixedLineWidth { get; set; } = 2;
        public int RowHeight { get; set; } = -1;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public DevExpress.Utils.DPI.ScaleHelper ScaleDPI { get; } = new DevExpress.Utils.DPI.ScaleHelper();
        ViewInfo.GridViewInfo viewInfo;
        public ViewInfo.GridViewInfo ViewInfo => viewInfo ?? (viewInfo = (BaseInfo.CreateViewInfo(this) as ViewInfo.GridViewInfo) ?? new ViewInfo.GridViewInfo(this));
        protected virtual EditFormController CreateEditFormController() => new EditFormController(this);
        GridView IEditFormOwner.View => this;

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellClickEventHandler RowCellClick;
        public event RowObjectEventHandler RowUpdated;
        internal void RaiseRowUpdated(int h) => RowUpdated?.Invoke(this, new RowObjectEventArgs(h, GetRow(h)));

        internal int RowH => RowHeight > 0 ? RowHeight : RowFont.Height + 6;
        internal override Font HeaderFont => Appearance.HeaderPanel.Options.UseFont ? Appearance.HeaderPanel.Font : base.HeaderFont;
        internal override Font RowFont => Appearance.Row.Options.UseFont ? Appearance.Row.Font : base.RowFont;
        bool CheckSelector => OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;
        int Indicator => (OptionsView.ShowIndicator ? 12 : 0) + (CheckSelector ? OptionsSelection.CheckBoxSelectorColumnWidth : 0);
        internal virtual int HeaderTop => 0;
        int HeaderBottom => HeaderTop + (OptionsView.ShowColumnHeaders ? RowH : 0);
        internal override int VisibleRowCapacity => GridControl == null ? 20 : Math.Max(1, (GridControl.ViewArea.Height - HeaderBottom) / RowH);
        internal virtual IEnumerable<GridColumn> OrderedColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex);
        public List<GridColumn> VisibleColumns => OrderedColumns().ToList();
        internal override int ColumnDrawWidth(GridColumn c)
        {
            if (!OptionsView.ColumnAutoWidth || GridControl == null) return c.Width;
            var cols = OrderedColumns().ToList(); int total = cols.Sum(x => x.Width); int avail = GridControl.ViewArea.Width - Indicator;
            return total <= 0 || avail <= 0 || c.OptionsColumn.FixedWidth ? c.Width : Math.Max(c.MinWidth, c.Width * avail / total);
        }
        /// <summary>How far the columns are scrolled to the left (the grid's horizontal scroll bar, shown when they are wider than the view).</summary>
        internal int LeftCoord;
        /// <summary>Column cells' x ranges in draw order.</summary>
        internal List<(GridColumn col, int x, int w)> ColumnLayout() { var l = new List<(GridColumn, int, int)>(); int x = Indicator - LeftCoord; foreach (var c in OrderedColumns()) { int w = ColumnDrawWidth(c); l.Add((c, x, w)); x += w; } return l; }

        public override void LayoutChanged()
        {
            if (GridControl != null)
            {
                // Columns wider than the view (ColumnAutoWidth off) scroll sideways under the grid's horizontal scroll bar.
                var hs = GridControl.HScroll; int width = OptionsView.ColumnAutoWidth ? 0 : OrderedColumns().Sum(ColumnDrawWidth), view = GridControl.ClientSize.Width - (GridControl.VScroll.Visible ? GridControl.VScroll.Width : 0) - Indicator;
                hs.Visible = width > view && view > 0; LeftCoord = hs.Visible ? Math.Min(LeftCoord, width - view) : 0;
                if (hs.Visible) { hs.Maximum = width - 1; hs.LargeChange = view; hs.Value = LeftCoord; }
                var a = GridControl.ViewArea; ViewInfo.ViewRects.Bounds = a; ViewInfo.ViewRects.ColumnPanel = new Rectangle(Indicator, HeaderTop, Math.Max(0, a.Width - Indicator), HeaderBottom - HeaderTop); ViewInfo.ViewRects.Rows = new Rectangle(0, HeaderBottom, a.Width, Math.Max(0, a.Height - HeaderBottom));
            }
            base.LayoutChanged();
        }

        internal override void Draw(Graphics g, Rectangle bounds)
        {
            var rowFont = RowFont; int rh = RowH; var layout = ColumnLayout();
            var columnsArea = new Rectangle(Indicator, 0, Math.Max(0, bounds.Width - Indicator), bounds.Height); // a column scrolled to the left is cut at the indicator
            var state = g.Save(); g.IntersectClip(columnsArea); DrawBands(g, bounds, layout); g.Restore(state);
            if (OptionsView.ShowColumnHeaders)
            {
                var hr = new Rectangle(0, HeaderTop, bounds.Width, rh); g.FillRectangle(SystemBrushes.Control, hr);
                if (CheckSelector && OptionsSelection.ShowCheckBoxSelectorInColumnHeader != DefaultBoolean.False) DrawCheck(g, new Rectangle(Indicator - OptionsSelection.CheckBoxSelectorColumnWidth, HeaderTop, OptionsSelection.CheckBoxSelectorColumnWidth, rh), RowCount > 0 && SelectedRowsCount == RowCount);
                state = g.Save(); g.IntersectClip(columnsArea);
                foreach (var (c, x, w) in layout)
                {
                    var a = new AppearanceObject(); a.Assign(c.AppearanceHeader); if (!a.Options.UseFont) a.Font = HeaderFont;
                    var info = new HeaderObjectInfoArgs { Caption = c.OptionsColumn.ShowCaption ? c.Caption : "", Bounds = new Rectangle(x, HeaderTop, w, rh) };
                    var e = new ColumnHeaderCustomDrawEventArgs(g, c, info, a); CustomDrawColumnHeader?.Invoke(this, e);
                    if (!e.Handled) { ControlPaint.DrawBorder3D(g, info.Bounds, Border3DStyle.Etched); DrawText(g, info.Caption + (c.SortOrder == Data.ColumnSortOrder.Ascending ? " ▲" : c.SortOrder == Data.ColumnSortOrder.Descending ? " ▼" : ""), a.Font, SystemColors.ControlText, info.Bounds, a); }
                }
                g.Restore(state);
            }
            int y = HeaderBottom;
            for (int h = TopRowIndex; h < RowCount && y < bounds.Bottom; h++, y += rh)
            {
                bool foc = h == FocusedRowHandle, sel = IsRowSelected(h), active = GridControl != null && GridControl.Focused;
                var ra = new AppearanceObject(); ra.Assign(Appearance.Row);
                if (sel || foc) { var src = foc ? Appearance.FocusedRow : Appearance.SelectedRow; ra.BackColor = src.Options.UseBackColor ? src.BackColor : active ? SystemColors.Highlight : SystemColors.ControlLight; ra.ForeColor = src.Options.UseForeColor ? src.ForeColor : active ? SystemColors.HighlightText : SystemColors.ControlText; }
                var rs = new RowStyleEventArgs(h, ra); RowStyle?.Invoke(this, rs);
                var rowRect = new Rectangle(0, y, bounds.Width, rh);
                g.FillRectangle(new SolidBrush(ra.Options.UseBackColor ? ra.BackColor : SystemColors.Window), rowRect);
                if (OptionsView.ShowIndicator && foc) g.DrawString("▶", SystemFonts.SmallCaptionFont ?? rowFont, SystemBrushes.ControlText, 0, y + 2);
                if (CheckSelector) DrawCheck(g, new Rectangle(Indicator - OptionsSelection.CheckBoxSelectorColumnWidth, y, OptionsSelection.CheckBoxSelectorColumnWidth, rh), sel);
                state = g.Save(); g.IntersectClip(columnsArea);
                foreach (var (c, x, w) in layout)
                {
                    var ca = new AppearanceObject(); ca.Assign(ra); if (c.AppearanceCell.Options.UseTextOptions) { ca.Options.UseTextOptions = true; ca.TextOptions.HAlignment = c.AppearanceCell.TextOptions.HAlignment; ca.TextOptions.WordWrap = c.AppearanceCell.TextOptions.WordWrap; }
                    if (c.AppearanceCell.Options.UseForeColor && !(sel || foc)) ca.ForeColor = c.AppearanceCell.ForeColor;
                    if (c.AppearanceCell.Options.UseFont) ca.Font = c.AppearanceCell.Font;
                    if (!rs.HighPriority || !(sel || foc)) RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(h, c, ca));
                    var cell = new Rectangle(x, y, w, rh); var text = GetRowCellDisplayText(h, c);
                    var cd = new RowCellCustomDrawEventArgs(g, cell, ca, h, c, GetRowCellValue(h, c), text); CustomDrawCell?.Invoke(this, cd);
                    if (cd.Handled) continue;
                    if (ca.Options.UseBackColor && ca.BackColor != ra.BackColor) g.FillRectangle(new SolidBrush(ca.BackColor), cell);
                    DrawText(g, cd.DisplayText, ca.Options.UseFont ? ca.Font : rowFont, ca.Options.UseForeColor ? ca.ForeColor : SystemColors.WindowText, cell, ca);
                    DrawEditorButton(g, h, c, cell);
                    g.DrawLine(SystemPens.ControlLight, cell.Right - 1, y, cell.Right - 1, y + rh);
                }
                g.Restore(state);
                g.DrawLine(SystemPens.ControlLight, 0, y + rh - 1, bounds.Width, y + rh - 1);
            }
        }
        internal virtual void DrawBands(Graphics g, Rectangle bounds, List<(GridColumn col, int x, int w)> layout) { }
        internal static void DrawText(Graphics g, string text, Font f, Color c, Rectangle r, AppearanceObject a)
        {
            var fl = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (a.Options.UseTextOptions) { fl |= a.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : a.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left; if (a.TextOptions.WordWrap == WordWrap.Wrap) fl |= TextFormatFlags.WordBreak; }
            TextRenderer.DrawText(g, text ?? "", f, Rectangle.Inflate(r, -2, 0), c, fl);
        }
        static void DrawCheck(Graphics g, Rectangle r, bool on) => ControlPaint.DrawCheckBox(g, new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13), on ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);

        /// <summary>Row handle and column under a point of the grid (row handle InvalidRowHandle above or below the rows).</summary>
        public (int rowHandle, GridColumn column, bool inHeader, bool inSelector) CalcHitInfo(Point p)
        {
            // Hit testing returns a tuple here instead of the GridHitInfo object that DevExpress's
            // CalcHitInfo returns.
            var col = ColumnLayout().FirstOrDefault(t => p.X >= Math.Max(t.x, Indicator) && p.X < t.x + t.w).col;
            bool sel = CheckSelector && p.X < Indicator && p.X >= Indicator - OptionsSelection.CheckBoxSelectorColumnWidth;
            if (p.Y < HeaderBottom) return (GridControl.InvalidRowHandle, col, p.Y >= HeaderTop, sel);
            int h = TopRowIndex + (p.Y - HeaderBottom) / RowH;
            return (IsValidRowHandle(h) ? h : GridControl.InvalidRowHandle, col, false, sel);
        }
        internal override void HandleMouseDown(MouseEventArgs e)
        {
            base.HandleMouseDown(e);
            CloseEditor();
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                if (IsValidRowHandle(hit.rowHandle) && !IsRowSelected(hit.rowHandle)) FocusedRowHandle = hit.rowHandle;
                // The Column menu handed to PopupMenuShowing starts empty in this stub. DevExpress
                // fills the column header menu with its standard items, such as the sorting
                // commands.
                var pm = new PopupMenuShowingEventArgs(hit.inHeader ? GridMenuType.Column : GridMenuType.Row, new DXPopupMenu(), e.Location, hit.rowHandle);
                PopupMenuShowing?.Invoke(this, pm);
                if (pm.Allow && pm.Menu != null) pm.Menu.ShowPopup(GridControl, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            if (hit.inHeader)
            {
                if (hit.inSelector) { if (SelectedRowsCount == RowCount) ClearSelection(); else SelectAll(); return; }
                // A header click here clears the sort on every other column first. DevExpress also
                // lets a Shift+click add a column to the existing sort, and this stub has no such
                // path.
                if (hit.column != null && OptionsCustomization.AllowSort) { var c = hit.column; var o = c.SortOrder == Data.ColumnSortOrder.Ascending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending; foreach (var x in Columns) x.SortOrder = Data.ColumnSortOrder.None; c.SortOrder = o; RefreshData(); }
                return;
            }
            if (!IsValidRowHandle(hit.rowHandle)) return;
            var mods = Control.ModifierKeys;
            if (OptionsSelection.MultiSelect && (hit.inSelector || (mods & Keys.Control) != 0)) { FocusedRowHandle = hit.rowHandle; InvertRowSelection(hit.rowHandle); }
            else if (OptionsSelection.MultiSelect && (mods & Keys.Shift) != 0) { int from = FocusedRowHandle; FocusedRowHandle = hit.rowHandle; ClearSelection(); SelectRange(from, hit.rowHandle); }
            else { if (OptionsSelection.MultiSelect) { ClearSelection(); SelectRow(hit.rowHandle); } FocusedRowHandle = hit.rowHandle; }
            if (hit.column != null) { FocusedColumn = hit.column; RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, hit.rowHandle, hit.column, GetRowCellValue(hit.rowHandle, hit.column))); }
            RaiseClick();
            ShowEditorOnClick(hit.rowHandle, hit.column, e.Location);
        }
        internal override void HandleDoubleClick(EventArgs e)
        {
            base.HandleDoubleClick(e);
            if (OptionsBehavior.EditingMode == GridEditingMode.EditForm && OptionsBehavior.Editable && IsValidRowHandle(FocusedRowHandle)) ShowEditForm();
        }
        internal override void HandleKeyDown(KeyEventArgs e)
        {
            base.HandleKeyDown(e); if (e.Handled) return;
            int page = VisibleRowCapacity; int h = FocusedRowHandle; int to = h;
            switch (e.KeyCode)
            {
                case Keys.Up: to = h - 1; break; case Keys.Down: to = h + 1; break;
                case Keys.PageUp: to = h - page; break; case Keys.PageDown: to = h + page; break;
                case Keys.Home: if (e.Control) to = 0; break; case Keys.End: if (e.Control) to = RowCount - 1; break;
                case Keys.Space: if (OptionsSelection.MultiSelect && IsValidRowHandle(h)) { InvertRowSelection(h); e.Handled = true; } return;
                case Keys.Enter: if (OptionsBehavior.EditingMode == GridEditingMode.EditForm && OptionsBehavior.Editable && IsValidRowHandle(h)) { ShowEditForm(); e.Handled = true; } return;
                default: return;
            }
            if (RowCount == 0) return;
            to = Math.Max(0, Math.Min(RowCount - 1, to));
            if (OptionsSelection.MultiSelect && !e.Shift && !e.Control) { ClearSelection(); SelectRow(to); }
            else if (OptionsSelection.MultiSelect && e.Shift) SelectRange(h, to);
            FocusedRowHandle = to; e.Handled = true;
        }
        internal override void Scroll(int rows) { TopRowIndex = Math.Max(0, Math.Min(Math.Max(0, RowCount - VisibleRowCapacity), TopRowIndex + rows)); if (GridControl.VScroll.Visible) GridControl.VScroll.Value = Math.Min(GridControl.VScroll.Maximum, TopRowIndex); Invalidate(); }

        /// <summary>Opens the edit form for the focused row (EditingMode EditForm).</summary>
        public void ShowEditForm()
        {
            editForm = editForm ?? CreateEditFormController();
            using (var f = editForm.CreateEditForm(FocusedRowHandle)) f.ShowDialog(GridControl?.FindForm());
        }
        public void AddNewRow()
        {
            if (GridControl?.GetList() is IBindingList bl && bl.AllowNew) { var o = newItemRow = bl.AddNew(); RefreshData(); int i = RowIndexOf(o); if (i >= 0 && OptionsNavigation.AutoFocusNewRow) FocusedRowHandle = i; }
        }
        int RowIndexOf(object o) { for (int i = 0; i < RowCount; i++) if (ReferenceEquals(GetRow(i), o)) return i; return -1; }
        /// <summary>A row AddNewRow made is cancelled in its list (ICancelAddNew); otherwise the focused row's edit is.</summary>
        public void CancelUpdateCurrentRow()
        {
            if (newItemRow != null && GridControl?.GetList() is IList l && l is ICancelAddNew c) { c.CancelNew(l.IndexOf(newItemRow)); newItemRow = null; }
            else if (GetFocusedRow() is IEditableObject eo) eo.CancelEdit();
            Invalidate();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridViewInfo : Base.ViewInfo.BaseViewInfo { public GridViewInfo(GridView view) : base(view) { } } }
namespace DevExpress.XtraGrid.Views.Grid.Handler { public class GridHandler : Base.Handler.BaseViewHandler { public GridHandler(GridView view) : base(view) { } } }
namespace DevExpress.XtraGrid.Views.Grid.Drawing { public class GridPainter : BaseViewPainter { public GridPainter(GridView view) : base(view) { } } }

namespace DevExpress.XtraGrid.EditForm.Helpers
{
    public interface IEditFormOwner { Views.Grid.GridView View { get; } }
    /// <summary>Builds the edit form of a row: an editor per visible column and a buttons panel; Update writes the values back.</summary>
    public class EditFormController
    {
        XtraForm form; readonly List<(GridColumn col, BaseEdit edit)> edits = new List<(GridColumn, BaseEdit)>(); int rowHandle;
        public EditFormController(IEditFormOwner owner) { Owner = owner; }
        public IEditFormOwner Owner { get; }
        public Views.Grid.GridView View => Owner.View;
        public virtual XtraForm CreateEditForm(int rowHandle)
        {
            this.rowHandle = rowHandle; edits.Clear();
            form = new XtraForm { Text = View.GridControl?.FindForm()?.Text ?? "", StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false };
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize)); table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var c in View.VisibleColumns)
            {
                var ed = c.ColumnEdit != null ? c.ColumnEdit.CreateEditor() : new TextEdit();
                ed.EditValue = View.GetRowCellValue(rowHandle, c); ed.Dock = DockStyle.Fill; ed.Enabled = c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && !View.OptionsBehavior.ReadOnly;
                table.Controls.Add(new Label { Text = c.Caption, AutoSize = true, Anchor = AnchorStyles.Left }); table.Controls.Add(ed); edits.Add((c, ed));
            }
            form.Controls.Add(table); var buttons = CreateButtonsPanel(); form.Controls.Add(buttons);
            form.ClientSize = new Size(420, Math.Min(600, edits.Count * 28 + 24 + buttons.Height));
            return form;
        }
        protected virtual Control CreateButtonsPanel()
        {
            var p = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new SimpleButton { Text = "Cancel" }; cancel.Click += (s, e) => OnCancelButtonClick();
            var ok = new SimpleButton { Text = "Update" }; ok.Click += (s, e) => OnUpdateButtonClick();
            p.Controls.Add(cancel); p.Controls.Add(ok); return p;
        }
        protected virtual void OnUpdateButtonClick()
        {
            foreach (var (c, ed) in edits) if (ed.Enabled && !Equals(ed.EditValue, View.GetRowCellValue(rowHandle, c))) View.SetRowCellValue(rowHandle, c, ed.EditValue);
            View.RaiseRowUpdated(rowHandle); Close();
        }
        protected virtual void OnCancelButtonClick() => Close();
        internal void Close() { if (form != null && !form.IsDisposed) form.Close(); }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        public BandedGridColumn() { }
        public GridBand OwnerBand { get; set; }
    }
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }
        protected override GridColumn CreateColumn() => new BandedGridColumn();
        public new BandedGridColumn this[int i] => (BandedGridColumn)base[i];
        public new BandedGridColumn this[string f] => (BandedGridColumn)base[f];
    }
    /// <summary>Columns of a band; indexed by field name like the view's columns.</summary>
    public class GridBandColumnCollection : CollectionBase
    {
        readonly GridBand band; internal GridBandColumnCollection(GridBand b) { band = b; }
        public BandedGridColumn this[int i] => (BandedGridColumn)List[i];
        public BandedGridColumn this[string fieldName] => List.Cast<BandedGridColumn>().FirstOrDefault(c => c.FieldName == fieldName);
        public int Add(BandedGridColumn c) { c.OwnerBand = band; return List.Add(c); }
        public void AddRange(BandedGridColumn[] cs) { foreach (var c in cs) Add(c); }
        public int IndexOf(BandedGridColumn c) => List.IndexOf(c);
    }
    public class GridBand : Component
    {
        public GridBand() { Columns = new GridBandColumnCollection(this); }
        public string Caption { get; set; } = "";
        public string CustomizationCaption { get; set; }
        public string Name { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 75;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get; } = new GridBandCollection();
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public override string ToString() => Caption;
    }
    public class OptionsBand { public bool AllowMove { get; set; } = true; public bool AllowSize { get; set; } = true; public bool ShowCaption { get; set; } = true; public bool FixedWidth { get; set; } }
    public class GridBandCollection : CollectionBase
    {
        public GridBand this[int i] => (GridBand)List[i];
        public GridBand this[string name] => List.Cast<GridBand>().FirstOrDefault(b => b.Name == name || b.Caption == name);
        public int Add(GridBand b) => List.Add(b);
        public void AddRange(GridBand[] bs) { foreach (var b in bs) Add(b); }
        public int IndexOf(GridBand b) => List.IndexOf(b);
    }
    public class BandHeaderCustomDrawEventArgs : Grid.CustomDrawEventArgs { public BandHeaderCustomDrawEventArgs(Graphics g, GridBand band, Grid.HeaderObjectInfoArgs info, AppearanceObject a) : base(g, info.Bounds, a) { Band = band; Info = info; } public GridBand Band { get; } public Grid.HeaderObjectInfoArgs Info { get; } }
    public delegate void BandHeaderCustomDrawEventHandler(object sender, BandHeaderCustomDrawEventArgs e);

    /// <summary>Grid view whose columns sit under bands; a band header row is drawn above the column headers.</summary>
    public class BandedGridView : Grid.GridView
    {
        public BandedGridView() { }
        public BandedGridView(GridControl grid) : base(grid) { }
        protected override string ViewName => "BandedGridView";
        protected override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);
        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
        public GridBandCollection Bands { get; } = new GridBandCollection();
        public event BandHeaderCustomDrawEventHandler CustomDrawBandHeader;
        bool ShowBands => OptionsView.ShowBands && Bands.Count > 0;
        internal override int HeaderTop => ShowBands ? RowH : 0;
        IEnumerable<GridBand> VisibleBands => Bands.Cast<GridBand>().Where(b => b.Visible).OrderBy(b => b.VisibleIndex).ThenBy(b => Bands.IndexOf(b));
        internal override IEnumerable<GridColumn> OrderedColumns()
        {
            var bands = VisibleBands.ToList();
            // Only top-level bands supply columns here, and the columns of nested bands in
            // Children are never reached. DevExpress lays out child bands under their parent band.
            var inBands = bands.SelectMany(b => b.Columns.Cast<BandedGridColumn>().Where(c => c.Visible && base.Columns.Contains(c)).OrderBy(c => c.VisibleIndex)).ToList();
            return inBands.Concat(base.OrderedColumns().Where(c => ((BandedGridColumn)c).OwnerBand == null && !inBands.Contains(c)));
        }
        internal override void DrawBands(Graphics g, Rectangle bounds, List<(GridColumn col, int x, int w)> layout)
        {
            if (!ShowBands) return;
            // One band header row is drawn for the top-level bands only. DevExpress draws nested
            // bands as further header rows under their parent.
            foreach (var b in VisibleBands)
            {
                var cols = layout.Where(t => ((BandedGridColumn)t.col).OwnerBand == b).ToList(); if (cols.Count == 0) continue;
                var info = new Grid.HeaderObjectInfoArgs { Caption = b.Caption, Bounds = new Rectangle(cols.Min(t => t.x), 0, cols.Sum(t => t.w), RowH) };
                var a = new AppearanceObject(); a.Assign(b.AppearanceHeader); var e = new BandHeaderCustomDrawEventArgs(g, b, info, a); CustomDrawBandHeader?.Invoke(this, e);
                if (e.Handled) continue;
                g.FillRectangle(SystemBrushes.Control, info.Bounds); ControlPaint.DrawBorder3D(g, info.Bounds, Border3DStyle.Etched);
                DrawText(g, info.Caption, a.Options.UseFont ? a.Font : HeaderFont, SystemColors.ControlText, info.Bounds, a);
            }
        }
    }
}
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo { public class BandedGridViewInfo : Grid.ViewInfo.GridViewInfo { public BandedGridViewInfo(BandedGridView view) : base(view) { } } }
namespace DevExpress.XtraGrid.Views.BandedGrid.Handler { public class BandedGridHandler : Grid.Handler.GridHandler { public BandedGridHandler(BandedGridView view) : base(view) { } } }
namespace DevExpress.XtraGrid.Views.BandedGrid.Drawing { public class BandedGridPainter : Grid.Drawing.GridPainter { public BandedGridPainter(BandedGridView view) : base(view) { } } }
namespace DevExpress.XtraGrid.Views.Card { public class CardView : Base.ColumnView { protected override string ViewName => "CardView"; } }
namespace DevExpress.XtraGrid.Views.Layout { public class LayoutView : Base.ColumnView { protected override string ViewName => "LayoutView"; } }
