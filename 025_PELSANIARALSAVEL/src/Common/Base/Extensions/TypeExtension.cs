using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Base.Attributes;
using PELSANIA.RALSAVEL.Common.Base.ValueConverters.Base;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class TypeExtension
    {
        /// <summary>
        /// Wyszukanie z typu wyliczeniowego <typeparamref name="TEnum"/> elementu na podstawie właściwości <see cref="DisplayAttribute.Name"/>.
        /// </summary>
        /// <param name="type">Typ wyliczeniowy</param>
        /// <param name="name">Nazwa opisu</param>
        /// <param name="result">Odnaleziony element typu wyliczeniowego (jeżeli się nie uda, to domyślna wartość elementu)</param>
        /// <returns>Zwraca <c>True</c>, jeżeli element został wyszukany; w przeciwnym razie - <c>False</c>.</returns>
        /// <remarks>Zobacz <see cref="StringToEnumValueConverter{TEnum}.ConvertFromStorageType"/>.</remarks>
        public static bool TryGetValueFromName<TEnum>(this Type type, string name, out TEnum result) where TEnum : struct, Enum
        {
            // With no match, result stays default(TEnum) and false is returned.
            result = default;
            var returnValue = false;

            // The match is exact and case-sensitive, and the first member found wins when names
            // repeat. The type argument is not read; TEnum alone decides the search.
            foreach (TEnum a in typeof(TEnum).GetEnumValues())
            {
                var attr = a.GetAttribute<DisplayAttribute>();

                // Members without a DisplayAttribute can never match.
                if (attr is null) { continue; }

                if (attr.Name == name)
                {
                    result = a;
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        public static bool TryGetValueFromEnumDbStringValue<TEnum>(this Type type, string value, out TEnum result) where TEnum : struct, Enum
        {
            result = default;
            var returnValue = false;

            // Same rules as TryGetValueFromName, applied to EnumDbStringValue texts.
            foreach (TEnum a in typeof(TEnum).GetEnumValues())
            {
                var attr = a.GetAttribute<EnumDbStringValue>();

                if (attr is null) { continue; }

                if (attr.Value == value)
                {
                    result = a;
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }
    }
}
