using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.SqlServer
{
    /// <summary>
    /// System.Data.SqlClient (Mono's) against stubs/SqlServer, which stubs/SqlServer/start.sh starts with the
    /// WAPRO_UPDATE tables and procedures of 002_zarzadzanieUslugamiBase/sql loaded.
    /// </summary>
    public class SqlServerStandInTests
    {
        static readonly string[] Conf = FindConf();

        static string[] FindConf()
        {
            string path = Environment.GetEnvironmentVariable("STANDIN_CONF");
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); path == null && d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "stubs/SqlServer/SqlServerStandIn.conf"))) path = Path.Combine(d.FullName, "stubs/SqlServer/SqlServerStandIn.conf");
            return File.ReadAllLines(path);
        }

        static string Setting(string key) => Conf.First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);

        // The form Data.zwrozconn (002) builds for SQL authentication.
        static string ConnString(string password = null) =>
            "Data Source=127.0.0.1," + Setting("port") + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=WAPRO_USLUGI_SUBSKRYPCYJNE;Timeout=0;USER ID="
            + Setting("login") + ";Password=" + (password ?? Setting("password"));

        static SqlConnection Open() { var c = new SqlConnection(ConnString()); c.Open(); return c; }

        static object Scalar(SqlConnection c, string sql, SqlTransaction tx = null, params (string, object)[] ps)
        {
            using (var cmd = new SqlCommand(sql, c, tx))
            {
                foreach (var p in ps) cmd.Parameters.AddWithValue(p.Item1, p.Item2);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void Login_is_checked_by_PostgreSQL()
        {
            using (var c = Open()) Assert.Equal("WAPRO_UPDATE", c.Database);
            var ex = Assert.Throws<SqlException>(() => new SqlConnection(ConnString("wrong-" + Guid.NewGuid())).Open());
            Assert.Equal(18456, ex.Number);
            ex = Assert.Throws<SqlException>(() => new SqlConnection(ConnString().Replace("WAPRO_UPDATE", "NO_SUCH_DB") + ";ConnectRetryCount=0").Open()); // 4060 is retried after 10 s otherwise
            Assert.Equal(4060, ex.Number);
        }

        [Fact]
        public void Select_top_with_isnull_and_insert_with_scope_identity()
        {
            using (var c = Open())
            {
                string host = "H" + Guid.NewGuid().ToString("N").Substring(0, 12);
                // JobObslugaZadan: seeds the configuration row once
                Scalar(c, "if not exists(select 1 from WAPROERP_US_CONFIG)\r\n insert into WAPROERP_US_CONFIG(running_thread_max_date) values(GETDATE())");
                using (var cmd = new SqlCommand("select top 1 isnull(running_thread_limit, 3), isnull(host_name, N'brak') from [WAPRO_UPDATE].[dbo].[WAPROERP_US_CONFIG] with (nolock)", c))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.True(r.GetInt32(0) >= 0);
                    Assert.False(r.IsDBNull(1));
                    Assert.False(r.Read());
                }
                var id1 = Convert.ToInt32(Scalar(c, "insert into WAPROERP_US_HOST(last_run, host_name, service_version) values (@d, @h, @v)\r\n select convert(int,SCOPE_IDENTITY())", null,
                    ("@d", new DateTime(2026, 1, 2, 3, 4, 5)), ("@h", host), ("@v", "9.10")));
                var id2 = Convert.ToInt32(Scalar(c, "insert into WAPROERP_US_HOST(host_name) values (@h); select SCOPE_IDENTITY()", null, ("@h", host)));
                Assert.Equal(id1 + 1, id2);
                using (var cmd = new SqlCommand("select top 1 HOST_NAME, last_run, service_version from WAPROERP_US_HOST where id = @id", c))
                {
                    cmd.Parameters.AddWithValue("@id", id1);
                    using (var r = cmd.ExecuteReader())
                    {
                        Assert.True(r.Read());
                        Assert.Equal(host, r["host_name"]);
                        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), r.GetDateTime(1));
                        Assert.Equal("9.10", r.GetString(2));
                    }
                }
            }
        }

        [Fact]
        public void Update_from_with_alias_touches_only_the_joined_rows()
        {
            using (var c = Open())
            {
                int job = new Random().Next(100000, 900000);
                Scalar(c, "insert into WAPROERP_US_JOBS(job_id, job_name, category_id, enabled, running) values (@a, 'bank', 8, 1, 1), (@b, 'mail', 2, 1, 1)", null, ("@a", job), ("@b", job + 1));
                Scalar(c, "insert into WAPROERP_US_SCHEDULES(job_id, running_host, enabled) values (@a, 'HOST1', 1), (@b, 'HOST1', 1)", null, ("@a", job), ("@b", job + 1));
                // JobObslugaZadan / WatkiNiezalezne
                Scalar(c, "update s set s.running_host = null from WAPROERP_US_SCHEDULES s where s.job_id in (select j.job_id from WAPROERP_US_JOBS j where j.category_id in (7,8,9,10, 12))");
                Scalar(c, "update WAPROERP_US_JOBS set running = 0 where category_id in (7,8,9,10, 12)");
                Assert.IsType<DBNull>(Scalar(c, "select running_host from WAPROERP_US_SCHEDULES where job_id = @a", null, ("@a", job)));
                Assert.Equal("HOST1", Scalar(c, "select running_host from WAPROERP_US_SCHEDULES where job_id = @a", null, ("@a", job + 1)));
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "select count(*) from WAPROERP_US_JOBS where job_id in (@a, @b) and isnull(enabled,0) = 1 and isnull(running,0) = 0", null, ("@a", job), ("@b", job + 1))));
                Assert.Equal(false, Scalar(c, "select running from WAPROERP_US_JOBS where job_id = @a", null, ("@a", job)));
            }
        }

        [Fact]
        public void Procedure_gives_output_parameter_and_return_value()
        {
            using (var c = Open())
            {
                string trigger = new Random().Next(100000, 900000).ToString();
                // Data.WykonajProcedureSQLWartosc as dbJOBS calls it
                Func<(int, object)> take = () =>
                {
                    using (var cmd = new SqlCommand("WAPROERP_US_Job_synchronizacja", c) { CommandType = CommandType.StoredProcedure })
                    {
                        cmd.Parameters.Add(new SqlParameter("@id_trigger", trigger)).Direction = ParameterDirection.Input;
                        var o = new SqlParameter("@mozliwe_dzialanie", SqlDbType.TinyInt) { Direction = ParameterDirection.Output };
                        cmd.Parameters.Add(o);
                        var rv = cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue });
                        cmd.ExecuteNonQuery();
                        return (Convert.ToInt32(o.SqlValue.ToString()), rv.Value);
                    }
                };
                Assert.Equal((1, (object)0), take());
                Assert.Equal((0, (object)0), take());
                using (var cmd = new SqlCommand("WAPROERP_US_Job_zdejmij_flage", c) { CommandType = CommandType.StoredProcedure })
                {
                    cmd.Parameters.Add(new SqlParameter("@id_trigger", trigger));
                    cmd.ExecuteNonQuery();
                }
                Assert.Equal(1, take().Item1);
                Scalar(c, "exec dbo.WAPROERP_US_Job_zdejmij_flage @id_trigger = " + trigger);
                Assert.Equal(0, Convert.ToInt32(Scalar(c, "select count(*) from WAPROERP_US_JOBFLAGS where id_trigger = @t", null, ("@t", int.Parse(trigger)))));
                var ex = Assert.Throws<SqlException>(() => Scalar(c, "exec WAPROERP_US_No_such_procedure 1"));
                Assert.Equal(2812, ex.Number);
            }
        }

        [Fact]
        public void Transaction_rolled_back_leaves_nothing_and_survives_a_failed_statement()
        {
            using (var c = Open())
            {
                string host = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
                using (var tx = c.BeginTransaction())
                {
                    Scalar(c, "insert into WAPROERP_US_HOST(host_name) values (@h)", tx, ("@h", host));
                    var ex = Assert.Throws<SqlException>(() => Scalar(c, "select * from WAPROERP_US_NO_SUCH_TABLE", tx));
                    Assert.Equal(208, ex.Number);
                    Assert.Equal(1, Convert.ToInt32(Scalar(c, "select count(*) from WAPROERP_US_HOST where host_name = @h", tx, ("@h", host))));
                    tx.Rollback();
                }
                Assert.Equal(0, Convert.ToInt32(Scalar(c, "select count(*) from WAPROERP_US_HOST where host_name = @h", null, ("@h", host))));
                using (var tx = c.BeginTransaction())
                {
                    Scalar(c, "insert into WAPROERP_US_HOST(host_name) values (@h)", tx, ("@h", host));
                    tx.Commit();
                }
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "select count(*) from WAPROERP_US_HOST where host_name = @h", null, ("@h", host))));
            }
        }
    }
}
