/*
 * Attaches a component GUID, given as a string, to an enum field; EnumExtensions.ComponentCode
 * reads it and returns Guid.Empty for fields that lack it.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja ComponentCodeAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ComponentCodeAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut przechowuje identyfikatory wyliczeniowe, należy do nich identyfikator komponentu.
        /// </summary>
        /* ****************************************************************************************************/
        public ComponentCodeAttribute(string guid)
        {
            // The string is parsed when reflection creates the attribute, so a malformed value
            // throws FormatException at that read, not at compile time.
            Value = new Guid(guid);
        }

        public Guid Value { get; private set; }
    }
}
