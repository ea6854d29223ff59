namespace PELSANIA.RALSAVEL.Controls
{
	partial class SendValidationResultViewer
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceErrors = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceWarnings = new System.Windows.Forms.BindingSource(this.components);
			this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.gridControlErrors = new DevExpress.XtraGrid.GridControl();
			this.gridViewErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridControlWarnings = new DevExpress.XtraGrid.GridControl();
			this.gridViewWarnings = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colMessage1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.colGroup1 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
			this.splitContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceErrors
			// 
			this.bindingSourceErrors.AllowNew = false;
			this.bindingSourceErrors.DataSource = typeof(PELSANIA.RALSAVEL.Classes.SendValidationCollector.Item);
			// 
			// bindingSourceWarnings
			// 
			this.bindingSourceWarnings.DataSource = typeof(PELSANIA.RALSAVEL.Classes.SendValidationCollector.Item);
			// 
			// splitContainerControl
			// 
			this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.splitContainerControl.Horizontal = false;
			this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl.LookAndFeel.SkinName = "RALSAVEL-Skin-v2";
			this.splitContainerControl.Name = "splitContainerControl";
			this.splitContainerControl.Panel1.AppearanceCaption.ForeColor = System.Drawing.Color.Red;
			this.splitContainerControl.Panel1.AppearanceCaption.Options.UseForeColor = true;
			this.splitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.splitContainerControl.Panel1.CaptionLocation = DevExpress.Utils.Locations.Right;
			this.splitContainerControl.Panel1.Controls.Add(this.gridControlErrors);
			this.splitContainerControl.Panel1.ShowCaption = true;
			this.splitContainerControl.Panel1.Text = "Błędy";
			this.splitContainerControl.Panel2.AppearanceCaption.ForeColor = System.Drawing.Color.Blue;
			this.splitContainerControl.Panel2.AppearanceCaption.Options.UseForeColor = true;
			this.splitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.splitContainerControl.Panel2.CaptionLocation = DevExpress.Utils.Locations.Right;
			this.splitContainerControl.Panel2.Controls.Add(this.gridControlWarnings);
			this.splitContainerControl.Panel2.ShowCaption = true;
			this.splitContainerControl.Panel2.Text = "Uwagi";
			this.splitContainerControl.Size = new System.Drawing.Size(822, 613);
			this.splitContainerControl.SplitterPosition = 358;
			this.splitContainerControl.TabIndex = 0;
			// 
			// gridControlErrors
			// 
			this.gridControlErrors.DataSource = this.bindingSourceErrors;
			this.gridControlErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlErrors.Location = new System.Drawing.Point(0, 0);
			this.gridControlErrors.MainView = this.gridViewErrors;
			this.gridControlErrors.Name = "gridControlErrors";
			this.gridControlErrors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemMemoEdit});
			this.gridControlErrors.Size = new System.Drawing.Size(818, 335);
			this.gridControlErrors.TabIndex = 0;
			this.gridControlErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewErrors});
			// 
			// gridViewErrors
			// 
			this.gridViewErrors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colMessage,
			this.colGroup});
			this.gridViewErrors.GridControl = this.gridControlErrors;
			this.gridViewErrors.GroupCount = 1;
			this.gridViewErrors.Name = "gridViewErrors";
			this.gridViewErrors.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewErrors.OptionsBehavior.Editable = false;
			this.gridViewErrors.OptionsBehavior.ReadOnly = true;
			this.gridViewErrors.OptionsView.RowAutoHeight = true;
			this.gridViewErrors.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewErrors.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridView_ColumnWidthChanged);
			this.gridViewErrors.ColumnPositionChanged += new System.EventHandler(this.gridView_ColumnPositionChanged);
			// 
			// colMessage
			// 
			this.colMessage.AppearanceCell.Options.UseTextOptions = true;
			this.colMessage.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colMessage.ColumnEdit = this.repositoryItemMemoEdit;
			this.colMessage.FieldName = "UPO";
			this.colMessage.Name = "colMessage";
			this.colMessage.Visible = true;
			this.colMessage.VisibleIndex = 0;
			// 
			// repositoryItemMemoEdit
			// 
			this.repositoryItemMemoEdit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemMemoEdit.Appearance.Options.UseTextOptions = true;
			this.repositoryItemMemoEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
			this.repositoryItemMemoEdit.ReadOnly = true;
			// 
			// colGroup
			// 
			this.colGroup.FieldName = "Group";
			this.colGroup.Name = "colGroup";
			this.colGroup.Visible = true;
			this.colGroup.VisibleIndex = 1;
			// 
			// gridControlWarnings
			// 
			this.gridControlWarnings.DataSource = this.bindingSourceWarnings;
			this.gridControlWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlWarnings.Location = new System.Drawing.Point(0, 0);
			this.gridControlWarnings.MainView = this.gridViewWarnings;
			this.gridControlWarnings.Name = "gridControlWarnings";
			this.gridControlWarnings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemMemoEdit1});
			this.gridControlWarnings.Size = new System.Drawing.Size(818, 222);
			this.gridControlWarnings.TabIndex = 0;
			this.gridControlWarnings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewWarnings});
			// 
			// gridViewWarnings
			// 
			this.gridViewWarnings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colMessage1,
			this.colGroup1});
			this.gridViewWarnings.GridControl = this.gridControlWarnings;
			this.gridViewWarnings.GroupCount = 1;
			this.gridViewWarnings.Name = "gridViewWarnings";
			this.gridViewWarnings.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewWarnings.OptionsBehavior.Editable = false;
			this.gridViewWarnings.OptionsBehavior.ReadOnly = true;
			this.gridViewWarnings.OptionsView.RowAutoHeight = true;
			this.gridViewWarnings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup1, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewWarnings.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridView_ColumnWidthChanged);
			this.gridViewWarnings.ColumnPositionChanged += new System.EventHandler(this.gridView_ColumnPositionChanged);
			// 
			// colMessage1
			// 
			this.colMessage1.AppearanceCell.Options.UseTextOptions = true;
			this.colMessage1.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colMessage1.ColumnEdit = this.repositoryItemMemoEdit1;
			this.colMessage1.FieldName = "UPO";
			this.colMessage1.Name = "colMessage1";
			this.colMessage1.Visible = true;
			this.colMessage1.VisibleIndex = 0;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
			this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			this.repositoryItemMemoEdit1.ReadOnly = true;
			// 
			// colGroup1
			// 
			this.colGroup1.FieldName = "Group";
			this.colGroup1.Name = "colGroup1";
			this.colGroup1.Visible = true;
			this.colGroup1.VisibleIndex = 1;
			// 
			// SendValidationResultViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl);
			this.Name = "SendValidationResultViewer";
			this.Size = new System.Drawing.Size(822, 613);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
			this.splitContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.BindingSource bindingSourceErrors;
		private System.Windows.Forms.BindingSource bindingSourceWarnings;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
		private DevExpress.XtraGrid.GridControl gridControlErrors;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewErrors;
		private DevExpress.XtraGrid.GridControl gridControlWarnings;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewWarnings;
		private DevExpress.XtraGrid.Columns.GridColumn colMessage;
		private DevExpress.XtraGrid.Columns.GridColumn colGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colMessage1;
		private DevExpress.XtraGrid.Columns.GridColumn colGroup1;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
	}
}
