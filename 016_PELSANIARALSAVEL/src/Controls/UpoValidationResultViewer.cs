/*
 * Shows the errors and warnings of an UpoValidationCollector in two read-only grids, one in each
 * panel of a vertical split container. Assigning Collector binds its Errors and Warnings lists to
 * the two binding sources. Each such assignment, and each call to RefreshDataSources, rewrites the
 * panel captions with row counts and shows or hides the panels. Column moves and width changes in
 * one grid are copied to the other, so both grids keep the same layout.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.ComponentModel;


using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Interfaces;

using DevExpress.XtraEditors;

#endregion

namespace PELSANIA.RALSAVEL.Controls
{
    public partial class UpoValidationResultViewer : UserControl, IValidationResultViewer<UpoValidationCollector>
    {
        public UpoValidationResultViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigned only by the Collector setter; UpdateTitles reads its MaxErrors, MaxWarnings,
        /// ErrorsCount and WarningsCount.
        /// </summary>
        private UpoValidationCollector collector;
        /*
         * Udostępnianie danych, ale zależnie od obecności w Collectorze błędów/uwag inne zakładki będą zamykana/otwierana
         */
        [Category("Data")]
        [Description("Obiekt UpoValidationCollector")]        
        public UpoValidationCollector Collector
        {
            get { return collector; }
            set
            {
                collector = value;
                // Each of these two assignments runs UpdateTitles, so captions are computed twice
                // per assignment; a null collector unbinds both grids.
                DataSourceErrors = Collector != null ? Collector.Errors : null;
                DataSourceWarnings = Collector != null ? Collector.Warnings : null;
            }
        }

        /*
         * Właściwości standardowo powiązane z BindingSource
         */
        [Category("Data")]
        [Description("Źródło danych listy błędów")]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(""), RefreshProperties(RefreshProperties.Repaint)]
        public object DataSourceErrors
        {
            get
            {
                return bindingSourceErrors.DataSource;
            }
            set
            {
                // Caption counts and panel visibility are recomputed right after the new source is
                // bound, so they follow it.
                bindingSourceErrors.DataSource = value;
                UpdateTitles();
            }
        }

        [Category("Data")]
        [Description("Źródło danych listy uwag")]
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(""), RefreshProperties(RefreshProperties.Repaint)]
        public object DataSourceWarnings
        {
            get
            {
                return bindingSourceWarnings.DataSource;
            }
            set
            {
                bindingSourceWarnings.DataSource = value;
                UpdateTitles();
            }
        }

        #region Metody prywatne

        public void RefreshDataSources()
        {
            // Needed after the collector's lists change in place, because the binding sources are
            // not reassigned then and the grids and captions would otherwise go stale.
            gridControlErrors.RefreshDataSource();
            gridControlWarnings.RefreshDataSource();
            UpdateTitles();
        }

        /// <summary>
        /// Aktualizacja tytułów kontrolek w SplitContainerControl wraz z ewnt. przełączaniam widoczności paneli
        /// ma sens o ile panele są ustawiane jako Collapsibled i ➩ PanelVisibility
        /// </summary>
        private void UpdateTitles()
        {
            // aktualizacja tytułu w sekcji błędów
            string infoMax = Collector != null && Collector.MaxErrors != 0 && Collector.ErrorsCount > Collector.MaxErrors ? " z " + Collector.ErrorsCount.ToString("N0") : "";
            // Worked example: MaxErrors 100, ErrorsCount 250 and 100 bound rows give "Lista błędów
            // - (100 z 250)". A MaxErrors of 0, or a count not above the limit, adds no suffix.
            splitContainerControl.Panel1.Text = string.Format("Lista błędów - ({0:N0}{1})", bindingSourceErrors != null ? bindingSourceErrors.Count : 0, infoMax);

            // aktualizacja tytułu w sekcji ostrzeżeń
            infoMax = Collector != null && Collector.MaxWarnings != 0 && Collector.WarningsCount > Collector.MaxWarnings ? " z " + Collector.WarningsCount.ToString("N0") : "";
            // After both captions are set, an empty error list shows only the warnings panel, even
            // when warnings are empty as well. Otherwise an empty warning list shows only the
            // errors panel, and both panels appear only when both lists have rows.
            splitContainerControl.Panel2.Text = string.Format("Lista uwag - ({0:N0}{1})", bindingSourceWarnings != null ? bindingSourceWarnings.Count : 0, infoMax);

            // przełączanie widotcności sekcji dostępns gdy właściwość Collapsibled jest ustawiona na true 
            if ((bindingSourceErrors == null || bindingSourceErrors.Count == 0)) splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel2;
            else if ((bindingSourceWarnings == null || bindingSourceWarnings.Count == 0)) splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;
            else splitContainerControl.PanelVisibility = SplitPanelVisibility.Both;
        }

        private DevExpress.XtraGrid.Views.Grid.GridView OppositeGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // Maps each grid view to the other one and returns null for any other view.
            if (view == gridViewErrors)
                return gridViewWarnings;
            else if (view == gridViewWarnings)
                return gridViewErrors;
            else
                return null;
        }

        private void gridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn sourceColumn = sender as DevExpress.XtraGrid.Columns.GridColumn;
            // Both views list the message column and then the group column, so the same
            // AbsoluteIndex finds the matching column in the other grid.
            OppositeGridView(sourceColumn.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[sourceColumn.AbsoluteIndex].VisibleIndex = sourceColumn.VisibleIndex;
        }

        private void gridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Widths are mirrored by the same index mapping, so the columns of both grids stay the
            // same size.
            OppositeGridView(e.Column.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[e.Column.AbsoluteIndex].Width = e.Column.Width;
        }

        #endregion
    }
}
