using System;
using System.Linq;
using DevExpress.Utils.Menu;
using PELSANIA.RALSAVEL.Common.FK.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.Model.BUF.Enumerators;
using PELSANIA.RALSAVEL.Common.UI.Helpers.ContextMenu;
using PELSANIA.RALSAVEL.RD.Base;
using TreeListEx = PELSANIA.RALSAVEL.Common.UI.Base.TreeListEx;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.Controls
{
    public partial class DocumentBufferControl
    {
        /// <summary>The menu of the document lines: one "set article type" item per RodzajArtykulu, its Tag the type.</summary>
        protected virtual ContextMenuBuilder CreateContextMenuForDocumentLines(DXPopupMenu dXPopupMenu, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            var builder = ContextMenuBuilder.Initialize(dXPopupMenu);
            foreach (RodzajArtykulu rodzaj in Enum.GetValues(typeof(RodzajArtykulu)))
                builder.AddMenuItem("Ustaw rodzaj artykułu: " + rodzaj.Description(), rodzaj, UstawRodzajArtykulu_Click);
            return builder;
        }

        /// <summary>
        /// One node per posting status (column LP), LP itself left for the caller to add where it wants it;
        /// the images come from the collection the caller filled with AddImage&lt;StatusKsiegowania&gt;().
        /// </summary>
        protected TreeListEx.TreeListItemCollection CreateDefaultTreeStatusKsiegowania(DevExpress.Utils.ImageCollection imageCollection)
        {
            var ret = new TreeListEx.TreeListItemCollection();
            ret.AddItem("LP=?", imageCollection, false, Enum.GetValues(typeof(StatusKsiegowania)).Cast<StatusKsiegowania>().Where(s => s != StatusKsiegowania.LP).ToArray());
            return ret;
        }
    }
}
