using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    partial class DocumentBufferControl
    {
        private XtraTabPage xtraTabPagePozDok;
        private XtraTabPage xtraTabPageVat;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;

        #region xtraTabPageVat
        protected DevExpress.XtraGrid.GridControl gridControlVat;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVat;
        #endregion

        #region xtraTabPageAdresy

        private XtraTabPage xtraTabPageAdresy;
        protected DevExpress.XtraGrid.GridControl gridControlAdresy;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAdresy;

        #endregion

        #region xtraTabPageZalaczniki

        private XtraTabPage xtraTabPageZalaczniki;
        protected DevExpress.XtraGrid.GridControl gridControlZalaczniki;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewZalaczniki;

        #endregion

        #region xtraTabPageZaliczki

        private XtraTabPage xtraTabPageZaliczki;
        protected DevExpress.XtraGrid.GridControl gridControlZaliczki;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewZaliczki;

        #endregion



        #region colNazwa
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colNAZWA;
        #endregion

        #region colTYP_INDEKSU
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colTYP_INDEKSU;
        #endregion

        #region colINDEKS
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colINDEKS;
        #endregion

        #region colKOD_KRESKOWY
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colKOD_KRESKOWY;
        #endregion

        #region colILOSC
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colILOSC;
        #endregion

        #region colJEDNOSTKA
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colJEDNOSTKA;
        #endregion

        #region colCENA_NETTO
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colCENA_NETTO;
        #endregion

        #region colCENA_BRUTTO
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colCENA_BRUTTO;
        #endregion

        #region colKOD_VAT
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colKOD_VAT;
        #endregion

        #region colWARTOSC_NETTO1
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colWARTOSC_NETTO1;
        #endregion

        #region colWARTOSC_VAT
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colWARTOSC_VAT;
        #endregion

        #region colWARTOSC_BRUTTO1
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colWARTOSC_BRUTTO1;
        #endregion

        #region colNR_SERII
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colNR_SERII;
        #endregion

        #region colDATA_WAZNOSCI
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colDATA_WAZNOSCI;
        #endregion

        #region colRODZAJ_TRANSAKCJI_HANDLOWEJ
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colRODZAJ_TRANSAKCJI_HANDLOWEJ;
        #endregion

        #region colOPIS
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colOPIS;
        #endregion

        #region "gridViewVat columns"
        private DevExpress.XtraGrid.Columns.GridColumn colKOD_VAT1;
        private DevExpress.XtraGrid.Columns.GridColumn colNETTO;
        private DevExpress.XtraGrid.Columns.GridColumn colVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colBRUTTO;
        private DevExpress.XtraGrid.Columns.GridColumn colNETTO_WAL;
        private DevExpress.XtraGrid.Columns.GridColumn colVAT_WAL;
        private DevExpress.XtraGrid.Columns.GridColumn colBRUTTO_WAL;
        #endregion

        #region "gridViewAdresy columns"

        private DevExpress.XtraGrid.Columns.GridColumn colROLA;
        private DevExpress.XtraGrid.Columns.GridColumn colNR_KONTA;
        private DevExpress.XtraGrid.Columns.GridColumn colNR_KONTA_VAT;
        private DevExpress.XtraGrid.Columns.GridColumn colNIP;
        private DevExpress.XtraGrid.Columns.GridColumn colNAZWA1;
        private DevExpress.XtraGrid.Columns.GridColumn colULICA_NR;
        private DevExpress.XtraGrid.Columns.GridColumn colMIASTO;
        private DevExpress.XtraGrid.Columns.GridColumn colKOD_POCZTOWY;
        private DevExpress.XtraGrid.Columns.GridColumn colSYM_KRAJU;
        private DevExpress.XtraGrid.Columns.GridColumn colKOD_PUNKTU;
        private DevExpress.XtraGrid.Columns.GridColumn colKOD_OPERATORA;

        #endregion

        #region "gridViewZalaczniki columns"

        private DevExpress.XtraGrid.Columns.GridColumn colCYFROWY;
        private DevExpress.XtraGrid.Columns.GridColumn colOBRAZ_GRAFICZNY;
        private DevExpress.XtraGrid.Columns.GridColumn colNAZWA2;
        private DevExpress.XtraGrid.Columns.GridColumn colROZSZERZENIE;

        #endregion

        #region "gridViewZaliczki columns"
        private DevExpress.XtraGrid.Columns.GridColumn colNUMER1;
        private DevExpress.XtraGrid.Columns.GridColumn colKWOTA;
        private DevExpress.XtraGrid.Columns.GridColumn colFORMAT_DANYCH;
        #endregion

        protected XtraTabControl xtraTabControl;

        #region gridViewPozDokColumns


        protected PELSANIA.RALSAVEL.Controls.GridControlBase gridControlDok;
        protected PELSANIA.RALSAVEL.Controls.Grid.Views.BandedGridView.BandedGridViewBase bandedGridViewDok;


        #endregion
        protected DevExpress.XtraEditors.PanelControl panelControlBtn;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnPodgladZalacznika;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnUsun;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnImportFA;
        protected PELSANIA.RALSAVEL.Controls.OperationButton btnZamknij;
        protected XPCollection xpCollection;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colNUMER;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colWARTOSC_NETTO;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKWOTA_VAT;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colWARTOSC_BRUTTO;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colWARTOSC_NETTO_WAL;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKWOTA_VAT_WAL;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colWARTOSC_BRUTTO_WAL;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colSYM_WAL;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colDATA_WYSTAWIENIA;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colDATA_SPRZEDAZY;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colDATA_OTRZYMANIA;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colTERMIN_PLATNOSCI;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colDATA_POTWIERDZENIA;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colUWAGI;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKONTRAHENT_KLUCZ;
        protected PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colSYGNATURA;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase colRodzajArt;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colZRODLO_UTWORZENIA;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKIERUNEK_SYS;
        private SplitContainerControl splitContainerControlMain;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private LayoutControlItem lciMain;
        private LayoutControlItem lciBottomButtons;
        private PELSANIA.RALSAVEL.Common.UI.Base.RefreshTimerControl refreshTimerControl;
        private LayoutControlItem lciRefreshTimerControl;
        private EmptySpaceItem emptySpaceItem1;
        private PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls.BusinesslinkStatusControl businesslinkStatusControl;
        private LayoutControlItem lciServiceStatus;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKwotaBrutto;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKwotaNetto;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colKwotaVat;
        protected GridBand gridBandNumer;
        private GridBand gridBandWartosci;
        private GridBand gridBandDaty;
        private GridBand gridBandUwagi;
        protected PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListBase treeList;
        protected PELSANIA.RALSAVEL.Controls.GridControlBase gridControlPozDok;
        protected PELSANIA.RALSAVEL.Controls.Grid.Views.GridView.GridViewBase gridViewPozDok;
        private EmptySpaceItem emptySpaceItem2;
        private DateControl dateControl;
        private LayoutControlItem lciDateControl;

        #region xtraTabPageLog

        private XtraTabPage xtraTabPageLog;
        protected DevExpress.XtraGrid.GridControl gridControlLog;
        protected GridView gridViewLog;

        #endregion
        #region gridViewLog columns
        private GridColumn gridColumnLogTrescKomunikatu;
        #endregion
        private RepositoryItemMemoEdit repositoryItemMemoEditLogKomunikat;
        private PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase colStatusDokumentu;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.gridControlDok = new PELSANIA.RALSAVEL.Controls.GridControlBase();
            this.xpCollection = new DevExpress.Xpo.XPCollection(this.components);
            this.bandedGridViewDok = new PELSANIA.RALSAVEL.Controls.Grid.Views.BandedGridView.BandedGridViewBase();
            this.gridBandNumer = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colStatusDokumentu = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colZRODLO_UTWORZENIA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKIERUNEK_SYS = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colSYGNATURA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colNUMER = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKONTRAHENT_KLUCZ = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.gridBandWartosci = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colSYM_WAL = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKwotaNetto = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKwotaVat = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKwotaBrutto = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colWARTOSC_NETTO = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKWOTA_VAT = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colWARTOSC_BRUTTO = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colWARTOSC_NETTO_WAL = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colKWOTA_VAT_WAL = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colWARTOSC_BRUTTO_WAL = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.gridBandDaty = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDATA_WYSTAWIENIA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colDATA_SPRZEDAZY = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colDATA_OTRZYMANIA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colTERMIN_PLATNOSCI = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.colDATA_POTWIERDZENIA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.gridBandUwagi = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colUWAGI = new PELSANIA.RALSAVEL.Controls.Grid.Columns.BandedGridColumnBase();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPagePozDok = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlPozDok = new PELSANIA.RALSAVEL.Controls.GridControlBase();
            this.gridViewPozDok = new PELSANIA.RALSAVEL.Controls.Grid.Views.GridView.GridViewBase();
            this.colRodzajArt = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colNAZWA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colTYP_INDEKSU = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colINDEKS = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colKOD_KRESKOWY = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colILOSC = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colJEDNOSTKA = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colCENA_NETTO = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colCENA_BRUTTO = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colKOD_VAT = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colWARTOSC_NETTO1 = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colWARTOSC_VAT = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colWARTOSC_BRUTTO1 = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colNR_SERII = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colDATA_WAZNOSCI = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.colOPIS = new PELSANIA.RALSAVEL.Controls.Grid.Columns.GridColumnBase();
            this.xtraTabPageVat = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlVat = new DevExpress.XtraGrid.GridControl();
            this.gridViewVat = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKOD_VAT1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNETTO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBRUTTO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNETTO_WAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVAT_WAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBRUTTO_WAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageAdresy = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAdresy = new DevExpress.XtraGrid.GridControl();
            this.gridViewAdresy = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colROLA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNR_KONTA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNR_KONTA_VAT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNIP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNAZWA1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colULICA_NR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMIASTO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKOD_POCZTOWY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSYM_KRAJU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKOD_PUNKTU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKOD_OPERATORA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageZalaczniki = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlZalaczniki = new DevExpress.XtraGrid.GridControl();
            this.gridViewZalaczniki = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCYFROWY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOBRAZ_GRAFICZNY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colROZSZERZENIE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFORMAT_DANYCH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNAZWA2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageZaliczki = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlZaliczki = new DevExpress.XtraGrid.GridControl();
            this.gridViewZaliczki = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNUMER1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKWOTA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageLog = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlLog = new DevExpress.XtraGrid.GridControl();
            this.gridViewLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnLogTrescKomunikatu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditLogKomunikat = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControlBtn = new DevExpress.XtraEditors.PanelControl();
            this.btnPodgladZalacznika = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnZamknij = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnUsun = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.btnImportFA = new PELSANIA.RALSAVEL.Controls.OperationButton();
            this.treeList = new PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx.TreeListBase();
            this.splitContainerControlMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.dateControl = new PELSANIA.RALSAVEL.Common.UI.Buffer.Controls.DateControl();
            this.businesslinkStatusControl = new PELSANIA.RALSAVEL.Common.UI.Businesslink.Controls.BusinesslinkStatusControl();
            this.refreshTimerControl = new PELSANIA.RALSAVEL.Common.UI.Base.RefreshTimerControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciMain = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBottomButtons = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRefreshTimerControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciServiceStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPagePozDok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPozDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPozDok)).BeginInit();
            this.xtraTabPageVat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVat)).BeginInit();
            this.xtraTabPageAdresy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAdresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdresy)).BeginInit();
            this.xtraTabPageZalaczniki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlZalaczniki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZalaczniki)).BeginInit();
            this.xtraTabPageZaliczki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlZaliczki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZaliczki)).BeginInit();
            this.xtraTabPageLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditLogKomunikat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).BeginInit();
            this.splitContainerControl.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).BeginInit();
            this.splitContainerControl.Panel2.SuspendLayout();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBtn)).BeginInit();
            this.panelControlBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain.Panel1)).BeginInit();
            this.splitContainerControlMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain.Panel2)).BeginInit();
            this.splitContainerControlMain.Panel2.SuspendLayout();
            this.splitContainerControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBottomButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRefreshTimerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciServiceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlDok
            // 
            this.gridControlDok.DataSource = this.xpCollection;
            this.gridControlDok.Dock = DockStyle.Fill;
            this.gridControlDok.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlDok.Location = new System.Drawing.Point(0, 0);
            this.gridControlDok.MainView = this.bandedGridViewDok;
            this.gridControlDok.Margin = new Padding(2, 1, 2, 1);
            this.gridControlDok.Name = "gridControlDok";
            this.gridControlDok.ShowOnlyPredefinedDetails = true;
            this.gridControlDok.Size = new System.Drawing.Size(779, 295);
            this.gridControlDok.TabIndex = 0;
            this.gridControlDok.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewDok});
            // 
            // xpCollection
            // 
            this.xpCollection.ObjectType = typeof(Common.Model.BUF.BUF_DOKUMENT);
            // 
            // bandedGridViewDok
            // 
            this.bandedGridViewDok.Bands.AddRange(new GridBand[] {
            this.gridBandNumer,
            this.gridBandWartosci,
            this.gridBandDaty,
            this.gridBandUwagi});
            this.bandedGridViewDok.CheckColumnHeaderCaption = null;
            this.bandedGridViewDok.CheckColumnTextOptionsHAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridViewDok.CheckColumnTextOptionsWordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bandedGridViewDok.CheckColumnWidth = null;
            this.bandedGridViewDok.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colStatusDokumentu,
            this.colKIERUNEK_SYS,
            this.colZRODLO_UTWORZENIA,
            this.colSYGNATURA,
            this.colNUMER,
            this.colKONTRAHENT_KLUCZ,
            this.colWARTOSC_NETTO,
            this.colKWOTA_VAT,
            this.colWARTOSC_BRUTTO,
            this.colWARTOSC_NETTO_WAL,
            this.colKWOTA_VAT_WAL,
            this.colWARTOSC_BRUTTO_WAL,
            this.colDATA_WYSTAWIENIA,
            this.colDATA_SPRZEDAZY,
            this.colDATA_OTRZYMANIA,
            this.colTERMIN_PLATNOSCI,
            this.colDATA_POTWIERDZENIA,
            this.colUWAGI,
            this.colSYM_WAL,
            this.colKwotaBrutto,
            this.colKwotaNetto,
            this.colKwotaVat});
            this.bandedGridViewDok.DetailHeight = 285;
            this.bandedGridViewDok.FixedLineWidth = 1;
            this.bandedGridViewDok.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.bandedGridViewDok.GridControl = this.gridControlDok;
            this.bandedGridViewDok.Name = "bandedGridViewDok";
            this.bandedGridViewDok.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.bandedGridViewDok.OptionsFind.AllowFindPanel = false;
            this.bandedGridViewDok.OptionsFind.FindDelay = 3000;
            this.bandedGridViewDok.OptionsNavigation.AutoFocusNewRow = true;
            this.bandedGridViewDok.OptionsSelection.CheckBoxSelectorField = "IsSelected";
            this.bandedGridViewDok.OptionsSelection.MultiSelect = true;
            this.bandedGridViewDok.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.bandedGridViewDok.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridViewDok.OptionsView.BestFitMaxRowCount = 100;
            this.bandedGridViewDok.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Fast;
            this.bandedGridViewDok.OptionsView.ColumnAutoWidth = false;
            this.bandedGridViewDok.OptionsView.RowAutoHeight = true;
            this.bandedGridViewDok.OptionsView.ShowAutoFilterRow = true;
            this.bandedGridViewDok.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewDok.OptionsView.ShowIndicator = false;
            this.bandedGridViewDok.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Indicator;
            this.bandedGridViewDok.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.bandedGridViewDok_FocusedRowChanged);
            this.bandedGridViewDok.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.bandedGridViewDok_PopupMenuShowing);
            this.bandedGridViewDok.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.bandedGridViewDok_RowCellClick);
            // 
            // gridBandNumer
            // 
            this.gridBandNumer.Columns.Add(this.colStatusDokumentu);
            this.gridBandNumer.Columns.Add(this.colZRODLO_UTWORZENIA);
            this.gridBandNumer.Columns.Add(this.colKIERUNEK_SYS);
            this.gridBandNumer.Columns.Add(this.colSYGNATURA);
            this.gridBandNumer.Columns.Add(this.colNUMER);
            this.gridBandNumer.Columns.Add(this.colKONTRAHENT_KLUCZ);
            this.gridBandNumer.Name = "gridBandNumer";
            this.gridBandNumer.VisibleIndex = 0;
            this.gridBandNumer.Width = 700;
            // 
            // colStatusDokumentu
            // 
            this.colStatusDokumentu.FieldName = "StatusDokumentu";
            this.colStatusDokumentu.FillEmptySpace = false;
            this.colStatusDokumentu.Name = "colStatusDokumentu";
            this.colStatusDokumentu.OptionsColumn.AllowEdit = false;
            this.colStatusDokumentu.Visible = true;
            // 
            // colZRODLO_UTWORZENIA
            // 
            this.colZRODLO_UTWORZENIA.FieldName = "ZRODLO_UTWORZENIA";
            this.colZRODLO_UTWORZENIA.FillEmptySpace = false;
            this.colZRODLO_UTWORZENIA.Name = "colZRODLO_UTWORZENIA";
            this.colZRODLO_UTWORZENIA.OptionsColumn.AllowEdit = false;
            this.colZRODLO_UTWORZENIA.OptionsFilter.AllowAutoFilter = false;
            this.colZRODLO_UTWORZENIA.OptionsFilter.AllowFilter = false;
            this.colZRODLO_UTWORZENIA.Width = 31;
            // 
            // colKIERUNEK_SYS
            // 
            this.colKIERUNEK_SYS.FieldName = "KIERUNEK_SYS";
            this.colKIERUNEK_SYS.FillEmptySpace = false;
            this.colKIERUNEK_SYS.MinWidth = 49;
            this.colKIERUNEK_SYS.Name = "colKIERUNEK_SYS";
            this.colKIERUNEK_SYS.OptionsColumn.AllowEdit = false;
            this.colKIERUNEK_SYS.OptionsFilter.AllowAutoFilter = false;
            this.colKIERUNEK_SYS.OptionsFilter.AllowFilter = false;
            this.colKIERUNEK_SYS.Visible = true;
            this.colKIERUNEK_SYS.Width = 49;
            // 
            // colSYGNATURA
            // 
            this.colSYGNATURA.Caption = "Typ dokumentu";
            this.colSYGNATURA.FieldName = "SYGNATURA";
            this.colSYGNATURA.FillEmptySpace = false;
            this.colSYGNATURA.MinWidth = 103;
            this.colSYGNATURA.Name = "colSYGNATURA";
            this.colSYGNATURA.OptionsColumn.AllowEdit = false;
            this.colSYGNATURA.Visible = true;
            this.colSYGNATURA.Width = 131;
            // 
            // colNUMER
            // 
            this.colNUMER.FieldName = "NUMER";
            this.colNUMER.FillEmptySpace = false;
            this.colNUMER.MinWidth = 128;
            this.colNUMER.Name = "colNUMER";
            this.colNUMER.OptionsFilter.AllowFilter = false;
            this.colNUMER.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colNUMER.Visible = true;
            this.colNUMER.Width = 163;
            // 
            // colKONTRAHENT_KLUCZ
            // 
            this.colKONTRAHENT_KLUCZ.FieldName = "KONTRAHENT_KLUCZ";
            this.colKONTRAHENT_KLUCZ.FillEmptySpace = false;
            this.colKONTRAHENT_KLUCZ.MinWidth = 214;
            this.colKONTRAHENT_KLUCZ.Name = "colKONTRAHENT_KLUCZ";
            this.colKONTRAHENT_KLUCZ.OptionsColumn.AllowEdit = false;
            this.colKONTRAHENT_KLUCZ.OptionsFilter.AllowFilter = false;
            this.colKONTRAHENT_KLUCZ.Visible = true;
            this.colKONTRAHENT_KLUCZ.Width = 282;
            // 
            // gridBandWartosci
            // 
            this.gridBandWartosci.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandWartosci.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandWartosci.Caption = "Wartości";
            this.gridBandWartosci.Columns.Add(this.colSYM_WAL);
            this.gridBandWartosci.Columns.Add(this.colKwotaNetto);
            this.gridBandWartosci.Columns.Add(this.colKwotaVat);
            this.gridBandWartosci.Columns.Add(this.colKwotaBrutto);
            this.gridBandWartosci.Columns.Add(this.colWARTOSC_NETTO);
            this.gridBandWartosci.Columns.Add(this.colKWOTA_VAT);
            this.gridBandWartosci.Columns.Add(this.colWARTOSC_BRUTTO);
            this.gridBandWartosci.Columns.Add(this.colWARTOSC_NETTO_WAL);
            this.gridBandWartosci.Columns.Add(this.colKWOTA_VAT_WAL);
            this.gridBandWartosci.Columns.Add(this.colWARTOSC_BRUTTO_WAL);
            this.gridBandWartosci.Name = "gridBandWartosci";
            this.gridBandWartosci.VisibleIndex = 1;
            this.gridBandWartosci.Width = 323;
            // 
            // colSYM_WAL
            // 
            this.colSYM_WAL.FieldName = "SYM_WAL";
            this.colSYM_WAL.FillEmptySpace = false;
            this.colSYM_WAL.MinWidth = 68;
            this.colSYM_WAL.Name = "colSYM_WAL";
            this.colSYM_WAL.OptionsColumn.AllowEdit = false;
            this.colSYM_WAL.OptionsFilter.AllowFilter = false;
            this.colSYM_WAL.Visible = true;
            this.colSYM_WAL.Width = 68;
            // 
            // colKwotaNetto
            // 
            this.colKwotaNetto.FieldName = "KwotaNetto";
            this.colKwotaNetto.FillEmptySpace = false;
            this.colKwotaNetto.MinWidth = 85;
            this.colKwotaNetto.Name = "colKwotaNetto";
            this.colKwotaNetto.Visible = true;
            this.colKwotaNetto.Width = 85;
            // 
            // colKwotaVat
            // 
            this.colKwotaVat.FieldName = "KwotaVat";
            this.colKwotaVat.FillEmptySpace = false;
            this.colKwotaVat.MinWidth = 85;
            this.colKwotaVat.Name = "colKwotaVat";
            this.colKwotaVat.Visible = true;
            this.colKwotaVat.Width = 85;
            // 
            // colKwotaBrutto
            // 
            this.colKwotaBrutto.FieldName = "KwotaBrutto";
            this.colKwotaBrutto.FillEmptySpace = false;
            this.colKwotaBrutto.MinWidth = 85;
            this.colKwotaBrutto.Name = "colKwotaBrutto";
            this.colKwotaBrutto.Visible = true;
            this.colKwotaBrutto.Width = 85;
            // 
            // colWARTOSC_NETTO
            // 
            this.colWARTOSC_NETTO.FieldName = "WARTOSC_NETTO";
            this.colWARTOSC_NETTO.FillEmptySpace = false;
            this.colWARTOSC_NETTO.MinWidth = 19;
            this.colWARTOSC_NETTO.Name = "colWARTOSC_NETTO";
            this.colWARTOSC_NETTO.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_NETTO.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_NETTO.Width = 68;
            // 
            // colKWOTA_VAT
            // 
            this.colKWOTA_VAT.FieldName = "KWOTA_VAT";
            this.colKWOTA_VAT.FillEmptySpace = false;
            this.colKWOTA_VAT.MinWidth = 19;
            this.colKWOTA_VAT.Name = "colKWOTA_VAT";
            this.colKWOTA_VAT.OptionsColumn.AllowEdit = false;
            this.colKWOTA_VAT.OptionsFilter.AllowFilter = false;
            this.colKWOTA_VAT.Width = 68;
            // 
            // colWARTOSC_BRUTTO
            // 
            this.colWARTOSC_BRUTTO.FieldName = "WARTOSC_BRUTTO";
            this.colWARTOSC_BRUTTO.FillEmptySpace = false;
            this.colWARTOSC_BRUTTO.MinWidth = 19;
            this.colWARTOSC_BRUTTO.Name = "colWARTOSC_BRUTTO";
            this.colWARTOSC_BRUTTO.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_BRUTTO.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_BRUTTO.Width = 68;
            // 
            // colWARTOSC_NETTO_WAL
            // 
            this.colWARTOSC_NETTO_WAL.FieldName = "WARTOSC_NETTO_WAL";
            this.colWARTOSC_NETTO_WAL.FillEmptySpace = false;
            this.colWARTOSC_NETTO_WAL.MinWidth = 19;
            this.colWARTOSC_NETTO_WAL.Name = "colWARTOSC_NETTO_WAL";
            this.colWARTOSC_NETTO_WAL.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_NETTO_WAL.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_NETTO_WAL.Width = 77;
            // 
            // colKWOTA_VAT_WAL
            // 
            this.colKWOTA_VAT_WAL.FieldName = "KWOTA_VAT_WAL";
            this.colKWOTA_VAT_WAL.FillEmptySpace = false;
            this.colKWOTA_VAT_WAL.MinWidth = 19;
            this.colKWOTA_VAT_WAL.Name = "colKWOTA_VAT_WAL";
            this.colKWOTA_VAT_WAL.OptionsColumn.AllowEdit = false;
            this.colKWOTA_VAT_WAL.OptionsFilter.AllowFilter = false;
            this.colKWOTA_VAT_WAL.Width = 68;
            // 
            // colWARTOSC_BRUTTO_WAL
            // 
            this.colWARTOSC_BRUTTO_WAL.FieldName = "WARTOSC_BRUTTO_WAL";
            this.colWARTOSC_BRUTTO_WAL.FillEmptySpace = false;
            this.colWARTOSC_BRUTTO_WAL.MinWidth = 19;
            this.colWARTOSC_BRUTTO_WAL.Name = "colWARTOSC_BRUTTO_WAL";
            this.colWARTOSC_BRUTTO_WAL.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_BRUTTO_WAL.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_BRUTTO_WAL.Width = 77;
            // 
            // gridBandDaty
            // 
            this.gridBandDaty.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandDaty.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandDaty.Caption = "Daty";
            this.gridBandDaty.Columns.Add(this.colDATA_WYSTAWIENIA);
            this.gridBandDaty.Columns.Add(this.colDATA_SPRZEDAZY);
            this.gridBandDaty.Columns.Add(this.colDATA_OTRZYMANIA);
            this.gridBandDaty.Columns.Add(this.colTERMIN_PLATNOSCI);
            this.gridBandDaty.Columns.Add(this.colDATA_POTWIERDZENIA);
            this.gridBandDaty.Name = "gridBandDaty";
            this.gridBandDaty.VisibleIndex = 2;
            this.gridBandDaty.Width = 608;
            // 
            // colDATA_WYSTAWIENIA
            // 
            this.colDATA_WYSTAWIENIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_WYSTAWIENIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_WYSTAWIENIA.FieldName = "DATA_WYSTAWIENIA";
            this.colDATA_WYSTAWIENIA.FillEmptySpace = false;
            this.colDATA_WYSTAWIENIA.MinWidth = 103;
            this.colDATA_WYSTAWIENIA.Name = "colDATA_WYSTAWIENIA";
            this.colDATA_WYSTAWIENIA.OptionsColumn.AllowEdit = false;
            this.colDATA_WYSTAWIENIA.OptionsFilter.AllowFilter = false;
            this.colDATA_WYSTAWIENIA.Visible = true;
            this.colDATA_WYSTAWIENIA.Width = 103;
            // 
            // colDATA_SPRZEDAZY
            // 
            this.colDATA_SPRZEDAZY.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_SPRZEDAZY.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_SPRZEDAZY.FieldName = "DATA_SPRZEDAZY";
            this.colDATA_SPRZEDAZY.FillEmptySpace = false;
            this.colDATA_SPRZEDAZY.MinWidth = 103;
            this.colDATA_SPRZEDAZY.Name = "colDATA_SPRZEDAZY";
            this.colDATA_SPRZEDAZY.OptionsColumn.AllowEdit = false;
            this.colDATA_SPRZEDAZY.OptionsFilter.AllowFilter = false;
            this.colDATA_SPRZEDAZY.Visible = true;
            this.colDATA_SPRZEDAZY.Width = 103;
            // 
            // colDATA_OTRZYMANIA
            // 
            this.colDATA_OTRZYMANIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_OTRZYMANIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_OTRZYMANIA.FieldName = "DATA_OTRZYMANIA";
            this.colDATA_OTRZYMANIA.FillEmptySpace = false;
            this.colDATA_OTRZYMANIA.MinWidth = 103;
            this.colDATA_OTRZYMANIA.Name = "colDATA_OTRZYMANIA";
            this.colDATA_OTRZYMANIA.OptionsColumn.AllowEdit = false;
            this.colDATA_OTRZYMANIA.OptionsFilter.AllowFilter = false;
            this.colDATA_OTRZYMANIA.Visible = true;
            this.colDATA_OTRZYMANIA.Width = 103;
            // 
            // colTERMIN_PLATNOSCI
            // 
            this.colTERMIN_PLATNOSCI.AppearanceCell.Options.UseTextOptions = true;
            this.colTERMIN_PLATNOSCI.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTERMIN_PLATNOSCI.FieldName = "TERMIN_PLATNOSCI";
            this.colTERMIN_PLATNOSCI.FillEmptySpace = false;
            this.colTERMIN_PLATNOSCI.MinWidth = 112;
            this.colTERMIN_PLATNOSCI.Name = "colTERMIN_PLATNOSCI";
            this.colTERMIN_PLATNOSCI.OptionsColumn.AllowEdit = false;
            this.colTERMIN_PLATNOSCI.OptionsFilter.AllowFilter = false;
            this.colTERMIN_PLATNOSCI.Visible = true;
            this.colTERMIN_PLATNOSCI.Width = 112;
            // 
            // colDATA_POTWIERDZENIA
            // 
            this.colDATA_POTWIERDZENIA.AppearanceCell.Options.UseTextOptions = true;
            this.colDATA_POTWIERDZENIA.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDATA_POTWIERDZENIA.FieldName = "DATA_POTWIERDZENIA";
            this.colDATA_POTWIERDZENIA.FillEmptySpace = false;
            this.colDATA_POTWIERDZENIA.MinWidth = 187;
            this.colDATA_POTWIERDZENIA.Name = "colDATA_POTWIERDZENIA";
            this.colDATA_POTWIERDZENIA.OptionsColumn.AllowEdit = false;
            this.colDATA_POTWIERDZENIA.OptionsFilter.AllowFilter = false;
            this.colDATA_POTWIERDZENIA.Visible = true;
            this.colDATA_POTWIERDZENIA.Width = 187;
            // 
            // gridBandUwagi
            // 
            this.gridBandUwagi.Columns.Add(this.colUWAGI);
            this.gridBandUwagi.Name = "gridBandUwagi";
            this.gridBandUwagi.VisibleIndex = 3;
            this.gridBandUwagi.Width = 300;
            // 
            // colUWAGI
            // 
            this.colUWAGI.FieldName = "UWAGI";
            this.colUWAGI.FillEmptySpace = false;
            this.colUWAGI.MinWidth = 300;
            this.colUWAGI.Name = "colUWAGI";
            this.colUWAGI.OptionsColumn.AllowEdit = false;
            this.colUWAGI.OptionsFilter.AllowFilter = false;
            this.colUWAGI.Visible = true;
            this.colUWAGI.Width = 300;
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPagePozDok;
            this.xtraTabControl.Size = new System.Drawing.Size(779, 146);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPagePozDok,
            this.xtraTabPageVat,
            this.xtraTabPageAdresy,
            this.xtraTabPageZalaczniki,
            this.xtraTabPageZaliczki,
            this.xtraTabPageLog});
            // 
            // xtraTabPagePozDok
            // 
            this.xtraTabPagePozDok.Controls.Add(this.gridControlPozDok);
            this.xtraTabPagePozDok.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabPagePozDok.Name = "xtraTabPagePozDok";
            this.xtraTabPagePozDok.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPagePozDok.Text = "Pozycje dokumentu";
            // 
            // gridControlPozDok
            // 
            this.gridControlPozDok.DataMember = "BufPozycje";
            this.gridControlPozDok.DataSource = this.xpCollection;
            this.gridControlPozDok.Dock = DockStyle.Fill;
            this.gridControlPozDok.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlPozDok.Location = new System.Drawing.Point(0, 0);
            this.gridControlPozDok.MainView = this.gridViewPozDok;
            this.gridControlPozDok.Margin = new Padding(2, 1, 2, 1);
            this.gridControlPozDok.Name = "gridControlPozDok";
            this.gridControlPozDok.ShowOnlyPredefinedDetails = true;
            this.gridControlPozDok.Size = new System.Drawing.Size(777, 118);
            this.gridControlPozDok.TabIndex = 0;
            this.gridControlPozDok.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPozDok});
            // 
            // gridViewPozDok
            // 
            this.gridViewPozDok.CheckColumnHeaderCaption = " ";
            this.gridViewPozDok.CheckColumnTextOptionsHAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewPozDok.CheckColumnTextOptionsWordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewPozDok.CheckColumnWidth = null;
            this.gridViewPozDok.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRodzajArt,
            this.colNAZWA,
            this.colTYP_INDEKSU,
            this.colINDEKS,
            this.colKOD_KRESKOWY,
            this.colILOSC,
            this.colJEDNOSTKA,
            this.colCENA_NETTO,
            this.colCENA_BRUTTO,
            this.colKOD_VAT,
            this.colWARTOSC_NETTO1,
            this.colWARTOSC_VAT,
            this.colWARTOSC_BRUTTO1,
            this.colNR_SERII,
            this.colDATA_WAZNOSCI,
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ,
            this.colOPIS});
            this.gridViewPozDok.DetailHeight = 285;
            this.gridViewPozDok.FixedLineWidth = 1;
            this.gridViewPozDok.GridControl = this.gridControlPozDok;
            this.gridViewPozDok.Name = "gridViewPozDok";
            this.gridViewPozDok.OptionsSelection.MultiSelect = true;
            this.gridViewPozDok.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewPozDok.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPozDok.OptionsView.BestFitMaxRowCount = 50;
            this.gridViewPozDok.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gridViewPozDok.OptionsView.ColumnAutoWidth = false;
            this.gridViewPozDok.OptionsView.ShowGroupPanel = false;
            this.gridViewPozDok.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewPozDok_PopupMenuShowing);
            this.gridViewPozDok.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewPozDok_RowUpdated);
            // 
            // colRodzajArt
            // 
            this.colRodzajArt.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colRodzajArt.FieldName = "RODZAJ";
            this.colRodzajArt.FillEmptySpace = false;
            this.colRodzajArt.MinWidth = 115;
            this.colRodzajArt.Name = "colRodzajArt";
            this.colRodzajArt.Visible = true;
            this.colRodzajArt.VisibleIndex = 1;
            this.colRodzajArt.Width = 115;
            // 
            // colNAZWA
            // 
            this.colNAZWA.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colNAZWA.FieldName = "NAZWA";
            this.colNAZWA.FillEmptySpace = false;
            this.colNAZWA.MinWidth = 150;
            this.colNAZWA.Name = "colNAZWA";
            this.colNAZWA.OptionsColumn.AllowEdit = false;
            this.colNAZWA.OptionsFilter.AllowFilter = false;
            this.colNAZWA.Visible = true;
            this.colNAZWA.VisibleIndex = 2;
            this.colNAZWA.Width = 150;
            // 
            // colTYP_INDEKSU
            // 
            this.colTYP_INDEKSU.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colTYP_INDEKSU.FieldName = "TYP_INDEKSU";
            this.colTYP_INDEKSU.FillEmptySpace = false;
            this.colTYP_INDEKSU.MinWidth = 90;
            this.colTYP_INDEKSU.Name = "colTYP_INDEKSU";
            this.colTYP_INDEKSU.OptionsColumn.AllowEdit = false;
            this.colTYP_INDEKSU.OptionsFilter.AllowFilter = false;
            this.colTYP_INDEKSU.Visible = true;
            this.colTYP_INDEKSU.VisibleIndex = 3;
            this.colTYP_INDEKSU.Width = 90;
            // 
            // colINDEKS
            // 
            this.colINDEKS.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colINDEKS.FieldName = "INDEKS";
            this.colINDEKS.FillEmptySpace = false;
            this.colINDEKS.MinWidth = 73;
            this.colINDEKS.Name = "colINDEKS";
            this.colINDEKS.OptionsColumn.AllowEdit = false;
            this.colINDEKS.OptionsFilter.AllowFilter = false;
            this.colINDEKS.Visible = true;
            this.colINDEKS.VisibleIndex = 4;
            this.colINDEKS.Width = 73;
            // 
            // colKOD_KRESKOWY
            // 
            this.colKOD_KRESKOWY.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colKOD_KRESKOWY.FieldName = "KOD_KRESKOWY";
            this.colKOD_KRESKOWY.FillEmptySpace = false;
            this.colKOD_KRESKOWY.MinWidth = 73;
            this.colKOD_KRESKOWY.Name = "colKOD_KRESKOWY";
            this.colKOD_KRESKOWY.OptionsColumn.AllowEdit = false;
            this.colKOD_KRESKOWY.OptionsFilter.AllowFilter = false;
            this.colKOD_KRESKOWY.Width = 73;
            // 
            // colILOSC
            // 
            this.colILOSC.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colILOSC.FieldName = "ILOSC";
            this.colILOSC.FillEmptySpace = false;
            this.colILOSC.MinWidth = 73;
            this.colILOSC.Name = "colILOSC";
            this.colILOSC.OptionsColumn.AllowEdit = false;
            this.colILOSC.OptionsFilter.AllowFilter = false;
            this.colILOSC.Visible = true;
            this.colILOSC.VisibleIndex = 5;
            this.colILOSC.Width = 73;
            // 
            // colJEDNOSTKA
            // 
            this.colJEDNOSTKA.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colJEDNOSTKA.FieldName = "JEDNOSTKA";
            this.colJEDNOSTKA.FillEmptySpace = false;
            this.colJEDNOSTKA.MinWidth = 47;
            this.colJEDNOSTKA.Name = "colJEDNOSTKA";
            this.colJEDNOSTKA.OptionsColumn.AllowEdit = false;
            this.colJEDNOSTKA.OptionsFilter.AllowFilter = false;
            this.colJEDNOSTKA.Visible = true;
            this.colJEDNOSTKA.VisibleIndex = 6;
            this.colJEDNOSTKA.Width = 47;
            // 
            // colCENA_NETTO
            // 
            this.colCENA_NETTO.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colCENA_NETTO.FieldName = "CENA_NETTO";
            this.colCENA_NETTO.FillEmptySpace = false;
            this.colCENA_NETTO.MinWidth = 115;
            this.colCENA_NETTO.Name = "colCENA_NETTO";
            this.colCENA_NETTO.OptionsColumn.AllowEdit = false;
            this.colCENA_NETTO.OptionsFilter.AllowFilter = false;
            this.colCENA_NETTO.Visible = true;
            this.colCENA_NETTO.VisibleIndex = 7;
            this.colCENA_NETTO.Width = 115;
            // 
            // colCENA_BRUTTO
            // 
            this.colCENA_BRUTTO.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colCENA_BRUTTO.FieldName = "CENA_BRUTTO";
            this.colCENA_BRUTTO.FillEmptySpace = false;
            this.colCENA_BRUTTO.MinWidth = 115;
            this.colCENA_BRUTTO.Name = "colCENA_BRUTTO";
            this.colCENA_BRUTTO.OptionsColumn.AllowEdit = false;
            this.colCENA_BRUTTO.OptionsFilter.AllowFilter = false;
            this.colCENA_BRUTTO.Width = 115;
            // 
            // colKOD_VAT
            // 
            this.colKOD_VAT.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colKOD_VAT.FieldName = "KOD_VAT";
            this.colKOD_VAT.FillEmptySpace = false;
            this.colKOD_VAT.MinWidth = 64;
            this.colKOD_VAT.Name = "colKOD_VAT";
            this.colKOD_VAT.OptionsColumn.AllowEdit = false;
            this.colKOD_VAT.OptionsFilter.AllowFilter = false;
            this.colKOD_VAT.Visible = true;
            this.colKOD_VAT.VisibleIndex = 8;
            this.colKOD_VAT.Width = 64;
            // 
            // colWARTOSC_NETTO1
            // 
            this.colWARTOSC_NETTO1.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colWARTOSC_NETTO1.FieldName = "WARTOSC_NETTO";
            this.colWARTOSC_NETTO1.FillEmptySpace = false;
            this.colWARTOSC_NETTO1.MinWidth = 115;
            this.colWARTOSC_NETTO1.Name = "colWARTOSC_NETTO1";
            this.colWARTOSC_NETTO1.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_NETTO1.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_NETTO1.Visible = true;
            this.colWARTOSC_NETTO1.VisibleIndex = 9;
            this.colWARTOSC_NETTO1.Width = 115;
            // 
            // colWARTOSC_VAT
            // 
            this.colWARTOSC_VAT.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colWARTOSC_VAT.FieldName = "WARTOSC_VAT";
            this.colWARTOSC_VAT.FillEmptySpace = false;
            this.colWARTOSC_VAT.MinWidth = 115;
            this.colWARTOSC_VAT.Name = "colWARTOSC_VAT";
            this.colWARTOSC_VAT.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_VAT.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_VAT.Visible = true;
            this.colWARTOSC_VAT.VisibleIndex = 10;
            this.colWARTOSC_VAT.Width = 115;
            // 
            // colWARTOSC_BRUTTO1
            // 
            this.colWARTOSC_BRUTTO1.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colWARTOSC_BRUTTO1.FieldName = "WARTOSC_BRUTTO";
            this.colWARTOSC_BRUTTO1.FillEmptySpace = false;
            this.colWARTOSC_BRUTTO1.MinWidth = 115;
            this.colWARTOSC_BRUTTO1.Name = "colWARTOSC_BRUTTO1";
            this.colWARTOSC_BRUTTO1.OptionsColumn.AllowEdit = false;
            this.colWARTOSC_BRUTTO1.OptionsFilter.AllowFilter = false;
            this.colWARTOSC_BRUTTO1.Visible = true;
            this.colWARTOSC_BRUTTO1.VisibleIndex = 11;
            this.colWARTOSC_BRUTTO1.Width = 115;
            // 
            // colNR_SERII
            // 
            this.colNR_SERII.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colNR_SERII.FieldName = "NR_SERII";
            this.colNR_SERII.FillEmptySpace = false;
            this.colNR_SERII.MinWidth = 73;
            this.colNR_SERII.Name = "colNR_SERII";
            this.colNR_SERII.OptionsColumn.AllowEdit = false;
            this.colNR_SERII.OptionsFilter.AllowFilter = false;
            this.colNR_SERII.Width = 73;
            // 
            // colDATA_WAZNOSCI
            // 
            this.colDATA_WAZNOSCI.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colDATA_WAZNOSCI.FieldName = "DATA_WAZNOSCI";
            this.colDATA_WAZNOSCI.FillEmptySpace = false;
            this.colDATA_WAZNOSCI.MinWidth = 107;
            this.colDATA_WAZNOSCI.Name = "colDATA_WAZNOSCI";
            this.colDATA_WAZNOSCI.OptionsColumn.AllowEdit = false;
            this.colDATA_WAZNOSCI.OptionsFilter.AllowFilter = false;
            this.colDATA_WAZNOSCI.Width = 107;
            // 
            // colRODZAJ_TRANSAKCJI_HANDLOWEJ
            // 
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.FieldName = "RODZAJ_TRANSAKCJI_HANDLOWEJ";
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.FillEmptySpace = false;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.MinWidth = 167;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.Name = "colRODZAJ_TRANSAKCJI_HANDLOWEJ";
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.OptionsColumn.AllowEdit = false;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.OptionsFilter.AllowFilter = false;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.Visible = true;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.VisibleIndex = 12;
            this.colRODZAJ_TRANSAKCJI_HANDLOWEJ.Width = 167;
            // 
            // colOPIS
            // 
            this.colOPIS.CustomColumnMode = PELSANIA.RALSAVEL.Controls.Grid.Columns.CustomColumnMode.None;
            this.colOPIS.FieldName = "OPIS";
            this.colOPIS.FillEmptySpace = false;
            this.colOPIS.MinWidth = 472;
            this.colOPIS.Name = "colOPIS";
            this.colOPIS.OptionsColumn.AllowEdit = false;
            this.colOPIS.OptionsFilter.AllowFilter = false;
            this.colOPIS.Visible = true;
            this.colOPIS.VisibleIndex = 13;
            this.colOPIS.Width = 472;
            // 
            // xtraTabPageVat
            // 
            this.xtraTabPageVat.Controls.Add(this.gridControlVat);
            this.xtraTabPageVat.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabPageVat.Name = "xtraTabPageVat";
            this.xtraTabPageVat.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPageVat.Text = "Podsumowanie VAT";
            // 
            // gridControlVat
            // 
            this.gridControlVat.DataMember = "BufVat";
            this.gridControlVat.DataSource = this.xpCollection;
            this.gridControlVat.Dock = DockStyle.Fill;
            this.gridControlVat.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlVat.Location = new System.Drawing.Point(0, 0);
            this.gridControlVat.MainView = this.gridViewVat;
            this.gridControlVat.Margin = new Padding(2, 1, 2, 1);
            this.gridControlVat.Name = "gridControlVat";
            this.gridControlVat.ShowOnlyPredefinedDetails = true;
            this.gridControlVat.Size = new System.Drawing.Size(777, 118);
            this.gridControlVat.TabIndex = 0;
            this.gridControlVat.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVat});
            // 
            // gridViewVat
            // 
            this.gridViewVat.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKOD_VAT1,
            this.colNETTO,
            this.colVAT,
            this.colBRUTTO,
            this.colNETTO_WAL,
            this.colVAT_WAL,
            this.colBRUTTO_WAL});
            this.gridViewVat.DetailHeight = 285;
            this.gridViewVat.FixedLineWidth = 1;
            this.gridViewVat.GridControl = this.gridControlVat;
            this.gridViewVat.Name = "gridViewVat";
            this.gridViewVat.OptionsBehavior.Editable = false;
            this.gridViewVat.OptionsView.ShowGroupPanel = false;
            // 
            // colKOD_VAT1
            // 
            this.colKOD_VAT1.FieldName = "KOD_VAT";
            this.colKOD_VAT1.MinWidth = 73;
            this.colKOD_VAT1.Name = "colKOD_VAT1";
            this.colKOD_VAT1.OptionsFilter.AllowFilter = false;
            this.colKOD_VAT1.Visible = true;
            this.colKOD_VAT1.VisibleIndex = 0;
            this.colKOD_VAT1.Width = 73;
            // 
            // colNETTO
            // 
            this.colNETTO.FieldName = "NETTO";
            this.colNETTO.MinWidth = 103;
            this.colNETTO.Name = "colNETTO";
            this.colNETTO.OptionsFilter.AllowFilter = false;
            this.colNETTO.Visible = true;
            this.colNETTO.VisibleIndex = 1;
            this.colNETTO.Width = 103;
            // 
            // colVAT
            // 
            this.colVAT.FieldName = "VAT";
            this.colVAT.MinWidth = 103;
            this.colVAT.Name = "colVAT";
            this.colVAT.OptionsFilter.AllowFilter = false;
            this.colVAT.Visible = true;
            this.colVAT.VisibleIndex = 2;
            this.colVAT.Width = 103;
            // 
            // colBRUTTO
            // 
            this.colBRUTTO.FieldName = "BRUTTO";
            this.colBRUTTO.MinWidth = 103;
            this.colBRUTTO.Name = "colBRUTTO";
            this.colBRUTTO.OptionsFilter.AllowFilter = false;
            this.colBRUTTO.Visible = true;
            this.colBRUTTO.VisibleIndex = 3;
            this.colBRUTTO.Width = 103;
            // 
            // colNETTO_WAL
            // 
            this.colNETTO_WAL.FieldName = "NETTO_WAL";
            this.colNETTO_WAL.MinWidth = 103;
            this.colNETTO_WAL.Name = "colNETTO_WAL";
            this.colNETTO_WAL.OptionsFilter.AllowFilter = false;
            this.colNETTO_WAL.Visible = true;
            this.colNETTO_WAL.VisibleIndex = 4;
            this.colNETTO_WAL.Width = 103;
            // 
            // colVAT_WAL
            // 
            this.colVAT_WAL.FieldName = "VAT_WAL";
            this.colVAT_WAL.MinWidth = 103;
            this.colVAT_WAL.Name = "colVAT_WAL";
            this.colVAT_WAL.OptionsFilter.AllowFilter = false;
            this.colVAT_WAL.Visible = true;
            this.colVAT_WAL.VisibleIndex = 5;
            this.colVAT_WAL.Width = 103;
            // 
            // colBRUTTO_WAL
            // 
            this.colBRUTTO_WAL.FieldName = "BRUTTO_WAL";
            this.colBRUTTO_WAL.MinWidth = 103;
            this.colBRUTTO_WAL.Name = "colBRUTTO_WAL";
            this.colBRUTTO_WAL.OptionsFilter.AllowFilter = false;
            this.colBRUTTO_WAL.Visible = true;
            this.colBRUTTO_WAL.VisibleIndex = 6;
            this.colBRUTTO_WAL.Width = 103;
            // 
            // xtraTabPageAdresy
            // 
            this.xtraTabPageAdresy.Controls.Add(this.gridControlAdresy);
            this.xtraTabPageAdresy.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabPageAdresy.Name = "xtraTabPageAdresy";
            this.xtraTabPageAdresy.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPageAdresy.Text = "Adresy";
            // 
            // gridControlAdresy
            // 
            this.gridControlAdresy.DataMember = "BufAdresy";
            this.gridControlAdresy.DataSource = this.xpCollection;
            this.gridControlAdresy.Dock = DockStyle.Fill;
            this.gridControlAdresy.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlAdresy.Location = new System.Drawing.Point(0, 0);
            this.gridControlAdresy.MainView = this.gridViewAdresy;
            this.gridControlAdresy.Margin = new Padding(2, 1, 2, 1);
            this.gridControlAdresy.Name = "gridControlAdresy";
            this.gridControlAdresy.ShowOnlyPredefinedDetails = true;
            this.gridControlAdresy.Size = new System.Drawing.Size(777, 118);
            this.gridControlAdresy.TabIndex = 0;
            this.gridControlAdresy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdresy});
            // 
            // gridViewAdresy
            // 
            this.gridViewAdresy.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colROLA,
            this.colNR_KONTA,
            this.colNR_KONTA_VAT,
            this.colNIP,
            this.colNAZWA1,
            this.colULICA_NR,
            this.colMIASTO,
            this.colKOD_POCZTOWY,
            this.colSYM_KRAJU,
            this.colKOD_PUNKTU,
            this.colKOD_OPERATORA});
            this.gridViewAdresy.DetailHeight = 285;
            this.gridViewAdresy.FixedLineWidth = 1;
            this.gridViewAdresy.GridControl = this.gridControlAdresy;
            this.gridViewAdresy.Name = "gridViewAdresy";
            this.gridViewAdresy.OptionsBehavior.Editable = false;
            this.gridViewAdresy.OptionsView.ColumnAutoWidth = false;
            this.gridViewAdresy.OptionsView.ShowGroupPanel = false;
            // 
            // colROLA
            // 
            this.colROLA.FieldName = "ROLA";
            this.colROLA.MinWidth = 90;
            this.colROLA.Name = "colROLA";
            this.colROLA.OptionsFilter.AllowFilter = false;
            this.colROLA.Visible = true;
            this.colROLA.VisibleIndex = 0;
            this.colROLA.Width = 90;
            // 
            // colNR_KONTA
            // 
            this.colNR_KONTA.FieldName = "NR_KONTA";
            this.colNR_KONTA.MinWidth = 175;
            this.colNR_KONTA.Name = "colNR_KONTA";
            this.colNR_KONTA.OptionsFilter.AllowFilter = false;
            this.colNR_KONTA.Visible = true;
            this.colNR_KONTA.VisibleIndex = 1;
            this.colNR_KONTA.Width = 175;
            // 
            // colNR_KONTA_VAT
            // 
            this.colNR_KONTA_VAT.FieldName = "NR_KONTA_VAT";
            this.colNR_KONTA_VAT.MinWidth = 214;
            this.colNR_KONTA_VAT.Name = "colNR_KONTA_VAT";
            this.colNR_KONTA_VAT.OptionsFilter.AllowFilter = false;
            this.colNR_KONTA_VAT.Visible = true;
            this.colNR_KONTA_VAT.VisibleIndex = 2;
            this.colNR_KONTA_VAT.Width = 214;
            // 
            // colNIP
            // 
            this.colNIP.FieldName = "NIP";
            this.colNIP.MinWidth = 115;
            this.colNIP.Name = "colNIP";
            this.colNIP.OptionsFilter.AllowFilter = false;
            this.colNIP.Visible = true;
            this.colNIP.VisibleIndex = 3;
            this.colNIP.Width = 115;
            // 
            // colNAZWA1
            // 
            this.colNAZWA1.FieldName = "NAZWA";
            this.colNAZWA1.MinWidth = 257;
            this.colNAZWA1.Name = "colNAZWA1";
            this.colNAZWA1.OptionsFilter.AllowFilter = false;
            this.colNAZWA1.Visible = true;
            this.colNAZWA1.VisibleIndex = 4;
            this.colNAZWA1.Width = 257;
            // 
            // colULICA_NR
            // 
            this.colULICA_NR.FieldName = "ULICA_NR";
            this.colULICA_NR.MinWidth = 214;
            this.colULICA_NR.Name = "colULICA_NR";
            this.colULICA_NR.OptionsFilter.AllowFilter = false;
            this.colULICA_NR.Visible = true;
            this.colULICA_NR.VisibleIndex = 5;
            this.colULICA_NR.Width = 214;
            // 
            // colMIASTO
            // 
            this.colMIASTO.FieldName = "MIASTO";
            this.colMIASTO.MinWidth = 115;
            this.colMIASTO.Name = "colMIASTO";
            this.colMIASTO.OptionsFilter.AllowFilter = false;
            this.colMIASTO.Visible = true;
            this.colMIASTO.VisibleIndex = 6;
            this.colMIASTO.Width = 115;
            // 
            // colKOD_POCZTOWY
            // 
            this.colKOD_POCZTOWY.FieldName = "KOD_POCZTOWY";
            this.colKOD_POCZTOWY.MinWidth = 107;
            this.colKOD_POCZTOWY.Name = "colKOD_POCZTOWY";
            this.colKOD_POCZTOWY.OptionsFilter.AllowFilter = false;
            this.colKOD_POCZTOWY.Visible = true;
            this.colKOD_POCZTOWY.VisibleIndex = 7;
            this.colKOD_POCZTOWY.Width = 107;
            // 
            // colSYM_KRAJU
            // 
            this.colSYM_KRAJU.FieldName = "SYM_KRAJU";
            this.colSYM_KRAJU.MinWidth = 64;
            this.colSYM_KRAJU.Name = "colSYM_KRAJU";
            this.colSYM_KRAJU.OptionsFilter.AllowFilter = false;
            this.colSYM_KRAJU.Visible = true;
            this.colSYM_KRAJU.VisibleIndex = 8;
            this.colSYM_KRAJU.Width = 64;
            // 
            // colKOD_PUNKTU
            // 
            this.colKOD_PUNKTU.FieldName = "KOD_PUNKTU";
            this.colKOD_PUNKTU.MinWidth = 115;
            this.colKOD_PUNKTU.Name = "colKOD_PUNKTU";
            this.colKOD_PUNKTU.OptionsFilter.AllowFilter = false;
            this.colKOD_PUNKTU.Visible = true;
            this.colKOD_PUNKTU.VisibleIndex = 9;
            this.colKOD_PUNKTU.Width = 115;
            // 
            // colKOD_OPERATORA
            // 
            this.colKOD_OPERATORA.FieldName = "KOD_OPERATORA";
            this.colKOD_OPERATORA.MinWidth = 115;
            this.colKOD_OPERATORA.Name = "colKOD_OPERATORA";
            this.colKOD_OPERATORA.OptionsFilter.AllowFilter = false;
            this.colKOD_OPERATORA.Visible = true;
            this.colKOD_OPERATORA.VisibleIndex = 10;
            this.colKOD_OPERATORA.Width = 115;
            // 
            // xtraTabPageZalaczniki
            // 
            this.xtraTabPageZalaczniki.Controls.Add(this.gridControlZalaczniki);
            this.xtraTabPageZalaczniki.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabPageZalaczniki.Name = "xtraTabPageZalaczniki";
            this.xtraTabPageZalaczniki.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPageZalaczniki.Text = "Załączniki";
            // 
            // gridControlZalaczniki
            // 
            this.gridControlZalaczniki.DataMember = "BufZalaczniki";
            this.gridControlZalaczniki.DataSource = this.xpCollection;
            this.gridControlZalaczniki.Dock = DockStyle.Fill;
            this.gridControlZalaczniki.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlZalaczniki.Location = new System.Drawing.Point(0, 0);
            this.gridControlZalaczniki.MainView = this.gridViewZalaczniki;
            this.gridControlZalaczniki.Margin = new Padding(2, 1, 2, 1);
            this.gridControlZalaczniki.Name = "gridControlZalaczniki";
            this.gridControlZalaczniki.ShowOnlyPredefinedDetails = true;
            this.gridControlZalaczniki.Size = new System.Drawing.Size(777, 118);
            this.gridControlZalaczniki.TabIndex = 0;
            this.gridControlZalaczniki.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewZalaczniki});
            // 
            // gridViewZalaczniki
            // 
            this.gridViewZalaczniki.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCYFROWY,
            this.colOBRAZ_GRAFICZNY,
            this.colROZSZERZENIE,
            this.colFORMAT_DANYCH,
            this.colNAZWA2});
            this.gridViewZalaczniki.DetailHeight = 285;
            this.gridViewZalaczniki.FixedLineWidth = 1;
            this.gridViewZalaczniki.GridControl = this.gridControlZalaczniki;
            this.gridViewZalaczniki.Name = "gridViewZalaczniki";
            this.gridViewZalaczniki.OptionsBehavior.Editable = false;
            this.gridViewZalaczniki.OptionsView.ShowGroupPanel = false;
            this.gridViewZalaczniki.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewZalaczniki_PopupMenuShowing);
            // 
            // colCYFROWY
            // 
            this.colCYFROWY.FieldName = "CYFROWY";
            this.colCYFROWY.MinWidth = 19;
            this.colCYFROWY.Name = "colCYFROWY";
            this.colCYFROWY.OptionsFilter.AllowFilter = false;
            this.colCYFROWY.Width = 70;
            // 
            // colOBRAZ_GRAFICZNY
            // 
            this.colOBRAZ_GRAFICZNY.FieldName = "OBRAZ_GRAFICZNY";
            this.colOBRAZ_GRAFICZNY.MinWidth = 19;
            this.colOBRAZ_GRAFICZNY.Name = "colOBRAZ_GRAFICZNY";
            this.colOBRAZ_GRAFICZNY.OptionsFilter.AllowFilter = false;
            this.colOBRAZ_GRAFICZNY.Width = 70;
            // 
            // colROZSZERZENIE
            // 
            this.colROZSZERZENIE.FieldName = "ROZSZERZENIE";
            this.colROZSZERZENIE.MinWidth = 19;
            this.colROZSZERZENIE.Name = "colROZSZERZENIE";
            this.colROZSZERZENIE.OptionsFilter.AllowFilter = false;
            this.colROZSZERZENIE.Visible = true;
            this.colROZSZERZENIE.VisibleIndex = 0;
            this.colROZSZERZENIE.Width = 115;
            // 
            // colFORMAT_DANYCH
            // 
            this.colFORMAT_DANYCH.FieldName = "FORMAT_DANYCH";
            this.colFORMAT_DANYCH.Name = "colFORMAT_DANYCH";
            this.colFORMAT_DANYCH.Visible = true;
            this.colFORMAT_DANYCH.VisibleIndex = 1;
            this.colFORMAT_DANYCH.Width = 285;
            // 
            // colNAZWA2
            // 
            this.colNAZWA2.FieldName = "NAZWA";
            this.colNAZWA2.MinWidth = 19;
            this.colNAZWA2.Name = "colNAZWA2";
            this.colNAZWA2.OptionsFilter.AllowFilter = false;
            this.colNAZWA2.Visible = true;
            this.colNAZWA2.VisibleIndex = 2;
            this.colNAZWA2.Width = 361;
            // 
            // xtraTabPageZaliczki
            // 
            this.xtraTabPageZaliczki.Controls.Add(this.gridControlZaliczki);
            this.xtraTabPageZaliczki.Margin = new Padding(2, 1, 2, 1);
            this.xtraTabPageZaliczki.Name = "xtraTabPageZaliczki";
            this.xtraTabPageZaliczki.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPageZaliczki.Text = "Zaliczki";
            // 
            // gridControlZaliczki
            // 
            this.gridControlZaliczki.DataMember = "BufZaliczki";
            this.gridControlZaliczki.DataSource = this.xpCollection;
            this.gridControlZaliczki.Dock = DockStyle.Fill;
            this.gridControlZaliczki.EmbeddedNavigator.Margin = new Padding(2, 1, 2, 1);
            this.gridControlZaliczki.Location = new System.Drawing.Point(0, 0);
            this.gridControlZaliczki.MainView = this.gridViewZaliczki;
            this.gridControlZaliczki.Margin = new Padding(2, 1, 2, 1);
            this.gridControlZaliczki.Name = "gridControlZaliczki";
            this.gridControlZaliczki.ShowOnlyPredefinedDetails = true;
            this.gridControlZaliczki.Size = new System.Drawing.Size(777, 118);
            this.gridControlZaliczki.TabIndex = 0;
            this.gridControlZaliczki.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewZaliczki});
            // 
            // gridViewZaliczki
            // 
            this.gridViewZaliczki.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNUMER1,
            this.colKWOTA});
            this.gridViewZaliczki.DetailHeight = 285;
            this.gridViewZaliczki.FixedLineWidth = 1;
            this.gridViewZaliczki.GridControl = this.gridControlZaliczki;
            this.gridViewZaliczki.Name = "gridViewZaliczki";
            this.gridViewZaliczki.OptionsBehavior.Editable = false;
            this.gridViewZaliczki.OptionsView.ShowGroupPanel = false;
            // 
            // colNUMER1
            // 
            this.colNUMER1.FieldName = "NUMER";
            this.colNUMER1.MinWidth = 19;
            this.colNUMER1.Name = "colNUMER1";
            this.colNUMER1.OptionsFilter.AllowFilter = false;
            this.colNUMER1.Visible = true;
            this.colNUMER1.VisibleIndex = 0;
            this.colNUMER1.Width = 70;
            // 
            // colKWOTA
            // 
            this.colKWOTA.FieldName = "KWOTA";
            this.colKWOTA.MinWidth = 19;
            this.colKWOTA.Name = "colKWOTA";
            this.colKWOTA.OptionsFilter.AllowFilter = false;
            this.colKWOTA.Visible = true;
            this.colKWOTA.VisibleIndex = 1;
            this.colKWOTA.Width = 70;
            // 
            // xtraTabPageLog
            // 
            this.xtraTabPageLog.Controls.Add(this.gridControlLog);
            this.xtraTabPageLog.Name = "xtraTabPageLog";
            this.xtraTabPageLog.Size = new System.Drawing.Size(777, 118);
            this.xtraTabPageLog.Text = "Dziennik błędów";
            // 
            // gridControlLog
            // 
            this.gridControlLog.DataMember = "BufDokumentLog";
            this.gridControlLog.DataSource = this.xpCollection;
            this.gridControlLog.Dock = DockStyle.Fill;
            this.gridControlLog.Location = new System.Drawing.Point(0, 0);
            this.gridControlLog.MainView = this.gridViewLog;
            this.gridControlLog.Name = "gridControlLog";
            this.gridControlLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEditLogKomunikat});
            this.gridControlLog.ShowOnlyPredefinedDetails = true;
            this.gridControlLog.Size = new System.Drawing.Size(777, 118);
            this.gridControlLog.TabIndex = 0;
            this.gridControlLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLog});
            // 
            // gridViewLog
            // 
            this.gridViewLog.Columns.AddRange(new GridColumn[] {
            this.gridColumnLogTrescKomunikatu});
            this.gridViewLog.GridControl = this.gridControlLog;
            this.gridViewLog.Name = "gridViewLog";
            this.gridViewLog.OptionsView.RowAutoHeight = true;
            this.gridViewLog.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnLogTrescKomunikatu
            // 
            this.gridColumnLogTrescKomunikatu.ColumnEdit = this.repositoryItemMemoEditLogKomunikat;
            this.gridColumnLogTrescKomunikatu.FieldName = "TRESC_KOMUNIKATU";
            this.gridColumnLogTrescKomunikatu.Name = "gridColumnLogTrescKomunikatu";
            this.gridColumnLogTrescKomunikatu.Visible = true;
            this.gridColumnLogTrescKomunikatu.VisibleIndex = 0;
            // 
            // repositoryItemMemoEditLogKomunikat
            // 
            this.repositoryItemMemoEditLogKomunikat.LinesCount = 3;
            this.repositoryItemMemoEditLogKomunikat.Name = "repositoryItemMemoEditLogKomunikat";
            this.repositoryItemMemoEditLogKomunikat.ReadOnly = true;
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Margin = new Padding(2, 1, 2, 1);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.gridControlDok);
            this.splitContainerControl.Panel1.Text = "Panel1";
            this.splitContainerControl.Panel2.Controls.Add(this.xtraTabControl);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new System.Drawing.Size(779, 451);
            this.splitContainerControl.SplitterPosition = 295;
            this.splitContainerControl.TabIndex = 2;
            // 
            // panelControlBtn
            // 
            this.panelControlBtn.BorderStyle = BorderStyles.NoBorder;
            this.panelControlBtn.Controls.Add(this.btnPodgladZalacznika);
            this.panelControlBtn.Controls.Add(this.btnZamknij);
            this.panelControlBtn.Controls.Add(this.btnUsun);
            this.panelControlBtn.Controls.Add(this.btnImportFA);
            this.panelControlBtn.Location = new System.Drawing.Point(12, 503);
            this.panelControlBtn.Margin = new Padding(2, 1, 2, 1);
            this.panelControlBtn.Name = "panelControlBtn";
            this.panelControlBtn.Size = new System.Drawing.Size(1076, 54);
            this.panelControlBtn.TabIndex = 4;
            // 
            // btnPodgladZalacznika
            // 
            this.btnPodgladZalacznika.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPodgladZalacznika.ButtonText = "Podgląd załącznika";
            this.btnPodgladZalacznika.ButtonToolTip = "";
            this.btnPodgladZalacznika.Location = new System.Drawing.Point(82, 15);
            this.btnPodgladZalacznika.Margin = new Padding(2, 1, 2, 1);
            this.btnPodgladZalacznika.Name = "btnPodgladZalacznika";
            this.btnPodgladZalacznika.Size = new System.Drawing.Size(104, 38);
            this.btnPodgladZalacznika.TabIndex = 9;
            this.btnPodgladZalacznika.ButtonClick += new System.EventHandler(this.btnPodgladZalacznika_ButtonClick);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnZamknij.ButtonText = "Zamknij";
            this.btnZamknij.ButtonToolTip = "";
            this.btnZamknij.Location = new System.Drawing.Point(1001, 15);
            this.btnZamknij.Margin = new Padding(2, 1, 2, 1);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(74, 38);
            this.btnZamknij.TabIndex = 8;
            this.btnZamknij.ButtonClick += new System.EventHandler(this.btnZamknij_ButtonClick);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUsun.ButtonText = "Usuń";
            this.btnUsun.ButtonToolTip = "";
            this.btnUsun.Location = new System.Drawing.Point(2, 15);
            this.btnUsun.Margin = new Padding(2, 1, 2, 1);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(74, 38);
            this.btnUsun.TabIndex = 6;
            this.btnUsun.ButtonClick += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnImportFA
            // 
            this.btnImportFA.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnImportFA.ButtonText = "Importuj FA";
            this.btnImportFA.ButtonToolTip = "";
            this.btnImportFA.Location = new System.Drawing.Point(192, 15);
            this.btnImportFA.Margin = new Padding(2, 1, 2, 1);
            this.btnImportFA.Name = "btnImportFA";
            this.btnImportFA.Size = new System.Drawing.Size(90, 38);
            this.btnImportFA.TabIndex = 10;
            this.btnImportFA.ButtonClick += new System.EventHandler(this.btnImportFA_ButtonClick);
            // 
            // treeList
            // 
            this.treeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(115)))), ((int)(((byte)(125)))));
            this.treeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.treeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.EnableDynamicLoading = false;
            this.treeList.FixedLineWidth = 1;
            this.treeList.HorzScrollStep = 2;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new Padding(2, 1, 2, 1);
            this.treeList.MinWidth = 17;
            this.treeList.Name = "treeList";
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList.Size = new System.Drawing.Size(287, 451);
            this.treeList.TabIndex = 1;
            this.treeList.TreeLevelWidth = 14;
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TreeList_FocusedNodeChanged);
            // 
            // splitContainerControlMain
            // 
            this.splitContainerControlMain.Location = new System.Drawing.Point(12, 48);
            this.splitContainerControlMain.Margin = new Padding(2, 3, 2, 3);
            this.splitContainerControlMain.Name = "splitContainerControlMain";
            this.splitContainerControlMain.Panel1.Controls.Add(this.treeList);
            this.splitContainerControlMain.Panel1.Text = "Panel1";
            this.splitContainerControlMain.Panel2.Controls.Add(this.splitContainerControl);
            this.splitContainerControlMain.Panel2.Text = "Panel2";
            this.splitContainerControlMain.Size = new System.Drawing.Size(1076, 451);
            this.splitContainerControlMain.SplitterPosition = 287;
            this.splitContainerControlMain.TabIndex = 5;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.dateControl);
            this.layoutControl1.Controls.Add(this.businesslinkStatusControl);
            this.layoutControl1.Controls.Add(this.refreshTimerControl);
            this.layoutControl1.Controls.Add(this.panelControlBtn);
            this.layoutControl1.Controls.Add(this.splitContainerControlMain);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new Padding(2, 3, 2, 3);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(569, 239, 812, 1136);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1100, 569);
            this.layoutControl1.TabIndex = 6;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // dateControl
            // 
            this.dateControl.Location = new System.Drawing.Point(266, 12);
            this.dateControl.Margin = new Padding(2, 3, 2, 3);
            this.dateControl.Name = "dateControl";
            this.dateControl.Size = new System.Drawing.Size(390, 32);
            this.dateControl.TabIndex = 8;
            // 
            // businesslinkStatusControl
            // 
            this.businesslinkStatusControl.Location = new System.Drawing.Point(920, 12);
            this.businesslinkStatusControl.Margin = new Padding(2, 3, 2, 3);
            this.businesslinkStatusControl.Name = "businesslinkStatusControl";
            this.businesslinkStatusControl.Size = new System.Drawing.Size(92, 32);
            this.businesslinkStatusControl.TabIndex = 7;
            // 
            // refreshTimerControl
            // 
            this.refreshTimerControl.ActualTime = 960000D;
            this.refreshTimerControl.Location = new System.Drawing.Point(1016, 12);
            this.refreshTimerControl.Margin = new Padding(2, 3, 2, 3);
            this.refreshTimerControl.Name = "refreshTimerControl";
            this.refreshTimerControl.Size = new System.Drawing.Size(72, 32);
            this.refreshTimerControl.TabIndex = 6;
            this.refreshTimerControl.TimeFormat = "mm\\:ss";
            this.refreshTimerControl.TimeLabelVisible = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciMain,
            this.lciBottomButtons,
            this.lciRefreshTimerControl,
            this.emptySpaceItem1,
            this.lciServiceStatus,
            this.lciDateControl,
            this.emptySpaceItem2});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1100, 569);
            this.Root.TextVisible = false;
            // 
            // lciMain
            // 
            this.lciMain.Control = this.splitContainerControlMain;
            this.lciMain.Location = new System.Drawing.Point(0, 36);
            this.lciMain.Name = "lciMain";
            this.lciMain.Size = new System.Drawing.Size(1080, 455);
            this.lciMain.TextSize = new System.Drawing.Size(0, 0);
            this.lciMain.TextVisible = false;
            // 
            // lciBottomButtons
            // 
            this.lciBottomButtons.Control = this.panelControlBtn;
            this.lciBottomButtons.Location = new System.Drawing.Point(0, 491);
            this.lciBottomButtons.MaxSize = new System.Drawing.Size(0, 58);
            this.lciBottomButtons.MinSize = new System.Drawing.Size(4, 58);
            this.lciBottomButtons.Name = "lciBottomButtons";
            this.lciBottomButtons.Size = new System.Drawing.Size(1080, 58);
            this.lciBottomButtons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBottomButtons.TextSize = new System.Drawing.Size(0, 0);
            this.lciBottomButtons.TextVisible = false;
            // 
            // lciRefreshTimerControl
            // 
            this.lciRefreshTimerControl.Control = this.refreshTimerControl;
            this.lciRefreshTimerControl.Location = new System.Drawing.Point(1004, 0);
            this.lciRefreshTimerControl.MaxSize = new System.Drawing.Size(76, 36);
            this.lciRefreshTimerControl.MinSize = new System.Drawing.Size(76, 36);
            this.lciRefreshTimerControl.Name = "lciRefreshTimerControl";
            this.lciRefreshTimerControl.Size = new System.Drawing.Size(76, 36);
            this.lciRefreshTimerControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRefreshTimerControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciRefreshTimerControl.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(78, 16);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(254, 36);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciServiceStatus
            // 
            this.lciServiceStatus.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciServiceStatus.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lciServiceStatus.Control = this.businesslinkStatusControl;
            this.lciServiceStatus.Location = new System.Drawing.Point(908, 0);
            this.lciServiceStatus.MaxSize = new System.Drawing.Size(96, 36);
            this.lciServiceStatus.MinSize = new System.Drawing.Size(96, 36);
            this.lciServiceStatus.Name = "lciServiceStatus";
            this.lciServiceStatus.Size = new System.Drawing.Size(96, 36);
            this.lciServiceStatus.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciServiceStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lciServiceStatus.TextVisible = false;
            // 
            // lciDateControl
            // 
            this.lciDateControl.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciDateControl.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lciDateControl.Control = this.dateControl;
            this.lciDateControl.Location = new System.Drawing.Point(254, 0);
            this.lciDateControl.MaxSize = new System.Drawing.Size(394, 36);
            this.lciDateControl.MinSize = new System.Drawing.Size(394, 36);
            this.lciDateControl.Name = "lciDateControl";
            this.lciDateControl.Size = new System.Drawing.Size(394, 36);
            this.lciDateControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDateControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciDateControl.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(648, 0);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(78, 16);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(260, 36);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DocumentBufferControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new Padding(2, 1, 2, 1);
            this.MinimumSize = new System.Drawing.Size(857, 569);
            this.Name = "DocumentBufferControl";
            this.Size = new System.Drawing.Size(1100, 569);
            this.Load += new System.EventHandler(this.DocumentBufferControl_Load);
            this.Resize += new System.EventHandler(this.DocumentBufferControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPagePozDok.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPozDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPozDok)).EndInit();
            this.xtraTabPageVat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVat)).EndInit();
            this.xtraTabPageAdresy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAdresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdresy)).EndInit();
            this.xtraTabPageZalaczniki.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlZalaczniki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZalaczniki)).EndInit();
            this.xtraTabPageZaliczki.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlZaliczki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZaliczki)).EndInit();
            this.xtraTabPageLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditLogKomunikat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).EndInit();
            this.splitContainerControl.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).EndInit();
            this.splitContainerControl.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBtn)).EndInit();
            this.panelControlBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain.Panel1)).EndInit();
            this.splitContainerControlMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain.Panel2)).EndInit();
            this.splitContainerControlMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlMain)).EndInit();
            this.splitContainerControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBottomButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRefreshTimerControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciServiceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
