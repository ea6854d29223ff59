/*
 * Creates a separate application domain with a generated name, builds an ePocztaFunctions object
 * in it from the file of the executing assembly, and can later unload that domain. While the
 * domain exists, an assembly-resolve handler is attached to the calling domain. The handler first
 * reuses an already loaded assembly with the same full name. It then tries a fixed shared folder
 * for one specific library name, and finally looks next to the executing assembly, taking resource
 * assemblies from its pl subfolder. The constructor creates the domain, so
 * ePocztaFunctionsCreateFunctionClass can be called right away; Unload detaches the handler again.
 */
using PELSANIA.RALSAVEL.DMS.Library.Klasy;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Owns the secondary domain through LocalAppDomain, which is null before creation succeeds and
    /// again after Unload.
    /// </summary>
    internal class DomenaPoczty : MarshalByRefObject
    {
        public AppDomain LocalAppDomain = null;
        
        public DomenaPoczty()
        {
            // A null name makes CreateAppDomain generate one, so each instance gets a distinct
            // domain name.
            CreateAppDomain(null);
        }

        public ePocztaFunctions ePocztaFunctionsCreateFunctionClass(string connectionString)
        {
            // The type is loaded in the new domain from the same file as this code, and the single
            // connection string is passed as the constructor argument list of ePocztaFunctions.
            string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            var value = new object[] {
                connectionString
            };
            ePocztaFunctions result = null;
            try
            {
               // If domain creation failed, LocalAppDomain is still null and this line throws; the
               // catch below rethrows it unchanged.
               result = (ePocztaFunctions)LocalAppDomain.CreateInstanceFrom(assemblyPath, typeof(ePocztaFunctions).FullName, false, BindingFlags.Default, null, value, null, null).Unwrap();
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        public bool CreateAppDomain(string appDomain)
        {
            // The hash of a new Guid's text, formatted as lowercase hex, is appended to the
            // prefix, giving the prefix followed by up to eight hex digits.
            if (string.IsNullOrEmpty(appDomain))
                appDomain = "EPocztaExp" + Guid.NewGuid().ToString().GetHashCode().ToString("x");

            try
            {
                AppDomainSetup domaininfo = new AppDomainSetup();
                domaininfo.ApplicationName = appDomain;
                // The new domain probes for assemblies in the process's current working directory,
                // which can differ from the folder holding this assembly.
                domaininfo.ApplicationBase = System.Environment.CurrentDirectory;
                LocalAppDomain = AppDomain.CreateDomain(appDomain, null, domaininfo);
                // The handler is attached to the calling domain, not to the new one, and only if
                // CreateDomain above did not throw.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            }
            catch (Exception ex)
            {
                // Failures are only reported; the method still returns true, and LocalAppDomain
                // stays null if CreateDomain itself threw.
                Utils.InfoMessage(ex.ToString());
            }
            return true;
        }

        public void Unload()
        {
            if (LocalAppDomain != null)
            {
                AppDomain.Unload(LocalAppDomain);
                LocalAppDomain = null;
            }
            // A new delegate for the same method on the same instance compares equal to the one
            // added, so this detaches it; it runs even when no domain was loaded.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Returning null tells the runtime this handler could not supply the assembly.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string webview2dllDir = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86)
                + "\\" + @"RALSAVEL\RALSAVEL WebView2";
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string path = "";
            string webview2dllPath = "";

            // Reusing the loaded instance avoids loading a second copy of an assembly that is
            // already in this domain.
            var loadedAssemply = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name);
            if (loadedAssemply != null)
            {
                return loadedAssemply;
            }

            var assemblyName = args.Name.Split(',')[0] + ".dll";
            if (assemblyName.Contains("PELSANIA.RALSAVEL.RD.WebView2"))
            {
                webview2dllPath = Path.Combine(webview2dllDir, assemblyName);

                // A missing file falls through to the lookup below, but a file that exists and
                // fails to load returns null without trying the other locations.
                if (File.Exists(webview2dllPath))
                {
                    try
                    {
                        return Assembly.LoadFrom(webview2dllPath);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Cannot load assembly from {webview2dllPath}: {ex.Message}.");
                        return null;
                    }
                }
            }

            var currentAssembly = Assembly.GetExecutingAssembly();
            var dir = Path.GetDirectoryName(currentAssembly.Location);
            string assemblyToLoadPath = null;
            var assemblyFileNameWithoutExtension = GetAssemblyFileNameWithoutExtension(args.Name);
            if (!string.IsNullOrEmpty(assemblyFileNameWithoutExtension))
            {
                var assemblyFileName = assemblyFileNameWithoutExtension + ".dll";
                // Satellite assemblies, whose simple names contain "resources", are looked up in
                // the pl subfolder: "Foo.resources" maps to dir\pl\Foo.resources.dll.
                if (assemblyFileName.Contains("resources"))
                    assemblyToLoadPath = Path.Combine(dir, "pl", assemblyFileName);
                else
                    assemblyToLoadPath = Path.Combine(dir, assemblyFileName);
            }

            return !string.IsNullOrEmpty(assemblyToLoadPath) && File.Exists(assemblyToLoadPath)
                ? Assembly.LoadFrom(assemblyToLoadPath)
                : null;
        }

        /// <summary>
        /// Returns null for null or empty input, an empty string when the name starts with a comma,
        /// the text before the first comma otherwise, and the whole input when there is no comma;
        /// null or empty makes the caller skip the folder lookup.
        /// </summary>
        private string GetAssemblyFileNameWithoutExtension(string assemblyFullName)
        {
            string assemblyFileName = null;

            if (!string.IsNullOrEmpty(assemblyFullName))
            {
                var delimiterIndex = assemblyFullName.IndexOf(',');
               
                assemblyFileName = (delimiterIndex > -1) ?
                    (delimiterIndex > 0) ? assemblyFullName.Substring(0, delimiterIndex) : "" : assemblyFullName;
            }

            return assemblyFileName;
        }

    }
}
