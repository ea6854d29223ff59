/*
 * Turns the range picked in the PopupDateEditFromTo into a criterion on FieldName and announces it
 * through UpdateCriteria, as a FilterManager expects of an ICriteriaControl. Each change of the
 * editor's value goes through SetRange, which rebuilds CurrentCriteria and only then raises the
 * event. Until the first change, CurrentCriteria stays null.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Common.UI.Interfaces;
using PELSANIA.RALSAVEL.Controls;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    /// <summary>
    /// Date-range filter of the buffer: the issue date (DATA_WYSTAWIENIA) within the range picked in the
    /// PopupDateEditFromTo; the full range ("Pełny zakres", a null range) filters nothing.
    /// </summary>
    public class DateControl : DevExpress.XtraEditors.XtraUserControl, ICriteriaControl
    {
        public const string FieldName = "DATA_WYSTAWIENIA";
        private readonly DevExpress.XtraEditors.LabelControl label;
        private readonly PopupDateEditFromTo dateEdit;

        public event EventHandler UpdateCriteria;
        public CriteriaOperator CurrentCriteria { get; private set; }

        public DateControl()
        {
            label = new DevExpress.XtraEditors.LabelControl { Text = "Data wystawienia:", Dock = DockStyle.Left, AutoSize = true };
            dateEdit = new PopupDateEditFromTo { Dock = DockStyle.Fill };
            // Each value change, including one made through the Range setter, is routed into
            // SetRange.
            dateEdit.EditValueChanged += (s, e) => SetRange(dateEdit.EditValue as SelectionRangeEx);
            Controls.Add(dateEdit);
            Controls.Add(label);
        }

        public SelectionRangeEx Range { get => dateEdit.EditValue as SelectionRangeEx; set => dateEdit.EditValue = value; }

        private void SetRange(SelectionRangeEx range)
        {
            // CriteriaOperator.And skips null operands, so an open end adds no condition and a
            // null range gives a null criterion, which filters nothing. End is pushed to midnight
            // of the next day and compared with <, so an End on day D at 14:00 still lets every
            // record of day D through.
            CurrentCriteria = CriteriaOperator.And(
                range?.Start == null ? null : CriteriaOperator.Parse(FieldName + " >= ?", range.Start.Value.Date),
                range?.End == null ? null : CriteriaOperator.Parse(FieldName + " < ?", range.End.Value.Date.AddDays(1)));
            // Raised after CurrentCriteria is set, so a listener that reads it gets the new value.
            UpdateCriteria?.Invoke(this, EventArgs.Empty);
        }
    }
}
