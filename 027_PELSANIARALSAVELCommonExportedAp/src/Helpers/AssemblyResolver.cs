/*
 * Registers domain-wide handlers, when the class is first used, that load missing assemblies from
 * the executing assembly's folder, and provides NativeHandle, which wraps a raw window handle as
 * an IWin32Window owner for WinForms dialogs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Common.ExportedApi.Helpers
{
    internal static class AssemblyResolver
    {
        static AssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
        }

        /// <summary>
        /// Calling this empty method runs the static constructor first, which registers the
        /// handlers; later calls register nothing more.
        /// </summary>
        public static void Init()
        {
        }

        private static string GetAssemblyFileNameWithoutExtension(string assemblyFullName)
        {
            var result = default(string);
            if (string.IsNullOrEmpty(assemblyFullName) is false)
            {
                int ixPosition = assemblyFullName.IndexOf(',');
                result = ixPosition > -1 ? ixPosition > 0 ? assemblyFullName.Substring(0, ixPosition) : "" : assemblyFullName;
            }
            return result;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string dirPath = Path.GetDirectoryName(assembly.Location);
                string assemblyPath = null;

                string assemblyName = GetAssemblyFileNameWithoutExtension(args.Name);
                if (string.IsNullOrEmpty(assemblyName) is false)
                {
                    string assemblyFileName = assemblyName + ".dll";
                    assemblyPath = Path.Combine(dirPath, assemblyFileName);
                }
                // Null is returned when no name was extracted or no such .dll exists; load errors
                // are shown in a message box and also yield null.
                return (string.IsNullOrEmpty(assemblyPath) is false && File.Exists(assemblyPath) ? Assembly.LoadFrom(assemblyPath) : null);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
        }
    }

    /// <summary>
    /// Lets a pointer-sized or 32-bit host handle serve as the owner in ShowDialog and
    /// MessageBox.Show.
    /// </summary>
    class NativeHandle : IWin32Window
    {
        public IntPtr Handle { get; private set; }

        public NativeHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public NativeHandle(Int32 handle)
        {
            Handle = new IntPtr(handle);
        }
    }
}
