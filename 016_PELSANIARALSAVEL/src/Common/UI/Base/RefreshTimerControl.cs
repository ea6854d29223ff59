/*
 * Shows a countdown beside a refresh button and asks the attached grid to refresh each time the
 * countdown runs out. StartTimer stores the grid and starts the one-second designer timer, and
 * every tick shortens ActualTime and rewrites the label.
 */
using System;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.Common.UI.Interfaces;

namespace PELSANIA.RALSAVEL.Common.UI.Base
{
    public partial class RefreshTimerControl : XtraUserControl
    {
        private string timeFormat = @"mm\:ss";
        private IGridRefreshControl Control { get; set; }

        public double PeriodTime => TimeSpan.FromMinutes(16).TotalMilliseconds;
        public double ActualTime { get; set; }

        public RefreshTimerControl()
        {
            InitializeComponent();

            btnRefresh.ImageOptions.Image = Ikony.s16.refresh;
            ActualTime = PeriodTime;

        }

        public string TimeFormat
        {
            get => timeFormat;
            set => timeFormat = value;
        }

        public DevExpress.XtraLayout.Utils.LayoutVisibility TimeLabelVisible
        {
            get => sliTime.Visibility;
            set => sliTime.Visibility = value;
        }

        public void StartTimer(IGridRefreshControl control)
        {
            // Control must be set here before the first tick or button click, since both call it.
            Control = control;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Interval is 1000 ms, so starting from 960000 ms (16 min) the first tick leaves
            // 959000 ms and the label shows 958000 ms, which is 15:58.
            ActualTime -= timer.Interval;
            if (ActualTime > 0)
                sliTime.Text = TimeSpan.FromMilliseconds(ActualTime - timer.Interval).ToString(TimeFormat); //- pokazujemy odliczony czas
            else
            {
                // Once ActualTime reaches zero or below, the grid is refreshed, the count restarts
                // from PeriodTime and the label shows 16:00.
                Control.GridRefresh();
                ActualTime = PeriodTime;
                sliTime.Text = TimeSpan.FromMilliseconds(ActualTime).ToString(TimeFormat);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refreshes at once without resetting ActualTime, so the countdown carries on.
            Control.GridRefresh();
        }
    }
}
