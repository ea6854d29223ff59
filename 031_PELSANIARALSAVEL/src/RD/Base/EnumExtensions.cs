using System;
using System.Linq;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja metod rozszerzających dla wyliczeń
    /// </summary>
    /* ****************************************************************************************************/
    public static class EnumExtensions
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja zwracająca dodatkowe infmacje na temat wartości wyliczeniowej. 
        ///     Informacje zapisywane w atrybucie identyfikatora unikalnego.
        /// </summary>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static String UniqueID(this Enum value)
        {
            // Returns an empty string, not null, when the value has no UniqueIDAttribute.
            var attribute = value.GetAttribute<UniqueIDAttribute>();

            return attribute != null ? attribute.UniqueID : "";
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja przypisana do wyliczenia ProductCodeId, zwraca kod aktualizacji dla danego produktu
        /// </summary>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static Guid UpgradeCode(this ProductCodeId value)
        {
            var attribute = value.GetAttribute<UpgradeCodeAttribute>();

            // Guid.Empty means the product has no upgrade code; ParseGeneralId relies on that
            // never matching.
            return attribute != null ? attribute.Value : Guid.Empty;
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja przypisana do wyliczenia ComponentCodeId, zwraca kod komponentu dla danego komponentu
        /// </summary>
        /* ****************************************************************************************************/

        [System.Diagnostics.DebuggerStepThrough]
        public static Guid ComponentCode(this ComponentCodeId value)
        {
            var attribute = value.GetAttribute<ComponentCodeAttribute>();

            // Guid.Empty is returned when no ComponentCodeAttribute is set.
            return attribute != null ? attribute.Value : Guid.Empty;
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja przypisana do wyliczenia ProductCodeId, zwraca identyfikatory produktów powiązane 
        ///     z danym produktem
        /// </summary>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static ProductCodeId[] BelongsToProduct(this ProductCodeId value)
        {
            var attribute = value.GetAttribute<BelongsToProductAttribute>();

            // A new empty array is returned rather than null, so callers can enumerate the result
            // directly.
            return attribute != null ? attribute.ProductsCodeIds : new ProductCodeId[] { };
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja przypisana do wyliczenia ComponentCodeId, zwraca identyfikatory produktów powiązane 
        ///     z danym komponentem
        /// </summary>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static ProductCodeId[] BelongsToProduct(this ComponentCodeId value)
        {
            var attribute = value.GetAttribute<BelongsToProductAttribute>();

            // A new empty array is returned rather than null, so callers can enumerate the result
            // directly.
            return attribute != null ? attribute.ProductsCodeIds : new ProductCodeId[] { };
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Funkcja sprawdza wartość wyliczeniową w zbiorze wartości przekazanych parametrem values
        /// </summary>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static bool In(this Enum value, params Enum[] values)
        {
            // Enum.Equals compares type and value, so a member of another enum with the same
            // number does not match.
            return values.Contains(value);
        }
    }
}
