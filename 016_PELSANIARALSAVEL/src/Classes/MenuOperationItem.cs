/*
 * Adds optional keyboard shortcut data to an operation; DXCommonExtensions turns it into a
 * BarShortcut.
 */
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Classes
{
    public class MenuOperationItem : BaseOperationItem
    {
        public Keys? ItemShortcutKey { get; set; }

        public Keys? ItemShortcutSecondKey { get; set; }

        public string ItemShortcutDisplayText { get; set; }
    }
}
