/*
 * Resolves assemblies the runtime cannot find, for use as an AppDomain.AssemblyResolve handler: it
 * reuses an assembly already loaded in the current domain, or else loads the DLL with that simple
 * name from this assembly's directory.
 */
using System;
using System.Linq;
using System.Reflection;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /* ****************************************************************************************************/
    /// <summary>
    ///     Klasa AssemblyResolver, statyczna, używana przez AppDomain.AssemblyResolve - patrz metoda ExecutingAssembly().
    /// </summary>
    /* ****************************************************************************************************/
    public static class AssemblyResolver
    {
        /// <summary>
        /// Computed once, when the type is first used, from this assembly's location.
        /// </summary>
        private static readonly string PathOfMine = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public static Assembly ExecutingAssembly(object sender, ResolveEventArgs args)
        {
            try
            {
                if (args.Name.Contains(".resources"))
                    return null;

                var assembly = AppDomain.CurrentDomain.GetAssemblies()
                        .FirstOrDefault(a => a.FullName.Equals(args.Name, StringComparison.InvariantCultureIgnoreCase));

                return assembly ?? Assembly.LoadFrom(System.IO.Path.Combine(PathOfMine, args.Name.Split(',').First() + ".dll"));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
