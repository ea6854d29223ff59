/*
 * Shows a collector's errors and warnings in two read-only grids, one per panel of a vertical
 * split container. Assigning Collector fills both binding sources, and each fill renames the panel
 * captions with item counts and picks which panels are visible. Column width and position changes
 * made in either grid are copied to the other, so both grids keep the same layout.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace PELSANIA.RALSAVEL.Controls
{
	public partial class SendValidationResultViewer : UserControl, Interfaces.IValidationResultViewer<Classes.SendValidationCollector>
	{
		Classes.SendValidationCollector collector;

		[Category("Data")]
		[Description("Obiekt SendValidationCollector")]
		public Classes.SendValidationCollector Collector
		{
			get
			{
				return collector;
			}
			set
			{
				collector = value;
				// Null-conditional access means assigning a null Collector clears both lists
				// instead of throwing.
				DataSourceErrors = Collector?.Errors;
				DataSourceWarnings = Collector?.Warnings;
			}
		}

		[Category("Data")]
		[Description("Źródło danych listy błędów")]
		[AttributeProvider(typeof(IListSource))]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public object DataSourceErrors
		{
			get
			{
				return this.bindingSourceErrors.DataSource;
			}
			set
			{
				this.bindingSourceErrors.DataSource = value;
				UpdateTitles();
			}
		}

		[Category("Data")]
		[Description("Źródło danych listy uwag")]
		[AttributeProvider(typeof(IListSource))]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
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

		public SendValidationResultViewer()
		{
			InitializeComponent();
		}

		public void RefreshDataSources()
		{
			gridControlErrors.RefreshDataSource();
			gridControlWarnings.RefreshDataSource();
			UpdateTitles();
		}

		void UpdateTitles()
		{
			// The " z N" suffix appears only when a nonzero limit is exceeded. For example, with
			// MaxErrors 100, ErrorsCount 250 and 100 bound items, the caption reads "Lista błędów
			// - (100 z 250)".
			string info = Collector != null && Collector.MaxErrors != 0 && Collector.ErrorsCount > Collector.MaxErrors ? " z " + Collector.ErrorsCount.ToString("N0") : "";
			splitContainerControl.Panel1.Text = string.Format("Lista błędów - ({0:N0}{1})", bindingSourceErrors != null ? bindingSourceErrors.Count : 0, info);
			info = Collector != null && Collector.MaxWarnings != 0 && Collector.WarningsCount > Collector.MaxWarnings ? " z " + Collector.WarningsCount.ToString("N0") : "";
			splitContainerControl.Panel2.Text = string.Format("Lista uwag - ({0:N0}{1})", bindingSourceWarnings != null ? bindingSourceWarnings.Count : 0, info);

			// Errors are checked first, so when both lists are empty only the warnings panel stays
			// visible.
			if ((bindingSourceErrors == null || bindingSourceErrors.Count == 0))
				splitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
			else if ((bindingSourceWarnings == null || bindingSourceWarnings.Count == 0))
				splitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
			else
				splitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
		}

		DevExpress.XtraGrid.Views.Grid.GridView OppositeGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			if (view == gridViewErrors)
				return gridViewWarnings;
			else if (view == gridViewWarnings)
				return gridViewErrors;
			// Returns null for any view other than the two grids.
			return null;
		}

		private void gridView_ColumnPositionChanged(object sender, System.EventArgs e)
		{
			GridColumn c = sender as GridColumn;
			// The column is matched by AbsoluteIndex, which relies on both views declaring their
			// columns in the same order.
			OppositeGridView(c.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[c.AbsoluteIndex].VisibleIndex = c.VisibleIndex;
		}

		private void gridView_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
		{
			// Same index-based pairing as the position handler, applied to the column width.
			OppositeGridView(e.Column.View as DevExpress.XtraGrid.Views.Grid.GridView).Columns[e.Column.AbsoluteIndex].Width = e.Column.Width;
		}
	}
}
