/*
 * Wraps the native 32-bit library WaproAdmin.dll in a Component. The component logs an application
 * into its database and exposes what the library returns: the license, the login parameters,
 * password operations, data folders and database lists. It also loads and frees the library. Most
 * calls take the per-instance lock, run InitializeWaproAdmin, call a P/Invoke entry point with
 * StringBuilder buffers and parse the text written back, turning native faults into
 * WaproAdminCriticalException and other failures into WaproAdminException. A successful
 * LoginSimple parses the comma-separated result into Parametry, from which License and Password
 * are built, and calls that need a login throw WaproAdminNotLoggedInException until IsLoggedIn is
 * set. Login runs LoginSimple on a background thread and raises its events through the caller's
 * SynchronizationContext. The initialized flag and the live-instance count are static, so the
 * library is freed only while at most one instance is counted.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using PELSANIA.RALSAVEL.RD.Base;
using System.Security;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.IO;
using System.Configuration;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// Each instance counts itself in instancesCount when constructed and leaves the count in
    /// Dispose. Foldery, Licencja, Parametry and Haslo all point back to this instance. Licencja,
    /// Parametry and Haslo are replaced on each successful LoginSimple, so a caller holding an
    /// older reference keeps the object it had.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public class WaproAdmin : Component
    {
        /// <summary>
        /// Holds the P/Invoke bindings and the process-wide state about the library. Every import
        /// that takes text uses CharSet.Ansi with BestFitMapping off, so strings are converted to
        /// the ANSI code page and characters it cannot represent become '?' instead of a
        /// look-alike. StringBuilder arguments act as buffers: the marshaler gives the native side
        /// room for their Capacity, so each caller sizes them before the call.
        /// </summary>
        private sealed class UnSafeNativeMethods
        {
            /// <summary>
            /// Static, so it is shared by every WaproAdmin in the process. It is set after the
            /// first successful Initialize and cleared only by UnInitializeWaproAdmin once the
            /// library is freed. It has no lock of its own, and the per-instance lock serializes
            /// the calls of one instance only.
            /// </summary>
            public static bool WaproAdminIsInitialized = false;

            /// <summary>
            /// Bound to the export Admin2Wapro. InitializeWaproAdmin calls it with IntPtr.Zero
            /// before the library is otherwise used through an instance.
            /// </summary>
            [DllImportAttribute("WaproAdmin.dll", EntryPoint = "Admin2Wapro")]
            public static extern void Initialize(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr parametr);

            /// <summary>
            /// Bound to ShowFullGUI. Administrator() passes the main window handle as owner, an
            /// empty text (the marshaled "\0" ends the string at once) and the product code.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "ShowFullGUI", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void Administrator(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.LPStr)] string text,
                [MarshalAs(UnmanagedType.I4)] int productCode);

            /// <summary>
            /// Bound to LoginApp. Both StringBuilders are [In, Out]: their current text goes in and
            /// the library's text comes back. LoginSimple therefore fills them before the call and
            /// reads them after it, and treats an empty result in either as no login.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "LoginApp", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void Login(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.I4)] int productCode,
                [MarshalAs(UnmanagedType.I4)] int productVersion,
                [MarshalAs(UnmanagedType.I4)] int commonVersion,
                [MarshalAs(UnmanagedType.I4)] int code,
                [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder connectionString,
                [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder loginParameters,
                [MarshalAs(UnmanagedType.SysInt)] IntPtr procedure);

            /// <summary>
            /// Bound to EnCodeNrLicApp. The encoded number is written into the caller's buffer,
            /// whose capacity limits its length.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "EnCodeNrLicApp", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void EncodeLicenseNumber(
                [MarshalAs(UnmanagedType.LPStr)] string plainLicenseNo,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder encodedLicenseNo);

            /// <summary>
            /// Bound to IsCorrectPWD. Password.IsCorrect reads a nonzero return as a matching
            /// password for the given user and a zero as a mismatch.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "IsCorrectPWD", CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int IsPasswordCorrect(
                [MarshalAs(UnmanagedType.LPStr)] string newPlainPassword,
                [MarshalAs(UnmanagedType.LPStr)] string currentEncodedPassword,
                [MarshalAs(UnmanagedType.I4)] int userId,
                [MarshalAs(UnmanagedType.I4)] int anyId);

            /// <summary>
            /// Bound to EncodePWD, which writes the encoded password into the buffer.
            /// Password.Encode reads only the buffer, not the int returned.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "EncodePWD", CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int EncodePassword(
                [MarshalAs(UnmanagedType.LPStr)] string plainPassword,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder encodedPassword,
                [MarshalAs(UnmanagedType.I4)] int userId,
                [MarshalAs(UnmanagedType.I4)] int anyId);

            /// <summary>
            /// Also bound to the export SetUpAppNewPwd, but server, database and login are passed
            /// as StringBuilders. The public SetUpAppNewPwd method forwards its caller's builders
            /// here unchanged.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false, EntryPoint = "SetUpAppNewPwd")]
            public static extern int SetUpAppNewPwd0(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.I4)] int productCode,
                [MarshalAs(UnmanagedType.I4)] int productVersion,
                [MarshalAs(UnmanagedType.I4)] int commonVersion,
                [MarshalAs(UnmanagedType.I4)] int code,
                [MarshalAs(UnmanagedType.I4)] int typeOfRun,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder Server,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder DBase,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder NewLogin,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder Encoded,
                [MarshalAs(UnmanagedType.I4)] int ID1,
                [MarshalAs(UnmanagedType.I4)] int ID2);

            /// <summary>
            /// With no EntryPoint the export is found by the method name, so this binding and
            /// SetUpAppNewPwd0 reach the same native function. ChangeUserPassword uses this
            /// plain-string form.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern int SetUpAppNewPwd(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.I4)] int productCode,
                [MarshalAs(UnmanagedType.I4)] int productVersion,
                [MarshalAs(UnmanagedType.I4)] int commonVersion,
                [MarshalAs(UnmanagedType.I4)] int code,
                [MarshalAs(UnmanagedType.I4)] int typeOfRun,
                [MarshalAs(UnmanagedType.LPStr)] string server,
                [MarshalAs(UnmanagedType.LPStr)] string database,
                [MarshalAs(UnmanagedType.LPStr)] string newLogin,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder encoded,
                [MarshalAs(UnmanagedType.I4)] int id1,
                [MarshalAs(UnmanagedType.I4)] int id2);

            /// <summary>
            /// Bound to SetUpAppNewPwd2, which fills two output buffers. ChangeMobileUserPassword
            /// treats the call as successful when either buffer comes back non-empty.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern int SetUpAppNewPwd2(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.I4)] int productCode,
                [MarshalAs(UnmanagedType.I4)] int productVersion,
                [MarshalAs(UnmanagedType.I4)] int commonVersion,
                [MarshalAs(UnmanagedType.I4)] int code,
                [MarshalAs(UnmanagedType.I4)] int typeOfRun,
                [MarshalAs(UnmanagedType.LPStr)] string server,
                [MarshalAs(UnmanagedType.LPStr)] string database,
                [MarshalAs(UnmanagedType.LPStr)] string newLogin,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder encoded,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder encodedMobile,
                [MarshalAs(UnmanagedType.I4)] int id1,
                [MarshalAs(UnmanagedType.I4)] int id2);

            /// <summary>
            /// Bound to GetDataPath. pathId takes a PathsIds value cast to int, and the path comes
            /// back in the buffer.
            /// </summary>
            [DllImport("WaproAdmin.dll", EntryPoint = "GetDataPath", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetPath(
               [MarshalAs(UnmanagedType.I4)] int pathId,
               [MarshalAs(UnmanagedType.I4)] int productCode,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder path);

            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetInformatorTicket(
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder ticket);

            /// <summary>
            /// Hands the library the server, database and credentials it uses for password
            /// operations. Password.SetContext reads a nonzero return as accepted.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int SetPWDContext(
                [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
                [MarshalAs(UnmanagedType.LPStr)] string server,
                [MarshalAs(UnmanagedType.LPStr)] string database,
                [MarshalAs(UnmanagedType.LPStr)] string userName,
                [MarshalAs(UnmanagedType.LPStr)] string userPassword);

            /// <summary>
            /// IsWaproUserJPK reads a non-empty connectionString buffer as success and returns its
            /// text as the connection string.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void IsWaproUserJPK(
               [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
               [MarshalAs(UnmanagedType.I4)] int productCode,
               [MarshalAs(UnmanagedType.I4)] int productVersion,
               [MarshalAs(UnmanagedType.I4)] int commonVersion,
               [MarshalAs(UnmanagedType.I4)] int code,
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [MarshalAs(UnmanagedType.LPStr)] string database,
               [MarshalAs(UnmanagedType.LPStr)] string userName,
               [MarshalAs(UnmanagedType.LPStr)] string userPassword,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder connectionString);

            /// <summary>
            /// Writes the database list for a server into dataBaseList. ReadWaproDBaseJPK parses it
            /// as CRLF-separated lines, each holding a name, a tab, then comma-separated
            /// code;version pairs.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void ReadWaproDBaseJPK(
               [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
               [MarshalAs(UnmanagedType.I4)] int productCode,
               [MarshalAs(UnmanagedType.I4)] int productVersion,
               [MarshalAs(UnmanagedType.I4)] int commonVersion,
               [MarshalAs(UnmanagedType.I4)] int code,
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder dataBaseList);

            /// <summary>
            /// Writes the license record of licenseProductCode in the given database. It is parsed
            /// with the same Parameters and License code as the login result.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetWaproDBaseLicInfo(
               [MarshalAs(UnmanagedType.SysInt)] IntPtr ownerWindow,
               [MarshalAs(UnmanagedType.I4)] int productCode,
               [MarshalAs(UnmanagedType.I4)] int productVersion,
               [MarshalAs(UnmanagedType.I4)] int commonVersion,
               [MarshalAs(UnmanagedType.I4)] int code,
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [MarshalAs(UnmanagedType.LPStr)] string database,
               [MarshalAs(UnmanagedType.I4)] int licenseProductCode,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder licenseInfo);

            /// <summary>
            /// Needs no owner window and no product versions, and takes a login type instead. The
            /// static GetWaproDBaseLicInfo calls it without running InitializeWaproAdmin.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetWaproDBaseLicInfoServiceApp(
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [MarshalAs(UnmanagedType.LPStr)] string database,
               [MarshalAs(UnmanagedType.I4)] LoginType loginType,
               [MarshalAs(UnmanagedType.I4)] int licenseProductCode,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder licenseInfo);


            /// <summary>
            /// BeforeLoginSilent passes the instance's product code first and the source product
            /// code last. Only Integrated or WAPRO_King is ever passed as the login type.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void BeforeLoginAppSilent(
               [MarshalAs(UnmanagedType.U4)] int productCode,
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [MarshalAs(UnmanagedType.LPStr)] string database,
               [MarshalAs(UnmanagedType.LPStr)] string userName,
               [MarshalAs(UnmanagedType.U4)] LoginType loginType,
               [MarshalAs(UnmanagedType.U4)] int productCode2);

            /// <summary>
            /// Second step of BeforeLoginSilent, called after BeforeLoginAppSilent with the source
            /// database, the source product code and a version text.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void BeforeRunApp2Jpk(
                [MarshalAs(UnmanagedType.LPStr)] string database,
                [MarshalAs(UnmanagedType.U4)] int productCode,
                [MarshalAs(UnmanagedType.LPStr)] string productVersion);

            /// <summary>
            /// Writes a comma-separated list of database names, which ReadWaproJPKDBase splits.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetDBaseJPKList(
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder databases);

            /// <summary>
            /// Writes database names separated by line feeds for the given server, login type and
            /// product code.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetWaproDBaseListServiceApp(
               [MarshalAs(UnmanagedType.LPStr)] string server,
               [MarshalAs(UnmanagedType.U4)] LoginType loginType,
               [MarshalAs(UnmanagedType.U4)] int productCode,
               [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder databases);

            /// <summary>
            /// Writes the library's text for the given nip into rejStr. GetNipRejStr returns that
            /// text as it is.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetNipRejStr(
                [MarshalAs(UnmanagedType.LPStr)] string nip,
                [Out(), MarshalAs(UnmanagedType.LPStr)] StringBuilder rejStr);

            /// <summary>
            /// None of the six StringBuilders carries a direction attribute, and a StringBuilder is
            /// marshaled [In, Out] by default. Each one therefore carries text in and back, and
            /// GetActivityForJPK_BIURO pre-fills them and reads every one after the call.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void GetActivityForJPK_BIURO(
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder dataBaseName,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder licencja,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder date,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder listType,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder profileEnable,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder dataBaseExists);

            /// <summary>
            /// Takes plain strings only and returns nothing. PutActivityForJPK_BIURO formats the
            /// date as yyyy.MM.dd before the call.
            /// </summary>
            [DllImport("WaproAdmin.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
            public static extern void PutActivityForJPK_BIURO(
                [MarshalAs(UnmanagedType.LPStr)] string dataBaseName,
                [MarshalAs(UnmanagedType.LPStr)] string licencja,
                [MarshalAs(UnmanagedType.LPStr)] string date);

            /// <summary>
            /// Called by InitializeWaproAdmin on every use and by the static GetWaproDBaseLicInfo.
            /// A 64-bit process on Windows throws here, a 32-bit one passes, and on another
            /// platform the check never throws. What it throws is ApplicationException, not a
            /// WaproAdmin exception, unless the caller's catch wraps it.
            /// </summary>
            internal static void CheckPlatform()
            {
                // The vendor's module is a 32-bit Windows DLL; elsewhere the stand-in library is built for the machine.
                if (Environment.Is64BitProcess && Environment.OSVersion.Platform == PlatformID.Win32NT)
                    throw new ApplicationException("Aplikacja powinna działać w trybie 32 bitowym!");
            }

            /// <summary>
            /// Finds the native module among the current process's modules by exact, case-sensitive
            /// name. It then passes the module's base address, which on Windows is the module
            /// handle, to FreeLibrary.
            /// </summary>
            [SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods", Justification = "Metoda musi zostać wykonana w każdym przypadku.")]
            [DebuggerStepThrough()]
            internal static bool UnloadLibrary()
            {
                // Stays false when no module named exactly WaproAdmin.dll is loaded or FreeLibrary
                // fails for each match. UnInitializeWaproAdmin then throws.
                bool libraryFree = false;
                // Outside Windows there is no kernel32: Mono keeps the library it loaded, there is nothing to free.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return true;
                // FreeLibrary lowers the module's reference count by one, and the library leaves
                // memory only when that count reaches zero. A true result therefore does not prove
                // the library was unloaded.
                foreach (ProcessModule module in Process.GetCurrentProcess().Modules)
                    if (module.ModuleName == "WaproAdmin.dll")
                        if (SafeNativeMethods.FreeLibrary(module.BaseAddress))
                            libraryFree = true;
                return libraryFree;
            }

            /// <summary>
            /// Marshaled as an integer, so the numbers must match the library's. The wrapper
            /// methods map their bool to Integrated (true) or WAPRO_King (false) and pass no other
            /// member.
            /// </summary>
            public enum LoginType { Integrated = 0, WAPRO_King = 1, WAPRO_Sys = 2, SA_Empty = 3, SA_Password = 4 }

            /// <summary>
            /// Passed to GetPath as int, so each value must match the identifier the library
            /// expects. Folders exposes one property per member.
            /// </summary>
            public enum PathsIds
            {
                FolderAplikacji = 0x0,
                FolderKonfiguracjiInstancji = 0x1,
                FolderKonfiguracjiInstancjiUzytkownika = 0x2,
                FolderKonfiguracjiProduktu = 0x3,
                FolderKonfiguracjiProduktuUzytkownika = 0x4,
                FolderKonfiguracjiProducenta = 0x5,
                FolderKonfiguracjiUzytkownika = 0x6,
                FolderDokumentowUzytkownika = 0x64,
                FolderPulpituUzytkownika = 0x65,
                FolderTymczasowyUzytkownika = 0x66,
                FolderWspolnyProdcenta = 0x67,
            }
        }

        /// <summary>
        /// Bindings to kernel32. UnloadLibrary calls FreeLibrary from here, and only on Windows.
        /// </summary>
        private sealed class SafeNativeMethods
        {
            [DllImport("kernel32.dll", CharSet = CharSet.Ansi, BestFitMapping = false, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            public static extern IntPtr LoadLibrary(
                [MarshalAs(UnmanagedType.LPStr)] string fileName);

            /// <summary>
            /// Takes a module handle and returns false when the call fails. Because SetLastError is
            /// set, the Win32 error code is kept for Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport("kernel32", SetLastError = true)]
            public static extern bool FreeLibrary(IntPtr hModule);
        }

        /// <summary>
        /// Struktura zawierająca informację o produkcie bazodanowym
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class ProductDatabaseItem : Component, IProductDatabaseItem
        {
            /// <summary>
            /// Nazwa serwera bazy danych
            /// </summary>
            [DisplayName("Serwer")]
            public string Server { get; private set; }
            /// <summary>
            /// Nazwa bazy danych
            /// </summary>
            [DisplayName("Nazwa bazy danych")]
            public string Name { get; private set; }
            /// <summary>
            /// Kod produktu
            /// </summary>
            [DisplayName("Nazwa produktu")]
            public ProductCodeId ProductCode { get; private set; }
            /// <summary>
            /// Numer wersji produktu
            /// </summary>
            [DisplayName("Numer wersji")]
            public Version Version { get; private set; }
            /// <summary>
            /// Obsługa informacji o bazie danych
            /// </summary>
            /// <param name="server">Serwer baz danych</param>
            /// <param name="name">Nazwa bazy danych</param>
            /// <param name="productCode">Kod produktu</param>
            /// <param name="version">Wersja produktu</param>
            public ProductDatabaseItem(string server, string name, ProductCodeId productCode, Version version)
            {
                // Stores the values as given, with no checks. ReadWaproJPKDBase and
                // GetWaproDBaseListServiceApp pass new Version(), which is 0.0, because their
                // lists carry no version.
                Server = server;
                Name = name;
                ProductCode = productCode;
                Version = version;
            }

            /// <summary>
            /// Built as server, space, name, " - ", product description, space, version. A null
            /// Server or Name concatenates as empty text, and a null Version is skipped by ?.
            /// </summary>
            public override string ToString() => Server + " " + Name + " - " + ProductCode.Description() + " " + Version?.ToString();
            /// <summary>
            /// Two items match when server and name agree ignoring case and product code and
            /// version are equal. Otherwise it falls back to Component's reference equality, so an
            /// item still equals itself. Example: SRV, db1, one product code and 1.0 equals srv,
            /// DB1, the same code and 1.0.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is ProductDatabaseItem item && Server.Equals(item.Server, StringComparison.InvariantCultureIgnoreCase) &&
                   Name.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase) && ProductCode == item.ProductCode &&
                   Version.Equals(item.Version))
                    return true;
                return base.Equals(obj);
            }
            /// <summary>
            /// Upper-casing server and name before hashing keeps the hash consistent with the
            /// case-insensitive Equals: SRV and srv hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return Server.ToUpperInvariant().GetHashCode() ^ Name.ToUpperInvariant().GetHashCode() ^
                                ProductCode.GetHashCode() ^ Version.GetHashCode();
            }

        }
        /// <summary>
        /// Interfejs ma zapewnić porównywania wszystkich struktur klas typu ProductDatabaseItem bez
        /// uwzględnienia tych przedstawień, które mogą dziedziczyć z innej klasy bazowej
        /// </summary>
        public interface IProductDatabaseItem
        {
            /// <summary>
            /// The interface has no Version, so code working through it sees only server, name and
            /// product code. Its ToString, Equals and GetHashCode only restate object's members.
            /// </summary>
            string Server { get; }
            string Name { get; }
            ProductCodeId ProductCode { get; }

            string ToString();
            bool Equals(object obj);
            int GetHashCode();
        }
        /// <summary>
        /// Holds the login result: the raw comma-separated fields plus the connection string, with
        /// user, server and database picked out by position. The setters are private, so only the
        /// parsing constructor and Clear change an instance.
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class Parameters : Component
        {
            /// <summary>
            /// Gives an empty object with every property null. WaproAdmin uses it until a login
            /// succeeds.
            /// </summary>
            public Parameters()
            {
                Clear();
            }
            /// <summary>
            /// Expects at least nine comma-separated fields: field 0 is the user, 7 the server and
            /// 8 the database. License reads fields 1 to 6 and, when present, 9 to 12. Fields are
            /// positional, so no value may contain a comma. A null rawParameters throws
            /// NullReferenceException from Split.
            /// </summary>
            public Parameters(string rawParameters, string connectionString)
            {
                Raw = rawParameters.Split(new[] { ',' });
                // A text with eight commas gives nine fields and passes; one with seven commas
                // gives eight fields and throws. When LoginSimple or GetWaproDBaseLicInfo is the
                // caller, its catch (Exception) rewraps this as WaproAdminException.
                if (Raw.Length < 9)
                    throw new WaproAdminCriticalException("Liczba parametrów pobrana z modułu WaproAdmin jest nieprawidłowa!");
                UserName = Raw[0];
                Server = Raw[7];
                Database = Raw[8];
                ConnectionString = connectionString;
            }
            /// <summary>
            /// Clears the fields in place rather than replacing the object. Logout and LoginSimple
            /// therefore also empty any Parameters instance a caller still holds from Parametry.
            /// </summary>
            internal void Clear()
            {
                Raw = null;
                ConnectionString = null;
                Server = null;
                Database = null;
                UserName = null;
            }

            /// <summary>
            /// Generuje tekstowy opis obiektu.
            /// </summary>
            /// <param name="prefix">Prefiks dodawany przed wartością każdej właściwości.</param>
            /// <param name="separator">Separator stosowany pomiędzy właściwościami.</param>
            [DebuggerStepThrough()]
            public string ToString(string prefix = "", string separator = ",")
                => prefix + "Serwer: " + Server + separator + prefix + "Baza danych: " + Database + separator + prefix + "Użytkownik: " + UserName;


            /// <summary>
            /// Parametry otrzymane od modułu logowania.
            /// </summary>
            [Category("Login informatin"), Description("Parametry otrzymane od modułu logowania.")]
            public string[] Raw { get; private set; }

            /// <summary>
            /// Łancuch łącznia z bazą danych - uzupełniany przez Login.
            /// </summary>
            [SettingsBindable(true), Category("Login informatin"), Description("Łancuch łącznia z bazą danych - uzupełniany przez Login.")]
            public string ConnectionString { get; private set; }

            /// <summary>
            /// Nazwa serwera bazy danych.
            /// </summary>
            [Category("Login informatin"), Description("Nazwa serwera bazy danych.")]
            public string Server { get; private set; }
            /// <summary>
            /// Nazwa bazy danych.
            /// </summary>
            [Category("Login informatin"), Description("Nazwa bazy danych.")]
            public string Database { get; private set; }

            /// <summary>
            /// Nazwa użytkownika aplikacji.
            /// </summary>
            [Category("Login informatin"), Description("Nazwa użytkownika aplikacji.")]
            public string UserName { get; private set; }
        }

        /// <summary>
        /// Keeps the server, database and credentials the library uses for checking and encoding
        /// passwords, seeded from the login connection string. SetContext changes them in the
        /// library and here together, and RestoreContext goes back to the login's values.
        /// </summary>
        public sealed class Password : Component
        {
            /// <summary>
            /// The owning WaproAdmin. Every member reads its Parametry, IsLoggedIn, main window
            /// handle or initialization.
            /// </summary>
            WaproAdmin parent;
            /// <summary>
            /// Built in the WaproAdmin constructor after Parametry exists, and rebuilt after each
            /// successful LoginSimple, so the properties start as the login's values. Constructing
            /// it makes no native call.
            /// </summary>
            public Password(WaproAdmin parent)
            {
                this.parent = parent;
                // SqlConnectionStringBuilder supplies DataSource, InitialCatalog, UserID and
                // Password from the connection string that LoginApp produced.
                var connectionStringBuilder = new SqlConnectionStringBuilder(parent.Parametry.ConnectionString);
                Server = connectionStringBuilder.DataSource;
                Database = connectionStringBuilder.InitialCatalog;
                UserName = connectionStringBuilder.UserID;
                UserPassword = connectionStringBuilder.Password;
            }

            [Category("Context"), Description("Nazwa serwera bazy danych - Kontekst obsługi haseł.")]
            public string Server { get; private set; }
            [Category("Context"), Description("Nazwa bazy danych - Kontekst obsługi haseł.")]
            public string Database { get; private set; }
            [Category("Context"), Description("Nazwa użytkownika bazy danych - Kontekst obsługi haseł.")]
            public string UserName { get; private set; }
            [Category("Context"), Description("Hasło użytkownika bazy danych - Kontekst obsługi haseł.")]
            public string UserPassword { get; private set; }
            [Category("Context"), Description("Aktualny kontekst jest kontekstem logowania do bazy danych/aplikacji.")]
            public bool IsLoginContext
            {
                get
                {
                    // Re-parses the current login connection string on each read, so the result
                    // follows a new login without this object being rebuilt. Server and database
                    // compare ignoring case, user and password exactly. Example: a context of
                    // srv/db against a login of SRV/DB with the same credentials is true.
                    var connectionStringBuilder = new SqlConnectionStringBuilder(parent.Parametry.ConnectionString);
                    return parent.IsLoggedIn && Server.Equals(connectionStringBuilder.DataSource, StringComparison.InvariantCultureIgnoreCase) &&
                                Database.Equals(connectionStringBuilder.InitialCatalog, StringComparison.InvariantCultureIgnoreCase) &&
                                UserName == connectionStringBuilder.UserID && UserPassword == connectionStringBuilder.Password;
                }
            }

            /// <summary>
            /// Funkcja sprawdza w bibliotece Waproadmin czy podane hasło jest poprawne.
            /// </summary>
            /// <param name="newPlainPassword">Niezakodowane hasło</param>
            /// <param name="currentEncodedPassword">Zakodowane hasło</param>
            /// <param name="userId">Identyfikator użytkownika bazy danych</param>
            /// <returns>Poprawność hasła</returns>
            [DebuggerStepThrough()]
            [SecurityCritical()]
            [HandleProcessCorruptedStateExceptions]
            public bool IsCorrect(string newPlainPassword, string currentEncodedPassword, int userId)
            {
                // False when the library returns 0. A native failure throws instead of returning.
                bool res = false;
                // Called outside the try. A missing or corrupt DLL therefore raises
                // WaproAdminCriticalException, and a 64-bit Windows process raises
                // ApplicationException unchanged. Unlike most callers here, this method takes no
                // lock.
                parent.InitializeWaproAdmin();
                // The last argument is always 0. SEHException and AccessViolationException become
                // WaproAdminCriticalException, and HandleProcessCorruptedStateExceptions on the
                // method is what lets the access violation be caught at all. Any other exception
                // becomes WaproAdminException.
                try { res = UnSafeNativeMethods.IsPasswordCorrect(newPlainPassword, currentEncodedPassword, userId, 0) != 0; }
                catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania biblioteki WaproAdmin.dll wystąpił problem: " + e.Message); }
                return res;
            }

            /// <summary>
            /// Fukcja zakodowuje nowe hasło używając zakodowanego algorytmem hasła bazowego.
            /// </summary>
            /// <param name="password">Niezakodowane hasło</param>
            /// <param name="userID">ID użytkownika</param>
            /// <returns>Zakodowane hasło w formacie Base-64</returns>
            [DebuggerStepThrough()]
            [HandleProcessCorruptedStateExceptions]
            [SecurityCritical()]
            public string Encode(string password, int userID)
            {
                parent.InitializeWaproAdmin();
                // The 128-character capacity is the most the encoded text can hold. The library
                // writes into this buffer, and the text up to its first NUL is returned.
                var plainBaseString = new StringBuilder(128);
                try { UnSafeNativeMethods.EncodePassword(password, plainBaseString, userID, 0); }
                catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania biblioteki WaproAdmin.dll wystąpił problem: " + e.Message); }
                return plainBaseString.ToString();
            }

            /// <summary>
            /// Metoda ustawia zmodyfikowany kontext obsługi haseł w module WaproAdmin
            /// </summary>
            /// <param name="server">Serwer bazy danych wraz z informacją o instancji</param>
            /// <param name="database">Baza danych</param>
            /// <param name="userName">Nazwa użytkownika</param>
            /// <param name="userPassword">Hasło użytkownika w którego kontekście działa komponent</param>
            [DebuggerStepThrough()]
            [SecurityCritical()]
            [HandleProcessCorruptedStateExceptions]
            public bool SetContext(string server, string database, string userName, string userPassword)
            {
                // Outside the try, as in IsCorrect, and also without the lock.
                parent.InitializeWaproAdmin();
                try
                {
                    // The main window becomes the owner window. A nonzero return means the library
                    // accepted the new context.
                    var setup = UnSafeNativeMethods.SetPWDContext(parent.MainFormHandle, server, database, userName, userPassword) != 0;
                    // The properties change only on success, so after a failed call they still
                    // hold the last accepted values.
                    if (setup)
                    {
                        Server = server;
                        Database = database;
                        UserName = userName;
                        UserPassword = userPassword;
                    }
                    return setup;
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania biblioteki WaproAdmin.dll wystąpił problem: " + e.Message); }
            }

            /// <summary>
            /// Splits a connection string into data source, catalog, user and password and passes
            /// them on. A string using integrated security gives an empty user and password.
            /// </summary>
            public bool SetContext(string connectionString)
            {
                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                return SetContext(connectionStringBuilder.DataSource, connectionStringBuilder.InitialCatalog, connectionStringBuilder.UserID, connectionStringBuilder.Password);
            }
            /// <summary>
            /// Puts back the context from the login connection string. When not logged in it
            /// returns false without a native call.
            /// </summary>
            public bool RestoreContext()
            {
                if (parent.IsLoggedIn)
                    return SetContext(parent.Parametry.ConnectionString);
                return false;
            }
        }

        /// <summary>
        /// License data parsed from the fields of a Parameters object. It keeps the variant and
        /// state as the library gives them and derives Variant, IsVariant365, StateText and
        /// Description from them. Variant depends on the owning WaproAdmin's product code, so a
        /// license built without a parent, as in GetWaproDBaseLicInfo, reports its variant
        /// unchanged.
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class License : Component
        {
            /// <summary>
            /// Konstruuje obiekt nie zawierający informacji.
            /// </summary>
            public License() => Clear();
            /// <summary>
            /// Konstruuje obiekt na podstawie parametrów.
            /// </summary>
            /// <param name="prameters">Parametry otrzymanie od modułu logowania.</param>
            public License(Parameters prameters)
            {
                // Convert.ToInt32 throws FormatException on a non-numeric field. Enum casts accept
                // any integer, so a value the enum lacks is kept as a bare number. Example: Raw[1]
                // "102" gives 102 here, and the demo check below turns it into Biznes.
                VariantOriginal = (LicenseVariant)Convert.ToInt32(prameters.Raw[1]);
                Computers = Convert.ToInt32(prameters.Raw[2]);
                Resource = Convert.ToInt32(prameters.Raw[3]);
                StateOriginal = (LicenseState)Convert.ToInt32(prameters.Raw[4]);
                State = StateOriginal;
                // Dates must be exactly yyyy-MM-dd in the invariant culture, or ParseExact throws
                // FormatException. .Date keeps the day only.
                Start = DateTime.ParseExact(prameters.Raw[5], "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                Stop = DateTime.ParseExact(prameters.Raw[6], "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                // Fields 9 to 12 are optional and positional. A nine-field record leaves
                // CompanyName, Number, Version and Type unset, and a later field is read only when
                // every earlier one is present.
                if (prameters.Raw.Length >= 10)
                    CompanyName = prameters.Raw[9];
                if (prameters.Raw.Length >= 11)
                    Number = prameters.Raw[10];
                if (prameters.Raw.Length >= 12)
                    Version = prameters.Raw[11];
                if (prameters.Raw.Length >= 13)
                    Type = (LicenseType)Convert.ToInt32(prameters.Raw[12]);
                // A variant above 100 marks a demo database: 100 is subtracted and IsDemo is set.
                // Example: 104 becomes Biuro with IsDemo true, while 4 stays Biuro with IsDemo
                // false.
                if ((int)VariantOriginal > 100)
                {
                    VariantOriginal = VariantOriginal - 100;
                    IsDemo = true;
                }
            }
            /// <summary>
            /// Konstruuje obiekt na podstawie parametrów.
            /// </summary>
            /// <param name="parent">Obiekt interfejsu /WaproAdmin/.</param>
            public License(WaproAdmin parent) : this(parent.Parametry)
                => this.parent = parent;

            /// <summary>
            /// Set after the chained constructor has parsed, and null for licenses built from
            /// Parameters alone. Only Variant reads it.
            /// </summary>
            private WaproAdmin parent;
            /// <summary>
            /// Resets the license to empty: State and VariantOriginal become Init and the dates
            /// null, so StateText returns empty text and ToString prints n/a for the number.
            /// Because it clears in place, it also empties License objects that callers kept from
            /// Licencja.
            /// </summary>
            [DebuggerStepThrough()]
            public void Clear()
            {
                Number = null;
                VariantOriginal = LicenseVariant.Init;
                IsDemo = false;
                State = LicenseState.Init;
                StateOriginal = LicenseState.Init;
                Start = null;
                Stop = null;
                CompanyName = null;
                Computers = 0;
                Resource = 0;
                Type = null;
                Version = null;
            }

            /// <summary>
            /// Generuje tekstowy opis obiektu.
            /// </summary>
            /// <param name="prefix">Prefiks dodawany przed wartością każdej właściwości.</param>
            /// <param name="separator">Separator stosowany pomiędzy właściwościami.</param>
            [DebuggerStepThrough()]
            public string ToString(string prefix = "", string separator = ",")
                => prefix + "Numer: " + (Number ?? "n/a") + separator + prefix + "Wariant: " + Variant.Description() + separator + prefix + "Stan: " + StateText + separator +
                   prefix + "Firma: " + Description + separator +
                   prefix + "Komputerów: " + Computers.ToString() + separator + prefix + "Zasobów: " + Resource.ToString()
                   + (Type.HasValue ? separator + prefix + "Typ: " + Type.Description() : "") + (Version != null ? separator + prefix + "Wersja: " + Version : "");

            [Category("License"), Description("Numer licencji.")]
            public string Number { get; private set; }
            /// <summary>
            /// Remaps the library's variant by the owner's product code. Without an owner, or for a
            /// product with no case here, the result is VariantOriginal. Example: under K2, Start
            /// reads as Start365; under KB, Biznes reads as Biznes365.
            /// </summary>
            [Category("License"), Description("Wariant licencji.")]
            public LicenseVariant Variant
            {
                get
                {
                    switch (parent?.ProductCode)
                    {
                        // For K2 only Start is remapped; every other variant passes through.
                        case ProductCodeId.K2: //Kaper
                            if (VariantOriginal == LicenseVariant.Start) return LicenseVariant.Start365;
                            return VariantOriginal;
                        // KP falls through to the same rules as KB: Biuro and Biznes become their
                        // 365 forms.
                        case ProductCodeId.KP:
                        case ProductCodeId.KB: //Kaper Business
                            switch (VariantOriginal)
                            {
                                case LicenseVariant.Biuro: return LicenseVariant.Biuro365;
                                case LicenseVariant.Biznes: return LicenseVariant.Biznes365;
                                default: return VariantOriginal;
                            }
                        // MobileAndroid is reported as Biznes, not as a 365 variant, so
                        // IsVariant365 stays false for it.
                        case ProductCodeId.KM: //Kaper Mobile
                            if (VariantOriginal == LicenseVariant.MobileAndroid) return LicenseVariant.Biznes;
                            return VariantOriginal;
                        // For RK only Biuro is remapped; Biznes stays as it is, unlike under KP
                        // and KB.
                        case ProductCodeId.RK: //Ressman
                            switch (VariantOriginal)
                            {
                                case LicenseVariant.Biuro: return LicenseVariant.Biuro365;
                                default: return VariantOriginal;
                            }
                        default:
                            break;
                    }
                    // Reached for a null parent and for product codes with no case above.
                    return VariantOriginal;
                }
            }
            /// <summary>
            /// Decided from Variant rather than VariantOriginal, so the answer depends on the
            /// owner's product code. Example: a VariantOriginal of Biznes counts as 365 under KB
            /// but not without a parent, while Biznes365 counts under any product.
            /// </summary>
            [Category("License"), Description("To jest wariant licencji 365.")]
            public bool IsVariant365
            {
                get
                {
                    switch (Variant)
                    {
                        case LicenseVariant.Start365: case LicenseVariant.Biznes365: case LicenseVariant.Prestiz365:
                        case LicenseVariant.Biuro365: case LicenseVariant.Budzet365:
                        case LicenseVariant.PrestizPlus365: case LicenseVariant.BiuroPlus365:
                            return true;
                        default: return false;
                    }
                }
            }
            [Category("License"), Description("Wariant licencji (zwrócony przez WaproAdmin).")]
            public LicenseVariant VariantOriginal { get; private set; }

            [Category("License"), Description("Czy jest to wersja DEMO.")]
            public bool IsDemo { get; private set; }
            /// <summary>
            /// Publicly settable, while StateOriginal keeps the parsed value. StateText and
            /// ToString follow State.
            /// </summary>
            [Category("License"), Description("Status licencji.")]
            public LicenseState State { get; set; }
            [Category("License"), Description("Status licencji (zwrócony przez WaproAdmin).")]
            public LicenseState StateOriginal { get; private set; }
            [Category("License"), Description("Początek obowiązywania licencji.")]
            public DateTime? Start { get; private set; }
            [Category("License"), Description("Koniec obowiązywania licencji.")]
            public DateTime? Stop { get; private set; }
            [Category("License"), Description("Nazwa firmy.")]
            public string CompanyName { get; private set; }
            [Category("License"), Description("Ilość stanowisk komputerowych.")]
            public int Computers { get; private set; }
            [Category("License"), Description("Ilość zasobów (ilość komputerów, artykułów, pracowników, ...).")]
            public int Resource { get; private set; }
            [Category("License"), Description("Typ licencji")]
            public LicenseType? Type { get; private set; }
            [Category("License"), Description("Wersja której dotyczy licencja")]
            public string Version { get; private set; }
            /// <summary>
            /// Builds the text from State and Stop, using the current culture's short date. Only
            /// Pelna copes with a missing Stop; the other three read Stop.Value. The parsing
            /// constructor always sets Stop, and Clear pairs a null Stop with State Init, which
            /// gives empty text. Setting State to one of those three on a cleared license makes
            /// this throw InvalidOperationException.
            /// </summary>
            [Category("License"), Description("Status licencji tekstowy.")]
            public string StateText
            {
                get
                {
                    switch (State)
                    {
                        case LicenseState.Wstepna: return "Wstępna wygasa dnia " + Stop.Value.ToShortDateString();
                        case LicenseState.Pelna: return "Pełna" + (Stop.HasValue ? " wygasa dnia " + Stop.Value.ToShortDateString() : "");
                        case LicenseState.Ograniczona: return "Ograniczona wygasła dnia " + Stop.Value.ToShortDateString();
                        case LicenseState.Wekendowa: return "Weekendowa wygasa dnia " + Stop.Value.ToShortDateString();
                        default: return "";
                    }
                }
            }
            /// <summary>
            /// Shows the demo notice instead of the company name whenever IsDemo is set, so
            /// CompanyName may be null while this is not.
            /// </summary>
            [Category("License"), Description("Nazwa firmy lub informacja że jest to wersja demo.")]
            public string Description => IsDemo ? "Baza danych jest użytkowana w trybie DEMONSTRACYJNYM" : CompanyName;
        }
        /// <summary>
        /// Each property asks the library for its path on every read, and nothing is cached. Each
        /// read runs InitializeWaproAdmin, so even the first read can throw
        /// WaproAdminCriticalException when the DLL is missing.
        /// </summary>
        public sealed class Folders : Component
        {
            WaproAdmin parent;
            public Folders(WaproAdmin parent) => this.parent = parent;

            /// <summary>
            /// Paths come back through GetPath's 1024-character buffer, together with the owner's
            /// product code.
            /// </summary>
            [Category("Paths"), Description("Folder w którym znajduje się aplkacja np. C:\\Program Files (x86)\\WAPRO\\WAPRO Kaper.")]
            public string Aplikacji => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderAplikacji);
            [Category("Paths"), Description("np. C:\\ProgramData\\WAPRO\\Konfiguracje\\C__Program Files (x86)_WAPRO_Kaper.")]
            public string KonfiguracjiInstancji => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiInstancji);
            [Category("Paths"), Description("np. C:\\Users\\jnowak\\AppData\\Roaming\\WAPRO\\Konfiguracje\\C__Program Files (x86)_WAPRO_Kaper.")]
            public string KonfiguracjiInstancjiUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiInstancjiUzytkownika);

            [Category("Paths"), Description("np. C:\\ProgramData\\WAPRO\\Konfiguracje\\WAPRO Kaper.")]
            public string KonfiguracjiProducenta => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProducenta);
            [Category("Paths"), Description("np. C:\\Users\\jnowak\\AppData\\Roaming\\WAPRO\\Konfiguracje\\WAPRO Kaper.")]
            public string KonfiguracjiProduktu => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProduktu);
            [Category("Paths"), Description("np. C:\\ProgramData\\WAPRO\\Konfiguracje.")]
            public string KonfiguracjiProduktuUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProduktuUzytkownika);
            [Category("Paths"), Description("np. C:\\Users\\jnowak\\AppData\\Roaming\\WAPRO\\Konfiguracje.")]
            public string KonfiguracjiUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiUzytkownika);

            [Category("Paths"), Description("np. C:\\Users\\jnowak\\Desktop.")]
            public string PulpituUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderPulpituUzytkownika);
            [Category("Paths"), Description("np. C:\\Users\\jnowak\\AppData\\Local\\Temp.")]
            public string TymczasowyUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderTymczasowyUzytkownika);
            [Category("Paths"), Description("np. C:\\Program Files (x86)\\Common Files\\WAPRO.")]
            public string WspolnyProdcenta => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderWspolnyProdcenta);
            [Category("Paths"), Description("np. C:\\Users\\jnowak\\Documents.")]
            public string DokumentowUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderDokumentowUzytkownika);
        }
        /// <summary>
        /// The numeric order is the contract: License casts the library's integer straight to this
        /// enum, and each XmlEnum name is the same number as text, with Init serialized as an empty
        /// string. Inserting a member shifts every later value and breaks both. Example: 13 from
        /// the library is Start365 and serializes as "13".
        /// </summary>
        public enum LicenseVariant
        {
            [XmlEnum(""), Description("")]
            Init = 0,
            [XmlEnum("1"), Description("START")]
            Start,
            [XmlEnum("2"), Description("BIZNES")]
            Biznes,
            [XmlEnum("3"), Description("PRESTIŻ")]
            Prestiz,
            [XmlEnum("4"), Description("BIURO")]
            Biuro,
            [XmlEnum("5"), Description("EDUKACYJNY")]
            Edukacyjny,
            [XmlEnum("6"), Description("SEFID")]
            SEFID,
            [XmlEnum("7"), Description("BUDŻET")]
            Budzet,
            [XmlEnum("8"), Description("MOBILE")]
            Mobile,
            [XmlEnum("9"), Description("PRESTIŻ PLUS")]
            PrestizPlus,
            [XmlEnum("10"), Description("MOBILE ANDROID")]
            MobileAndroid,
            [XmlEnum("11"), Description("BIURO PLUS")]
            BiuroPlus,
            /// <summary>
            /// Although its Description contains 365, PPKPro is not in IsVariant365's list, so it
            /// counts as not 365.
            /// </summary>
            [XmlEnum("12"), Description("365 PRO")]
            PPKPro,
            [XmlEnum("13"), Description("365 START")]
            Start365,
            [XmlEnum("14"), Description("365 BIZNES")]
            Biznes365,
            [XmlEnum("15"), Description("365 PRESTIŻ")]
            Prestiz365,
            [XmlEnum("16"), Description("365 PRESTIŻ PLUS")]
            PrestizPlus365,
            [XmlEnum("17"), Description("365 BUDŻET")]
            Budzet365,
            [XmlEnum("18"), Description("365 BIURO")]
            Biuro365,
            [XmlEnum("19"), Description("365 BIURO PLUS")]
            BiuroPlus365,
            [XmlEnum("20"), Description("ODCZYT")]
            Odczyt,
            [XmlEnum("21"), Description("START ODCZYT")]
            StartOdczyt
        }
        /// <summary>
        /// License casts the library's state number to this enum, so Init=0 through Wekendowa=4
        /// must keep their order. StateText gives text for the four non-Init states.
        /// </summary>
        public enum LicenseState { [Description("Inicjalna")] Init = 0, [Description("Wstępna")] Wstepna, [Description("Pełna")] Pelna, [Description("Ograniczona")] Ograniczona, [Description("Weekendowa")] Wekendowa }
        /// <summary>
        /// Set only when the record has a thirteenth field, and License.ToString prints the type
        /// only then.
        /// </summary>
        public enum LicenseType { [Description("Główna")] Glowna = 0, [Description("Kliencka")] Kliencka }

        /// <summary>
        /// Raised after any earlier session has been logged out and before the login thread starts.
        /// It runs directly, or through the context when the caller is on another thread. Setting
        /// Cancel stops the login and resets DuringLogon.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie przed logowaniem do bazy danych/aplikacji (dotyczy Login()).")]
        public event CancelEventHandler BeforeLogin;

        /// <summary>
        /// Raised through the captured context after LoginSimple succeeds, or on the login thread
        /// when there is no context. Cancel skips AfterLogin and leads to a forced logout once
        /// DuringLogon is false.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie w trakcie logowania do bazy danych/aplikacji (dotyczy Login()).")]
        public event CancelEventHandler VerifyLogin;

        /// <summary>
        /// Raised only after a successful LoginSimple that VerifyLogin did not cancel. Calling
        /// LoginSimple directly does not raise it.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie po logowaniu do bazy danych/aplikacji (dotyczy Login()).")]
        public event EventHandler AfterLogin;

        /// <summary>
        /// Raised by Logout once DuringLogout is true. Cancel stops Logout(false) but is ignored
        /// when force is true, as in Dispose and after a cancelled VerifyLogin.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie przed wylogowaniem z bazy danych/aplikacji (dotyczy Logout()).")]
        public event CancelEventHandler BeforeLogout;

        /// <summary>
        /// Raised after Parametry and Licencja have been cleared, while DuringLogout is still true.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie po wylogowaniu z bazy danych/aplikacji (dotyczy Logout()).")]
        public event EventHandler AfterLogout;

        /// <summary>
        /// DuringLogon raises it only on an actual change, and DuringLogout on every assignment.
        /// Setting IsLoggedIn does not raise it.
        /// </summary>
        [Category("Login/Logout"), Description("Zdarzenie gdy status logowania do bazy danych/aplikacji zmienia się (dotyczy metod Login() Logout() oraz IsLoggedIn, DuringLogon, DuringLogout).")]
        public event EventHandler LoggedInStateChanged;

        /// <summary>
        /// The background thread running LoginProcedure, or null when none runs. LoginProcedure
        /// clears it in its finally, and Dispose aborts the thread if the field is still set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Thread loginThread;
        /// <summary>
        /// Per-instance lock that keeps this instance's native calls one at a time. LoginSimple
        /// holds it for the whole LoginApp call, so other locked calls on the instance wait until
        /// that returns. Other instances have their own locks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object singleCallSemaphore = new object();
        /// <summary>
        /// Number of live instances across the process. It goes up in the constructor and down once
        /// per instance in Dispose, with plain ++ and -- and no lock. UnInitializeWaproAdmin frees
        /// the library only while the count is 1 or less.
        /// </summary>
        private static int instancesCount = 0;
        /// <summary>
        /// Backing fields of DuringLogon and DuringLogout. Login and Logout do nothing while either
        /// is true, which keeps a login and a logout from overlapping.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool duringLogon = false, duringLogout = false;
        // Set by the first Dispose, so the instance leaves the count once.
        private bool disposed = false;

        /// <summary>
        /// Server of the last successful LoginSimple, sent back to LoginApp with the process id on
        /// the next login. It is null until a login succeeds.
        /// </summary>
        string lastLoggedServer = null;

        /// <summary>
        /// Kod produktu PrgKod.
        /// </summary>
        [Category("Product information"), Description("Kod produktu PrgKod.")]
        public ProductCodeId ProductCode { get; private set; }

        /// <summary>
        /// Wersja produktu.
        /// </summary>
        [Category("Versions"), Description("Wersja produktu.")]
        public int ProductVersion { get; private set; }

        /// <summary>
        /// Wersja wspólna.
        /// </summary>
        [Category("Versions"), Description("Wersja wspólna.")]
        public int CommonVersion { get; private set; }

        /// <summary>
        /// Wersja wspólna i produktu czyli wersja bazy.
        /// </summary>
        [Category("Versions"), Description("Wersja wspólna i produktu czyli wersja bazy.")]
        public double CommonProductVersion { get { return CommonVersion + ProductVersion / 10000.0; } }

        /// <summary>
        /// Wersja produktu tekstowa.
        /// </summary>
        [Category("Versions"), Description("Wersja produktu tekstowa.")]
        public string ProductVersionText
        {
            // Splits ProductVersion into thousands, then tens and units of the remainder. Example:
            // 10123 gives 10, then 123 splits into 12 and 3, so the text is 10.12.3. 1023 gives
            // 1.02.3, with the tens padded to two digits.
            get
            {
                int numberA = ProductVersion / 1000,
                    numberB = ProductVersion % 1000;
                int numberC = numberB % 10;
                numberB = numberB / 10;
                return string.Format("{0}.{1:D2}.{2}", numberA, numberB, numberC); ;
            }
        }

        /// <summary>
        /// Wersja wydania produktu.
        /// </summary>
        [Category("Versions"), Description("Wersja wydania produktu.")]
        public int ReleaseVersion { get; private set; }

        /// <summary>
        /// Foldery WaproAdmin.
        /// </summary>
        [Category("Login information"), Description("Foldery WaproAdmin.")]
        public Folders Foldery { get; protected set; }

        /// <summary>
        /// Dane o licencji.
        /// </summary>
        [Category("Login information"), Description("Dane o licencji.")]
        public License Licencja { get; protected set; }

        /// <summary>
        /// Parametry ustalone podczas logowania.
        /// </summary>
        [Category("Login information"), Description("Parametry ustalone podczas logowania.")]
        public Parameters Parametry { get; protected set; }

        /// <summary>
        /// Obsługa hasła użytkownika aplikacji.
        /// </summary>
        [Category("Login information"), Description("Obsługa hasła użytkownika aplikacji.")]
        public Password Haslo { get; protected set; }

        /// <summary>
        /// Read anew on each use and passed to the library as the owner window.
        /// Process.MainWindowHandle is IntPtr.Zero when the process has no main window.
        /// </summary>
        IntPtr MainFormHandle
        {
            get
            {
                return Process.GetCurrentProcess().MainWindowHandle;
            }
        }
        /// <summary>
        /// Current process id, which LoginSimple appends to lastLoggedServer in the login
        /// parameters.
        /// </summary>
        [Category("Login information"), Description("Identyfikator procesu.")]
        public int HostProcess { get { return Process.GetCurrentProcess().Id; } }

        /// <summary>
        /// Czy zalogowano do bazy danych/aplikacji poprawnie (dotyczy Login() i LoginSimlple()).
        /// </summary>
        [Category("Login information"), Description("Czy zalogowano do bazy danych/aplikacji poprawnie (dotyczy Login() i LoginSimlple()).")]
        public bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Czy proces / wątek logowania do bazy danych/aplikacji aktualnie trwa (dotyczy Login()).
        /// </summary>
        [Category("Login information"), Description("Czy proces / wątek logowania do bazy danych/aplikacji aktualnie trwa (dotyczy Login()).")]
        public bool DuringLogon
        {
            get { return duringLogon; }
            private set
            {
                // Compares first, so LoggedInStateChanged fires only when the value changes. Login
                // and LoginProcedure set it through the captured context when there is one, so
                // handlers run there.
                if (value != duringLogon)
                {
                    duringLogon = value;
                    if (LoggedInStateChanged != null)
                        LoggedInStateChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Czy proces wylogowania z bazy aktualnie trwa (dotyczy Logout()).
        /// </summary>
        [Category("Login information"), Description("Czy proces wylogowania z bazy aktualnie trwa (dotyczy Logout()).")]
        public bool DuringLogout
        {
            get { return duringLogout; }
            private set
            {
                // Unlike DuringLogon, it assigns and raises without comparing. Every Logout that
                // passes its guard therefore raises the event twice, once for true and once for
                // false.
                duringLogout = value;
                if (LoggedInStateChanged != null)
                    LoggedInStateChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Konstruuje obiekt będący interfejsem do modułu Administrator.
        /// </summary>
        /// <param name="productCode">Kod produktu.</param>
        /// <param name="productVersion">Wersja produktu.</param>
        /// <param name="commonVersion">Wersja wspólna.</param>
        public WaproAdmin(ProductCodeId productCode, int productVersion, int commonVersion)
        {
            // Counted here and uncounted in Dispose. UnInitializeWaproAdmin uses this count to
            // decide whether the library may be freed.
            instancesCount++;
            ProductCode = productCode;
            ProductVersion = productVersion;
            CommonVersion = commonVersion;
            ReleaseVersion = new Version(System.Reflection.Assembly.GetExecutingAssembly().GetAttribute<AssemblyFileVersionAttribute>(true).Version).Revision;
            Foldery = new Folders(this);
            Licencja = new License();
            Parametry = new Parameters();
            // Parametry must exist before Password, whose constructor parses
            // parent.Parametry.ConnectionString. Licencja and Parametry stay empty until a login
            // fills them.
            Haslo = new Password(this);
        }

        /// <summary>
        /// Konstruuje obiekt będący interfejsem do modułu Administrator.
        /// </summary>
        /// <param name="productCode">Kod produktu.</param>
        /// <param name="commonVersion">Wersja wspólna.</param>
        public WaproAdmin(ProductCodeId productCode, int commonVersion) : this(productCode, 0, commonVersion)
        {
            // Replaces the 0 passed on by packing the assembly version as Major*1000 + Minor*10 +
            // Build. Example: 1.2.3 gives 1023, which ProductVersionText turns back into 1.02.3.
            // The round trip holds only while Minor stays below 100 and Build below 10.
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            ProductVersion = (ver.Major * 1000) + (ver.Minor * 10) + ver.Build;
        }

        /// <summary>
        /// Konstruuje obiekt będący interfejsem do modułu Administrator.
        /// </summary>
        public WaproAdmin() : this(System.Reflection.Assembly.GetExecutingAssembly().GetAttribute<AssemblyProductCodeAttribute>(true).ProductCode,
                                   System.Reflection.Assembly.GetExecutingAssembly().GetAttribute<AssemblyCommonVersionAttribute>(true).CommonVersion) { }
        /// <summary>
        /// Destruktor obiektu.
        /// </summary>
        ~WaproAdmin()
        {
            // Dispose(false) skips the child components but still aborts the login thread, forces
            // a logout, uninitializes and uncounts. All of this runs on the finalizer thread, so
            // BeforeLogout and AfterLogout handlers can run there too.
            Dispose(false);
        }


        /// <summary>
        /// Funkcja inicjalizuje bibliotekę WaproAdmin.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public void InitializeWaproAdmin()
        {
            // Checked on every call, not only the first.
            UnSafeNativeMethods.CheckPlatform();
            // Admin2Wapro runs once per process because the flag is static and shared. The flag is
            // set only after Initialize returns, so a failed attempt is tried again on the next
            // call.
            if (!UnSafeNativeMethods.WaproAdminIsInitialized)
            {
                try
                {
                    // A damaged DLL, or one whose bitness differs from the process, surfaces as
                    // BadImageFormatException; an absent one surfaces as DllNotFoundException.
                    // Both become WaproAdminCriticalException, while other exceptions, such as a
                    // missing entry point, pass through unchanged.
                    UnSafeNativeMethods.Initialize(IntPtr.Zero);
                    UnSafeNativeMethods.WaproAdminIsInitialized = true;
                }
                catch (BadImageFormatException e) { throw new WaproAdminCriticalException("Plik biblioteki WaproAdmin.dll jest uszkodzony.\n" + e.Message); }
                catch (DllNotFoundException) { throw new WaproAdminCriticalException("Brak pliku biblioteki WaproAdmin.dll"); }
            }
        }
        /// <summary>
        /// Funkcja deinicjuje bibliotekę WaproAdmin.
        /// </summary>
        /// <returns>O ile inne instancje WaproAdmin.dll nie pracują do instancji jest załadowana (wszystkie zobicera są wyczyszczone).</returns>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public bool UnInitializeWaproAdmin()
        {
            // Holds only this instance's lock, while the flag and count it reads are static.
            lock (singleCallSemaphore)
            {
                if (UnSafeNativeMethods.WaproAdminIsInitialized)
                {
                    // The library is unloaded only when this is the last live instance; Dispose
                    // decrements the count after calling this.
                    if (instancesCount <= 1)
                    {
                        // When no module was freed this throws and the flag stays set, so the next
                        // call tries again. On other systems than Windows, UnloadLibrary reports
                        // success at once.
                        if (!UnSafeNativeMethods.UnloadLibrary())
                            throw new WaproAdminCriticalException("Problem z odładowaniem biblioteki WaproAdmin.dll");
                        UnSafeNativeMethods.WaproAdminIsInitialized = false;
                    }
                }
            }
            // True when the library is now uninitialized, whether it was freed here or never
            // initialized; false while another instance keeps it. Example: with two live instances
            // the count is 2, nothing is freed and false comes back.
            return !UnSafeNativeMethods.WaproAdminIsInitialized;
        }
        /// <summary>
        /// Zwalnia struktury obiektu.
        /// </summary>
        protected new void Dispose()
        {
            // Hides Component.Dispose() with a protected method. Outside callers still reach
            // Component's public Dispose(), which also ends in Dispose(true).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Tears down in this order: stop the login thread, force a logout so no BeforeLogout
        /// handler can cancel it, release the library, uncount the instance, and dispose the child
        /// components only when disposing is true.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Both this class's finalizer and Component's call here, and Dispose may be called
            // again: only the first call counts.
            if (disposed) return;
            disposed = true;
            if (loginThread != null)
            {
                // Thread.Abort raises ThreadAbortException in LoginProcedure. Its catch filter
                // lets that exception pass without reposting it, while its finally still resets
                // DuringLogon and loginThread.
                loginThread.Abort();
                loginThread = null;
            }
            // Forced, so no handler can keep the session open; AfterLogout still fires.
            if (IsLoggedIn)
                Logout(true);
            // The instance is still counted when UnInitializeWaproAdmin runs, which unloads the
            // library only when this is the one instance left.
            UnInitializeWaproAdmin();
            instancesCount--;
            // Only an explicit Dispose touches the child components, because from the finalizer
            // they may already have been finalized.
            if (disposing)
            {
                Foldery.Dispose();
                Licencja.Dispose();
                Parametry.Dispose();
                Haslo.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uruchomienie biblioteki Administrator.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public void Administrator()
        {
            // Holds the instance lock for the whole native call, so other locked methods on this
            // instance wait until the library returns.
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                // "\0" reaches the library as an empty string. The main window handle goes as
                // owner and the product code as an int.
                try { UnSafeNativeMethods.Administrator(MainFormHandle, "\0", (int)ProductCode); }
                catch (SEHException e) { throw new WaproAdminCriticalException("Administrator zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Administrator zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania Administratora wystąpił problem: " + e.Message); }
            }
        }

        /// <summary>
        /// Logowanie do bazy danych/aplikacji w trybie synchronicznym.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public bool LoginSimple()
        {
            // Holds the instance lock across the native login. LoginProcedure relies on this when
            // it runs this method on the login thread.
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    // State is reset before the call, so a failed or throwing login leaves
                    // IsLoggedIn false and Parametry and Licencja empty, with the previous Haslo
                    // still in place.
                    IsLoggedIn = false;
                    Licencja.Clear();
                    Parametry.Clear();
                    StringBuilder sb = new StringBuilder(2048);
                    StringBuilder loginParameters = new StringBuilder(2048);
                    // Starts the connection-string buffer as empty text, because the marshaled
                    // string stops at the NUL. After the call, Length is that of what the library
                    // wrote back.
                    sb.Append("\0");
                    // Gives LoginApp the last server and this process id, such as "SRV\SQL,4321",
                    // or empty text on the first login.
                    loginParameters.Append((lastLoggedServer != null ? lastLoggedServer + "," + HostProcess.ToString() : "") + "\0");
                    // The 1 and IntPtr.Zero are fixed arguments. Each buffer leaves the library
                    // 2048 characters of room.
                    UnSafeNativeMethods.Login(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion, 1, sb, loginParameters, IntPtr.Zero);
                    // Both buffers must come back non-empty for the login to count. A call that
                    // writes nothing to either returns false without an exception.
                    if (sb.Length != 0 && loginParameters.Length != 0)
                    {
                        // Parametry is replaced first because License(this) and Password(this)
                        // read it. A record with fewer than nine fields, or a bad number or date,
                        // throws here; the catch below turns that into WaproAdminException and
                        // IsLoggedIn stays false.
                        Parametry = new Parameters(loginParameters.ToString(), sb.ToString());
                        Licencja = new License(this);
                        Haslo = new Password(this);
                        lastLoggedServer = Parametry.Server;
                        IsLoggedIn = true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message); }
            }
            return IsLoggedIn;
        }

        /// <summary>
        /// Makes two native calls in a row under the instance lock: BeforeLoginAppSilent with the
        /// target server, database and user, then BeforeRunApp2Jpk with the source database,
        /// product and version. The second call runs only if the first did not throw. Every path
        /// that does not throw returns true, and no property or IsLoggedIn changes here.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public bool BeforeLoginSilent(string server, string database, string userName, bool integratedOrWAPROKing, ProductCodeId sourceProductCode, string sourceDatabase, string sourceVersion)
        {
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    UnSafeNativeMethods.BeforeLoginAppSilent((int)ProductCode, server,
                        database, userName,
                        integratedOrWAPROKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.WAPRO_King, (int)sourceProductCode);
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message); }
                try
                {
                    UnSafeNativeMethods.BeforeRunApp2Jpk(sourceDatabase, (int)sourceProductCode, sourceVersion);
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces logowania zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message); }
            }
            return true;
        }

        /// <summary>
        /// Starts an asynchronous login and returns before it finishes. The outcome arrives through
        /// VerifyLogin, AfterLogin, LoggedInStateChanged or, on failure, an exception posted to the
        /// context. A call made while a login or logout is running is ignored without notice.
        /// </summary>
        [DebuggerStepThrough()]
        public void Login(SynchronizationContext context = null)
        {
            if (!DuringLogon && !DuringLogout)
            {
                // With no context given, the caller's current one is used, so a Login started on a
                // UI thread later raises its events there. On a thread without a context it stays
                // null, and LoginProcedure raises the events on the login thread.
                if (context == null) context = SynchronizationContext.Current;
                try
                {
                    // Any open session is closed first, and before DuringLogon is set, because
                    // Logout does nothing while DuringLogon is true.
                    if (IsLoggedIn)
                        if (context != null && context != SynchronizationContext.Current)
                            context.SendEx(_ => Logout(false), null);
                        else
                            Logout(false);
                    // A BeforeLogout handler that cancelled leaves IsLoggedIn true, and the new
                    // login is then dropped silently.
                    if (IsLoggedIn) return;
                    // From here on, each flag change and event goes through the context only when
                    // the caller is on another thread; on the context's own thread it runs
                    // directly.
                    if (context != null && context != SynchronizationContext.Current)
                        context.SendEx(_ => DuringLogon = true, null);
                    else
                        DuringLogon = true;
                    if (BeforeLogin != null)
                    {
                        System.ComponentModel.CancelEventArgs beforeArgs = new System.ComponentModel.CancelEventArgs();
                        if (context != null && context != SynchronizationContext.Current)
                            context.SendEx(_ => BeforeLogin(this, beforeArgs), null);
                        else
                            BeforeLogin(this, beforeArgs);
                        // A cancelled BeforeLogin resets DuringLogon, so LoggedInStateChanged
                        // fires for true and then false, and no thread starts.
                        if (beforeArgs.Cancel)
                        {
                            if (context != null && context != SynchronizationContext.Current)
                                context.SendEx(_ => DuringLogon = false, null);
                            else
                                DuringLogon = false;
                            return;
                        }
                    }
                    // A background thread does not keep the process alive at exit. The context
                    // travels as the thread argument because SynchronizationContext.Current on the
                    // new thread is that thread's own, not the caller's.
                    loginThread = new Thread(new ParameterizedThreadStart(LoginProcedure));
                    loginThread.Name = "Logowanie";
                    loginThread.IsBackground = true;
                    loginThread.Start(context);
                }
                catch
                {
                    // Any failure before the thread starts resets the flag and the thread field
                    // and rethrows, so a stale DuringLogon does not block a later Login.
                    if (context != null && context != SynchronizationContext.Current)
                        context.SendEx(_ => DuringLogon = false, null);
                    else
                        DuringLogon = false;
                    loginThread = null;
                    throw;
                }
            }
        }

        /// <summary>
        /// Synchronous, on the calling thread, and ignored while a login or logout is running. With
        /// force false a BeforeLogout handler can cancel; with force true the handler still runs
        /// but its Cancel is ignored.
        /// </summary>
        [DebuggerStepThrough()]
        public void Logout(bool force = false)
        {
            if (!DuringLogon && !DuringLogout)
            {
                try
                {
                    // Set first, so a handler that calls Login or Logout meanwhile is turned away
                    // by the guards.
                    DuringLogout = true;
                    if (BeforeLogout != null)
                    {
                        CancelEventArgs newArgs = new CancelEventArgs();
                        BeforeLogout(this, newArgs);
                        // This return still passes through the finally, which resets DuringLogout.
                        if (!force && newArgs.Cancel) return;
                    }
                    // Haslo is not cleared and keeps its last context values, but IsLoginContext
                    // turns false through IsLoggedIn.
                    IsLoggedIn = false;

                    // Cleared in place before AfterLogout, so its handlers already see empty
                    // parameters and license.
                    Parametry.Clear();
                    Licencja.Clear();
                    if (AfterLogout != null)
                        AfterLogout(this, new EventArgs());
                }
                finally
                {
                    DuringLogout = false;
                }
            }
        }

        /// <summary>
        /// Body of the login thread; its argument is the context Login chose, possibly null.
        /// LoginSimple runs here under the instance lock, then VerifyLogin and AfterLogin are
        /// raised through the context. When LoginSimple returns false, the method calls
        /// Application.Exit.
        /// </summary>
        [DebuggerStepThrough()]
        void LoginProcedure(object data)
        {
            //NOTE: tutaj nie używamy bardziej eleganckiej konstrukcji ((BeforeLoginEventHandler)data)(...)
            //      ponieważ delegate BeforeLoginEventHandler nie znajduje się na wątku głównym co powoduje niezrozumiałe dla mnie błędy.
            SynchronizationContext context = data as SynchronizationContext;
            // Created before the try so the finally can see whether VerifyLogin cancelled. It
            // starts uncancelled, so a login that never reaches VerifyLogin is not logged out.
            var verifyArgs = new System.ComponentModel.CancelEventArgs(false);
            try
            {
                // Application.Exit runs when LoginSimple returns false, that is, when the library
                // gave no login; only a true result raises the events.
                if (LoginSimple())
                {
                    if (VerifyLogin != null)
                        if (context != null)
                            context.SendEx(_ => VerifyLogin(this, verifyArgs), null);
                        else
                            VerifyLogin(this, verifyArgs);
                    // AfterLogin needs a handler and an uncancelled VerifyLogin. With no
                    // VerifyLogin handler, verifyArgs stays uncancelled.
                    if (AfterLogin != null && !verifyArgs.Cancel)
                        if (context != null)
                            context.SendEx(_ => AfterLogin(this, new EventArgs()), null);
                        else
                            AfterLogin(this, new EventArgs());
                }
                else
                    Application.Exit();
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                // Unhandled on this thread, the error would end the process at once. It goes to the
                // caller's thread, where a synchronous login throws it; with no caller's context it
                // ends the login as a failed one.
                if (context != null)
                    context.Post(_ => ExceptionDispatchInfo.Capture(e).Throw(), null);
                else
                    Application.Exit();
            }
            finally
            {
                // Cleared first, so from here Dispose finds no thread to abort. The flag is reset
                // before the forced logout below, because Logout refuses to run while DuringLogon
                // is true.
                loginThread = null;
                if (context != null)
                    context.SendEx(_ => DuringLogon = false, null);
                else
                    DuringLogon = false;
                // Forced, so a BeforeLogout handler cannot keep a session that VerifyLogin
                // rejected.
                if (verifyArgs.Cancel)
                    if (context != null)
                        context.SendEx(_ => Logout(true), null);
                    else
                        Logout(true);
            }
        }

        /// <summary>
        /// Flips the private read-only flag of a System.Configuration element by reflection,
        /// because the sections ConfigurationManager loads are read-only and refuse changes. It
        /// returns true only when it changed the state, which tells the caller to set it back. It
        /// relies on the private fields _bReadOnly and bReadOnly; where one is absent, GetField
        /// returns null and SetValue throws NullReferenceException.
        /// </summary>
        private bool SetConfigurationElementToReadOnly(ConfigurationElement element, bool setReadOnly)
        {
            if (element.IsReadOnly() != setReadOnly)
            {
                typeof(ConfigurationElement)
                    .GetField("_bReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(element, setReadOnly);
                // The collection's second flag is declared on ConfigurationElementCollection, so
                // it is looked up on that type rather than on ConfigurationElement.
                if (element is ConnectionStringSettingsCollection) //Jeżeli nie ustawimy, kolekcja savé się wysypie.
                    typeof(ConfigurationElementCollection)
                    .GetField("bReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(element, setReadOnly);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Puts the current login connection string into ConfigurationManager.ConnectionStrings for
        /// this process only; nothing is saved to the configuration file. Code that reads the named
        /// entry afterwards gets Parametry.ConnectionString, which is null when not logged in.
        /// </summary>
        public void UpdateConfigurationConnectionString(string connectionStringName = "")
        {
            // An empty name becomes the name of the assembly holding this class plus
            // .Properties.Settings.WAPRO; for an assembly named App that is
            // App.Properties.Settings.WAPRO. A null name skips the whole method.
            if (connectionStringName == "")
                connectionStringName = Assembly.GetExecutingAssembly().GetName().Name + ".Properties.Settings.WAPRO";
            if (connectionStringName != null && connectionStringName != "")
            {
                // These record which element was unlocked and whether this call unlocked it. The
                // finally relocks only what this call unlocked, so an element that was already
                // writable stays writable.
                bool changeReadOnlyStateOfCollection = false;
                ConfigurationElement whoChangedReadOnly = null;
                try
                {
                    var connectionStringNode = ConfigurationManager.ConnectionStrings[connectionStringName];
                    // A missing entry is added, which requires unlocking the collection. An
                    // existing entry is changed through its own element, which requires unlocking
                    // only that element.
                    if (connectionStringNode == null)
                    {
                        connectionStringNode = new ConnectionStringSettings(connectionStringName, Parametry.ConnectionString);
                        whoChangedReadOnly = ConfigurationManager.ConnectionStrings;
                        changeReadOnlyStateOfCollection = SetConfigurationElementToReadOnly(whoChangedReadOnly, false);
                        ConfigurationManager.ConnectionStrings.Add(connectionStringNode);
                    }
                    else
                    {
                        whoChangedReadOnly = connectionStringNode;
                        changeReadOnlyStateOfCollection = SetConfigurationElementToReadOnly(whoChangedReadOnly, false);
                        //NOTE: ustawiamy właściwość ConnectionString bezpośrednio w odniesieniu do ConnectionStringSettings gdyż
                        //nie działa zapis poprzez odniesienie do tego elementu w kolekcji ConfigurationManager.ConnectionStrings mimo, 
                        //że ten sam element jest także zwracany. Tą klasę modyfikujemy ponieważ jest ona właściwa.
                        connectionStringNode.ConnectionString = Parametry.ConnectionString;
                    }
                }
                finally
                {
                    // Runs even when Add or the assignment throws, so the element does not stay
                    // writable after a failure.
                    if (changeReadOnlyStateOfCollection)
                        SetConfigurationElementToReadOnly(whoChangedReadOnly, true);
                }
            }
        }


        #region Encoding

        /// <summary>
        /// Needs no lock and no login, and initializes the library if needed. The result is limited
        /// by the 128-character buffer and is empty when the library writes nothing.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        [HandleProcessCorruptedStateExceptions]
        public string EncodeLicenseNumber(string plainLicenseNo)
        {
            InitializeWaproAdmin();
            var sb = new StringBuilder(128);
            try { UnSafeNativeMethods.EncodeLicenseNumber(plainLicenseNo, sb); }
            catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
            catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
            catch (Exception e) { throw new WaproAdminException("Podczas działania biblioteki WaproAdmin.dll wystąpił problem " + e.Message); }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Backs every Folders property and needs no lock and no login. This instance's product
        /// code is passed with the path id.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        private string GetPath(UnSafeNativeMethods.PathsIds pathId)
        {
            InitializeWaproAdmin();
            var sb = new StringBuilder(1024);
            try { UnSafeNativeMethods.GetPath((int)pathId, (int)ProductCode, sb); }
            catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
            catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
            catch (Exception e) { throw new WaproAdminException("Podczas działania biblioteki WaproAdmin.dll wystąpił problem: " + e.Message); }
            return sb.ToString();
        }

        /// <summary>
        /// Metoda zwraca datę linkowania pliku z zeroami w sekcji czasowej, metoda uznaje za platformę docelową.
        /// </summary>
        /// <returns>Data linkowania.</returns>
        [DebuggerStepThrough()]
        public static DateTime LinkerTimestamp()
        {
            // Reads only the first 2048 bytes of this assembly's own file, so the PE header's
            // timestamp must lie within them for the offsets below to land inside the array.
            byte[] headerData = new byte[2048];
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(Assembly.GetExecutingAssembly().Location, FileMode.Open, FileAccess.Read);
                fileStream.Read(headerData, 0, 2048);
            }
            finally { if (fileStream != null) fileStream.Close(); }
            // The 32-bit value at offset 0x3C gives where the PE header starts. Per the PE format,
            // the value 8 bytes past that start is the link time in seconds since the Unix epoch.
            DateTime result = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(BitConverter.ToInt32(headerData, BitConverter.ToInt32(headerData, 0x3c) + 8));
            // Only the whole hours of the local UTC offset for that day are added, so a zone at
            // UTC+05:30 gains 5 hours and the 30 minutes are dropped.
            TimeSpan timeSpan = TimeZone.CurrentTimeZone.GetUtcOffset(result);
            return result.AddHours(timeSpan.Hours);
        }

        /// <summary>
        /// Okno zmiany hasła użytkownika aplikacji (dostępne tylko dla administratora).
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods", Justification = "Metoda musi zostać wykonana w każdym przypadku.")]
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool SetUpAppNewPwd(IntPtr ownerWindow,
          int productCode,
          int productVersion,
          int commonVersion,
          int code,
          int typeOfRun,
          StringBuilder Server,
          StringBuilder DBase,
          StringBuilder NewLogin,
          out StringBuilder Encoded,
          int ID1,
          int ID2)
        {
            // The login check comes before anything else. Past it, Encoded is always a new
            // 2048-character builder, handed back even when the result is false.
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                Encoded = new StringBuilder(2048);
                Encoded.Append("");
                InitializeWaproAdmin();
                try
                {
                    // Server, DBase and NewLogin are the caller's builders and reach the library
                    // as they are. Success is judged by Encoded alone, not by the int the call
                    // returns.
                    UnSafeNativeMethods.SetUpAppNewPwd0(ownerWindow, productCode, ProductVersion, CommonVersion, code, typeOfRun, Server, DBase, NewLogin, Encoded, ID1, ID2);
                    if (Encoded.Length != 0)
                    {
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu weryfikacji użytkownika wystąpił problem " + e.Message); }
            }
            return false;
        }

        /// <summary>
        /// Calls the library with the login's server and database, code and run type both 1, and
        /// the user id. On success encodedPassword receives the encoded text. When the buffer comes
        /// back empty the method returns false and leaves encodedPassword as the caller passed it.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool ChangeUserPassword(string newUserName, int userId, ref string encodedPassword)
        {
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(2048);
                    UnSafeNativeMethods.SetUpAppNewPwd(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion,
                        1, 1, Parametry.Server, Parametry.Database, newUserName, Encoded, userId, 0);
                    if (Encoded.Length != 0)
                    {
                        encodedPassword = Encoded.ToString();
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu zmiany hasła użytkownika wystąpił problem " + e.Message); }
            }
            return false;
        }
        /// <summary>
        /// Works like ChangeUserPassword with a second buffer. It returns true when either buffer
        /// is filled and then overwrites both refs, so one of them can become an empty string;
        /// false leaves both untouched.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool ChangeMobileUserPassword(string newUserName, int userId, ref string encodedPassword, ref string encodedMobilePassword)
        {
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(2048);
                    StringBuilder EncodedMobile = new StringBuilder(2048);
                    UnSafeNativeMethods.SetUpAppNewPwd2(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion,
                        1, 1, Parametry.Server, Parametry.Database, newUserName, Encoded, EncodedMobile, userId, 0);
                    if (Encoded.Length != 0 || EncodedMobile.Length != 0)
                    {
                        encodedPassword = Encoded.ToString();
                        encodedMobilePassword = EncodedMobile.ToString();
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu zmiany hasła użytkownika wystąpił problem: " + e.Message); }
            }
            return false;
        }

        /// <summary>
        /// Takes its product code from the argument, while the versions are this instance's. A null
        /// server means the login server, and a null database, user or password reaches the library
        /// as a null pointer. connectionString stays null unless the library fills the buffer.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool IsWaproUserJPK(ProductCodeId productCode, out string connectionString,
            string server, string database, string userName = null, string userPassword = null)
        {
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                connectionString = null;
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(2048);
                    UnSafeNativeMethods.IsWaproUserJPK(MainFormHandle, (int)productCode, ProductVersion, CommonVersion,
                        1, server ?? Parametry.Server, database, userName, userPassword, Encoded);
                    if (Encoded.Length != 0)
                    {
                        connectionString = Encoded.ToString();
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu weryfikacji użytkownika wystąpił problem " + e.Message); }
            }
            return false;
        }

        /// <summary>
        /// Funkcja odczytuje dostępne bazy dla produktu na podstawie aktualnie zalogowanego produktu oraz wersji.
        /// </summary>
        /// <param name="server">Serwer baz danych (domyślnie serwer logowania)</param>
        /// <param name="productDatabases">Bazy do których dostęp za pośrednictwem produktu i wersji</param>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool ReadWaproDBaseJPK(string server, out List<ProductDatabaseItem> productDatabases)
        {
            // Parses the list format the library writes. An empty buffer returns false with
            // productDatabases null.
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(65535);
                    UnSafeNativeMethods.ReadWaproDBaseJPK(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion,
                        1, server ?? Parametry.Server, Encoded);
                    if (Encoded.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // Lines end in CRLF, and empty lines are dropped. Example:
                        // "DB1\t12;1.2,14;2.0.1\r\nDB2\t12;1.0" gives three items on the queried
                        // server: DB1 with code 12 and version 1.2, DB1 with 14 and 2.0.1, and DB2
                        // with 12 and 1.0.
                        foreach (string diffBd in Encoded.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] bdKodVer = diffBd.Split(new char[] { '\t' });
                            // Each line must split into exactly a name and a product list on one
                            // tab; a second tab or none throws. That exception is raised inside
                            // the try, so the catch (Exception) below rewraps it as
                            // WaproAdminException.
                            if (bdKodVer.Length != 2)
                                throw new WaproAdminCriticalException(string.Format("Ilość parametrów opisujących bazę danych {0} jest niepoprawna!", diffBd));
                            foreach (string sKodVer in bdKodVer[1].Split(new char[] { ',' }))
                            {
                                string[] prKodVer = sKodVer.Split(new char[] { ';' });
                                // Each product entry must be exactly code;version. int.Parse
                                // throws on a non-number, and new Version throws on a one-part
                                // version such as "1"; these also end as WaproAdminException.
                                if (prKodVer.Length != 2)
                                    throw new WaproAdminCriticalException(string.Format("Ilość parametrów opisujących produkt {0} w bazie danych {1} jest niepoprawna!", sKodVer, bdKodVer[0]));
                                productDatabases.Add(new ProductDatabaseItem(server ?? Parametry.Server, bdKodVer[0], (ProductCodeId)int.Parse(prKodVer[0]), new Version(prKodVer[1])));
                            }
                        }
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + e.Message); }
            }
            return false;
        }

        /// <summary>
        /// Pobiera informację o licencji zalogowanej WaproAdmin.
        /// </summary>
        /// <param name="license">Licencja produktu podanego jako parametr. <see cref="License"/></param>
        /// <param name="productCode">Kod interesującego produktu.</param>
        /// <returns>Poprawność pobrania licencji.</returns>
        [DebuggerStepThrough()]
        public bool GetWaproDBaseLicInfo(ProductCodeId productCode, out License license)
        {
            // Uses the login's server and database and gets the license from the four-argument
            // overload below.
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            return GetWaproDBaseLicInfo(Parametry.Server, Parametry.Database, productCode, out license);
        }
        /// <summary>
        /// Pobiera informację o licencji.
        /// </summary>
        /// <param name="server">Serwer SQL właściwy produktowi.</param>
        /// <param name="database">Baza danych właściwa produktowi.</param>
        /// <param name="license">Licencja produktu podanego jako parametr. <see cref="License"/></param>
        /// <param name="productCode">Kod interesującego produktu.</param>
        /// <returns>Poprawność pobrania licencji.</returns>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool GetWaproDBaseLicInfo(string server, string database, ProductCodeId productCode, out License license)
        {
            // Needs no login, unlike the overload above, but still takes the instance lock and
            // initializes the library.
            lock (singleCallSemaphore)
            {
                license = null;
                InitializeWaproAdmin();
                try
                {
                    StringBuilder licenseInfo = new StringBuilder(255);

                    // No owner window is passed. this.ProductCode goes in the product slot and
                    // productCode in the license slot, and the buffer holds 255 characters.
                    UnSafeNativeMethods.GetWaproDBaseLicInfo(IntPtr.Zero, (int)this.ProductCode, ProductVersion, CommonVersion,
                        1, server, database, (int)productCode, licenseInfo);
                    if (licenseInfo.Length != 0)
                    {
                        // The record goes through Parameters, so it needs at least nine
                        // comma-separated fields, or the resulting exception is rewrapped as
                        // WaproAdminException. The License has no parent, so its Variant equals
                        // VariantOriginal.
                        license = new License(new Parameters(licenseInfo.ToString(), ""));
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu pobierania informacji o licencji wystąpił problem " + e.Message); }
            }
            return false;
        }
        /// <summary>
        /// Pobiera informację o licencji.
        /// </summary>
        /// <param name="server">Serwer SQL właściwy produktowi.</param>
        /// <param name="database">Baza danych właściwa produktowi.</param>
        /// <param name="integratedOrWAPROKing">Czy należy się połączyć z bazą danych przy użyciu uwierzytelnienia systemowego (true) czy służbowego WAPRO (false).</param>
        /// <param name="productCode">Kod interesującego produktu.</param>
        /// <param name="license">Licencja produktu podanego jako parametr. <see cref="License"/></param>
        /// <returns>Poprawność pobrania licencji.</returns>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public static bool GetWaproDBaseLicInfo(string server, string database, bool integratedOrWAPROKing, ProductCodeId productCode, out License license)
        {
            // Static, so it takes no lock and skips InitializeWaproAdmin. It calls the library
            // without Admin2Wapro having run in this process unless an instance already ran it.
            license = null;
            try
            {

                // Called inside the try, so the 64-bit check's ApplicationException reaches the
                // caller as WaproAdminException, as do DllNotFoundException and
                // BadImageFormatException.
                UnSafeNativeMethods.CheckPlatform();

                StringBuilder licenseInfo = new StringBuilder(255);
                UnSafeNativeMethods.GetWaproDBaseLicInfoServiceApp(server, database,
                    integratedOrWAPROKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.WAPRO_King, (int)productCode, licenseInfo);
                if (licenseInfo.Length != 0)
                {
                    license = new License(new Parameters(licenseInfo.ToString(), ""));
                    return true;
                }
            }
            catch (SEHException e) { throw new WaproAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + e.Message); }
            catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + e.Message); }
            catch (Exception e) { throw new WaproAdminException("Podczas działania modułu pobierania informacji o licencji wystąpił problem " + e.Message); }
            return false;
        }

        /// <summary>
        /// Splits a comma-separated list of names, skipping empty entries between commas. Each item
        /// gets the login server, product code KB and an empty Version 0.0, because the list
        /// carries neither product nor version.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool ReadWaproJPKDBase(out List<ProductDatabaseItem> productDatabases)
        {
            if (!IsLoggedIn)
                throw new WaproAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(65535);
                    UnSafeNativeMethods.GetDBaseJPKList(Encoded);
                    if (Encoded.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // A name is kept exactly as written between commas, surrounding spaces
                        // included.
                        foreach (string diffBd in Encoded.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                            productDatabases.Add(new ProductDatabaseItem(Parametry.Server, diffBd, ProductCodeId.KB, new Version()));
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + e.Message); }
            }
            return false;
        }


        /// <summary>
        /// Funkcja odczytuje dostępne bazy dla produktu Kaper Business i dla przekazanego serwera.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public bool GetWaproDBaseListServiceApp(string serverName, bool integratedOrWAPROKing, ProductCodeId productCode, out List<ProductDatabaseItem> productDatabases)
        {
            // Needs no login. Every item is tagged KB with Version 0.0 whatever the productCode
            // argument; that argument only goes to the library.
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeWaproAdmin();
                try
                {
                    StringBuilder Encoded = new StringBuilder(65535);
                    UnSafeNativeMethods.GetWaproDBaseListServiceApp(serverName, integratedOrWAPROKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.WAPRO_King, (int)productCode, Encoded);
                    if (Encoded.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // Separated by LF; a trailing CR from a CRLF stays in the name. The items
                        // take the server the list was read from.
                        foreach (string diffBd in Encoded.ToString().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
                            productDatabases.Add(new ProductDatabaseItem(serverName, diffBd, ProductCodeId.KB, new Version()));
                        return true;
                    }
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + e.Message); }
            }
            return false;
        }

        /// <summary>
        /// Needs no login. It returns the text the library wrote, or an empty string when it wrote
        /// nothing.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public string GetNipRejStr(string nip)
        {
            // The 2048-character buffer is created before the lock is taken.
            StringBuilder sb = new StringBuilder(2048);
            lock (this.singleCallSemaphore)
            {
                this.InitializeWaproAdmin();

                try
                {
                    UnSafeNativeMethods.GetNipRejStr(nip, sb);
                }
                catch (SEHException e)
                {
                    throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message);
                }
                catch (AccessViolationException e)
                {
                    throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message);
                }
                catch (Exception e)
                {
                    throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each ref argument goes in through its buffer and comes back overwritten. Booleans travel
        /// as TAK for true and NIE for false, and dataBaseExist is always sent as TAK whatever the
        /// caller passed. Buffer capacities from 3 to 512 characters cap what the library can
        /// return in each field.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public void GetActivityForJPK_BIURO(ref string dataBaseName, ref string licenseNumber, ref DateTime date, ref string listType, ref bool profileEnable, ref bool dataBaseExist)
        {
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    // Index 0 stands for true and index 1 for false in the two switches below.
                    string[] trueFalse = { "TAK", "NIE" };
                    var sb_dataBaseName = new StringBuilder(512);
                    var sb_licenseNumber = new StringBuilder(128);
                    // Ten characters fit exactly one yyyy-MM-dd date. The buffer starts empty, so
                    // the caller's date is not sent.
                    var sb_Date = new StringBuilder(10);
                    var sb_listType = new StringBuilder(256);
                    var sb_profileEnable = new StringBuilder(3);
                    var sb_dataBaseExist = new StringBuilder(3);
                    sb_dataBaseName.Append(dataBaseName);
                    sb_licenseNumber.Append(licenseNumber);
                    sb_listType.Append(listType);
                    if (profileEnable)
                    {
                        sb_profileEnable.Append("TAK");
                    }
                    else { sb_profileEnable.Append("NIE"); }
                    sb_dataBaseExist.Append("TAK");
                    UnSafeNativeMethods.GetActivityForJPK_BIURO(sb_dataBaseName, sb_licenseNumber, sb_Date, sb_listType, sb_profileEnable, sb_dataBaseExist);
                    dataBaseName = sb_dataBaseName.ToString();
                    licenseNumber = sb_licenseNumber.ToString();
                    // The library must return the date as yyyy-MM-dd. Empty or other text throws
                    // FormatException, which the catch below rewraps as WaproAdminException.
                    date = DateTime.ParseExact(sb_Date.ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                    listType = sb_listType.ToString();
                    // IndexOf maps TAK to 0 and NIE to 1; any other text, lower case included,
                    // gives -1 and throws. That WaproAdminException is caught by the catch
                    // (Exception) below and wrapped again, so its message gains a prefix.
                    switch (Array.IndexOf(trueFalse, sb_profileEnable.ToString()))
                    {
                        case 0: profileEnable = true; break;
                        case 1: profileEnable = false; break;
                        default:
                            throw new WaproAdminException(string.Format("profileEnable ma nieprawidłową wartość '{0}'", sb_profileEnable));
                    }
                    switch (Array.IndexOf(trueFalse, sb_dataBaseExist.ToString()))
                    {
                        case 0: dataBaseExist = true; break;
                        case 1: dataBaseExist = false; break;
                        default:
                            throw new WaproAdminException(string.Format("dataBaseExist ma nieprawidłową wartość '{0}'", sb_dataBaseExist));
                    }




                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message); }
            }
        }

        /// <summary>
        /// Sends the date as yyyy.MM.dd, with dots, whereas GetActivityForJPK_BIURO parses dashes.
        /// Dots are not culture-specific separators in a custom format string, so they appear
        /// literally.
        /// </summary>
        [DebuggerStepThrough()]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical()]
        public void PutActivityForJPK_BIURO(string dataBaseName, string licenseNumber, DateTime date)
        {
            lock (singleCallSemaphore)
            {
                InitializeWaproAdmin();
                try
                {
                    UnSafeNativeMethods.PutActivityForJPK_BIURO(dataBaseName, licenseNumber, date.ToString("yyyy.MM.dd"));
                }
                catch (SEHException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (AccessViolationException e) { throw new WaproAdminCriticalException("Biblioteka WaproAdmin.dll zgłosiła błąd " + e.Message); }
                catch (Exception e) { throw new WaproAdminException("Podczas działania modułu logowania wystąpił problem " + e.Message); }
            }
        }

        /// <summary>
        /// Generuje tekstowy opis obiektu.
        /// </summary>
        public override string ToString() => ProductCode.Description() + " " + ProductVersionText + " (" + CommonProductVersion + "," + ReleaseVersion + ")" +
                 (IsLoggedIn ? " {Par:" + Parametry.ToString("", ",") + ",Lic:" + Licencja.ToString("", ",") + "}" : "");
    }
}
