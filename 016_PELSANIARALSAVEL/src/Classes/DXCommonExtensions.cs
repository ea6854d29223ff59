/*
 * Extension and helper methods for DevExpress UI: guarded button clicks, ribbon F10 handling, and
 * grid find and group panel setup. The shortcut helpers turn a MenuOperationItem's key data into a
 * BarShortcut whose DisplayString is the given text, a short name for a few keys, or the
 * shortcut's own text. The tooltip helpers build a SuperToolTip from a caption followed by that
 * display string, plus formatted body lines, and skip empty parts. The pieces chain as
 * GetItemShortcut, then GetToolTipTitleItemText and GetToolTipItemsTexts, then GetSuperTip.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static PELSANIA.RALSAVEL.Classes.CommonUtils;

namespace PELSANIA.RALSAVEL.Classes
{
    public static class DXCommonExtensions
    {
        /// <summary>
        /// Does nothing for a null, disabled or hidden button, so callers can trigger a button
        /// without checking its state first.
        /// </summary>
        public static void PerformSafeClick(this BaseButton button)
        {
            if (button != null)
            {
                if (button.Enabled && button.Visible)
                {
                    button.PerformClick();
                }
            }
        }
        public static void DisableF10KeyForMenu(this RibbonControl ribbonControl)
        {
            // With this off, pressing F10 no longer activates the ribbon's menu through its bar
            // manager.
            ribbonControl.Manager.UseF10KeyForMenu = false;
        }

        public static BarShortcut GetItemShortcutFromMenuOperationItem(MenuOperationItem menuOperationItem)
        {
            // A null item gives a null shortcut, which GetItemShortcutDisplayString and
            // GetToolTipTitleItemText treat as "no shortcut".
            return (menuOperationItem == null) ? null : GetItemShortcut(menuOperationItem.ItemShortcutKey, menuOperationItem.ItemShortcutSecondKey, menuOperationItem.ItemShortcutDisplayText);
        }

        /// <summary>
        /// Returns null when no first key is given. Example: Escape with no second key and no text
        /// gives DisplayString "Esc"; Keys.A with no text has no short name, so it falls back to
        /// the shortcut's own ToString().
        /// </summary>
        public static BarShortcut GetItemShortcut(Keys? itemShortcutKey, Keys? itemShortcutSecondKey, string itemShortcutDisplayText)
        {
            BarShortcut result = null;
            if (itemShortcutKey != null)
            {
                result = (itemShortcutSecondKey != null) ? new BarShortcut(itemShortcutKey.Value, itemShortcutSecondKey.Value) : new BarShortcut(itemShortcutKey.Value);
                // Short names apply only to single-key shortcuts; a two-key chord without explicit
                // text always uses the BarShortcut's own text.
                if (string.IsNullOrEmpty(itemShortcutDisplayText) && (itemShortcutSecondKey == null))
                {
                    itemShortcutDisplayText = GetReplacedItemShortcutDisplayText(itemShortcutKey);
                }
                if (string.IsNullOrEmpty(itemShortcutDisplayText))
                {
                    result.DisplayString = result.ToString();
                }
                else
                {
                    result.DisplayString = itemShortcutDisplayText;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for null and for any key not listed, which makes GetItemShortcut fall back
        /// to the shortcut's own text.
        /// </summary>
        public static string GetReplacedItemShortcutDisplayText(Keys? keyCode)
        {
            string itemShortcutDisplayText = null;
            if (keyCode != null)
            {
                if (keyCode.Value == System.Windows.Forms.Keys.Escape)
                {
                    itemShortcutDisplayText = "Esc";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.Insert)
                {
                    itemShortcutDisplayText = "Ins";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.Delete)
                {
                    itemShortcutDisplayText = "Del";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.OemPeriod)
                {
                    itemShortcutDisplayText = ">";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.Oemcomma)
                {
                    itemShortcutDisplayText = "<";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.Add)
                {
                    itemShortcutDisplayText = "Num+";
                }
                else if (keyCode.Value == System.Windows.Forms.Keys.Subtract)
                {
                    itemShortcutDisplayText = "Num-";
                }
            }
            return itemShortcutDisplayText;
        }

        /// <summary>
        /// Example: caption "Delete" and a shortcut whose DisplayString is "Del" give "Delete
        /// (Del)"; with no usable shortcut the caption is returned unchanged, even when it is null.
        /// </summary>
        public static string GetToolTipTitleItemText(string itemCaption, BarShortcut itemShortcut)
        {
            string toolTipTitleItemText = itemCaption;
            string shortcutDisplayString = GetItemShortcutDisplayString(itemShortcut);
            if (!string.IsNullOrEmpty(shortcutDisplayString))
            {
                toolTipTitleItemText = string.Format("{0} ({1})", toolTipTitleItemText, shortcutDisplayString);
            }
            return toolTipTitleItemText;
        }

        public static IEnumerable<string> GetToolTipItemsTexts(string messageFormat, params object[] args)
        {
            string toolTipItemText = GetToolTipItemText(messageFormat, args);
            // Wraps the text in a one-element array, or returns null when the format is null or
            // formats to an empty string; GetSuperTip accepts that null.
            return string.IsNullOrEmpty(toolTipItemText) ? null : new string[] { toolTipItemText };
        }

        public static string GetToolTipItemText(string messageFormat, params object[] args)
        {
            // A non-null format runs through string.Format, which throws if it references more
            // arguments than args holds.
            return (messageFormat == null) ? null : string.Format(messageFormat, args);
        }

        public static string GetItemShortcutDisplayString(this BarShortcut itemShortcut)
        {
            string shortcutDisplayString = null;
            // A shortcut whose Key is None counts as absent, the same as null.
            if ((itemShortcut != null) && (itemShortcut.Key != Keys.None))
            {
                // An explicit DisplayString wins over the shortcut's generated text.
                shortcutDisplayString = string.IsNullOrEmpty(itemShortcut.DisplayString) ? itemShortcut.ToString() : itemShortcut.DisplayString;
            }
            return shortcutDisplayString;
        }

        /// <summary>
        /// Always returns a new SuperToolTip, possibly with no items, never null; the title comes
        /// first, then one item per non-empty text in input order.
        /// </summary>
        public static SuperToolTip GetSuperTip(string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            if (!string.IsNullOrEmpty(toolTipTitleItemText))
            {
                ToolTipTitleItem toolTipTitleItem = new ToolTipTitleItem();
                toolTipTitleItem.Text = toolTipTitleItemText;
                superToolTip.Items.Add(toolTipTitleItem);
            }
            if ((toolTipItemsTexts != null) && toolTipItemsTexts.Any())
            {
                foreach (string toolTipItemText in toolTipItemsTexts)
                {
                    if (!string.IsNullOrEmpty(toolTipItemText))
                    {
                        ToolTipItem toolTipItem = new ToolTipItem();
                        toolTipItem.Text = toolTipItemText;
                        superToolTip.Items.Add(toolTipItem);
                    }
                }
            }
            return superToolTip;
        }

        /// <summary>
        /// The view must not be null. The group panel and find panel are switched by the two flags,
        /// while the find settings below are applied in every case.
        /// </summary>
        public static void AddRemoveGroupPanelAndFindPanel(GridView view, bool addFindPanel, bool addGroupPanel)
        {
            view.OptionsView.ShowGroupPanel = addGroupPanel;
            view.OptionsFind.AlwaysVisible = addFindPanel;
            // Always-mode searches automatically once typing pauses for FindDelay milliseconds
            // (650 here), so no find button is needed.
            view.OptionsFind.FindMode = FindMode.Always;
            view.OptionsFind.FindDelay = 650;
            // Hiding the close, clear and find buttons leaves the find panel controlled only by
            // these settings, not closable by the user.
            view.OptionsFind.ShowCloseButton = false;
            view.OptionsFind.ShowClearButton = false;
            view.OptionsFind.ShowFindButton = false;
            view.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        }
    }




}
