/*
 * Provides a Windows Forms design-time smart-tag panel for the component this designer is attached
 * to. Reading ActionLists builds, once, a collection holding a single action list for that
 * component. The list offers two method items that the designer surface calls by method name, and
 * each shows a message box.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.RD.Extras
{
    /// <summary>
    /// Summary description for MultiProgressDesigner.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class MultiProgressDesigner : System.ComponentModel.Design.ComponentDesigner
    {
       
        /// <summary>  
        /// Return the action list for display in the   
        /// GUI for this custom control designer.  
        /// </summary>  
        public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
        {
            get
            {
                // The collection is created only on the first read and kept in the field, so later
                // reads return the same instance.
                if (this.actionLists == null)
                {
                    this.actionLists =
                        new System.ComponentModel.Design.DesignerActionListCollection();
                    // Only one action list is added, and it is bound to this designer's Component.
                    this.actionLists.Add(
                        new MultiProgressList(this.Component));
                }

                return (this.actionLists);
            }
        }

        /// <summary>
        /// Stays null until ActionLists is first read.
        /// </summary>
        private System.ComponentModel.Design.DesignerActionListCollection actionLists;

        internal class MultiProgressList : System.ComponentModel.Design.DesignerActionList
        {
           

            public MultiProgressList(System.ComponentModel.IComponent component)
                : base(component)
            {

            }
            /// <summary>
            /// Add properties to context menu
            /// </summary>
            /// <returns></returns>
            public override System.ComponentModel.Design.DesignerActionItemCollection
                GetSortedActionItems()
            {

                System.ComponentModel.Design.DesignerActionItemCollection items =
                new System.ComponentModel.Design.DesignerActionItemCollection();

                // The string "AboutControl" must match a method name on this list exactly, because
                // the designer looks the method up by name when the item is clicked. "About" is
                // the text shown, and true also lists the item as a designer verb in the context
                // menu.
                items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(
                                this, "AboutControl", "About", true));
                items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(
                                this, "AboutAuthor", "Author", true));

                return items;
            }

            /// <summary>
            /// Display a simple message box.
            /// </summary>
            private void
                AboutControl()
            {
                // Shows a fixed description text and changes nothing on the component.
                MessageBox.Show("MultiProgress is a Control for view tree sub-progress");
            }

            private void
                AboutAuthor()
            {
                // Shows a fixed attribution text.
                MessageBox.Show("MultiProgress is written by Jan Example");
            }
        }
    }
}
