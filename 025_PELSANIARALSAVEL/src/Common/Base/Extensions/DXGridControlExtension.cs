/*
 * Turns a grid column into an image combo box keyed by enum values, with one item per enum member
 * that has an ImageNameExAttribute carrying an image. The overloads form a chain. The column-only
 * overload passes showCaption true. The showCaption overload passes showEnumDescription true to
 * the builder. The width overloads call through and then replace the fixed width.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.Common.Base.Attributes;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class DXGridControlExtension
    {
        /// <param name="widht">maksymalna i minimalna szerokość</param>
        public static RepositoryItemImageComboBox SetColumnImage<TEnum>(this GridControl grid, GridColumn column, bool showCaption, bool showEnumDescription, int widht) where TEnum : Enum
        {
            var ri = SetColumnImage<TEnum>(grid, column, showCaption, showEnumDescription);
            // Runs after the builder, so it replaces the default 45; equal min, max and width stop
            // the column from resizing.
            column.Width = column.MaxWidth = column.MinWidth = widht;

            return ri;
        }

        public static RepositoryItemImageComboBox SetColumnImage<TEnum>(this GridControl grid, GridColumn column, bool showCaption, bool showEnumDescription) where TEnum : Enum
        {
            // A new repository item is registered on the grid and bound as the column editor, then
            // given its own image collection that every item below indexes into.
            RepositoryItemImageComboBox ri; column.ColumnEdit = ri = grid.RepositoryItems.Add("ImageComboBoxEdit") as RepositoryItemImageComboBox;
            ri.SmallImages = new ImageCollection();
            var ic = ri.SmallImages as ImageCollection;

            column.OptionsColumn.ShowCaption = showCaption;
            column.OptionsColumn.FixedWidth = true;
            // Default width, applied on every call before any width overload overrides it.
            column.Width = column.MaxWidth = column.MinWidth = 45;

            // wypełnianie składników RepositoryItemImageComboBox
            foreach (TEnum item_enum in typeof(TEnum).GetEnumValues())
            {
                System.Drawing.Image img = null;

                // pobieranie atrybutu ImageNameExAttribute
                if (item_enum.GetAttribute<ImageNameExAttribute>()?.ImageContent != null)
                {
                    img = item_enum.GetAttribute<ImageNameExAttribute>().ImageContent;
                    ic.AddImage(img);

                    // The item stores the enum value itself as its edit value and refers to the
                    // just-added image by its index in the collection; its text is the enum
                    // description only when showEnumDescription is set.
                    ri.Items.Add(new ImageComboBoxItem(showEnumDescription ? item_enum.Description() : "", item_enum, ic.Images.IndexOf(img)));
                }
            }

            return ri;
        }

        /// <summary>Caption shown (016 DocumentBufferControl).</summary>
        public static RepositoryItemImageComboBox SetColumnImage<TEnum>(this GridControl grid, GridColumn column) where TEnum : Enum => grid.SetColumnImage<TEnum>(column, true);

        public static RepositoryItemImageComboBox SetColumnImage<TEnum>(this GridControl grid, GridColumn column, bool showCaption) where TEnum : Enum
        {
            column.OptionsColumn.ShowCaption = showCaption;
            return grid.SetColumnImage<TEnum>(column, showCaption, true);
        }

        /// <param name="width">maksymalna i minimalna szerokość</param>
        public static RepositoryItemImageComboBox SetColumnImage<TEnum>(this GridControl grid, GridColumn column, bool showCaption, int width) where TEnum : Enum
        {
            var ri = SetColumnImage<TEnum>(grid, column, showCaption);
            column.Width = column.MaxWidth = column.MinWidth = width;
            return ri;
        }
    }
}
