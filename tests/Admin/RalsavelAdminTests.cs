/*
 * Signs in through RalsavelAdmin, first with a wrong password and then with the right one, both
 * taken from environment variables. It then checks the licence state and that no Update licence is
 * found on the local database, and finally opens a RalsavelXPDatabase built from the sign-in's
 * connection string.
 */
using System;
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.Administrator;
using Xunit;

namespace Tests.Admin
{
    // J16: the same sign-in through 002's RalsavelAdmin (RalsavelAdmin.dll stand-in) and its RalsavelXPDatabase.
    [Collection("AdminNative")] // the sign-in reads the process environment
    public class RalsavelAdminTests
    {
        [Fact]
        public void LoginThroughRalsavelAdminOpensTheDatabaseAndFindsNoLicence()
        {
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_USER", "ADMIN");
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_PASSWORD", "wrong");
            // One admin object is reused for both attempts, so the failed sign-in must not keep
            // the later one with the right password from succeeding.
            var admin = new RalsavelAdmin(ProductCodeId.Fakturka, 2153, 100);
            Assert.False(admin.LoginSimple());
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_PASSWORD", "Admin.2026");
            Assert.True(admin.LoginSimple());
            Assert.Equal(RalsavelAdmin.LicenseState.Init, admin.Licencja.State);
            Assert.False(RalsavelAdmin.GetRalsavelDBaseLicInfo("127.0.0.1,1433", "WAPRO_UPDATE", false, ProductCodeId.Update, out var license));
            Assert.Null(license);
            // The connection string comes from the parameters of the successful sign-in above, so
            // this step depends on it.
            using (var database = new RalsavelXPDatabase(admin.Parametry.ConnectionString, new System.Reflection.Assembly[0]))
            {
                database.Open();
                Assert.Equal(System.Data.ConnectionState.Open, database.Connection.State);
            }
        }
    }
}
