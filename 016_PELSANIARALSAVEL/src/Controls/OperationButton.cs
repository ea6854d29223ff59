/*
 * Button control with a shortcut label above it, configured from a MenuOperationItem.
 * SetProperties stores the item, derives the shortcut, writes the label and super tip, then resets
 * and fills the button's text, image and DialogResult. A click runs the item's OperationHandler if
 * one is set and otherwise raises ButtonClick. HandleOnKeyDown clicks the button when the pressed
 * key matches the stored shortcut.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELSANIA.RALSAVEL.Classes;

namespace PELSANIA.RALSAVEL.Controls
{
    public partial class OperationButton : BaseUserControl
    {
        public event EventHandler ButtonClick;
        protected void OnButtonClick()
        {
            // The item's OperationHandler takes priority. When it is set, subscribers to
            // ButtonClick are not called at all.
            EventHandler eventHandler = null;

            if (OperationItem != null && OperationItem.OperationHandler != null)
            {
                eventHandler = OperationItem.OperationHandler;
            }
            else
            {
                eventHandler = ButtonClick;
            }

            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
        public string ButtonText
        {
            get
            {
                return Button.Text;
            }
            set
            {
                Button.Text = value;
            }
        }
        /// <summary>
        /// Setting plain tooltip text drops the super tip built by SetButtonSuperTip, so only this
        /// text remains.
        /// </summary>
        public string ButtonToolTip
        {
            get
            {
                return Button.ToolTip;
            }
            set
            {
                Button.SuperTip = null;
                Button.ToolTip = value;
            }
        }
        protected MenuOperationItem OperationItem { get; set; }
        protected SimpleButton Button
        {
            get
            {
                return button;
            }
        }
        protected BarShortcut Shortcut { get; private set; }

        /// <summary>
        /// This path gives the button an empty MenuOperationItem without calling SetProperties.
        /// Shortcut therefore stays null, keyboard handling never fires, and the label keeps its
        /// designer text.
        /// </summary>
        public OperationButton()
        {
            InitializeComponent();
            OperationItem = new MenuOperationItem();                            
        }
        public OperationButton(MenuOperationItem menuOperationItem)
        {
            InitializeComponent();
            SetProperties(menuOperationItem);
        }
        /// <summary>
        /// The item is stored first because OnButtonClick reads it. The shortcut must be derived
        /// before SetButtonProperties runs, since the super tip title uses it.
        /// </summary>
        public void SetProperties(MenuOperationItem menuOperationItem)
        {
            OperationItem = menuOperationItem;

            SetShortcutLabelAndButtonSuperTip(menuOperationItem);
            SetButtonProperties(menuOperationItem);
        }
        protected void SetShortcutLabelAndButtonSuperTip(MenuOperationItem menuOperationItem)
        {
            Shortcut = DXCommonExtensions.GetItemShortcutFromMenuOperationItem(menuOperationItem);

            SetShortcutLabel();
            SetButtonSuperTip(menuOperationItem);
        }
        protected void SetShortcutLabel()
        {
            shortcuLabel.Text = DXCommonExtensions.GetItemShortcutDisplayString(Shortcut);
        }
        protected void SetButtonSuperTip(MenuOperationItem menuOperationItem)
        {
            if (menuOperationItem != null)
            {
                // The title combines the operation name with the shortcut, and the body is built
                // from the operation tip using the format "{0}".
                Button.SuperTip = DXCommonExtensions.GetSuperTip(DXCommonExtensions.GetToolTipTitleItemText(menuOperationItem.OperationName, Shortcut), 
                    DXCommonExtensions.GetToolTipItemsTexts("{0}", menuOperationItem.OperationTip));
            }
            else
            {
                Button.SuperTip = null;
            }
        }
        protected void SetButtonProperties(MenuOperationItem menuOperationItem)
        {
            // Everything is reset first so that calling this again with another item, or with
            // null, leaves no text, image or dialog result behind from the previous one.
            Button.Text = null;
            Button.Image = null;
            Button.ImageLocation = ImageLocation.Default;
            Button.DialogResult = System.Windows.Forms.DialogResult.None;

            if (menuOperationItem != null)
            {
                Button.Text = menuOperationItem.OperationName;

                if (menuOperationItem.Image != null)
                {
                    Button.Image = menuOperationItem.Image;
                    // The image is placed at the top left only when the item has one. Otherwise
                    // the location stays at Default.
                    Button.ImageLocation = ImageLocation.TopLeft;
                }

                Button.DialogResult = menuOperationItem.DialogResult;
            }

            SetButtonStyle(menuOperationItem);
        }
        /// <summary>
        /// Invoke runs the change synchronously on the UI thread when called from another thread,
        /// so the caller waits until the text is set.
        /// </summary>
        public void SetButtonText(string text)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => { button.Text = text; }));
            }
            else
            {
                button.Text = text;
            }
        }
        protected void SetButtonStyle(MenuOperationItem menuOperationItem)
        {
        }
        /// <summary>
        /// Maps the item's kind to a border: Primary gives HotFlat, Insignificant gives UltraFlat,
        /// and Default, any other kind or a null item gives Default.
        /// </summary>
        protected DevExpress.XtraEditors.Controls.BorderStyles GetButtonStyle(MenuOperationItem menuOperationItem)
        {
            BorderStyles borderStyle = BorderStyles.Default;

            if (menuOperationItem != null)
            {
                switch (menuOperationItem.OperationKind)
                {
                    case EnumOperationKind.Primary:
                        borderStyle = BorderStyles.HotFlat;
                        break;
                    case EnumOperationKind.Insignificant:
                        borderStyle = BorderStyles.UltraFlat;
                        break;
                    case EnumOperationKind.Default:
                    default:
                        borderStyle = BorderStyles.Default;
                        break;
                }
            }

            return borderStyle;
        }
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            bool result = true;

            // KeyData includes modifier keys, so the key combination must match Shortcut.Key
            // exactly. The method returns true only in that case, telling the caller the key was
            // handled.
            if (Shortcut != null && e.KeyData == Shortcut.Key)
            {
                Button.PerformSafeClick();
            }
            else
            { 
                result = false;
            }

            return result;
        }

        private void button_Click(object sender, EventArgs e)
        {
            OnButtonClick();
        }
    }
}
