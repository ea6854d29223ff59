using System;
using System.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace PELSANIA.RALSAVEL.Common.UI.Helpers.ContextMenu
{
    /// <summary>The grid row a context menu item acts on; it is the item's Tag.</summary>
    public class RowInfo
    {
        public GridView View { get; }
        public int RowHandle { get; }

        public RowInfo(GridView view, int rowHandle)
        {
            View = view;
            RowHandle = rowHandle;
        }
    }

    /// <summary>Fills a grid popup menu item by item: Initialize(menu).AddMenuItem(...)...Create().</summary>
    public class ContextMenuBuilder
    {
        private readonly DXPopupMenu menu;

        private ContextMenuBuilder(DXPopupMenu menu)
        {
            this.menu = menu;
        }

        public static ContextMenuBuilder Initialize(DXPopupMenu menu)
        {
            return new ContextMenuBuilder(menu);
        }

        public ContextMenuBuilder AddMenuItem(string caption, EventHandler click)
        {
            return AddMenuItem(caption, null, click, null);
        }

        public ContextMenuBuilder AddMenuItem(string caption, RowInfo rowInfo, EventHandler click, Image image)
        {
            menu.Items.Add(new DXMenuItem(caption, click) { Tag = rowInfo, Image = image });
            return this;
        }

        /// <summary>An item whose Tag is the value its click handler reads (e.g. the article type to set).</summary>
        public ContextMenuBuilder AddMenuItem(string caption, object tag, EventHandler click)
        {
            menu.Items.Add(new DXMenuItem(caption, click) { Tag = tag });
            return this;
        }

        public DXPopupMenu Create()
        {
            return menu;
        }
    }
}
