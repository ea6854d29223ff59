/*
 * Popup date editor with two action buttons. One opens a calendar popup and the other opens a
 * quick-access list of date ranges. When an action button is pressed, IsActionButton records which
 * one it was and points PopupControl at the matching control, and CreatePopupForm then builds the
 * popup form around it. The remaining methods enable buttons and pass a custom period list through
 * to the repository item.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using System;
using System.ComponentModel;
using PELSANIA.RALSAVEL.Classes;
using DevExpress.XtraEditors.ButtonPanel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;


namespace PELSANIA.RALSAVEL.Controls
{
    [ToolboxItem(true)]
    public class PopupDateEditFromTo : PopupContainerEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEditFromTo Properties
        {
            // The `as` cast returns null if the underlying properties are not a
            // RepositoryItemDateEditFromTo, which is why setPeriodsFromList checks for null.
            get { return base.Properties as RepositoryItemDateEditFromTo; }
        }

        public override string EditorTypeName { get { return "PopupDateEditFromTo"; } }

        static PopupDateEditFromTo()
        {
            // Registering in the static constructor makes the editor type known before any
            // instance is created.
            RepositoryItemDateEditFromTo.RegisterDateEditFromTo();
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            // No popup form is created unless IsActionButton has already chosen a PopupControl.
            if (Properties.PopupControl == null) return null;
            return new DateEditFromToPopupForm(this);
        }

        protected override bool IsActionButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            int actionButtonIndex = Properties.Buttons.IndexOf(buttonInfo.Button);
            // Only the two configured button indexes open a popup. Any other button returns false
            // and leaves PopupControl unchanged.
            if ((actionButtonIndex == Properties.CalendarActionButtonIndex) ||
               (actionButtonIndex == Properties.QuickAccessDateActionButtonIndex))
            {
                Properties.ActionButtonIndex = actionButtonIndex;
                if (actionButtonIndex== Properties.CalendarActionButtonIndex)
                    Properties.PopupControl = Properties.CalendarPopupControl;
                else
                    Properties.PopupControl = Properties.QuickAccessDatePopupControl;
                return true;
            }
            return false;
        }

        public void SetEnabledCalendarButton(Boolean enabled)
        {
            // This assumes CalendarActionButtonIndex is a valid index in Buttons. Otherwise the
            // indexer throws.
            Properties.Buttons[Properties.CalendarActionButtonIndex].Enabled = enabled;
        }

        public void SetEnabledButtons(Boolean enabled)
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                button.Enabled = enabled;
            }
        }

        public void setPeriodsFromList(PELSANIA.RALSAVEL.Classes.QuickAccessDateList list)
        {
            if (Properties!=null)
            {
                Properties.SetPeriodsFromList(list);
            }
        }
    }
}
