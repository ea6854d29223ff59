// Stand-in for SQL Server (not Microsoft's code): a TDS listener on 127.0.0.1 that hands each
// statement on to PostgreSQL through Npgsql. A SQL Server database is a PostgreSQL schema.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// Each client gets its own thread and its own PostgreSQL connection, opened with the login
    /// name and password the client sent, so PostgreSQL rather than a SQL Server login decides
    /// whether a login succeeds.
    /// </summary>
    public static class Program
    {
        public static Dictionary<string, string> Config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string conf = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "SqlServerStandIn.conf");
            foreach (var line in File.ReadAllLines(conf))
            {
                var l = line.Trim(); int eq = l.IndexOf('=');
                if (l.Length == 0 || l[0] == '#' || eq < 0) continue;
                Config[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
            }
            int port = int.Parse(Config["port"]);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            if (Socket.OSSupportsIPv6)
                try { var v6 = new TcpListener(IPAddress.IPv6Loopback, port); v6.Start(); new Thread(() => Accept(v6)) { IsBackground = true }.Start(); }
                catch (SocketException) { } // no ::1 on this machine
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
            Accept(listener);
            return 0;
        }

        static void Accept(TcpListener listener)
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => { var session = new Session(client); try { session.Run(); } catch (Exception ex) when (ex is IOException || ex is EndOfStreamException || ex is SocketException) { } catch (Exception ex) { Console.Error.WriteLine(ex); } finally { session.Close(); client.Close(); } }) { IsBackground = true }.Start();
            }
        }
    }

    sealed class RpcParam { public string Name; public bool Output; public TdsType Type; public object Value; }

    sealed class SqlError : Exception
    {
        public int Number; public byte Class;
        public SqlError(int number, byte cls, string msg) : base(msg) { Number = number; Class = cls; }
    }

    sealed partial class Session : TSql.IServerInfo
    {
        readonly TcpClient client; readonly Stream net;
        int packetSize = 4096; byte packetId;
        NpgsqlConnection pg; NpgsqlTransaction tx; ulong txId, txCounter;
        string db, loginDb, user, app, clientHost, clientIp;
        int clientPid;
        readonly Dictionary<string, NpgsqlParameter> vars = new Dictionary<string, NpgsqlParameter>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<int, (string decl, string sql)> prepared = new Dictionary<int, (string, string)>();
        readonly List<PostgresNotice> notices = new List<PostgresNotice>();
        static int nextHandle;

        public void Close() { try { pg?.Dispose(); } catch (Exception) { } }

        public Session(TcpClient c) { client = c; net = c.GetStream(); clientIp = ((IPEndPoint)c.Client.RemoteEndPoint).Address.ToString(); }

        (byte type, byte status, byte[] data) Read()
        {
            var ms = new MemoryStream(); byte type = 0, status0 = 0; bool first = true;
            while (true)
            {
                var h = ReadExact(8);
                if (first) { type = h[0]; status0 = h[1]; first = false; }
                int len = h[2] << 8 | h[3];
                ms.Write(ReadExact(len - 8));
                if ((h[1] & 1) != 0) break;
            }
            return (type, status0, ms.ToArray());
        }

        byte[] ReadExact(int n)
        {
            var b = new byte[n]; int o = 0;
            while (o < n) { int r = net.Read(b, o, n - o); if (r <= 0) throw new EndOfStreamException(); o += r; }
            return b;
        }

        void Send(byte type, byte[] payload)
        {
            int max = packetSize - 8, o = 0;
            do
            {
                int n = Math.Min(max, payload.Length - o); bool last = o + n >= payload.Length;
                var h = new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0 };
                net.Write(h); net.Write(payload, o, n); o += n;
            } while (o < payload.Length);
            net.Flush();
        }

        public void Run()
        {
            var (type, _, _) = Read();
            if (type != 0x12) return;
            // PRELOGIN answer: version, no encryption, instance ok, thread id, no MARS
            var pl = new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF, 16, 0, 0x03, 0xE8, 0, 0, 2, 0, 0 };
            Send(0x04, pl);
            var (lt, _, login) = Read();
            if (lt != 0x10) return;
            if (!Login(login)) return;
            while (true)
            {
                var (t, status, data) = Read();
                // Both reset flags are handled alike, so a reset that asks to keep the transaction
                // still rolls it back in ResetConnection, unlike SQL Server.
                if ((status & 0x18) != 0) ResetConnection();
                var tw = new TokenWriter();
                try
                {
                    switch (t)
                    {
                        case 0x01: Batch(data, tw); break;
                        case 0x03: Rpc(data, tw); break;
                        case 0x0E: TransactionRequest(data, tw); break;
                        case 0x06: tw.Done(0xFD, TokenWriter.DoneAttn, 0, 0); break;
                        default: return;
                    }
                }
                catch (SqlError e) { Error(tw, e); tw.Done(0xFD, TokenWriter.DoneError, 0, 0); }
                Send(0x04, tw.ToArray());
            }
        }

        static string UcsAt(byte[] d, int offPos)
        {
            int off = BitConverter.ToUInt16(d, offPos), len = BitConverter.ToUInt16(d, offPos + 2);
            return Encoding.Unicode.GetString(d, off, len * 2);
        }

        bool Login(byte[] d)
        {
            packetSize = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
            clientPid = BitConverter.ToInt32(d, 16);
            clientHost = UcsAt(d, 36); user = UcsAt(d, 40); app = UcsAt(d, 48); loginDb = UcsAt(d, 68);
            int poff = BitConverter.ToUInt16(d, 44), plen = BitConverter.ToUInt16(d, 46);
            var pw = new byte[plen * 2];
            for (int i = 0; i < pw.Length; i++) { byte b = (byte)(d[poff + i] ^ 0xA5); pw[i] = (byte)(b << 4 | b >> 4); }
            string password = Encoding.Unicode.GetString(pw);
            if (string.IsNullOrEmpty(loginDb)) loginDb = "master";
            var tw = new TokenWriter();
            try
            {
                var csb = new NpgsqlConnectionStringBuilder(Program.Config["postgres"]) { Username = user, Password = password, ApplicationName = AppName(loginDb), Enlist = false, IncludeErrorDetail = true };
                pg = new NpgsqlConnection(csb.ConnectionString);
                pg.Notice += (s, e) => notices.Add(e.Notice);
                try { pg.Open(); }
                catch (Exception ex) when (ex is PostgresException || ex is NpgsqlException)
                {
                    Console.Error.WriteLine("login " + user + ": " + ex.Message);
                    throw new SqlError(18456, 14, "Login failed for user '" + user + "'.");
                }
                UseDatabase(loginDb, null);
                tw.EnvChange(1, db, "master");
                tw.EnvChangeBytes(7, TdsType.DefaultCollation, null);
                tw.EnvChange(2, "us_english", "");
                tw.EnvChange(4, packetSize.ToString(), "4096");
                tw.LoginAck();
                tw.Done(0xFD, 0, 0, 0);
                Send(0x04, tw.ToArray());
                return true;
            }
            catch (SqlError e)
            {
                if (e.Number == 4060) tw.Message(true, 4060, 11, e.Message, Environment.MachineName);
                tw.Message(true, 18456, 14, "Login failed for user '" + user + "'.", Environment.MachineName);
                tw.Done(0xFD, TokenWriter.DoneError, 0, 0);
                Send(0x04, tw.ToArray());
                pg?.Dispose();
                return false;
            }
        }

        string AppName(string dbName) { var s = (app ?? "") + "|" + dbName; return s.Length > 63 ? s.Substring(s.Length - 63) : s; }

        void UseDatabase(string name, TokenWriter tw)
        {
            bool master = name.Equals("master", StringComparison.OrdinalIgnoreCase);
            if (!master)
            {
                using var c = new NpgsqlCommand("select 1 from pg_namespace where nspname = @n", pg, tx);
                c.Parameters.AddWithValue("n", TSql.LowerAscii(name));
                if (c.ExecuteScalar() == null)
                    throw new SqlError(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
            }
            string path = master ? "public" : "\"" + TSql.LowerAscii(name).Replace("\"", "\"\"") + "\", public";
            using (var c = new NpgsqlCommand("set search_path to " + path + "; set application_name to '" + AppName(name).Replace("'", "''") + "'", pg, tx)) c.ExecuteNonQuery();
            string old = db; db = name;
            if (tw != null) { tw.EnvChange(1, name, old); tw.Message(false, 5701, 0, "Changed database context to '" + name + "'.", Environment.MachineName); }
        }

        /// <summary>
        /// Only the transaction, the session's variables and the current database are reset,
        /// whereas SQL Server's connection reset also drops temporary tables and restores SET
        /// options.
        /// </summary>
        void ResetConnection()
        {
            if (tx != null) { try { tx.Rollback(); } catch { } tx = null; }
            vars.Clear();
            try { if (!string.Equals(db, loginDb, StringComparison.OrdinalIgnoreCase)) UseDatabase(loginDb, null); } catch (SqlError) { }
        }

        static int SkipAllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

        void Batch(byte[] d, TokenWriter tw)
        {
            int o = SkipAllHeaders(d);
            string sql = Encoding.Unicode.GetString(d, o, d.Length - o);
            vars.Clear();
            bool ok = RunBatch(sql, tw, 0xFD);
            tw.Done(0xFD, ok ? (ushort)0 : TokenWriter.DoneError, 0, 0);
        }

        // ---- transactions ----

        void TransactionRequest(byte[] d, TokenWriter tw)
        {
            var r = new BinaryReader(new MemoryStream(d, SkipAllHeaders(d), d.Length - SkipAllHeaders(d)));
            ushort req = r.ReadUInt16();
            switch (req)
            {
                case 5: { byte iso = r.ReadByte(); Begin(tw, iso); break; }
                case 7: case 8:
                    {
                        string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                        byte flags = r.BaseStream.Position < r.BaseStream.Length ? r.ReadByte() : (byte)0;
                        if (req == 8 && name.Length > 0) { Exec("ROLLBACK TO SAVEPOINT " + Ident(name)); break; }
                        End(tw, req == 7);
                        if ((flags & 1) != 0) Begin(tw, r.ReadByte());
                        break;
                    }
                case 9: { string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)); RequireTx(); Exec("SAVEPOINT " + Ident(name)); break; }
                // Every transaction manager request other than begin, commit, rollback and save
                // fails here, including distributed transaction requests, which SQL Server serves
                // through its distributed transaction coordinator.
                default: throw new SqlError(8509, 16, "Distributed transactions are not supported by this server.");
            }
            tw.Done(0xFD, 0, 0, 0);
        }

        static string Ident(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
        void Exec(string sql) { using var c = new NpgsqlCommand(sql, pg, tx); c.ExecuteNonQuery(); }
        void RequireTx() { if (tx == null) throw new SqlError(628, 16, "Cannot issue SAVE TRANSACTION when there is no active transaction."); }

        void Begin(TokenWriter tw, byte iso)
        {
            if (tx != null) throw new SqlError(8501, 16, "New transaction is not allowed because there is already a transaction in progress.");
            // PostgreSQL runs read uncommitted as read committed, so the dirty reads SQL Server
            // allows at that level do not happen here.
            var level = iso switch { 1 => System.Data.IsolationLevel.ReadUncommitted, 3 => System.Data.IsolationLevel.RepeatableRead, 4 => System.Data.IsolationLevel.Serializable, 5 => System.Data.IsolationLevel.Snapshot, _ => System.Data.IsolationLevel.ReadCommitted };
            tx = pg.BeginTransaction(level);
            txId = ++txCounter;
            tw.EnvChangeBytes(8, BitConverter.GetBytes(txId), null);
        }

        void End(TokenWriter tw, bool commit)
        {
            if (tx == null) throw new SqlError(commit ? 3902 : 3903, 16, commit ? "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION." : "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            try { if (commit) tx.Commit(); else tx.Rollback(); }
            finally { tx = null; }
            tw.EnvChangeBytes(commit ? (byte)9 : (byte)10, null, BitConverter.GetBytes(txId));
        }

        // ---- errors ----

        void Error(TokenWriter tw, Exception e)
        {
            // Error numbers come from a small map of PostgreSQL SQLSTATE codes, and the message
            // text comes from PostgreSQL. Anything unmapped reaches the client as number 50000
            // with class 16, rather than with SQL Server's own number and wording.
            int num = 50000; byte cls = 16; string msg = e.Message;
            if (e is SqlError se) { num = se.Number; cls = se.Class; }
            else if (e is PostgresException pe)
            {
                msg = pe.MessageText + (pe.Detail != null ? " " + pe.Detail : "");
                num = pe.SqlState switch
                {
                    "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "42601" => 102, "42883" => 2812,
                    "22012" => 8134, "22001" => 8152, "40P01" => 1205, "22P02" => 245, "42804" => 257, "25P02" => 3930, "P0001" => 50000, _ => 50000,
                };
            }
            else Console.Error.WriteLine(e);
            tw.Message(true, num, cls, msg, Environment.MachineName);
        }

        void FlushNotices(TokenWriter tw)
        {
            foreach (var n in notices) tw.Message(false, 0, 0, n.MessageText, Environment.MachineName);
            notices.Clear();
        }

        // ---- answers the rewriter takes from this machine and this session ----

        public string Literal(string fn, string arg)
        {
            static string Q(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
            switch (fn)
            {
                case "@@SERVERNAME": return Q(Environment.MachineName);
                case "HOST_NAME": return Q(clientHost);
                case "HOST_ID": return Q(clientPid.ToString());
                // Property values are fixed strings, not read from a running instance. Every
                // answer is a string literal, unlike SQL Server, where SERVERPROPERTY returns
                // sql_variant and numeric properties come back as numbers.
                case "SERVERPROPERTY":
                    return Q((arg ?? "").ToLowerInvariant() switch
                    {
                        "servername" or "machinename" or "computernamephysicalnetbios" => Environment.MachineName,
                        "productversion" => "16.0.1000.6", "productlevel" => "RTM", "edition" => "Developer Edition (64-bit)", "engineedition" => "3",
                        "collation" => "Polish_CI_AS", "isintegratedsecurityonly" => "0", _ => null,
                    });
                case "CONNECTIONPROPERTY":
                    return Q((arg ?? "").ToLowerInvariant() switch
                    {
                        "client_net_address" => clientIp, "local_net_address" => "127.0.0.1", "local_tcp_port" => Program.Config["port"],
                        "net_transport" => "TCP", "protocol_type" => "TSQL", "auth_scheme" => "SQL", _ => null,
                    });
            }
            return "NULL";
        }

        public bool IsUntypedParam(string name) => vars.TryGetValue(name.TrimStart('@'), out var p) && p.NpgsqlDbType == NpgsqlDbType.Unknown;
    }
}
