/*
 * Lets the process load a missing assembly from the folder that holds this code. The static
 * constructor subscribes two handlers to the current AppDomain, and the empty Init call is what
 * makes the runtime run that constructor. When a reference can't be resolved, the resolve handler
 * takes the simple name from the requested display name and loads "<name>.dll" from the folder of
 * the executing assembly, if that file exists. The load handler and the resolve handler also write
 * diagnostics, but only when _testOutputType is not None.
 */
using System;
using System.IO;
using System.Reflection;

namespace zarzadzanieUslugamiBase
{
    internal static class AssemblyResolver
    {
        #region Private Fields

        /// <summary>
        /// These are bit flags that can be combined; All is (1 &lt;&lt; 2) - 1 = 3, which equals
        /// File | Console.
        /// </summary>
        [Flags]
        private enum TestOutputType
        {
            None = 0,
            File = 1 << 0,
            Console = 1 << 1,
            All = (1 << 2) - 1
        }
        /// <summary>
        /// With None, both event handlers skip building and writing any diagnostic message.
        /// </summary>
        private static TestOutputType _testOutputType = TestOutputType.None;

        private static readonly string _testOutputName = "PELSANIA.WAPRO.DMS.Library.Helpers.AssemblyResolver";

        #endregion Private Fields

        #region Static Constructors

        /// <summary>
        /// Runs once per AppDomain, before the class is first used, so each handler is subscribed a
        /// single time however often Init is called.
        /// </summary>
        static AssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve
                += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            AppDomain.CurrentDomain.AssemblyLoad
                += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
        }

        #endregion Static Constructors

        #region Internal Methods

        /// <summary>
        /// Has no body; calling it makes the runtime run the static constructor, so it must be
        /// called before the first reference that may need resolving.
        /// </summary>
        public static void Init() { }

        #endregion Internal Methods

        #region Private Methods

        private static string GetAssemblyFileNameWithoutExtension(string assemblyFullName)
        {
            string result = null;
            if (!string.IsNullOrEmpty(assemblyFullName))
            {
                int commaPosition = assemblyFullName.IndexOf(',');
                result = (commaPosition > -1)
                    ? (commaPosition > 0)
                        ? assemblyFullName.Substring(0, commaPosition)
                        : ""
                    : assemblyFullName;
            }
            return result;
        }

        /// <summary>
        /// Each flag is checked on its own, so All writes to both targets; the file is opened in
        /// append mode and closed again for every message.
        /// </summary>
        private static void AppendTestMessage(string testMessage)
        {
            if ((_testOutputType & TestOutputType.Console) == TestOutputType.Console)
            {
                Console.WriteLine(testMessage);
            }
            if ((_testOutputType & TestOutputType.File) == TestOutputType.File)
            {
                using (var textWriter = new StreamWriter($"C:\\{_testOutputName}.txt", true))
                {
                    textWriter.WriteLine(testMessage);
                }
            }
        }

        #endregion Private Methods

        #region Event Handlers

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                Assembly assemblyOwner = Assembly.GetExecutingAssembly();
                // Uses the folder of the assembly holding this code, not the application base
                // folder.
                string assemblyOwnerDirectoryPath = Path.GetDirectoryName(assemblyOwner.Location);
                string assemblyToResolveFilePath = null;
                string assemblyToResolveFileNameWithoutExtension = GetAssemblyFileNameWithoutExtension(args.Name);

                if (!string.IsNullOrEmpty(assemblyToResolveFileNameWithoutExtension))
                {
                    string assemblyFileName = assemblyToResolveFileNameWithoutExtension + ".dll";
                    assemblyToResolveFilePath = Path.Combine(assemblyOwnerDirectoryPath, assemblyFileName);
                }
                // Returning null tells the runtime that this handler did not supply the assembly.
                Assembly result = (!string.IsNullOrEmpty(assemblyToResolveFilePath) && File.Exists(assemblyToResolveFilePath))
                    ? Assembly.LoadFrom(assemblyToResolveFilePath)
                    : null;

                if (_testOutputType != TestOutputType.None)
                {
                    // The referenced-assembly check only feeds the diagnostic message and does not
                    // change the result.
                    AssemblyName[] assemblyOwnerReferences = assemblyOwner.GetReferencedAssemblies();
                    bool isReferencedAssembly = false;
                    foreach (var assemblyReference in assemblyOwnerReferences)
                    {
                        if (assemblyToResolveFileNameWithoutExtension == GetAssemblyFileNameWithoutExtension(assemblyReference.FullName))
                        {
                            isReferencedAssembly = true;
                            break;
                        }
                    }
                    AppendTestMessage($"DEBUGGING.*_DllExported - {_testOutputName} - CurrentDomain_AssemblyResolve - args.Name: \"{args.Name}\" - assemblyToResolveFilePath: \"{assemblyToResolveFilePath}\" - isReferencedAssembly: \"{isReferencedAssembly}\" - found: \"{result != null}\"");
                }
                return result;
            }
            catch (Exception exception)
            {
                if (_testOutputType != TestOutputType.None)
                {
                    AppendTestMessage($"DEBUGGING.*_DllExported - {_testOutputName} - CurrentDomain_AssemblyResolve - args.Name: \"{args.Name}\" - Exception: {exception}");
                }
                // An exception such as a failed LoadFrom is logged if diagnostics are on and
                // turned into null, so it does not propagate out of the event handler.
                return null;
            }
        }

        private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            if (_testOutputType != TestOutputType.None)
            {
                AppendTestMessage($"DEBUGGING.*_DllExported - {_testOutputName} - CurrentDomain_AssemblyLoad - args.LoadedAssembly.FullName: \"{args.LoadedAssembly.FullName}\"");
            }
        }

        #endregion Event Handlers
    }
}
