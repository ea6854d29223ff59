namespace PELSANIA.RALSAVEL.Controls
{
    partial class XmlValidationResultViewer
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControlErrors = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceErrors = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditErrorsKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colLineNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLinePosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNodeType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNamespaceURI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceUri = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEditErrorsKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridControlWarnings = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceWarnings = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewWarnings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMessage1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditWarningsKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colLineNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLinePosition1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNodeType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNamespaceURI1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceUri1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEditWarningsKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditErrorsKomunikat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditErrorsKomunikat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWarnings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWarnings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWarnings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditWarningsKomunikat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditWarningsKomunikat)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            this.splitContainerControl.Panel1.AppearanceCaption.ForeColor = System.Drawing.Color.Red;
            this.splitContainerControl.Panel1.AppearanceCaption.Options.UseForeColor = true;
            this.splitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.splitContainerControl.Panel1.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.splitContainerControl.Panel1.Controls.Add(this.gridControlErrors);
            this.splitContainerControl.Panel1.ShowCaption = true;
            this.splitContainerControl.Panel1.Text = "Błędy";
            // 
            // splitContainerControl.Panel2
            // 
            this.splitContainerControl.Panel2.AppearanceCaption.ForeColor = System.Drawing.Color.Blue;
            this.splitContainerControl.Panel2.AppearanceCaption.Options.UseForeColor = true;
            this.splitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.splitContainerControl.Panel2.CaptionLocation = DevExpress.Utils.Locations.Right;
            this.splitContainerControl.Panel2.Controls.Add(this.gridControlWarnings);
            this.splitContainerControl.Panel2.ShowCaption = true;
            this.splitContainerControl.Panel2.Text = "Uwagi";
            this.splitContainerControl.Size = new System.Drawing.Size(928, 619);
            this.splitContainerControl.SplitterPosition = 316;
            this.splitContainerControl.TabIndex = 1;
            // 
            // gridControlErrors
            // 
            this.gridControlErrors.DataSource = this.bindingSourceErrors;
            this.gridControlErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlErrors.Location = new System.Drawing.Point(0, 0);
            this.gridControlErrors.MainView = this.gridViewErrors;
            this.gridControlErrors.Name = "gridControlErrors";
            this.gridControlErrors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEditErrorsKomunikat,
            this.repositoryItemMemoEditErrorsKomunikat});
            this.gridControlErrors.Size = new System.Drawing.Size(924, 291);
            this.gridControlErrors.TabIndex = 0;
            this.gridControlErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewErrors});
            // 
            // bindingSourceErrors
            // 
            this.bindingSourceErrors.DataSource = typeof(PELSANIA.RALSAVEL.Classes.XmlValidationCollector.Item);
            // 
            // gridViewErrors
            // 
            this.gridViewErrors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMessage,
            this.colLineNumber,
            this.colLinePosition,
            this.colName,
            this.colValue,
            this.colNodeType,
            this.colNamespaceURI,
            this.colSourceUri});
            this.gridViewErrors.GridControl = this.gridControlErrors;
            this.gridViewErrors.Name = "gridViewErrors";
            this.gridViewErrors.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewErrors.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewErrors.OptionsBehavior.ReadOnly = true;
            this.gridViewErrors.OptionsView.RowAutoHeight = true;
            this.gridViewErrors.OptionsView.ShowGroupPanel = false;
            this.gridViewErrors.ColumnWidthChanged += gridView_ColumnWidthChanged;
            this.gridViewErrors.ColumnPositionChanged += new System.EventHandler(this.gridView_ColumnPositionChanged);
            this.gridViewErrors.FocusedRowObjectChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(this.GridView_FocusedRowObjectChanged);
            // 
            // colMessage
            // 
            this.colMessage.ColumnEdit = this.repositoryItemMemoEditErrorsKomunikat;
            this.colMessage.FieldName = "ClaerMessage";
            this.colMessage.Name = "colMessage";
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 0;
            this.colMessage.Width = 500;
            // 
            // repositoryItemMemoEditErrorsKomunikat
            // 
            this.repositoryItemMemoEditErrorsKomunikat.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEditErrorsKomunikat.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemMemoEditErrorsKomunikat.Name = "repositoryItemMemoEditErrorsKomunikat";
            // 
            // colLineNumber
            // 
            this.colLineNumber.FieldName = "LineNumber";
            this.colLineNumber.MinWidth = 70;
            this.colLineNumber.Name = "colLineNumber";
            this.colLineNumber.OptionsColumn.ReadOnly = true;
            this.colLineNumber.Visible = true;
            this.colLineNumber.VisibleIndex = 1;
            this.colLineNumber.Width = 84;
            // 
            // colLinePosition
            // 
            this.colLinePosition.FieldName = "LinePosition";
            this.colLinePosition.MinWidth = 70;
            this.colLinePosition.Name = "colLinePosition";
            this.colLinePosition.OptionsColumn.ReadOnly = true;
            this.colLinePosition.Visible = true;
            this.colLinePosition.VisibleIndex = 2;
            this.colLinePosition.Width = 84;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 3;
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.ReadOnly = true;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 4;
            this.colValue.Width = 158;
            // 
            // colNodeType
            // 
            this.colNodeType.FieldName = "NodeType";
            this.colNodeType.Name = "colNodeType";
            this.colNodeType.OptionsColumn.ReadOnly = true;
            this.colNodeType.Width = 48;
            // 
            // colNamespaceURI
            // 
            this.colNamespaceURI.FieldName = "NamespaceURI";
            this.colNamespaceURI.Name = "colNamespaceURI";
            this.colNamespaceURI.OptionsColumn.ReadOnly = true;
            this.colNamespaceURI.Width = 293;
            // 
            // colSourceUri
            // 
            this.colSourceUri.FieldName = "SourceUri";
            this.colSourceUri.Name = "colSourceUri";
            // 
            // repositoryItemMemoExEditErrorsKomunikat
            // 
            this.repositoryItemMemoExEditErrorsKomunikat.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoExEditErrorsKomunikat.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemMemoExEditErrorsKomunikat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEditErrorsKomunikat.Name = "repositoryItemMemoExEditErrorsKomunikat";
            this.repositoryItemMemoExEditErrorsKomunikat.ShowIcon = false;
            this.repositoryItemMemoExEditErrorsKomunikat.WordWrap = false;
            // 
            // gridControlWarnings
            // 
            this.gridControlWarnings.DataSource = this.bindingSourceWarnings;
            this.gridControlWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWarnings.Location = new System.Drawing.Point(0, 0);
            this.gridControlWarnings.MainView = this.gridViewWarnings;
            this.gridControlWarnings.Name = "gridControlWarnings";
            this.gridControlWarnings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEditWarningsKomunikat,
            this.repositoryItemMemoEditWarningsKomunikat});
            this.gridControlWarnings.Size = new System.Drawing.Size(924, 268);
            this.gridControlWarnings.TabIndex = 0;
            this.gridControlWarnings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWarnings});
            // 
            // bindingSourceWarnings
            // 
            this.bindingSourceWarnings.DataSource = typeof(PELSANIA.RALSAVEL.Classes.XmlValidationCollector.Item);
            // 
            // gridViewWarnings
            // 
            this.gridViewWarnings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMessage1,
            this.colLineNumber1,
            this.colLinePosition1,
            this.colName1,
            this.colValue1,
            this.colNodeType1,
            this.colNamespaceURI1,
            this.colSourceUri1});
            this.gridViewWarnings.GridControl = this.gridControlWarnings;
            this.gridViewWarnings.Name = "gridViewWarnings";
            this.gridViewWarnings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWarnings.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewWarnings.OptionsBehavior.ReadOnly = true;
            this.gridViewWarnings.OptionsView.RowAutoHeight = true;
            this.gridViewWarnings.OptionsView.ShowGroupPanel = false;
            this.gridViewWarnings.ColumnWidthChanged += gridView_ColumnWidthChanged;
            this.gridViewWarnings.ColumnPositionChanged += new System.EventHandler(this.gridView_ColumnPositionChanged);
            this.gridViewWarnings.FocusedRowObjectChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(this.GridView_FocusedRowObjectChanged);
            // 
            // colMessage1
            // 
            this.colMessage1.ColumnEdit = this.repositoryItemMemoEditWarningsKomunikat;
            this.colMessage1.FieldName = "ClaerMessage";
            this.colMessage1.Name = "colMessage1";
            this.colMessage1.OptionsColumn.ReadOnly = true;
            this.colMessage1.Visible = true;
            this.colMessage1.VisibleIndex = 0;
            this.colMessage1.Width = 535;
            // 
            // repositoryItemMemoEditWarningsKomunikat
            // 
            this.repositoryItemMemoEditWarningsKomunikat.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEditWarningsKomunikat.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemMemoEditWarningsKomunikat.Name = "repositoryItemMemoEditWarningsKomunikat";
            // 
            // colLineNumber1
            // 
            this.colLineNumber1.FieldName = "LineNumber";
            this.colLineNumber1.MinWidth = 70;
            this.colLineNumber1.Name = "colLineNumber1";
            this.colLineNumber1.OptionsColumn.ReadOnly = true;
            this.colLineNumber1.Visible = true;
            this.colLineNumber1.VisibleIndex = 1;
            this.colLineNumber1.Width = 74;
            // 
            // colLinePosition1
            // 
            this.colLinePosition1.FieldName = "LinePosition";
            this.colLinePosition1.MinWidth = 70;
            this.colLinePosition1.Name = "colLinePosition1";
            this.colLinePosition1.OptionsColumn.ReadOnly = true;
            this.colLinePosition1.Visible = true;
            this.colLinePosition1.VisibleIndex = 2;
            this.colLinePosition1.Width = 74;
            // 
            // colName1
            // 
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            this.colName1.OptionsColumn.ReadOnly = true;
            this.colName1.Visible = true;
            this.colName1.VisibleIndex = 3;
            this.colName1.Width = 80;
            // 
            // colValue1
            // 
            this.colValue1.FieldName = "Value";
            this.colValue1.Name = "colValue1";
            this.colValue1.OptionsColumn.ReadOnly = true;
            this.colValue1.Visible = true;
            this.colValue1.VisibleIndex = 4;
            this.colValue1.Width = 158;
            // 
            // colNodeType1
            // 
            this.colNodeType1.FieldName = "NodeType";
            this.colNodeType1.Name = "colNodeType1";
            this.colNodeType1.OptionsColumn.ReadOnly = true;
            this.colNodeType1.Width = 48;
            // 
            // colNamespaceURI1
            // 
            this.colNamespaceURI1.FieldName = "NamespaceURI";
            this.colNamespaceURI1.Name = "colNamespaceURI1";
            this.colNamespaceURI1.OptionsColumn.ReadOnly = true;
            this.colNamespaceURI1.Width = 291;
            // 
            // colSourceUri1
            // 
            this.colSourceUri1.FieldName = "SourceUri";
            this.colSourceUri1.Name = "colSourceUri1";
            // 
            // repositoryItemMemoExEditWarningsKomunikat
            // 
            this.repositoryItemMemoExEditWarningsKomunikat.AutoHeight = false;
            this.repositoryItemMemoExEditWarningsKomunikat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEditWarningsKomunikat.Name = "repositoryItemMemoExEditWarningsKomunikat";
            this.repositoryItemMemoExEditWarningsKomunikat.ShowIcon = false;
            // 
            // XmlValidationResultViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Name = "XmlValidationResultViewer";
            this.Size = new System.Drawing.Size(928, 619);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditErrorsKomunikat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditErrorsKomunikat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWarnings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWarnings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWarnings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditWarningsKomunikat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditWarningsKomunikat)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraGrid.GridControl gridControlErrors;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewErrors;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colLineNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colLinePosition;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colNodeType;
        private DevExpress.XtraGrid.Columns.GridColumn colNamespaceURI;
        private DevExpress.XtraGrid.GridControl gridControlWarnings;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWarnings;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage1;
        private DevExpress.XtraGrid.Columns.GridColumn colLineNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colLinePosition1;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colValue1;
        private DevExpress.XtraGrid.Columns.GridColumn colNodeType1;
        private DevExpress.XtraGrid.Columns.GridColumn colNamespaceURI1;
        private System.Windows.Forms.BindingSource bindingSourceErrors;
        private System.Windows.Forms.BindingSource bindingSourceWarnings;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEditErrorsKomunikat;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEditWarningsKomunikat;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceUri;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceUri1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditErrorsKomunikat;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditWarningsKomunikat;
    }
}
