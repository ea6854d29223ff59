/*
 * Lists buffered documents (BUF_DOKUMENT) in a banded grid, with tabs for lines, VAT summary,
 * addresses, attachments, advances and an error log. All of these grids read from the one
 * XPCollection through their data members. The constructor builds the columns' images and the
 * direction tree, and Connect later supplies the session, the view model, the filter manager and
 * the refresh timer. Buttons, shortcut keys and context menus then drive deleting, importing and
 * previewing. Connect must run before importing, refreshing or filtering, because those use the
 * session and view model it sets.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Common.Base.Extensions;
using PELSANIA.RALSAVEL.Common.Core.RalsavelUpdate;
using PELSANIA.RALSAVEL.Common.UI.Base;
using PELSANIA.RALSAVEL.Common.UI.Buffer.Helpers;
using PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel;
using PELSANIA.RALSAVEL.Common.UI.Helpers;
using PELSANIA.RALSAVEL.Common.UI.Helpers.ContextMenu;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using System.ComponentModel.Design;
using TreeListEx = PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    [ToolboxItem(true)]
    public partial class DocumentBufferControl : DevExpress.XtraEditors.XtraUserControl, PELSANIA.RALSAVEL.Common.UI.Interfaces.IGridRefreshControl
    {
        /// <summary>
        /// Built in Connect from xpCollection and a base criterion on ID_FIRMY and PRG_KOD; it is
        /// null until Connect runs.
        /// </summary>
        public FilterManager FilterManager { get; private set; }

        /// <summary>
        /// Assigned through CreateMainDocumentViewModel during Connect. ImportFA and the import
        /// error handlers use its Session, so importing before Connect fails on null.
        /// </summary>
        protected ViewModel.DocumentBufferViewModel DocumentBufferViewModel { get; set; }

        public DocumentBufferControl()
        {
            // Every later step uses fields created here, so it must stay first.
            InitializeComponent();

            // Virtual hook called from the constructor. An override runs before the derived
            // class's own constructor body, so fields set there are not ready yet.
            AddAdditionalColumns();

            gridControlDok.SetColumnImage<ZrodloUtworzenia>(colZRODLO_UTWORZENIA);

            gridControlDok.SetColumnImage<StatusDokumentu>(colStatusDokumentu, false);

            // Only the direction column keeps the returned editor, to centre its glyph in the
            // cell.
            var imageCb = gridControlDok.SetColumnImage<KierunekDokumentu>(colKIERUNEK_SYS, true, false, 55);
            imageCb.GlyphAlignment = HorzAlignment.Center;

            gridControlZalaczniki.SetColumnImage<Rozszerzenie>(colROZSZERZENIE, false);
            gridControlZalaczniki.SetColumnImage<Cyfrowy>(colCYFROWY, false);
            gridControlZalaczniki.SetColumnImage<ObrazGraficzny>(colOBRAZ_GRAFICZNY, false);

            // The tree must be built before SetTreeDefaultNode, so an override can pick one of its
            // nodes.
            InitiliazeTree();
            SetTreeDefaultNode();

            // These shortcut keys are matched in HandleOnKeyDown. Import has no shortcut, and
            // HandleOnKeyDown does not consult that button.
            btnUsun.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.Delete, OperationName = "Usuń" });
            btnZamknij.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.Escape, OperationName = "Zamknij" });
            btnPodgladZalacznika.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.F3, OperationName = "Podgląd załącznika" });
            btnImportFA.SetProperties(new MenuOperationItem() { OperationName = "Importuj FA" });
        }

        private void DocumentBufferControl_Load(object sender, EventArgs e)
        {
            // Sets the buttons' enabled state once at load, before any focused-row change. With no
            // rows, delete and preview start disabled.
            UpdateMenuOnFocusedRowChanged();
        }

        protected virtual void AddAdditionalColumns()
        {
        }

        /// <summary>
        /// Called in Connect before the session is assigned, so overrides can adjust the collection
        /// while it has no session.
        /// </summary>
        protected virtual void CustomXpCollection(Session session)
        {
        }


        #region Treelist
        /// <summary>
        /// Adds one read-only column bound to "Name" and makes it the tree column. The
        /// ImageCollection filled by CreateTreeFilterDataSource becomes both image lists, so the
        /// image indexes stored in the items point into it.
        /// </summary>
        private void InitiliazeTree()
        {
            DevExpress.XtraTreeList.Columns.TreeListColumn column;
            column = treeList.Columns.Add();
            column.Name = "Name";
            column.FieldName = "Name";
            column.Caption = "Kierunek dokumentu";
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            treeList.OptionsView.RowImagesShowMode = DevExpress.XtraTreeList.RowImagesShowMode.InIndent;
            treeList.TreeViewColumn = column;

            var imageCollection = new DevExpress.Utils.ImageCollection();
            var dataSource = CreateTreeFilterDataSource(imageCollection);
            treeList.SelectImageList = imageCollection;
            treeList.StateImageList = imageCollection;
            treeList.DataSource = dataSource;

            // Expands the root so both direction nodes are visible from the start.
            treeList.ExpandAll();
        }

        private void TreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (bandedGridViewDok.DataRowCount == 0) ResetFocusedRowHandleInDetail(); //Element identyfikowany przez FocusedNode tracony jest przy zmianie zapytania. Dlatego tak
        }

        /// <summary>
        /// Int32.MinValue is the grid's invalid row handle, so each of the six detail views is left
        /// with no focused row.
        /// </summary>
        void ResetFocusedRowHandleInDetail()
		{
            gridViewPozDok.FocusedRowHandle = Int32.MinValue;
            gridViewVat.FocusedRowHandle = Int32.MinValue;
            gridViewAdresy.FocusedRowHandle = Int32.MinValue;
            gridViewZalaczniki.FocusedRowHandle = Int32.MinValue;
            gridViewZaliczki.FocusedRowHandle = Int32.MinValue; 
            gridViewLog.FocusedRowHandle = Int32.MinValue;
        }

        /// <summary>
        /// Virtual. An override must add its images to the given collection, because InitiliazeTree
        /// uses that collection as the tree's image lists.
        /// </summary>
        protected virtual TreeListEx.TreeListItemCollection CreateTreeFilterDataSource(DevExpress.Utils.ImageCollection imageCollection)
        {
            // The order of adding sets the indexes: "Sprzedaz" gets 0 and "Zakup" gets 1, and the
            // lookups below resolve to these.
            imageCollection.AddImage(Ikony.s16.Sprzedaz, "Sprzedaz");
            imageCollection.AddImage(Ikony.s16.Zakup, "Zakup");

            var dataSource = new TreeListEx.TreeListItemCollection();

            // The root is built with a caption only. Its two children each carry a KIERUNEK_SYS
            // equality criterion and take their captions from the enum's DisplayAttribute
            // Description.
            var itemMain = new TreeListEx.TreeListItem("Wszystkie dokumenty");
            // Uses the column's FieldName, so the criterion follows the designer's binding.
            itemMain.AddChild(new TreeListEx.TreeListItem(KierunekDokumentu.Sprzedaz.GetAttribute<DisplayAttribute>().Description,
                CriteriaOperator.Parse(colKIERUNEK_SYS.FieldName + "=?", KierunekDokumentu.Sprzedaz),
                imageCollection.Images.IndexOf(imageCollection.Images["Sprzedaz"])));
            itemMain.AddChild(new TreeListEx.TreeListItem(KierunekDokumentu.Zakup.GetAttribute<DisplayAttribute>().Description,
                CriteriaOperator.Parse(colKIERUNEK_SYS.FieldName + "=?", KierunekDokumentu.Zakup),
                imageCollection.Images.IndexOf(imageCollection.Images["Zakup"])));

            dataSource.Add(itemMain);

            return dataSource;
        }
        protected virtual void SetTreeDefaultNode()
        {
        }

        #endregion

        /// <summary>
        /// Also wired to the "Usuń" context-menu item. UsunDokument has already rolled back when an
        /// error reaches this message box.
        /// </summary>
        private void btnUsun_Click(object sender, EventArgs e)
        {
            try
            {
                Usun();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnImportFA_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                ImportFA();
            }
            catch (ViewModel.ValidationException ex)
            {
                // The preview dialog is modal, so the rollback and the cancelling of the new row
                // happen only after the user closes it.
                PreviewAttachment(ex.ZalacznikViewModel);
                DocumentBufferViewModel.Session.RollbackTransaction();
                bandedGridViewDok.CancelUpdateCurrentRow();
            }
            catch (Exception ex)
            {
                // A file that can't be read (malformed XML) leaves its new document and attachment in the session:
                // they are rolled back so that the next commit does not save them.
                DocumentBufferViewModel.Session.RollbackTransaction();
                bandedGridViewDok.CancelUpdateCurrentRow();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Expects the control's direct parent to be a Form, and closes that form.
        /// </summary>
        private void btnZamknij_ButtonClick(object sender, EventArgs e)
        {
            (Parent as Form).Close();
        }

        private void btnPodgladZalacznika_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A focused attachment row takes precedence. Otherwise the focused document's own
                // attachment is previewed.
                if (gridViewZalaczniki.GetFocusedRow() != null) PreviewAttachment(new ZalacznikViewModel(gridViewZalaczniki.GetFocusedRow()));
                else if (bandedGridViewDok.GetFocusedRow() != null) PreviewAttachment(new DokumentViewModel(bandedGridViewDok.GetFocusedRow()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public virtual bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Handlers are tried in order, and the first one that reports the key as handled stops
            // the chain.
            return btnUsun.HandleOnKeyDown(e) || btnZamknij.HandleOnKeyDown(e) || btnPodgladZalacznika.HandleOnKeyDown(e) || HandleSpaceClick(e);
        }

        /// <summary>
        /// Space toggles the check of the focused document and moves focus one row down, so
        /// repeated presses mark consecutive rows. For example, with row 3 focused and unchecked,
        /// one press checks it and focuses row 4. KeyData includes modifiers, so Shift+Space
        /// returns false.
        /// </summary>
        public bool HandleSpaceClick(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                if (bandedGridViewDok.IsRowSelected(bandedGridViewDok.FocusedRowHandle))
                    bandedGridViewDok.UnselectRow(bandedGridViewDok.FocusedRowHandle);
                else
                    bandedGridViewDok.SelectRow(bandedGridViewDok.FocusedRowHandle);

                bandedGridViewDok.FocusedRowHandle++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Virtual factory that lets a derived control supply its own view model. Connect calls it
        /// after the collection has its session.
        /// </summary>
        protected virtual void CreateMainDocumentViewModel(Session session, ProductCodeId productCodeId, int idFirmy)
        {
            DocumentBufferViewModel = new ViewModel.DocumentBufferViewModel(session, productCodeId, idFirmy);
        }

        public virtual void Connect(Session session, ProductCodeId productCodeId, int idFirmy)
        {
            // Changes to non-persistent properties do not mark objects modified, and objects
            // changed elsewhere are reloaded when read.
            session.IsObjectModifiedOnNonPersistentPropertyChange = false;
            session.OptimisticLockingReadBehavior = OptimisticLockingReadBehavior.ReloadObject;

            CustomXpCollection(session);
            xpCollection.Session = session;

            CreateMainDocumentViewModel(session, productCodeId, idFirmy);

            // Restricts documents to the given company and product. The tree and the date control
            // are registered before the single UpdateCriteria call, so the first load already
            // includes their state.
            FilterManager = new FilterManager(xpCollection, CriteriaOperator.Parse("ID_FIRMY=? AND PRG_KOD=?", idFirmy, productCodeId));
            FilterManager.Register(treeList);
            FilterManager.Register(dateControl);
            FilterManager.UpdateCriteria();

            businesslinkStatusControl.Connect(session, idFirmy);
            businesslinkStatusControl.RefreshStatus();
            // Casts the data layer and its provider to the SQL types, so a session on another
            // provider throws InvalidCastException.
            RefreshTimerStart(productCodeId, idFirmy, ((DevExpress.Xpo.DB.ConnectionProviderSql)((DevExpress.Xpo.Helpers.BaseDataLayer)session.DataLayer).ConnectionProvider).Connection);
        }

        /// <summary>
        /// Runs only at runtime, not in the designer. The countdown is the time to the next
        /// "Businesslink" job plus one minute: 4 minutes to go gives 240000 + 60000 = 300000 ms,
        /// shown as 05:00. Any exception leaves the previous ActualTime in place, 960000 ms from
        /// the designer, and the timer still starts in finally.
        /// </summary>
        private void RefreshTimerStart(ProductCodeId productCodeId, int idFirmy, System.Data.IDbConnection dbConnection)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                try
                {
                    var ralsavelUpdate = new RalsavelUpdateViewModel(productCodeId, idFirmy, dbConnection);
                    var job = ralsavelUpdate.GetJob("Businesslink");
                    refreshTimerControl.ActualTime = job.GetTimeToNextStart().TotalMilliseconds + TimeSpan.FromMinutes(1).TotalMilliseconds;
                }
                catch (Exception)
                {
                }
                finally
                {
                    refreshTimerControl.StartTimer(this);
                }
            }
        }

        public virtual void Disconnect()
        {
        }

        /// <summary>
        /// Checked rows take precedence over the focused row. EndDataUpdate is in finally so the
        /// grid resumes even when a delete throws.
        /// </summary>
        public void Usun()
        {
            bandedGridViewDok.BeginDataUpdate();
            try
            {
                if (bandedGridViewDok.GetSelectedRows().Length != 0)
                    UsunDokumenty();
                else
                    UsunDokument(bandedGridViewDok.FocusedRowObject as BUF_DOKUMENT);
            }
            finally
            {
                bandedGridViewDok.EndDataUpdate();
            }
        }

        /// <summary>
        /// Each document is deleted and committed on its own. If one fails, the earlier ones stay
        /// deleted and the exception propagates.
        /// </summary>
        private void UsunDokumenty()
        {
            var dokumenty = GetSelectedRows<BUF_DOKUMENT>();
            if (dokumenty != null && dokumenty.Length > 0)
            {
                try
                {
                    foreach (var dokument in dokumenty) UsunDokument(dokument);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A null document is ignored. On failure the session is rolled back and the exception is
        /// rethrown for the caller to show.
        /// </summary>
        private void UsunDokument(BUF_DOKUMENT dokument)
        {
            try
            {
                if (dokument != null)
                {
                    dokument.Delete();
                    dokument.Session.CommitTransaction();
                }
            }
            catch (Exception)
            {
                dokument.Session.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Returns rows in descending handle order: handles [1, 4, 2] give the rows at 4, 2, 1. A
        /// row that is not a T makes the cast throw.
        /// </summary>
        public T[] GetSelectedRows<T>()
        {
            return bandedGridViewDok.GetSelectedRows()
                .OrderByDescending(x => x)
                .Select(x => (T)bandedGridViewDok.GetRow(x))
                .ToArray();
        }

        protected void PreviewAttachment(ZalacznikViewModel zalacznik)
        {
            // The form is shown modally, owned by the parent form, and disposed when the dialog
            // closes.
            using (var xtraForm = PreviewAttachmentFactory.Create(zalacznik))
            {
                xtraForm.ShowDialog(ParentForm);
            }
        }

        private void PreviewAttachment(DokumentViewModel documentViewModel)
        {

            // The original format is preferred, with the canonical one as fallback. When neither
            // exists, nothing is shown.
            ZalacznikViewModel zalacznik = documentViewModel.GetAttachment(FormatDanych.Oryginalny);
            if(zalacznik == null) zalacznik = documentViewModel.GetAttachment(FormatDanych.Kanoniczny);

            if (zalacznik != null)
            {
                PreviewAttachment(zalacznik);
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled and true after a successful import.
        /// </summary>
        public virtual bool ImportFA()
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Plik xml (*.xml)|*.xml";
                openFileDialog.RestoreDirectory = true;
                var fileSelectionResult = openFileDialog.ShowDialog();
                if (fileSelectionResult == DialogResult.OK)
                {
                    var path = openFileDialog.FileName;
                    // The file is read before a new row is added, so a read failure leaves no new
                    // row behind.
                    var data = File.ReadAllBytes(path);
                    bandedGridViewDok.AddNewRow();
                    try
                    {
                        DocumentBufferViewModel.Import(bandedGridViewDok.GetRow(DevExpress.XtraGrid.GridControl.NewItemRowHandle), Path.GetFileName(path), data);
                    }
                    catch (ImportException ex)
                    {
                        // On ImportException the session is committed before rethrowing, so what
                        // Import stored is saved while the caller still sees the error.
                        DocumentBufferViewModel.Session.CommitTransaction();
                        throw ex;
                    }
                    return true;
                }
                return false;
            }
        }

        private void gridViewPozDok_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Every edited line is committed as soon as its row update finishes.
            xpCollection.Session.CommitTransaction();
        }       

        private void bandedGridViewDok_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            OnFocusedRowChanged();
        }

        private void OnFocusedRowChanged()
        {
            var dokument = (BUF_DOKUMENT)bandedGridViewDok.GetFocusedRow();
            // The log tab is shown only for documents with status Blad. With no focused document,
            // the tab keeps its previous visibility.
            if (dokument != null) xtraTabPageLog.PageVisible = dokument.StatusDokumentu == StatusDokumentu.Blad;
            UpdateMenuOnFocusedRowChanged();
        }

        /// <summary>
        /// Virtual, so derived controls can enable their own buttons. Delete and preview are
        /// enabled only while a document row is focused.
        /// </summary>
        protected virtual void UpdateMenuOnFocusedRowChanged()
        {
            var dokument = (BUF_DOKUMENT)bandedGridViewDok.GetRow(bandedGridViewDok.FocusedRowHandle);
            var isNotNull = dokument != null;
            btnUsun.Enabled = isNotNull;
            btnPodgladZalacznika.Enabled = isNotNull;
        }

        public virtual void GridRefresh()
        {
            // Reloads from the session that Connect assigned.
            xpCollection.Reload();
        }

        private void bandedGridViewDok_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {            
            // Only row menus get items; header and other menus are left as they are.
            if (e.MenuType == GridMenuType.Row)
                CreateMenu(e.Menu, bandedGridViewDok, bandedGridViewDok.FocusedRowHandle);            
        }
        
        private void CreateMenu(DevExpress.Utils.Menu.DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView, int rowHandle)
        {
            var contextMenuBuilder = CreateContextMenuBuilder(dXPopupMenu, gridView, rowHandle);
            contextMenuBuilder.Create();
        }

        protected virtual ContextMenuBuilder CreateContextMenuBuilder(DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView, int rowHandle)
        {
            // The "Usuń" item reuses the delete button's handler, so it deletes the checked rows
            // or the focused one.
            return ContextMenuBuilder.Initialize(dXPopupMenu)
                    .AddMenuItem("Usuń", new RowInfo(gridView, rowHandle), btnUsun_Click, Ikony.s16.remove);                    
        }

        private void gridViewPozDok_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {            
            if (e.MenuType == GridMenuType.Row)
                CreateMenuForDocumentLines(e.Menu, bandedGridViewDok);            
        }

        private void CreateMenuForDocumentLines(DevExpress.Utils.Menu.DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            var contextMenuBuilder = CreateContextMenuForDocumentLines(dXPopupMenu, gridView);
            contextMenuBuilder.Create();
        }
        
        private void gridViewZalaczniki_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row) CreateMenuForAttachment(e.Menu, gridViewZalaczniki);
        }

        private void CreateMenuForAttachment(DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            var contextMenuBuilder = CreateContextMenuForAttachment(dXPopupMenu, gridView);
            contextMenuBuilder.Create();
        }
        
        private ContextMenuBuilder CreateContextMenuForAttachment(DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {            
            // "Podgląd" reuses the preview handler, which previews the focused attachment.
            return ContextMenuBuilder.Initialize(dXPopupMenu)                    
                    .AddMenuItem("Podgląd", btnPodgladZalacznika_ButtonClick)
                    .AddMenuItem("Pobierz plik", OnPobierzPlik);
        }

        private void OnPobierzPlik(object sender, EventArgs e)
        {
            // Does nothing without a focused attachment or when the save dialog is cancelled.
            if (gridViewZalaczniki.GetFocusedRow() == null) return;

            var zalacznik = new ZalacznikViewModel(gridViewZalaczniki.GetFocusedRow());
            var dialog = new SaveFileDialog
            {
                FileName = zalacznik.Nazwa,
                Filter = $"{zalacznik.Rozszerzenie.GetAttribute<DisplayAttribute>().Name} plik (*.{zalacznik.Rozszerzenie.GetAttribute<DisplayAttribute>().Name})|*.{zalacznik.Rozszerzenie.GetAttribute<DisplayAttribute>().Name}",
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() != DialogResult.OK) return;

            using (Stream s = dialog.OpenFile())
            {
                // Writes the whole attachment byte array to the chosen file.
                s.Write(zalacznik.Plik, 0, zalacznik.Plik.Length);
                s.Close();
            }
        }

        private void UstawRodzajArtykulu_Click(object sender, EventArgs e)
        {
            var menu = (DevExpress.Utils.Menu.DXMenuItem)sender;
            // The clicked menu item must carry a RodzajArtykulu in its Tag, or the cast throws.
            var rodzajArtykulu = (RodzajArtykulu)menu.Tag;
            UstawRodzajArtykulu(rodzajArtykulu);
        }

        private void UstawRodzajArtykulu(RodzajArtykulu rodzajArtykulu)
        {
            UstawRodzajArtykulu<Common.Model.BUF.Interfaces.IBufPozycjaDokumentuCore>(rodzajArtykulu);
        }

        /// <summary>
        /// Checked lines take precedence over the focused one, and each line is committed on its
        /// own. The selection is cleared afterwards so the next action starts fresh.
        /// </summary>
        protected virtual void UstawRodzajArtykulu<T>(RodzajArtykulu rodzajArtykulu) where T : Common.Model.BUF.Interfaces.IBufPozycjaDokumentuCore
        {
            if (gridViewPozDok.SelectedRowsCount > 0)
            {
                for (int i = 0; i < gridViewPozDok.SelectedRowsCount; i++)
                {
                    int rowHandle = gridViewPozDok.GetSelectedRows()[i];

                    var pozycja = (T)gridViewPozDok.GetRow(rowHandle);

                    UstawRodzajArtykulu(pozycja, rodzajArtykulu);

                }
            }
            else
            {
                if (gridViewPozDok.GetFocusedRow() != null)
                {
                    var pozycja = (T)gridViewPozDok.GetFocusedRow();

                    UstawRodzajArtykulu(pozycja, rodzajArtykulu);

                }
            }

            gridViewPozDok.ClearSelection();
        }

        private void UstawRodzajArtykulu<T>(T pozycja, RodzajArtykulu rodzajArtykulu) where T : Common.Model.BUF.Interfaces.IBufPozycjaDokumentuCore
        {
            // A null line is skipped.
            if (pozycja != null)
            {
                pozycja.RODZAJ = rodzajArtykulu;
                pozycja.Session.CommitTransaction();
            }
        }

        private void DocumentBufferControl_Resize(object sender, EventArgs e)
        {
            CalculateSplitterPosition();
        }

        private void CalculateSplitterPosition()
        {
            if (ParentForm != null)
            {
                // The splitter is set to 55% of the parent form's height: an 800 px form gives
                // 440. Nothing happens while the control has no parent form.
                var rowHeight = (int)(0.55 * ParentForm.Height);
                splitContainerControl.SplitterPosition = rowHeight;
            }
        }

        private void bandedGridViewDok_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Clicking the status cell of a document in error switches to the log tab, which
            // OnFocusedRowChanged has made visible for such a document.
            if (e.Column == colStatusDokumentu && e.CellValue != null && (StatusDokumentu)e.CellValue == StatusDokumentu.Blad) xtraTabControl.SelectedTabPage = xtraTabPageLog;
        }
    }
}
