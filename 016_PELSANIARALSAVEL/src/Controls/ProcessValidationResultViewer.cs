/*
 * A user control that shows process validation errors and warnings in two stacked, read-only grids
 * grouped by Group. Setting Collector passes its Errors and Warnings to the two binding sources.
 * Every data source change, and each RefreshDataSources call, recomputes the panel captions and
 * which panels are visible. Moving or resizing a column in one grid is copied to the same column
 * in the other grid, so both grids keep one layout.
 */
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Interfaces;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Controls
{
    public partial class ProcessValidationResultViewer : UserControl, IValidationResultViewer<ProcessValidationCollector>
    {
        /// <summary>
        /// Backing field set only by Collector's setter; UpdateTitles reads its limits and totals.
        /// </summary>
        private ProcessValidationCollector collector;

        [Category("Data")]
        [Description("Obiekt ProcessValidationCollector")]
        public ProcessValidationCollector Collector
        {
            get => collector;
            set 
            {
                // Stored before the data sources are set, because each data source setter calls
                // UpdateTitles, which reads the new collector's counts; a null collector clears
                // both sources.
                collector = value;
                DataSourceErrors = Collector?.Errors;
                DataSourceWarnings = Collector?.Warnings;
            }
        }

        [AttributeProvider(typeof(IListSource))]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Data")]
        [Description("Źródło danych listy błędów")]
        public object DataSourceErrors
        {
            get => bindingSourceErrors.DataSource;
            set 
            {
                bindingSourceErrors.DataSource = value;
                UpdateTitles();
            }
        }

        [AttributeProvider(typeof(IListSource))]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Data")]
        [Description("Źródło danych listy uwag")]
        public object DataSourceWarnings
        {
            get => bindingSourceWarnings.DataSource;
            set 
            {
                bindingSourceWarnings.DataSource = value;
                UpdateTitles();
            }
        }

        public ProcessValidationResultViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-reads rows the collector added or removed in its existing lists, then refreshes the
        /// captions.
        /// </summary>
        public void RefreshDataSources()
        {
            gridControlErrors.RefreshDataSource();
            gridControlWarnings.RefreshDataSource();
            UpdateTitles();
        }

        private void UpdateTitles()
        {
            string countInfo;
            // Appends " z <total>" only when a nonzero limit is exceeded; e.g. 100 bound rows,
            // MaxErrors 100, ErrorsCount 250 gives "Lista błędów - (100 z 250)".
            countInfo = Collector != null && Collector.MaxErrors != 0 && Collector.ErrorsCount > Collector.MaxErrors ? " z " + Collector.ErrorsCount.ToString("N0") : "";
            splitContainerControl.Panel1.Text = string.Format("Lista błędów - ({0:N0}{1})", bindingSourceErrors != null ? bindingSourceErrors.Count : 0, countInfo);

            countInfo = Collector != null && Collector.MaxWarnings != 0 && Collector.WarningsCount > Collector.MaxWarnings ? " z " + Collector.WarningsCount.ToString("N0") : "";
            splitContainerControl.Panel2.Text = string.Format("Lista uwag - ({0:N0}{1})", bindingSourceWarnings != null ? bindingSourceWarnings.Count : 0, countInfo);

            // Errors decide first: with no errors only the warnings panel shows, even when
            // warnings are empty too.
            if (bindingSourceErrors == null || bindingSourceErrors.Count == 0)
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel2;
            else if (bindingSourceWarnings == null || bindingSourceWarnings.Count == 0)
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
            else
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Both;
        }

        /// <summary>
        /// Returns null for any view other than the two grids.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView OppositeGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (view == gridViewErrors)
                return gridViewWarnings;
            else if (view == gridViewWarnings)
                return gridViewErrors;
            else
                return null;
        }

        private void gridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            var column = sender as DevExpress.XtraGrid.Columns.GridColumn;
            var anotherView = OppositeGridView(column.View as DevExpress.XtraGrid.Views.Grid.GridView);
            // AbsoluteIndex works in the other view because both views declare message then group
            // in the same order.
            anotherView.Columns[column.AbsoluteIndex].VisibleIndex = column.VisibleIndex;
        }

        private void gridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            var anotherView = OppositeGridView(e.Column.View as DevExpress.XtraGrid.Views.Grid.GridView);
            // Same index pairing as in the position handler, so the matching column gets the new
            // width.
            anotherView.Columns[e.Column.AbsoluteIndex].Width = e.Column.Width;
        }
    }
}
