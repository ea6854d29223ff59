using System;

namespace PELSANIA.RALSAVEL.Common.Base.Attributes
{
    /// <summary>
    /// Atrybut opisujący wartość elementu typu wyliczeniowego w bazie danych.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class EnumDbStringValue : Attribute
    {
        /// <summary>
        /// The exact text written to the database. Lookups compare it exactly, with one extra
        /// lower-cased try.
        /// </summary>
        public string Value { get; }

        public EnumDbStringValue(string value)
        {
            Value = value;
        }
    }
}
