/*
 * Bounds-checked array reads that report success through a bool instead of throwing when the index
 * is past the end or the array is null.
 */
using System;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    public static class ArrayExtensions
    {
        public static bool TryIndex<T>(this T[] array, int index, out T result)
        {
            // Negative indexes are mirrored, so -2 reads element 2.
            index = Math.Abs(index);
            result = default;

            var returnValue = false;
            if (array != null && index < array.Length)
            {
                result = (T)array.GetValue(index);
                returnValue = true;
            }

            return returnValue;
        }

        public static bool TryGetValue(this string[] array, int index, out string value)
            => array.TryIndex(index, out value) && !string.IsNullOrEmpty(value);
    }
}
