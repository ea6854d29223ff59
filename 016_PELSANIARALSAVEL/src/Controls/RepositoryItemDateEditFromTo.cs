/*
 * Defines a DevExpress popup-container repository item for picking a date range, either in a
 * calendar range control or from a list of predefined periods. It also defines the view info,
 * painter and popup form types that are registered together with it. The static constructor
 * registers the editor under CustomEditName. Each instance builds both popup controls and
 * subscribes to their change and close events. When a popup control reports a change, its
 * EditValue is copied to the owning editor. When the editor's value changes, that value is pushed
 * back into the calendar control, so both sides stay in sync.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Classes;

namespace PELSANIA.RALSAVEL.Controls {
    /// <summary>
    /// The designer calls the named static method to register the editor, and the static
    /// constructor calls the same method, so registration also happens at runtime when the type is
    /// first used.
    /// </summary>
    [UserRepositoryItem("RegisterDateEditFromTo")]
    public class RepositoryItemDateEditFromTo : RepositoryItemPopupContainerEdit {

        static RepositoryItemDateEditFromTo() {
            RegisterDateEditFromTo();
        }

        /// <summary>
        /// The default indexes 0 and 1 match the order in which CreateDefaultButton adds the
        /// quick-access and calendar buttons.
        /// </summary>
        private int calendarActionButtonIndes = 1;
        private int quickAccessDateActionButtonIndex = 0;
        private DateFromTo dateFromTo;
        private DateQuickAccess dateQuickAccess;
        /// <summary>
        /// Kept so that Assign can apply the same periods to the copy's newly created quick-access
        /// control.
        /// </summary>
        private QuickAccessDateList periodsList;
        private PopupContainerControl calendarPopupControl;
        private PopupContainerControl quickAccessDatePopupControl;

        public const string CustomEditName = "PopupDateEditFromTo";

        [DefaultValue(false)]
        public bool ChangeButtonClearVisibility { get; set; }

        public int CalendarActionButtonIndex {
            get { return calendarActionButtonIndes; }
            set { calendarActionButtonIndes = value; }
        }

        public PopupContainerControl CalendarPopupControl {
            get { return calendarPopupControl; }
            set { calendarPopupControl = value; }
        }

        /// <summary>
        /// Returns the tag of the period chosen in the quick-access list, or null when that control
        /// does not exist.
        /// </summary>
        public object SelectedTag {
            get {
                if (dateQuickAccess != null)
                    return dateQuickAccess.SelectedTag;
                return null;
            }
        }

        public int QuickAccessDateActionButtonIndex {
            get { return quickAccessDateActionButtonIndex; }
            set { quickAccessDateActionButtonIndex = value; }
        }

        public PopupContainerControl QuickAccessDatePopupControl {
            get { return quickAccessDatePopupControl; }
            set { quickAccessDatePopupControl = value; }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized, because this item holds its popups in
        /// CalendarPopupControl and QuickAccessDatePopupControl.
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override PopupContainerControl PopupControl {
            get { return base.PopupControl; }
            set { base.PopupControl = value; }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override int ActionButtonIndex {
            get { return base.ActionButtonIndex; }
            set { base.ActionButtonIndex = value; }
        }

        /// <summary>
        /// Returning false keeps the buttons usable even though the constructor makes the item
        /// read-only, so the value is changed through the popups and the clear button rather than
        /// by typing.
        /// </summary>
        protected override bool ForceDisableButtonOnReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Must equal the name passed to EditorClassInfo in RegisterDateEditFromTo, so that the
        /// registered editor and this item resolve to each other.
        /// </summary>
        public override string EditorTypeName {
            get { return CustomEditName; }
        }


        /// <summary>
        /// BeginUpdate and EndUpdate batch the setup, so change notifications are raised once at
        /// the end. The text box is hidden and the drop-down never opens from the text area, so
        /// NullText is shown while EditValue is null.
        /// </summary>
        public RepositoryItemDateEditFromTo() {
            BeginUpdate();
            NullText = "Pełny zakres";

            PopupSizeable = false;
            ShowPopupCloseButton = false;

            TextEditStyle = TextEditStyles.HideTextEditor;
            ShowDropDown = ShowDropDown.Never;

            ReadOnly = true;
            ButtonClick += repositoryItemDateEditFromTo_ButtonClick;

            InitPopupControl();

            EndUpdate();
        }

        /// <summary>
        /// Creates a new calendar control and a new quick-access control. Each is docked inside its
        /// own popup container, which is sized to the control's initial size. Both controls' change
        /// and close events go to the same two handlers.
        /// </summary>
        private void InitPopupControl() {
            dateFromTo = new DateFromTo() { Dock = DockStyle.Fill };
            dateFromTo.ItemChanged += repositoryItemDateEditFromTo_ItemChanged;
            dateFromTo.ItemClose += repositoryItemDateEditFromTo_ItemClose;
            CalendarPopupControl = new PopupContainerControl() { Size = dateFromTo.Size };
            CalendarPopupControl.Controls.Add(dateFromTo);

            dateQuickAccess = new DateQuickAccess() { Dock = DockStyle.Fill };
            dateQuickAccess.ItemChanged += repositoryItemDateEditFromTo_ItemChanged;
            dateQuickAccess.ItemClose += repositoryItemDateEditFromTo_ItemClose;
            QuickAccessDatePopupControl = new PopupContainerControl() { Size = dateQuickAccess.Size };
            QuickAccessDatePopupControl.Controls.Add(dateQuickAccess);

        }

        /// <summary>
        /// A null list makes the quick-access control restore its own data source. The list is
        /// stored even when that control is null.
        /// </summary>
        public void SetPeriodsFromList(QuickAccessDateList list) {
            periodsList = list;
            if (dateQuickAccess != null)
                if (list != null)
                    dateQuickAccess.SetPeriodsFromList(list);
                else
                    dateQuickAccess.RestoreDataSource();
        }

        /// <summary>
        /// Adds three buttons whose tags carry their ButtonKind, and the click handler reads that
        /// tag to tell them apart. The clear button starts hidden because its fifth constructor
        /// argument, visible, is false.
        /// </summary>
        public override void CreateDefaultButton() {
            Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo, "Lista rozwijana", -1, true, true, false,
                    ImageLocation.MiddleCenter, null,
                    new DevExpress.Utils.KeyShortcut(Keys.None), null,
                        "", ButtonKind.QuickAccessDate, null, true) { IsDefaultButton = true },
                new EditorButton(ButtonPredefines.Glyph, "Kalendarz", -1, true, true, false,
                    ImageLocation.MiddleCenter, PELSANIA.RALSAVEL.Ikony.s16.calendar_16x16,
                    new DevExpress.Utils.KeyShortcut(Keys.None), null,
                        "", ButtonKind.Calendar, null, true) { IsDefaultButton = true },
                new EditorButton(ButtonPredefines.Glyph, "Kasuj filtr", -1, true, false, false,
                    ImageLocation.MiddleCenter, PELSANIA.RALSAVEL.Ikony.s16.remove,
                    new DevExpress.Utils.KeyShortcut(Keys.None), null,
                        "", ButtonKind.Clear, null, true) { IsDefaultButton = true }
            });
        }

        /// <summary>
        /// Passes true for design-time visibility and no toolbox image.
        /// </summary>
        public static void RegisterDateEditFromTo() {
            Image image = null;

            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(CustomEditName, typeof(PopupDateEditFromTo),
                typeof(RepositoryItemDateEditFromTo), typeof(DateEditFromToViewInfo),
                new DateEditFromToPainter(),
                true, image));
        }

        /// <summary>
        /// Handlers are detached from the current controls before base.Assign copies the base
        /// settings, and the method stops there if the source is not this type. Otherwise the
        /// handlers are re-attached and the settings are copied. InitPopupControl then builds new
        /// popup controls for this item, replacing the copied references, and the source's stored
        /// period list is applied to those new controls.
        /// </summary>
        public override void Assign(RepositoryItem item) {
            RepositoryItemDateEditFromTo source = item as RepositoryItemDateEditFromTo;

            BeginUpdate();
            try {
                dateQuickAccess.ItemChanged -= repositoryItemDateEditFromTo_ItemChanged;
                dateQuickAccess.ItemClose -= repositoryItemDateEditFromTo_ItemClose;
                dateFromTo.ItemChanged -= repositoryItemDateEditFromTo_ItemChanged;
                ButtonClick -= repositoryItemDateEditFromTo_ButtonClick;
                base.Assign(item);
                if (source == null)
                    return;

                ButtonClick += repositoryItemDateEditFromTo_ButtonClick;
                ChangeButtonClearVisibility = source.ChangeButtonClearVisibility;
                dateQuickAccess = source.dateQuickAccess;
                dateFromTo = source.dateFromTo;
                CalendarActionButtonIndex = source.CalendarActionButtonIndex;
                CalendarPopupControl = source.CalendarPopupControl;
                QuickAccessDateActionButtonIndex = source.QuickAccessDateActionButtonIndex;
                QuickAccessDatePopupControl = source.QuickAccessDatePopupControl;
                InitPopupControl();
                if (source.periodsList != null)
                    SetPeriodsFromList(source.periodsList);
            } finally { EndUpdate(); }
        }

        /// <summary>
        /// Only the clear button is handled here. For example, pressing it while a range is set
        /// changes EditValue to null. Pressing it again once the value is already null does
        /// nothing, so no second change is raised.
        /// </summary>
        private void repositoryItemDateEditFromTo_ButtonClick(object sender, ButtonPressedEventArgs e) {
            PopupDateEditFromTo ownerEdit = sender as PopupDateEditFromTo;

            if ((ButtonKind)e.Button.Tag == ButtonKind.Clear)
                if (ownerEdit.EditValue != null)
                    ownerEdit.EditValue = null;
        }

        /// <summary>
        /// The calendar control is updated before the base raises the event, so EditValueChanged
        /// handlers see the calendar already in sync with the editor.
        /// </summary>
        protected override void RaiseEditValueChanged(EventArgs e) {
            dateFromTo.EditValue = OwnerEdit.EditValue;
            base.RaiseEditValueChanged(e);
        }

        /// <summary>
        /// Shared by both popup controls, where sender is whichever control changed and is read
        /// through IEditValue. Refresh redraws the editor with the new value.
        /// </summary>
        private void repositoryItemDateEditFromTo_ItemChanged(object sender, EventArgs e) {
            var control = OwnerEdit;
            if (control != null)
            {
                control.EditValue = ((Interfaces.IEditValue)sender).EditValue;
                control.Refresh();
            }
        }

        /// <summary>
        /// Used by both popup controls to close the open popup through the owning editor.
        /// </summary>
        private void repositoryItemDateEditFromTo_ItemClose(object sender, EventArgs e) {
            PopupContainerEdit edit = OwnerEdit;
            edit.ClosePopup();
        }
    }

    /// <summary>
    /// A view info type with no behavior of its own, registered for this editor in
    /// RegisterDateEditFromTo.
    /// </summary>
    public class DateEditFromToViewInfo : PopupContainerEditViewInfo {
        public DateEditFromToViewInfo(RepositoryItem item) : base(item) {
        }
    }

    /// <summary>
    /// Adds nothing to ButtonEditPainter, so the editor is drawn as a plain button edit.
    /// </summary>
    public class DateEditFromToPainter : ButtonEditPainter {
        public DateEditFromToPainter() { }


    }

    /// <summary>
    /// Popup form for PopupDateEditFromTo, whose two overrides only defer to the base behavior.
    /// </summary>
    public class DateEditFromToPopupForm : PopupContainerForm {
        public DateEditFromToPopupForm(PopupDateEditFromTo ownerEdit) : base(ownerEdit) { }

        protected override System.Drawing.Size CalcFormSizeCore() {
            return base.CalcFormSizeCore();
        }

        protected override void SetupButtons() {
            base.SetupButtons();
        }
    }

}
