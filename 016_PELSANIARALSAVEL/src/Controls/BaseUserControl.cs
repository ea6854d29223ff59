/*
 * Lets subclasses consume key presses by overriding HandleOnKeyDown. The default returns false, so
 * keys still reach normal handling.
 */
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Controls
{
    public class BaseUserControl : DevExpress.XtraEditors.XtraUserControl, Interfaces.ICanHandleOnKeyDown
    {
        #region ICanHandleOnKeyDown Members

        public virtual bool HandleOnKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            return handled;
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base key handling runs only when the hook returns false; returning true from an
            // override suppresses it.
            if (!HandleOnKeyDown(e))
                base.OnKeyDown(e);
        }
    }
}
