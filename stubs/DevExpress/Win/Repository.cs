// Stand-in for DevExpress XtraEditors.Controls / .Repository (not the vendor's code): editor settings objects, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, SpinUp, SpinDown, SpinLeft, SpinRight }
    public enum BorderStyles { Default, NoBorder, Flat, HotFlat, UltraFlat, Simple, Office2003, Style3D }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum PaintStyles { Default, Light }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The appearance and enableImageTransparency arguments are ignored in this stub, unlike
        /// DevExpress, which applies them to the button's Appearance and image settings.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, SuperToolTip superTip, string toolTip, object tag, object appearance, bool enableImageTransparency)
        { Kind = kind; Caption = caption ?? ""; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation; Image = image; Shortcut = shortcut; SuperTip = superTip; ToolTip = toolTip; Tag = tag; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, superTip, toolTip, tag, (object)appearance, enableImageTransparency) { }
        public EditorButton(object tag, ButtonPredefines kind) : this(kind) { Tag = tag; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public KeyShortcut Shortcut { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Index { get; internal set; }
    }
    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int i] => (EditorButton)List[i];
        public int Add(EditorButton b) => List.Add(b);
        public void AddRange(EditorButton[] bs) { foreach (var b in bs) Add(b); }
        public int IndexOf(EditorButton b) => List.IndexOf(b);
        public bool Contains(EditorButton b) => List.Contains(b);
        public void Insert(int i, EditorButton b) => List.Insert(i, b);
        public void Remove(EditorButton b) => List.Remove(b);
        public event EventHandler CollectionChanged;
        /// <summary>
        /// Index is set only when a button is inserted, so a later Insert or Remove leaves the
        /// other buttons' Index values stale; in DevExpress, Index always gives the button's
        /// current position in the collection.
        /// </summary>
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Index = index; CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) => CollectionChanged?.Invoke(this, EventArgs.Empty);
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ButtonPressedEventArgs : EventArgs { public ButtonPressedEventArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ChangingEventArgs : CancelEventArgs { public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; } public object OldValue { get; } public object NewValue { get; set; } }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ClosedEventArgs : EventArgs { public ClosedEventArgs(PopupCloseMode m) { CloseMode = m; } public PopupCloseMode CloseMode { get; } }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ListItemCollection<T> : CollectionBase, IEnumerable<T>
    {
        public T this[int i] { get { return (T)List[i]; } set { List[i] = value; } }
        public int Add(T item) => List.Add(item);
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        public int IndexOf(T item) => List.IndexOf(item);
        public bool Contains(T item) => List.Contains(item);
        public void Remove(T item) => List.Remove(item);
        public void Insert(int i, T item) => List.Insert(i, item);
        public int FindIndex(Predicate<T> p) { for (int i = 0; i < Count; i++) if (p(this[i])) return i; return -1; }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so CollectionChanged still fires once
        /// for every item added between them, unlike DevExpress, where the collection holds its
        /// change notifications until EndUpdate.
        /// </summary>
        public void BeginUpdate() { } public void EndUpdate() { }
        public event CollectionChangeEventHandler CollectionChanged;
        protected override void OnInsertComplete(int index, object value) => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        protected override void OnRemoveComplete(int index, object value) => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        public new IEnumerator<T> GetEnumerator() => InnerList.Cast<T>().GetEnumerator();
    }
    public class ComboBoxItemCollection : ListItemCollection<object> { public int IndexOf(object o, bool byText) => byText ? FindIndex(i => Convert.ToString(i) == Convert.ToString(o)) : IndexOf(o); }
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex = -1) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(object value, int imageIndex) : this(Convert.ToString(value), value, imageIndex) { }
        public string Description { get; set; } public object Value { get; set; } public int ImageIndex { get; set; }
        public override string ToString() => Description;
    }
    public class ImageComboBoxItemCollection : ListItemCollection<ImageComboBoxItem> { }
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description, bool enabled = true, object tag = null) { Value = value; Description = description; Enabled = enabled; Tag = tag; }
        public object Value { get; set; } public string Description { get; set; } public bool Enabled { get; set; } = true; public object Tag { get; set; }
    }
    public class RadioGroupItemCollection : ListItemCollection<RadioGroupItem> { }
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption = null, int width = 20) { FieldName = fieldName; Caption = caption ?? fieldName; Width = width; }
        /// <summary>
        /// This overload and the two below drop the format type, format string, alignment, sort
        /// order and sort permission, unlike DevExpress, which keeps them on the column.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment) : this(fieldName, caption, width) { Visible = visible; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder) : this(fieldName, caption, width) { Visible = visible; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort) : this(fieldName, caption, width) { Visible = visible; }
        public string FieldName { get; set; } public string Caption { get; set; } public int Width { get; set; } public bool Visible { get; set; } = true;
    }
    public class LookUpColumnInfoCollection : ListItemCollection<LookUpColumnInfo> { public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
}
namespace DevExpress.XtraEditors.Mask { }

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarSelectionMode { Single, Multiple }
    public enum CalendarView { Default, Classic, Vista, TouchUI }

    [AttributeUsage(AttributeTargets.Class)] public class UserRepositoryItemAttribute : Attribute { public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; } public string RegisterMethodName { get; } }

    /// <summary>Settings of an editor; shared by the editor (Properties) and grid columns (ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        BaseEdit owner; int updates;
        public virtual string EditorTypeName => "BaseEdit";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        bool readOnly; BorderStyles border;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed(); } }
        public BorderStyles BorderStyle { get { return border; } set { border = value; Changed(); } }
        public bool AutoHeight { get; set; } = true;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string NullText { get; set; } = "";
        public BaseEdit OwnerEdit => owner;
        internal void SetOwner(BaseEdit e) { owner = e; }
        internal virtual void CreateDefaultButtonIfNone() { }
        public void BeginUpdate() { updates++; }
        public void EndUpdate() { if (--updates <= 0) { updates = 0; Changed(); } }
        public void BeginInit() { updates++; } public void EndInit() => EndUpdate();
        protected void Changed() { if (updates == 0) owner?.OnPropertiesChanged(); }
        /// <summary>
        /// Only the read-only state, border, null text, Appearance and the display format's string
        /// and type are copied, by field and without raising Changed; DevExpress's Assign copies
        /// all of the source item's settings.
        /// </summary>
        public virtual void Assign(RepositoryItem item) { if (item == null) return; readOnly = item.readOnly; border = item.border; NullText = item.NullText; Appearance.Assign(item.Appearance); DisplayFormat.FormatString = item.DisplayFormat.FormatString; DisplayFormat.FormatType = item.DisplayFormat.FormatType; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        internal void InvokeEditValueChanged(EventArgs e) => RaiseEditValueChanged(e);
        protected virtual void RaiseEditValueChanged(EventArgs e) => EditValueChanged?.Invoke(owner, e);
        internal void RaiseEditValueChanging(ChangingEventArgs e) => EditValueChanging?.Invoke(owner, e);
        /// <summary>An in-place editor made from this item raises the item's EditValueChanged with itself as sender.</summary>
        internal void RaiseEditValueChangedBy(BaseEdit editor, EventArgs e) => EditValueChanged?.Invoke(editor, e);
        public virtual string GetDisplayText(object value) => DisplayFormat.GetDisplayText(value);
        /// <summary>Makes a live editor of this item (in-place editing in grids).</summary>
        public BaseEdit CreateEditor() { var e = (BaseEdit)Activator.CreateInstance(Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName]?.EditorType ?? typeof(TextEdit)); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName => "TextEdit";
        public MaskProperties Mask { get; } = new MaskProperties();
        char passwordChar; bool systemPasswordChar;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Changed(); } }
        public bool UseSystemPasswordChar { get { return systemPasswordChar; } set { systemPasswordChar = value; Changed(); } }
        public int MaxLength { get; set; }
        TextEditStyles style;
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; Changed(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        /// <summary>
        /// Of the text-edit settings, only the edit style, password character, length limit and
        /// edit mask are copied, and the mask type, UseSystemPasswordChar and AllowNullInput are
        /// not, unlike DevExpress's full copy.
        /// </summary>
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemTextEdit t) { style = t.style; PasswordChar = t.PasswordChar; MaxLength = t.MaxLength; Mask.EditMask = t.Mask.EditMask; } }
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public int LinesCount { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
    }
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit { public override string EditorTypeName => "HyperLinkEdit"; public bool SingleClick { get; set; } }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => Changed(); }
        public override string EditorTypeName => "ButtonEdit";
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) => ButtonPressed?.Invoke(sender, e);
        internal override void CreateDefaultButtonIfNone() { if (Buttons.Count == 0) CreateDefaultButton(); }
        public virtual void CreateDefaultButton() { Buttons.Add(new EditorButton(DefaultButtonKind) { IsDefaultButton = true }); }
        protected virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;
        protected virtual bool ForceDisableButtonOnReadOnly => true;
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemButtonEdit b && b != this) { Buttons.Clear(); foreach (EditorButton x in b.Buttons) Buttons.Add(x); } }
    }
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "PopupBaseEdit";
        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;
        public int DropDownRows { get; set; } = 7;
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public ShowDropDown ShowDropDown { get; set; }
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public event EventHandler Popup;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
        internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
        internal void RaiseClosed(object sender, ClosedEventArgs e) => Closed?.Invoke(sender, e);
        public bool ValidateOnEnterKey { get; set; }
    }
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ComboBoxEdit";
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool Sorted { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
    }
    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ImageComboBoxEdit";
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string GetDisplayText(object value) => Items.FirstOrDefault(i => Equals(i.Value, value))?.Description ?? base.GetDisplayText(value);
    }
    /// <summary>Look-up settings: rows from DataSource, shown by DisplayMember, valued by ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "LookUpEdit";
        object dataSource;
        /// <summary>With no columns defined, setting the source makes a column per field of its rows.</summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; if (Columns.Count == 0) PopulateColumns(); } }
        public void PopulateColumns()
        {
            var l = dataSource == null ? null : ListBindingHelper.GetList(dataSource);
            var props = l is ITypedList t ? t.GetItemProperties(null) : (l as IEnumerable)?.Cast<object>().FirstOrDefault() is object first ? TypeDescriptor.GetProperties(first) : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor p in props) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        internal List<object> Rows => DataSource == null ? new List<object>() : ListBindingHelper.GetList(DataSource) is IEnumerable e ? e.Cast<object>().ToList() : new List<object>();
        internal object GetMember(object row, string member) => row == null ? null : string.IsNullOrEmpty(member) ? row : TypeDescriptor.GetProperties(row).Find(member, true)?.GetValue(row);
        internal object GetValue(object row) => GetMember(row, ValueMember);
        internal string RowText(object row) => Convert.ToString(GetMember(row, DisplayMember));
        public object GetDataSourceRowByKeyValue(object key) => Rows.FirstOrDefault(r => Equals(GetValue(r), key));
        public override string GetDisplayText(object value) { var r = GetDataSourceRowByKeyValue(value); return r == null ? NullText : RowText(r); }
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemLookUpEdit l && l != this) { DisplayMember = l.DisplayMember; ValueMember = l.ValueMember; Columns.Clear(); Columns.AddRange(l.Columns); ShowHeader = l.ShowHeader; DropDownRows = l.DropDownRows; dataSource = l.dataSource; } }
    }
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "DateEdit";
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public CalendarView CalendarView { get; set; }
        public DefaultBoolean ShowToday { get; set; }
        public CalendarSelectionMode SelectionMode { get; set; }
    }
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "SpinEdit";
        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        internal decimal Clamp(decimal v) => MaxValue > MinValue ? Math.Min(MaxValue, Math.Max(MinValue, v)) : v;
    }
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "TimeEdit";
        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName => "CheckEdit";
        string caption = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public HorzAlignment GlyphAlignment { get; set; }
    }
    public class RepositoryItemRadioGroup : RepositoryItem { public override string EditorTypeName => "RadioGroup"; public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection(); public int Columns { get; set; } }
    public class TokenEditTokenCollection : List<TokenEditToken> { public void AddToken(object value, string description) => Add(new TokenEditToken(value, description)); public void AddToken(object value) => AddToken(value, Convert.ToString(value)); }
    public class RepositoryItemTokenEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "TokenEdit";
        public List<string> Separators { get; } = new List<string>();
        public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
    }
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "MemoExEdit";
        public bool ShowIcon { get; set; } = true;
        public ScrollBars ScrollBars { get; set; }
        public bool WordWrap { get; set; } = true;
    }
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";
        public virtual PopupContainerControl PopupControl { get; set; }
        public virtual int ActionButtonIndex { get; set; }
        public new PopupContainerEdit OwnerEdit => base.OwnerEdit as PopupContainerEdit;
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemPopupContainerEdit p) { PopupControl = p.PopupControl; ActionButtonIndex = p.ActionButtonIndex; } }
    }

    /// <summary>Repository items of a grid; Add(name) makes one through the editor registry.</summary>
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int i] => (RepositoryItem)List[i];
        public int Add(RepositoryItem item) => List.Add(item);
        public RepositoryItem Add(string editorName) { var r = Registrator.EditorRegistrationInfo.Default.CreateRepositoryItem(editorName); if (r != null) Add(r); return r; }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public bool Contains(RepositoryItem item) => List.Contains(item);
        public void Remove(RepositoryItem item) => List.Remove(item);
    }
    public class PersistentRepository : Component { public RepositoryItemCollection Items { get; } = new RepositoryItemCollection(); }
}
namespace DevExpress.XtraEditors { public enum TokenEditMode { Default, Manual, TokenList } }
