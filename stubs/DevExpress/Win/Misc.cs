// Stand-in for DevExpress TreeList, Layout, Tab, Bars, Scheduler, Wizard, WaitForm, RichEdit, PdfViewer (not the vendor's code), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Tag, User1, User2, User3 }
    public enum RowImagesShowMode { Default, InIndent, InCell }
    public class VirtualTreeGetChildNodesInfo { public VirtualTreeGetChildNodesInfo(object node) { Node = node; } public object Node { get; } public IList Children { get; set; } }
    public class VirtualTreeGetCellValueInfo { public VirtualTreeGetCellValueInfo(object node, Columns.TreeListColumn column) { Node = node; Column = column; } public object Node { get; } public Columns.TreeListColumn Column { get; } public object CellData { get; set; } }
    public class VirtualTreeSetCellValueInfo { public VirtualTreeSetCellValueInfo(object node, Columns.TreeListColumn column, object newValue) { Node = node; Column = column; NewCellData = newValue; } public object Node { get; } public Columns.TreeListColumn Column { get; } public object NewCellData { get; } public bool Cancel { get; set; } }
    public class FocusedNodeChangedEventArgs : EventArgs { public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; } public TreeListNode OldNode { get; } public TreeListNode Node { get; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class TreeListCustomColumnDataEventArgs : EventArgs { public TreeListCustomColumnDataEventArgs(Columns.TreeListColumn c, TreeListNode n, bool isGetData) { Column = c; Node = n; IsGetData = isGetData; } public Columns.TreeListColumn Column { get; } public TreeListNode Node { get; } public bool IsGetData { get; } public object Value { get; set; } }
    public class TreeListAppearanceCollection { public AppearanceObject FocusedRow { get; } = new AppearanceObject(); public AppearanceObject Row { get; } = new AppearanceObject(); public AppearanceObject SelectedRow { get; } = new AppearanceObject(); }
    public class TreeListOptionsBehavior { public bool AutoNodeHeight { get; set; } = true; public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class TreeListOptionsView { public RowImagesShowMode RowImagesShowMode { get; set; } public bool ShowIndentAsRowStyle { get; set; } public bool ShowIndicator { get; set; } = true; }
    public class TreeListNodesIterator { readonly TreeList tree; internal TreeListNodesIterator(TreeList t) { tree = t; } public void DoOperation(Nodes.Operations.TreeListOperation op) { Walk(tree.Nodes, op); } static void Walk(TreeListNodes nodes, Nodes.Operations.TreeListOperation op) { foreach (TreeListNode n in nodes.ToList()) { op.Execute(n); Walk(n.Nodes, op); } } }

    /// <summary>Tree over a TreeView: nodes come from an IList data source or an IVirtualTreeListData source; each node keeps its data record.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }
        object dataSource; int nextId; TreeListNode focused; bool filling;
        public TreeList() { Nodes = new TreeListNodes(this, null); NodesIterator = new TreeListNodesIterator(this); HideSelection = false; FullRowSelect = true; LookAndFeel = new UserLookAndFeel(this); LookAndFeel.StyleChanged += (s, e) => OnLookAndFeelChanged(s, e); UserLookAndFeel.Default.StyleChanged += (s, e) => OnLookAndFeelChanged(s, e); }
        public new TreeListNodes Nodes { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public Columns.TreeListColumnCollection Columns { get; } = new Columns.TreeListColumnCollection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public UserLookAndFeel LookAndFeel { get; }
        public bool EnableDynamicLoading { get; set; }
        public int FixedLineWidth { get; set; }
        public int HorzScrollStep { get; set; }
        public int MinWidth { get; set; }
        public int TreeLevelWidth { get { return Indent; } set { Indent = Math.Max(value, 1); } }
        public Columns.TreeListColumn TreeViewColumn { get; set; }
        object selectImages;
        public object SelectImageList { get { return selectImages; } set { selectImages = value; ImageList = value as ImageList ?? (value as ImageCollection)?.ImageList; } }
        public object StateImageList { get; set; }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public object DataSource { get { return dataSource; } set { dataSource = value; DoDataSourceChanged(); } }
        public TreeListNode FocusedNode { get { return focused; } set { SetFocused(value); } }
        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;
        public void LayoutChanged() { Invalidate(); }
        public void BeginInit() { }
        public void EndInit() { }

        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag) => new TreeListNode(nodeID, owner) { Tag = tag };
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner) => new TreeListNode(nodeID, owner);
        protected virtual void InternalNodeChanged(TreeListNode node, TreeListNodes nodes, NodeChangeTypeEnum changeType) { if (node?.TreeNode != null) UpdateNode(node); }
        internal void NodeChanged(TreeListNode n, NodeChangeTypeEnum t) => InternalNodeChanged(n, n.Owner, t);
        protected virtual void RaiseCalcNodeHeight(TreeListNode node, ref int nodeHeight) { }
        protected virtual void RaiseGetSelectImage(TreeListNode node, bool focused, ref int nodeImageIndex) { }
        protected virtual void RaiseAfterFocusNode(TreeListNode node) { }
        protected virtual void RaiseCustomUnboundColumnData(TreeListCustomColumnDataEventArgs e) { }
        protected virtual void OnLookAndFeelChanged(object sender, EventArgs e) { Invalidate(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); OnLookAndFeelChanged(this, EventArgs.Empty); }

        /// <summary>Rebuilds the nodes from the data source.</summary>
        protected virtual void DoDataSourceChanged()
        {
            filling = true; BeginUpdate();
            try
            {
                base.Nodes.Clear(); Nodes.ClearList(); focused = null;
                if (dataSource != null) foreach (var r in RootRecords()) AddRecord(Nodes, r);
                int h = 0; foreach (var n in AllNodes()) { int nh = ItemHeight; RaiseCalcNodeHeight(n, ref nh); h = Math.Max(h, nh); }
                if (h > 0) ItemHeight = h;
            }
            finally { EndUpdate(); filling = false; }
        }
        IEnumerable<object> RootRecords()
        {
            if (dataSource is IList l) return l.Cast<object>();
            if (dataSource is IVirtualTreeListData v) { var i = new VirtualTreeGetChildNodesInfo(dataSource); v.VirtualTreeGetChildNodes(i); return i.Children?.Cast<object>() ?? Enumerable.Empty<object>(); }
            return ListBindingHelper.GetList(dataSource) is IEnumerable e ? e.Cast<object>() : Enumerable.Empty<object>();
        }
        IList ChildRecords(object rec)
        {
            var src = rec as IVirtualTreeListData ?? dataSource as IVirtualTreeListData; if (src == null) return null;
            var i = new VirtualTreeGetChildNodesInfo(rec); src.VirtualTreeGetChildNodes(i); return i.Children;
        }
        void AddRecord(TreeListNodes owner, object rec)
        {
            var n = CreateNode(nextId++, owner, rec); n.DataRecord = rec; owner.AddNode(n);
            n.TreeNode = new TreeNode { Tag = n };
            (owner.ParentNode?.TreeNode?.Nodes ?? base.Nodes).Add(n.TreeNode); UpdateNode(n);
            var ch = ChildRecords(rec); if (ch != null) foreach (var c in ch) AddRecord(n.Nodes, c);
        }
        void UpdateNode(TreeListNode n)
        {
            var src = n.DataRecord as IVirtualTreeListData ?? dataSource as IVirtualTreeListData; object text = n.DataRecord;
            if (src != null) { var i = new VirtualTreeGetCellValueInfo(n.DataRecord, TreeViewColumn ?? Columns.FirstOrDefault()); src.VirtualTreeGetCellValue(i); text = i.CellData; }
            var ce = new TreeListCustomColumnDataEventArgs(TreeViewColumn, n, true) { Value = text }; RaiseCustomUnboundColumnData(ce);
            n.TreeNode.Text = Convert.ToString(ce.Value);
            int img = -1; RaiseGetSelectImage(n, n == focused, ref img); n.TreeNode.ImageIndex = n.TreeNode.SelectedImageIndex = img;
        }
        internal IEnumerable<TreeListNode> AllNodes() { var st = new Stack<TreeListNode>(Nodes.Reverse()); while (st.Count > 0) { var n = st.Pop(); yield return n; foreach (var c in n.Nodes.Reverse()) st.Push(c); } }
        void SetFocused(TreeListNode n)
        {
            if (n == focused) return; var old = focused; focused = n;
            if (n?.TreeNode != null && SelectedNode != n.TreeNode) SelectedNode = n.TreeNode;
            RaiseAfterFocusNode(n); FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, n));
        }
        protected override void OnAfterSelect(TreeViewEventArgs e) { base.OnAfterSelect(e); if (!filling) SetFocused(e.Node?.Tag as TreeListNode); }
        protected override void OnDrawNode(DrawTreeNodeEventArgs e) { e.DrawDefault = true; base.OnDrawNode(e); }
    }
}
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn { public bool AllowEdit { get; set; } = true; public bool ReadOnly { get; set; } }
    public class TreeListColumn { public string Caption { get; set; } public string FieldName { get; set; } public string Name { get; set; } public bool Visible { get; set; } public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn(); }
    public class TreeListColumnCollection : List<TreeListColumn> { public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; } }
}
namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        internal TreeListNodes(TreeList tree, TreeListNode parent) { TreeList = tree; ParentNode = parent; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count => list.Count;
        public TreeListNode this[int i] => list[i];
        internal void AddNode(TreeListNode n) => list.Add(n);
        internal void ClearList() => list.Clear();
        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
    public class TreeListNode
    {
        public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; Nodes = new TreeListNodes(owner.TreeList, this); }
        public int Id { get; }
        public TreeListNodes Owner { get; }
        public TreeList TreeList => Owner.TreeList;
        public TreeListNode ParentNode => Owner.ParentNode;
        public TreeListNodes Nodes { get; }
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public object Tag { get; set; }
        internal object DataRecord { get; set; }
        internal TreeNode TreeNode { get; set; }
        public bool Expanded { get { return TreeNode?.IsExpanded ?? false; } set { if (value) TreeNode?.Expand(); else TreeNode?.Collapse(); } }
        public void Changed(NodeChangeTypeEnum t) => TreeList?.NodeChanged(this, t);
        public object GetValue(object column) => TreeList?.GetDataRecordByNode(this);
    }
}
namespace DevExpress.XtraTreeList.Nodes.Operations { public abstract class TreeListOperation { public abstract void Execute(TreeListNode node); } }

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding { public Padding(int all) : this(all, all, all, all) { } public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; } public int Left { get; } public int Right { get; } public int Top { get; } public int Bottom { get; } }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}
namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseParentOptions2 }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize }
    public class OptionsItemText { public TextAlignModeGroup TextAlignMode { get; set; } public int TextToControlDistance { get; set; } = 5; }
    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    /// <summary>Item placed in a group at Location/Size (relative to the group).</summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public LayoutVisibility Visibility { get; set; }
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutControlGroup Parent { get; internal set; }
        public void BeginInit() { }
        public void EndInit() { }
        internal virtual void Arrange(LayoutControl owner, Point origin, int stretch, int vstretch, bool visible) { }
        // A height (width) fixed by the item's constraints (MaxSize) does not take a share of the group's height (width).
        internal bool FixedHeight => MaxSize.Height > 0 && MaxSize.Height <= Size.Height;
        internal bool FixedWidth => MaxSize.Width > 0 && MaxSize.Width <= Size.Width;
    }
    public class LayoutControlItem : BaseLayoutItem
    {
        Label label;
        public Control Control { get; set; }
        public HorzAlignment ContentHorzAlignment { get; set; }
        public VertAlignment ContentVertAlignment { get; set; }
        internal override void Arrange(LayoutControl owner, Point origin, int stretch, int vstretch, bool visible)
        {
            if (Control == null) return;
            var r = new Rectangle(origin.X + Location.X, origin.Y + Location.Y, Size.Width + stretch, Size.Height + vstretch);
            bool show = visible && Visibility != LayoutVisibility.Never;
            if (TextVisible && !string.IsNullOrEmpty(Text))
            {
                if (label == null) { label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; owner.Controls.Add(label); }
                label.Text = Text; label.Font = AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : owner.Font; label.Visible = show;
                int tw = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, label.Font).Width + 2;
                int th = label.Font.Height + 2;
                if (TextLocation == Locations.Top) { label.Bounds = new Rectangle(r.X, r.Y, r.Width, th); r = new Rectangle(r.X, r.Y + th, r.Width, r.Height - th); }
                else if (TextLocation == Locations.Bottom) { label.Bounds = new Rectangle(r.X, r.Bottom - th, r.Width, th); r.Height -= th; }
                else { label.Bounds = new Rectangle(r.X, r.Y, tw, r.Height); r = new Rectangle(r.X + tw + TextToControlDistance, r.Y, r.Width - tw - TextToControlDistance, r.Height); }
            }
            if (Control.Parent != owner) owner.Controls.Add(Control);
            var p = Padding; r = new Rectangle(r.X + p.Left + 2, r.Y + p.Top + 2, Math.Max(1, r.Width - p.Left - p.Right - 4), Math.Max(1, r.Height - p.Top - p.Bottom - 4));
            if (MaxSize.Width > 0 && r.Width > MaxSize.Width) r.Width = MaxSize.Width;
            if (MaxSize.Height > 0 && r.Height > MaxSize.Height) r.Height = MaxSize.Height;
            Control.Bounds = r; Control.Visible = show;
            // A caption beside its control stands level with it (a one-line text editor's box keeps its own height at the item's top); one below it, right under it.
            if (label != null && label.Visible && TextLocation == Locations.Bottom) label.Top = Control.Bottom + 2;
            else if (label != null && label.Visible && TextLocation != Locations.Top) { label.Top = Control.Top; label.Height = Control is TextEdit t && !t.MaskBox.Multiline ? Math.Min(Control.Height, t.MaskBox.Height) : Control.Height; }
        }
    }
    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleLabelItem : BaseLayoutItem
    {
        Label label;
        public override string Text { get { return base.Text; } set { base.Text = value; if (label != null) label.Text = value; } }
        internal override void Arrange(LayoutControl owner, Point origin, int stretch, int vstretch, bool visible)
        {
            if (label == null) { label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; owner.Controls.Add(label); }
            label.Text = Text; label.Bounds = new Rectangle(origin.X + Location.X, origin.Y + Location.Y, Size.Width + stretch, Size.Height + vstretch); label.Visible = visible && Visibility != LayoutVisibility.Never;
        }
    }
    public class LayoutItemCollection : List<BaseLayoutItem> { }
    /// <summary>Group of items; items are placed relative to the group. Width and height it gains (or, in width, loses) go
    /// to the bands between item edges that no item of fixed width (height) crosses, each by its share of their size; the
    /// items past such a band move with it, and those reaching the group's right-most (bottom-most) edge stretch.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { TextVisible = true; }
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) { i.Parent = this; Items.Add(i); } }
        public LayoutControlItem AddItem(string text, Control c) { var i = new LayoutControlItem { Text = text, Control = c }; AddRange(new BaseLayoutItem[] { i }); return i; }
        /// <summary>The right-most edge of its items; the group is wider by its indents.</summary>
        internal int Right => Items.Select(i => i.Location.X + i.Size.Width).DefaultIfEmpty().Max();
        internal int CaptionHeight => GroupBordersVisible && TextVisible && !string.IsNullOrEmpty(Text) && Parent != null && !(Parent is TabbedControlGroup) ? 20 : 0;
        internal override void Arrange(LayoutControl owner, Point origin, int stretch, int vstretch, bool visible)
        {
            var o = new Point(origin.X + Location.X, origin.Y + Location.Y + CaptionHeight);
            if (CaptionHeight > 0 && visible) owner.Frames.Add((new Rectangle(o.X, o.Y - CaptionHeight, Size.Width + stretch, Size.Height + vstretch), Text));
            var movedX = Mover(i => i.Location.X, i => i.Size.Width, i => i.FixedWidth, stretch);
            var movedY = Mover(i => i.Location.Y, i => i.Size.Height, i => i.FixedHeight, vstretch);
            foreach (var i in Items)
            {
                i.Parent = this;
                int left = movedX(i.Location.X), right = movedX(i.Location.X + i.Size.Width), top = movedY(i.Location.Y), bottom = movedY(i.Location.Y + i.Size.Height);
                i.Arrange(owner, new Point(o.X + left - i.Location.X, o.Y + top - i.Location.Y), right - left - i.Size.Width, bottom - top - i.Size.Height, visible);
            }
        }
        /// <summary>Where a coordinate along one axis goes when the group gains <paramref name="gain"/> on it.</summary>
        Func<int, int> Mover(Func<BaseLayoutItem, int> start, Func<BaseLayoutItem, int> length, Func<BaseLayoutItem, bool> fixedLength, int gain)
        {
            var edges = Items.SelectMany(i => new[] { start(i), start(i) + length(i) }).Distinct().OrderBy(v => v).ToList();
            var bands = edges.Zip(edges.Skip(1), (a, b) => new { a, b }).Where(band => !Items.Any(i => fixedLength(i) && start(i) < band.b && start(i) + length(i) > band.a)).ToList();
            int free = bands.Sum(band => band.b - band.a);
            return v => free == 0 ? v : v + (int)((long)gain * bands.Sum(band => Math.Min(v, band.b) - Math.Min(v, band.a)) / free);
        }
    }
    public class TabbedControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection TabPages { get; } = new LayoutItemCollection();
        public LayoutControlGroup SelectedTabPage { get; set; }
        public int SelectedTabPageIndex { get { return TabPages.IndexOf(SelectedTabPage); } set { SelectedTabPage = TabPages[value] as LayoutControlGroup; } }
        internal LayoutControlGroup ShownPage => SelectedTabPage ?? TabPages.FirstOrDefault() as LayoutControlGroup;
        internal override void Arrange(LayoutControl owner, Point origin, int stretch, int vstretch, bool visible)
        {
            var o = new Point(origin.X + Location.X, origin.Y + Location.Y + 22);
            int x = o.X; // the pages' captions as tab headers in the 22 px kept above them
            if (visible) foreach (LayoutControlGroup g in TabPages) { int w = TextRenderer.MeasureText(g.Text ?? "", owner.Font).Width + 16; owner.Tabs.Add((new Rectangle(x, o.Y - 22, w, 22), this, g)); x += w; }
            foreach (LayoutControlGroup g in TabPages) { g.Parent = null; g.Arrange(owner, new Point(o.X - g.Location.X, o.Y - g.Location.Y), stretch, vstretch, visible && g == ShownPage); }
        }
    }

    /// <summary>Places its controls by the Root group's items, the root's width indent split on both sides; the items
    /// that stretch follow the control's width both ways once it is created (until then they keep the designer's widths,
    /// by which a derived control's designer places controls in them), its height only up.</summary>
    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        public static bool AllowCustomizationDefaultValue { get; set; }
        LayoutControlGroup root;
        public LayoutControl() { LookAndFeel = new UserLookAndFeel(this); }
        public LayoutControlGroup Root { get { return root; } set { root = value; PerformLayout(); } }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(false); PerformLayout(); }
        public void BeginUpdate() { SuspendLayout(); } public void EndUpdate() { ResumeLayout(false); PerformLayout(); }
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e); Frames.Clear(); Tabs.Clear();
            if (root != null) root.Arrange(this, new Point((root.Size.Width - root.Right) / 2, 0), IsHandleCreated ? ClientSize.Width - root.Size.Width : 0, Math.Max(0, ClientSize.Height - root.Size.Height), true);
            Invalidate();
        }
        /// <summary>The shown groups with borders and caption, and the tab headers of the shown tabbed groups, as last arranged.</summary>
        internal readonly List<(Rectangle bounds, string caption)> Frames = new List<(Rectangle, string)>();
        internal readonly List<(Rectangle header, TabbedControlGroup tabs, LayoutControlGroup page)> Tabs = new List<(Rectangle, TabbedControlGroup, LayoutControlGroup)>();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                foreach (var (b, caption) in Frames)
                {
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, b.X, b.Y, b.Width - 1, b.Height - 1);
                    TextRenderer.DrawText(e.Graphics, caption, bold, new Rectangle(b.X + 6, b.Y, b.Width - 12, 20), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                foreach (var (h, tabs, page) in Tabs)
                {
                    bool selected = page == tabs.ShownPage;
                    var r = selected ? h : new Rectangle(h.X, h.Y + 2, h.Width, h.Height - 2);
                    e.Graphics.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.Control, r); e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, page.Text, selected ? bold : Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var (h, tabs, page) in Tabs) if (h.Contains(e.Location)) { tabs.SelectedTabPage = page; PerformLayout(); break; }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        XtraTabControl owner; int index;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
        /// <summary>A hidden page is taken out of its tab control and put back at its place when shown.</summary>
        public bool PageVisible
        {
            get { return owner == null || owner.TabPages.Contains(this); }
            set
            {
                if (value == PageVisible) return;
                if (!value) { owner = Parent as XtraTabControl; if (owner == null) return; index = owner.TabPages.IndexOf(this); owner.TabPages.Remove(this); }
                else { owner.TabPages.Insert(Math.Min(index, owner.TabPages.Count), this); }
            }
        }
    }
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl() { LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public DefaultBoolean ShowTabHeader { get { return Appearance2; } set { Appearance2 = value; } }
        DefaultBoolean Appearance2 { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(SelectedTabPage)); }
    }
    public class TabPageChangedEventArgs : EventArgs { public TabPageChangedEventArgs(XtraTabPage page) { Page = page; } public XtraTabPage Page { get; } }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}

namespace DevExpress.XtraBars
{
    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Keys key, Keys secondKey) { Key = key; SecondKey = secondKey; }
        public Keys Key { get; }
        public Keys SecondKey { get; }
        public bool IsExist => Key != Keys.None;
        string display;
        public string DisplayString { get { return display ?? ToString(); } set { display = value; } }
        public override string ToString() { var kc = new KeysConverter(); return Key == Keys.None ? "" : kc.ConvertToString(Key) + (SecondKey != Keys.None ? ", " + kc.ConvertToString(SecondKey) : ""); }
    }
    public class PopupMenu : Component, ISupportInitialize { public PopupMenu() { } public PopupMenu(IContainer container) { container?.Add(this); } public string Name { get; set; } public void BeginInit() { } public void EndInit() { } }
}
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonBarManager { public bool UseF10KeyForMenu { get; set; } = true; }
    public class RibbonControl : Control { public RibbonBarManager Manager { get; } = new RibbonBarManager(); }
}

namespace DevExpress.XtraScheduler
{
    public class CalendarAppearance { public AppearanceObject DayCellSelected { get; } = new AppearanceObject(); public AppearanceObject DayCell { get; } = new AppearanceObject(); }
    /// <summary>Month calendar whose EditValue is the chosen date.</summary>
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        object editValue;
        public DateNavigator() { MaxSelectionCount = 1; }
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public CalendarAppearance CalendarAppearance { get; } = new CalendarAppearance();
        public DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit CalendarTimeProperties { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
        public DevExpress.XtraEditors.Repository.CalendarView CalendarView { get; set; }
        public Padding CellPadding { get; set; }
        public DefaultBoolean HighlightTodayCell { get; set; }
        public DevExpress.XtraEditors.Repository.CalendarSelectionMode SelectionMode { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowTodayButton { get { return ShowToday; } set { ShowToday = value; } }
        public new DayOfWeek FirstDayOfWeek { get { return (DayOfWeek)(((int)base.FirstDayOfWeek + 1) % 7); } set { base.FirstDayOfWeek = (Day)(((int)value + 6) % 7); } }
        public DateTime DateTime { get { return EditValue is DateTime d ? d : SelectionStart; } set { EditValue = value; } }
        public object EditValue
        {
            get { return editValue; }
            set { if (Equals(editValue, value)) return; editValue = value; if (value is DateTime d && d >= MinDate && d <= MaxDate) SetDate(d); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler EditValueChanged;
        protected override void OnDateSelected(DateRangeEventArgs e) { base.OnDateSelected(e); EditValue = e.Start.Date; }
        protected override void OnDateChanged(DateRangeEventArgs e) { base.OnDateChanged(e); if (!(editValue is DateTime d) || d.Date != e.Start.Date) EditValue = e.Start.Date; }
    }
}
namespace DevExpress.XtraScheduler.UI
{
    /// <summary>Month picker: EditValue is the month number 1..12.</summary>
    public class MonthEdit : ComboBoxEdit
    {
        public MonthEdit() { Properties.Items.AddRange(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.Take(12).Cast<object>().ToArray()); Properties.TextEditStyle = TextEditStyles.DisableTextEditor; }
        public override object EditValue { get { int i = Properties.Items.IndexOf(base.EditValue); return i >= 0 ? (object)(i + 1) : null; } set { base.EditValue = value is int m && m >= 1 && m <= 12 ? Properties.Items[m - 1] : value is IConvertible && int.TryParse(value.ToString(), out var n) && n >= 1 && n <= 12 ? Properties.Items[n - 1] : null; } }
        public int Month { get { return EditValue is int m ? m : 0; } set { EditValue = value; } }
    }
}

namespace DevExpress.XtraWizard
{
    public class CustomizeCommandButtonsEventArgs : EventArgs { }
    public delegate void CustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);
    public class WizardButton : SimpleButton { }
    public class BaseWizardPage : Panel { }
    public class WizardPage : BaseWizardPage { }
    public class WizardPageChangedEventArgs : EventArgs { public WizardPageChangedEventArgs(BaseWizardPage prev, BaseWizardPage page) { PrevPage = prev; Page = page; } public BaseWizardPage PrevPage { get; } public BaseWizardPage Page { get; } }
    /// <summary>Pages shown one at a time with Back/Next/Cancel/Finish/Help buttons along the bottom.</summary>
    public class WizardControl : Control
    {
        readonly WizardButton prev = new WizardButton(), next = new WizardButton(), cancel = new WizardButton(), finish = new WizardButton(), help = new WizardButton();
        int index;
        public WizardControl()
        {
            Dock = DockStyle.Fill;
            foreach (var b in new[] { help, prev, next, finish, cancel }) { b.Size = new Size(75, 23); Controls.Add(b); }
            prev.Click += (s, e) => SelectedPageIndex = index - 1; next.Click += (s, e) => SelectedPageIndex = index + 1;
            finish.Click += (s, e) => FinishClick?.Invoke(this, new CancelEventArgs()); cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs()); help.Click += (s, e) => HelpClick?.Invoke(this, EventArgs.Empty);
            PreviousText = "< Back"; NextText = "Next >"; CancelText = "Cancel"; FinishText = "Finish"; HelpText = "Help";
        }
        public string PreviousText { get { return prev.Text; } set { prev.Text = value; } }
        public string NextText { get { return next.Text; } set { next.Text = value; } }
        public string CancelText { get { return cancel.Text; } set { cancel.Text = value; } }
        public string FinishText { get { return finish.Text; } set { finish.Text = value; } }
        public string HelpText { get { return help.Text; } set { help.Text = value; } }
        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();
        public BaseWizardPage SelectedPage { get { return index < Pages.Count ? Pages[index] : null; } set { SelectedPageIndex = Pages.IndexOf(value); } }
        public int SelectedPageIndex
        {
            get { return index; }
            set { if (value < 0 || value >= Pages.Count || value == index && Pages[index].Parent == this) return; var old = SelectedPage; index = value; ShowPage(); SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(old, SelectedPage)); }
        }
        public event CustomizeCommandButtonsEventHandler CustomizeCommandButtons;
        public event EventHandler<WizardPageChangedEventArgs> SelectedPageChanged;
        public event CancelEventHandler FinishClick, CancelClick;
        public event EventHandler HelpClick;
        void ShowPage() { foreach (var p in Pages) { if (p.Parent != this) Controls.Add(p); p.Visible = p == SelectedPage; } PerformLayout(); }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = ClientSize.Height - 33, x = ClientSize.Width - 8; bool last = index >= Pages.Count - 1;
            prev.Enabled = index > 0; next.Visible = !last; finish.Visible = last;
            foreach (var b in new[] { cancel, finish, next, prev }) { if (!b.Visible) continue; x -= b.Width + 6; b.Location = new Point(x, y); }
            help.Location = new Point(8, y);
            var page = SelectedPage; if (page != null) page.Bounds = new Rectangle(0, 0, ClientSize.Width, Math.Max(0, y - 8));
            CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs());
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    using DevExpress.Utils.Animation;
    /// <summary>Wait indicator: caption and description beside a spinning mark.</summary>
    public class ProgressPanel : Control
    {
        readonly Timer timer = new Timer { Interval = 100 }; int frame; string caption = "Loading", description = "";
        public ProgressPanel() { SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true); LookAndFeel = new UserLookAndFeel(this); timer.Tick += (s, e) => { frame++; Invalidate(); }; Size = new Size(246, 66); }
        public float AnimationAcceleration { get; set; } = 7f;
        public int AnimationElementCount { get; set; } = 5;
        public Image AnimationElementImage { get; set; }
        public float AnimationSpeed { get; set; } = 5.5f;
        public int AnimationToTextDistance { get; set; } = 8;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public bool AutoWidth { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public string Caption { get { return caption; } set { caption = value; Fit(); Invalidate(); } }
        public string Description { get { return description; } set { description = value; Fit(); Invalidate(); } }
        public int CaptionToDescriptionDistance { get; set; }
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public int FrameCount { get; set; } = 38000;
        public int FrameInterval { get; set; } = 1000;
        public int ImageHorzOffset { get; set; }
        public Size ImageSize => new Size(24, 24);
        public UserLookAndFeel LookAndFeel { get; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        public bool ShowToolTips { get; set; } = true;
        public IStyleController StyleController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; } = "";
        public ToolTipController ToolTipController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; } = "";
        public WaitingAnimatorType WaitAnimationType { get; set; }
        public int LineAnimationElementHeight { get; set; } = 5;
        public LineAnimationElementType LineAnimationElementType { get; set; }
        public int RingAnimationDiameter { get; set; } = 24;
        Font CapFont => AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
        Font DescFont => AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font;
        void Fit()
        {
            var c = ShowCaption ? TextRenderer.MeasureText(caption ?? "", CapFont) : Size.Empty; var d = ShowDescription ? TextRenderer.MeasureText(description ?? "", DescFont) : Size.Empty;
            int w = Padding.Horizontal + ImageSize.Width + AnimationToTextDistance + Math.Max(c.Width, d.Width), h = Padding.Vertical + Math.Max(ImageSize.Height, c.Height + d.Height + CaptionToDescriptionDistance);
            if (AutoWidth) Width = w; if (AutoHeight) Height = h;
        }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); timer.Enabled = Visible; Fit(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics; g.Clear(Appearance.Options.UseBackColor ? Appearance.BackColor : BackColor);
            if (BorderStyle != BorderStyles.NoBorder) using (var p = new Pen(Appearance.Options.UseBorderColor ? Appearance.BorderColor : SystemColors.ControlDark)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            var img = new Rectangle(Padding.Left + ImageHorzOffset, (Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
            using (var pen = new Pen(SystemColors.Highlight, 3)) g.DrawArc(pen, img, frame * 30 % 360, 270);
            int x = img.Right + AnimationToTextDistance, y = (Height - (CapFont.Height + DescFont.Height)) / 2;
            if (ShowCaption) TextRenderer.DrawText(g, caption, CapFont, new Point(x, y), ForeColor);
            if (ShowDescription) TextRenderer.DrawText(g, description, DescFont, new Point(x, y + CapFont.Height + CaptionToDescriptionDistance), ForeColor);
        }
        protected override void Dispose(bool disposing) { if (disposing) timer.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public class RichEditAppearance { public AppearanceObject Text { get; } = new AppearanceObject(); }
    public class RichEditControlOptions
    {
        public BookmarkOptions Bookmarks { get; } = new BookmarkOptions(); public ExportOptions Export { get; } = new ExportOptions(); public FieldOptions Fields { get; } = new FieldOptions();
        public class BookmarkOptions { public bool AllowNameResolution { get; set; } }
        public class ExportOptions { public PlainTextOptions PlainText { get; } = new PlainTextOptions(); }
        public class PlainTextOptions { public Export.PlainText.ExportFinalParagraphMark ExportFinalParagraphMark { get; set; } }
        public class FieldOptions { public bool UpdateFieldsInTextBoxes { get; set; } }
    }
    /// <summary>Rich text display and editing over a RichTextBox.</summary>
    public class RichEditControl : RichTextBox
    {
        public RichEditViewType ActiveViewType { get; set; }
        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public bool EnableToolTips { get; set; }
        public bool ShowCaretInReadOnly { get; set; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (Appearance.Text.Options.UseFont) Font = Appearance.Text.Font; WordWrap = Appearance.Text.TextOptions.WordWrap != DevExpress.Utils.WordWrap.NoWrap; }
    }
}
namespace DevExpress.XtraRichEdit.API.Native { public class Field { public string Code { get; set; } public string Result { get; set; } } }
namespace DevExpress.XtraRichEdit.Export.PlainText { public enum ExportFinalParagraphMark { Always, Never, IfFollowsTable } }

namespace DevExpress.XtraPdfViewer
{
    /// <summary>Plain stand-in: no PDF renderer here, so it shows the document's page count and size.</summary>
    public class PdfViewer : Control
    {
        public int PageCount { get; private set; }
        public long DocumentSize { get; private set; }
        public void LoadDocument(string path) { using (var f = File.OpenRead(path)) LoadDocument(f); }
        public void LoadDocument(Stream s)
        {
            var ms = new MemoryStream(); s.CopyTo(ms); var text = System.Text.Encoding.ASCII.GetString(ms.ToArray());
            DocumentSize = ms.Length; PageCount = System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page(?!s)").Count; Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); TextRenderer.DrawText(e.Graphics, DocumentSize == 0 ? "" : $"PDF: {PageCount} page(s), {DocumentSize} bytes", Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter); }
    }
}
namespace DevExpress.XtraSplashScreen { internal static class Ns { } }
namespace DevExpress.XtraLayout.Helpers { internal static class Ns { } }
namespace DevExpress.XtraEditors.ButtonPanel { internal static class Ns { } }
namespace DevExpress.XtraEditors.TextEditController { internal static class Ns { } }
