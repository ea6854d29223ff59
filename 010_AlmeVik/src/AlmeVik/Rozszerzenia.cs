/*
 * Returns the text of an enum value's DescriptionAttribute, or the value's own name when it has
 * none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace AlmeVik
{
    public static class Rozszerzenia
    {
        public static string GetDescription(this Enum enumValue)
        {
            // The field is found by the value's name, so a combination of flags such as "A, B" or
            // an undefined number such as "5" matches no field and falls back to ToString.
            var member = enumValue.GetType().GetField(enumValue.ToString());

            if (member == null)
                return enumValue.ToString();

            var attributes = member.GetCustomAttributes(
                typeof(DescriptionAttribute), inherit: false);

            var attribute = Attribute.GetCustomAttribute(
                        element: member,
                        attributeType: typeof(DescriptionAttribute))
                    as DescriptionAttribute;

            if (attribute != null)
                return attribute.Description;

            return enumValue.ToString();
        }
    }
}
