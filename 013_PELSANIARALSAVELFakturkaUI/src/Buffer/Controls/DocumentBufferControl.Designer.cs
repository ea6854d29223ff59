using PELSANIA.RALSAVEL.Common.Base.Extensions;
using PELSANIA.RALSAVEL.RD.Base;
namespace PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Controls
{
    
    public class DocumentBufferControl : PELSANIA.RALSAVEL.Common.UI.Buffer.Controls.DocumentBufferControl
    {
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSzczegolyDokumKSeF;
        protected DevExpress.XtraGrid.GridControl gridControlSzczegolyDokumKSeF;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridViewSzczegolyDokumKSeF;
        private DevExpress.XtraGrid.Columns.GridColumn colSTATUSKSEF_OPIS;
        private DevExpress.XtraGrid.Columns.GridColumn colSTATUSBUSINESSLINK_OPIS;
        private DevExpress.XtraGrid.Columns.GridColumn colSTATUSBUSINESSCHECK_OPIS;
        private DevExpress.XtraGrid.Columns.GridColumn colKSEFREFERENCENUMBER;
        private DevExpress.XtraGrid.Columns.GridColumn colKSEFUPOREFERENCE;
        private DevExpress.XtraGrid.Columns.GridColumn colKSEFUPOURL;
        private DevExpress.XtraGrid.Columns.GridColumn colKSEFDATA_WYSLANIA_DT;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnWyslijDoKSeF;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnImportujDoDZ;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnOperacje;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnWyslijDoKontroli;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditLogKomunikat;
        private System.ComponentModel.IContainer components = null;
        
        public DocumentBufferControl()
        {
            this.InitializeComponent();
            this.btnWyslijDoKSeF.SetProperties(new PELSANIA.RALSAVEL.Classes.MenuOperationItem() {ItemShortcutKey = System.Windows.Forms.Keys.F4, OperationName = "Wyślij do KSeF"});
            this.btnImportujDoDZ.SetProperties(new PELSANIA.RALSAVEL.Classes.MenuOperationItem() {ItemShortcutKey = System.Windows.Forms.Keys.F5, OperationName = "Importuj do dokumentów zakupowych"});
            this.btnOperacje.SetProperties(new PELSANIA.RALSAVEL.Classes.MenuOperationItem() {ItemShortcutKey = System.Windows.Forms.Keys.F6, OperationName = "Operacje"});
            this.btnWyslijDoKontroli.SetProperties(new PELSANIA.RALSAVEL.Classes.MenuOperationItem() {ItemShortcutKey = System.Windows.Forms.Keys.F7, OperationName = "Wyślij do kontroli"});
        }
        
        public PELSANIA.RALSAVEL.Fakturka.UI.Buffer.ViewModel.DocumentBufferViewModel DataContext { get; private set; }
        
        public PELSANIA.RALSAVEL.Fakturka.UI.Buffer.ViewModel.DocumentBufferViewModel CreateDataContext(DevExpress.Xpo.Session session)
        {
            return new PELSANIA.RALSAVEL.Fakturka.UI.Buffer.ViewModel.DocumentBufferViewModel(session);
        }
        
        protected override void CreateMainDocumentViewModel(DevExpress.Xpo.Session session, ProductCodeId productCodeId, int idFirmy)
        {
            DataContext = this.CreateDataContext(session);
            base.DocumentBufferViewModel = DataContext;
        }
        
        public DevExpress.Xpo.Session Session { get; private set; }
        
        public override void Connect(DevExpress.Xpo.Session session, ProductCodeId productCodeId, int idFirmy)
        {
            Session = session;
            base.Connect(session, productCodeId, idFirmy);
        }
        
        public override void Disconnect()
        {
            Session = null;
            base.Disconnect();
        }
        
        protected override void CustomXpCollection(DevExpress.Xpo.Session session)
        {
        }
        
        public override bool HandleOnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            return this.btnWyslijDoKSeF.HandleOnKeyDown(e) || base.HandleOnKeyDown(e);
        }
        
        protected override PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection CreateTreeFilterDataSource(DevExpress.Utils.ImageCollection imageCollection)
        {
            imageCollection.AddImage<PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators.StatusKsiegowania>();
            imageCollection.AddImage<PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.SygnaturaDokumentu>();
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection ret = base.CreateTreeFilterDataSource(imageCollection);
            var sprzedaz = ret.GetItemByName("Sprzedaż");
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection statusKsiegowaniaSprzedaz = this.CreateDefaultTreeStatusKsiegowania(imageCollection);
            sprzedaz.AddChild(statusKsiegowaniaSprzedaz);
            var zakup = ret.GetItemByName("Zakup");
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection statusKsiegowaniaZakup = this.CreateDefaultTreeStatusKsiegowania(imageCollection);
            statusKsiegowaniaZakup.Add(PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem.CreateItem(PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators.StatusKsiegowania.LP, "LP=?", imageCollection));
            zakup.AddChild(statusKsiegowaniaZakup);
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem statusDokumentyGw = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem("Dokumenty według statusów");
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection statusKsiegowaniaGw = this.CreateDefaultTreeStatusKsiegowania(imageCollection);
            statusKsiegowaniaGw.Add(PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem.CreateItem(PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators.StatusKsiegowania.LP, "LP=?", imageCollection));
            statusDokumentyGw.AddChild(statusKsiegowaniaGw);
            ret.Add(statusDokumentyGw);
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem sygnaturaDokumentyGw = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem("Dokumenty według typów");
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection statusDokumentu = this.CreateDefaultTreeSygnaturaDokumentow(imageCollection);
            sygnaturaDokumentyGw.AddChild(statusDokumentu);
            ret.Add(sygnaturaDokumentyGw);
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem statusDokumentuItem = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItem("Status dokumentu w buforze");
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection statusDokumentuCol = this.CreateDefaultTreeStatusBufDokumentu(imageCollection);
            statusDokumentuItem.AddChild(statusDokumentuCol);
            ret.Add(statusDokumentuItem);
            return ret;
        }
        
        private PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection CreateDefaultTreeSygnaturaDokumentow(DevExpress.Utils.ImageCollection imageCollection)
        {
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection ret = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection();
            ret.AddItem<PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators.SygnaturaDokumentu>("SYGNATURA=?", imageCollection, true);
            return ret;
        }
        
        protected override void SetTreeDefaultNode()
        {
            base.treeList.FocusedNode = base.treeList.FindNodeByTag(((PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection)(base.treeList.DataSource)).GetItemByName("Dokumenty według statusów").Children.GetItemByName(PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators.StatusKsiegowania.LD.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>(false).Name));
        }
        
        private PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection CreateDefaultTreeStatusBufDokumentu(DevExpress.Utils.ImageCollection imageCollection)
        {
            PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection ret = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListItemCollection();
            ret.AddItem<PELSANIA.RALSAVEL.Fakturka.Model.BUF.Enumerators.StatusBufDokumentu>("KOD_STATUSU= ToStr(?)", imageCollection, true);
            return ret;
        }
        
        private void btnWyslijDoKSeF_Click(object sender, System.EventArgs e)
        {
            WyslijDoKSeF();
        }
        
        private void btnWyslijDoBusinessCheck_Click(object sender, System.EventArgs e)
        {
            WyslijDoBusinessCheck();
        }
        
        private System.Collections.Generic.List<T> GetSelectedDocuments<T>(DevExpress.XtraGrid.Views.Base.ColumnView columnView) where T : class
        {
            System.Collections.Generic.List<T> ret = new System.Collections.Generic.List<T>();
            if ((columnView.SelectedRowsCount > 0))
            {
                for (int i = 0; (i < columnView.SelectedRowsCount); i++)
                {
                    int rowIndex = columnView.GetSelectedRows()[i];
                    T ret_2 = ((T)(columnView.GetRow(rowIndex)));
                    if ((ret_2 != null))
                    {
                        ret.Add(ret_2);
                    }
                }
            }
            else
            {
                T ret_2 = ((T)(columnView.GetFocusedRow()));
                if ((ret_2 != null))
                {
                    ret.Add(ret_2);
                }
            }
            return ret;
        }
        
        public override void GridRefresh()
        {
            base.GridRefresh();
        }
        
        public void WyslijDoKSeF()
        {
            int businessCheck = 0;
            PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT doc = ((PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT)(bandedGridViewDok.GetRow(bandedGridViewDok.FocusedRowHandle)));
            System.Collections.Generic.List<PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT> selectedDocuments = this.GetSelectedDocuments<PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT>(bandedGridViewDok);
            DataContext.WyslijDoKSeF(doc, selectedDocuments, businessCheck);
        }
        
        public void WyslijDoBusinessCheck()
        {
            int businessCheck = 1;
            PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT doc = ((PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT)(bandedGridViewDok.GetRow(bandedGridViewDok.FocusedRowHandle)));
            System.Collections.Generic.List<PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT> selectedDocuments = this.GetSelectedDocuments<PELSANIA.RALSAVEL.Common.Model.BUF.BUF_DOKUMENT>(bandedGridViewDok);
            DataContext.WyslijDoKSeF(doc, selectedDocuments, businessCheck);
        }
        
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode6 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode7 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode8 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode9 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode10 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode11 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode12 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode13 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode14 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode15 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode16 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode17 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode18 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode19 = new DevExpress.XtraGrid.GridLevelNode();
            this.btnWyslijDoKSeF = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnImportujDoDZ = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnOperacje = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnWyslijDoKontroli = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.xtraTabPageSzczegolyDokumKSeF = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlSzczegolyDokumKSeF = new DevExpress.XtraGrid.GridControl();
            this.gridViewSzczegolyDokumKSeF = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSTATUSKSEF_OPIS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTATUSBUSINESSLINK_OPIS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTATUSBUSINESSCHECK_OPIS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKSEFREFERENCENUMBER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKSEFUPOREFERENCE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKSEFUPOURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKSEFDATA_WYSLANIA_DT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditLogKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBtn)).BeginInit();
            this.panelControlBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPozDok)).BeginInit();
            this.xtraTabPageSzczegolyDokumKSeF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSzczegolyDokumKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSzczegolyDokumKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditLogKomunikat)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageSzczegolyDokumKSeF});
            this.xtraTabControl.Controls.SetChildIndex(this.xtraTabPageSzczegolyDokumKSeF, 0);
            // 
            // panelControlBtn
            // 
            this.panelControlBtn.Controls.Add(this.btnWyslijDoKSeF);
            this.panelControlBtn.Controls.Add(this.btnWyslijDoKontroli);
            this.panelControlBtn.Controls.Add(this.btnOperacje);
            this.panelControlBtn.Controls.Add(this.btnImportujDoDZ);
            this.panelControlBtn.Controls.SetChildIndex(this.btnUsun, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnZamknij, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnPodgladZalacznika, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnImportujDoDZ, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnOperacje, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnWyslijDoKontroli, 0);
            this.panelControlBtn.Controls.SetChildIndex(this.btnWyslijDoKSeF, 0);
            this.btnPodgladZalacznika.Location = new System.Drawing.Point(305, 14);
            this.btnUsun.Location = new System.Drawing.Point(225, 14);
            this.btnZamknij.Location = new System.Drawing.Point(1001, 14);
            this.btnImportFA.Location = new System.Drawing.Point(628, 14);
            // 
            // colNUMER
            // 
            this.colNUMER.OptionsFilter.AllowFilter = false;
            this.colNUMER.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colNUMER.Width = 162;
            // 
            // colWARTOSC_NETTO
            // 
            this.colWARTOSC_NETTO.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_NETTO.OptionsFilter.AllowFilter = false;
            // 
            // colKWOTA_VAT
            // 
            this.colKWOTA_VAT.OptionsColumn.AllowEdit = false;
            this.colKWOTA_VAT.OptionsFilter.AllowFilter = false;
            // 
            // colWARTOSC_BRUTTO
            // 
            this.colWARTOSC_BRUTTO.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_BRUTTO.OptionsFilter.AllowFilter = false;
            // 
            // colWARTOSC_NETTO_WAL
            // 
            this.colWARTOSC_NETTO_WAL.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_NETTO_WAL.OptionsFilter.AllowFilter = false;
            // 
            // colKWOTA_VAT_WAL
            // 
            this.colKWOTA_VAT_WAL.OptionsColumn.AllowEdit = false;
            this.colKWOTA_VAT_WAL.OptionsFilter.AllowFilter = false;
            // 
            // colWARTOSC_BRUTTO_WAL
            // 
            this.colWARTOSC_BRUTTO_WAL.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_BRUTTO_WAL.OptionsFilter.AllowFilter = false;
            // 
            // colSYM_WAL
            // 
            this.colSYM_WAL.OptionsColumn.AllowEdit = false;
            this.colSYM_WAL.OptionsFilter.AllowFilter = false;
            // 
            // colDATA_WYSTAWIENIA
            // 
            this.colDATA_WYSTAWIENIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_WYSTAWIENIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_WYSTAWIENIA.OptionsColumn.AllowEdit = false;
            this.colDATA_WYSTAWIENIA.OptionsFilter.AllowFilter = false;
            // 
            // colDATA_SPRZEDAZY
            // 
            this.colDATA_SPRZEDAZY.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_SPRZEDAZY.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_SPRZEDAZY.OptionsColumn.AllowEdit = false;
            this.colDATA_SPRZEDAZY.OptionsFilter.AllowFilter = false;
            // 
            // colDATA_OTRZYMANIA
            // 
            this.colDATA_OTRZYMANIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_OTRZYMANIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_OTRZYMANIA.OptionsColumn.AllowEdit = false;
            this.colDATA_OTRZYMANIA.OptionsFilter.AllowFilter = false;
            // 
            // colTERMIN_PLATNOSCI
            // 
            this.colTERMIN_PLATNOSCI.AppearanceCell.Options.UseTextOptions = true;
            this.colTERMIN_PLATNOSCI.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTERMIN_PLATNOSCI.OptionsColumn.AllowEdit = false;
            this.colTERMIN_PLATNOSCI.OptionsFilter.AllowFilter = false;
            // 
            // colDATA_POTWIERDZENIA
            // 
            this.colDATA_POTWIERDZENIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_POTWIERDZENIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_POTWIERDZENIA.OptionsColumn.AllowEdit = false;
            this.colDATA_POTWIERDZENIA.OptionsFilter.AllowFilter = false;
            // 
            // colUWAGI
            // 
            this.colUWAGI.OptionsColumn.AllowEdit = false;
            this.colUWAGI.OptionsFilter.AllowFilter = false;
            // 
            // colKONTRAHENT_KLUCZ
            // 
            this.colKONTRAHENT_KLUCZ.OptionsColumn.AllowEdit = false;
            this.colKONTRAHENT_KLUCZ.OptionsFilter.AllowFilter = false;
            this.colKONTRAHENT_KLUCZ.Width = 280;
            // 
            // colSYGNATURA
            // 
            this.colSYGNATURA.OptionsColumn.AllowEdit = false;
            // 
            // gridViewPozDok
            // 
            this.gridViewPozDok.OptionsSelection.MultiSelect = true;
            this.gridViewPozDok.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            this.gridViewPozDok.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewPozDok.OptionsView.BestFitMaxRowCount = 50;
            this.gridViewPozDok.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gridViewPozDok.OptionsView.ColumnAutoWidth = false;
            this.gridViewPozDok.OptionsView.ShowGroupPanel = false;
            // 
            // btnWyslijDoKSeF
            // 
            this.btnWyslijDoKSeF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWyslijDoKSeF.ButtonText = "WyslijDoKSeF";
            this.btnWyslijDoKSeF.ButtonToolTip = "";
            this.btnWyslijDoKSeF.Location = new System.Drawing.Point(7, 5);
            this.btnWyslijDoKSeF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnWyslijDoKSeF.Name = "btnWyslijDoKSeF";
            this.btnWyslijDoKSeF.Size = new System.Drawing.Size(87, 47);
            this.btnWyslijDoKSeF.TabIndex = 10;
            this.btnWyslijDoKSeF.ButtonClick += new System.EventHandler(this.btnWyslijDoKSeF_Click);
            // 
            // btnImportujDoDZ
            // 
            this.btnImportujDoDZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportujDoDZ.ButtonText = "ImportujDoDZ";
            this.btnImportujDoDZ.ButtonToolTip = "";
            this.btnImportujDoDZ.Location = new System.Drawing.Point(103, 5);
            this.btnImportujDoDZ.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnImportujDoDZ.Name = "btnImportujDoDZ";
            this.btnImportujDoDZ.Size = new System.Drawing.Size(115, 47);
            this.btnImportujDoDZ.TabIndex = 11;
            // 
            // btnOperacje
            // 
            this.btnOperacje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOperacje.ButtonText = "Operacje";
            this.btnOperacje.ButtonToolTip = "";
            this.btnOperacje.Location = new System.Drawing.Point(416, 5);
            this.btnOperacje.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOperacje.Name = "btnOperacje";
            this.btnOperacje.Size = new System.Drawing.Size(100, 47);
            this.btnOperacje.TabIndex = 12;
            // 
            // btnWyslijDoKontroli
            // 
            this.btnWyslijDoKontroli.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWyslijDoKontroli.ButtonText = "WyslijDoKontroli";
            this.btnWyslijDoKontroli.ButtonToolTip = "";
            this.btnWyslijDoKontroli.Location = new System.Drawing.Point(522, 5);
            this.btnWyslijDoKontroli.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWyslijDoKontroli.Name = "btnWyslijDoKontroli";
            this.btnWyslijDoKontroli.Size = new System.Drawing.Size(100, 47);
            this.btnWyslijDoKontroli.TabIndex = 13;
            this.btnWyslijDoKontroli.ButtonClick += new System.EventHandler(this.btnWyslijDoBusinessCheck_Click);
            // 
            // xtraTabPageSzczegolyDokumKSeF
            // 
            this.xtraTabPageSzczegolyDokumKSeF.Controls.Add(this.gridControlSzczegolyDokumKSeF);
            this.xtraTabPageSzczegolyDokumKSeF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabPageSzczegolyDokumKSeF.Name = "xtraTabPageSzczegolyDokumKSeF";
            this.xtraTabPageSzczegolyDokumKSeF.Size = new System.Drawing.Size(777, 121);
            this.xtraTabPageSzczegolyDokumKSeF.Text = "Szczegóły dokumentu KSeF";
            // 
            // gridControlSzczegolyDokumKSeF
            // 
            this.gridControlSzczegolyDokumKSeF.DataMember = "BufSzczegolyDokumKSeF";
            this.gridControlSzczegolyDokumKSeF.DataSource = this.xpCollection;
            this.gridControlSzczegolyDokumKSeF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSzczegolyDokumKSeF.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            gridLevelNode1.RelationName = "BufAdresy";
            gridLevelNode2.RelationName = "BufPozycje";
            gridLevelNode3.RelationName = "BufVat";
            gridLevelNode4.RelationName = "BufZalaczniki";
            gridLevelNode5.RelationName = "BufZaliczki";
            gridLevelNode6.RelationName = "BufDokumentLog";
            gridLevelNode7.RelationName = "BufDokumentAtrybut";
            gridLevelNode8.RelationName = "BufSzczegolyDokumKSeF";
            gridLevelNode9.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3,
            gridLevelNode4,
            gridLevelNode5,
            gridLevelNode6,
            gridLevelNode7,
            gridLevelNode8});
            gridLevelNode9.RelationName = "BufDokumenty";
            gridLevelNode10.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode9});
            gridLevelNode10.RelationName = "ID_FIRMY";
            gridLevelNode11.RelationName = "BufAdresy";
            gridLevelNode12.RelationName = "BufPozycje";
            gridLevelNode13.RelationName = "BufVat";
            gridLevelNode14.RelationName = "BufZalaczniki";
            gridLevelNode15.RelationName = "BufZaliczki";
            gridLevelNode16.RelationName = "BufDokumentLog";
            gridLevelNode17.RelationName = "BufDokumentAtrybut";
            gridLevelNode18.RelationName = "BufSzczegolyDokumKSeF";
            gridLevelNode19.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode10,
            gridLevelNode11,
            gridLevelNode12,
            gridLevelNode13,
            gridLevelNode14,
            gridLevelNode15,
            gridLevelNode16,
            gridLevelNode17,
            gridLevelNode18});
            gridLevelNode19.RelationName = "ID_BUF_DOKUMENT";
            this.gridControlSzczegolyDokumKSeF.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode19});
            this.gridControlSzczegolyDokumKSeF.Location = new System.Drawing.Point(0, 0);
            this.gridControlSzczegolyDokumKSeF.MainView = this.gridViewSzczegolyDokumKSeF;
            this.gridControlSzczegolyDokumKSeF.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.gridControlSzczegolyDokumKSeF.Name = "gridControlSzczegolyDokumKSeF";
            this.gridControlSzczegolyDokumKSeF.ShowOnlyPredefinedDetails = true;
            this.gridControlSzczegolyDokumKSeF.Size = new System.Drawing.Size(777, 121);
            this.gridControlSzczegolyDokumKSeF.TabIndex = 0;
            this.gridControlSzczegolyDokumKSeF.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSzczegolyDokumKSeF});
            // 
            // gridViewSzczegolyDokumKSeF
            // 
            this.gridViewSzczegolyDokumKSeF.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSTATUSKSEF_OPIS,
            this.colSTATUSBUSINESSLINK_OPIS,
            this.colSTATUSBUSINESSCHECK_OPIS,
            this.colKSEFREFERENCENUMBER,
            this.colKSEFUPOREFERENCE,
            this.colKSEFUPOURL,
            this.colKSEFDATA_WYSLANIA_DT});
            this.gridViewSzczegolyDokumKSeF.DetailHeight = 285;
            this.gridViewSzczegolyDokumKSeF.FixedLineWidth = 1;
            this.gridViewSzczegolyDokumKSeF.GridControl = this.gridControlSzczegolyDokumKSeF;
            this.gridViewSzczegolyDokumKSeF.Name = "gridViewSzczegolyDokumKSeF";
            this.gridViewSzczegolyDokumKSeF.OptionsBehavior.Editable = false;
            this.gridViewSzczegolyDokumKSeF.OptionsView.ShowGroupPanel = false;
            // 
            // colSTATUSKSEF_OPIS
            // 
            this.colSTATUSKSEF_OPIS.FieldName = "STATUSKSEF_OPIS";
            this.colSTATUSKSEF_OPIS.MinWidth = 19;
            this.colSTATUSKSEF_OPIS.Name = "colSTATUSKSEF_OPIS";
            this.colSTATUSKSEF_OPIS.OptionsFilter.AllowFilter = false;
            this.colSTATUSKSEF_OPIS.Visible = true;
            this.colSTATUSKSEF_OPIS.VisibleIndex = 0;
            this.colSTATUSKSEF_OPIS.Width = 70;
            // 
            // colSTATUSBUSINESSLINK_OPIS
            // 
            this.colSTATUSBUSINESSLINK_OPIS.FieldName = "STATUSBUSINESSLINK_OPIS";
            this.colSTATUSBUSINESSLINK_OPIS.MinWidth = 19;
            this.colSTATUSBUSINESSLINK_OPIS.Name = "colSTATUSBUSINESSLINK_OPIS";
            this.colSTATUSBUSINESSLINK_OPIS.OptionsFilter.AllowFilter = false;
            this.colSTATUSBUSINESSLINK_OPIS.Visible = true;
            this.colSTATUSBUSINESSLINK_OPIS.VisibleIndex = 1;
            this.colSTATUSBUSINESSLINK_OPIS.Width = 70;
            // 
            // colSTATUSBUSINESSCHECK_OPIS
            // 
            this.colSTATUSBUSINESSCHECK_OPIS.FieldName = "STATUSBUSINESSCHECK_OPIS";
            this.colSTATUSBUSINESSCHECK_OPIS.MinWidth = 19;
            this.colSTATUSBUSINESSCHECK_OPIS.Name = "colSTATUSBUSINESSCHECK_OPIS";
            this.colSTATUSBUSINESSCHECK_OPIS.OptionsFilter.AllowFilter = false;
            this.colSTATUSBUSINESSCHECK_OPIS.Visible = true;
            this.colSTATUSBUSINESSCHECK_OPIS.VisibleIndex = 2;
            this.colSTATUSBUSINESSCHECK_OPIS.Width = 70;
            // 
            // colKSEFREFERENCENUMBER
            // 
            this.colKSEFREFERENCENUMBER.FieldName = "KSEFREFERENCENUMBER";
            this.colKSEFREFERENCENUMBER.MinWidth = 19;
            this.colKSEFREFERENCENUMBER.Name = "colKSEFREFERENCENUMBER";
            this.colKSEFREFERENCENUMBER.OptionsFilter.AllowFilter = false;
            this.colKSEFREFERENCENUMBER.Visible = true;
            this.colKSEFREFERENCENUMBER.VisibleIndex = 3;
            this.colKSEFREFERENCENUMBER.Width = 70;
            // 
            // colKSEFUPOREFERENCE
            // 
            this.colKSEFUPOREFERENCE.FieldName = "KSEFUPOREFERENCE";
            this.colKSEFUPOREFERENCE.MinWidth = 19;
            this.colKSEFUPOREFERENCE.Name = "colKSEFUPOREFERENCE";
            this.colKSEFUPOREFERENCE.OptionsFilter.AllowFilter = false;
            this.colKSEFUPOREFERENCE.Visible = true;
            this.colKSEFUPOREFERENCE.VisibleIndex = 4;
            this.colKSEFUPOREFERENCE.Width = 70;
            // 
            // colKSEFUPOURL
            // 
            this.colKSEFUPOURL.FieldName = "KSEFUPOURL";
            this.colKSEFUPOURL.MinWidth = 19;
            this.colKSEFUPOURL.Name = "colKSEFUPOURL";
            this.colKSEFUPOURL.OptionsFilter.AllowFilter = false;
            this.colKSEFUPOURL.Visible = true;
            this.colKSEFUPOURL.VisibleIndex = 5;
            this.colKSEFUPOURL.Width = 70;
            // 
            // colKSEFDATA_WYSLANIA_DT
            // 
            this.colKSEFDATA_WYSLANIA_DT.FieldName = "KSEFDATA_WYSLANIA_DT";
            this.colKSEFDATA_WYSLANIA_DT.MinWidth = 19;
            this.colKSEFDATA_WYSLANIA_DT.Name = "colKSEFDATA_WYSLANIA_DT";
            this.colKSEFDATA_WYSLANIA_DT.OptionsFilter.AllowFilter = false;
            this.colKSEFDATA_WYSLANIA_DT.Visible = true;
            this.colKSEFDATA_WYSLANIA_DT.VisibleIndex = 6;
            this.colKSEFDATA_WYSLANIA_DT.Width = 70;
            // 
            // repositoryItemMemoEditLogKomunikat
            // 
            this.repositoryItemMemoEditLogKomunikat.LinesCount = 3;
            this.repositoryItemMemoEditLogKomunikat.Name = "repositoryItemMemoEditLogKomunikat";
            this.repositoryItemMemoEditLogKomunikat.ReadOnly = true;
            // 
            // DocumentBufferControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(551, 316);
            this.Name = "DocumentBufferControl";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBtn)).EndInit();
            this.panelControlBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPozDok)).EndInit();
            this.xtraTabPageSzczegolyDokumKSeF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSzczegolyDokumKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSzczegolyDokumKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditLogKomunikat)).EndInit();
            this.ResumeLayout(false);
            
        }
    }
}
