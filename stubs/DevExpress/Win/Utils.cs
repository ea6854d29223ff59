// Stand-in for DevExpress (Utils, LookAndFeel, Skins, UserSkins, Data): written from the project's callers, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress utility, look-and-feel, skin and data types with plain WinForms parts:
    /// appearances are pushed onto Control properties, image collections are kept in an ImageList,
    /// and popup menus are shown as a ContextMenuStrip. Each UserLookAndFeel reports the static
    /// Default's skin name until it is given a name of its own. Skins come from the static
    /// SkinManager, which builds each container's Skin once, on the first GetSkin for that name.
    /// CommonSkins.GetSkin builds a new Skin when the name is not registered, so callers always get
    /// a non-null skin.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours, font and text options; a value counts only when its Options.UseX flag is set.</summary>
    public class AppearanceObject
    {
        static Font defaultFont;
        public static Font DefaultFont { get { return defaultFont ?? Control.DefaultFont; } set { defaultFont = value; } }
        Font font; Color foreColor, backColor, borderColor;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get { return font ?? DefaultFont; } set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; } }
        public Image Image { get; set; }
        public void Reset() { font = null; foreColor = backColor = borderColor = Color.Empty; }
        public void Assign(AppearanceObject a)
        {
            font = a.font; foreColor = a.foreColor; backColor = a.backColor; borderColor = a.borderColor;
            Options.UseFont = a.Options.UseFont; Options.UseForeColor = a.Options.UseForeColor; Options.UseBackColor = a.Options.UseBackColor;
            Options.UseTextOptions = a.Options.UseTextOptions; TextOptions.HAlignment = a.TextOptions.HAlignment; TextOptions.WordWrap = a.TextOptions.WordWrap;
        }
        /// <summary>Puts the used values onto a WinForms control.</summary>
        public void ApplyTo(Control c)
        {
            if (c == null) return;
            if (Options.UseFont && font != null) c.Font = font;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseBackColor && !backColor.IsEmpty) c.BackColor = backColor;
        }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }
        public string GetDisplayText(object v)
        {
            if (v == null || v is DBNull) return "";
            // FormatType is never read in this stub, so a non-empty FormatString is applied even
            // with FormatType.None, unlike DevExpress, where None means no formatting is done.
            if (!string.IsNullOrEmpty(FormatString) && v is IFormattable f)
                return FormatString.Contains("{") ? string.Format(Format, FormatString, v) : f.ToString(FormatString, Format);
            return Convert.ToString(v);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new Images(list); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public Images Images { get; }
        readonly ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        public Size ImageSize { get { return list.ImageSize; } set { list.ImageSize = value; } }
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageList ImageList => list;
        public void AddImage(Image image) { Images.Add(image); }
        public void BeginInit() { }
        public void EndInit() { }
        public void AddImage(Image image, string name) { Images.Add(name, image); }
    }
    /// <summary>The images of an ImageCollection: found by the object added (IndexOf) or by name, and kept in its ImageList.</summary>
    public class Images : IEnumerable<Image>
    {
        readonly ImageList list; readonly List<Image> items = new List<Image>(); readonly List<string> keys = new List<string>();
        internal Images(ImageList list) { this.list = list; }
        public int Count => items.Count;
        public Image this[int index] => items[index];
        public Image this[string name] { get { int i = keys.IndexOf(name); return i < 0 ? null : items[i]; } }
        public int IndexOf(Image image) => items.IndexOf(image);
        public void Add(Image image) => Add(null, image);
        public void Add(string name, Image image) { items.Add(image); keys.Add(name); if (name == null) list.Images.Add(image); else list.Images.Add(name, image); }
        public IEnumerator<Image> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
    /// <summary>Designer image stream holder (images come blank in the stand-in).</summary>
    [Serializable] public class ImageCollectionStreamer { }

    public class ImageOptions { public Image Image { get; set; } public DevExpress.XtraEditors.ImageLocation Location { get; set; } public ImageList ImageList { get; set; } public int ImageIndex { get; set; } = -1; }

    public abstract class BaseToolTipItem { public string Text { get; set; } }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        public override string ToString() => string.Join(Environment.NewLine, Items.Select(i => i.Text).Where(t => !string.IsNullOrEmpty(t)));
    }
    public class ToolTipController : Component
    {
        public ToolTipController() { }
        public ToolTipController(IContainer c) { c?.Add(this); }
    }
    public class KeyShortcut
    {
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption, EventHandler click = null) { Caption = caption; if (click != null) Click += click; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }
        public event EventHandler Click;
        public void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }
    public class DXSubMenuItem : DXMenuItem { public List<DXMenuItem> Items { get; } = new List<DXMenuItem>(); }
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the items as a WinForms context menu.</summary>
        public void ShowPopup(Control control, Point p)
        {
            var m = new ContextMenuStrip();
            // Only the top-level items become menu entries; the Items of a nested DXSubMenuItem
            // are not shown as a submenu in this stub, unlike the DevExpress popup menu, which
            // opens submenus.
            foreach (var i in Items)
            {
                if (i.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator());
                var it = i; m.Items.Add(new ToolStripMenuItem(i.Caption, i.Image, (s, e) => it.OnClick()) { Enabled = i.Enabled, Tag = i.Tag });
            }
            if (m.Items.Count > 0) m.Show(control, p);
        }
    }
}

namespace DevExpress.Utils.Svg { public class SvgColor { public SvgColor(string name, Color value) { Name = name; Value = value; } public string Name { get; } public Color Value { get; } } }
namespace DevExpress.Utils.Serializing { [AttributeUsage(AttributeTargets.Property)] public class XtraSerializablePropertyAttribute : Attribute { public XtraSerializablePropertyAttribute() { } public XtraSerializablePropertyAttribute(int order) { } } }
namespace DevExpress.Utils.DPI
{
    public class ScaleHelper
    {
        public ScaleHelper(float factor = 1f) { Factor = factor; }
        public float Factor { get; }
        public int ScaleHorizontal(int v) => (int)Math.Round(v * Factor);
        public int ScaleVertical(int v) => (int)Math.Round(v * Factor);
    }
}
namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Ring, Line, Bar }
    public enum LineAnimationElementType { Default, Circle, Rectangle, Triangle }
}
namespace DevExpress.Data.Utils { internal static class Ns { } }

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    /// <summary>Skin name and style settings; a control's own settings win when UseDefaultLookAndFeel is false.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null) { skinName = "DevExpress Style" };
        public UserLookAndFeel(object owner) { Owner = owner; }
        public object Owner { get; }
        string skinName;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public string SkinName
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; }
            set { if (skinName == value) return; skinName = value; if (this != Default) UseDefaultLookAndFeel = false; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }
        public void SetSkinStyle(string name) { SkinName = name; Style = LookAndFeelStyle.Skin; }
        public event EventHandler StyleChanged;
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; }
        public bool Loaded { get; private set; }
        public Skin Skin { get; private set; }
        public void Load() { if (!Loaded) { Skin = new Skin(SkinName); Loaded = true; } }
    }
    public class SvgPalette { public List<DevExpress.Utils.Svg.SvgColor> Colors { get; } = new List<DevExpress.Utils.Svg.SvgColor>(); }
    public class Skin
    {
        public Skin(string name)
        {
            Name = name;
            var p = Palette("DefaultSkinPalette");
            p.Colors.Add(new DevExpress.Utils.Svg.SvgColor("Active_selected_grid_UX", SystemColors.Highlight));
            p.Colors.Add(new DevExpress.Utils.Svg.SvgColor("Blue", Color.FromArgb(0, 102, 204)));
        }
        public string Name { get; }
        /// <summary>Palettes by name; the default palette holds the stand-in's key colours.</summary>
        public Dictionary<string, SvgPalette> SvgPalettes { get; } = new Dictionary<string, SvgPalette>();
        internal SvgPalette Palette(string key) { if (!SvgPalettes.TryGetValue(key, out var p)) SvgPalettes[key] = p = new SvgPalette(); return p; }
    }
    public class SkinCollection : CollectionBase
    {
        public SkinContainer this[string name] => InnerList.Cast<SkinContainer>().FirstOrDefault(c => string.Equals(c.SkinName, name, StringComparison.OrdinalIgnoreCase));
        public SkinContainer this[int index] => (SkinContainer)InnerList[index];
        public void Add(SkinContainer c) { if (this[c.SkinName] == null) InnerList.Add(c); }
        public void Remove(SkinContainer c) { InnerList.Remove(c); }
    }
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public SkinCollection Skins { get; } = new SkinCollection();
        public static bool AllowFormSkins { get; private set; }
        public static bool AllowMdiFormSkins { get; private set; }
        /// <summary>
        /// This stub only records the flag and paints no skinned form title bars, unlike
        /// DevExpress, where enabling form skins changes how forms are drawn.
        /// </summary>
        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
        public static void EnableMdiFormSkins() { AllowMdiFormSkins = true; }
        public static void DisableMdiFormSkins() { AllowMdiFormSkins = false; }
        SkinManager() { Skins.Add(new SkinContainer("DevExpress Style")); }
        /// <summary>Registers the skins a skin assembly declares (types with a static string[] SkinNames).</summary>
        public void RegisterAssembly(System.Reflection.Assembly asm)
        {
            foreach (var t in asm.GetTypes())
                if (t.GetField("SkinNames", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)?.GetValue(null) is string[] names)
                    foreach (var n in names) Skins.Add(new SkinContainer(n));
        }
        public Skin GetSkin(string name) { var c = Skins[name]; if (c == null) return null; c.Load(); return c.Skin; }
    }
    public static class CommonSkins
    {
        public static Skin GetSkin(object lookAndFeelProvider)
        {
            var lf = lookAndFeelProvider as DevExpress.LookAndFeel.UserLookAndFeel ?? DevExpress.LookAndFeel.UserLookAndFeel.Default;
            return SkinManager.Default.GetSkin(lf.SkinName) ?? new Skin(lf.SkinName);
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static readonly string[] SkinNames = { "Caramel", "Coffee", "Money Twins", "Lilian", "Summer 2008", "Valentine" };
        public static void Register() { foreach (var n in SkinNames) DevExpress.Skins.SkinManager.Default.Skins.Add(new DevExpress.Skins.SkinContainer(n)); }
    }
    /// <summary>Marker of the company's skin assembly: the names SkinManager registers from it.</summary>
    public class RALSAVELSkin { public static readonly string[] SkinNames = { "RALSAVEL-Skin", "RALSAVEL-Skin-v2", "WAPRO-Skin-v2" }; }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
