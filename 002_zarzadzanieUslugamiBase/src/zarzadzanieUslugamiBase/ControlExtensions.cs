/*
 * Windows Forms helpers that run a delegate on a control's UI thread when called from another
 * thread, and that turn an enum value into its Description attribute text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace zarzadzanieUslugamiBase
{
    public static class ControlExtensions
    {
        public static void InvokeIfRequired(this Control control, Action action)
        {
            // Control.Invoke is synchronous, so a background caller blocks until the action has
            // finished on the UI thread.
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }

        public static void InvokeIfRequired<T>(this Control control, Action<T> action, T parameter)
        {
            if (control.InvokeRequired) control.Invoke(action, parameter);
            else action(parameter);
        }

        public static string GetDescription(this Enum enumValue)
        {
            var fi = enumValue.GetType().GetField(enumValue.ToString());
            // fi is null when ToString does not name a single field, e.g. for a combined flags
            // value or an undefined number; the plain text is then returned.
            if (fi == null) return enumValue.ToString();

            var attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                return attribute.Description;
            return enumValue.ToString();
        }
    }
}
