using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// <para>Wrapper do biblioteki RalsavelAdmin.dll.<br />
    /// Udostępnia logowanie do aplikacji, informacje o licencji, foldery konfiguracyjne,
    /// obsługę haseł użytkowników oraz listy baz danych produktów.</para>
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public class RalsavelAdmin : Component
    {
        private static class SafeNativeMethods
        {
            [DllImport("kernel32.dll", BestFitMapping = false, CharSet = CharSet.Ansi, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            internal static extern nint LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string fileName);

            /// <summary>
            /// FreeLibrary takes a module handle, and on Windows a module handle is the module's
            /// base address, which is why UnloadLibrary can pass ProcessModule.BaseAddress
            /// directly. It returns false on failure, and SetLastError lets
            /// Marshal.GetLastWin32Error read the cause afterwards.
            /// </summary>
            [DllImport("kernel32", SetLastError = true)]
            internal static extern bool FreeLibrary(nint hModule);
        }

        /// <summary>
        /// Every string parameter in these declarations is marshalled as an ANSI LPStr, so text
        /// crosses the boundary in the system ANSI code page, and BestFitMapping = false keeps
        /// characters with no ANSI form from being replaced by look-alikes. Output text comes back
        /// in StringBuilder buffers. The marshaller gives native code a buffer sized from each
        /// builder's Capacity, so every caller has to size its builders before the call.
        /// </summary>
        private static class UnSafeNativeMethods
        {
            /// <summary>
            /// The loader resolves the DLL on the first call into it, so a missing or damaged file
            /// shows up as DllNotFoundException or BadImageFormatException. InitializeRalsavelAdmin
            /// catches exactly those two around this call, passes IntPtr.Zero, and sets the static
            /// flag only after the call returns, so later calls skip it until
            /// UnInitializeRalsavelAdmin clears the flag.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", EntryPoint = "Admin2Ralsavel")]
            internal static extern void Initialize([MarshalAs(UnmanagedType.SysInt)] nint parametr);

            /// <summary>
            /// Opens the library's full administrator window with ownerWindow as its owner.
            /// Administrator() passes a text made of a single null character, which reaches native
            /// code as an empty ANSI string, and the instance's product code.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "ShowFullGUI")]
            internal static extern void Administrator([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.LPStr)] string text, [MarshalAs(UnmanagedType.I4)] int productCode);

            /// <summary>
            /// connectionString and loginParameters are [In, Out] buffers. LoginSimple seeds
            /// loginParameters with the last server and the process id, and the library writes the
            /// resulting connection string and a comma-separated parameter list back into the same
            /// builders. LoginSimple passes IntPtr.Zero as procedure and RALSAVEL_King's position,
            /// 1, in the code slot.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "LoginApp")]
            internal static extern void Login([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.LPStr)][Out][In] StringBuilder connectionString, [MarshalAs(UnmanagedType.LPStr)][Out][In] StringBuilder loginParameters, [MarshalAs(UnmanagedType.SysInt)] nint procedure);

            /// <summary>
            /// Encodes a plain license number into encodedLicenseNo. EncodeLicenseNumber supplies a
            /// 128-character builder, so that capacity is all the room the encoded form has.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "EnCodeNrLicApp")]
            internal static extern void EncodeLicenseNumber([MarshalAs(UnmanagedType.LPStr)] string plainLicenseNo, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder encodedLicenseNo);

            /// <summary>
            /// Compares a plain password with an encoded one for userId. Any nonzero result means
            /// they match. Password.IsCorrect, the only caller, passes 0 as anyId.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "IsCorrectPWD")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int IsPasswordCorrect([MarshalAs(UnmanagedType.LPStr)] string newPlainPassword, [MarshalAs(UnmanagedType.LPStr)] string currentEncodedPassword, [MarshalAs(UnmanagedType.I4)] int userId, [MarshalAs(UnmanagedType.I4)] int anyId);

            /// <summary>
            /// Encodes plainPassword for userId into encodedPassword. Password.Encode supplies a
            /// 128-character buffer and passes 0 as anyId.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "EncodePWD")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int EncodePassword([MarshalAs(UnmanagedType.LPStr)] string plainPassword, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder encodedPassword, [MarshalAs(UnmanagedType.I4)] int userId, [MarshalAs(UnmanagedType.I4)] int anyId);

            /// <summary>
            /// Binds the same native SetUpAppNewPwd entry point as the next declaration, but takes
            /// server, database and login as StringBuilder. A StringBuilder passed by value is
            /// marshalled in both directions by default, so the library may change the caller's
            /// Server, DBase and NewLogin text. The public SetUpAppNewPwd method uses this form.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "SetUpAppNewPwd")]
            internal static extern int SetUpAppNewPwd0([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.I4)] int typeOfRun, [MarshalAs(UnmanagedType.LPStr)] StringBuilder Server, [MarshalAs(UnmanagedType.LPStr)] StringBuilder DBase, [MarshalAs(UnmanagedType.LPStr)] StringBuilder NewLogin, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder Encoded, [MarshalAs(UnmanagedType.I4)] int ID1, [MarshalAs(UnmanagedType.I4)] int ID2);

            /// <summary>
            /// String form of the native SetUpAppNewPwd call. ChangeUserPassword uses it with
            /// typeOfRun 1 and the login's server and database, and reads the new encoded password
            /// from encoded.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "SetUpAppNewPwd")]
            internal static extern int SetUpAppNewPwd([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.I4)] int typeOfRun, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.LPStr)] string newLogin, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder encoded, [MarshalAs(UnmanagedType.I4)] int id1, [MarshalAs(UnmanagedType.I4)] int id2);

            /// <summary>
            /// Like SetUpAppNewPwd, but it also writes an encoded password for the mobile user into
            /// encodedMobile. ChangeMobileUserPassword is its caller.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "SetUpAppNewPwd2")]
            internal static extern int SetUpAppNewPwd2([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.I4)] int typeOfRun, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.LPStr)] string newLogin, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder encoded, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder encodedMobile, [MarshalAs(UnmanagedType.I4)] int id1, [MarshalAs(UnmanagedType.I4)] int id2);

            /// <summary>
            /// Folder ids are sent to GetDataPath as ints. The first seven members take 0 to 6 in
            /// order. FolderDokumentowUzytkownika is set to 100 explicitly, and the three after it
            /// continue at 101, 102 and 103. Inserting or reordering members changes the numbers
            /// the library receives.
            /// </summary>
            internal enum PathsIds
            {
                FolderAplikacji,
                FolderKonfiguracjiInstancji,
                FolderKonfiguracjiInstancjiUzytkownika,
                FolderKonfiguracjiProduktu,
                FolderKonfiguracjiProduktuUzytkownika,
                FolderKonfiguracjiProducenta,
                FolderKonfiguracjiUzytkownika,
                FolderDokumentowUzytkownika = 100,
                FolderPulpituUzytkownika,
                FolderTymczasowyUzytkownika,
                FolderWspolnyProdcenta
            };

            /// <summary>
            /// Writes the folder path for pathId and productCode into path. GetPath supplies a
            /// 1024-character builder.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetDataPath")]
            internal static extern void GetPath([MarshalAs(UnmanagedType.I4)] int pathId, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder path);

            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetInformatorTicket")]
            internal static extern void GetInformatorTicket([MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder ticket);

            /// <summary>
            /// Switches the library's password-handling context to the given server, database and
            /// SQL login. A nonzero result means success. Password.SetContext stores the new
            /// context only in that case.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "SetPWDContext")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int SetPWDContext([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.LPStr)] string userName, [MarshalAs(UnmanagedType.LPStr)] string userPassword);

            /// <summary>
            /// Checks a user's access to a database and writes a connection string into
            /// connectionString. IsRalsavelUserJPK treats an empty result as no access.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "IsRalsavelUserJPK")]
            internal static extern void IsRalsavelUserJPK([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.LPStr)] string userName, [MarshalAs(UnmanagedType.LPStr)] string userPassword, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder connectionString);

            /// <summary>
            /// Writes the databases of a server, with their products and versions, into
            /// dataBaseList as CRLF-separated lines. ReadRalsavelDBaseJPK parses that layout.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "ReadRalsavelDBaseJPK")]
            internal static extern void ReadRalsavelDBaseJPK([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder dataBaseList);

            /// <summary>
            /// Writes license data for licenseProductCode in the given database into licenseInfo.
            /// The text uses the same comma-separated layout that Parameters and License parse, so
            /// it needs at least nine fields.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetRalsavelDBaseLicInfo")]
            internal static extern void GetRalsavelDBaseLicInfo([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.I4)] int productCode, [MarshalAs(UnmanagedType.I4)] int productVersion, [MarshalAs(UnmanagedType.I4)] int commonVersion, [MarshalAs(UnmanagedType.I4)] int code, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.I4)] int licenseProductCode, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder licenseInfo);

            /// <summary>
            /// Service-application form of the license query. It takes no owner window and no
            /// product versions, and the LoginType value goes out as its numeric position.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetRalsavelDBaseLicInfoServiceApp")]
            internal static extern void GetRalsavelDBaseLicInfoServiceApp([MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.I4)] LoginType loginType, [MarshalAs(UnmanagedType.I4)] int licenseProductCode, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder licenseInfo);

            /// <summary>
            /// Prepares a silent login to a database. BeforeLoginSilent passes the instance's
            /// product code first and the source product code last, with LoginType sent as an
            /// unsigned 4-byte value.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "BeforeLoginAppSilent")]
            internal static extern void BeforeLoginAppSilent([MarshalAs(UnmanagedType.U4)] int productCode, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.LPStr)] string userName, [MarshalAs(UnmanagedType.U4)] LoginType loginType, [MarshalAs(UnmanagedType.U4)] int productCode2);

            /// <summary>
            /// Sets up JPK for a source database, product code and version text. BeforeLoginSilent
            /// calls it right after BeforeLoginAppSilent has returned without an exception.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "BeforeRunApp2Jpk")]
            internal static extern void BeforeRunApp2Jpk([MarshalAs(UnmanagedType.LPStr)] string database, [MarshalAs(UnmanagedType.U4)] int productCode, [MarshalAs(UnmanagedType.LPStr)] string productVersion);

            /// <summary>
            /// Writes a comma-separated list of JPK database names. ReadRalsavelJPKDBase splits it
            /// and drops empty entries.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetDBaseJPKList")]
            internal static extern void GetDBaseJPKList([MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder databases);

            /// <summary>
            /// Writes a newline-separated list of databases on server for the given product and
            /// login type. GetRalsavelDBaseListServiceApp splits it.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetRalsavelDBaseListServiceApp")]
            internal static extern void GetRalsavelDBaseListServiceApp([MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.U4)] LoginType loginType, [MarshalAs(UnmanagedType.U4)] int productCode, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder databases);

            /// <summary>
            /// Writes a registration-status text for a NIP number into rejStr. GetNipRejStr
            /// supplies a 2048-character buffer.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetNipRejStr")]
            internal static extern void GetNipRejStr([MarshalAs(UnmanagedType.LPStr)] string nip, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder rejStr);

            /// <summary>
            /// All six arguments are StringBuilders marshalled in and out. GetActivityForJPK_BIURO
            /// seeds the name, license, list type and the two yes/no flags, and reads back every
            /// one of them, including the date, after the call.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetActivityForJPK_BIURO")]
            internal static extern void GetActivityForJPK_BIURO([MarshalAs(UnmanagedType.LPStr)] StringBuilder dataBaseName, [MarshalAs(UnmanagedType.LPStr)] StringBuilder licencja, [MarshalAs(UnmanagedType.LPStr)] StringBuilder date, [MarshalAs(UnmanagedType.LPStr)] StringBuilder listType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder profileEnable, [MarshalAs(UnmanagedType.LPStr)] StringBuilder dataBaseExists);

            /// <summary>
            /// Stores activity for a database. The date arrives as ready-made text, which
            /// PutActivityForJPK_BIURO formats with dots.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "PutActivityForJPK_BIURO")]
            internal static extern void PutActivityForJPK_BIURO([MarshalAs(UnmanagedType.LPStr)] string dataBaseName, [MarshalAs(UnmanagedType.LPStr)] string licencja, [MarshalAs(UnmanagedType.LPStr)] string date);

            /// <summary>
            /// Builds a connection string for a product code, server, database and login type into
            /// connectorString. GetRalsavelDBaseConnStrServiceApp sends a real product code in the
            /// second slot, while GetRalsavelDBaseConnStrForAlmeVikbase sends a ConnectionType
            /// value there.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "GetRalsavelDBaseConnStrServiceApp")]
            internal static extern void GetRalsavelDBaseConnStrServiceApp([MarshalAs(UnmanagedType.SysInt)] nint ownerWindow, [MarshalAs(UnmanagedType.U4)] int productCode, [MarshalAs(UnmanagedType.LPStr)] string server, [MarshalAs(UnmanagedType.LPStr)] string dataBase, [MarshalAs(UnmanagedType.U4)] LoginType loginType, [MarshalAs(UnmanagedType.LPStr)][Out] StringBuilder connectorString);

            /// <summary>
            /// IsRalsavelHosting treats only a result of exactly 1 as true.
            /// </summary>
            [DllImport("RalsavelAdmin.dll", BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "IsRalsavelHosting")]
            [return: MarshalAs(UnmanagedType.I4)]
            internal static extern int IsRalsavelHosting();

            /// <summary>
            /// The numeric position of each member is what is sent to the native calls. Integrated
            /// is 0 and RALSAVEL_King is 1, so reordering the members would change what is sent.
            /// </summary>
            internal enum LoginType { Integrated, RALSAVEL_King, RALSAVEL_Sys, SA_Empty, SA_Password };

            /// <summary>
            /// Shared by all instances of the class. InitializeRalsavelAdmin sets it after
            /// Admin2Ralsavel succeeds, and UnInitializeRalsavelAdmin clears it after the module
            /// has been freed and reads it to decide whether there is anything to unload.
            /// </summary>
            internal static bool RalsavelAdminIsInitialized;

            /// <summary>
            /// ApplicationException is not one of this library's exception types.
            /// InitializeRalsavelAdmin calls this outside any try, so instance methods pass it to
            /// the caller as is. The static GetRalsavelDBaseLicInfo calls it inside its try, so
            /// there it is rewrapped as RalsavelAdminException.
            /// </summary>
            internal static void CheckPlatform()
            {
                // The native library is 32-bit only. A 64-bit process would fail to load it, so it
                // is rejected here with a clear message first.
                // The vendor's module is a 32-bit Windows DLL; elsewhere the stand-in library is built for the machine.
                if (Environment.Is64BitProcess && Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    throw new ApplicationException("Aplikacja powinna działać w trybie 32 bitowym!");
                }
            }

            [DebuggerStepThrough]
            internal static bool UnloadLibrary()
            {
                // Starts false, so finding no loaded module with that name, or failing every
                // FreeLibrary call, reports failure. UnInitializeRalsavelAdmin turns that failure
                // into RalsavelAdminCriticalException.
                bool result = false;
                // Outside Windows there is no kernel32: Mono keeps the library it loaded, there is nothing to free.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return true;
                // Every module in the process named RalsavelAdmin.dll has FreeLibrary called on it
                // once. The result is true if at least one call succeeded.
                foreach (ProcessModule dll in Process.GetCurrentProcess().Modules)
                {
                    // string == compares ordinally, so the module name has to match exactly,
                    // including case.
                    if (dll.ModuleName == "RalsavelAdmin.dll")
                    {
                        // Free the loaded DLL:
                        if (SafeNativeMethods.FreeLibrary(dll.BaseAddress))
                            result = true;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// <para>
        /// Wariant licencji programu.<br />
        /// Właściwość <see cref="License.Variant">Variant</see> przelicza wariant zwrócony przez RalsavelAdmin
        /// na wariant 365 na podstawie kodu produktu.
        /// </para>
        /// </summary>
        public enum LicenseVariant
        {
            /// <summary>
            /// <para>Niezainicjowana wartość.</para>
            /// </summary>
            [XmlEnum("")]
            [Description("")]
            Init = 0,

            /// <summary>
            /// <para>START.</para>
            /// </summary>
            [XmlEnum("1")]
            [Description("START")]
            Start = 1,

            /// <summary>
            /// <para>BIZNES.</para>
            /// </summary>
            [XmlEnum("2")]
            [Description("BIZNES")]
            Biznes = 2,

            /// <summary>
            /// <para>PRESTIŻ.</para>
            /// </summary>
            [XmlEnum("3")]
            [Description("PRESTIŻ")]
            Prestiz = 3,

            /// <summary>
            /// <para>BIURO.</para>
            /// </summary>
            [XmlEnum("4")]
            [Description("BIURO")]
            Biuro = 4,

            /// <summary>
            /// <para>EDUKACYJNY.</para>
            /// </summary>
            [XmlEnum("5")]
            [Description("EDUKACYJNY")]
            Edukacyjny = 5,

            /// <summary>
            /// <para>SEFID.</para>
            /// </summary>
            [XmlEnum("6")]
            [Description("SEFID")]
            SEFID = 6,

            /// <summary>
            /// <para>BUDŻET.</para>
            /// </summary>
            [XmlEnum("7")]
            [Description("BUDŻET")]
            Budzet = 7,

            /// <summary>
            /// <para>MOBILE.</para>
            /// </summary>
            [XmlEnum("8")]
            [Description("MOBILE")]
            Mobile = 8,

            /// <summary>
            /// <para>PRESTIŻ PLUS.</para>
            /// </summary>
            [XmlEnum("9")]
            [Description("PRESTIŻ PLUS")]
            PrestizPlus = 9,

            /// <summary>
            /// <para>MOBILE ANDROID.</para>
            /// </summary>
            [XmlEnum("10")]
            [Description("MOBILE ANDROID")]
            MobileAndroid = 10,

            /// <summary>
            /// <para>BIURO PLUS.</para>
            /// </summary>
            [XmlEnum("11")]
            [Description("BIURO PLUS")]
            BiuroPlus = 11,

            /// <summary>
            /// <para>365 PRO.</para>
            /// </summary>
            [XmlEnum("12")]
            [Description("365 PRO")]
            PPKPro = 12,

            /// <summary>
            /// <para>365 START.</para>
            /// </summary>
            [XmlEnum("13")]
            [Description("365 START")]
            Start365 = 13,

            /// <summary>
            /// <para>365 BIZNES.</para>
            /// </summary>
            [XmlEnum("14")]
            [Description("365 BIZNES")]
            Biznes365 = 14,

            /// <summary>
            /// <para>365 PRESTIŻ.</para>
            /// </summary>
            [XmlEnum("15")]
            [Description("365 PRESTIŻ")]
            Prestiz365 = 15,

            /// <summary>
            /// <para>365 PRESTIŻ PLUS.</para>
            /// </summary>
            [XmlEnum("16")]
            [Description("365 PRESTIŻ PLUS")]
            PrestizPlus365 = 16,

            /// <summary>
            /// <para>365 BUDŻET.</para>
            /// </summary>
            [XmlEnum("17")]
            [Description("365 BUDŻET")]
            Budzet365 = 17,

            /// <summary>
            /// <para>365 BIURO.</para>
            /// </summary>
            [XmlEnum("18")]
            [Description("365 BIURO")]
            Biuro365 = 18,

            /// <summary>
            /// <para>365 BIURO PLUS.</para>
            /// </summary>
            [XmlEnum("19")]
            [Description("365 BIURO PLUS")]
            BiuroPlus365 = 19,

            /// <summary>
            /// <para>ODCZYT.</para>
            /// </summary>
            [XmlEnum("20")]
            [Description("ODCZYT")]
            Odczyt = 20,

            /// <summary>
            /// <para>START ODCZYT.</para>
            /// </summary>
            [XmlEnum("21")]
            [Description("START ODCZYT")]
            StartOdczyt = 21,

            /// <summary>
            /// <para>365 PRESTIŻ PLUS ANY.</para>
            /// </summary>
            [XmlEnum("22")]
            [Description("365 PRESTIŻ PLUS ANY")]
            PrestizPlusAny365 = 22,

            /// <summary>
            /// <para>365 PRESTIŻ PLUS DUO.</para>
            /// </summary>
            [XmlEnum("23")]
            [Description("365 PRESTIŻ PLUS DUO")]
            PrestizPlusDuo365 = 23,

            /// <summary>
            /// <para>30 DNI PRESTIŻ.</para>
            /// </summary>
            [XmlEnum("24")]
            [Description("30 DNI PRESTIŻ")]
            Prestiz30Dni = 24,

            /// <summary>
            /// <para>30 DNI PRESTIŻ PLUS.</para>
            /// </summary>
            [XmlEnum("25")]
            [Description("30 DNI PRESTIŻ PLUS")]
            PrestizPlus30Dni = 25,

            /// <summary>
            /// <para>30 DNI BIURO.</para>
            /// </summary>
            [XmlEnum("26")]
            [Description("30 DNI BIURO")]
            Biuro30Dni = 26,

            /// <summary>
            /// <para>30 DNI BIURO PLUS.</para>
            /// </summary>
            [XmlEnum("27")]
            [Description("30 DNI BIURO PLUS")]
            BiuroPlus30Dni = 27,

            /// <summary>
            /// <para>ANY FAKTUROWANIE 10.</para>
            /// </summary>
            [XmlEnum("28")]
            [Description("ANY FAKTUROWANIE 10")]
            AnyFakturowanie10Dok = 28
        }

        /// <summary>
        /// <para>Stan licencji programu.</para>
        /// </summary>
        public enum LicenseState
        {
            /// <summary>
            /// <para>Niezainicjowany.</para>
            /// </summary>
            [Description("Inicjalna")]
            Init,

            /// <summary>
            /// <para>Licencja wstępna.</para>
            /// </summary>
            [Description("Wstępna")]
            Wstepna,

            /// <summary>
            /// <para>Licencja pełna.</para>
            /// </summary>
            [Description("Pełna")]
            Pelna,

            /// <summary>
            /// <para>Licencja ograniczona.</para>
            /// </summary>
            [Description("Ograniczona")]
            Ograniczona,

            /// <summary>
            /// <para>Licencja weekendowa.</para>
            /// </summary>
            [Description("Weekendowa")]
            Wekendowa
        }

        /// <summary>
        /// <para>Typ licencji programu.</para>
        /// </summary>
        public enum LicenseType
        {
            /// <summary>
            /// <para>Licencja główna.</para>
            /// </summary>
            [Description("Główna")]
            Glowna,
            /// <summary>
            /// <para>Licencja kliencka.</para>
            /// </summary>
            [Description("Kliencka")]
            Kliencka
        }

        /// <summary>
        /// Informacje o licencji.
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class License : Component
        {
            /// <summary>
            /// Null for licenses built from bare Parameters, as the license queries build them. In
            /// that case Variant falls back to VariantOriginal without any mapping.
            /// </summary>
            private readonly RalsavelAdmin parent;

            /// <summary>
            /// <para>Numer licencji programu.</para>
            /// </summary>
            [Category("License")]
            [Description("Numer licencji.")]
            public string Number { get; private set; }

            /// <summary>
            /// <para>Wariant licencji programu przeliczony według kodu produktu.</para>
            /// </summary>
            [Category("License")]
            [Description("Wariant licencji.")]
            public LicenseVariant Variant
            {
                // Maps the raw variant to its 365 form by the parent's product code. Example: with
                // ProductCode SferaHandel or JPK, a raw Biznes becomes Biznes365 and a raw Biuro
                // becomes Biuro365. Any other raw value, and any product code without a case here,
                // returns VariantOriginal unchanged.
                get
                {
                    // Without a parent the code is null and no mapping is tried.
                    ProductCodeId? productCode = parent?.ProductCode;
                    if (productCode != null)
                    {
                        switch (productCode)
                        {
                            // Handlowiec keeps its raw variant, as does any code not listed.
                            case ProductCodeId.Handlowiec:
                                break;
                            // Only Start is remapped for this product, to Start365.
                            case ProductCodeId.SferaMob:
                                if (VariantOriginal == LicenseVariant.Start)
                                    return LicenseVariant.Start365;
                                break;
                            case ProductCodeId.SferaHandel:
                            case ProductCodeId.JPK:
                                switch (VariantOriginal)
                                {
                                    case LicenseVariant.Biznes:
                                        return LicenseVariant.Biznes365;
                                    case LicenseVariant.Biuro:
                                        return LicenseVariant.Biuro365;
                                }
                                break;
                            // MobileAndroid maps to plain Biznes here, not to a 365 variant, so
                            // IsVariant365 stays false for it.
                            case ProductCodeId.SferaMobOdczyt:
                                if (VariantOriginal == LicenseVariant.MobileAndroid)
                                    return LicenseVariant.Biznes;
                                break;
                            // Only Biuro is remapped for this product, to Biuro365.
                            case ProductCodeId.RalsavelSferaGO:
                                if (VariantOriginal == LicenseVariant.Biuro)
                                    return LicenseVariant.Biuro365;
                                break;
                        }
                    }
                    return VariantOriginal;
                }
            }

            /// <summary>
            /// <para>To jest wariant licencji 365.</para>
            /// </summary>
            [Category("License")]
            [Description("To jest wariant licencji 365.")]
            public bool IsVariant365
            {
                get
                {
                    // Tests the mapped Variant, so a raw Biznes under SferaHandel counts as 365.
                    // The test is an explicit list of seven values. PPKPro, PrestizPlusAny365 and
                    // PrestizPlusDuo365 are not in it and give false.
                    LicenseVariant variant = Variant;
                    return variant == LicenseVariant.Start365 ||
                        variant == LicenseVariant.Biznes365 ||
                        variant == LicenseVariant.Prestiz365 ||
                        variant == LicenseVariant.PrestizPlus365 ||
                        variant == LicenseVariant.Budzet365 ||
                        variant == LicenseVariant.Biuro365 ||
                        variant == LicenseVariant.BiuroPlus365;
                }
            }

            /// <summary>
            /// <para>Wariant licencji programu z "surowej" postaci.</para>
            /// </summary>
            [Category("License")]
            [Description("Wariant licencji (zwrócony przez RalsavelAdmin).")]
            public LicenseVariant VariantOriginal { get; private set; }

            /// <summary>
            /// <para>To jest licencja wersji DEMO.</para>
            /// </summary>
            [Category("License")]
            [Description("Czy jest to wersja DEMO.")]
            public bool IsDemo { get; private set; }

            /// <summary>
            /// <para>Stan licencji programu.</para>
            /// </summary>
            [Category("License")]
            [Description("Status licencji.")]
            public LicenseState State { get; set; }

            /// <summary>
            /// <para>Stan licencji programu z "surowej" postaci.</para>
            /// </summary>
            [Category("License")]
            [Description("Status licencji (zwrócony przez RalsavelAdmin).")]
            public LicenseState StateOriginal { get; private set; }

            /// <summary>
            /// <para>Początek obowiązywania licencji.</para>
            /// </summary>
            [Category("License")]
            [Description("Początek obowiązywania licencji.")]
            public DateTime? Start { get; private set; }

            /// <summary>
            /// <para>Koniec obowiązywania licencji.</para>
            /// </summary>
            [Category("License")]
            [Description("Koniec obowiązywania licencji.")]
            public DateTime? Stop { get; private set; }

            /// <summary>
            /// <para>Nazwa firmy na którą jest wystawiona licencja.</para>
            /// </summary>
            [Category("License")]
            [Description("Nazwa firmy.")]
            public string CompanyName { get; private set; }

            /// <summary>
            /// <para>Ilość stanowisk komputerowych.</para>
            /// </summary>
            [Category("License")]
            [Description("Ilość stanowisk komputerowych.")]
            public int Computers { get; private set; }

            /// <summary>
            /// <para>Ilość zasobów (komputerów, artykułów, pracowników itp.).</para>
            /// </summary>
            [Category("License")]
            [Description("Ilość zasobów (ilość komputerów, artykułów, pracowników, ...).")]
            public int Resource { get; private set; }

            /// <summary>
            /// <para>Typ licencji</para>
            /// </summary>
            [Category("License")]
            [Description("Typ licencji")]
            public LicenseType? Type { get; private set; }

            /// <summary>
            /// <para>Wersja której dotyczy licencja.</para>
            /// </summary>
            [Category("License")]
            [Description("Wersja której dotyczy licencja")]
            public string Version { get; private set; }

            /// <summary>
            /// <para>Stan licencji "tekstowo" używany do wyświetlania informacji.</para>
            /// </summary>
            [Category("License")]
            [Description("Status licencji tekstowy.")]
            public string StateText => State switch
            {
                LicenseState.Wstepna => "Wstępna wygasa dnia " + Stop.Value.ToShortDateString(),
                LicenseState.Pelna => "Pełna" + (Stop.HasValue ? " wygasa dnia " + Stop.Value.ToShortDateString() : ""),
                LicenseState.Ograniczona => "Ograniczona wygasła dnia " + Stop.Value.ToShortDateString(),
                LicenseState.Wekendowa => "Weekendowa wygasa dnia " + Stop.Value.ToShortDateString(),
                _ => "",
            };

            /// <summary>
            /// <para>Nazwa firmy lub informacja, że jest to wersja demo.</para>
            /// </summary>
            [Category("License")]
            [Description("Nazwa firmy lub informacja że jest to wersja demo.")]
            public string Description
            {
                // A demo license shows a fixed demo notice instead of the company. Otherwise
                // CompanyName is returned, which is null when the source string had fewer than ten
                // fields.
                get => IsDemo ? "Baza danych jest użytkowana w trybie DEMONSTRACYJNYM" : CompanyName;
            }

            // Methods
            ///<summary>
            ///<para>Czyści wszystkie informacje o licencji.</para>
            ///</summary> 
            [DebuggerStepThrough]
            public void Clear()
            {
                // Resets all twelve properties to the values a fresh License has. LoginSimple and
                // Logout call it, so a failed login or a logout never leaves the previous license
                // visible through Licencja.
                Number = null;
                VariantOriginal = LicenseVariant.Init;
                IsDemo = false;
                // With State at Init, StateText returns an empty string and does not touch the
                // null Stop. The Wstepna, Ograniczona and Wekendowa texts need Stop to have a
                // value.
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
            /// <para>Konwertuje informacje o licencji na postać tekstową.</para>
            /// </summary>
            [DebuggerStepThrough]
            public string ToString(string prefix = "", string separator = ",")
                => prefix + "Numer: " + (Number ?? "n/a") + separator
                    + prefix + "Wariant: " + Variant.Description() + separator
                    + prefix + "Stan: " + StateText + separator
                    + prefix + "Firma: " + Description + separator
                    + prefix + "Komputerów: " + Computers.ToString() + separator
                    + prefix + "Zasobów: " + Resource.ToString()
                    + (Type.HasValue ? (separator + prefix + "Typ: " + Type.Description()) : "")
                    + (Version != null ? (separator + prefix + "Wersja: " + Version) : "");

            /// <summary>
            /// <para>Tworzy informację o licencji.</para>
            /// </summary>
            public License() => Clear();

            /// <summary>
            /// <para>Uwaga tylko dla celów wewnętrznych.</para>
            /// </summary>
            public License(Parameters prameters)
            {
                // Fields 1 to 6 are required and read by position: variant, computers, resources,
                // state, start and stop. Convert.ToInt32 throws FormatException on non-numeric
                // text. The enum casts accept numbers that have no member, which then print
                // through Description without a matching attribute.
                VariantOriginal = (LicenseVariant)Convert.ToInt32(prameters.Raw[1]);
                Computers = Convert.ToInt32(prameters.Raw[2]);
                Resource = Convert.ToInt32(prameters.Raw[3]);
                StateOriginal = (LicenseState)Convert.ToInt32(prameters.Raw[4]);
                // State starts as the raw state. It has a public setter, so callers may change it
                // later while StateOriginal keeps what the library sent.
                State = StateOriginal;
                // An empty or differently formatted date throws FormatException here, and the
                // calling methods turn it into RalsavelAdminException.
                Start = DateTime.ParseExact((string)prameters.Raw[5], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture).Date;
                // Stop is parsed the same exact way as Start, so both dates must be present in
                // yyyy-MM-dd form even for a license that has no end.
                Stop = DateTime.ParseExact((string)prameters.Raw[6], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture).Date;
                // Fields 9 to 12 are optional, and each is read only when the array is long
                // enough. Example: an 11-field string fills CompanyName and Number but leaves
                // Version null and Type unset.
                if (prameters.Raw.Length >= 10) CompanyName = prameters.Raw[9];
                if (prameters.Raw.Length >= 11) Number = prameters.Raw[10];
                if (prameters.Raw.Length >= 12) Version = prameters.Raw[11];
                // Type stays null without a thirteenth field. ToString adds its Typ entry only
                // when Type has a value.
                if (prameters.Raw.Length >= 13) Type = (LicenseType)Convert.ToInt32(prameters.Raw[12]);
                // Raw variants above 100 mark a demo: 100 is taken off and IsDemo is set. Example:
                // raw 102 gives Biznes with IsDemo true. Raw 100 itself is not above 100, so it
                // stays 100, with no matching member and no demo flag.
                if ((int)VariantOriginal > 100)
                {
                    VariantOriginal -= 100;
                    IsDemo = true;
                }
            }

            /// <summary>
            /// <para>Tworzy informację o licencji na podstawie parametrów logowania.</para>
            /// </summary>
            public License(RalsavelAdmin parent) : this(parent.Parametry) => this.parent = parent;
        }

        /// <summary>
        /// <para>Foldery używane przez RalsavelAdmin.</para>
        /// </summary>
        public sealed class Folders : Component
        {
            /// <summary>
            /// Every property asks the parent on each read, so nothing is cached, and each read
            /// makes a native call that also initializes the library when needed.
            /// </summary>
            private readonly RalsavelAdmin parent;

            /// <summary>
            /// <para>Folder w którym znajduje się aplikacja.</para>
            /// </summary>
            [Category("Paths")]
            [Description("Folder w którym znajduje się aplikacja np. C:\\Program Files (x86)\\RALSAVEL\\RALSAVEL Kaper.")]
            public string Aplikacji => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderAplikacji);

            /// <summary>
            /// <para>Folder wspólny producenta.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Program Files (x86)\\Common Files\\RALSAVEL.")]
            public string WspolnyProdcenta => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderWspolnyProdcenta);

            /// <summary>
            /// <para>Folder konfiguracji produktu użytkownika.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\ProgramData\\RALSAVEL\\Konfiguracje.")]
            public string KonfiguracjiProduktuUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProduktuUzytkownika);

            /// <summary>
            /// <para>Folder konfiguracji użytkownika.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\AppData\\Roaming\\RALSAVEL\\Konfiguracje.")]
            public string KonfiguracjiUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiUzytkownika);

            /// <summary>
            /// <para>Folder konfiguracji producenta.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\ProgramData\\RALSAVEL\\Konfiguracje\\RALSAVEL Kaper.")]
            public string KonfiguracjiProducenta => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProducenta);

            /// <summary>
            /// <para>Folder konfiguracji produktu.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\AppData\\Roaming\\RALSAVEL\\Konfiguracje\\RALSAVEL Kaper.")]
            public string KonfiguracjiProduktu => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiProduktu);

            /// <summary>
            /// <para>Folder konfiguracji instancji.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\ProgramData\\RALSAVEL\\Konfiguracje\\C__Program Files (x86)_RALSAVEL_Kaper.")]
            public string KonfiguracjiInstancji => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiInstancji);

            /// <summary>
            /// <para>Folder konfiguracji instancji użytkownika.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\AppData\\Roaming\\RALSAVEL\\Konfiguracje\\C__Program Files (x86)_RALSAVEL_Kaper.")]
            public string KonfiguracjiInstancjiUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderKonfiguracjiInstancjiUzytkownika);

            /// <summary>
            /// <para>Folder DOKUMENTY użytkownika.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\Documents.")]
            public string DokumentowUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderDokumentowUzytkownika);

            /// <summary>
            /// <para>Folder PULPIT użytkownika.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\Desktop.")]
            public string PulpituUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderPulpituUzytkownika);

            /// <summary>
            /// <para>Folder Temp.</para>
            /// </summary>
            [Category("Paths")]
            [Description("np. C:\\Users\\uzytkownik\\AppData\\Local\\Temp.")]
            public string TymczasowyUzytkownika => parent.GetPath(UnSafeNativeMethods.PathsIds.FolderTymczasowyUzytkownika);

            /// <summary>
            /// <para>Tworzy obiekt folderów.</para>
            /// </summary>
            public Folders(RalsavelAdmin parent) => this.parent = parent;
        }

        /// <summary>
        /// <para>Parametry aplikacji uyskiwane w trakcie logowania.</para>
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class Parameters : Component
        {
            /// <summary>
            /// <para>Czyści parametry. Wartości będą ustawione domyślnie.</para>
            /// </summary>
            internal void Clear()
            {
                // Raw becomes null too, so a License must not be built from a cleared Parameters,
                // because its constructor indexes Raw.
                Raw = null;
                ConnectionString = null;
                Server = null;
                Database = null;
                UserName = null;
            }

            /// <summary>
            /// <para>Konwertuje dane przechowywane w polach na postać tekstową.</para>
            /// </summary>
            [DebuggerStepThrough]
            public string ToString(string prefix = "", string separator = ",")
                => prefix + "Serwer: " + Server + separator
                    + prefix + "Baza danych: " + Database + separator
                    + prefix + "Użytkownik: " + UserName;

            /// <summary>
            /// <para>Tworzy nowy pusty obiekt.</para>
            /// </summary>
            public Parameters() => Clear();

            /// <summary>
            /// <para>Uwaga tylko dla celów wewnętrznych.</para>
            /// </summary>
            public Parameters(string rawParameters, string connectionString)
            {
                // A null rawParameters throws NullReferenceException here, and the calling methods
                // wrap it as a RalsavelAdminException.
                Raw = rawParameters.Split(',');

                // Index 8 is the last field always read, so nine fields is the minimum, and
                // License reads up to index 12 when present. Fields are split on every comma, so a
                // value containing a comma would shift all later fields. Example: "a,b,c" has
                // three fields and is rejected here.
                if (Raw.Length < 9)
                    throw new RalsavelAdminCriticalException("Liczba parametrów pobrana z modułu RalsavelAdmin jest nieprawidłowa!");

                // Field 0 is the user name, which is empty for integrated logins (see Integrated).
                // Fields 7 and 8 are the server and the database.
                UserName = Raw[0];
                Server = Raw[7];
                Database = Raw[8];
                // Kept as given. The license queries pass an empty string, so their Parameters
                // carry no connection string.
                ConnectionString = connectionString;
            }

            /// <summary>
            /// <para>Parametry otrzymane od modułu logowania.</para>
            /// </summary>
            [Category("Login information")]
            [Description("Parametry otrzymane od modułu logowania.")]
            public string[] Raw { get; private set; }

            /// <summary>
            /// <para>Łańcuch łączenia do bazy danych ustawiany w RalsavelAdmin podczas logowania.</para>
            /// </summary>
            [Category("Login information")]
            [Description("Łańcuch łącznia z bazą danych - uzupełniany przez Login.")]
            [SettingsBindable(true)]
            public string ConnectionString { get; private set; }

            /// <summary>
            /// <para>Nazwa serwera bazy danych.</para>
            /// </summary>
            [Category("Login information")]
            [Description("Nazwa serwera bazy danych.")]
            public string Server { get; private set; }

            /// <summary>
            /// <para>Nazwa bazy danych.</para>
            /// </summary>
            [Category("Login information")]
            [Description("Nazwa bazy danych.")]
            public string Database { get; private set; }

            /// <summary>
            /// <para>Nazwa użytkownika aplikacji.<br />
            /// Dla integrowanego logowania jest to pusta wartość.</para>
            /// </summary>
            [Category("Login information")]
            [Description("Nazwa użytkownika aplikacji.")]
            public string UserName { get; private set; }

            /// <summary>
            /// A null or empty UserName means integrated login, and
            /// GetRalsavelDBaseConnStrServiceApp uses that to pick LoginType.Integrated. A cleared
            /// Parameters has a null UserName, so it also counts as integrated.
            /// </summary>
            [Category("Login information")]
            [Description("Logowanie integrated")]
            internal bool Integrated => string.IsNullOrEmpty(UserName);

        }

        /// <summary>
        /// <para>Obsługa hasła użytkownika aplikacji.<br />
        /// Pozwala sprawdzić i zakodować hasło oraz ustawić kontekst pracy biblioteki RalsavelAdmin.dll.</para>
        /// </summary>
        public sealed class Password : Component
        {
            /// <summary>
            /// Supplies the owner window, the login state and the login connection string that the
            /// context methods need.
            /// </summary>
            private readonly RalsavelAdmin parent;

            /// <summary>
            /// <para>Nazwa serwera bazy danych - Kontekst obsługi haseł.</para>
            /// </summary>
            [Category("Context")]
            [Description("Nazwa serwera bazy danych - Kontekst obsługi haseł.")]
            public string Server { get; private set; }

            /// <summary>
            /// <para>Nazwa bazy danych - Kontekst obsługi haseł.</para>
            /// </summary>
            [Category("Context")]
            [Description("Nazwa bazy danych - Kontekst obsługi haseł.")]
            public string Database { get; private set; }

            /// <summary>
            /// <para>Nazwa użytkownika bazy danych - Kontekst obsługi haseł</para>
            /// </summary>
            [Category("Context")]
            [Description("Nazwa użytkownika bazy danych - Kontekst obsługi haseł.")]
            public string UserName { get; private set; }

            /// <summary>
            /// <para>Hasło użytkownika bazy danych - Kontekst obsługi haseł</para>
            /// </summary>
            [Category("Context")]
            [Description("Hasło użytkownika bazy danych - Kontekst obsługi haseł.")]
            public string UserPassword { get; private set; }

            /// <summary>
            /// <para>Aktualny kontekst jest kontekstem logowania.</para>
            /// </summary>
            [Category("Context")]
            [Description("Aktualny kontekst jest kontekstem logowania do bazy danych/aplikacji.")]
            public bool IsLoginContext
            {
                get
                {
                    // Parses the login connection string on each read and compares it with the
                    // stored context. Server and database are compared ignoring case, while user
                    // name and password must match exactly. The result is false whenever the
                    // parent is not logged in.
                    SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(parent.Parametry.ConnectionString);
                    return parent.IsLoggedIn && Server.Equals(connectionString.DataSource, StringComparison.InvariantCultureIgnoreCase) &&
                      Database.Equals(connectionString.InitialCatalog, StringComparison.InvariantCultureIgnoreCase) &&
                      UserName == connectionString.UserID && UserPassword == connectionString.Password;
                }
            }

            // Methods
            /// <summary>
            /// <para>Sprawdza, czy podane hasło odpowiada zakodowanemu hasłu.</para>
            /// </summary>
            /// <param name="newPlainPassword">Hasło do sprawdzenia.</param>
            /// <param name="currentEncodedPassword">Aktualne zakodowane hasło.</param>
            /// <param name="userId">Identyfikator użytkownika.</param>
            /// <returns><b>true</b> gdy hasło jest poprawne.</returns>
            [SecurityCritical]
            [DebuggerStepThrough]
            [HandleProcessCorruptedStateExceptions]
            public bool IsCorrect(string newPlainPassword, string currentEncodedPassword, int userId)
            {
                // Initialization runs before the try, so its RalsavelAdminCriticalException and
                // CheckPlatform's ApplicationException reach the caller unwrapped. The handlers
                // below translate only what the native call itself throws. The other Password
                // methods follow the same pattern.
                parent.InitializeRalsavelAdmin();
                try
                {
                    // The last id is always 0 here, and any nonzero result counts as a match.
                    int result = UnSafeNativeMethods.IsPasswordCorrect(newPlainPassword, currentEncodedPassword, userId, 0);
                    return result != 0;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania biblioteki RalsavelAdmin.dll wystąpił problem: " + ex.Message);
                }
            }

            /// <summary>
            /// <para>Koduje hasło dla podanego identyfikatora użytkownika.</para>
            /// </summary>
            [DebuggerStepThrough]
            [HandleProcessCorruptedStateExceptions]
            [SecurityCritical]
            public string Encode(string password, int userID)
            {
                parent.InitializeRalsavelAdmin();
                // The builder's capacity sets the size of the buffer handed to the library, so 128
                // characters is all the room for the encoded password.
                StringBuilder encodePwd = new StringBuilder(128);
                try
                {
                    UnSafeNativeMethods.EncodePassword(password, encodePwd, userID, 0);
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania biblioteki RalsavelAdmin.dll wystąpił problem: " + ex.Message);
                }
                return encodePwd.ToString();
            }

            /// <summary>
            /// <para>Ustawia kontekst obsługi haseł na podany serwer, bazę danych i użytkownika.</para>
            /// </summary>
            [DebuggerStepThrough]
            [HandleProcessCorruptedStateExceptions]
            [SecurityCritical]
            public bool SetContext(string server, string database, string userName, string userPassword)
            {
                parent.InitializeRalsavelAdmin();
                try
                {
                    // Uses the process main window as owner. The stored context is changed only
                    // when the library reports success, so a failed switch keeps the previous
                    // server, database, user and password.
                    bool result = UnSafeNativeMethods.SetPWDContext(parent.MainFormHandle, server, database, userName, userPassword) != 0;
                    if (result)
                    {
                        Server = server;
                        Database = database;
                        UserName = userName;
                        UserPassword = userPassword;
                    }
                    return result;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania biblioteki RalsavelAdmin.dll wystąpił problem: " + ex.Message);
                }
            }

            /// <summary>
            /// <para>Ustawia kontekst obsługi haseł na podstawie łańcucha połączenia (serwer, baza, użytkownik i hasło).</para>
            /// </summary>
            public bool SetContext(string connectionString)
            {
                // Reads DataSource, InitialCatalog, UserID and Password from the string. Keys that
                // are absent come back as empty strings, and those empty strings are sent to the
                // library as they are.
                SqlConnectionStringBuilder surceConnectionString = new SqlConnectionStringBuilder(connectionString);
                return SetContext(surceConnectionString.DataSource, surceConnectionString.InitialCatalog, surceConnectionString.UserID, surceConnectionString.Password);
            }

            /// <summary>
            /// <para>Przywraca kontekst obsługi haseł zgodnie z danymi otrzymanymi podczas logowania.</para>
            /// </summary>
            public bool RestoreContext() => parent.IsLoggedIn && SetContext(parent.Parametry.ConnectionString);

            /// <summary>
            /// <para>Tworzy nowy obiekt.</para>
            /// </summary>
            public Password(RalsavelAdmin parent)
            {
                // Takes the parent's current login connection string as the starting context. In
                // the RalsavelAdmin constructor that string is still null, because Parameters
                // starts cleared. LoginSimple creates a new Password after each successful login,
                // so the context then reflects the new login.
                this.parent = parent;
                SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(parent.Parametry.ConnectionString);
                Server = connectionString.DataSource;
                Database = connectionString.InitialCatalog;
                UserName = connectionString.UserID;
                UserPassword = connectionString.Password;
            }
        }

        /// <summary>
        /// <para>Typ połączenia ADO/NET.</para>
        /// </summary>
        public enum ConnectionType
        {
            /// <summary>
            /// <para>Clarion.</para>
            /// </summary>
            Clarion = 1,
            /// <summary>
            /// <para>ADO.</para>
            /// </summary>
            ADO = 2,
            /// <summary>
            /// <para>NET.</para>
            /// </summary>
            NET = 6
        }

        /// <summary>
        /// <para>Interfejs informacji o bazie danych aplikacji.</para>
        /// </summary>
        public interface IProductDatabaseItem
        {
            /// <inheritdoc/>
            string ToString();
            /// <inheritdoc/>
            bool Equals(object obj);
            /// <inheritdoc/>
            int GetHashCode();

            /// <summary>
            /// <para>Serwer na którym znajduje się baza danych.</para>
            /// </summary>
            string Server { get; }

            /// <summary>
            /// <para>Nazwa bazy danych.</para>
            /// </summary>
            string Name { get; }

            /// <summary>
            /// <para>Kod produktu właściciela bazy danych.</para>
            /// </summary>
            ProductCodeId ProductCode { get; }
        }

        /// <summary>
        /// <para>Informacje o bazie danych aplikacji.</para>
        /// </summary>
        [DebuggerDisplay("{ToString(),nq}")]
        public sealed class ProductDatabaseItem : Component, RalsavelAdmin.IProductDatabaseItem
        {
            /// <summary>
            /// <para>Serwer na którym znajduje się baza danych.</para>
            /// </summary>
            [DisplayName("Serwer")]
            public string Server { get; private set; }

            /// <summary>
            /// <para>Nazwa bazy danych.</para>
            /// </summary>
            [DisplayName("Nazwa bazy danych")]
            public string Name { get; private set; }

            /// <summary>
            /// <para>Kod produktu właściciela bazy danych.</para>
            /// </summary>
            [DisplayName("Nazwa produktu")]
            public ProductCodeId ProductCode { get; private set; }

            /// <summary>
            /// <para>Wersja produktu.</para>
            /// </summary>
            [DisplayName("Numer wersji")]
            public Version Version { get; private set; }

            /// <summary>
            /// <para>Tworzy nowy obiekt.</para>
            /// </summary>
            public ProductDatabaseItem(string server, string name, ProductCodeId productCode, Version version)
            {
                Server = server;
                Name = name;
                ProductCode = productCode;
                Version = version;
            }

            /// <inheritdoc/>
            public override string ToString() => Server + " " + Name + " - " + ProductCode.Description() + " " + Version?.ToString();

            /// <inheritdoc/>
            public override bool Equals(object obj)
            {
                // Objects of other types fall back to base equality. Two items are equal when
                // server and name match ignoring case and product code and version are equal.
                // Otherwise reference equality from base still applies. GetHashCode upper-cases
                // server and name, so items that are equal ignoring case also hash alike.
                if (!(obj is ProductDatabaseItem objProductDatabase)) return base.Equals(obj);
                return (Server.Equals(objProductDatabase.Server, StringComparison.InvariantCultureIgnoreCase) &&
                    Name.Equals(objProductDatabase.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    ProductCode == objProductDatabase.ProductCode && Version.Equals(objProductDatabase.Version)) || base.Equals(obj);
            }

            /// <inheritdoc/>
            public override int GetHashCode() => Server.ToUpperInvariant().GetHashCode() ^ Name.ToUpperInvariant().GetHashCode() ^
                ProductCode.GetHashCode() ^ Version.GetHashCode();
        }

        /// <summary>
        /// The background thread started by Login. LoginProcedure clears it when it finishes, and
        /// Dispose aborts it if it is still set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Thread loginThread;

        /// <summary>
        /// Server of the last successful LoginSimple. The next login sends it together with the
        /// process id in loginParameters. Logout does not clear it.
        /// </summary>
        private string lastLoggedServer;
        /// <summary>
        /// Static count of instances that have been constructed and not yet disposed.
        /// UnInitializeRalsavelAdmin unloads the library only while this count is at most 1,
        /// meaning the caller is the last instance.
        /// </summary>
        private static int instancesCount;
        /// <summary>
        /// A plain lock object, one per instance. It keeps this instance's native calls from
        /// overlapping, but two different instances can still call the library at the same time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object singleCallSemaphore = new object();

        /// <summary>
        /// <para>Kod produktu.</para>
        /// </summary>
        [Category("Product information")]
        [Description("Kod produktu PrgKod.")]
        public ProductCodeId ProductCode { get; private set; }

        /// <summary>
        /// <para>Wersja produktu, numer integer.</para>
        /// </summary>
        [Category("Versions")]
        [Description("Wersja produktu.")]
        public int ProductVersion { get; private set; }

        /// <summary>
        /// <para>Wersja wspólna, numer integer.</para>
        /// </summary>
        [Category("Versions")]
        [Description("Wersja wspólna.")]
        public int CommonVersion { get; private set; }

        /// <summary>
        /// <para>Wersja wspólna i produktu w postaci 'double' (wersja wspólna + wersja produktu / 10000).</para>
        /// </summary>
        [Category("Versions")]
        [Description("Wersja wspólna i produktu czyli wersja bazy.")]
        public double CommonProductVersion => CommonVersion + (ProductVersion / 10000.0);

        /// <summary>
        /// <para>Wersja produktu tekstowa.</para>
        /// </summary>
        [Category("Versions")]
        [Description("Wersja produktu tekstowa.")]
        public string ProductVersionText
        {
            // Reads the integer as major*1000 + minor*10 + build. Example: 12345 gives a = 12, b =
            // 345, c = 5, then b = 34, printed as "12.34.5". D2 pads a one-digit minor, so 12055
            // prints "12.05.5".
            get
            {
                int a = ProductVersion / 1000;
                int b = ProductVersion % 1000;
                int c = b % 10;
                b /= 10;
                return String.Format("{0}.{1:D2}.{2}", a, b, c);
            }
        }

        /// <summary>
        /// <para>Wersja wydania produktu.</para>
        /// </summary>
        [Category("Versions")]
        [Description("Wersja wydania produktu.")]
        public int ReleaseVersion { get; private set; }

        /// <summary>
        /// <para>Foldery używane przez RalsavelAdmin.</para>
        /// </summary>
        [Category("Login information")]
        [Description("Foldery RalsavelAdmin.")]
        public Folders Foldery { get; protected set; }

        /// <summary>
        /// Parametry licencji aplikacji po zalogowaniu się.
        /// </summary>
        [Category("Login information")]
        [Description("Dane o licencji.")]
        public License Licencja { get; protected set; }

        /// <summary>
        /// <para>Parametry aplikacji uyskiwane w trakcie logowania.</para>
        /// </summary>
        [Category("Login information")]
        [Description("Parametry ustalone podczas logowania.")]
        public Parameters Parametry { get; protected set; }

        /// <summary>
        /// <para>Obsługa hasła użytkownika aplikacji.</para>
        /// </summary>
        [Category("Login information")]
        [Description("Obsługa hasła użytkownika aplikacji.")]
        public Password Haslo { get; protected set; }

        /// <summary>
        /// Owner window for native dialogs. Process.MainWindowHandle is zero when the process has
        /// no main window, for example in a service, and each read fetches a fresh Process object.
        /// </summary>
        private IntPtr MainFormHandle => Process.GetCurrentProcess().MainWindowHandle;

        /// <summary>
        /// <para>Identyfikator bieżącego procesu.</para>
        /// </summary>
        [Category("Login information")]
        [Description("Identyfikator procesu.")]
        public int HostProcess => Process.GetCurrentProcess().Id;

        #region EventHandles

        /// <summary>
        /// <para>Zdarzenie przed logowaniem. Ustawienie <b>Cancel</b> przerywa logowanie.
        /// <b>Uwaga</b> to zdarzenie wywoływane jest tylko w metodzie <see cref="RalsavelAdmin.Login">Login()</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie przed logowaniem do bazy danych/aplikacji (dotyczy Login()).")]
        public event CancelEventHandler BeforeLogin;

        /// <summary>
        /// <para>Zdarzenie po poprawnym zalogowaniu, przed <see cref="AfterLogin">AfterLogin</see>.
        /// Ustawienie <b>Cancel</b> powoduje wylogowanie.
        /// <b>Uwaga</b> to zdarzenie wywoływane tylko w metodzie <see cref="RalsavelAdmin.Login">Login()</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie w trakcie logowania do bazy danych/aplikacji (dotyczy Login()).")]
        public event CancelEventHandler VerifyLogin;

        /// <summary>
        /// <para>Zdarzenie po zalogowaniu się do aplikacji.
        /// <b>Uwaga</b> to zdarzenie wywoływane tylko w metodzie <see cref="RalsavelAdmin.Login">Login()</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie po logowaniu do bazy danych/aplikacji (dotyczy Login()).")]
        public event EventHandler AfterLogin;

        /// <summary>
        /// <para>Zdarzenie przed wylogowaniem. Ustawienie <b>Cancel</b> przerywa wylogowanie, o ile nie jest ono wymuszone.
        /// <b>Uwaga</b> to zdarzenie wywoływane tylko w metodzie <see cref="RalsavelAdmin.Logout">Logout()</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie przed wylogowaniem z bazy danych/aplikacji (dotyczy Logout()).")]
        public event CancelEventHandler BeforeLogout;

        /// <summary>
        /// <para>Zdarzenie po wylogowaniu się z aplikacji.
        /// Uwaga to zdarzenie wywoływane tylko w metodzie <see cref="RalsavelAdmin.Logout">Logout()</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie po wylogowaniu z bazy danych/aplikacji (dotyczy Logout()).")]
        public event EventHandler AfterLogout;

        /// <summary>
        /// <para>Zdarzenie występujące przy zmianie właściwości
        /// <see cref="DuringLogon">DuringLogon</see> i <see cref="DuringLogout">DuringLogout</see>.</para>
        /// </summary>
        [Category("Login/Logout")]
        [Description("Zdarzenie gdy status logowania do bazy danych/aplikacji zmienia się (dotyczy metod Login() Logout() oraz IsLoggedIn, DuringLogon, DuringLogout).")]
        public event EventHandler LoggedInStateChanged;

        /// <summary>
        /// Set to true only at the end of a successful LoginSimple. Set to false at the start of
        /// every LoginSimple and by Logout. The database calls that check it throw
        /// RalsavelAdminNotLoggedInException while it is false.
        /// </summary>
        [Category("Login information")]
        [Description("Czy zalogowano do bazy danych/aplikacji poprawnie (dotyczy Login() i LoginSimlple()).")]
        public bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Raises LoggedInStateChanged only when the value actually changes, so setting it to its
        /// current value is silent.
        /// </summary>
        [Category("Login information")]
        [Description("Czy proces / wątek logowania do bazy danych/aplikacji aktualnie trwa (dotyczy Login()).")]
        public bool DuringLogon
        {
            get => duringLogon;
            private set
            {
                if (value != duringLogon)
                {
                    duringLogon = value;
                    LoggedInStateChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Unlike DuringLogon, this setter raises LoggedInStateChanged on every assignment. Each
        /// Logout that gets past its guard therefore raises the event twice, once at the start and
        /// once in finally.
        /// </summary>
        [Category("Login information")]
        [Description("Czy proces wylogowania z bazy aktualnie trwa (dotyczy Logout()).")]
        public bool DuringLogout
        {
            get => duringLogout;
            private set
            {
                duringLogout = value;
                LoggedInStateChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Login and Logout return at once while either of these flags is set, which keeps a logon
        /// and a logout from overlapping on one instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool duringLogon;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool duringLogout;

        // Set by the first Dispose, so the instance leaves the count once.
        private bool disposed;

        #endregion

        /// <summary>
        /// <para>Tworzy obiekt z podanymi parametrami.</para>
        /// </summary>
        public RalsavelAdmin(ProductCodeId productCode, int productVersion, int commonVersion)
        {
            // Dispose decrements the count once, guarded by the disposed flag, so construction and
            // disposal stay paired.
            instancesCount++;
            ProductCode = productCode;
            ProductVersion = productVersion;
            CommonVersion = commonVersion;
            // Takes the revision, the fourth component, of the executing assembly's file version.
            // Version.Revision is -1 when the version string has only three parts.
            ReleaseVersion = new Version(AssemblyExtensions.GetAttribute<AssemblyFileVersionAttribute>(Assembly.GetExecutingAssembly(), true).Version).Revision;
            // Folders needs only the parent reference, and License and Parameters start cleared.
            // Password is created last because it reads Parametry.ConnectionString.
            Foldery = new Folders(this);
            Licencja = new License();
            Parametry = new Parameters();
            Haslo = new Password(this);
        }

        /// <summary>
        /// <para>Tworzy obiekt; wersja produktu jest ustalana z wersji zestawu.</para>
        /// </summary>
        public RalsavelAdmin(ProductCodeId productCode, int commonVersion)
            : this(productCode, 0, commonVersion)
        {
            Version productVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Replaces the 0 passed to the main constructor with major*1000 + minor*10 + build,
            // the layout ProductVersionText takes apart again. Example: Major 12, Minor 34, Build
            // 5 gives 12000 + 340 + 5 = 12345. A Minor above 99 or a Build above 9 would spill
            // into the next digit group.
            ProductVersion = productVersion.Major * 1000 + productVersion.Minor * 10 + productVersion.Build;
        }

        /// <summary>
        /// <para>Tworzy obiekt z parametrami z atrybutów zestawu.</para>
        /// </summary>
        public RalsavelAdmin() : this(
            AssemblyExtensions.GetAttribute<AssemblyProductCodeAttribute>(Assembly.GetExecutingAssembly(), true).ProductCode,
            AssemblyExtensions.GetAttribute<AssemblyCommonVersionAttribute>(Assembly.GetExecutingAssembly(), true).CommonVersion)
        {
        }

        /// <summary>
        /// <para>Czyści zasoby.</para>
        /// </summary>
        ~RalsavelAdmin() => Dispose(false);

        /// <summary>
        /// <para>Inicjuje RalsavelAdmin, ale tylko, gdy nie został jeszcze zainicjowany.</para>
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        [DebuggerStepThrough]
        public void InitializeRalsavelAdmin()
        {
            // Runs on every call, not only the first, and sits outside any try, so its exception
            // reaches the caller unchanged.
            UnSafeNativeMethods.CheckPlatform();
            // The initialization flag is static, so Admin2Ralsavel runs once per process and not
            // once per instance. The check is made outside the lock, so two threads calling at the
            // same moment could both initialize.
            if (!UnSafeNativeMethods.RalsavelAdminIsInitialized)
            {
                // Only a damaged image or a missing file is translated below. Any other exception
                // from the initializer, such as a missing entry point, reaches the caller
                // unchanged.
                try
                {
                    // The flag is set only after the call returns, so if the call throws, the next
                    // call tries to initialize again.
                    UnSafeNativeMethods.Initialize(IntPtr.Zero);
                    UnSafeNativeMethods.RalsavelAdminIsInitialized = true;
                }
                catch (BadImageFormatException ex)
                {
                    throw new RalsavelAdminCriticalException("Plik biblioteki RalsavelAdmin.dll jest uszkodzony.\n" + ex.Message);
                }
                catch (DllNotFoundException)
                {
                    throw new RalsavelAdminCriticalException("Brak pliku biblioteki RalsavelAdmin.dll");
                }
            }
        }

        /// <summary>
        /// <para>Odładowuje RalsavelAdmin.dll, gdy istnieje tylko jedna instancja obiektu.</para>
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool UnInitializeRalsavelAdmin()
        {
            // Example: with two live instances the count is 2. Nothing is unloaded, the flag stays
            // set and the method returns false. After one instance is disposed the count is 1, and
            // the remaining instance's Dispose, or an explicit call, frees the module.
            lock (singleCallSemaphore)
            {
                if (UnSafeNativeMethods.RalsavelAdminIsInitialized && instancesCount <= 1)
                {
                    // A failed unload throws before the flag is cleared, so the shared state still
                    // says the library is initialized.
                    if (!UnSafeNativeMethods.UnloadLibrary()) throw new RalsavelAdminCriticalException("Problem z odładowaniem biblioteki RalsavelAdmin.dll");
                    UnSafeNativeMethods.RalsavelAdminIsInitialized = false;
                }
            }
            // Returns true whenever the library is not initialized after the call, including when
            // it was never initialized.
            return !UnSafeNativeMethods.RalsavelAdminIsInitialized;
        }

        /// <inheritdoc/>
        protected void Dispose()
        {
            // Suppressing finalization after the managed dispose means the finalizer will not run
            // Dispose(false) later for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc/>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Both this class's finalizer and Component's call here, and Dispose may be called
            // again: only the first call counts.
            if (disposed) return;
            disposed = true;
            // The login thread is aborted first. LoginProcedure's catch filter lets
            // ThreadAbortException pass, so the abort is not posted back as an error, while that
            // method's finally still runs.
            if (loginThread != null)
            {
                loginThread.Abort();
                loginThread = null;
            }
            // The logout is forced, so a BeforeLogout handler cannot cancel it. Logout still
            // returns at once while a logon or logout is in progress.
            if (IsLoggedIn) Logout(true);
            // The instance is still counted when UnInitializeRalsavelAdmin runs, which unloads the
            // library only when this is the one instance left.
            UnInitializeRalsavelAdmin();
            instancesCount--;
            // Child components are disposed only on an explicit Dispose. When this runs from the
            // finalizer, they may already have been finalized themselves.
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
        /// <para>Otwiera okno Administratora biblioteki RalsavelAdmin.dll.</para>
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public void Administrator()
        {
            // The instance lock covers both the initialization and the administrator call, so
            // other locked calls on this instance wait until the native call returns.
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    // The "\0" text reaches the library as an empty ANSI string.
                    UnSafeNativeMethods.Administrator(MainFormHandle, "\0", (int)ProductCode);
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Administrator zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Administrator zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania Administratora wystąpił problem: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// <para>Logowanie do aplikacji w bieżącym wątku (bez zdarzeń).<br />
        /// Po poprawnym logowaniu ustawia parametry, licencję i obsługę hasła.</para>
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool LoginSimple()
        {
            // Holds the instance lock for the whole login, so other locked calls on this instance
            // wait until the native login returns. Login runs this on its background thread.
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    // State and data are reset before the native call. A failed login therefore
                    // leaves the object logged out with a cleared license and parameters, even if
                    // it was logged in before.
                    IsLoggedIn = false;
                    Licencja.Clear();
                    Parametry.Clear();
                    // The capacities give the library 2048 characters for each returned string.
                    StringBuilder connectionString = new StringBuilder(2048);
                    StringBuilder loginParameters = new StringBuilder(2048);
                    // The appended null character ends the text the library sees at that point, so
                    // the connection string goes in empty.
                    connectionString.Append('\0');
                    // Example: after a login to server SRV with process id 4321, the seed is
                    // "SRV,4321". Before any successful login it is empty.
                    loginParameters.Append((lastLoggedServer != null ? lastLoggedServer + "," + HostProcess.ToString() : "") + "\0");
                    UnSafeNativeMethods.Login(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, connectionString, loginParameters, IntPtr.Zero);
                    // Success means the library returned both strings non-empty. Otherwise the
                    // method returns false with IsLoggedIn still false.
                    if (connectionString.Length != 0 && loginParameters.Length != 0)
                    {
                        // Order matters here. License(this) and Password(this) read Parametry, so
                        // it has to be replaced first. A parameter string with fewer than nine
                        // fields, or with a bad number or date, throws at this point and is caught
                        // below.
                        Parametry = new Parameters(loginParameters.ToString(), connectionString.ToString());
                        Licencja = new License(this);
                        Haslo = new Password(this);
                        // Remembered here and used as the seed for the next LoginSimple.
                        lastLoggedServer = Parametry.Server;
                        IsLoggedIn = true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
            return IsLoggedIn;
        }

        /// <summary>
        /// <para>Ciche przygotowanie logowania do bazy danych oraz ustawienie JPK dla bazy źródłowej.</para>
        /// </summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public bool BeforeLoginSilent(string server, string database, string userName, bool integratedOrRALSAVELKing, ProductCodeId sourceProductCode, string sourceDatabase, string sourceVersion)
        {
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                // Połączenie z bazą dla procedur JPK_BIURO
                try
                {
                    // true selects Integrated, sent as 0, and false selects RALSAVEL_King, sent as
                    // 1. The instance's product code goes first and sourceProductCode last.
                    UnSafeNativeMethods.BeforeLoginAppSilent((int)ProductCode, server, database, userName, integratedOrRALSAVELKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.RALSAVEL_King, (int)sourceProductCode);
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
                // Ustawienie JPK
                try
                {
                    // Reached only when the first call did not throw. The source database, product
                    // code and version text are sent as given.
                    UnSafeNativeMethods.BeforeRunApp2Jpk(sourceDatabase, (int)sourceProductCode, sourceVersion);
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces logowania zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
            // The method only ever returns true. Every failure is reported by an exception
            // instead.
            return true;
        }

        /// <summary>
        /// <para>Logowanie do aplikacji w osobnym wątku ze zgłaszaniem zdarzeń logowania.</para>
        /// </summary>
        [DebuggerStepThrough]
        public void Login(SynchronizationContext context = null)
        {
            // Returns silently while a logon or logout is running, so a second call cannot start a
            // second login thread.
            if (DuringLogon || DuringLogout) return;
            // The context is captured here, on the calling thread. LoginProcedure uses it to run
            // the event handlers on that thread. Without one, for example where no UI context
            // exists, the handlers run on the login thread.
            if (context == null) context = SynchronizationContext.Current;
            try
            {
                // An existing session is logged out first without force, so a BeforeLogout handler
                // can veto the new login. The next check then returns and keeps the old session.
                if (IsLoggedIn)
                {
                    // The comparison with Current decides whether to dispatch through the context
                    // or call directly. On the context's own thread the two are equal, so the call
                    // is direct.
                    if (context != null && context != SynchronizationContext.Current)
                        context.SendEx((_) => Logout(false), null);
                    else
                        Logout(false);
                }
                if (IsLoggedIn) return;
                // DuringLogon is set before the BeforeLogin handlers run, so those handlers
                // already see the flag and LoggedInStateChanged has already fired.
                if (context != null && context != SynchronizationContext.Current)
                    context.SendEx((_) => { DuringLogon = true; }, null);
                else
                    DuringLogon = true;
                if (BeforeLogin != null)
                {
                    CancelEventArgs beforeArgs = new CancelEventArgs();
                    if (context != null && context != SynchronizationContext.Current)
                        context.SendEx((_) => { BeforeLogin(this, beforeArgs); }, null);
                    else
                        BeforeLogin(this, beforeArgs);
                    // A cancel from BeforeLogin clears DuringLogon again, and no thread is
                    // started.
                    if (beforeArgs.Cancel)
                    {
                        if (context != null && context != SynchronizationContext.Current)
                            context.SendEx((_) => { DuringLogon = false; }, null);
                        else
                            DuringLogon = false;
                        return;
                    }
                }
                // A background thread does not keep the process alive on exit. The context travels
                // to LoginProcedure as the thread's start argument.
                loginThread = new Thread(LoginProcedure)
                {
                    Name = "Logowanie",
                    IsBackground = true
                };
                loginThread.Start(context);
            }
            catch
            {
                // Any exception before the thread starts, including one thrown by a BeforeLogin
                // handler, resets DuringLogon and drops the thread reference before it is
                // rethrown.
                if (context != null && context != SynchronizationContext.Current)
                    context.SendEx((_) => { DuringLogon = false; }, null);
                else
                    DuringLogon = false;
                loginThread = null;
                throw;
            }
        }

        /// <summary>
        /// <para>Wylogowanie z aplikacji i wyczyszczenie parametrów oraz licencji.</para>
        /// </summary>
        [DebuggerStepThrough]
        public void Logout(bool force = false)
        {
            // Does nothing during a logon or another logout. That is why LoginProcedure clears
            // DuringLogon before it forces a logout.
            if (DuringLogon || DuringLogout) return;
            try
            {
                // Set before the handlers run and reset in finally, so it also resets when
                // BeforeLogout cancels or a handler throws.
                DuringLogout = true;
                if (BeforeLogout != null)
                {
                    CancelEventArgs beforeArgs = new CancelEventArgs();
                    BeforeLogout(this, beforeArgs);
                    // With force, BeforeLogout is still raised, but its Cancel is ignored.
                    if (!force && beforeArgs.Cancel) return;
                }
                // No native call happens here. Logging out only drops the local login state and
                // data and raises AfterLogout.
                IsLoggedIn = false;
                Parametry.Clear();
                Licencja.Clear();
                AfterLogout?.Invoke(this, new EventArgs());
            }
            finally
            {
                DuringLogout = false;
            }
        }

        /// <summary>
        /// Body of the login thread. It runs LoginSimple, then VerifyLogin and AfterLogin through
        /// the captured context. It always clears DuringLogon at the end, and it forces a logout
        /// when VerifyLogin cancelled.
        /// </summary>
        [DebuggerStepThrough]
        private void LoginProcedure(object data)
        {
            // data is the context passed to Thread.Start. Null means the handlers run on this
            // login thread.
            SynchronizationContext context = data as SynchronizationContext;
            // Created outside the try so that finally can see whether VerifyLogin cancelled.
            CancelEventArgs verifyArgs = new CancelEventArgs(false);
            try
            {
                if (LoginSimple())
                {
                    if (VerifyLogin != null)
                    {
                        // Unlike Login, this does not compare with Current. A new thread has no
                        // current context, so a non-null context here is always another thread's,
                        // and the handlers go through it.
                        if (context != null)
                            context.SendEx((_) => VerifyLogin(this, verifyArgs), null);
                        else
                            VerifyLogin(this, verifyArgs);
                    }
                    // AfterLogin is skipped when VerifyLogin set Cancel. The logout for that case
                    // happens in finally.
                    if (AfterLogin != null && !verifyArgs.Cancel)
                    {
                        if (context != null)
                            context.SendEx((_) => AfterLogin(this, new EventArgs()), null);
                        else
                            AfterLogin(this, new EventArgs());
                    }
                }
                else
                {
                    // When LoginSimple returns false, the application is told to exit.
                    // Application.Exit asks every message loop to close and does not stop this
                    // thread by itself.
                    Application.Exit();
                }
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                // Unhandled on this thread, the error would end the process at once. It goes to the
                // caller's thread, where a synchronous login throws it; with no caller's context it
                // ends the login as a failed one.
                if (context != null)
                    context.Post((_) => ExceptionDispatchInfo.Capture(e).Throw(), null);
                else
                    Application.Exit();
            }
            finally
            {
                // Cleared first, so Dispose no longer tries to abort a thread that is already
                // finishing.
                loginThread = null;
                // DuringLogon must be false before the forced Logout below, because Logout returns
                // at once while DuringLogon is set.
                if (context != null)
                    context.SendEx((_) => { DuringLogon = false; }, null);
                else
                    DuringLogon = false;
                // A cancel in VerifyLogin therefore logs out even though LoginSimple succeeded,
                // and it does so with force, so BeforeLogout cannot keep the session.
                if (verifyArgs.Cancel)
                {
                    if (context != null)
                        context.SendEx((_) => Logout(true), null);
                    else
                        Logout(true);
                }
            }
        }

        /// <summary>
        /// Flips the private read-only flag of a System.Configuration element by reflection,
        /// because the configuration ConfigurationManager loads is read-only at run time and
        /// refuses changes. It returns true only when the flag actually changed, which tells the
        /// caller to set it back later. For a ConnectionStringSettingsCollection the flag kept by
        /// ConfigurationElementCollection is flipped as well.
        /// </summary>
        private bool SetConfigurationElementToReadOnly(ConfigurationElement element, bool setReadOnly)
        {
            if (element.IsReadOnly() != setReadOnly)
            {
                // These are private framework fields, looked up by name at run time.
                FieldInfo fieldInfoConfigurationElement = typeof(ConfigurationElement).GetField("_bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
                fieldInfoConfigurationElement.SetValue(element, setReadOnly);
                if (element is ConnectionStringSettingsCollection)
                {
                    FieldInfo fieldInfoConfigurationElementCollectionMember = typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
                    fieldInfoConfigurationElementCollectionMember.SetValue(element, setReadOnly);
                }
                return true;
            }
            return false;
        }

        ///<summary>
        ///<para>Ustawia w konfiguracji aplikacji łańcuch połączenia o podanej nazwie na łańcuch uzyskany podczas logowania.</para>
        ///</summary> 
        public void UpdateConfigurationConnectionString(string connectionStringName = "")
        {
            // An empty name selects a default built from the assembly name. Example: assembly
            // MyApp gives "MyApp.Properties.Settings.RALSAVEL". A null name, unlike an empty one,
            // skips the update entirely.
            if (connectionStringName == "")
            {
                connectionStringName = Assembly.GetExecutingAssembly().GetName().Name + ".Properties.Settings.RALSAVEL";
            }
            if (connectionStringName != null && connectionStringName != "")
            {
                // readOnly records whether this method lifted the lock, so the finally restores
                // read-only only on an element this method unlocked itself.
                bool readOnly = false;
                ConfigurationElement element = null;
                try
                {
                    // A missing name gets a new entry with the login connection string added to
                    // the collection, and an existing name has its value overwritten. Nothing here
                    // saves the configuration file, so the change lives only in this process's
                    // loaded configuration.
                    ConnectionStringSettings connectionConfig = ConfigurationManager.ConnectionStrings[connectionStringName];
                    if (connectionConfig == null)
                    {
                        // Before any login, Parametry.ConnectionString is null, and null is what
                        // gets stored.
                        connectionConfig = new ConnectionStringSettings(connectionStringName, Parametry.ConnectionString);
                        element = ConfigurationManager.ConnectionStrings;
                        readOnly = SetConfigurationElementToReadOnly(element, false);
                        ConfigurationManager.ConnectionStrings.Add(connectionConfig);
                    }
                    else
                    {
                        element = connectionConfig;
                        readOnly = SetConfigurationElementToReadOnly(element, false);
                        connectionConfig.ConnectionString = Parametry.ConnectionString;
                    }
                }
                finally
                {
                    if (readOnly) SetConfigurationElementToReadOnly(element, true);
                }
            }
        }

        /// <summary>
        /// <para>Koduje numer licencji.</para>
        /// </summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        public string EncodeLicenseNumber(string plainLicenseNo)
        {
            // Runs without the instance lock. The encoded result is limited by the 128-character
            // buffer.
            InitializeRalsavelAdmin();
            StringBuilder strLicense = new StringBuilder(128);
            try
            {
                UnSafeNativeMethods.EncodeLicenseNumber(plainLicenseNo, strLicense);
            }
            catch (SEHException ex)
            {
                throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
            }
            catch (AccessViolationException ex)
            {
                throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new RalsavelAdminException("Podczas działania biblioteki RalsavelAdmin.dll wystąpił problem " + ex.Message);
            }
            return strLicense.ToString();
        }

        ///<summary>
        ///<para>Zwraca ścieżkę folderu o podanym identyfikatorze.</para>
        ///</summary>   
        [SecurityCritical]
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        private string GetPath(UnSafeNativeMethods.PathsIds pathId)
        {
            // Every Folders property uses this method. Each call initializes the library if needed
            // and asks it afresh, with the instance's product code.
            InitializeRalsavelAdmin();
            StringBuilder strPath = new StringBuilder(1024);
            try
            {
                UnSafeNativeMethods.GetPath((int)pathId, (int)ProductCode, strPath);
            }
            catch (SEHException ex)
            {
                throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
            }
            catch (AccessViolationException ex)
            {
                throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new RalsavelAdminException("Podczas działania biblioteki RalsavelAdmin.dll wystąpił problem: " + ex.Message);
            }
            return strPath.ToString();
        }

        ///<summary>
        ///<para>Zwraca datę i czas konsolidacji bieżącego zestawu odczytane z nagłówka pliku.</para>
        ///</summary>   
        [DebuggerStepThrough]
        public static DateTime LinkerTimestamp()
        {
            // Reads the first 2048 bytes of the executing assembly's file. The PE header has to
            // lie within them for the offsets below to work.
            byte[] b = new byte[2048];
            FileStream s = null;
            try
            {
                s = new FileStream(Assembly.GetExecutingAssembly().Location, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            // Offset 60 of the DOS header holds the offset of the PE signature. Eight bytes past
            // it (4 for the signature, 2 for Machine, 2 for NumberOfSections) is the COFF
            // TimeDateStamp, in seconds since the Unix epoch in UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(BitConverter.ToInt32(b, BitConverter.ToInt32(b, 60) + 8));
            // Moves the UTC stamp to local time by whole hours only. TimeSpan.Hours drops the
            // minutes, so an offset of +5:30 adds 5 hours.
            return dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
        }

        ///<summary>
        ///<para>Wywołanie procedury definiowania nowego hasła dla określonego użytkownika.</para>
        ///</summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        public bool SetUpAppNewPwd(IntPtr ownerWindow, int productCode, int productVersion, int commonVersion, int code,
            int typeOfRun, StringBuilder Server, StringBuilder DBase, StringBuilder NewLogin, out StringBuilder Encoded, int ID1, int ID2)
        {
            // Checked before the lock and outside the try, so a caller who is not logged in gets
            // RalsavelAdminNotLoggedInException directly. The other methods that require a login
            // follow the same pattern.
            if (!IsLoggedIn)
                throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                // Encoded gets a fresh 2048-character buffer, replacing whatever builder the
                // caller held. Appending the empty string leaves it empty.
                Encoded = new StringBuilder(2048);
                Encoded.Append("");
                InitializeRalsavelAdmin();
                try
                {
                    UnSafeNativeMethods.SetUpAppNewPwd0(ownerWindow, productCode, ProductVersion, CommonVersion, code,
                        typeOfRun, Server, DBase, NewLogin, Encoded, ID1, ID2);
                    // True when the library wrote any text into Encoded.
                    return Encoded.Length != 0;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu weryfikacji użytkownika wystąpił problem " + ex.Message);
                }
            }
        }

        /// <summary>
        /// <para>Zmienia hasło podanego użytkownika.</para>
        /// </summary>
        /// <param name="newUserName">Nazwa (kod) użytkownika</param>
        /// <param name="userId">Id użytkownika</param>
        /// <param name="encodedPassword">Zakodowane hasło</param>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool ChangeUserPassword(string newUserName, int userId, ref string encodedPassword)
        {
            if (!IsLoggedIn)
                throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    StringBuilder StrHaslo = new StringBuilder(2048);
                    // Sends typeOfRun 1, the login's server and database, RALSAVEL_King in the
                    // code slot and 0 as the second id.
                    UnSafeNativeMethods.SetUpAppNewPwd(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, 1, Parametry.Server, Parametry.Database, newUserName, StrHaslo, userId, 0);
                    // encodedPassword changes only on success. With an empty result the caller's
                    // value is kept, and the method returns false.
                    if (StrHaslo.Length != 0)
                    {
                        encodedPassword = StrHaslo.ToString();
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu zmiany hasła użytkownika wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// <para>Zmienia hasło podanego użytkownika, także hasło użytkownika mobilnego.</para>
        /// </summary>
        /// <param name="newUserName">Nazwa (kod) użytkownika</param>
        /// <param name="userId">Id użytkownika</param>
        /// <param name="encodedPassword">Zakodowane hasło</param>
        /// <param name="encodedMobilePassword">Zakodowane hasło użytkownika mobilnego</param>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool ChangeMobileUserPassword(string newUserName, int userId, ref string encodedPassword, ref string encodedMobilePassword)
        {
            if (!IsLoggedIn)
                throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    StringBuilder StrHaslo = new StringBuilder(2048);
                    StringBuilder StrHasloMobile = new StringBuilder(2048);
                    UnSafeNativeMethods.SetUpAppNewPwd2(MainFormHandle, (int)ProductCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, 1, Parametry.Server, Parametry.Database, newUserName, StrHaslo, StrHasloMobile, userId, 0);
                    // Either password being non-empty counts as success. Both ref values are then
                    // overwritten, even the one that came back empty.
                    if (StrHaslo.Length != 0 || StrHasloMobile.Length != 0)
                    {
                        encodedPassword = StrHaslo.ToString();
                        encodedMobilePassword = StrHasloMobile.ToString();
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces zmiany hasła użytkownika zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu zmiany hasła użytkownika wystąpił problem: " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// <para>Sprawdza czy dany użytkownik ma dostęp do bazy danych i zwraca łańcuch połączenia.</para>
        /// </summary>
        /// <param name="productCode">Kod produktu</param>
        /// <param name="connectionString">Łańcuch połączenia</param>
        /// <param name="server">Nazwa serwera</param>
        /// <param name="database">Nazwa bazy danych</param>
        /// <param name="userName">Nazwa użytkownika </param>
        /// <param name="userPassword">Hasło użytkownika aplikacji</param>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool IsRalsavelUserJPK(ProductCodeId productCode, out string connectionString, string server, string database, string userName = null, string userPassword = null)
        {
            if (!IsLoggedIn)
                throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                // connectionString stays null unless the library returns text.
                connectionString = null;
                InitializeRalsavelAdmin();
                try
                {
                    StringBuilder strConnectionString = new StringBuilder(2048);
                    // This call sends the productCode argument, where most other calls send the
                    // instance's ProductCode. server falls back to the login server when null.
                    // database, userName and userPassword go as given, and null ones as null
                    // pointers.
                    UnSafeNativeMethods.IsRalsavelUserJPK(MainFormHandle, (int)productCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, server ?? Parametry.Server, database, userName, userPassword, strConnectionString);
                    if (strConnectionString.Length != 0)
                    {
                        connectionString = strConnectionString.ToString();
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces weryfikacji użytkownika zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu weryfikacji użytkownika wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// <para>Odczytuje bazy danych serwera wraz z produktami i ich wersjami.</para>
        /// </summary>
        /// <param name="server">Nazwa serwera</param>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public bool ReadRalsavelDBaseJPK(string server, out List<ProductDatabaseItem> productDatabases)
        {
            if (!IsLoggedIn)
                throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeRalsavelAdmin();
                try
                {
                    // 65535 characters is all the room the library has for the whole list.
                    StringBuilder dataBaseList = new StringBuilder(65535);
                    UnSafeNativeMethods.ReadRalsavelDBaseJPK(MainFormHandle,
                        (int)ProductCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, server ?? Parametry.Server, dataBaseList);
                    if (dataBaseList.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // One database per CRLF line: the name, a tab, then comma-separated
                        // code;version pairs. Example: "DB1\t5;1.2,7;3.0" yields two items for
                        // DB1, code 5 with version 1.2 and code 7 with version 3.0. Empty lines
                        // are dropped by the split.
                        foreach (string databaseProducts in dataBaseList.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] srvRecords = databaseProducts.Split('\t');
                            // A line needs exactly one tab and each product pair exactly one
                            // semicolon. Either violation throws and ends the whole read.
                            if (srvRecords.Length != 2)
                                throw new RalsavelAdminCriticalException($"Ilość parametrów opisujących bazę danych {databaseProducts} jest niepoprawna!");
                            foreach (string productVersion in srvRecords[1].Split(','))
                            {
                                string[] prdVersion = productVersion.Split(';');
                                if (prdVersion.Length != 2)
                                    throw new RalsavelAdminCriticalException($"Ilość parametrów opisujących produkt {productVersion} w bazie danych {srvRecords[0]} jest niepoprawna!");
                                // Items carry the server argument as passed, not the login server
                                // sent to the library when that argument was null. int.Parse and
                                // new Version throw on a malformed code or version.
                                productDatabases.Add(new ProductDatabaseItem(server, srvRecords[0], (ProductCodeId)int.Parse(prdVersion[0]), new Version(prdVersion[1])));
                            }
                        }
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        ///<summary>
        ///<para>Odczytuje dane o licencji dla bazy danych, do której nastąpiło logowanie.</para>
        ///</summary>
        [DebuggerStepThrough]
        public bool GetRalsavelDBaseLicInfo(ProductCodeId productCode, out License license)
        {
            if (!IsLoggedIn) throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            // Uses the login's server and database, and only the licensed product code comes from
            // the caller.
            return GetRalsavelDBaseLicInfo(Parametry.Server, Parametry.Database, productCode, out license);
        }

        ///<summary>
        ///<para>Odczytuje dane o licencji dla podanego serwera i bazy danych.</para>
        ///</summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public bool GetRalsavelDBaseLicInfo(string server, string database, ProductCodeId productCode, out License license)
        {
            lock (singleCallSemaphore)
            {
                license = null;
                InitializeRalsavelAdmin();
                try
                {
                    // 255 characters is the room for the license line, which must still hold at
                    // least nine comma-separated fields for Parameters to accept it.
                    StringBuilder licenceInfo = new StringBuilder(255);
                    // Passes a zero owner window, unlike most instance calls, and sends both the
                    // instance's ProductCode and the queried productCode.
                    UnSafeNativeMethods.GetRalsavelDBaseLicInfo(IntPtr.Zero,
                        (int)ProductCode, ProductVersion, CommonVersion, (int)UnSafeNativeMethods.LoginType.RALSAVEL_King, server, database, (int)productCode, licenceInfo);
                    if (licenceInfo.Length != 0)
                    {
                        // The resulting License has no parent, so its Variant is the raw variant
                        // without the 365 mapping, and its Parameters has an empty connection
                        // string.
                        license = new License(new Parameters(licenceInfo.ToString(), ""));
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania informacji o licencji wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        ///<summary>
        /// <para>Odczytuje dane o licencji (dla aplikacji serwisowych).</para>
        ///</summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public static bool GetRalsavelDBaseLicInfo(string server, string database, bool integratedOrRALSAVELKing, ProductCodeId productCode, out License license)
        {
            // Static, so no instance lock guards this call. license stays null on every path that
            // does not return true.
            license = null;
            try
            {
                // The static path does not call InitializeRalsavelAdmin, so the native library is
                // used here without being initialized.
                UnSafeNativeMethods.CheckPlatform();
                StringBuilder licenceInfo = new StringBuilder(255);
                // true selects Integrated and false selects RALSAVEL_King, both sent as their
                // numeric positions.
                UnSafeNativeMethods.GetRalsavelDBaseLicInfoServiceApp(server, database, integratedOrRALSAVELKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.RALSAVEL_King, (int)productCode, licenceInfo);
                if (licenceInfo.Length != 0)
                {
                    license = new License(new Parameters(licenceInfo.ToString(), ""));
                    return true;
                }
            }
            catch (SEHException ex)
            {
                throw new RalsavelAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + ex.Message);
            }
            catch (AccessViolationException ex)
            {
                throw new RalsavelAdminCriticalException("Proces pobierania informacji o licencji zgłosił błąd " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new RalsavelAdminException("Podczas działania modułu pobierania informacji o licencji wystąpił problem " + ex.Message);
            }
            return false;
        }

        ///<summary>
        ///<para>Odczytuje dostępne bazy danych dla platformy JPK.</para>
        ///</summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public bool ReadRalsavelJPKDBase(out List<ProductDatabaseItem> productDatabases)
        {
            if (!IsLoggedIn) throw new RalsavelAdminNotLoggedInException("Wymagane jest zalogowanie się!");
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeRalsavelAdmin();
                try
                {
                    StringBuilder dataBaseList = new StringBuilder(65535);
                    UnSafeNativeMethods.GetDBaseJPKList(dataBaseList);
                    if (dataBaseList.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // The list holds comma-separated database names, and empty entries from
                        // doubled commas are dropped. Example: "A,,B" gives two items. Each item
                        // carries the login server, ProductCodeId.JPK and an empty Version, 0.0.
                        foreach (var database in dataBaseList.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            productDatabases.Add(new ProductDatabaseItem(Parametry.Server, database, ProductCodeId.JPK, new Version()));
                        }
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        ///<summary>
        ///<para>Odczytuje listę baz danych na podanym serwerze (dla aplikacji serwisowych).</para>
        ///</summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public bool GetRalsavelDBaseListServiceApp(string serverName, bool integratedOrRALSAVELKing, ProductCodeId productCode, out List<ProductDatabaseItem> productDatabases)
        {
            // Unlike ReadRalsavelJPKDBase, this method needs no login.
            lock (singleCallSemaphore)
            {
                productDatabases = null;
                InitializeRalsavelAdmin();
                try
                {
                    StringBuilder dataBaseList = new StringBuilder(65535);
                    UnSafeNativeMethods.GetRalsavelDBaseListServiceApp(serverName, integratedOrRALSAVELKing ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.RALSAVEL_King, (int)productCode, dataBaseList);
                    if (dataBaseList.Length != 0)
                    {
                        productDatabases = new List<ProductDatabaseItem>();
                        // Splits on "\n" only. Every item is tagged ProductCodeId.JPK with version
                        // 0.0, whatever productCode was passed, and carries serverName.
                        foreach (var database in dataBaseList.ToString().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            productDatabases.Add(new ProductDatabaseItem(serverName, database, ProductCodeId.JPK, new Version()));
                        }
                        return true;
                    }
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Proces pobierania dostępnych baz danych zgłosił błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania dostępnych baz danych wystąpił problem " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// <para>Zwraca informację o statusie rejestracji podanego numeru NIP.</para>
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [DebuggerStepThrough]
        public string GetNipRejStr(string nip)
        {
            // The 2048-character buffer is created before the lock is taken. The returned string
            // is the text the library left in it.
            StringBuilder retInfo = new StringBuilder(2048);
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    UnSafeNativeMethods.GetNipRejStr(nip, retInfo);
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
            return retInfo.ToString();
        }

        ///<summary>
        ///<para>Procedura JPK BIURO.<br />
        ///Odczytuje dane o aktywności dla bazy danych dataBaseName.</para>
        ///</summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        public void GetActivityForJPK_BIURO(ref string dataBaseName,
         ref string licenseNumber,
         ref DateTime date,
         ref string listType,
         ref bool profileEnable,
         ref bool dataBaseExist)
        {
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    // "TAK" and "NIE" are the yes and no texts exchanged with the library. Index 0
                    // means true and index 1 means false.
                    string[] yesNo = new string[2] { "TAK", "NIE" };
                    StringBuilder dataBaseNameLocal = new StringBuilder(512);
                    StringBuilder licenceLocal = new StringBuilder(128);
                    // Ten characters fit the yyyy-MM-dd date read back below. The incoming value
                    // of date is not sent to the library.
                    StringBuilder dateLocal = new StringBuilder(10);
                    StringBuilder listTypeLocal = new StringBuilder(256);
                    // Three characters fit TAK or NIE.
                    StringBuilder profileEnableLocal = new StringBuilder(3);
                    StringBuilder dataBaseExistLocal = new StringBuilder(3);
                    dataBaseNameLocal.Append(dataBaseName);
                    licenceLocal.Append(licenseNumber);
                    listTypeLocal.Append(listType);
                    if (profileEnable) { profileEnableLocal.Append(yesNo[0]); } else { profileEnableLocal.Append(yesNo[1]); }
                    // dataBaseExist always goes in as TAK, whatever the caller passed. Only the
                    // library's answer decides the returned value.
                    dataBaseExistLocal.Append(yesNo[0]);
                    UnSafeNativeMethods.GetActivityForJPK_BIURO(dataBaseNameLocal, licenceLocal, dateLocal, listTypeLocal, profileEnableLocal, dataBaseExistLocal);
                    // The ref arguments are overwritten one by one. If the date or a yes/no answer
                    // then fails to parse, the earlier arguments already hold the library's
                    // values.
                    dataBaseName = dataBaseNameLocal.ToString();
                    licenseNumber = licenceLocal.ToString();
                    // An empty or differently formatted date throws FormatException here.
                    date = DateTime.ParseExact(dateLocal.ToString(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture).Date;
                    listType = listTypeLocal.ToString();
                    // Any answer other than exactly TAK or NIE, lower case included, throws.
                    switch (Array.IndexOf(yesNo, profileEnableLocal.ToString()))
                    {
                        case 0:
                            profileEnable = true;
                            break;
                        case 1:
                            profileEnable = false;
                            break;
                        default:
                            throw new RalsavelAdminException($"profileEnable ma nieprawidłową wartość '{profileEnableLocal}'");
                    }
                    switch (Array.IndexOf(yesNo, dataBaseExistLocal.ToString()))
                    {
                        case 0:
                            dataBaseExist = true;
                            break;
                        case 1:
                            dataBaseExist = false;
                            break;
                        default:
                            throw new RalsavelAdminException($"dataBaseExist ma nieprawidłową wartość '{dataBaseExistLocal}'");
                    }
                    return;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
        }

        ///<summary>
        ///<para>Procedura JPK BIURO.<br />
        ///Zapisuje dane o aktywności dla bazy danych dataBaseName.</para>
        ///</summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public void PutActivityForJPK_BIURO(string dataBaseName, string licenseNumber, DateTime date)
        {
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    // The date goes out as yyyy.MM.dd with dots, not the dashed form that
                    // GetActivityForJPK_BIURO parses. Dots in a custom format string are literal,
                    // so the culture does not change them.
                    UnSafeNativeMethods.PutActivityForJPK_BIURO(dataBaseName, licenseNumber, date.ToString("yyyy.MM.dd"));
                    return;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
        }

        ///<summary>
        ///<para>Pobiera łańcuch połączenia dla serwera i bazy danych.
        ///Brakujące parametry są uzupełniane danymi z logowania.</para>
        ///</summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public string GetRalsavelDBaseConnStrServiceApp(ProductCodeId? productCode = null, string server = null, string dataBase = null, bool? integrated = null)
        {
            lock (singleCallSemaphore)
            {
                // These two connection-string methods skip InitializeRalsavelAdmin and rely on an
                // earlier call having loaded the library.
                try
                {
                    StringBuilder newConnectString = new StringBuilder(1024);
                    // Missing arguments come from the instance and the login: product code from
                    // ProductCode, server and database from Parametry. Integrated login is chosen
                    // when integrated is true or the login user name is empty, so passing false
                    // does not switch an integrated login to RALSAVEL_King. Before any login,
                    // Parametry's fields are null and it counts as integrated.
                    UnSafeNativeMethods.GetRalsavelDBaseConnStrServiceApp(MainFormHandle, (int?)productCode ?? (int)ProductCode, server ?? Parametry.Server, dataBase ?? Parametry.Database, integrated == true || Parametry.Integrated ? UnSafeNativeMethods.LoginType.Integrated : UnSafeNativeMethods.LoginType.RALSAVEL_King, newConnectString);
                    return newConnectString.ToString();
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania łańcucha połączeń wystąpił problem " + ex.Message);
                }
            }
        }

        /// <summary>
        /// <para>Pobiera łańcuch połączenia do bazy danych '<b>RALSAVEL_UPDATE</b>' dla podanego typu połączenia.</para>
        /// </summary>
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public string GetRalsavelDBaseConnStrForAlmeVikbase(ConnectionType connectionType, string server)
        {
            lock (singleCallSemaphore)
            {
                try
                {
                    const string database = "RALSAVEL_UPDATE";
                    StringBuilder newConnectString = new StringBuilder(1024);
                    // The ConnectionType value, 1, 2 or 6, is sent in the product-code slot. The
                    // database name is fixed, the login is always integrated, and a null server
                    // falls back to the login server.
                    UnSafeNativeMethods.GetRalsavelDBaseConnStrServiceApp(MainFormHandle, (int)connectionType, server ?? Parametry.Server, database, UnSafeNativeMethods.LoginType.Integrated, newConnectString);
                    return newConnectString.ToString();
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu pobierania łańcucha połączeń wystąpił problem " + ex.Message);
                }
            }
        }

        ///<summary>
        ///<para>Sprawdza, czy aplikacja działa w środowisku hostingowym.</para>
        ///</summary>
        [SecurityCritical]
        [DebuggerStepThrough]
        [HandleProcessCorruptedStateExceptions]
        public bool IsRalsavelHosting()
        {
            lock (singleCallSemaphore)
            {
                InitializeRalsavelAdmin();
                try
                {
                    // Only exactly 1 counts as hosting. Any other value, including other nonzero
                    // ones, gives false.
                    return UnSafeNativeMethods.IsRalsavelHosting() == 1;
                }
                catch (SEHException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (AccessViolationException ex)
                {
                    throw new RalsavelAdminCriticalException("Biblioteka RalsavelAdmin.dll zgłosiła błąd " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new RalsavelAdminException("Podczas działania modułu logowania wystąpił problem " + ex.Message);
                }
            }
        }

        /// <summary>
        /// <para>Zwraca informację o produkcie, wersji oraz, po zalogowaniu, o parametrach i licencji.</para>
        /// </summary>
        public override string ToString()
        => $"{ProductCode.Description()} {ProductVersionText} ({CommonProductVersion},{ReleaseVersion})" +
            (IsLoggedIn ? " {Par:" + Parametry.ToString("", ",") + ",Lic:" + Licencja.ToString("", ",") + "}" : "");
    }
}
