using System;
using System.Windows.Forms;

namespace AlmeVik
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's UI thread; called from worker tasks that update forms.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }

        public static void InvokeIfRequired<T>(this Control control, Action<T> action, T parameter)
        {
            if (control.InvokeRequired) control.Invoke(action, parameter);
            else action(parameter);
        }
    }
}
