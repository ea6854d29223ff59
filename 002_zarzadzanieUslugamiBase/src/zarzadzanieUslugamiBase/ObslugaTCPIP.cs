/*
 * Keeps one TLS connection to a notification server for each portalhr tenant, and runs a
 * synchronization job when a tenant is notified. The constructor and a one-minute timer both call
 * inicjujtenanty, which lists databases that have jobs of category 5 or 6, reads each database's
 * service configuration, and adds tenants not yet known to the shared static list before
 * connecting them. Connect retries until it is connected, sends a JSON registration ending in
 * <EOF>, and starts a long-running receive task. Each notification stores its token and time in
 * the tenant database and runs the matching job at most once per two minutes. The timer drops
 * tenants whose task has stopped, so the next pass reconnects them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELSANIA.RALSAVEL.RD.Base;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Timers;
using Newtonsoft.Json;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL;
using zarzadzanieUslugamiBase.WAPRO_UPDATE;

namespace zarzadzanieUslugamiBase
{
    /// <summary>
    /// Registration payload; it is serialized as JSON, followed by &lt;EOF&gt;, and written once
    /// right after the TLS handshake.
    /// </summary>
    public class SendData
    {
        public string Environment { get; set; }
        public string TenantIdentifier { get; set; }
    }
    /// <summary>
    /// Notification payload; only the token value is read, and it is stored in the tenant database.
    /// </summary>
    public class ReceivedData
    {
        public string NotificationTokenValue { get; set; }
    }
    public class ObslugaTCPIP : IDisposable
    {
        string serwer;
        bool uwierzytelnianieWind;
        private bool _disposed = false; // To detect redundant calls
        private System.Timers.Timer _renewalTimer; //act on client connection, renew at a given interval
        private string url = "notifications.example";
        /// <summary>
        /// Static, so it is shared by all instances. It is read and changed from the timer thread,
        /// the constructor and the receive tasks under _listLock.
        /// </summary>
        private static List<listatenantow> listaTenantowPortal = new List<listatenantow>();
        /// <summary>
        /// Guards every read and change of listaTenantowPortal; like the list, it is static and so
        /// covers all instances.
        /// </summary>
        private static readonly object _listLock = new object();
        /// <summary>
        /// One tenant entry. TenantIdentifier is the key that prevents duplicates, and Environment
        /// is the ADRES text cut at its first underscore. zadanie stays null until a connection is
        /// made and then holds the receive task, and usun marks entries the timer is about to
        /// remove.
        /// </summary>
        public class listatenantow
        {
            public Guid TenantIdentifier { get; set; }
            public string NazwaBazy { get; set; }
            public string guidbazy { get; set; }
            public int IdFirmy { get; set; }
            public string Environment { get; set; }
            public DateTime data_polaczenia { get; set; }
            public Task zadanie { get; set; }
            public bool usun { get; set; }
        }
        /// <summary>
        /// A database name and guid pair read from WAPRO_UPDATE during one pass of inicjujtenanty.
        /// </summary>
        public class bazy
        {
            public string NazwaBazy { get; set; }
            public string guidbazy { get; set; }
        }
        /// <summary>
        /// Per-instance lock that lets only one receive task process a notification at a time.
        /// </summary>
        readonly object _lock = new object();
        /// <summary>
        /// Chooses the job looked up for a notification: BL selects category 6, and PORTAL selects
        /// category 5 with a fixed job name.
        /// </summary>
        enum typ
        {
            BL,
            PORTAL
        }
        /// <summary>
        /// Connects every newly found tenant before returning, so construction can last as long as
        /// Connect's retries take. Errors are logged to the event log instead of being thrown. The
        /// timer first fires 60,000 ms after it starts.
        /// </summary>
        public ObslugaTCPIP(string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                serwer = _serwer;
                uwierzytelnianieWind = _uwierzytelnianieWind;
                inicjujtenanty();
                _renewalTimer = new System.Timers.Timer();
                _renewalTimer.Interval = 1000 * 60;
                _renewalTimer.Enabled = true;
                _renewalTimer.Elapsed += new ElapsedEventHandler(Timer1_Elapsed);
                _renewalTimer.Start();
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog(e);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread every minute, and passes can overlap if one outlasts the
        /// interval. An entry whose task exists but is no longer running is removed; entries still
        /// connecting have a null task and are kept, so a slow connect is not started a second
        /// time. inicjujtenanty then re-adds the removed tenants from the database and reconnects
        /// them.
        /// </summary>
        private void Timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (_listLock)
                {
                listaTenantowPortal.ForEach(en => {
                    if (en.zadanie != null && en.zadanie.Status != TaskStatus.Running)
                    {
                        en.usun = true;
                        HandleException.SaveToEventLog("Ponowna konfiguracja połączenia Portal HR: " + en.TenantIdentifier.ToString(), EventLogEntryType.Information);
                    }
                });
                listaTenantowPortal.RemoveAll(en => en.usun == true);
                }
                inicjujtenanty();
            }
            catch (Exception o)
            {
                HandleException.SaveToEventLog("Błąd podczas obsługi timera: " + o, EventLogEntryType.Information); 
            }

        }
        /// <summary>
        /// Errors are only logged. A failure inside one database does not stop the others, because
        /// obsluga_bazy catches its own errors.
        /// </summary>
        private void inicjujtenanty()
        {
            try
            {
                List<bazy> bz = new List<bazy>();
                using (var cn = new SqlConnection(Data.zwrozconn("WAPRO_UPDATE", serwer, uwierzytelnianieWind)))
                {
                    cn.Open();
                    // Only databases that have jobs of category 5 or 6 are examined, and distinct
                    // keeps one row per name and guid pair.
                    using (SqlCommand cmd = new SqlCommand("select distinct d.database_name, g.database_guid from WAPROERP_US_JOBS g join WAPROERP_US_DATABASE_GUIDS d on d.database_guid = g.database_guid where g.category_id in (5 , 6)", cn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                bz.Add(new bazy { NazwaBazy = reader[0].ToString(), guidbazy = reader[1].ToString() });
                            }
                            reader.Close();
                        }
                    }
                    cn.Close();
                    // Drops the pooled connections for this connection string after use, so no
                    // idle connection to it stays open.
                    SqlConnection.ClearPool(cn);
                }
                bz.ForEach(b => {
                    obsluga_bazy(b.NazwaBazy, b.guidbazy);
                });
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas inicjowania tenatów: " + e, EventLogEntryType.Information);
            }
        }
        private void obsluga_bazy(string _nazwaBazy, string _guidBazy)
        {
            try
            {
                // Databases listed in WAPRO_UPDATE but missing on the server are skipped.
                if (false == Data.czyBazaIstnieje(serwer, uwierzytelnianieWind, _nazwaBazy))
                    return;
                List<Guid> tenanty = new List<Guid>();
                ///pobieranie listy tenantów aby utorzyć połączenia do serwera notyfiakcji:
                using (var cn = new SqlConnection(Data.zwrozconn(_nazwaBazy, serwer, uwierzytelnianieWind)))
                {
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand("select KOD_USLUGI, TENANT_ID, ID_FIRMY, ADRES from WAPROERP_PELSANIA_Uslugi_Konfiguracja", cn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Only rows whose KOD_USLUGI equals portalhr, ignoring case,
                                // become tenants.
                                if (reader[0].ToString().ToLower() == "portalhr")
                                {
                                    // The lock covers the whole if statement, so the check and the
                                    // add happen as one step and overlapping passes cannot add the
                                    // same tenant twice.
                                    lock (_listLock)
                                    if (listaTenantowPortal.FindIndex(lt => lt.TenantIdentifier == (Guid)reader[1]) == -1)
                                    {
                                        var nw = new listatenantow
                                        {
                                            TenantIdentifier = (Guid)reader[1],
                                            NazwaBazy = _nazwaBazy,
                                            IdFirmy = (int)reader[2],
                                            guidbazy = _guidBazy,
                                            Environment = reader[3].ToString()
                                        };
                                        // Keeps the text before the first underscore; for example,
                                        // ADRES prod_eu gives Environment prod, and without an
                                        // underscore the whole value is kept.
                                        if (nw.Environment.IndexOf("_") > -1)
                                            nw.Environment = nw.Environment.Substring(0, nw.Environment.IndexOf("_"));
                                        listaTenantowPortal.Add(nw);
                                        tenanty.Add((Guid)reader[1]);
                                    }
                                }
                            }
                            reader.Close();
                        }
                    }
                    cn.Close();
                    SqlConnection.ClearPool(cn);
                }
                // Only tenants added in this pass are connected, one after another on the calling
                // thread. Each is looked up again in case it was removed meanwhile.
                tenanty.ForEach(en => {
                    listatenantow ten;
                    lock (_listLock)
                        ten = listaTenantowPortal.Find(lt => lt.TenantIdentifier == en);
                    if (ten != null)
                        Connect(ten);
                });
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas inicjowania tenatów: " + e, EventLogEntryType.Information);
            }
        }
        /// <summary>
        /// Blocks until a TLS session is established, retrying every three minutes (180,000 ms) on
        /// any error, or until Dispose sets _disposed. Once the registration is written, the entry
        /// gets its receive task and connection time. If that write fails, the entry is removed
        /// from the list so the next timer pass adds and connects it again.
        /// </summary>
        private void Connect(listatenantow tenant)
        {
            int port = 5000;
            TcpClient client = null;
            url = "notifications.example";
            SslStream ns = null;
            bool connectsuccess = false;
            while (!connectsuccess && !_disposed)
            {
                try
                {
                    client = new TcpClient();
                    client.Connect(url, port);
                    ns = new SslStream(client.GetStream(), false, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
                    // The certificate callback rejects any certificate with policy errors, which
                    // makes this call throw and sends the loop into its retry.
                    ns.AuthenticateAsClient(url, null, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                    // A read that gets no data for one hour (3,600,000 ms) throws, which ends the
                    // receive task and lets the timer reconnect.
                    ns.ReadTimeout = 1000 * 60 * 60;
                    connectsuccess = client.Connected;
                }
                catch (Exception e)
                {
                    connectsuccess = false;
                    try { client?.Close(); } catch { }
                    client = null;
                    HandleException.SaveToEventLog("Tenant: " + tenant.TenantIdentifier.ToString() + " - " + "brak połączenia z serwerem powiadomień. Ponowna próba. " + e.Message, EventLogEntryType.Information);
                    Thread.Sleep(1000 * 60 * 3);
                }
            }
            if (_disposed)
                return;
            SendData data = new SendData
            {
                TenantIdentifier = tenant.TenantIdentifier.ToString().ToUpper(),
                Environment = tenant.Environment
            };
            // The <EOF> marker delimits messages in both directions, e.g.
            // {"Environment":"prod","TenantIdentifier":"<upper-case guid>"}<EOF>.
            string test = JsonConvert.SerializeObject(data) + "<EOF>";
            byte[] ss = System.Text.Encoding.UTF8.GetBytes(test);
            try
            {
                ns.Write(ss, 0, ss.Length);
            }
            catch (Exception e)
            {
                try { ns.Close(); } catch { }
                try { client?.Close(); } catch { }
                lock (_listLock)
                    listaTenantowPortal.Remove(tenant);
                HandleException.SaveToEventLog("Tenant: " + tenant.TenantIdentifier.ToString() + " - " + "utracono połączenie, timer wznowi je. " + e.Message, EventLogEntryType.Information);
                return;
            }
            HandleException.SaveToEventLog("Tenant: " + tenant.TenantIdentifier.ToString() + " - " + "połączono z serwerem notyfikacji. ", EventLogEntryType.Information);
            // LongRunning asks the scheduler for a dedicated thread, because the task blocks on
            // reads for the whole life of the connection.
            Task zadanie = new Task(() =>
            {
                ReceiveData(client, ns, tenant);
            }, TaskCreationOptions.LongRunning);
            tenant.zadanie = zadanie;
            tenant.data_polaczenia = DateTime.Now;
            zadanie.Start();
        }
        /// <summary>
        /// Reads until the server closes the connection (an empty result), or until a read fails or
        /// times out. The stream and client are then closed, the task completes, and the next timer
        /// pass replaces the tenant.
        /// </summary>
        private void ReceiveData(TcpClient client, SslStream ns, listatenantow tenant)
        {
            byte[] buffer = new Byte[1024*4];
            String msg = "";
            String reszta = "";
            try
            {
                while ((msg = GetFullMessage(ns, buffer)) != null && msg.Length>0)
                {
                    msg = reszta + msg;
                    reszta = "";
                    lock (_lock)
                    {
                        // If several messages arrive in one read, only the last complete one is
                        // processed; an incomplete trailing piece is kept for the next read.
                        // Each notification only triggers the same job, which is further limited
                        // to once every 2 minutes.
                        string[] msgs = msg.Split(new string[] { "<EOF>" }, StringSplitOptions.RemoveEmptyEntries);
                        // Example: a read giving A<EOF>B<EOF>C processes B and keeps C. If the
                        // next read is D<EOF>, the text CD<EOF> is processed as CD.
                        int ostatni = msgs.Length - 1;
                        if (ostatni >= 0 && !msg.EndsWith("<EOF>"))
                        {
                            reszta = msgs[ostatni];
                            ostatni--;
                        }
                        if(ostatni>=0)
                        {
                            // A message that is not valid JSON throws here, which ends the loop
                            // and closes the connection until the timer reconnects.
                            var received_data = JsonConvert.DeserializeObject<ReceivedData>(msgs[ostatni]);
                            HandleException.SaveToEventLog("Tenant: " + tenant.TenantIdentifier.ToString() + " - " + "odebrano notyfikację " + received_data.NotificationTokenValue, EventLogEntryType.Information);
                            // Runs inside _lock, so the database updates and job starts for
                            // different connections of this instance never run in parallel.
                            przetowrzOdpowiedz(tenant, received_data.NotificationTokenValue);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Tenant: " + tenant.TenantIdentifier.ToString() + " - " + "utracono połączenie, timer wznowi je. " + e.Message, EventLogEntryType.Information);
            }
            finally
            {
                try
                {
                    ns?.Close();
                }
                catch { }
                try
                {
                    client?.Close();
                }
                catch { }
            }
        }
        /// <summary>
        /// Appends decoded reads until the accumulated text contains &lt;EOF&gt; or a read returns
        /// 0 bytes. The result can hold several messages or a partial one after the marker, and it
        /// is empty when the connection closed before any data arrived.
        /// </summary>
        static string GetFullMessage(SslStream stream, byte[] buffer)
        {
            StringBuilder messageData = new StringBuilder();
            int bytes = -1;
            do
            {
                bytes = stream.Read(buffer, 0, buffer.Length);
                Decoder decoder = Encoding.UTF8.GetDecoder();
                char[] chars = new char[decoder.GetCharCount(buffer, 0, bytes)];
                decoder.GetChars(buffer, 0, bytes, chars, 0);
                messageData.Append(chars);
            } while (messageData.ToString().IndexOf("<EOF>") == -1 && bytes!=0);
            stream.Flush();
            return messageData.ToString();
        }
        /// <summary>
        /// Accepts only certificates with no SSL policy errors; any error is logged and the
        /// handshake fails.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            HandleException.SaveToEventLog("Certificate error: " + sslPolicyErrors.ToString(), EventLogEntryType.Information);
            return false;
        }
        /// <summary>
        /// Acts only while this exact entry is still in the list; a notification for an entry
        /// already removed by the timer or after a failed write is dropped.
        /// </summary>
        private void przetowrzOdpowiedz(listatenantow tenant, string _NotificationTokenValue)
        {
            listatenantow tn;
            lock (_listLock)
                tn = listaTenantowPortal.Find(en => en == tenant);
            if (tn != null)
            {
                przetowrzOdpowiedz(tenant.TenantIdentifier, _NotificationTokenValue, tn.NazwaBazy, typ.PORTAL, tn.IdFirmy, tn.guidbazy);
                return;
            }
        }
        /// <summary>
        /// Reads the previous NOTIFICATIONTOKENDATE, then stores the new token with the database
        /// server time, before deciding whether to run the job. If this database step fails,
        /// nothing is run.
        /// </summary>
        private void przetowrzOdpowiedz(Guid _TenantIdentifier, string _NotificationTokenValue, string _nazwaBazy, typ _typ, int _id_firmy, string _guidBazy)
        {
            DateTime lastDate = DateTime.MinValue;
            try
            {
                using (var cn = new SqlConnection(Data.zwrozconn(_nazwaBazy, serwer, uwierzytelnianieWind)))
                {
                    ///odebranie czasu ostatniego obslugiwanego zmiennego tokena:
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand("select NOTIFICATIONTOKENDATE from WAPROERP_PELSANIA_Uslugi_Konfiguracja where TENANT_ID = @tenantId", cn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.Add(new SqlParameter("@tenantId", _TenantIdentifier));
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A NULL arrives as DBNull rather than DateTime, so lastDate stays
                                // MinValue and the job runs; the same happens when no row matches.
                                if (reader[0] != null && reader[0].GetType() == typeof(DateTime))
                                    lastDate = (DateTime)reader[0];
                            }
                            reader.Close();
                        }
                    }
                    using (SqlCommand cmd = new SqlCommand("update WAPROERP_PELSANIA_Uslugi_Konfiguracja set NOTIFICATIONTOKENDATE = GETDATE(), NOTIFICATIONTOKENVALUE = @tokenValue where TENANT_ID = @tenantId", cn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.Add(new SqlParameter("@tenantId", _TenantIdentifier));
                        // A null token is stored as NULL; the dynamic cast lets both branches of
                        // the conditional share one type.
                        cmd.Parameters.Add(new SqlParameter("@tokenValue", _NotificationTokenValue == null ? DBNull.Value : (dynamic)_NotificationTokenValue));
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                    SqlConnection.ClearPool(cn);
                }
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Tenant: " + _TenantIdentifier.ToString() + " - " + "błąd zapisu wartości NotificationTokenValue do bazy. " + e.Message, EventLogEntryType.Information);
                return;
            }
            ///wykonujemy zadania tylko jeżeli ostatnie zadanie było wykonane więcej niż dwie minuty temu:
            if (lastDate.AddMinutes(2) > DateTime.Now)
                return;
            try
            {
                // A separate Data connection is opened for each job start and closed in the
                // finally block.
                Data dbc = new Data(serwer, uwierzytelnianieWind, false);
                if (!dbc.MainDB.IsOpened)
                    dbc.MainDB.Open();
                try
                {
                    XPCollection<dbJOBS> zadania = new XPCollection<dbJOBS>(dbc.MainDB.GetNewUnitOfWork(null, LockingOption.Optimistic));
                    if (_typ == typ.BL)
                    {
                        zadania.CriteriaString = "category_id = 6 and company_id = " + _id_firmy + " and database_guid = '" + _guidBazy + "'";
                    }
                    else
                    {
                        zadania.CriteriaString = "category_id = 5 and company_id = " + _id_firmy + " and database_guid = '" + _guidBazy + "' and job_name = 'Portal HR - synchronizacja wniosków'";
                    }
                    // Only the first matching job is started, and only when at least one exists.
                    if (zadania.ToList().Count > 0)
                        (zadania.ToList())[0].wykonajTeraz(serwer, uwierzytelnianieWind);
                }
                finally
                {
                    dbc.MainDB.Close();
                }
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Tenant: " + _TenantIdentifier.ToString() + " - " + "błąd uruchamiania harmonogramu. " + e.Message, EventLogEntryType.Information);
            }
        }
        /// <summary>
        /// Stops and releases the timer and sets _disposed, which makes any Connect retry loop
        /// return; receive tasks that are already running are not touched here.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _renewalTimer?.Stop();
                if (_renewalTimer != null)
                    _renewalTimer.Elapsed -= new ElapsedEventHandler(Timer1_Elapsed);
                _renewalTimer?.Dispose();
                _disposed = true;
            }
        }
    }
}
