// Stand-in for DevExpress XtraEditors (not the vendor's code): editors built on WinForms controls, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LineLocation { Default, Left, Right, Top, Bottom, Center }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnHotTrackEx, SelectItemOnClick }
    public enum FindMode { Default, Always, FindClick }
    public enum SettingsCompatibilityMode { Default, Latest, v18_2, v19_1 }
    public enum WaitAnimationOptions { Default, Indicator, Panel }
    public interface IStyleController { AppearanceObject Appearance { get; } UserLookAndFeel LookAndFeel { get; } }

    public static class WindowsFormsSettings
    {
        /// <summary>
        /// Only stored: nothing in this stub reads it, whereas in DevExpress the compatibility mode
        /// changes the defaults that editors and layouts start with.
        /// </summary>
        public static SettingsCompatibilityMode DefaultSettingsCompatibilityMode { get; set; }
        public static Font DefaultFont { get { return AppearanceObject.DefaultFont; } set { AppearanceObject.DefaultFont = value; } }
    }

    /// <summary>
    /// Each overload hands its arguments to the WinForms MessageBox, so the dialog is the system
    /// one, not the skinned XtraForm-based message box that DevExpress shows.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons b) => MessageBox.Show(text, caption, b);
        public static DialogResult Show(string text, string caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show(text, caption, b, i);
        public static DialogResult Show(string text, string caption, MessageBoxButtons b, MessageBoxIcon i, MessageBoxDefaultButton d) => MessageBox.Show(text, caption, b, i, d);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons b, MessageBoxIcon i) => MessageBox.Show(owner, text, caption, b, i);
    }

    public class FormIconOptions : ImageOptions { public Icon Icon { get; set; } public bool ShowIcon { get; set; } = true; }

    public class XtraForm : Form
    {
        public XtraForm() { LookAndFeel = new UserLookAndFeel(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
        protected virtual bool SupportAdvancedTitlePainting => true;
        protected override void OnLoad(EventArgs e) { Appearance.ApplyTo(this); if (IconOptions.Icon != null) Icon = IconOptions.Icon; else if (IconOptions.Image is Bitmap b) Icon = Icon.FromHandle(b.GetHicon()); base.OnLoad(e); }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>Panel with DevExpress border styles and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { LookAndFeel = new UserLookAndFeel(this); }
        BorderStyles border;
        /// <summary>
        /// Every style other than NoBorder becomes a single-line WinForms border, whereas
        /// DevExpress draws each style (Simple, Flat, Style3D and the rest) through the skin.
        /// </summary>
        public new BorderStyles BorderStyle { get { return border; } set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public bool ShowCaption { get; set; } = true;
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
        protected override void OnPaint(PaintEventArgs e) { Appearance.ApplyTo(this); base.OnPaint(e); }
    }

    /// <summary>Panel with a caption bar on top.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { base.Padding = new Padding(2, 20, 2, 2); }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// Kept but never read: the caption strip is always drawn across the top, while in
        /// DevExpress this property puts the caption on any side.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        [Browsable(true)] public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowCaption) TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font, new Rectangle(4, 2, Width - 8, 16), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class SplitGroupPanel : GroupControl { public SplitGroupPanel() { ShowCaption = false; base.Padding = new Padding(0); } }

    /// <summary>Two panels split horizontally (side by side) or vertically, the splitter at SplitterPosition.</summary>
    public class SplitContainerControl : PanelControl
    {
        readonly Splitter splitter = new Splitter();
        int position = 100; bool horizontal = true; SplitPanelVisibility visibility;
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Name = "Panel1" }; Panel2 = new SplitGroupPanel { Name = "Panel2", Dock = DockStyle.Fill };
            Controls.Add(Panel2); Controls.Add(splitter); Controls.Add(Panel1);
            splitter.SplitterMoved += (s, e) => { position = horizontal ? Panel1.Width : Panel1.Height; SplitterPositionChanged?.Invoke(this, EventArgs.Empty); };
            Arrange();
        }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public bool Horizontal { get { return horizontal; } set { horizontal = value; Arrange(); } }
        public int SplitterPosition { get { return position; } set { position = value; Arrange(); } }
        /// <summary>
        /// Arrange never reads this: Panel1 always takes SplitterPosition and docks left or top. In
        /// DevExpress this property chooses which panel keeps its size when the container is
        /// resized.
        /// </summary>
        public SplitFixedPanel FixedPanel { get; set; } = SplitFixedPanel.Panel1;
        public SplitPanelVisibility PanelVisibility { get { return visibility; } set { visibility = value; Arrange(); } }
        public event EventHandler SplitterPositionChanged;
        void Arrange()
        {
            Panel1.Dock = splitter.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
            if (horizontal) Panel1.Width = position; else Panel1.Height = position;
            Panel1.Visible = visibility != SplitPanelVisibility.Panel2;
            Panel2.Visible = visibility != SplitPanelVisibility.Panel1;
            splitter.Visible = visibility == SplitPanelVisibility.Both;
            Panel1.Dock = visibility == SplitPanelVisibility.Panel1 ? DockStyle.Fill : Panel1.Dock;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { LookAndFeel = new UserLookAndFeel(this); base.AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        LabelAutoSizeMode mode;
        public new LabelAutoSizeMode AutoSizeMode { get { return mode; } set { mode = value; base.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
        /// <summary>
        /// LineLocation and LineOrientation are only stored. With LineVisible set, the stub always
        /// draws one line along the bottom edge, whereas DevExpress places the line by these two
        /// settings.
        /// </summary>
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
        /// <summary>
        /// Only stored: no tooltip is shown for the label, unlike DevExpress, where a label's
        /// ToolTip appears when the mouse rests on it.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : Appearance.TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            base.OnPaint(e);
            if (LineVisible) e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (mode == LabelAutoSizeMode.Vertical && LineVisible && Height < 8) Height = 8; }
    }

    public class BaseButton : Button
    {
        public BaseButton() { LookAndFeel = new UserLookAndFeel(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        /// <summary>
        /// ButtonStyle, PaintStyle, ShowFocusRectangle, StyleController and the tooltips are stored
        /// without effect, so the button paints as a plain WinForms button.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }
        public PaintStyles PaintStyle { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public IStyleController StyleController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        protected override void OnPaint(PaintEventArgs e) { Appearance.ApplyTo(this); base.OnPaint(e); }
    }

    public class SimpleButtonImageOptions : ImageOptions { }
    public class SimpleButton : BaseButton
    {
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public bool AutoWidthInLayoutControl { get; set; }
        /// <summary>
        /// OnPaint honours only TopLeft, and draws that one at the middle left; every other
        /// location centres the image, whereas DevExpress places the image at the location named.
        /// </summary>
        public new ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (ImageOptions.Image != null && Image != ImageOptions.Image) Image = ImageOptions.Image;
            if (Image != null) { ImageAlign = ImageOptions.Location == ImageLocation.TopLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; TextImageRelation = string.IsNullOrEmpty(Text) ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText; }
            base.OnPaint(e);
        }
    }

    /// <summary>Base of the editors: an EditValue, its change events and the Properties (repository item) that configures it.</summary>
    public class BaseEdit : Control
    {
        RepositoryItem properties; object editValue; bool inChange;
        public BaseEdit() { LookAndFeel = new UserLookAndFeel(this); SetStyle(ControlStyles.Selectable, true); }
        public virtual string EditorTypeName => "BaseEdit";
        public RepositoryItem Properties { get { if (properties == null) { properties = EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) ?? new RepositoryItem(); properties.SetOwner(this); OnPropertiesChanged(); } return properties; } }
        public UserLookAndFeel LookAndFeel { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value) || inChange) return;
                var old = editValue;
                var ch = new ChangingEventArgs(old, value);
                EditValueChanging?.Invoke(this, ch); Properties.RaiseEditValueChanging(ch);
                if (ch.Cancel) return;
                editValue = value; inChange = true;
                try { OnEditValueChanged(); } finally { inChange = false; }
                Properties.InvokeEditValueChanged(EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected virtual void OnEditValueChanged() { }
        protected internal virtual void OnPropertiesChanged() { if (Properties.Appearance.Options.UseFont) Font = Properties.Appearance.Font; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        /// <summary>
        /// Raises Validating with fresh arguments and ignores Cancel, so it always returns true; in
        /// DevExpress a handler that cancels validation makes DoValidate return false.
        /// </summary>
        public virtual bool DoValidate() { OnValidating(new CancelEventArgs()); return true; }
        public new bool Validate() => DoValidate();
        public virtual void SelectAll() { }
    }

    public class TextBoxMaskBox : TextBox { public string EditText { get { return Text; } set { Text = value; } } }

    /// <summary>Single-line text editor (a TextBox inside); EditValue follows the text.</summary>
    public class TextEdit : BaseEdit
    {
        bool syncing;
        public TextEdit()
        {
            MaskBox = new TextBoxMaskBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            Controls.Add(MaskBox); Height = 20;
            MaskBox.TextChanged += (s, e) => { if (syncing) return; syncing = true; try { EditValue = ParseText(MaskBox.Text); base.OnTextChanged(e); } finally { syncing = false; } };
            MaskBox.KeyDown += (s, e) => OnKeyDown(e); MaskBox.KeyUp += (s, e) => OnKeyUp(e); MaskBox.KeyPress += (s, e) => OnKeyPress(e);
            MaskBox.GotFocus += (s, e) => OnGotFocus(e); MaskBox.LostFocus += (s, e) => OnLostFocus(e);
            MaskBox.Click += (s, e) => OnClick(e); MaskBox.DoubleClick += (s, e) => OnDoubleClick(e);
        }
        public override string EditorTypeName => "TextEdit";
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public TextBoxMaskBox MaskBox { get; }
        public override string Text { get { return MaskBox.Text; } set { if (MaskBox.Text != value) MaskBox.Text = value ?? ""; } }
        public string SelectedText { get { return MaskBox.SelectedText; } set { MaskBox.SelectedText = value; } }
        public int SelectionStart { get { return MaskBox.SelectionStart; } set { MaskBox.SelectionStart = value; } }
        public int SelectionLength { get { return MaskBox.SelectionLength; } set { MaskBox.SelectionLength = value; } }
        public override void SelectAll() { MaskBox.SelectAll(); }
        public void DeselectAll() { MaskBox.DeselectAll(); }
        protected virtual object ParseText(string text) => text;
        protected virtual string FormatValue(object v) => Properties.DisplayFormat.GetDisplayText(v);
        protected override void OnEditValueChanged() { if (!syncing) { syncing = true; try { MaskBox.Text = FormatValue(EditValue); } finally { syncing = false; } } }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!MaskBox.Focused) MaskBox.Focus(); }
        /// <summary>
        /// Properties.Mask is not applied here, so typed text is taken as it is, whereas a
        /// DevExpress TextEdit enforces its mask while the user types.
        /// </summary>
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties; MaskBox.ReadOnly = p.ReadOnly; MaskBox.Font = Font;
            if (p.PasswordChar != '\0') MaskBox.PasswordChar = p.PasswordChar; MaskBox.UseSystemPasswordChar = p.UseSystemPasswordChar;
            if (p.MaxLength > 0) MaskBox.MaxLength = p.MaxLength;
            MaskBox.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor;
            MaskBox.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { MaskBox.Multiline = true; MaskBox.ScrollBars = ScrollBars.Vertical; MaskBox.AcceptsReturn = true; }
        /// <summary>Its text box fills it from the first display (a size given before it was created reaches the text box
        /// only through a layout) and after a font set on the text box, which puts it back to the height it was made with (Mono).</summary>
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); PerformLayout(); }
        public override string EditorTypeName => "MemoEdit";
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>Text editor with buttons on the right; a click raises ButtonClick/ButtonPressed.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = new Padding(0) };
        public ButtonEdit() { Controls.Add(buttons); buttons.SendToBack(); }
        public override string EditorTypeName => "ButtonEdit";
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); RebuildButtons(); }
        /// <summary>The editor shows the buttons its form gave it; given none, it makes its default button when it is shown.</summary>
        protected override void OnCreateControl() { base.OnCreateControl(); Properties.CreateDefaultButtonIfNone(); if (buttons.Controls.Count == 0) RebuildButtons(); }
        internal void RebuildButtons()
        {
            buttons.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons) if (b.Visible) buttons.Controls.Add(CreateButton(b));
        }
        /// <summary>A drop-down button draws its arrow (a form's font may have no arrow character).</summary>
        protected virtual Control CreateButton(EditorButton b)
        {
            bool arrow = b.Image == null && (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown);
            var c = new Button { Text = b.Image != null || arrow ? "" : b.Caption != "" ? b.Caption : b.Kind == ButtonPredefines.Ellipsis ? "…" : "", Image = b.Image, Width = b.Width > 0 ? b.Width : 20, Height = Height, Enabled = b.Enabled, Margin = new Padding(0), TabStop = false, Tag = b };
            if (arrow) c.Paint += (s, e) => DrawArrow(e.Graphics, c.ClientRectangle, false);
            c.Click += (s, e) => PerformButtonClick(b);
            return c;
        }
        protected static void DrawArrow(Graphics g, Rectangle r, bool up)
        {
            int x = r.X + r.Width / 2, y = r.Y + r.Height / 2, d = up ? -1 : 1;
            g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2 * d), new Point(x + 4, y - 2 * d), new Point(x, y + 2 * d) });
        }
        public void PerformButtonClick(EditorButton b)
        {
            if (!b.Enabled || !Enabled) return;
            var e = new ButtonPressedEventArgs(b);
            ButtonPressed?.Invoke(this, e); Properties.RaiseButtonPressed(this, e);
            ButtonClick?.Invoke(this, e); Properties.RaiseButtonClick(this, e);
            OnClickButton(new EditorButtonObjectInfoArgs(b));
        }
        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo) { }
    }

    /// <summary>Editor with a drop-down: the action button opens the popup form made by CreatePopupForm.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        PopupBaseForm popup;
        public override string EditorTypeName => "PopupBaseEdit";
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public bool IsPopupOpen => popup != null && popup.Visible;
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event ClosedEventHandler Closed;
        protected virtual PopupBaseForm CreatePopupForm() => null;
        protected virtual bool IsActionButton(EditorButtonObjectInfoArgs buttonInfo) => buttonInfo.Button.IsDefaultButton || buttonInfo.Button.Kind == ButtonPredefines.Combo || buttonInfo.Button.Kind == ButtonPredefines.DropDown;
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo) { if (IsActionButton(buttonInfo)) { if (IsPopupOpen) ClosePopup(); else ShowPopup(); } }
        public virtual void ShowPopup()
        {
            var q = new CancelEventArgs(); QueryPopUp?.Invoke(this, q); Properties.RaiseQueryPopUp(this, q); if (q.Cancel) return;
            popup?.Dispose(); popup = CreatePopupForm(); if (popup == null) return;
            popup.Size = popup.CalcFormSize();
            popup.Location = PointToScreen(new Point(0, Height));
            popup.Deactivate += (s, e) => ClosePopup();
            popup.Show(FindForm());
            Popup?.Invoke(this, EventArgs.Empty); Properties.RaisePopup(this);
        }
        public virtual void ClosePopup()
        {
            var p = popup; if (p == null) return; popup = null;
            p.OnClosing(); p.Hide(); p.Dispose();
            // Always reports PopupCloseMode.Normal, even after Escape or a loss of focus;
            // DevExpress reports Cancel when the popup is closed with Escape.
            var ce = new ClosedEventArgs(PopupCloseMode.Normal); Closed?.Invoke(this, ce); Properties.RaiseClosed(this, ce);
        }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) ShowPopup(); }
    }

    /// <summary>Popup that shows a list; choosing an entry sets the editor's value.</summary>
    public abstract class ListPopupEdit : PopupBaseEdit
    {
        protected abstract IList PopupItems { get; }
        protected abstract void Choose(int index);
        protected virtual int ChosenIndex => -1;
        protected override PopupBaseForm CreatePopupForm()
        {
            var f = new PopupBaseForm(this); var lb = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            foreach (var i in PopupItems) lb.Items.Add(i);
            lb.SelectedIndex = Math.Min(ChosenIndex, lb.Items.Count - 1);
            lb.Click += (s, e) => { if (lb.SelectedIndex >= 0) Choose(lb.SelectedIndex); ClosePopup(); };
            lb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && lb.SelectedIndex >= 0) { Choose(lb.SelectedIndex); ClosePopup(); } else if (e.KeyCode == Keys.Escape) ClosePopup(); };
            f.Controls.Add(lb); f.PreferredSize2 = new Size(Math.Max(Width, 80), Math.Min(Math.Max(PopupItems.Count, 1), Properties.DropDownRows) * lb.ItemHeight + 6);
            return f;
        }
    }

    public class ComboBoxEdit : ListPopupEdit
    {
        public override string EditorTypeName => "ComboBoxEdit";
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override IList PopupItems => Properties.Items;
        protected override int ChosenIndex => SelectedIndex;
        protected override void Choose(int index) => SelectedIndex = index;
        public int SelectedIndex { get { return Properties.Items.IndexOf(EditValue); } set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; } }
        public object SelectedItem { get { return SelectedIndex >= 0 ? EditValue : null; } set { EditValue = value; } }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        /// <summary>
        /// Raised on every EditValue change, even when typed text leaves the index at -1; in
        /// DevExpress, SelectedIndexChanged follows changes of the index.
        /// </summary>
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseSelectedIndexChanged(this); SelectedValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override object ParseText(string text) { var i = Properties.Items.Cast<object>().FirstOrDefault(o => Convert.ToString(o) == text); return i ?? (Properties.TextEditStyle == TextEditStyles.Standard ? text : EditValue); }
    }

    /// <summary>
    /// The popup is a plain ListBox of the items, so their images are not drawn, unlike the
    /// DevExpress image combo box.
    /// </summary>
    public class ImageComboBoxEdit : ListPopupEdit
    {
        public override string EditorTypeName => "ImageComboBoxEdit";
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override IList PopupItems => Properties.Items;
        public int SelectedIndex => Properties.Items.FindIndex(i => Equals(i.Value, EditValue));
        protected override void Choose(int index) => EditValue = ((ImageComboBoxItem)Properties.Items[index]).Value;
        protected override string FormatValue(object v) => Properties.Items.OfType<ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, v))?.Description ?? "";
    }

    /// <summary>Drop-down over DataSource rows: shows DisplayMember, EditValue is ValueMember.</summary>
    public class LookUpEdit : ListPopupEdit
    {
        public override string EditorTypeName => "LookUpEdit";
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override IList PopupItems => Properties.Rows.Select(r => Properties.RowText(r)).ToList();
        protected override int ChosenIndex => Properties.Rows.FindIndex(r => Equals(Properties.GetValue(r), EditValue));
        protected override void Choose(int index) => EditValue = Properties.GetValue(Properties.Rows[index]);
        public object GetSelectedDataRow() => Properties.Rows.FirstOrDefault(r => Equals(Properties.GetValue(r), EditValue));
        protected override string FormatValue(object v) { var r = GetSelectedDataRow(); return r == null ? Properties.NullText : Properties.RowText(r); }
        /// <summary>
        /// Typing never changes the value here, and the popup is a one-column list of row texts,
        /// whereas a DevExpress LookUpEdit searches as text is typed and shows a grid with columns.
        /// </summary>
        protected override object ParseText(string text) => EditValue;
    }

    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "DateEdit";
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }
        protected override string FormatValue(object v) => v is DateTime d ? d.ToString(string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "d" : Properties.DisplayFormat.FormatString) : "";
        protected override object ParseText(string text) => string.IsNullOrWhiteSpace(text) ? null : DateTime.TryParse(text, out var d) ? d : EditValue;
        protected override PopupBaseForm CreatePopupForm()
        {
            var f = new PopupBaseForm(this); var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d && d > cal.MinDate && d < cal.MaxDate) cal.SetDate(d);
            if (Properties.MinValue > cal.MinDate) cal.MinDate = Properties.MinValue;
            if (Properties.MaxValue > DateTime.MinValue && Properties.MaxValue < cal.MaxDate) cal.MaxDate = Properties.MaxValue;
            cal.DateSelected += (s, e) => { DateTime = e.Start.Date + (EditValue is DateTime o ? o.TimeOfDay : TimeSpan.Zero); ClosePopup(); };
            f.Controls.Add(cal); f.PreferredSize2 = cal.Size; return f;
        }
    }

    /// <summary>Spin editors: the up/down pair (their Combo or default button, in one button's width) or keys step the value by Increment.</summary>
    public abstract class BaseSpinEdit : ButtonEdit
    {
        protected abstract void Spin(bool up);
        protected override Control CreateButton(EditorButton b)
        {
            if (b.Kind != ButtonPredefines.Combo && !b.IsDefaultButton) return base.CreateButton(b);
            var pair = new Panel { Width = b.Width > 0 ? b.Width : 20, Height = Height, Margin = new Padding(0), Enabled = b.Enabled, Tag = b };
            foreach (bool up in new[] { false, true })
            {
                var half = new Button { Dock = up ? DockStyle.Top : DockStyle.Fill, Height = Height / 2, TabStop = false };
                half.Paint += (s, e) => DrawArrow(e.Graphics, half.ClientRectangle, up);
                half.Click += (s, e) => Spin(up);
                pair.Controls.Add(half);
            }
            return pair;
        }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Up) Spin(true); else if (e.KeyCode == Keys.Down) Spin(false); }
    }

    public class SpinEdit : BaseSpinEdit
    {
        public SpinEdit() { EditValue = 0m; }
        public override string EditorTypeName => "SpinEdit";
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public decimal Value { get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = Properties.Clamp(value); } }
        protected override void Spin(bool up) { if (!Properties.ReadOnly) Value += up ? Properties.Increment : -Properties.Increment; }
        protected override object ParseText(string text) => decimal.TryParse(text, out var d) ? Properties.Clamp(d) : EditValue;
        protected override string FormatValue(object v) => v == null ? "" : Properties.IsFloatValue ? Properties.DisplayFormat.GetDisplayText(v) : Convert.ToDecimal(v).ToString("0");
    }

    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit() { EditValue = DateTime.Today; }
        public override string EditorTypeName => "TimeEdit";
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        public DateTime Time { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }
        string Fmt => string.IsNullOrEmpty(Properties.Mask.EditMask) ? "HH:mm:ss" : Properties.Mask.EditMask;
        /// <summary>
        /// Each spin steps the time by one minute wherever the caret is, whereas DevExpress steps
        /// the part of the time under the caret.
        /// </summary>
        protected override void Spin(bool up) { if (!Properties.ReadOnly) Time = Time.AddMinutes(up ? 1 : -1); }
        protected override string FormatValue(object v) => v is DateTime d ? d.ToString(Fmt) : "";
        protected override object ParseText(string text) => DateTime.TryParseExact(text, Fmt, null, System.Globalization.DateTimeStyles.None, out var t) ? Time.Date + t.TimeOfDay : EditValue;
    }

    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill };
        bool sized; // a width given by anyone else (owner, layout); until then the editor is as wide as its caption
        public CheckEdit() { Controls.Add(box); EditValue = false; box.CheckedChanged += (s, e) => { EditValue = box.Checked; }; box.Click += (s, e) => OnClick(e); box.KeyDown += (s, e) => OnKeyDown(e); Height = 19; }
        public override string EditorTypeName => "CheckEdit";
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public bool Checked { get { return EditValue is bool b && b; } set { EditValue = value; } }
        public CheckState CheckState { get { return box.CheckState; } set { box.CheckState = value; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        protected override void OnEditValueChanged() { box.Checked = Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); CheckStateChanged?.Invoke(this, EventArgs.Empty); }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged(); box.Text = Properties.Caption; box.Font = Font; box.Enabled = !Properties.ReadOnly;
            if (!sized) base.SetBoundsCore(Left, Top, box.PreferredSize.Width, Height, BoundsSpecified.None);
        }
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        { sized |= width != Width; base.SetBoundsCore(x, y, width, height, specified); }
    }

    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        public RadioGroup() { Controls.Add(panel); Properties.Items.CollectionChanged += (s, e) => Rebuild(); }
        public override string EditorTypeName => "RadioGroup";
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        public int SelectedIndex { get { return Properties.Items.FindIndex(i => Equals(i.Value, EditValue)); } set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; } }
        public event EventHandler SelectedIndexChanged;
        void Rebuild()
        {
            panel.Controls.Clear();
            foreach (var it in Properties.Items) { var i = it; var rb = new RadioButton { Text = i.Description, AutoSize = true, Checked = Equals(i.Value, EditValue), Enabled = i.Enabled }; rb.CheckedChanged += (s, e) => { if (rb.Checked) EditValue = i.Value; }; panel.Controls.Add(rb); }
        }
        protected override void OnEditValueChanged() { int n = SelectedIndex; for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == n; SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl() { LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        BorderStyles border;
        public new BorderStyles BorderStyle { get { return border; } set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public bool HotTrackItems { get; set; }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
        public Size CalcBestSize()
        {
            int w = 0; using (var g = CreateGraphics()) for (int i = 0; i < Items.Count; i++) w = Math.Max(w, (int)g.MeasureString(GetItemText(Items[i]), Font).Width);
            return new Size(w + 8 + SystemInformation.VerticalScrollBarWidth, Items.Count * ItemHeight + 4);
        }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (HotTrackItems && HotTrackSelectMode != HotTrackSelectMode.SelectItemOnClick) { int i = IndexFromPoint(e.Location); if (i >= 0 && i != SelectedIndex) SelectedIndex = i; } }
    }

    public class TokenEditToken { public TokenEditToken(object value, string description) { Value = value; Description = description; } public object Value { get; } public string Description { get; } public override string ToString() => Description; }

    /// <summary>Token editor: the text is split at the separators into tokens; SelectedItems are the tokens chosen.</summary>
    public class TokenEdit : TextEdit
    {
        public override string EditorTypeName => "TokenEdit";
        public new RepositoryItemTokenEdit Properties => (RepositoryItemTokenEdit)base.Properties;
        public List<TokenEditToken> SelectedItems { get; } = new List<TokenEditToken>();
        /// <summary>
        /// Tokens are made only here, by splitting the text at the separators (a comma when none
        /// are set), whereas DevExpress turns text into token boxes as it is typed.
        /// </summary>
        public override bool DoValidate()
        {
            SelectedItems.Clear();
            var seps = Properties.Separators.Count > 0 ? Properties.Separators.ToArray() : new[] { "," };
            foreach (var part in (MaskBox.Text ?? "").Split(seps, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p != ""))
                SelectedItems.Add(Properties.Tokens.FirstOrDefault(t => string.Equals(t.Description, part, StringComparison.OrdinalIgnoreCase)) ?? new TokenEditToken(part, part));
            return base.DoValidate();
        }
    }

    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>Editor whose popup shows the PopupContainerControl set in Properties.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "PopupContainerEdit";
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
        protected override PopupBaseForm CreatePopupForm() => Properties.PopupControl == null ? null : new PopupContainerForm(this);
        protected override bool IsActionButton(EditorButtonObjectInfoArgs buttonInfo) => Properties.Buttons.IndexOf(buttonInfo.Button) == Properties.ActionButtonIndex;
        protected override string FormatValue(object v) => v == null ? Properties.NullText : Convert.ToString(v);
        protected override object ParseText(string text) => EditValue;
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Borderless top-level form shown under an editor.</summary>
    public class PopupBaseForm : Form
    {
        public PopupBaseForm(PopupBaseEdit ownerEdit) { OwnerEdit = ownerEdit; FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; Text = ""; KeyPreview = true; }
        public PopupBaseEdit OwnerEdit { get; }
        internal Size PreferredSize2 { get; set; }
        protected virtual Size CalcFormSizeCore() => PreferredSize2.IsEmpty ? new Size(Math.Max(OwnerEdit.Width, 150), 150) : PreferredSize2;
        internal Size CalcFormSize() { SetupButtons(); return SizeFromClientSize(CalcFormSizeCore()); }
        protected virtual void SetupButtons() { }
        protected internal virtual void OnClosing() { }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Escape) OwnerEdit.ClosePopup(); }
    }
    public class PopupContainerForm : PopupBaseForm
    {
        readonly PopupContainerControl content; readonly Control oldParent;
        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
        {
            content = ownerEdit.Properties.PopupControl; oldParent = content.Parent;
            content.OwnerEdit = ownerEdit; content.Dock = DockStyle.Fill; PreferredSize2 = content.Size; Controls.Add(content); content.Visible = true;
        }
        protected internal override void OnClosing() { Controls.Remove(content); content.Visible = false; content.Dock = DockStyle.None; if (oldParent != null) oldParent.Controls.Add(content); }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs { public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { public BaseEditViewInfo(RepositoryItem item) { Item = item; } public RepositoryItem Item { get; } }
    public class ButtonEditViewInfo : BaseEditViewInfo { public ButtonEditViewInfo(RepositoryItem item) : base(item) { } }
    public class PopupContainerEditViewInfo : ButtonEditViewInfo { public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { } }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>An editor name with its control and repository item types.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image = null)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image; }
        public string Name { get; } public Type EditorType { get; } public Type PropertiesType { get; } public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; } public bool DesignTimeVisible { get; } public Image Image { get; }
        public RepositoryItem CreateRepositoryItem() => (RepositoryItem)Activator.CreateInstance(PropertiesType);
    }
    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.LastOrDefault(i => i.Name == name);
        public new void Add(EditorClassInfo i) { RemoveAll(x => x.Name == i.Name); base.Add(i); }
    }
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
        EditorRegistrationInfo()
        {
            void R(string n, Type e, Type p) => Editors.Add(new EditorClassInfo(n, e, p, typeof(ViewInfo.BaseEditViewInfo), new BaseEditPainter(), true));
            // HyperLinkEdit is registered as a plain TextEdit and MemoExEdit as a MemoEdit, so
            // this stub has no clickable link and no popup memo, unlike the DevExpress editors of
            // those names.
            R("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit)); R("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
            R("MemoExEdit", typeof(MemoEdit), typeof(RepositoryItemMemoExEdit)); R("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
            R("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase)); R("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox));
            R("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox)); R("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
            R("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit)); R("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit));
            R("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit)); R("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
            R("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup)); R("TokenEdit", typeof(TokenEdit), typeof(RepositoryItemTokenEdit));
            R("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit)); R("HyperLinkEdit", typeof(TextEdit), typeof(RepositoryItemHyperLinkEdit));
        }
        public RepositoryItem CreateRepositoryItem(string name) => Editors[name]?.CreateRepositoryItem();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2 }
    public class GetErrorIconEventArgs : EventArgs { public GetErrorIconEventArgs(ErrorType t) { ErrorType = t; } public ErrorType ErrorType { get; } public Image ErrorIcon { get; set; } }
    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);
    /// <summary>Error icons per control; the static GetErrorIcon event lets the application choose the icon.</summary>
    public class DXErrorProvider : Component
    {
        /// <summary>
        /// This event is all the stub has: there is no SetError and no icon display, and nothing in
        /// the class raises it, whereas DevExpress's DXErrorProvider shows error icons beside
        /// controls.
        /// </summary>
        public static event GetErrorIconEventHandler GetErrorIcon;
    }
}
