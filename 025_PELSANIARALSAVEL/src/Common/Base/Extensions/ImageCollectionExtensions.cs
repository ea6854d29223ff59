using System;
using DevExpress.Utils;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.Common.Base.Attributes;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class ImageCollectionExtensions
    {
        /// <summary>
        /// Dodanie wszystkich zasobów obrazków z listy typu wyliczeniowego <typeparamref name="TEnum"/>.
        /// </summary>
        public static void AddImage<TEnum>(this ImageCollection imageCollection) where TEnum : struct, Enum
        {
            // Members without an image attribute are skipped silently.
            foreach (TEnum en in typeof(TEnum).GetEnumValues())
                AddImage(imageCollection, en);
        }

        /// <summary>
        /// Dodanie zasobu obrazka na podstawie definicji dla elementu.
        /// </summary> 
        public static void AddImage<TEnum>(this ImageCollection imageCollection, TEnum en) where TEnum : struct, Enum
        {
            var attr = en.GetAttribute<ImageNameExAttribute>();

            if (attr == null)
                return;

            // The image is stored under its resource name, so it can be looked up by key later.
            imageCollection.AddImage(attr.ImageContent, attr.ImageName);
        }
    }
}
