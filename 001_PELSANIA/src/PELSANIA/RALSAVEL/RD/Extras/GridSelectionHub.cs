/*
 * Tracks which DevExpress grid control, grid view and focused row object currently hold focus
 * anywhere beneath one top control, and raises the grids' focus, row and selection events again as
 * its own. Assigning TopControl walks the control tree depth-first and hooks every GridControl and
 * each of its ColumnViews. ControlAdded and ControlRemoved on the top control, and ViewRegistered
 * and ViewRemoved on each grid, keep those hooks current afterwards. The focus handlers write
 * SelectedGridControl, SelectedGridView and SelectedObject, which the Selected accessors and
 * GetSelectedRows read. Events raised again pass the original grid or view as sender, not the hub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;

using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Collections;




namespace PELSANIA.RALSAVEL.RD.Extras
{
    [Description("Component for centalize sub grids selection")]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class GridSelectionHub : Component
    {
        /// <summary>
        /// Root of the watched control tree. The TopControl getter's fallback writes it directly,
        /// while the setter also moves the event hooks.
        /// </summary>
        private Control topControl;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        [Category("Data")]
        [Description("Level to be controlled by Hub")]
        [DefaultValue(typeof(Control), "")]
        public Control TopControl
        {
            get
            {
                // Falls back to the owning container when it is a Control. This writes the field
                // only, so the getter registers no grids.
                if (this.topControl == null && this.Container != null)
		        {
			        this.topControl = this.Container as Control;
		        }
		        return this.topControl;
            }
            
            set
            {
                // At design time the setter only stores the field and hooks or unhooks nothing.
                if (DesignMode == false)
                {
                    if (topControl != null)
                    {
                        // The old tree is unhooked before the field changes, so handlers are
                        // removed from the same controls the previous assignment added them to.
                        UnRegisterSubControls(topControl);
                        topControl.ControlAdded -= new ControlEventHandler(TopControlControlAdded);
                        topControl.ControlRemoved -= new ControlEventHandler(TopControlControlRemoved);
                    }
                }

                topControl = value;

                if (DesignMode == false)
                {
                    if (topControl != null)
                    {
                        RegisterSubControls(topControl);
                        // Only the top control's own ControlAdded and ControlRemoved are watched.
                        // A control added later inside a nested container is not seen through
                        // these.
                        topControl.ControlAdded += new ControlEventHandler(TopControlControlAdded);
                        topControl.ControlRemoved += new ControlEventHandler(TopControlControlRemoved);
                    }
                }

            }

        }



        /// <summary>
        /// Read by IsThatView. When true, row, selection and row-loaded events pass through only
        /// from a view whose IsFocusedView is true. When false, they pass through from any
        /// registered view.
        /// </summary>
        [Category("Data")]
        [Description("Watch row changes only for focused GridView")]
        [DefaultValue(true)]
        public bool OnlyFocusedView
        {
            get { return onlyFocusedView; }
            set { onlyFocusedView = value; }
        }



        [Browsable(false)]
        public DevExpress.XtraGrid.GridControl SelectedGridControl { get; private set; }

        [Browsable(false)]
        public DevExpress.XtraGrid.Views.Grid.GridView SelectedGridView { get; private set; }

        [Browsable(false)]
        public object SelectedObject { get; private set; }

        [Browsable(false)]
        [Obsolete("Obsolete property, instead use SelectRow")]
        public T SelectedRecord<T>() where T : class
        {
            return this.SelectedObject as T;
        }

        /// <summary>
        /// Casts with as, so a row of another type, or no row, yields null instead of throwing.
        /// </summary>
        [Browsable(false)]
        public T SelectedRow<T>() where T : class
        {
            return this.SelectedObject as T;
        }

        [Browsable(false)]
        public DevExpress.Xpo.XPBaseObject SelectedXPBaseObject
        {
            get { return this.SelectedObject as DevExpress.Xpo.XPBaseObject; }
        }

        /// <summary>
        /// Built on GetSelectedRows&lt;T&gt;, so a selected row that is not an XPBaseObject makes
        /// this getter throw InvalidCastException.
        /// </summary>
        [Browsable(false)]
        public DevExpress.Xpo.XPBaseObject[] SelectedXPBaseObjects
        {
            get { return this.GetSelectedRows<DevExpress.Xpo.XPBaseObject>(); }

        }

        public int SelectedRowsCount
        {
            get
            {
                // Zero when no grid view holds focus, even if a view focused earlier still has
                // rows selected.
                if (SelectedGridView == null) return 0;
                return SelectedGridView.SelectedRowsCount;
            }
        }


        [Category("GridControl")]
        [Description("Any GridControl registered")]
        public event EventHandler GridControlRegistered;

        [Category("GridControl")]
        [Description("Any GridControl unregistered")]
        public event EventHandler GridControlUnRegistered;

        /// <summary>
        /// Raised after both GridControlGotFocus and GridControlLostFocus, with the grid control as
        /// sender.
        /// </summary>
        [Category("GridControl")]
        [Description("Any GridControl got focus")]
        public event EventHandler GridControlFocusChanged;

        /// <summary>
        /// Raised only when a grid control other than SelectedGridControl gets focus.
        /// </summary>
        [Category("GridControl")]
        [Description("Any GridControl lost focus")]
        public event EventHandler GridControlGotFocus;

        [Category("GridControl")]
        [Description("Any GridControl lost focus")]
        public event EventHandler GridControlLostFocus;


        [Category("GridView")]
        [Description("Any GridView registered")]
        public event EventHandler GridViewRegistered;

        [Category("GridView")]
        [Description("Any GridView unregistered")]
        public event EventHandler GridViewUnRegistered;

        [Category("GridView")]
        [Description("Any GridView got or lost focus")]
        public event EventHandler GridViewFocusChanged;

        [Category("GridView")]
        [Description("Any GridView got focus")]
        public event EventHandler GridViewGotFocus;

        [Category("GridView")]
        [Description("Any GridView lost focus")]
        public event EventHandler GridViewLostFocus;


        /// <summary>
        /// Raised only when the focused row object differs from SelectedObject and the sending view
        /// passes IsThatView.
        /// </summary>
        [Category("Row")]
        [Description("Row object changed in current selected GridView")]
        public event DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler GridViewFocusedRowObjectChanged;

        [Category("Row")]
        [Description("Fires when row/cell selection is changed in multiple selection mode")]
        public event DevExpress.Data.SelectionChangedEventHandler GridViewSelectionChanged;

        [Category("Row")]
        [Description("Fires when the focused row's data has been loaded")]
        public event RowEventHandler GridViewFocusedRowLoaded;

        /// <summary>
        /// Defaults to true, matching the DefaultValue on OnlyFocusedView.
        /// </summary>
        private bool onlyFocusedView = true;


        public GridSelectionHub()
        {
            this.InitializeComponent();
        }

        public GridSelectionHub(IContainer container)
        {
            // Adds itself to the container before InitializeComponent. When the container is a
            // Control, it becomes TopControl through the setter, so its grids are hooked at once.
            container.Add(this);
            this.InitializeComponent();
            if (container != null && container is Control )
            {
                this.TopControl = container as Control;
            }

        }


        #region event listeners
        protected void TopControlControlAdded(object sender, ControlEventArgs e)
        {
            RegisterSubControls(e.Control);
        }

        protected void TopControlControlRemoved(object sender, ControlEventArgs e)
        {
            UnRegisterSubControls(e.Control);
        }
        
        
        protected void ControledGridGotFocus(object sender, EventArgs e)
        {

            // The reference comparison stops a repeated GotFocus from the same grid from raising
            // the events again.
            if (sender is DevExpress.XtraGrid.GridControl && (SelectedGridControl != sender))
            {
                SelectedGridControl = sender as DevExpress.XtraGrid.GridControl;
                if (CanRaiseEvents && GridControlGotFocus != null) GridControlGotFocus(sender, e);
                if (CanRaiseEvents && GridControlFocusChanged != null) GridControlFocusChanged(sender, e);
            }
            else if(sender is DevExpress.XtraGrid.Views.Grid.GridView && (SelectedGridView != sender))
            {
                // Only a GridView qualifies here. Any other ColumnView type that is registered
                // passes neither branch and never becomes selected.
                SelectedGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (CanRaiseEvents && GridViewGotFocus != null) GridViewGotFocus(sender, e);
                if (CanRaiseEvents && GridViewFocusChanged != null) GridViewFocusChanged(sender, e);
                // Builds a row change for the newly focused view so SelectedObject follows it.
                // Example: moving from a master view on row A to a detail view on row B sets
                // SelectedObject to B, provided the detail view passes IsThatView.
                ControledGridFocusedRowObjectChanged(sender, new FocusedRowObjectChangedEventArgs(SelectedGridView.FocusedRowHandle, SelectedGridView.GetRow(SelectedGridView.FocusedRowHandle)));
            }
        }

        /// <summary>
        /// Clears the selection whenever any grid control or view loses focus, without checking
        /// that the sender is the selected one. SelectedObject is not cleared and keeps the last
        /// row.
        /// </summary>
        protected void ControledGridLostFocus(object sender, EventArgs e)
        {

            if (sender is DevExpress.XtraGrid.GridControl && (SelectedGridControl != null))
            {
                SelectedGridControl = null;
                if (CanRaiseEvents && GridControlLostFocus != null) GridControlLostFocus(sender, e);
                if (CanRaiseEvents && GridControlFocusChanged != null) GridControlFocusChanged(sender, e);
            }
            else if (sender is DevExpress.XtraGrid.Views.Grid.GridView && (SelectedGridView != null))
            {
                SelectedGridView = null;
                if (CanRaiseEvents && GridViewLostFocus != null) GridViewLostFocus(sender, e);
                if (CanRaiseEvents && GridViewFocusChanged != null) GridViewFocusChanged(sender, e);
            }
        }

        protected void ControledGridFocusedRowObjectChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventArgs e)
        {
            // Object inequality here is a reference comparison, so an equal but distinct row
            // object still counts as a change.
            if (SelectedObject != e.Row && IsThatView(sender))
            {
                SelectedObject = e.Row;

                if (CanRaiseEvents && GridViewFocusedRowObjectChanged != null) GridViewFocusedRowObjectChanged(sender, e);
            }
        }

        protected void ControledGridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection changes are only filtered and forwarded; they change none of the hub's
            // state.
            if (CanRaiseEvents && IsThatView(sender) && GridViewSelectionChanged != null) GridViewSelectionChanged(sender, e);
        }

        protected void ControledGridFocusedRowLoaded(object sender, RowEventArgs e)
        {
            if (CanRaiseEvents && IsThatView(sender) && GridViewFocusedRowLoaded != null) GridViewFocusedRowLoaded(sender, e);
        }


        protected void ControledGridViewRegistered(object sender, ViewOperationEventArgs e)
        {
            // Views added to or removed from a grid after registration reach the hub here. Only
            // ColumnView descendants are hooked.
            if (e.View is ColumnView) RegisterView(e.View as ColumnView);
        }

        protected void ControledGridViewRemoved(object sender, ViewOperationEventArgs e)
        {
            if (e.View is ColumnView) UnRegisterView(e.View as ColumnView);
        }
        #endregion event listeners


        #region register events
        /// <summary>
        /// Each call adds one more set of handlers, so a view registered twice delivers every event
        /// twice. Pair each call with exactly one UnRegisterView.
        /// </summary>
        public void RegisterView(ColumnView view)
        {

            // At registration, only a view that is the focused view of a grid that already has
            // focus becomes SelectedGridView.
            if (CanRaiseEvents)
            {
                if (GridViewRegistered != null) GridViewRegistered(view, new EventArgs());
                if (view.GridControl != null && view.GridControl.IsFocused && view.IsFocusedView)
                {
                    ControledGridGotFocus(view, new EventArgs());
                    // Repeats the row sync that ControledGridGotFocus already does for a GridView,
                    // where it then finds SelectedObject equal. It still matters for a view that
                    // was already SelectedGridView, because GotFocus skipped its branch.
                    ControledGridFocusedRowObjectChanged(view, new FocusedRowObjectChangedEventArgs(view.FocusedRowHandle, view.GetRow(view.FocusedRowHandle)));
                }
            }

            // When CanRaiseEvents is false, the initial selection above is skipped too, so the
            // view becomes selected only on its next GotFocus.
            view.GotFocus += new EventHandler(ControledGridGotFocus);
            view.LostFocus += new EventHandler(ControledGridLostFocus);
            view.FocusedRowObjectChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(ControledGridFocusedRowObjectChanged);
            view.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(ControledGridSelectionChanged);
            view.FocusedRowLoaded += new RowEventHandler(ControledGridFocusedRowLoaded);

        }

        public void UnRegisterView(ColumnView view)
        {

            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, matching those added in RegisterView. SelectedGridView is not cleared
            // here, even if it is this view.
            view.GotFocus -= new EventHandler(ControledGridGotFocus);
            view.LostFocus -= new EventHandler(ControledGridLostFocus);
            view.FocusedRowObjectChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(ControledGridFocusedRowObjectChanged);
            view.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(ControledGridSelectionChanged);
            view.FocusedRowLoaded -= new RowEventHandler(ControledGridFocusedRowLoaded);
            if (CanRaiseEvents && GridViewUnRegistered != null) GridViewUnRegistered(view, new EventArgs());
        }

        /// <summary>
        /// Recurses depth-first through every child, including the children of a grid control, so
        /// grids nested at any depth are found.
        /// </summary>
        public void RegisterSubControls(Control control)
        {
            if (control is DevExpress.XtraGrid.GridControl)
            {
                DevExpress.XtraGrid.GridControl gridControl = control as DevExpress.XtraGrid.GridControl;

                if (CanRaiseEvents)
                {
                    if(GridControlRegistered != null) GridControlRegistered(gridControl, new EventArgs());
                    // Checked before the views are registered, so SelectedGridControl is set first
                    // when the grid already has focus.
                    if (CanRaiseEvents && gridControl.IsFocused) ControledGridGotFocus(gridControl, new EventArgs());
                }

                foreach (DevExpress.XtraGrid.Views.Base.BaseView view in gridControl.ViewCollection)
                {
                    if (view is DevExpress.XtraGrid.Views.Base.ColumnView) RegisterView(view as DevExpress.XtraGrid.Views.Base.ColumnView);
                }

                gridControl.GotFocus += new System.EventHandler(this.ControledGridGotFocus);
                gridControl.LostFocus += new System.EventHandler(this.ControledGridLostFocus);
                // ViewRegistered and ViewRemoved keep views that are added or removed after this
                // point in step.
                gridControl.ViewRegistered += new ViewOperationEventHandler(this.ControledGridViewRegistered);
                gridControl.ViewRemoved += new ViewOperationEventHandler(this.ControledGridViewRemoved);
            }
            
            foreach (Control subControl in control.Controls)
            {
                RegisterSubControls(subControl);
            }
        }

        /// <summary>
        /// Mirrors RegisterSubControls: the views are unhooked before the grid's own handlers, and
        /// GridControlUnRegistered fires last.
        /// </summary>
        public void UnRegisterSubControls(Control control)
        {
            if (control is DevExpress.XtraGrid.GridControl)
            {
                DevExpress.XtraGrid.GridControl gridControl = control as DevExpress.XtraGrid.GridControl;

                foreach (DevExpress.XtraGrid.Views.Base.BaseView view in gridControl.ViewCollection)
                {
                    if (view is DevExpress.XtraGrid.Views.Base.ColumnView) UnRegisterView(view as DevExpress.XtraGrid.Views.Base.ColumnView);
                }

                gridControl.GotFocus -= new System.EventHandler(this.ControledGridGotFocus);
                gridControl.LostFocus -= new System.EventHandler(this.ControledGridLostFocus);
                gridControl.ViewRegistered -= new ViewOperationEventHandler(this.ControledGridViewRegistered);
                gridControl.ViewRemoved -= new ViewOperationEventHandler(this.ControledGridViewRemoved);

                if (CanRaiseEvents && GridControlUnRegistered != null) GridControlUnRegistered(control, new EventArgs());

            }
            
            foreach (Control subControl in control.Controls)
            {
                UnRegisterSubControls(subControl);
            }
        }

        #endregion register events


        #region utility methods
        public int[] GetSelectedRows()
        {
            // Empty when no view holds focus. Otherwise these are the row handles from the
            // selected view.
            if (SelectedGridView == null) return new int[0];
            return SelectedGridView.GetSelectedRows();
        }

        public T[] GetSelectedRows<T>()
        {
            if (SelectedGridView == null) return new T[0];
            // The double cast through object throws InvalidCastException for a row that is not a
            // T, unlike SelectedRow<T>. For a value type T, a null row also throws.
            return  GetSelectedRows().Select(x => (T)(object)SelectedGridView.GetRow(x)).ToArray();
        }

        protected bool IsThatView(Object obj)
        {
            // Anything that is not a BaseView, including null, fails whatever OnlyFocusedView
            // says. Example: with OnlyFocusedView true, an unfocused detail view returns false and
            // its events are dropped; with it false, the same view returns true.
            DevExpress.XtraGrid.Views.Base.BaseView view = obj as DevExpress.XtraGrid.Views.Base.BaseView;
            return (view != null && (view.IsFocusedView || !OnlyFocusedView));
        }

        #endregion utility methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the internal container from InitializeComponent is disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Toolbox item type for the hub.
        /// </summary>
        [Serializable(), PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust"), PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private class GridSelectionHubItem : System.Drawing.Design.ToolboxItem
        {

            public GridSelectionHubItem(Type toolType)
                : base(toolType)
            {
            }

            private GridSelectionHubItem(SerializationInfo info, StreamingContext context)
            {
                // The serialization constructor restores the item's state through
                // ToolboxItem.Deserialize.
                this.Deserialize(info, context);
            }

            protected override IComponent[] CreateComponentsCore(IDesignerHost host, IDictionary defaultValues)
            {
                // Passes straight to the base, so components are created exactly as a plain
                // ToolboxItem would create them.
                return base.CreateComponentsCore(host, defaultValues);
            }
        }

        /// <summary>
        /// Creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

}
