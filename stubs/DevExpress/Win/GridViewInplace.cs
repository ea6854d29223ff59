// Stand-in for DevExpress XtraGrid (not the vendor's code): in-place editing of a cell with its column's repository
// editor (ColumnEdit), written from the project's callers.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        const int EditorButtonWidth = 18;
        BaseEdit activeEditor; int editorRow; GridColumn editorColumn;

        /// <summary>The editor open over the focused cell, null when no cell is being edited.</summary>
        public BaseEdit ActiveEditor => activeEditor;
        public bool IsEditing => activeEditor != null;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        /// <summary>A cell is edited in place by its column's repository editor when the view and the column allow editing.</summary>
        bool CanEditInPlace(GridColumn c) => c?.ColumnEdit != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;

        Rectangle CellBounds(int rowHandle, GridColumn column)
        {
            var l = ColumnLayout().FirstOrDefault(t => t.col == column);
            return l.col == null ? Rectangle.Empty : new Rectangle(l.x, HeaderBottom + (rowHandle - TopRowIndex) * RowH, l.w, RowH);
        }

        /// <summary>Opens the focused column's editor over the focused cell with the cell's value.</summary>
        public void ShowEditor()
        {
            CloseEditor();
            var column = FocusedColumn; int row = FocusedRowHandle;
            if (GridControl == null || !IsValidRowHandle(row) || !CanEditInPlace(column)) return;
            var item = column.ColumnEdit; var ed = item.CreateEditor();
            ed.Properties.CreateDefaultButtonIfNone();
            MakeRowVisible(row);
            ed.Bounds = CellBounds(row, column); ed.EditValue = GetRowCellValue(row, column);
            ed.EditValueChanged += (s, e) => item.RaiseEditValueChangedBy(ed, e);
            ed.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; GridControl.BeginInvoke(new Action(() => { CloseEditor(); GridControl?.Focus(); })); } };
            activeEditor = ed; editorRow = row; editorColumn = column;
            GridControl.Controls.Add(ed); ed.BringToFront(); ed.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the editor's value to its cell when it differs.</summary>
        public bool PostEditor()
        {
            if (activeEditor == null) return true;
            var v = activeEditor.EditValue;
            if (!Equals(v, GetRowCellValue(editorRow, editorColumn))) SetRowCellValue(editorRow, editorColumn, v);
            return true;
        }

        /// <summary>Closes the editor without writing its value.</summary>
        public void HideEditor()
        {
            var ed = activeEditor; if (ed == null) return;
            activeEditor = null; editorColumn = null;
            if (ed is PopupBaseEdit p) p.ClosePopup();
            ed.Parent?.Controls.Remove(ed); ed.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty); Invalidate();
        }

        /// <summary>Writes the editor's value to its cell and closes the editor.</summary>
        public void CloseEditor() { if (activeEditor == null) return; PostEditor(); HideEditor(); }

        /// <summary>A click on an editable cell opens its editor; a click on the drawn button of a drop-down editor opens its list too.</summary>
        void ShowEditorOnClick(int rowHandle, GridColumn column, Point p)
        {
            if (!IsValidRowHandle(rowHandle) || !CanEditInPlace(column) || FocusedRowHandle != rowHandle || FocusedColumn != column) return;
            ShowEditor();
            if (activeEditor is PopupBaseEdit pe && p.X >= CellBounds(rowHandle, column).Right - EditorButtonWidth) pe.ShowPopup();
        }

        /// <summary>The drop-down button of an editable cell whose editor has one, where the column's ShowButtonMode shows it.</summary>
        void DrawEditorButton(Graphics g, int rowHandle, GridColumn column, Rectangle cell)
        {
            if (!(column.ColumnEdit is RepositoryItemPopupBase) || !CanEditInPlace(column)) return;
            var mode = column.ShowButtonMode != ShowButtonModeEnum.Default ? column.ShowButtonMode : OptionsView.ShowButtonMode;
            bool show = mode == ShowButtonModeEnum.ShowAlways || rowHandle == FocusedRowHandle && (mode == ShowButtonModeEnum.ShowForFocusedRow || column == FocusedColumn && (mode == ShowButtonModeEnum.Default || mode == ShowButtonModeEnum.ShowForFocusedCell));
            if (!show) return;
            var b = new Rectangle(cell.Right - EditorButtonWidth, cell.Y + 1, EditorButtonWidth - 1, cell.Height - 2);
            ControlPaint.DrawComboButton(g, b, ButtonState.Normal);
        }
    }
}
