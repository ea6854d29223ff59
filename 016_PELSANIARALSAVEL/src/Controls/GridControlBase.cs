/*
 * Grid control that registers two custom view types, makes the custom grid view its default, and
 * caches skin colours. Each time the look and feel changes, it reads the focused-row and hyperlink
 * colours from the default skin's SVG palette and exposes them through properties.
 */
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using PELSANIA.RALSAVEL.Controls.Grid.Views.BandedGridView;
using PELSANIA.RALSAVEL.Controls.Grid.Views.GridView;

namespace PELSANIA.RALSAVEL.Controls
{
    public class GridControlBase : GridControl
    {
        public Skin RalsavelSkin { get; private set; }
        private string RalsavelDefaultSkinPalette => "DefaultSkinPalette";
        public SvgColor FocusedGridRowColor { get; private set; }
        public SvgColor HyperLinkTextColor { get; private set; }

        protected override BaseView CreateDefaultView()
        {
            // Creates the view by the name its registration reports. This works only because
            // RegisterAvailableViewsCore has added that registration.
            return CreateView(new GridViewRegistrationBase().ViewName);
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new GridViewRegistrationBase());
            collection.Add(new BandedGridViewInfoRegistratorBase());
        }

        protected override void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            base.OnLookAndFeelChanged(sender, e);
            // The skin is read from UserLookAndFeel.Default, not from this control's own
            // LookAndFeel. The three properties stay null until the first look-and-feel change.
            // FirstOrDefault leaves a colour null when the palette has no entry with that name.
            RalsavelSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            FocusedGridRowColor = RalsavelSkin.SvgPalettes[RalsavelDefaultSkinPalette].Colors.FirstOrDefault(c => c.Name == "Active_selected_grid_UX");
            HyperLinkTextColor = RalsavelSkin.SvgPalettes[RalsavelDefaultSkinPalette].Colors.FirstOrDefault(c => c.Name == "Blue");
        }
    }
}
