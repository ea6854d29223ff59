/*
 * A date-range picker that keeps a start set and an end set of editors in step and publishes the
 * chosen range when its button is pressed. Each set has a calendar, a date box, a month box and a
 * year box. Every change handler writes to the other editors of its set, and those writes can fire
 * their own handlers, so one edit ripples through the set. The handlers also keep start no later
 * than end by moving the other bound. The button builds the range from the two date boxes, stores
 * it, and then raises ItemChanged followed by ItemClose.
 */
using System;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Extensions;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.Interfaces;
using DevExpress.XtraEditors.Repository;

namespace PELSANIA.RALSAVEL.Controls
{

    public partial class DateFromTo : BaseUserControl, IEditValue
    {
        /// <summary>
        /// Setting this writes both bounds into the date boxes. Month and year are written only for
        /// a non-null bound, so a null bound leaves the previous month and year showing.
        /// </summary>
        public SelectionRangeEx SelectedRange 
        {
            get
            {
                return selectedRange;
            }
            set
            {
                selectedRange = value;
                dateEditOd.EditValue = selectedRange.Start;
                if (selectedRange.Start != null)
                {
                    monthEditOd.EditValue = selectedRange.Start?.Month;
                    spinEditYearOd.EditValue = selectedRange.Start?.Year;
                }
                dateEditDo.EditValue = selectedRange.End;
                if (selectedRange.End != null) 
                {
                    monthEditDo.EditValue = selectedRange.End?.Month;
                    spinEditYearDo.EditValue = selectedRange.End?.Year;
                }
            }
        }
        /// <summary>
        /// Setting this accepts only a SelectionRangeEx. Null, strings and any other type leave the
        /// current range unchanged.
        /// </summary>
        public object EditValue
        {
            get
            {
                return selectedRange;
            }
            set
            {
                if (value is null || value is string) 
                { 
                }
                else if (value is SelectionRangeEx)
                    SelectedRange = (SelectionRangeEx)value;
            }
        }
        /// <summary>
        /// Starts as an empty range until a caller sets one or the button is pressed.
        /// </summary>
        private SelectionRangeEx selectedRange = new SelectionRangeEx();

        public DateFromTo()
        {
            InitializeComponent();

            // The default range is the previous calendar month. For example, if today falls in
            // March, start becomes the 1st of February and end the last day of February.
            var DataPoczatku = DateTime.Today.AddMonths(-1);

            //Data Od - kalendarz 
            dateNavigatorDataOd.DateTime = DataPoczatku.FirstDayOfMonth(); //ustaw widok na ostatni miesiąc
            dateEditOd.DateTime = DataPoczatku.FirstDayOfMonth();
            dateEditOd.Properties.MinValue = new DateTime(1900, 1, 1);
            dateEditOd.Properties.MaxValue = new DateTime(2999, 1, 1);
            monthEditOd.EditValue = DataPoczatku.Month;
            spinEditYearOd.EditValue = DataPoczatku.Year;

            //Data Do - kalendarz
            dateNavigatorDataDo.DateTime = DataPoczatku.LastDayOfMonth(); //ustaw widok na ostatni miesiąc
            dateEditDo.DateTime = DataPoczatku.LastDayOfMonth();
            dateEditDo.Properties.MinValue = new DateTime(1900, 1, 1);
            dateEditDo.Properties.MaxValue = new DateTime(2999, 1, 1);

            monthEditDo.EditValue = DataPoczatku.Month;
            spinEditYearDo.EditValue = DataPoczatku.Year;


            // Wybierz button
            btnWybierz.SetProperties(new MenuOperationItem
            {
                OperationName = "Wybierz",
                OperationHandler = btnWybierz_Click
            });
        }


        /// <summary>
        /// The range is read from the date boxes, not the calendars, and an empty box gives a null
        /// bound. It is stored before the events fire, so ItemChanged listeners reading EditValue
        /// already see the new range.
        /// </summary>
        void ClosePopup()
        {
            this.SelectedRange = new SelectionRangeEx((DateTime?)dateEditOd.EditValue, (DateTime?)dateEditDo.EditValue);
            this.OnItemChanged(System.EventArgs.Empty);
            this.OnItemClose(System.EventArgs.Empty);
        }

        private void btnWybierz_Click(object sender, EventArgs e)
        {
            ClosePopup();
        }

        /// <summary>
        /// Runs only when both calendars hold a date. If start moves past end, end jumps to the
        /// last day of start's month. The new start is then copied into the date box, month box and
        /// year box.
        /// </summary>
        private void dateNavigatorDataOd_EditValueChanged(object sender, EventArgs e)
        {
            if (dateNavigatorDataOd.EditValue != null && dateNavigatorDataDo.EditValue != null)
            {
                if (((DateTime)dateNavigatorDataOd.EditValue) > ((DateTime)dateNavigatorDataDo.EditValue))
                    dateNavigatorDataDo.EditValue = ((DateTime)dateNavigatorDataOd.EditValue).LastDayOfMonth();
                var dt = (DateTime)dateNavigatorDataOd.EditValue;
                dateEditOd.EditValue = dt;
                monthEditOd.EditValue = dt.Month;
                spinEditYearOd.EditValue = dt.Year;
            }
        }

        /// <summary>
        /// Mirror of the start handler. An end earlier than start pulls start back to the first day
        /// of end's month.
        /// </summary>
        private void dateNavigatorDataDo_EditValueChanged(object sender, EventArgs e)
        {
            if (dateNavigatorDataOd.EditValue != null && dateNavigatorDataDo.EditValue != null)
            {
                if ((dateNavigatorDataDo.EditValue != null) && (DateTime)dateNavigatorDataDo.EditValue < (DateTime)dateNavigatorDataOd.EditValue)
                    dateNavigatorDataOd.EditValue = ((DateTime)dateNavigatorDataDo.EditValue).FirstDayOfMonth();
                var dt = (DateTime)dateNavigatorDataDo.EditValue;
                dateEditDo.EditValue = dt;
                monthEditDo.EditValue = dt.Month;
                spinEditYearDo.EditValue = dt.Year;
            }

        }

        /// <summary>
        /// If the start box passes the end box, the end box is moved to the last day of start's
        /// month, which fires the end handler. The start calendar is then updated to match.
        /// </summary>
        private void dateEditOd_EditValueChanged(object sender, EventArgs e)
        {
            if (dateEditOd.EditValue != null && dateEditDo.EditValue != null)
            {
                if ((DateTime)dateEditOd.EditValue > (DateTime)dateEditDo.EditValue)
                    dateEditDo.EditValue = ((DateTime)dateEditOd.EditValue).LastDayOfMonth();
                dateNavigatorDataOd.EditValue = dateEditOd.EditValue;
            }
        }

        /// <summary>
        /// If the end box falls before the start box, the start box moves to the first day of end's
        /// month. The end calendar is then updated to match.
        /// </summary>
        private void dateEditDo_EditValueChanged(object sender, EventArgs e)
        {
            if (dateEditOd.EditValue != null && dateEditDo.EditValue != null)
            {
                if ((dateEditDo.EditValue != null) && (DateTime)dateEditDo.EditValue < (DateTime)dateEditOd.EditValue)
                    dateEditOd.EditValue = ((DateTime)dateEditDo.EditValue).FirstDayOfMonth();
                dateNavigatorDataDo.EditValue = dateEditDo.EditValue;
            }
        }

        /// <summary>
        /// Raised from ClosePopup once the new range has been stored.
        /// </summary>
        public event EventHandler ItemChanged;
        protected virtual void OnItemChanged(EventArgs e)
        {
            if (ItemChanged != null)
                ItemChanged(this, e);
        }

        /// <summary>
        /// Raised after ItemChanged, so listeners get the new value before the close signal.
        /// </summary>
        public event EventHandler ItemClose;
        protected virtual void OnItemClose(EventArgs e)
        {
            if (ItemClose != null)
                ItemClose(this, e);
        }

        /// <summary>
        /// Only the month is replaced; the day and year come from the current calendar date. This
        /// requires the calendar to hold a DateTime and the month box to hold an int.
        /// </summary>
        private void monthEditOd_EditValueChanged(object sender, EventArgs e)
        {
            dateNavigatorDataOd.EditValue = ((DateTime)dateNavigatorDataOd.EditValue).ChangeMonth((int)monthEditOd.EditValue);
        }

        private void spinEditYearOd_EditValueChanged(object sender, EventArgs e)
        {
            // The spin box holds a decimal, hence Convert.ToInt32 rather than a direct cast.
            dateNavigatorDataOd.EditValue = ((DateTime)dateNavigatorDataOd.EditValue).ChangeYear(Convert.ToInt32(spinEditYearOd.EditValue));
        }

        private void monthEditDo_EditValueChanged(object sender, EventArgs e)
        {
            dateNavigatorDataDo.EditValue = ((DateTime)dateNavigatorDataDo.EditValue).ChangeMonth((int)monthEditDo.EditValue);
        }

        private void spinEditYearDo_EditValueChanged(object sender, EventArgs e)
        {
            dateNavigatorDataDo.EditValue = ((DateTime)dateNavigatorDataDo.EditValue).ChangeYear(Convert.ToInt32(spinEditYearDo.EditValue));
        }
    }
}
