/*
 * Supplies the design-time smart-tag panel for a component: ActionLists builds and caches one
 * action list, whose two entries each show a fixed message box.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace PELSANIA.RALSAVEL.RD.Extras
{
    /// <summary>
    /// Every caller up the stack must hold the full-trust permission set, or a SecurityException is
    /// raised.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class GridSelectionHubDesigner : ComponentDesigner
    {
        private DesignerActionListCollection actionLists;
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built only on first read, so later reads return the same cached collection.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new GridSelectionHubList(this.Component));
                }
                return actionLists;
            }
        }
        internal class GridSelectionHubList : DesignerActionList
        {
            public GridSelectionHubList(System.ComponentModel.IComponent component) : base(component) { }
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection itemCollection = new DesignerActionItemCollection();
                // Items name their target methods as strings, so renaming AboutComponent or
                // AboutAuthor breaks them at run time; true also lists each as a designer verb.
                itemCollection.Add(new DesignerActionMethodItem(this, "AboutComponent", "About", true));
                itemCollection.Add(new DesignerActionMethodItem(this, "AboutAuthor", "Author", true));
                return itemCollection;
            }
            /// <summary>
            /// Reached only through the named action item, not called directly.
            /// </summary>
            void AboutComponent()
            {
                MessageBox.Show("GridSelectionHub is a Component for DevExpress.XtraGrid Control");
            }
            void AboutAuthor()
            {
                MessageBox.Show("GridSelectionHub is written by John Sample");
            }
        }
    }
}
