using System;
using System.ComponentModel;
using System.Reflection;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    ///     Metody rozszerzające odczytujące atrybuty obiektów i wartości wyliczeniowych
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        ///     Zwraca atrybut typu T przypisany do wartości wyliczeniowej (do jej pola) lub do typu obiektu; null, gdy go nie ma.
        /// </summary>
        public static T GetAttribute<T>(this object value, bool inherit = false) where T : Attribute
        {
            if (value == null)
                return null;

            var type = value.GetType();
            MemberInfo member = value is Enum ? type.GetField(value.ToString()) : (MemberInfo)type;

            return member != null ? (T)Attribute.GetCustomAttribute(member, typeof(T), inherit) : null;
        }

        /// <summary>
        ///     Opis wartości wyliczeniowej z atrybutu Description, a bez niego jej nazwa.
        /// </summary>
        public static string Description(this Enum value)
        {
            return value.GetAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
