/*
 * Exposes a static entry point that a native host calls to show a modal document buffer window
 * owned by the host's window handle. The API static constructor runs before that call and hooks
 * assembly resolution, so dependent DLLs load from the folder holding this assembly. It also hooks
 * the unhandled-exception events, which show message boxes. NativeHandle wraps the raw handle as
 * the dialog's owner. AssemblyResolver is a separate resolver that also probes this assembly's
 * folder; its handlers attach once when Init is first called.
 */
using PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.Base;
using PELSANIA.RALSAVEL.Fakturka.Core;
using PELSANIA.RALSAVEL.Fakturka.Core.ApplicationParameters;
using PELSANIA.RALSAVEL.Fakturka.UI.Buffer;
using PELSANIA.RALSAVEL.Fakturka.UI.Buffer.Forms;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Fakturka.ExportedAPI
{
    public static class API
    {
        static API()
        {
            // This is computed once, so the resolver closure searches this assembly's folder
            // rather than the host's working directory.
            string PathOfMine = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AppDomain.CurrentDomain.AssemblyResolve += (object sender, ResolveEventArgs args) =>
            {
                try
                {
                    // Satellite resource requests return null, leaving them to the runtime's own
                    // fallback instead of looking for a DLL named after them.
                    if (args.Name.Contains(".resources"))
                        return null;
                    // An assembly already loaded under the same full name, ignoring case, is
                    // returned so a second copy is not loaded from disk.
                    var alreadyLoaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName.Equals(args.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (alreadyLoaded != null)
                        return alreadyLoaded;
                    else
                        return Assembly.LoadFrom(Path.Combine(PathOfMine, args.Name.Split(',').First() + ".dll"));
                }
                catch (Exception e)
                {
                    // Any failure, including a missing file, is reported to the runtime as
                    // unresolved.
                    return null;
                }
            };
            // UnhandledException covers non-UI threads and ThreadException covers Windows Forms UI
            // threads; the "U" and "T" prefixes show which one fired.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ThreadException += Application_ThreadException;
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show("T " + e.Exception.Message);
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show("U " + (e.ExceptionObject as Exception).Message);
        }

        /// <summary>
        /// The host reads a one-byte boolean result: true once the window has closed, false after
        /// an error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public static bool DocumentBuffer(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPStr)] string parameterXml)
        {
            bool result = false;
            try
            {
                var par = ApplicationParameters.Deserialize(parameterXml);

                // The database is opened before the form is built, because the form receives this
                // connection.
                Singleton<Data>.Instance.MainDB.Open();
                using (DocumentBufferForm form = new DocumentBufferForm(Singleton<Data>.Instance.MainDB))
                {
                    ((XtraForm)form).ShowDialog(new NativeHandle(handle));
                    // The form is unregistered from the database after the dialog closes and
                    // before the using block disposes it.
                    Singleton<Data>.Instance.MainDB.UnRegister((PELSANIA.RALSAVEL.Administrator.IRalsavelXPDatabaseConnectable)form);
                }
                // This is reached only if nothing above threw, so the host sees false after any
                // error.
                result = true;
            }
            catch (Exception e)
            {
                // When there is no inner exception, the ?. yields null and that line is left
                // blank.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message + Environment.NewLine + e.InnerException?.Message + Environment.NewLine + e.StackTrace);
            }
            return result;
        }
    }

    public class NativeHandle : IWin32Window
    {
        public IntPtr Handle { get; private set; }

        public NativeHandle(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// This overload takes a handle passed as a 32-bit integer and widens it to IntPtr.
        /// </summary>
        public NativeHandle(int handle)
        {
            this.Handle = new IntPtr(handle);
        }

    }

    static class AssemblyResolver
    {
        static AssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
        }
        public static void Init()
        {
            // Это для того, чтоб статический конструктор присвоил ему обработчики событий
        }

        /// <summary>
        /// "Foo, Version=1.0" gives "Foo", a name starting with a comma gives "", "Foo" stays
        /// "Foo", and null or empty gives null.
        /// </summary>
        private static string GetAssemblyFileNameWithoutExtension(string assemblyFullName)
        {
            string assemblyFileNameWithoutExt = null;
            if (!string.IsNullOrEmpty(assemblyFullName))
            {
                int commaIdx = assemblyFullName.IndexOf(",");

                if (commaIdx > -1)
                {
                    assemblyFileNameWithoutExt = commaIdx > 0 ? assemblyFullName.Substring(0, commaIdx) : "";
                }
                else
                {
                    assemblyFileNameWithoutExt = assemblyFullName;
                }
            }
            return assemblyFileNameWithoutExt;
        }



        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                // Получим путь до (под)директории плагина:
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                string pluginDir = Path.GetDirectoryName(myAssembly.Location);

                string resDllFullPath = null;
                // Сформируем полный путь до неразрешённой сборки:
                string resDll = GetAssemblyFileNameWithoutExtension(args.Name);
                // No path is built for an empty name, and the later check returns null unless the
                // DLL file exists.
                if (!string.IsNullOrEmpty(resDll))
                {
                    string asmFileName = resDll + ".dll";
                    resDllFullPath = Path.Combine(pluginDir, asmFileName);
                }
                // Загрузим сборку:
                var result = !string.IsNullOrEmpty(resDllFullPath) && File.Exists(resDllFullPath) ? Assembly.LoadFrom(resDllFullPath) : null;
                return result;
            }
            catch (Exception)
            {
                // Ошибка при попытке разрешения сборки, не найдена либо другие проблемы

                return null;
            }
        }
        static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
        }
    }
}
