using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx
{
    /// <summary>Klasa odpowiedzialna za reprezentacje węzła drzewa. Udostępnia m.in wysokość węzła.</summary>
    public class TreeListNodeBase : TreeListNode
    {
        /// <summary>Minimalna wysokość węzła</summary>
        private const int minHeight = 5;
        /// <summary>Wysokość pojedynczego węzła</summary>
        int height;

        /// <summary>Tworzy nowy węzeł.</summary>
        /// <param name="id">ID</param>
        /// <param name="owner">Węzeł-właściciel</param>
        public TreeListNodeBase(int id, TreeListNodes owner) : base(id, owner)
        {
            // The owner must belong to a TreeListBase. The starting height is its
            // DefaultNodesHeight, which is 18 unless overridden.
            height = (owner.TreeList as TreeListBase).DefaultNodesHeight;
        }
        /// <summary>Wysokość pojedynczego węzła</summary>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                // Unchanged values and values below 5 are ignored. Any other change raises User1,
                // which makes TreeListBase recompute the layout.
                if (Height == value || value < minHeight)
                    return;
                height = value;
                Changed(NodeChangeTypeEnum.User1);
            }
        }
    }
}
