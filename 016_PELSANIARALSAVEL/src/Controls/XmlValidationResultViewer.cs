/*
 * Shows the results held by an XmlValidationCollector in two read-only grids, errors on top and
 * warnings below. Assigning Collector rebinds both grids, and each rebind rewrites the panel
 * captions with row counts. Moving or resizing a column in either grid copies that change to the
 * other grid, so the two grids keep the same layout. Focusing a row raises SetTextEditorSelection
 * with the matching item, so a subscriber can select that spot in a text editor.
 */
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Interfaces;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;

namespace PELSANIA.RALSAVEL.Controls
{
    public partial class XmlValidationResultViewer : UserControl, IValidationResultViewer<XmlValidationCollector>
    {
        private XmlValidationCollector collector;

        [Category("Data")]
        [Description("Obiekt XmlValidationCollector")]
        public XmlValidationCollector Collector
        {
            get
            {
                return collector;
            }
            set
            {
                // Assigning null clears both grids, because the null-conditional reads give both
                // binding sources a null DataSource.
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
            get
            {
                return this.bindingSourceErrors.DataSource;
            }
            set
            {
                // The caption shows the bound row count, so it has to be recomputed after every
                // rebind.
                this.bindingSourceErrors.DataSource = value;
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
            get
            {
                return this.bindingSourceWarnings.DataSource;
            }
            set
            {
                this.bindingSourceWarnings.DataSource = value;
                UpdateTitles();
            }
        }

        public XmlValidationResultViewer()
        {
            InitializeComponent();

            // These handlers are attached after InitializeComponent because that is where the
            // repository items are created.
            repositoryItemMemoExEditErrorsKomunikat.QueryPopUp += repositoryItemMemoExEditErrorsKomunikat_QueryPopUp;
            repositoryItemMemoExEditWarningsKomunikat.QueryPopUp += repositoryItemMemoExEditWarningsKomunikat_QueryPopUp;
        }

        /// <summary>
        /// Metoda służy do odświeżania widoku listy błędów i listy uwag
        /// </summary>
        public void RefreshDataSources()
        {
            // Call this after the collector's lists change without being reassigned, so the grids
            // and the caption counts pick up the new rows.
            this.gridControlErrors.RefreshDataSource();
            this.gridControlWarnings.RefreshDataSource();
            UpdateTitles();
        }

        private void UpdateTitles()
        {
            // The total is added only when a limit is set and exceeded. For example, with
            // MaxErrors 100, ErrorsCount 250 and 100 rows bound, the caption reads "Lista błędów -
            // (100 z 250)". With MaxErrors 0 no total is shown.
            string maxErrorsString = Collector != null && Collector.MaxErrors > 0 && Collector.ErrorsCount > Collector.MaxErrors ? " z " + Collector.ErrorsCount.ToString("N0") : "";
            splitContainerControl.Panel1.Text = $"Lista błędów - ({(this.bindingSourceErrors?.Count ?? 0):N0}{maxErrorsString})";

            string maxWarningsString = Collector != null && Collector.MaxWarnings > 0 && Collector.WarningsCount > Collector.MaxWarnings ? " z " + Collector.WarningsCount.ToString("N0") : "";
            splitContainerControl.Panel2.Text = $"Lista uwag - ({(this.bindingSourceWarnings?.Count ?? 0):N0}{maxWarningsString})";
        }

        /// <summary>
        /// Returns null for any view other than the two grids, so callers pass only those two.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView OppositeGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (view == gridViewErrors) return gridViewWarnings;
            else if (view == gridViewWarnings) return gridViewErrors;
            else return null;
        }

        private void gridView_ColumnPositionChanged(object sender, EventArgs e)
        {
            var col = (sender as DevExpress.XtraGrid.Columns.GridColumn);
            // Looks up the column by AbsoluteIndex, which assumes both views hold the same columns
            // in the same order, as they are added in InitializeComponent.
            OppositeGridView(col.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[col.AbsoluteIndex].VisibleIndex = col.VisibleIndex;
        }

        private void gridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Both grids use this handler, so a width change in either grid is copied to the
            // other.
            OppositeGridView(e.Column.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[e.Column.AbsoluteIndex].Width = e.Column.Width;
        }

        private void repositoryItemMemoExEditErrorsKomunikat_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Makes the popup as wide as the message column is currently shown, and keeps its
            // current height.
            repositoryItemMemoExEditErrorsKomunikat.PopupFormSize = new Size(colMessage.VisibleWidth, repositoryItemMemoExEditErrorsKomunikat.PopupFormSize.Height);
            repositoryItemMemoExEditErrorsKomunikat.PopupFormMinSize = new Size(colMessage.VisibleWidth, repositoryItemMemoExEditErrorsKomunikat.PopupFormSize.Height);
        }

        private void repositoryItemMemoExEditWarningsKomunikat_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Also sizes the popup from colMessage, the message column of the errors grid.
            repositoryItemMemoExEditWarningsKomunikat.PopupFormSize = new Size(colMessage.VisibleWidth, repositoryItemMemoExEditWarningsKomunikat.PopupFormSize.Height);
            repositoryItemMemoExEditWarningsKomunikat.PopupFormMinSize = new Size(colMessage.VisibleWidth, repositoryItemMemoExEditWarningsKomunikat.PopupFormSize.Height);
        }

        /// <summary>
        /// Raised with the focused grid as sender; the item is null when there is no current row.
        /// </summary>
        public event EventHandler<XmlValidationCollector.Item> SetTextEditorSelection;
        private void GridView_FocusedRowObjectChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventArgs e)
        {
            SetTextSelection(sender);
        }

        private void SetTextSelection(object sender)
        {
            XmlValidationCollector.Item item = null;
            // Reads the current item from the binding source that belongs to the grid raising the
            // event. The item stays null for any other sender.
            if (sender == gridViewErrors)
                item = (XmlValidationCollector.Item)bindingSourceErrors.Current;
            else if (sender == gridViewWarnings)
                item = (XmlValidationCollector.Item)bindingSourceWarnings.Current;
            // Nothing is done when there are no subscribers.
            if (SetTextEditorSelection == null) return;

            SetTextEditorSelection(sender, item);
        }
    }
}
