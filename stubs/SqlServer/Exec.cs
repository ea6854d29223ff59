// Stand-in for SQL Server (not Microsoft's code): runs batches, sp_executesql and stored procedures
// (PostgreSQL functions of the same name) and writes their results as TDS tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed partial class Session
    {
        /// <summary>Runs a T-SQL batch; false when it stopped on an error (already written).</summary>
        bool RunBatch(string sql, TokenWriter tw, byte doneToken)
        {
            try
            {
                var stmts = TSql.Parse(TSql.Tokenize(sql));
                // The first statement of a batch may call a procedure without EXEC ("proc 1, 2" or just "proc").
                if (stmts.Count > 0 && stmts[0] is Simple f && f.Toks[0].Kind == K.Ident && !NotProc.Contains(f.Toks[0].Text.ToUpperInvariant())
                    && (f.Toks.Count == 1 || !f.Toks[1].IsP("(") && !f.Toks[1].IsP(".") && !f.Toks[1].IsP("=")))
                    f.Toks.Insert(0, new Tok(K.Ident, "EXEC"));
                foreach (var s in stmts) RunStmt(s, tw, doneToken);
                return true;
            }
            catch (Exception e) when (e is SqlError || e is PostgresException || e is NpgsqlException || e is NotSupportedException || e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                // Any caught error ends the whole batch here, so the statements after the failing
                // one never run; SQL Server continues with the next statement after errors that
                // end only the current statement, such as a constraint violation.
                FlushNotices(tw); Error(tw, e); return false;
            }
        }

        static readonly HashSet<string> NotProc = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "WITH", "SET", "DECLARE", "IF", "BEGIN", "END", "EXEC", "EXECUTE",
            "CREATE", "ALTER", "DROP", "TRUNCATE", "MERGE", "PRINT", "RETURN", "WHILE", "USE", "GRANT", "COMMIT", "ROLLBACK", "SAVE", "RAISERROR", "THROW",
            "FETCH", "OPEN", "CLOSE", "DEALLOCATE", "GOTO", "BREAK", "CONTINUE", "WAITFOR", "ELSE", "DBCC", "REVOKE", "DENY", "BULK", "CHECKPOINT", "KILL", "ENABLE", "DISABLE" };

        void RunStmt(Stmt s, TokenWriter tw, byte doneToken)
        {
            switch (s)
            {
                case Block b: foreach (var x in b.Body) RunStmt(x, tw, doneToken); return;
                case IfStmt i:
                    var v = Scalar("SELECT CASE WHEN " + TSql.Rewrite(i.Cond, this) + " THEN 1 ELSE 0 END", i.Cond);
                    if (Convert.ToInt32(v) == 1) { if (i.Then != null) RunStmt(i.Then, tw, doneToken); }
                    else if (i.Else != null) RunStmt(i.Else, tw, doneToken);
                    return;
            }
            var t = ((Simple)s).Toks; string w0 = t[0].Text.ToUpperInvariant();
            switch (w0)
            {
                case "EXEC": case "EXECUTE": ExecText(t, tw); return;
            }
            ushort cmd = w0 switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => 0 };
            Statement(TSql.Rewrite(t, this), t, tw, doneToken, cmd);
        }

        static string Key(string var) => TSql.LowerAscii(var.TrimStart('@'));

        List<NpgsqlParameter> ParamsFor(string pgsql)
        {
            var list = new List<NpgsqlParameter>();
            foreach (var k in TSql.Tokenize(pgsql))
                if (k.Kind == K.Var && vars.TryGetValue(Key(k.Text), out var p) && !list.Any(x => x.ParameterName == p.ParameterName)) list.Add(p.Clone());
            return list;
        }

        NpgsqlCommand Command(string pgsql)
        {
            var c = new NpgsqlCommand(pgsql, pg, tx);
            c.Parameters.AddRange(ParamsFor(pgsql).ToArray());
            return c;
        }

        object Scalar(string pgsql, List<Tok> src)
        {
            using var c = Command(pgsql);
            var v = Guarded(() => c.ExecuteScalar());
            return v is DBNull ? null : v;
        }

        /// <summary>Inside a transaction a failed statement rolls back only itself, as in SQL Server.</summary>
        T Guarded<T>(Func<T> f)
        {
            if (tx == null) return f();
            Exec("SAVEPOINT standin_stmt");
            try { var r = f(); Exec("RELEASE SAVEPOINT standin_stmt"); return r; }
            catch (PostgresException) { Exec("ROLLBACK TO SAVEPOINT standin_stmt"); throw; }
        }

        /// <summary>Runs one rewritten statement and writes its result sets and DONE token.</summary>
        void Statement(string pgsql, List<Tok> src, TokenWriter tw, byte doneToken, ushort cmdType)
        {
            var names = new Dictionary<string, string>(); TSql.Spellings(src, names);
            bool star = src.Where((x, i) => x.IsP("*") && i > 0 && (src[i - 1].Is("SELECT") || src[i - 1].Is("DISTINCT") || src[i - 1].IsP(",") || src[i - 1].IsP("."))).Any();
            using var c = Command(pgsql);
            long affected = Guarded(() =>
            {
                using var rd = c.ExecuteReader();
                do { if (rd.FieldCount > 0) WriteResult(rd, tw, names, star, doneToken); } while (rd.NextResult());
                return (long)rd.RecordsAffected;
            });
            FlushNotices(tw);
            if (cmdType != 0xC1 && affected >= 0)
            {
                tw.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, cmdType, affected);
            }
            else if (cmdType != 0xC1) tw.Done(doneToken, TokenWriter.DoneMore, cmdType, 0);
        }

        static object[] ReadRow(NpgsqlDataReader rd)
        {
            var row = new object[rd.FieldCount];
            for (int i = 0; i < row.Length; i++)
            {
                if (rd.IsDBNull(i)) { row[i] = DBNull.Value; continue; }
                try { row[i] = rd.GetValue(i); } catch (Exception) { row[i] = rd.GetFieldValue<string>(i); }
                if (row[i] is DateTime dt && dt.Kind == DateTimeKind.Utc) row[i] = dt.ToLocalTime();
                if (row[i] is Array a && row[i] is not byte[]) row[i] = "{" + string.Join(",", a.Cast<object>()) + "}";
            }
            return row;
        }

        void WriteResult(NpgsqlDataReader rd, TokenWriter tw, Dictionary<string, string> names, bool star, byte doneToken)
        {
            var rows = new List<object>(); while (rd.Read()) rows.Add(ReadRow(rd));
            var colNames = new List<string>(); var types = new List<TdsType>();
            for (int i = 0; i < rd.FieldCount; i++)
            {
                string n = rd.GetName(i);
                if (names.TryGetValue(TSql.LowerAscii(n), out var orig)) n = orig;
                else if (n == "?column?" || !star) n = "";
                colNames.Add(n);
                Type ft; try { ft = rd.GetFieldType(i); } catch { ft = typeof(string); }
                types.Add(TdsType.ForClr(ft, rd.GetDataTypeName(i), rows.Cast<object>().ToList(), i));
            }
            SendRows(tw, colNames, types, rows.Cast<object[]>(), doneToken);
        }

        void SendRows(TokenWriter tw, List<string> colNames, List<TdsType> types, IEnumerable<object[]> rows, byte doneToken)
        {
            tw.ColMetadata(colNames, types); long n = 0;
            foreach (var r in rows) { tw.Row(types, r); n++; }
            tw.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, n);
        }

        // ---- RPC ----

        void Rpc(byte[] d, TokenWriter tw)
        {
            int start = SkipAllHeaders(d);
            var r = new BinaryReader(new MemoryStream(d, start, d.Length - start), Encoding.Unicode);
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                ushort nl = r.ReadUInt16(); string name = null; int procId = 0;
                if (nl == 0xFFFF) procId = r.ReadUInt16(); else name = Encoding.Unicode.GetString(r.ReadBytes(nl * 2));
                r.ReadUInt16(); // option flags
                var ps = new List<RpcParam>();
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    int b = d[start + (int)r.BaseStream.Position];
                    if (b == 0x80 || b == 0xFF || b == 0xFE) { r.ReadByte(); break; }
                    var p = new RpcParam { Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)) };
                    p.Output = (r.ReadByte() & 1) != 0; p.Type = TdsType.ReadInfo(r); p.Value = p.Type.ReadValue(r);
                    ps.Add(p);
                }
                vars.Clear();
                bool ok;
                try { ok = RunRpc(procId, name, ps, tw); }
                catch (Exception e) when (e is SqlError || e is PostgresException || e is NpgsqlException || e is InvalidCastException || e is FormatException)
                { FlushNotices(tw); Error(tw, e); ok = false; }
                tw.Done(0xFE, (ushort)(ok ? 0 : TokenWriter.DoneError), 0, 0);
            }
        }

        NpgsqlParameter ToPg(string name, TdsType t, object v)
        {
            var p = new NpgsqlParameter(Key(name), v ?? DBNull.Value);
            switch (t.Code)
            {
                case TdsType.IntN: case 0x30: case 0x34: case 0x38: case 0x7F:
                    p.NpgsqlDbType = t.MaxLen <= 2 ? NpgsqlDbType.Smallint : t.MaxLen == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Bigint;
                    if (v is byte by) p.Value = (short)by;
                    break;
                case TdsType.BitN: case 0x32: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case TdsType.FltN: case 0x3B: case 0x3E: p.NpgsqlDbType = t.MaxLen == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double; break;
                case TdsType.DecN: case TdsType.NumN: case TdsType.MoneyN: case 0x3C: case 0x7A: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case TdsType.DateTimeN: case TdsType.DateTime2N: case 0x3A: case 0x3D: p.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case TdsType.DateN: p.NpgsqlDbType = NpgsqlDbType.Date; break;
                case TdsType.TimeN: p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case TdsType.DtoN: p.NpgsqlDbType = NpgsqlDbType.TimestampTz; if (v is DateTimeOffset o) p.Value = o.UtcDateTime; break;
                case TdsType.Guid: p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case TdsType.VarBin: case TdsType.Bin: case TdsType.Image: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default: p.NpgsqlDbType = NpgsqlDbType.Unknown; break; // strings: PostgreSQL takes the type from where they are used
            }
            return p;
        }

        bool RunRpc(int procId, string name, List<RpcParam> ps, TokenWriter tw)
        {
            string lname = (name ?? "").ToLowerInvariant();
            if (lname.StartsWith("dbo.")) lname = lname.Substring(4);
            // The second argument, the parameter declaration list, is never read here. Each
            // value's type comes from its own TDS type info, and a declared parameter that gets no
            // value raises no error; SQL Server reports error 8178 in that case.
            if (procId == 10 || lname == "sp_executesql") return Execute(ps.Count > 0 ? Convert.ToString(ps[0].Value) : "", ps.Skip(2).ToList(), tw);
            if (procId == 11 || procId == 13 || lname == "sp_prepare" || lname == "sp_prepexec")
            {
                int h = System.Threading.Interlocked.Increment(ref nextHandle);
                prepared[h] = (Convert.ToString(ps[1].Value), Convert.ToString(ps[2].Value));
                bool ok = procId == 11 || lname == "sp_prepare" || Execute(prepared[h].sql, ps.Skip(3).ToList(), tw, returnStatus: false);
                tw.ReturnStatus(0);
                tw.ReturnValue(0, ps[0].Name, TdsType.Int(4), h);
                return ok;
            }
            if (procId == 12 || lname == "sp_execute")
            {
                if (!prepared.TryGetValue(Convert.ToInt32(ps[0].Value), out var pr)) throw new SqlError(8179, 16, "Could not find prepared statement with handle " + ps[0].Value + ".");
                return Execute(pr.sql, ps.Skip(1).ToList(), tw);
            }
            if (procId == 15 || lname == "sp_unprepare") { prepared.Remove(Convert.ToInt32(ps[0].Value)); tw.ReturnStatus(0); return true; }
            // Any other id gives error 2812 here, including the cursor procedures (ids 1 to 9) and
            // sp_prepexecrpc (id 14), which SQL Server runs.
            if (procId != 0) throw new SqlError(2812, 16, "Could not find stored procedure with id " + procId + ".");
            var args = ps.Select(p => (p.Name, (string)null, ToPg(p.Name, p.Type, p.Value), p)).ToList();
            return CallProc(name, args, tw);
        }

        bool Execute(string sql, List<RpcParam> ps, TokenWriter tw, bool returnStatus = true)
        {
            foreach (var p in ps) { var np = ToPg(p.Name, p.Type, p.Value); vars[np.ParameterName] = np; }
            bool ok = RunBatch(sql, tw, 0xFF);
            if (returnStatus) tw.ReturnStatus(0);
            for (int i = 0; i < ps.Count; i++)
                if (ps[i].Output && vars.TryGetValue(Key(ps[i].Name), out var np)) tw.ReturnValue(i, ps[i].Name, OutType(ps[i].Type), np.Value);
            return ok;
        }

        static TdsType OutType(TdsType t) => t.Code == TdsType.DecN || t.Code == TdsType.NumN ? new TdsType { Code = t.Code, MaxLen = 17, Prec = 38, Scale = t.Scale } : t;

        /// <summary>EXEC proc @a = 1, 'x', @b = @v OUTPUT in batch text.</summary>
        void ExecText(List<Tok> t, TokenWriter tw)
        {
            int i = 1;
            if (i + 1 < t.Count && t[i].Kind == K.Var && t[i + 1].IsP("=")) i += 2; // EXEC @rc = proc: the status is not kept
            var nameToks = new List<Tok> { t[i++] };
            while (i + 1 < t.Count && t[i].IsP(".")) { nameToks.Add(t[i]); nameToks.Add(t[i + 1]); i += 2; }
            string name = string.Concat(nameToks.Select(x => x.Text));
            var args = new List<(string, string, NpgsqlParameter, RpcParam)>();
            if (i < t.Count)
                foreach (var a in TSql.Args(t, i, t.Count))
                {
                    if (a.Count == 0) continue;
                    string pname = null; var expr = a;
                    if (a.Count > 2 && a[0].Kind == K.Var && a[1].IsP("=")) { pname = a[0].Text; expr = a.Skip(2).ToList(); }
                    bool output = expr.Count > 1 && (expr[expr.Count - 1].Is("OUTPUT") || expr[expr.Count - 1].Is("OUT"));
                    if (output) expr = expr.Take(expr.Count - 1).ToList();
                    // A positional DEFAULT is dropped without taking a slot. In EXEC p 1, DEFAULT,
                    // 3 the value 3 therefore goes to the function's second input argument, while
                    // SQL Server gives it to the procedure's third parameter.
                    if (expr.Count == 1 && expr[0].Is("DEFAULT")) continue;
                    args.Add((pname, TSql.Rewrite(expr, this), null, output && pname != null && expr.Count == 1 && expr[0].Kind == K.Var ? new RpcParam { Name = expr[0].Text, Output = true } : null));
                }
            CallProc(name, args, tw, 0xFF);
            tw.Done(0xFE, TokenWriter.DoneMore, 0xE0, 0);
        }

        /// <summary>
        /// Calls the PostgreSQL function that stands for a stored procedure. Its OUT/INOUT arguments
        /// answer the output parameters of the same name; an OUT argument "return_value" is the
        /// procedure's return value; other columns, and refcursors, are its result sets.
        /// </summary>
        bool CallProc(string name, List<(string name, string expr, NpgsqlParameter value, RpcParam rpc)> args, TokenWriter tw, byte doneToken = 0xFF)
        {
            var parts = name.Split('.').Select(x => x.Trim('[', ']', '"')).Where(x => x.Length > 0).ToList();
            string proc = TSql.LowerAscii(parts[parts.Count - 1]);
            string schema = parts.Count >= 3 ? TSql.LowerAscii(parts[0]) : null;
            using (var q = new NpgsqlCommand(@"select n.nspname, p.proname, coalesce(p.proargnames, '{}'), coalesce(p.proargmodes::text[], '{}'),
                    array(select format_type(x, null) from unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) x)
                  from pg_proc p join pg_namespace n on n.oid = p.pronamespace
                  where p.proname = @p and p.prokind = 'f' and (n.nspname = @s or @s is null and n.nspname = any(current_schemas(false)))
                  order by array_position(current_schemas(false), n.nspname) limit 1", pg, tx))
            {
                q.Parameters.AddWithValue("p", proc); q.Parameters.Add(new NpgsqlParameter("s", NpgsqlDbType.Text) { Value = (object)schema ?? DBNull.Value });
                using var rd = q.ExecuteReader();
                if (!rd.Read()) throw new SqlError(2812, 16, "Could not find stored procedure '" + name + "'.");
                string nsp = rd.GetString(0), pn = rd.GetString(1); var argNames = rd.GetFieldValue<string[]>(2); var modes = rd.GetFieldValue<string[]>(3); var types = rd.GetFieldValue<string[]>(4);
                rd.Close();
                var inArgs = Enumerable.Range(0, types.Length).Where(i => modes.Length == 0 || modes[i] == "i" || modes[i] == "b").ToList();
                var call = new List<string>(); int pos = 0;
                foreach (var a in args)
                {
                    int idx;
                    if (a.name == null) { if (pos >= inArgs.Count) throw new SqlError(8144, 16, "Procedure or function " + name + " has too many arguments specified."); idx = inArgs[pos++]; }
                    else
                    {
                        idx = inArgs.FirstOrDefault(i => i < argNames.Length && argNames[i].Equals(Key(a.name), StringComparison.OrdinalIgnoreCase), -1);
                        if (idx < 0)
                        {
                            if (a.rpc != null && a.rpc.Output && argNames.Contains(Key(a.name), StringComparer.OrdinalIgnoreCase)) continue; // OUT-only argument
                            throw new SqlError(8145, 16, a.name + " is not a parameter for procedure " + name + ".");
                        }
                    }
                    string val = a.expr;
                    if (a.value != null) { var p = a.value.Clone(); p.ParameterName = "standin_a" + call.Count; vars[p.ParameterName] = p; val = "@" + p.ParameterName; }
                    call.Add((idx < argNames.Length && argNames[idx].Length > 0 ? Ident(argNames[idx]) + " => " : "") + "CAST(" + val + " AS " + types[idx] + ")");
                }
                bool ownTx = tx == null;
                if (ownTx) tx = pg.BeginTransaction();
                try
                {
                    using var c = Command("select * from " + Ident(nsp) + "." + Ident(pn) + "(" + string.Join(", ", call) + ")");
                    var rows = new List<object[]>(); var cols = new List<(string name, Type type, string pgType)>();
                    Guarded(() =>
                    {
                        using var r = c.ExecuteReader();
                        for (int i = 0; i < r.FieldCount; i++) { Type ft; try { ft = r.GetFieldType(i); } catch { ft = typeof(string); } cols.Add((r.GetName(i), ft, r.GetDataTypeName(i))); }
                        while (r.Read()) rows.Add(ReadRow(r));
                        return 0;
                    });
                    FlushNotices(tw);
                    int status = 0; var outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase); var rest = new List<int>();
                    for (int i = 0; i < cols.Count; i++)
                    {
                        object first = rows.Count > 0 ? rows[0][i] : DBNull.Value;
                        if (cols[i].pgType == "void") continue;
                        if (cols[i].name == "return_value") { status = first is DBNull ? 0 : Convert.ToInt32(first); continue; }
                        int ai = Array.FindIndex(argNames, x => x.Equals(cols[i].name, StringComparison.OrdinalIgnoreCase));
                        if (ai >= 0 && modes.Length > ai && (modes[ai] == "o" || modes[ai] == "b")) { outs[cols[i].name] = first; continue; }
                        if (cols[i].pgType == "refcursor")
                        {
                            foreach (var row in rows)
                                if (row[i] is string cur)
                                    Statement("FETCH ALL FROM " + Ident(cur), new List<Tok>(), tw, doneToken, 0xC1);
                            continue;
                        }
                        rest.Add(i);
                    }
                    if (rest.Count > 0)
                    {
                        var sub = rows.Select(r => rest.Select(i => r[i]).ToArray()).ToList();
                        var types2 = rest.Select((i, k) => TdsType.ForClr(cols[i].type, cols[i].pgType, sub.Cast<object>().ToList(), k)).ToList();
                        SendRows(tw, rest.Select(i => cols[i].name == proc ? "" : cols[i].name).ToList(), types2, sub, doneToken);
                    }
                    foreach (var a in args) // EXEC ... @p = @v OUTPUT in batch text
                        if (a.rpc != null && a.rpc.Type == null && outs.TryGetValue(Key(a.name), out var ov2) && vars.TryGetValue(Key(a.rpc.Name), out var target)) target.Value = ov2;
                    if (ownTx) { tx.Commit(); tx = null; }
                    tw.ReturnStatus(status);
                    for (int i = 0; i < args.Count; i++)
                    {
                        var a = args[i];
                        if (a.rpc == null || !a.rpc.Output || a.rpc.Type == null) continue;
                        tw.ReturnValue(i, a.rpc.Name, OutType(a.rpc.Type), outs.TryGetValue(Key(a.name), out var ov) ? ov : a.rpc.Value);
                    }
                    return true;
                }
                finally { if (ownTx && tx != null) { try { tx.Rollback(); } catch { } tx = null; } }
            }
        }
    }
}
