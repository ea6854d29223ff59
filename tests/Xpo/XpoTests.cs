using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using AlmeVik.WAPRO_UPDATE;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Xunit;

namespace Tests.Xpo
{
    /// <summary>
    /// 010's WAPRO_UPDATE_BAZY through a UnitOfWork over the SQL Server stand-in (stubs/SqlServer/start.sh,
    /// with 010's sql loaded): insert, load by a CriteriaString, change, delete.
    /// </summary>
    public class XpoTests
    {
        [Fact]
        public void UnitOfWorkInsertsLoadsChangesAndDeletesWaproUpdateBazy()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent;
            var conf = File.ReadAllLines(Path.Combine(d.FullName, "stubs/SqlServer/SqlServerStandIn.conf"))
                .Where(l => l.Contains('=') && !l.StartsWith("#")).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
            using (var conn = new SqlConnection("Data Source=127.0.0.1," + conf["port"] + ";Initial Catalog=WAPRO_UPDATE;User ID=" + conf["login"] + ";Password=" + conf["password"]))
            {
                conn.Open();
                var dictionary = new ReflectionDictionary();
                dictionary.GetDataStoreSchema(typeof(WAPRO_UPDATE_BAZY).Assembly);
                var layer = new ThreadSafeDataLayer(dictionary, XpoDefault.GetConnectionProvider(conn, AutoCreateOption.SchemaAlreadyExists));
                string baza = "Xpo" + Guid.NewGuid().ToString("N").Substring(0, 8);
                var aktywnosc = new DateTime(2026, 1, 2, 3, 4, 5);
                int id;

                using (var uow = new UnitOfWork(layer))
                {
                    var b = new WAPRO_UPDATE_BAZY(uow) { PRG_KOD = 7, BAZA = baza, WERSJA = "1.0", OST_AKTYWNOSC = aktywnosc };
                    uow.CommitTransaction();
                    id = b.ID;
                    Assert.True(id > 0);
                }
                using (var uow = new UnitOfWork(layer))
                {
                    var c = new XPCollection<WAPRO_UPDATE_BAZY>(uow) { CriteriaString = "PRG_KOD = 7 and upper(BAZA) = '" + baza.ToUpper() + "' and INFO is null" };
                    var b = Assert.Single(c);
                    Assert.Equal(id, b.ID);
                    Assert.Equal(aktywnosc, b.OST_AKTYWNOSC);
                    Assert.Equal(DateTime.MinValue, new WAPRO_UPDATE_BAZY(uow).OST_AKTYWNOSC);
                    b.WERSJA = "2.0";
                    b.Save();
                    uow.CommitTransaction();
                }
                using (var uow = new UnitOfWork(layer))
                {
                    var b = uow.GetObjectByKey<WAPRO_UPDATE_BAZY>(id);
                    Assert.Equal("2.0", b.WERSJA);
                    Assert.Equal(baza, b.BAZA);
                    b.Delete();
                    uow.CommitTransaction();
                }
                Assert.Equal(0, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM WAPRO_UPDATE_BAZY WHERE ID = " + id, conn).ExecuteScalar()));
            }
        }
    }
}
