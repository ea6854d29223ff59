/*
 * Signs in through WaproAdmin with a user and password taken from the process environment, then
 * checks what the signed-in instance answers: licence state, database lists, the stored activity,
 * password encoding, and a WaproXPDatabase opened on the connection string it hands back. LogIn
 * sets the two environment variables before each construction and LoginSimple call. The variables
 * are process-wide, so the class sits in the AdminNative collection, whose tests xUnit does not
 * run side by side. Another test reads private static fields by reflection to check how disposing
 * an instance changes the instance count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Administrator;
using Xunit;

namespace Tests.Admin
{
    // J16: sign-in through WaproAdmin against the native module's stand-in (stubs/AdminNative, AdminStandIn.conf:
    // user ADMIN / Admin.2026), licence answers, database lists and the connection component on the SQL Server stand-in.
    [Collection("AdminNative")] // the sign-in reads the process environment
    public class AdminLoginTests
    {
        /// <summary>
        /// The variables stay set after this returns, so a later test sees the last pair unless it
        /// sets its own.
        /// </summary>
        static WaproAdmin LogIn(string user, string password)
        {
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_USER", user);
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_PASSWORD", password);
            var admin = new WaproAdmin(ProductCodeId.Fakturka, 2153, 100);
            admin.LoginSimple();
            return admin;
        }

        [Fact]
        public void LoginAcceptsTheUsersPasswordAndRefusesTheLicence()
        {
            // The name is given in lower case and still accepted, while the last test refuses a
            // password that differs only in case.
            var admin = LogIn("admin", "Admin.2026");
            Assert.True(admin.IsLoggedIn);
            Assert.Equal("WAPRO_UPDATE", admin.Parametry.Database);
            Assert.Equal(WaproAdmin.LicenseState.Init, admin.Licencja.State);
            Assert.Equal(WaproAdmin.LicenseVariant.Init, admin.Licencja.Variant);
            // Not licensed: state and variant stay at Init and the stop date lies before today, so
            // both licence queries below answer false.
            Assert.True(admin.Licencja.Stop < DateTime.Today);
            Assert.False(admin.GetWaproDBaseLicInfo(ProductCodeId.Fakturka, out var license));
            Assert.Null(license);
            Assert.False(WaproAdmin.GetWaproDBaseLicInfo("127.0.0.1,1433", "WAPRO_UPDATE", false, ProductCodeId.Update, out license));

            Assert.True(admin.ReadWaproDBaseJPK(null, out List<WaproAdmin.ProductDatabaseItem> databases));
            var item = databases.Single();
            Assert.Equal(("WAPRO_UPDATE", ProductCodeId.Update, new Version(1, 0)), (item.Name, item.ProductCode, item.Version));

            // The second argument takes part in the encoding: the same text checked with 8 instead
            // of 7 must not match.
            var encoded = admin.Haslo.Encode("Nowe.Haslo", 7);
            Assert.True(admin.Haslo.IsCorrect("Nowe.Haslo", encoded, 7));
            Assert.False(admin.Haslo.IsCorrect("Nowe.Haslo", encoded, 8));

            var activity = new DateTime(2026, 3, 5);
            admin.PutActivityForJPK_BIURO("WAPRO_UPDATE", "L-1", activity);
            string db = "WAPRO_UPDATE", number = "", listType = ""; DateTime date = default; bool profile = false, exists = false;
            // db selects the row to read; number, date and exists are filled back through the
            // other ref arguments.
            admin.GetActivityForJPK_BIURO(ref db, ref number, ref date, ref listType, ref profile, ref exists);
            Assert.Equal(("L-1", activity, true), (number, date, exists));

            // The connection component opens the database the sign-in handed back.
            using (var database = new WaproXPDatabase(admin.Parametry.ConnectionString, new System.Reflection.Assembly[0]))
            {
                database.Open();
                Assert.True(database.IsOpened);
                Assert.Equal(System.Data.ConnectionState.Open, database.Connection.State);
                Assert.NotNull(database.GetNewSession());
                Assert.False(string.IsNullOrEmpty(database.GetHostName()));
                database.Close();
                // After Close the connection is released, so the property is null rather than a
                // closed connection.
                Assert.Null(database.Connection);
            }
            admin.Logout();
            Assert.False(admin.IsLoggedIn);
            // The service-app list names the server it was read from, with or without a login.
            Assert.True(admin.GetWaproDBaseListServiceApp("127.0.0.1,1433", false, ProductCodeId.Update, out databases));
            Assert.Equal(("127.0.0.1,1433", "WAPRO_UPDATE"), (databases.Single().Server, databases.Single().Name));
        }

        [Fact]
        public void DisposingOneOfTwoInstancesKeepsTheLibraryAndCountsItOnce()
        {
            // Finalises instances left by earlier tests first, so their finalisers cannot change
            // instancesCount between the read and the check below.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var count = typeof(WaproAdmin).GetField("instancesCount", BindingFlags.NonPublic | BindingFlags.Static);
            var initialized = typeof(WaproAdmin).GetNestedType("UnSafeNativeMethods", BindingFlags.NonPublic).GetField("WaproAdminIsInitialized");
            WaproAdmin first = new WaproAdmin(ProductCodeId.Fakturka, 2153, 100), second = new WaproAdmin(ProductCodeId.Fakturka, 2153, 100);
            first.InitializeWaproAdmin();
            int before = (int)count.GetValue(null);
            ((IDisposable)first).Dispose();
            ((IDisposable)first).Dispose();
            // Two Dispose calls lower the count by exactly one.
            Assert.Equal(before - 1, (int)count.GetValue(null));
            // The second instance is still alive, so the library stays initialised.
            Assert.True((bool)initialized.GetValue(null));
            // Keeps second reachable up to here, so its finaliser cannot run during the checks.
            GC.KeepAlive(second);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordOrUnknownUser()
        {
            Assert.False(LogIn("ADMIN", "admin.2026").IsLoggedIn);
            Assert.False(LogIn("GOSC", "Admin.2026").IsLoggedIn);
        }
    }
}
