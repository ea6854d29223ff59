/*
 * Runs the service-management library's jobs, steps, schedules and host entries (Uslugi) against a
 * SQL Server whose port and login come from a configuration file found above the test binaries.
 * Helpers create jobs, steps and exe actions as XPO objects in a unit of work, wire the job's
 * status objects that step handling reads, and run one step under a history row; tests then check
 * stored history, files written by shell scripts, mails caught by an SMTP server object, Quartz
 * fire times and the windows the host entries open. Okna closes the warnings, questions and other
 * modal windows those entries show, keeping their text. A second class sends one queued mail
 * through an e-mail step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL;
using Quartz;
using Quartz.Spi;
using Xunit;
using zarzadzanieUslugamiBase;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace Tests.Scheduler
{
    /// <summary>
    /// 002: the scheduler's steps and the host API (Uslugi) against stubs/SqlServer, which start.sh starts with
    /// 002_zarzadzanieUslugamiBase/sql loaded (WAPRO_UPDATE and the company database FIRMA). Run under Xvfb.
    /// </summary>
    public class SchedulerTests
    {
        /// <summary>
        /// Tries the base directory and then up to seven "../" levels above it, taking the first
        /// file that exists; none makes First throw in the static initialiser.
        /// </summary>
        static readonly string[] Conf = File.ReadAllLines(Enumerable.Range(0, 8)
            .Select(i => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Concat(Enumerable.Repeat("../", i)), "stubs/SqlServer/SqlServerStandIn.conf"))
            .First(File.Exists));
        /// <summary>
        /// Same key=value reading: the text after "key=" on the first line that starts with it.
        /// </summary>
        static string Ust(string k) => Conf.First(l => l.StartsWith(k + "=")).Substring(k.Length + 1);
        internal static readonly string Serwer = "127.0.0.1," + Ust("port"), Login = Ust("login"), Haslo = Ust("password");
        // job ids of the tests are negative: the mail queue numbers the jobs it adds from the highest id up
        static readonly int Nr = -((int)(DateTime.Now.Ticks / 10000 % 800000) + 100000 + new Random().Next(1000));

        /// <summary>
        /// xUnit makes a new instance for each test, so inicjuj runs before every test with the
        /// configured login.
        /// </summary>
        public SchedulerTests() { Data.inicjuj(Login, Haslo, false, false); }

        static object Sql(string sql, params object[] p)
        {
            // Always connects to WAPRO_UPDATE; tables of FIRMA are reached by three-part names in
            // the SQL.
            using (var c = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", Serwer, false)))
            using (var cmd = new SqlCommand(sql, c))
            {
                // Parameters are named by position: the first value is @p0, the next @p1.
                for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("@p" + i, p[i]);
                c.Open();
                // Returns null when no row comes back and DBNull for a null column;
                // Convert.ToInt32 turns null into 0.
                return cmd.ExecuteScalar();
            }
        }

        static dbJOBS Zadanie(UnitOfWork uow, int nr, int kategoria, dbDATABASE_GUIDS baza)
        {
            // company_id is -nr, so a negative job id gives a positive company unique to the run:
            // Nr = -150000 makes job -150000 with company 150000.
            return Statusy(new dbJOBS(uow) { job_id = nr, job_name = "Test " + nr, category_id = uow.GetObjectByKey<dbJOBCATEGORY>(kategoria), database_guid = baza,
                prg_kod = ProductCodeId.Mag, company_id = -nr, enabled = true });
        }

        /// <summary>The run statuses as dbJOBS.obsluga_zadania reads them before its steps.</summary>
        internal static dbJOBS Statusy(dbJOBS job)
        {
            // Loads every status row of the session; Find gives null for a type that has none.
            var st = new XPCollection<dbJOBSTATUS>(job.Session).ToList();
            // Each pair names a status property of dbJOBS and the status type it gets, set by
            // reflection; braklicencji takes przekroczonalicecnja.
            foreach (var s in new[] { ("niewykonano", dbJOBSTATUS.StatusTypy.niewykonano), ("niepowodzenie", dbJOBSTATUS.StatusTypy.niepowodzenie),
                ("powodzenie", dbJOBSTATUS.StatusTypy.powodzenie), ("braklicencji", dbJOBSTATUS.StatusTypy.przekroczonalicecnja) })
                typeof(dbJOBS).GetProperty(s.Item1).SetValue(job, st.Find(x => x.typ == s.Item2));
            return job;
        }

        /// <summary>
        /// The step copies the job's database, product and company, and takes job.niewykonano, so
        /// Statusy must have run on the job first.
        /// </summary>
        static dbJOBSTEPS Etap(dbJOBS job, string akcja) => new dbJOBSTEPS(job.Session) { job_id = job, step_uid = Guid.NewGuid(), description = "Etap " + akcja,
            database_guid = job.database_guid, prg_kod = job.prg_kod, company_id = job.company_id, step_action = akcja, status = job.niewykonano };

        static dbJOBSTEPS EtapExe(dbJOBS job, string skrypt)
        {
            var step = Etap(job, "exe");
            // Action type 4 running /bin/sh, its parameters in lp order making the command /bin/sh
            // -c script.
            var exe = new dbJOBSTEPS_ACTIONS(job.Session) { step_id = step, lp = 1, action_type = job.Session.GetObjectByKey<dbACTION_TYPES>(4), name = "sh",
                details = "/bin/sh", location = dbJOBSTEPS_ACTIONS.typy_lokalizacji.czynnosci };
            new dbJOBSTEPS_ACTIONS_PARAM(job.Session) { action_id = exe, lp = 1, name = "opcja", value = "-c" };
            new dbJOBSTEPS_ACTIONS_PARAM(job.Session) { action_id = exe, lp = 2, name = "skrypt", value = skrypt };
            return step;
        }

        /// <summary>One step as dbJOBS.obsluga_zadania runs it behind its checks: a step history row under the run's history.</summary>
        internal static dbJOBSTEPHISTORY Uruchom(dbJOBSTEPS step, dbJOBHISTORY historia, string serwer = null)
        {
            // The row starts as not run with an empty message and joins the run's history before
            // obsluga, which sets its final status and message.
            var hist = new dbJOBSTEPHISTORY(step.Session) { step_id = step, message = "", run_status = step.job_id.niewykonano, run_date = DateTime.Now };
            historia.JOBSTEPHISTORies.Add(hist);
            // Defaults to the configured server; the mail test passes one without a port.
            step.obsluga(hist, serwer ?? Serwer, false);
            return hist;
        }

        [Fact]
        public void J3_sql_and_exe_steps_run_and_write_history()
        {
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            // The FIRMA entry of the database list, which the steps run against.
            var firma = Data.pobierz_baze("FIRMA", uow, Serwer, false);
            // One GUID serves as the procedure's session id and as the temp file's name.
            string sesja = Guid.NewGuid().ToString("N"), plik = Path.Combine(Path.GetTempPath(), sesja);

            var sqlJob = Zadanie(uow, Nr, 2, firma);
            var sqlStep = Etap(sqlJob, "ZD_sp_Dodaj_Parametr");
            // The procedure's three parameters, stored as rows under the step.
            foreach (var p in new[] { ("@IdSesji", sesja), ("@Kod", "J3"), ("@Wartosc", "ok") })
                new dbJOBSTEPSPARAMETERS(uow) { step_id = sqlStep, param_code = p.Item1, param_value = p.Item2 };
            var exeJob = Zadanie(uow, Nr - 1, 4, firma);
            var exeOk = EtapExe(exeJob, "printf ok > " + plik);
            var exeBlad = EtapExe(exeJob, "exit 3");
            // One history row for all three runs; the commit saves every object first, so step
            // handling finds them in the database.
            var historia = new dbJOBHISTORY(uow) { run_date = DateTime.Now, run_status = sqlJob.niewykonano, host = Environment.MachineName };
            uow.CommitTransaction();

            var h1 = Uruchom(sqlStep, historia);
            Assert.Equal(dbJOBSTATUS.StatusTypy.powodzenie, h1.run_status.typ);
            // The procedure wrote the value into FIRMA's zd_parametry under this session.
            Assert.Equal("ok", Sql("select wartosc from FIRMA.dbo.zd_parametry where id_sesji = @p0 and kod = 'J3'", sesja));

            var h2 = Uruchom(exeOk, historia);
            Assert.Equal(dbJOBSTATUS.StatusTypy.powodzenie, h2.run_status.typ);
            // printf writes no newline, so the file holds exactly "ok".
            Assert.Equal("ok", File.ReadAllText(plik));
            var h3 = Uruchom(exeBlad, historia);
            Assert.Equal(dbJOBSTATUS.StatusTypy.niepowodzenie, h3.run_status.typ);
            // The script's exit code 3 appears in the step's message.
            Assert.Contains("zwróciła błąd 3", h3.message);

            // the history as stored: the three step rows plus the one the EXE action adds on success
            Assert.Equal(4, Convert.ToInt32(Sql("select count(*) from WAPROERP_US_JOBSTEPHISTORY where history_id = @p0", historia.history_id)));
            // 30 is the stored code of a failed run, 20 of a successful one, as the checks below
            // use them.
            Assert.Equal(30, Convert.ToInt32(Sql("select run_status from WAPROERP_US_JOBSTEPHISTORY where step_id = @p0 and message like '%błąd 3%'", exeBlad.step_id)));
            Assert.Equal(30, Convert.ToInt32(Sql("select status from WAPROERP_US_JOBSTEPS where step_id = @p0", exeBlad.step_id)));
            // Removes the file the script wrote.
            File.Delete(plik);
            data.MainDB.Close();
        }

        /// <summary>Runs through dbJOBS.obsluga_zadania as the service does: a job of no product (the licence gate asks no
        /// licence without a program) on FIRMA, its report set in the Konfiguracja window to go only when a step failed.</summary>
        [Fact]
        public void J3_runs_keep_their_history_and_mail_the_report_on_failure()
        {
            // The port it listens on is read back from Port for the report's configuration.
            var smtp = new MailServer.SmtpServer(0);
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            var firma = Data.pobierz_baze("FIRMA", uow, Serwer, false);
            // No database; prg_kod None and predefined are set before the commit.
            var job = Zadanie(uow, Nr - 5, 4, null);
            job.prg_kod = ProductCodeId.None;
            job.predefined = true;
            // The command type reuses Nr - 5 as its id and is tied to the steps of both schedules.
            var typ = new dbJOBCOMMANDTYPE(uow) { command_type = Nr - 5, category_id = job.category_id, prg_kod = job.prg_kod, name = "Program" };
            // Each call adds a schedule on FIRMA and one exe step per script bound to it, so a run
            // of one schedule takes only its own steps: one for udany, two for nieudany.
            dbSCHEDULES Harmonogram(params string[] skrypty)
            {
                var h = new dbSCHEDULES(uow) { job_id = job, name = "Harmonogram " + Nr, database_guid = firma, prg_kod = job.prg_kod, company_id = job.company_id,
                    enabled = true, freq_type = Uslugi.Czestotliwosci.Minuty, freq_interval = 1, active_start_date = DateTime.Now, active_start_time = DateTime.Now, never_ends = true };
                foreach (var skrypt in skrypty)
                {
                    var step = EtapExe(job, skrypt);
                    step.database_guid = firma; step.schedule_id = h; step.command_type = typ;
                }
                return h;
            }
            var udany = Harmonogram("true");
            var nieudany = Harmonogram("true", "exit 4");
            // sendoption starts at 1; the window below changes it to 0. The password is stored
            // encrypted with the key given.
            var raport = new dbJOBMAILCONFIG(uow) { job_id = job, database_guid = firma, prg_kod = job.prg_kod, company_id = job.company_id, servername = "127.0.0.1",
                port = smtp.Port, smtpmode = Rebex.Net.SslMode.None, authenticationsmtp = Rebex.Net.SmtpAuthentication.Plain, username = "raport",
                pass = Cryptography.Encrypt("tajne", "testpass"), adres = "uslugi@example.test", sendto = "admin@example.test", mailsubject = "Raport",
                email = "Wynik zadania", sendjobsteps = true, sendoption = 1, enabled = true };
            uow.CommitTransaction();
            try
            {
                // Show does not block, so the fields can be set and Zapisz clicked from here.
                using (var okno = new Konfiguracja(raport))
                {
                    okno.Show();
                    var wysylka = (DevExpress.XtraEditors.ComboBoxEdit)typeof(Konfiguracja).GetField("wysylka", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno);
                    wysylka.SelectedIndex = 0; // "Gdy etap zakończy się błędem"
                    okno.Controls.OfType<DevExpress.XtraEditors.PanelControl>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Zapisz").PerformClick();
                }
                // The saved option is read back by the configuration's operator_id.
                Assert.Equal(0, Convert.ToInt32(Sql("select sendoption from WAPROERP_US_JOBMAILCONFIG where operator_id = @p0", raport.operator_id)));

                // Every step succeeds, so the run returns true, its history has status 20 with one
                // step, and no mail goes out.
                Assert.True(job.obsluga_zadania(null, Serwer, false, udany.schedule_id));
                Assert.Equal(20, Convert.ToInt32(Sql("select run_status from WAPROERP_US_JOBHISTORY where schedule_id = @p0 and step_count = 1", udany.schedule_id)));
                Assert.Empty(smtp.Received);

                // exit 4 fails the run: false, status 30 over two steps, and exactly one mail.
                Assert.False(job.obsluga_zadania(null, Serwer, false, nieudany.schedule_id));
                Assert.Equal(30, Convert.ToInt32(Sql("select run_status from WAPROERP_US_JOBHISTORY where schedule_id = @p0 and step_count = 2", nieudany.schedule_id)));
                var mail = MimeKit.MimeMessage.Load(new MemoryStream(Assert.Single(smtp.Received).Data));
                Assert.Equal("Raport", mail.Subject);
                Assert.Contains("Zadanie: " + job.job_name, mail.TextBody);
                // One "Status: " line for each of the two steps, since sendjobsteps is on.
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(mail.TextBody, "Status: ").Count);
                Assert.Contains("zwróciła błąd 4", mail.TextBody);
            }
            finally { smtp.Dispose(); data.MainDB.Close(); }
        }

        /// <summary>The service's start adds the synchronisation job's schedule; each run of it, as its trigger fires it, goes
        /// outside the licence gate: one history row that every run overwrites, no running_host, the schedule stays enabled.</summary>
        [Fact]
        public void J3_synchronisation_job_runs_outside_the_licence_gate()
        {
            // The sign-in the service's start reads from the environment.
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_USER", "ADMIN");
            Environment.SetEnvironmentVariable("ADMIN_STANDIN_PASSWORD", "Admin.2026");
            var usluga = new JobObslugaZadan(Serwer, false);
            // One second before start, so a run at the very moment of starting still counts in the
            // prev_run check.
            var start = DateTime.Now.AddSeconds(-1);
            usluga.start();
            var data = new Data(Serwer, false);
            try
            {
                // Job 0's schedule; min picks the lowest id when there are several.
                int harmonogram = Convert.ToInt32(Sql("select min(schedule_id) from WAPROERP_US_SCHEDULES where job_id = 0"));
                // The service's own first run (at once, or within the minute); then the test fires the runs itself.
                for (var koniec = DateTime.Now.AddSeconds(75); DateTime.Now < koniec; System.Threading.Thread.Sleep(200))
                    if (Convert.ToInt32(Sql("select count(*) from WAPROERP_US_SCHEDULES where schedule_id = @p0 and prev_run >= @p1", harmonogram, start)) == 1
                        && JobObslugaZadan.scheduler.GetCurrentlyExecutingJobs().Result.Count == 0) break;
                // The loop above waited up to 75 seconds, polling every 200 ms, for a run after
                // start with nothing executing, and goes on even if none came. Standby then stops
                // further firings, so the scheduler does not race the two manual runs.
                JobObslugaZadan.scheduler.Standby().Wait();
                data.MainDB.Open();
                // Job 0 is the synchronisation job.
                var sync = data.MainDB.GetNewUnitOfWork().GetObjectByKey<dbJOBS>(0);
                Assert.True(sync.obsluga_zadania(null, Serwer, false, harmonogram));
                Assert.True(sync.obsluga_zadania(null, Serwer, false, harmonogram));
                // having count(*) = 1 returns a row only when the schedule has exactly one history
                // row; two would give no row, null, and so 0.
                Assert.Equal(20, Convert.ToInt32(Sql("select max(run_status) from WAPROERP_US_JOBHISTORY where schedule_id = @p0 having count(*) = 1", harmonogram)));
                // After both runs the schedule must still be enabled with no running_host.
                Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from WAPROERP_US_SCHEDULES where schedule_id = @p0 and enabled = 1 and running_host is null", harmonogram)));
            }
            finally { data.MainDB.Close(); usluga.Stop(); }
        }

        [Fact]
        public void J3_a_synchronisation_that_cannot_reach_its_server_leaves_the_next_one_free()
        {
            // Port 1 on localhost, where the synchronisation is expected to find no server.
            var data = new Data(Serwer, false);
            var koniec = new System.Threading.ManualResetEventSlim();
            data.MainDB.Open();
            try
            {
                var krok = Etap(data.MainDB.GetNewUnitOfWork().GetObjectByKey<dbJOBS>(0), "synchronizacja");
                // Without a database the step falls back to the server given below.
                krok.database_guid = null;
                // each run on a thread of its own that stays alive, as the scheduler's worker threads do: the lock lets
                // the thread that holds it in again, and Mono frees a lock whose thread has ended
                for (int i = 0; i < 2; i++)
                {
                    bool? wynik = null;
                    var gotowe = new System.Threading.ManualResetEventSlim();
                    // After the run the thread waits on koniec, staying alive like a worker
                    // thread; if the first run held a lock the second cannot enter, gotowe times
                    // out after 60 seconds.
                    new System.Threading.Thread(() => { wynik = krok.obsluga(null, "127.0.0.1,1", false); gotowe.Set(); koniec.Wait(); }) { IsBackground = true }.Start();
                    Assert.True(gotowe.Wait(TimeSpan.FromSeconds(60)));
                    // Failing to reach the server makes obsluga return false.
                    Assert.False(wynik);
                }
            }
            finally { koniec.Set(); data.MainDB.Close(); }
        }

        [Fact]
        public void J3_a_one_off_schedule_fires_once_and_a_monthly_one_on_its_day()
        {
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            try
            {
                var uow = data.MainDB.GetNewUnitOfWork();
                // A one-off schedule starting an hour from now; obsluz builds its Quartz trigger.
                var harmonogram = new dbSCHEDULES(uow) { job_id = Zadanie(uow, Nr - 6, 2, null), freq_type = Uslugi.Czestotliwosci.Jednorazowo,
                    active_start_date = DateTime.Now.AddHours(1) };
                harmonogram.obsluz();
                // Up to five fire times asked for, one returned.
                Assert.Single(TriggerUtils.ComputeFireTimes((IOperableTrigger)harmonogram.trigger, null, 5));
                // Running now does not add a fire time to the one-off trigger.
                harmonogram.wykonajTeraz();
                Assert.Single(TriggerUtils.ComputeFireTimes((IOperableTrigger)harmonogram.trigger, null, 5));

                // Every 5 months on the 31st: the step runs on across the new year, and a shorter month fires on its last day.
                var miesieczny = new dbSCHEDULES(uow) { job_id = harmonogram.job_id, freq_type = Uslugi.Czestotliwosci.Miesiace, freq_interval = 5, month_day = 31,
                    never_ends = true, active_start_date = new DateTime(2030, 11, 10), active_start_time = new DateTime(2000, 1, 1, 8, 30, 0) };
                // Only the time of day of active_start_time is used, 08:30.
                miesieczny.obsluz();
                // Day 31 falls back to the month's last day: a 30-day month fires on the 30th, a
                // leap February on the 29th, and five-month steps cross the year end.
                Assert.Equal(new[] { new DateTime(2030, 11, 30, 8, 30, 0), new DateTime(2031, 4, 30, 8, 30, 0), new DateTime(2031, 9, 30, 8, 30, 0), new DateTime(2032, 2, 29, 8, 30, 0), new DateTime(2032, 7, 31, 8, 30, 0) },
                    TriggerUtils.ComputeFireTimes((IOperableTrigger)miesieczny.trigger, null, 5).Select(t => t.LocalDateTime));
                // next_run is the first fire time.
                Assert.Equal(new DateTime(2030, 11, 30, 8, 30, 0), miesieczny.next_run);
            }
            finally { data.MainDB.Close(); }
        }

        [Fact]
        public void Exe_step_with_much_output_is_not_stalled_by_its_pipe()
        {
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            var job = Zadanie(uow, Nr - 2, 4, Data.pobierz_baze("FIRMA", uow, Serwer, false));
            // 300000 bytes of output: a run that waited for the program before reading it would
            // fill the pipe and block the program.
            var step = EtapExe(job, "head -c 300000 /dev/zero");
            var historia = new dbJOBHISTORY(uow) { run_date = DateTime.Now, run_status = job.niewykonano };
            uow.CommitTransaction();
            // Run on the pool so the 60-second wait ends the test instead of hanging it.
            var run = Task.Run(() => Uruchom(step, historia));
            Assert.True(run.Wait(60000), "the step waits for its program, which cannot write its output");
            Assert.Equal(dbJOBSTATUS.StatusTypy.powodzenie, run.Result.run_status.typ);
            data.MainDB.Close();
        }

        /// <summary>Closes the warnings and questions Uslugi shows (keeping their text) and confirms the schedule editor.</summary>
        internal sealed class Okna : IDisposable
        {
            public readonly List<string> Ostrzezenia = new List<string>();
            /// <summary>
            /// A Windows Forms timer ticks on this thread while messages are pumped, such as inside
            /// an entry's ShowDialog.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 300 };
            /// <summary>Reads each other window before closing it.</summary>
            public Action<Form> Inne;
            public Okna()
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // The text of each top-level control and its direct children is joined
                        // with spaces before the window is closed.
                        if (f is Ostrzezenie || f is Pytanie)
                        {
                            Ostrzezenia.Add(string.Join(" ", f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).Select(c => c.Text)));
                            f.Close();
                        }
                        else if (f is Harmonogram && f.Visible)
                            ((Button)typeof(Harmonogram).GetField("bOk", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).PerformClick();
                        else if (Inne != null && f.Visible && f.Modal) { Inne(f); f.Close(); }
                    }
                };
                timer.Start();
            }
            /// <summary>
            /// Disposing stops the ticks; windows opened after this stay open.
            /// </summary>
            public void Dispose() { timer.Dispose(); }
        }

        [Fact]
        public void J6_mail_queue_plans_attaches_and_removes_a_documents_mails()
        {
            // Positive company and document numbers from Nr: Nr = -150000 gives company "150000"
            // and documents "1150000" and "2150000".
            string firma = (-Nr).ToString(), dok = "1" + -Nr, dok2 = "2" + -Nr;
            using (var okna = new Okna())
            {
                // Returns the new step's id as text; "0" marks a failure.
                string id = Uslugi.WUS_ZaplanujEmail2(Serwer, "FAKTURA", "FIRMA", "3", firma, dok, "", "0", "5", "jan@example.test", "", "Faktura", "W załączeniu", "0", "", Login, Haslo, "0", "0");
                string id2 = Uslugi.WUS_ZaplanujEmail2(Serwer, "FAKTURA", "FIRMA", "3", firma, dok2, "", "0", "5", "ewa@example.test", "", "Faktura 2", "", "0", "", Login, Haslo, "0", "0");
                Assert.Empty(okna.Ostrzezenia);
                Assert.NotEqual("0", id);
                // The recipient is stored as the step parameter Do.
                Assert.Equal("jan@example.test", Sql("select param_value from WAPROERP_US_JOBSTEPSPARAMETERS where step_id = @p0 and param_code = 'Do'", int.Parse(id)));
                Assert.Equal(1, Convert.ToInt32(Sql("select j.category_id from WAPROERP_US_JOBSTEPS s join WAPROERP_US_JOBS j on j.job_id = s.job_id where s.step_id = @p0", int.Parse(id))));

                // Attaches document 77 to dok's mail, answering "1".
                Assert.Equal("1", Uslugi.WUS_DodajZalacznik2(Serwer, "FAKTURA", "FIRMA", "3", firma, dok, "77", "", Login, Haslo, "0", "0"));
                Assert.Equal("77", Sql("select param_value from WAPROERP_US_JOBSTEPSPARAMETERS where step_id = @p0 and param_code = 'Id_Edokumentu'", int.Parse(id)));

                // Removal by document deletes only dok's step; dok2's stays.
                Assert.Equal("1", Uslugi.WUS_UsunEmail2(Serwer, "FAKTURA", "FIRMA", "3", firma, dok, "", Login, Haslo, "0", "0"));
                Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from WAPROERP_US_JOBSTEPS where step_id = @p0", int.Parse(id))));
                Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from WAPROERP_US_JOBSTEPS where step_id = @p0", int.Parse(id2))));
                Assert.Empty(okna.Ostrzezenia);
            }
        }

        [Fact]
        public void J7_job_key_and_password_round_trip()
        {
            // The heartbeat is refreshed before each window-opening test.
            Sql("update WAPROERP_US_JOBS set prev_run = getdate() where category_id = 0"); // the service's heartbeat
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            var job = Zadanie(uow, Nr - 3, 6, null);
            uow.CommitTransaction();
            using (var okna = new Okna())
            {
                // Creates the key of the job passed by its id.
                Uslugi.WUS_UtworzKlucz2(Serwer, job.job_id.ToString(), Login, Haslo, "0", "0");
                Assert.Empty(okna.Ostrzezenia);
                var sprawdzKlucz = typeof(dbJOBS).GetMethod("sprawdzKlucz", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Reload fetches the key written through another session.
                job.Reload();
                Assert.False(string.IsNullOrEmpty(job.job_key));
                Assert.True((bool)sprawdzKlucz.Invoke(job, null));
                // Changing the company invalidates the key, so the key depends on company_id.
                job.company_id++;
                Assert.False((bool)sprawdzKlucz.Invoke(job, null));

                string zakodowane = Uslugi.WUS_ZakodujHaslo("Tajne.hasło");
                Assert.NotEqual("Tajne.hasło", zakodowane);
                Assert.Equal("Tajne.hasło", Uslugi.WUS_ZdekodujHaslo(zakodowane));
                Assert.Empty(okna.Ostrzezenia);
                // Two characters are refused: an empty string back and one warning.
                Assert.Equal("", Uslugi.WUS_ZakodujHaslo("ab"));
                Assert.Contains("przynajmniej trzy znaki", Assert.Single(okna.Ostrzezenia));
            }
            data.MainDB.Close();
        }

        [Fact]
        public void J8_list_windows_show_the_jobs_rows()
        {
            Sql("update WAPROERP_US_JOBS set prev_run = getdate() where category_id = 0");
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            var baza = Data.pobierz_baze("FIRMA", uow, Serwer, false);
            var job = Zadanie(uow, Nr - 6, 2, baza);
            Etap(job, "sql");
            // Schedule, history and mail configuration of one job; the commit and Close come
            // before the windows, which read through their own connection.
            var harm = new dbSCHEDULES(uow) { job_id = job, name = "Harmonogram " + Nr, description = "Opis " + Nr, database_guid = baza, prg_kod = job.prg_kod, company_id = job.company_id, enabled = true };
            new dbJOBHISTORY(uow) { schedule_id = harm, run_date = DateTime.Now, run_status = job.powodzenie, host = "host" + Nr };
            new dbJOBMAILCONFIG(uow) { job_id = job, database_guid = baza, prg_kod = job.prg_kod, company_id = job.company_id, servername = "smtp" + Nr, enabled = true };
            uow.CommitTransaction();
            data.MainDB.Close();
            var pokazane = new Dictionary<Type, List<object>>();
            // Inne keeps, for each window type, the Nazwa, Opis and Komputer cells of every grid
            // row plus the texts of controls one level below the window; a later window of the
            // same type replaces an earlier one.
            using (var okna = new Okna { Inne = f => pokazane[f.GetType()] = f.Controls.OfType<DevExpress.XtraGrid.GridControl>().Select(g => (DevExpress.XtraGrid.Views.Grid.GridView)g.MainView)
                .SelectMany(v => Enumerable.Range(0, v.RowCount).SelectMany(i => new[] { "Nazwa", "Opis", "Komputer" }.Select(c => v.GetRowCellValue(i, c))))
                .Concat(f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Select(c => c.Text)).ToList() })
            {
                string prg = ((int)job.prg_kod).ToString(), firma = job.company_id.ToString();
                // Each entry shows its window modally; Okna reads and closes it.
                Uslugi.WUS_ListaCzynnosci2(Serwer, "FIRMA", prg, firma, "", Login, Haslo, "0", "0");
                Uslugi.WUS_ListaHarmonogramow2(Serwer, "FIRMA", prg, firma, "2", "", Login, Haslo, "0", "0");
                Uslugi.WUS_PokazListeZaplanowanych2(Serwer, "FIRMA", prg, firma, "2", "", Login, Haslo, "0", "0");
                Uslugi.WUS_PokazLog2(Serwer, "FIRMA", prg, firma, "2", "", Login, Haslo, "0", "0");
                Uslugi.WUS_KonfiguracjaOperatora2(Serwer, "FIRMA", prg, firma, "2", "", Login, Haslo, "0", "0");
                Assert.Empty(okna.Ostrzezenia);
            }
            Assert.Contains(job.job_name, pokazane[typeof(ListaZadan)]);
            Assert.Contains(harm.name, pokazane[typeof(ListaHarmonogramow)]);
            Assert.Contains(harm.description, pokazane[typeof(ListaHarmonogramow)]);
            Assert.Contains("Etap sql", pokazane[typeof(ListaEtapow)]);
            Assert.Contains("host" + Nr, pokazane[typeof(Log)]);
            Assert.Contains("smtp" + Nr, pokazane[typeof(Konfiguracja)]);

            // F1 on the server picker (shown when no server is given) is taken, and returns.
            using (var wybor = new WyborSerwera())
            {
                var f1 = new KeyEventArgs(Keys.F1);
                // The private key handler is called directly with the F1 arguments, as a key press
                // would.
                typeof(WyborSerwera).GetMethod("logowanie_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(wybor, new object[] { wybor, f1 });
                Assert.True(f1.Handled);
            }
        }

        [Fact]
        public void J5_schedule_editor_saves_a_one_off_and_a_daily_schedule_and_returns_their_ids()
        {
            Sql("update WAPROERP_US_JOBS set prev_run = getdate() where category_id = 0");
            var data = new Data(Serwer, false);
            data.MainDB.Open();
            var uow = data.MainDB.GetNewUnitOfWork();
            var job = Zadanie(uow, Nr - 4, 2, Data.pobierz_baze("FIRMA", uow, Serwer, false));
            // A command type with id Nr - 4, passed as text below so the new schedule takes it.
            new dbJOBCOMMANDTYPE(uow) { command_type = Nr - 4, category_id = job.category_id, prg_kod = ProductCodeId.Mag, name = "Operacja " + Nr };
            uow.CommitTransaction();
            using (var okna = new Okna())
            {
                // Okna presses OK in the schedule editor, saving it; the answer is the schedule
                // id.
                string id = Uslugi.WUS_ZaplanujHarmonogram2(Serwer, "FIRMA", ((int)ProductCodeId.Mag).ToString(), job.company_id.ToString(), "2", (Nr - 4).ToString(), "", Login, Haslo, "0", "0");
                Assert.Empty(okna.Ostrzezenia);
                Assert.Equal(job.job_id, Convert.ToInt32(Sql("select job_id from WAPROERP_US_SCHEDULES where schedule_id = @p0", int.Parse(id))));
                Assert.Equal(Nr - 4, Convert.ToInt32(Sql("select command_type from WAPROERP_US_SCHEDULES where schedule_id = @p0", int.Parse(id))));
                // a one-off schedule's next run is its start, as its Quartz trigger computes it
                var start = (DateTime)Sql("select active_start_date from WAPROERP_US_SCHEDULES where schedule_id = @p0", int.Parse(id));
                Assert.Equal(start, (DateTime)Sql("select next_run from WAPROERP_US_SCHEDULES where schedule_id = @p0", int.Parse(id)));
                // The saved start is more than two minutes ahead.
                Assert.True(start > DateTime.Now.AddMinutes(2));

                // the daily entry gives its schedule the shipped command type 9
                string daily = Uslugi.WUS_ZaplanujHarmonogramCykliczny2(Serwer, "FIRMA", ((int)ProductCodeId.Mag).ToString(), job.company_id.ToString(), job.job_id.ToString(), "", Login, Haslo, "0", "0");
                Assert.Empty(okna.Ostrzezenia);
                // concat joins job id, freq_type 3 and command type 9: job -150004 gives
                // "-150004/3/9".
                Assert.Equal(job.job_id + "/3/9", Sql("select concat(job_id, '/', freq_type, '/', command_type) from WAPROERP_US_SCHEDULES where schedule_id = @p0", int.Parse(daily)));
            }
            data.MainDB.Close();
        }
    }

    /// <summary>J3's e-mail step on a mail queued through J6. 030 takes its connection as "server,database,user,password",
    /// which carries no port: the step runs against the stand-in on the default port 1433.</summary>
    public class SchedulerMailStepTests
    {
        [Fact]
        public void J3_email_step_sends_a_queued_mail()
        {
            // No port, so SqlClient uses 1433.
            const string serwer = "127.0.0.1";
            var smtp = new MailServer.SmtpServer(0);
            // A seven-digit random company, so its mail configuration matches no row from another
            // run.
            string firma = new Random().Next(1000000, 9999999).ToString();
            Data.inicjuj(SchedulerTests.Login, SchedulerTests.Haslo, false, false);
            using (var c = new SqlConnection(Tests.Mail.MailDb.Cs))
            using (var cmd = new SqlCommand("insert into zd_konfiguracja (nazwa, adres_email, haslo, login, serwer_poczty_wychodzacej, port_poczty_wychodzacej, ssl_poczty_wychodzacej, " +
                "aut_poczty_wychodzacej, serwer_poczty_przychodzacej, imap_poczty_przychodzacej, id_firmy, id_programu, konto_indywidualne) " +
                "values ('Biuro', 'biuro@firma.pl', @p0, 'biuro', '127.0.0.1', @p1, 'brak', 'plain', '127.0.0.1', @p2, @p3, 3, @p2)", c))
            {
                // The password is encoded with the library's procedure for the same connection.
                cmd.Parameters.AddWithValue("@p0", PELSANIA.RALSAVEL.DMS.Library.Klasy.ProceduryWbudowane.ZakodujHaslo(Tests.Mail.MailDb.Cs, "tajne"));
                cmd.Parameters.AddWithValue("@p1", smtp.Port);
                cmd.Parameters.AddWithValue("@p2", false);
                cmd.Parameters.AddWithValue("@p3", int.Parse(firma));
                c.Open();
                cmd.ExecuteNonQuery();
            }
            string id;
            using (var okna = new SchedulerTests.Okna())
                id = Uslugi.WUS_ZaplanujEmail2(serwer, "FAKTURA", "FIRMA", "3", firma, "5", "", "F", "1", "klient@example.test", "", "Faktura 5", "W załączeniu", "0", "",
                    SchedulerTests.Login, SchedulerTests.Haslo, "0", "0");
            var data = new Data(serwer, false);
            data.MainDB.Open();
            try
            {
                var uow = data.MainDB.GetNewUnitOfWork();
                var step = uow.GetObjectByKey<dbJOBSTEPS>(int.Parse(id));
                // The step's job comes from a new session, so its statuses must be wired again
                // before running.
                SchedulerTests.Statusy(step.job_id);
                var historia = new dbJOBHISTORY(uow) { run_date = DateTime.Now, run_status = step.job_id.niewykonano };
                uow.CommitTransaction();
                // The step runs against the portless server as well.
                var hist = SchedulerTests.Uruchom(step, historia, serwer);
                // On failure the step's message becomes the assertion's text.
                Assert.True(hist.run_status.typ == dbJOBSTATUS.StatusTypy.powodzenie, hist.message);
                var mail = MimeKit.MimeMessage.Load(new MemoryStream(Assert.Single(smtp.Received).Data));
                Assert.Equal("Faktura 5", mail.Subject);
                Assert.Equal("klient@example.test", Assert.Single(mail.To.Mailboxes).Address);
            }
            finally { smtp.Dispose(); data.MainDB.Close(); }
        }
    }
}
