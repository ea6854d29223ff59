using System;
using System.Reflection;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja AssemblyProductCodeAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class AssemblyProductCodeAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut przechowuje identyfikator produktu ProductCodeId odpowiadający za dany plugin
        /// </summary>
        /* ****************************************************************************************************/
        public AssemblyProductCodeAttribute(ProductCodeId productCode)
        {
            ProductCode = productCode;
        }

        public ProductCodeId ProductCode { get; private set; }
    }

    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja AssemblyCommonVersionAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class AssemblyCommonVersionAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut przechowuje znacznik wspólnej wersji danego elementu.
        ///     Dla produktów to znacznik wersji bazodanowej. Dla komponentów to znacznik wersji produków, 
        ///     z którymi jest powiązany.
        /// </summary>
        /* ****************************************************************************************************/
        public AssemblyCommonVersionAttribute(int commonVersion)
        {
            CommonVersion = commonVersion;
        }

        public int CommonVersion { get; private set; }
    }

    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja AssemblyPreviousVersionAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class AssemblyPreviousVersionAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut zawiera informacje o wspieranej wersji.
        /// </summary>
        /* ****************************************************************************************************/
        public AssemblyPreviousVersionAttribute(string previousVersion)
        {
            PreviousVersion = previousVersion;
        }

        public string PreviousVersion { get; private set; }
    }

    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja AssemblySkinNameAttribute
    /// </summary>
    /* ****************************************************************************************************/
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class AssemblySkinNameAttribute : Attribute
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Atrybut przechowuje nazwę wymaganego skina.
        /// </summary>
        /* ****************************************************************************************************/
        public AssemblySkinNameAttribute(string skinName)
        {
            SkinName = skinName;
        }

        public string SkinName { get; private set; }
    }

    /* ****************************************************************************************************/
    /// <summary>
    ///     Implementacja metod rozszerzających dla Assembly
    /// </summary>
    /* ****************************************************************************************************/
    public static class AssemblyExtensions
    {
        /* ****************************************************************************************************/
        /// <summary>
        ///     Zwraca obiekt atrybutu, dokładnie jego instancję. Jeżeli obiekt nie istnieje zostanie
        ///     rzuczony wyjąteek ArgumentException.
        /// </summary>
        /* ****************************************************************************************************/
        /// <typeparam name="T">
        ///      Typ obiektu atrybutu
        /// </typeparam>
        /// <param name="assembly">
        ///      Assembler, w którym znajduje si atrybut
        /// </param>
        /* ****************************************************************************************************/
        [System.Diagnostics.DebuggerStepThrough]
        public static T GetAttribute<T>(this Assembly assembly, bool exceptionIfNotExists = false) where T : Attribute
        {
            // A null assembly throws NullReferenceException, not ArgumentNullException.
            if (assembly == null)
                throw new NullReferenceException();

            // Inherited attributes are not searched, which matches AttributeUsage Inherited =
            // false on this file's attributes.
            var attributes = assembly.GetCustomAttributes(typeof(T), false);

            // By default a missing attribute returns null; the ArgumentException is thrown only
            // when exceptionIfNotExists is true.
            if ((attributes == null || attributes.Length < 1) && exceptionIfNotExists)
                throw new ArgumentException(@"Assembly attribute " + typeof(T).Name + @" not exist!");

            // Only the first instance is returned if several are present.
            return attributes == null || attributes.Length == 0 ? default(T) : (T)attributes[0];
        }

        /* ****************************************************************************************************/
        /// <summary>
        ///     Zwraca obiekt atrybutu, dokładnie jego instancję. Jeżeli obiekt nie istnieje zostanie
        ///     rzuczony wyjąteek ArgumentException.
        /// </summary>
        /* ****************************************************************************************************/
        /// <typeparam name="T">
        ///      Typ obiektu atrybutu
        /// </typeparam>
        /// <param name="assembly">
        ///      Assembler, w którym znajduje si atrybut
        /// </param>
        /* ****************************************************************************************************/
        [Obsolete("Obsolete method, use instead GetAttribute method!")]
        [System.Diagnostics.DebuggerStepThrough]
        public static T GetAttributeWithFault<T>(this Assembly assembly) where T : Attribute
        {
            // Called without the flag, so a missing attribute comes back as null and is turned
            // into the exception here.
            var attribute = assembly.GetAttribute<T>();

            if (ReferenceEquals(attribute, null))
                throw new ArgumentException(@"Assembly attribute " + typeof (T).Name + @" not exist!");

            return attribute;
        }
    }
}
