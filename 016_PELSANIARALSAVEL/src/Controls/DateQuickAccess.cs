/*
 * Offers a list of preset date ranges, namely a null full-range entry, the previous and current
 * month, the current year, each month of the current year and its four quarters, and publishes the
 * picked range and tag. A pick in the list stores the item's SelectionDate and Tag, then raises
 * ItemChanged and ItemClose in that order. Entering the control clears the selection so any later
 * pick registers. Callers can swap in their own list with SetPeriodsFromList and go back to the
 * built-in one with RestoreDataSource.
 */
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Extensions;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Controls
{
    public partial class DateQuickAccess : BaseUserControl, Interfaces.IEditValue
    {        
        /// <summary>
        /// Holds the range of the last picked item. It becomes null when the entry built with a
        /// null range is picked, so readers of SelectedRange or EditValue must allow for null.
        /// </summary>
        PELSANIA.RALSAVEL.Classes.SelectionRangeEx selectedRange = new SelectionRangeEx();
        public SelectionRangeEx SelectedRange
        {
            get { return selectedRange; }
            set { selectedRange = value; }
        }

        /// <summary>
        /// Tag of the last picked item. The handler writes the field directly, so a subclass
        /// overriding nothing here still sees it updated.
        /// </summary>
        object selectedTag= null;
        public object SelectedTag
        {
            get { return selectedTag; }
            set { selectedTag = value; }
        }

        /// <summary>
        /// DataSource is assigned inside InitDateSource before DisplayMember and ValueMember are
        /// set, so the items shown come from the Nazwa property and the value from SelectionDate.
        /// </summary>
        public DateQuickAccess()
        {
            InitializeComponent();
            InitDateSource();
            listDateQuickAccess.DisplayMember = "Nazwa";
            listDateQuickAccess.ValueMember = "SelectionDate";            
        }

        /// <summary>
        /// Every range is computed from DateTime.Today when this runs, so a control kept open past
        /// midnight or into a new year shows stale ranges until this is called again.
        /// </summary>
        public void InitDateSource()
        {
            #region przygotowuję listę z skrótami dat 
            PELSANIA.RALSAVEL.Classes.QuickAccessDateList list = new PELSANIA.RALSAVEL.Classes.QuickAccessDateList();
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("pełny zakres", (SelectionRangeEx)null));
            // AddMonths(-1) keeps the day where it can and otherwise uses the month's last day,
            // e.g. 31 March 2024 gives 29 February 2024; both ends of the range are then derived
            // from that date.
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("poprzedni miesiąc", new SelectionRangeEx(DateTime.Today.AddMonths(-1).FirstDayOfMonth(), DateTime.Today.AddMonths(-1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("bieżący miesiąc", new SelectionRangeEx(DateTime.Today.FirstDayOfMonth(), DateTime.Today.LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("bieżący rok", new SelectionRangeEx(DateTime.Today.FirstDayOfYear(), DateTime.Today.LastDayOfYear())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("styczeń", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 1, 1), new DateTime(DateTime.Today.Year, 1, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("luty", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 2, 1), new DateTime(DateTime.Today.Year, 2, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("marzec", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 3, 1), new DateTime(DateTime.Today.Year, 3, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("kwiecień", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 4, 1), new DateTime(DateTime.Today.Year, 4, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("maj", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 5, 1), new DateTime(DateTime.Today.Year, 5, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("czerwiec", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 6, 1), new DateTime(DateTime.Today.Year, 6, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("lipiec", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 7, 1), new DateTime(DateTime.Today.Year, 7, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("sierpień", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 8, 1), new DateTime(DateTime.Today.Year, 8, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("wrzesień", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 9, 1), new DateTime(DateTime.Today.Year, 9, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("październik", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 10, 1), new DateTime(DateTime.Today.Year, 10, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("listopad", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 11, 1), new DateTime(DateTime.Today.Year, 11, 1).LastDayOfMonth())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("grudzień", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 12, 1), new DateTime(DateTime.Today.Year, 12, 1).LastDayOfMonth())));
            // Each quarter is found from the first day of its first month: January 1, April 1,
            // July 1 and October 1 of the current year.
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("1 kwartał", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 1, 1).FirstDayOfQuarter(), new DateTime(DateTime.Today.Year, 1, 1).LastDayOfQuarter())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("2 kwartał", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 4, 1).FirstDayOfQuarter(), new DateTime(DateTime.Today.Year, 4, 1).LastDayOfQuarter())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("3 kwartał", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 7, 1).FirstDayOfQuarter(), new DateTime(DateTime.Today.Year, 7, 1).LastDayOfQuarter())));
            list.Add(new PELSANIA.RALSAVEL.Classes.QuickAccessDate("4 kwartał", new SelectionRangeEx(new DateTime(DateTime.Today.Year, 10, 1).FirstDayOfQuarter(), new DateTime(DateTime.Today.Year, 10, 1).LastDayOfQuarter())));
            #endregion
            listDateQuickAccess.DataSource = list;
        }
        /// <summary>
        /// Rebuilds the built-in list, replacing any list given to SetPeriodsFromList and
        /// recomputing all ranges from today's date.
        /// </summary>
        public void RestoreDataSource()
        {
            InitDateSource();
        }

        public void SetPeriodsFromList(PELSANIA.RALSAVEL.Classes.QuickAccessDateList list)
        {
            listDateQuickAccess.DataSource = list;
        }
       
        /// <summary>
        /// The designer wires both SelectedIndexChanged and Click here, so clicking an item that is
        /// already selected still republishes it. When the selection is cleared, SelectedItem is
        /// null and nothing is raised.
        /// </summary>
        private void listDateQuickAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listDateQuickAccess.SelectedItem!=null)
            {
                SelectedRange = ((PELSANIA.RALSAVEL.Classes.QuickAccessDate)listDateQuickAccess.SelectedItem).SelectionDate;
                selectedTag = ((PELSANIA.RALSAVEL.Classes.QuickAccessDate)listDateQuickAccess.SelectedItem).Tag;
                // ItemChanged fires before ItemClose so handlers of the close event can already
                // read the new SelectedRange and SelectedTag.
                OnItemChanged(EventArgs.Empty);
                OnItemClose(EventArgs.Empty);
            }            
        }

        private void DateQuickAccess_Enter(object sender, EventArgs e)
        {
            // Clearing the selection on entry means the first pick always counts as a change, even
            // if it is the item chosen last time.
            listDateQuickAccess.SelectedIndex = -1;
        }
        public event EventHandler ItemChanged;

        protected virtual void OnItemChanged(EventArgs e)
        {
            if (ItemChanged != null)
                ItemChanged(this, e);
        }

        public event EventHandler ItemClose;

        protected virtual void OnItemClose(EventArgs e)
        {
            if (ItemClose != null)
                ItemClose(this, e);
        }
        #region IEditValue Members
        /// <summary>
        /// Exposes the range through IEditValue. The setter ignores null, so it cannot clear the
        /// range, and it throws InvalidCastException for any other type. It also leaves the list
        /// selection unchanged.
        /// </summary>
        public object EditValue
        {
            get 
            {
                return this.selectedRange;
            }
            set
            {
                if (value == null) return;
                this.SelectedRange = (SelectionRangeEx)value;
            }
        }
        #endregion
        private void CalcBestSize()
        {
            // The MinimumSize of 230×337 set in the designer still applies, so the control never
            // gets smaller than that.
            Size = listDateQuickAccess.CalcBestSize();
        }

        private void DateQuickAccess_Load(object sender, EventArgs e)
        {
            CalcBestSize();
        }
    }
}
