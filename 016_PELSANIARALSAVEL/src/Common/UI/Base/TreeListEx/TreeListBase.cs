/*
 * A tree list whose nodes are TreeListNodeBase objects with their own heights, shown with a
 * skin-coloured focused row. After each data source change, every node's Tag is set to its data
 * record, which lets FindNodeByTag find a node by reference. Each change of focus raises
 * UpdateCriteria, and the handler added in the constructor copies the focused TreeListItem's
 * combined criteria into CurrentCriteria. Nodes set their height through TreeListNodeBase.Height,
 * which reports a User1 change; this class answers it with a relayout and then reads that height
 * back when rows are measured.
 */
using System;
using System.Linq;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using PELSANIA.RALSAVEL.Common.UI.Interfaces;


namespace PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx
{
    public class TreeListBase : TreeList, ICriteriaControl
    {
        protected override void RaiseCustomUnboundColumnData(TreeListCustomColumnDataEventArgs e)
        {
            base.RaiseCustomUnboundColumnData(e);
        }

        /// <summary>
        /// This and the two colours below are set in OnLookAndFeelChanged.
        /// </summary>
        public Skin RalsavelSkin { get; private set; }
        private string RalsavelDefaultSkinPalette => "DefaultSkinPalette";
        public DevExpress.Utils.Svg.SvgColor FocusedGridRowColor { get; private set; }
        public DevExpress.Utils.Svg.SvgColor HyperLinkTextColor { get; private set; }

        /// <summary>
        /// The constructor attaches a handler, so the list is not empty when RaiseAfterFocusNode
        /// invokes it.
        /// </summary>
        public event EventHandler UpdateCriteria;
        public DevExpress.Data.Filtering.CriteriaOperator CurrentCriteria { get; private set; }
        public TreeListBase()
        {
            // Turns off automatic node height, so RaiseCalcNodeHeight supplies each row's height.
            OptionsBehavior.AutoNodeHeight = false;
            UpdateCriteria += TreeListBase_UpdateCriteria;

        }

        private void TreeListBase_UpdateCriteria(object sender, EventArgs e)
        {
            // Records that are not TreeListItem leave CurrentCriteria as it was.
            if (GetDataRecordByNode(FocusedNode) is TreeListItem item)
            {
                CurrentCriteria = item.GetCriteria();
            }
        }

        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            // Both overloads return TreeListNodeBase, so every node created here has a Height;
            // this overload keeps the given tag.
            return new TreeListNodeBase(nodeID, owner) { Tag = tag };
        }

        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            return new TreeListNodeBase(nodeID, owner);
        }

        protected override void InternalNodeChanged(TreeListNode node, TreeListNodes nodes, NodeChangeTypeEnum changeType)
        {
            // User1 is the change type raised by TreeListNodeBase.Height, and the relayout makes
            // the new height show.
            if (changeType == NodeChangeTypeEnum.User1)
                LayoutChanged();
            base.InternalNodeChanged(node, nodes, changeType);
        }

        protected override void RaiseCalcNodeHeight(TreeListNode node, ref int nodeHeight)
        {
            // Other node types fall back to the base height calculation.
            if (node is TreeListNodeBase nodeBase)
                nodeHeight = nodeBase.Height;
            else
                base.RaiseCalcNodeHeight(node, ref nodeHeight);
        }

        /// <summary>Zwraca domyślną wysokość pojedyńczego węzła.</summary>
        public virtual int DefaultNodesHeight => 18;

        protected override void RaiseGetSelectImage(TreeListNode node, bool focused, ref int nodeImageIndex)
        {
            // The image index comes from the node's TreeListItem before the base call, so handlers
            // of the base event see it and may change it.
            TreeListItem df = (TreeListItem)GetDataRecordByNode(node);
            nodeImageIndex = df.ImageIndex;
            base.RaiseGetSelectImage(node, focused, ref nodeImageIndex);
        }

        protected override void RaiseAfterFocusNode(TreeListNode node)
        {
            // The base call runs first, so the focus change is complete before the criteria are
            // read.
            base.RaiseAfterFocusNode(node);
            UpdateCriteria(this, EventArgs.Empty);
        }

        protected override void DoDataSourceChanged()
        {
            base.DoDataSourceChanged();
            // When nothing is focused, focus goes to the first root node.
            if (FocusedNode == null && Nodes?.Count > 0)
                FocusedNode = Nodes[0];
            // Tags are reset after every data source change, which FindNodeByTag relies on.
            SetTags(Nodes);
        }

        private void SetTags(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                n.Tag = GetDataRecordByNode(n);
                if (n.HasChildren)
                    SetTags(n.Nodes);
            }
        }
        private class FindNodeByTagOperation<T> : TreeListOperation where T : class
        {
            private T DataRecord { get; set; }
            public TreeListNode FindNode { get; private set; }
            public FindNodeByTagOperation(T dataRecord)
            {
                this.DataRecord = dataRecord;
            }

            public override void Execute(TreeListNode node)
            {
                // Compares by reference; if several nodes match, the last one visited wins, and if
                // none matches the result stays null.
                if (node.Tag == DataRecord)
                    FindNode = node;
            }
        }

        /// <summary>Znajduje węzeł drzewa na podstawie obiektu, który ten węzeł przechowuje.</summary>
        /// <typeparam name="T">Typ który ma implementować węzeł, któy ma zostać odnaleziony.</typeparam>
        /// <param name="dataRecord">Rekord danych.</param>
        /// <returns>Znaleziony węzeł.</returns>
        public TreeListNode FindNodeByTag<T>(T dataRecord) where T : class
        {
            var op = new FindNodeByTagOperation<T>(dataRecord);

            // NodesIterator runs Execute for the tree's nodes, including nested ones.
            this.NodesIterator.DoOperation(op);

            return op.FindNode;
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);

            // Takes the colour named "Active_selected_grid_UX" from the palette
            // "DefaultSkinPalette" and uses it as the focused row background with white text.
            RalsavelSkin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            FocusedGridRowColor = RalsavelSkin.SvgPalettes[RalsavelDefaultSkinPalette].Colors.FirstOrDefault(c => c.Name == "Active_selected_grid_UX");
            Appearance.FocusedRow.BackColor = FocusedGridRowColor.Value;
            Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            OptionsView.ShowIndentAsRowStyle = true;
            OptionsSelection.EnableAppearanceFocusedCell = false;            
        }
    }
}
