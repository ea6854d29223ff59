using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja BelongsToProductAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class BelongsToProductAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut przechowuje identyfikatory produktów, dla których dany element jest przeprowadzany.
        ///     Nazwa pochodzi ze w momencie implementacji przechowywane dane miały stanowić tylko produkt, 
        ///     w przyszłości atrybut dopuszcza wykorzystanie na komponentach.
        /// </summary>
        /* ****************************************************************************************************/
        public BelongsToProductAttribute(params ProductCodeId[] productCodeIds)
        {
            // The array is kept as passed, not copied; an empty list is allowed and means no
            // products.
            ProductsCodeIds = productCodeIds;
        }

        public ProductCodeId[] ProductsCodeIds { get; private set; }
    }
}
