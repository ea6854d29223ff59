// Stand-in for SQL Server (not Microsoft's code): splits a T-SQL batch into statements and rewrites
// the T-SQL forms the project sends into PostgreSQL's dialect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Works on a token list with a small statement splitter and pattern rewrites rather than a
    /// full T-SQL parser, so SQL Server syntax the rewriter does not match reaches PostgreSQL as
    /// written and fails or behaves as PostgreSQL decides.
    /// </summary>
    public enum K { Str, Ident, Quoted, Var, Num, Punct }

    public sealed class Tok
    {
        public K Kind; public string Text; public bool Space = true;
        public Tok(K k, string t, bool sp = true) { Kind = k; Text = t; Space = sp; }
        public bool Is(string word) => Kind == K.Ident && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsP(string p) => Kind == K.Punct && Text == p;
        public bool IsName => Kind == K.Ident || Kind == K.Quoted;
        public override string ToString() => Text;
    }

    public abstract class Stmt { }
    public sealed class Simple : Stmt { public List<Tok> Toks; }
    public sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    public sealed class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }

    public static class TSql
    {
        /// <summary>
        /// Folds only A to Z, so names that differ only in the case of non-ASCII letters stay
        /// distinct here, while SQL Server's case-insensitive collations treat them as equal.
        /// </summary>
        public static string LowerAscii(string s)
        {
            var c = s.ToCharArray();
            for (int i = 0; i < c.Length; i++) if (c[i] >= 'A' && c[i] <= 'Z') c[i] = (char)(c[i] + 32);
            return new string(c);
        }

        public static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>(); int i = 0, n = sql.Length; bool sp = false;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; sp = true; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    sp = true; continue;
                }
                int s = i; string text; K kind;
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(sql[i++]); }
                    kind = K.Str; text = sb.ToString();
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n) { if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(sql[i++]); }
                    kind = K.Quoted; text = sb.ToString();
                }
                else if (c == '@')
                {
                    i++; if (i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    kind = K.Var; text = sql.Substring(s, i - s);
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X')) { i += 2; while (i < n && Uri.IsHexDigit(sql[i])) i++; }
                    else
                    {
                        while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                        if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                    }
                    kind = K.Num; text = sql.Substring(s, i - s);
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    kind = K.Ident; text = sql.Substring(s, i - s);
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : "";
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "::" || two == "||" || two == "!<" || two == "!>") i += 2; else i++;
                    kind = K.Punct; text = sql.Substring(s, i - s);
                }
                list.Add(new Tok(kind, text, sp)); sp = false;
            }
            return list;
        }

        // ---- splitting a batch into statements ----

        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "EXEC", "EXECUTE", "IF", "ELSE", "BEGIN", "END", "COMMIT",
          "ROLLBACK", "SAVE", "USE", "PRINT", "RETURN", "WHILE", "CREATE", "ALTER", "DROP", "TRUNCATE", "RAISERROR", "WITH", "GO" };

        public static List<Stmt> Parse(List<Tok> t)
        {
            int p = 0; var list = new List<Stmt>();
            while (p < t.Count) { var s = ParseStmt(t, ref p, false); if (s != null) list.Add(s); }
            return list;
        }

        /// <summary>
        /// Leading semicolons and GO are skipped as separators, whereas SQL Server itself rejects
        /// GO in a batch, because only client tools such as sqlcmd split on it.
        /// </summary>
        static Stmt ParseStmt(List<Tok> t, ref int p, bool inBlock)
        {
            while (p < t.Count && (t[p].IsP(";") || t[p].Is("GO"))) p++;
            if (p >= t.Count) return null;
            if (t[p].Is("IF"))
            {
                p++; var cond = TakeUntilStart(t, ref p, "IF");
                var st = new IfStmt { Cond = cond, Then = ParseStmt(t, ref p, inBlock) };
                int q = p; while (q < t.Count && t[q].IsP(";")) q++;
                if (q < t.Count && t[q].Is("ELSE")) { p = q + 1; st.Else = ParseStmt(t, ref p, inBlock); }
                return st;
            }
            if (t[p].Is("BEGIN") && !(p + 1 < t.Count && (t[p + 1].Is("TRAN") || t[p + 1].Is("TRANSACTION") || t[p + 1].Is("DISTRIBUTED"))))
            {
                p++; var b = new Block();
                while (p < t.Count)
                {
                    while (p < t.Count && t[p].IsP(";")) p++;
                    if (p < t.Count && t[p].Is("END")) { p++; break; }
                    var s = ParseStmt(t, ref p, true); if (s != null) b.Body.Add(s);
                }
                return b;
            }
            // A stray END or ELSE is dropped silently, where SQL Server reports a syntax error.
            if (t[p].Is("END") || t[p].Is("ELSE")) { p++; return null; } // stray
            var first = t[p].Text; var toks = new List<Tok> { t[p++] };
            toks.AddRange(TakeUntilStart(t, ref p, first, toks));
            return new Simple { Toks = toks };
        }

        /// <summary>Takes tokens until one at depth 0 starts another statement.</summary>
        static List<Tok> TakeUntilStart(List<Tok> t, ref int p, string first, List<Tok> sofar = null)
        {
            var r = new List<Tok>(); int depth = 0, caseDepth = 0;
            bool create = first.Equals("CREATE", StringComparison.OrdinalIgnoreCase) || first.Equals("ALTER", StringComparison.OrdinalIgnoreCase);
            bool sawSet = false, sawValues = false, sawSelect = false;
            while (p < t.Count)
            {
                var k = t[p];
                if (k.IsP("(")) depth++;
                else if (k.IsP(")")) depth--;
                else if (k.IsP(";") && depth == 0) break;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                else if (depth == 0 && caseDepth == 0 && !create && k.Kind == K.Ident && Starts.Contains(k.Text) && (r.Count > 0 || first == "IF"))
                {
                    var prev = r.Count > 0 ? r[r.Count - 1] : null;
                    string f = first.ToUpperInvariant(); bool start = true;
                    if (k.Is("SELECT") && (prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))
                        || f == "INSERT" && !sawValues && !sawSelect || f == "WITH" || f == "DECLARE" && prev != null && prev.Is("FOR"))) start = false;
                    if (k.Is("SET") && f == "UPDATE" && !sawSet) start = false;
                    if (k.Is("WITH") && !(p + 2 < t.Count && t[p + 1].IsName && t[p + 2].Is("AS"))) start = false;
                    if ((k.Is("UPDATE") || k.Is("DELETE")) && prev != null && (prev.Is("ON") || prev.Is("FOR"))) start = false;
                    if (start) break;
                }
                if (depth == 0 && k.Is("SET")) sawSet = true;
                if (depth == 0 && k.Is("VALUES")) sawValues = true;
                if (depth == 0 && k.Is("SELECT")) sawSelect = true;
                r.Add(k); p++;
            }
            return r;
        }

        // ---- rewriting one statement ----

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "NOWAIT", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD" };

        static Tok T(string s) => new Tok(K.Punct, s, true);

        /// <summary>Index of the matching close paren for the open paren at i.</summary>
        public static int Close(List<Tok> t, int i)
        {
            int d = 0;
            for (int j = i; j < t.Count; j++) { if (t[j].IsP("(")) d++; else if (t[j].IsP(")") && --d == 0) return j; }
            return t.Count - 1;
        }

        /// <summary>Splits tokens [a,b) on commas at depth 0.</summary>
        public static List<List<Tok>> Args(List<Tok> t, int a, int b)
        {
            var res = new List<List<Tok>> { new List<Tok>() }; int d = 0;
            for (int j = a; j < b; j++)
            {
                if (t[j].IsP("(")) d++; else if (t[j].IsP(")")) d--;
                if (d == 0 && t[j].IsP(",")) { res.Add(new List<Tok>()); continue; }
                res[res.Count - 1].Add(t[j]);
            }
            return res;
        }

        public static string PgType(List<Tok> ty)
        {
            string name = ty.Count > 0 ? ty[0].Text.ToLowerInvariant() : "text";
            string args = ty.Count > 1 && ty[1].IsP("(") ? string.Concat(ty.Skip(2).TakeWhile(x => !x.IsP(")")).Select(x => x.Text)) : null;
            bool max = args != null && args.Equals("max", StringComparison.OrdinalIgnoreCase);
            switch (name)
            {
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                // tinyint becomes smallint, so values outside 0 to 255 that SQL Server rejects are
                // accepted here.
                case "smallint": case "tinyint": return "smallint";
                case "bit": return "boolean";
                case "decimal": case "numeric": return args != null ? "numeric(" + args + ")" : "numeric(18,0)";
                case "money": case "smallmoney": return "numeric(19,4)";
                // float(n) always maps to double precision, though SQL Server stores float(1) to
                // float(24) as real.
                case "float": return "double precision";
                case "real": return "real";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                // timestamptz keeps no offset, so datetimeoffset values lose the offset that SQL
                // Server would store.
                case "datetimeoffset": return "timestamptz";
                case "date": return "date";
                case "time": return "time";
                // varchar without a length maps to unbounded varchar, while SQL Server defaults to
                // length 1 in declarations and 30 in CAST and CONVERT.
                case "varchar": case "nvarchar": return max || args == null ? "varchar" : "varchar(" + args + ")";
                case "char": case "nchar": return args == null ? "char(1)" : "char(" + args + ")";
                case "text": case "ntext": case "xml": case "sql_variant": case "sysname": return "text";
                // timestamp and rowversion become a plain bytea type with no automatic value,
                // unlike SQL Server, which sets a new row version on every insert and update.
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
                case "uniqueidentifier": return "uuid";
                default: return name;
            }
        }

        static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
            ["month"] = "month", ["mm"] = "month", ["m"] = "month", ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["dayofyear"] = "doy", ["dy"] = "doy", ["y"] = "doy",
            ["week"] = "week", ["wk"] = "week", ["ww"] = "week", ["weekday"] = "dow", ["dw"] = "dow", ["hour"] = "hour", ["hh"] = "hour",
            ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute", ["second"] = "second", ["ss"] = "second", ["s"] = "second",
            ["millisecond"] = "milliseconds", ["ms"] = "milliseconds",
        };

        static List<Tok> Toks(string sql) => Tokenize(sql).Select(x => { x.Space = true; return x; }).ToList();

        /// <summary>Context the rewriter answers server questions from.</summary>
        public interface IServerInfo
        {
            string Literal(string fn, string arg); // @@SERVERNAME, HOST_NAME(), SERVERPROPERTY('x') ... as SQL text
            bool IsUntypedParam(string name);
        }

        /// <summary>Rewrites one statement to PostgreSQL SQL.</summary>
        public static string Rewrite(List<Tok> src, IServerInfo info)
        {
            var t = new List<Tok>(src.Select(x => new Tok(x.Kind, x.Text, x.Space)));
            // multi-part names: DB.dbo.T -> db.t, dbo.T -> t, X.sys.T -> sys.t
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName || (i > 0 && t[i - 1].IsP("."))) continue;
                var parts = new List<Tok> { t[i] }; int j = i + 1;
                while (j + 1 < t.Count && t[j].IsP(".") && (t[j + 1].IsName || t[j + 1].IsP(".")))
                {
                    if (t[j + 1].IsP(".")) { parts.Add(null); j++; } else { parts.Add(t[j + 1]); j += 2; }
                }
                if (parts.Count < 2) continue;
                if (parts.Count == 4) parts.RemoveAt(0);
                var keep = new List<Tok>();
                if (parts.Count == 3)
                {
                    string sch = parts[1]?.Text;
                    if (sch != null && sch.Equals("sys", StringComparison.OrdinalIgnoreCase)) keep.AddRange(new[] { parts[1], parts[2] });
                    else if (sch == null || sch.Equals("dbo", StringComparison.OrdinalIgnoreCase)) keep.AddRange(new[] { parts[0], parts[2] });
                    else keep.AddRange(new[] { parts[1], parts[2] });
                }
                else if (parts[0].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) keep.Add(parts[1]);
                else keep.AddRange(parts);
                var repl = new List<Tok>();
                for (int k = 0; k < keep.Count; k++) { if (k > 0) repl.Add(new Tok(K.Punct, ".", false)); repl.Add(new Tok(keep[k].Kind, keep[k].Text, k == 0 ? t[i].Space : false)); }
                t.RemoveRange(i, j - i); t.InsertRange(i, repl); i += repl.Count - 1;
            }
            // table hints
            for (int i = 0; i < t.Count; i++)
            {
                int a = t[i].Is("WITH") && i + 1 < t.Count && t[i + 1].IsP("(") ? i + 1 : t[i].IsP("(") && i > 0 && t[i - 1].IsName ? i : -1;
                if (a < 0 || a + 1 >= t.Count || !Hints.Contains(t[a + 1].Text)) continue;
                // Table hints are removed, so locking hints such as NOLOCK or UPDLOCK have no
                // effect and PostgreSQL's own locking applies.
                int c = Close(t, a); t.RemoveRange(i, c - i + 1); i--;
            }
            // TOP n -> LIMIT n
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("SELECT")) continue;
                int j = i + 1; if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                int e; List<Tok> n;
                if (t[j + 1].IsP("(")) { e = Close(t, j + 1); n = t.GetRange(j + 1, e - j); } else { e = j + 1; n = new List<Tok> { t[j + 1] }; }
                e++;
                // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT returns 10 rows and ties
                // past the limit are cut off, unlike SQL Server.
                if (e < t.Count && t[e].Is("PERCENT")) e++;
                if (e + 1 < t.Count && t[e].Is("WITH") && t[e + 1].Is("TIES")) e += 2;
                t.RemoveRange(j, e - j);
                int d = 0, k = i + 1;
                for (; k < t.Count; k++) { if (t[k].IsP("(")) d++; else if (t[k].IsP(")") && --d < 0) break; }
                t.Insert(k, new Tok(K.Ident, "LIMIT")); t.InsertRange(k + 1, n.Select(x => new Tok(x.Kind, x.Text, true)));
            }
            // functions and server variables
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Kind == K.Var && k.Text.StartsWith("@@"))
                {
                    string v = k.Text.Substring(2).ToUpperInvariant();
                    // @@SPID becomes the PostgreSQL backend process id, which is an operating
                    // system process id rather than a SQL Server session id.
                    string r = v == "SPID" ? "pg_backend_pid()" : info.Literal("@@" + v, null);
                    t.RemoveAt(i); t.InsertRange(i, Toks(r)); continue;
                }
                if (k.Kind == K.Var && i + 2 < t.Count && t[i + 1].Is("IS") && info.IsUntypedParam(k.Text))
                { t.InsertRange(i, Toks("CAST(")); i += 2; t.InsertRange(i + 1, Toks("AS text)")); i += 3; continue; }
                if (k.Kind != K.Ident || i + 1 >= t.Count || !t[i + 1].IsP("(") || (i > 0 && t[i - 1].IsP("."))) continue;
                int c = Close(t, i + 1); var args = Args(t, i + 2, c);
                string fn = k.Text.ToUpperInvariant(), repl = null;
                string A(int n) => n < args.Count ? Rewrite(args[n], info) : "NULL";
                string a0 = args.Count > 0 && args[0].Count == 1 && args[0][0].Kind == K.Str ? args[0][0].Text : null;
                switch (fn)
                {
                    case "HOST_NAME": case "HOST_ID": case "SERVERPROPERTY": case "CONNECTIONPROPERTY":
                        repl = info.Literal(fn, a0); break;
                    case "NEWID": repl = "gen_random_uuid()"; break;
                    case "COUNT" when !(c + 1 < t.Count && t[c + 1].Is("OVER")): repl = "CAST(count(" + Rewrite(t.GetRange(i + 2, c - i - 2), info) + ") AS integer)"; break; // int, as in SQL Server
                    // A third CONVERT argument, the style, is ignored, so the date and number
                    // formats that SQL Server applies by style are not applied.
                    case "CONVERT": repl = "CAST(" + A(1) + " AS " + PgType(args[0]) + ")"; break;
                    case "DATEADD":
                        {
                            string part = DateParts.TryGetValue(args[0][0].Text, out var pp) ? pp : "day", mul = "1";
                            if (part == "quarter") { part = "month"; mul = "3"; } else if (part == "doy") part = "day";
                            // The result is always timestamp, whereas SQL Server's DATEADD returns
                            // the type of its date argument, such as date for a date input.
                            repl = "(CAST(" + A(2) + " AS timestamp) + (" + A(1) + ") * " + mul + " * interval '1 " + part + "')"; break;
                        }
                    default: continue;
                }
                t.RemoveRange(i, c - i + 1); var rt = Toks(repl); rt[0].Space = k.Space; t.InsertRange(i, rt); i += rt.Count - 1;
            }
            // INSERT without INTO, DELETE without FROM
            if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok(K.Ident, "INTO"));
            if (t.Count > 1 && t[0].Is("DELETE"))
            {
                if (t[1].IsName && !t[1].Is("FROM") && t.Count > 2 && t[2].Is("FROM")) t.RemoveAt(1); // DELETE alias FROM T alias
                else if (!t[1].Is("FROM")) t.Insert(1, new Tok(K.Ident, "FROM"));
            }
            if (t.Count > 1 && t[0].Is("UPDATE")) UpdateFrom(t);
            return Emit(t);
        }

        /// <summary>UPDATE a SET a.x = .. FROM T a [JOIN U b ON c] WHERE w -> UPDATE T a SET x = .. [FROM U b] WHERE c AND w.</summary>
        static void UpdateFrom(List<Tok> t)
        {
            int set = -1, from = -1, where = t.Count, d = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsP("(")) d++; else if (t[i].IsP(")")) d--;
                else if (d == 0 && set < 0 && t[i].Is("SET")) set = i;
                else if (d == 0 && set >= 0 && from < 0 && t[i].Is("FROM")) from = i;
                else if (d == 0 && from >= 0 && t[i].Is("WHERE")) { where = i; break; }
            }
            if (set != 2 || !t[1].IsName) return;
            string target = t[1].Text;
            // SET a.x = ... -> SET x = ...
            d = 0; var setEnd = from >= 0 ? from : where;
            for (int i = set + 1; i + 2 < setEnd; i++)
            {
                if (t[i].IsP("(")) d++; else if (t[i].IsP(")")) d--;
                bool lhs = d == 0 && (i == set + 1 || t[i - 1].IsP(","));
                if (lhs && t[i].IsName && t[i + 1].IsP(".") && t[i + 2].IsName) { t.RemoveRange(i, 2); t[i].Space = true; setEnd -= 2; where -= 2; if (from >= 0) from -= 2; }
            }
            if (from < 0) return;
            var fromToks = t.GetRange(from + 1, where - from - 1);
            // the first table of FROM must be the target (by alias or name)
            if (fromToks.Count == 0 || !fromToks[0].IsName) return;
            int n = 1; while (n + 1 < fromToks.Count && fromToks[n].IsP(".")) n += 2;
            var tableToks = fromToks.GetRange(0, n); string alias = null;
            if (n < fromToks.Count && fromToks[n].Is("AS")) n++;
            if (n < fromToks.Count && fromToks[n].IsName && !IsJoinWord(fromToks[n])) alias = fromToks[n++].Text;
            if (!string.Equals(alias ?? tableToks[tableToks.Count - 1].Text, target, StringComparison.OrdinalIgnoreCase)) return;
            var rest = fromToks.Skip(n).ToList(); List<Tok> cond = null;
            if (rest.Count > 0 && rest[0].IsP(",")) rest.RemoveAt(0);
            else if (rest.Count > 0)
            {
                int on = rest.FindIndex(x => x.Is("ON"));
                int j0 = rest.FindIndex(x => x.Is("JOIN"));
                if (on < 0 || j0 < 0) return;
                int end = rest.Count; d = 0;
                for (int i = on + 1; i < rest.Count; i++) { if (rest[i].IsP("(")) d++; else if (rest[i].IsP(")")) d--; else if (d == 0 && (IsJoinWord(rest[i]) || rest[i].IsP(","))) { end = i; break; } }
                cond = rest.GetRange(on + 1, end - on - 1);
                rest = rest.GetRange(j0 + 1, on - j0 - 1).Concat(rest.Skip(end)).ToList();
            }
            var whereToks = t.Skip(where).ToList();
            var head = new List<Tok> { t[0] }; head.AddRange(tableToks); if (alias != null) head.Add(new Tok(K.Ident, alias));
            head.AddRange(t.GetRange(set, from - set));
            if (rest.Count > 0) { head.Add(new Tok(K.Ident, "FROM")); head.AddRange(rest); }
            if (cond != null)
            {
                head.Add(new Tok(K.Ident, "WHERE")); head.Add(T("(")); head.AddRange(cond); head.Add(T(")"));
                if (whereToks.Count > 0) { head.Add(new Tok(K.Ident, "AND")); head.Add(T("(")); head.AddRange(whereToks.Skip(1)); head.Add(T(")")); }
            }
            else head.AddRange(whereToks);
            t.Clear(); t.AddRange(head);
        }

        static bool IsJoinWord(Tok k) => k.Is("JOIN") || k.Is("INNER") || k.Is("LEFT") || k.Is("RIGHT") || k.Is("FULL") || k.Is("CROSS") || k.Is("OUTER") || k.Is("WHERE") || k.Is("ON");

        public static string Emit(List<Tok> t)
        {
            var sb = new StringBuilder();
            foreach (var k in t)
            {
                if (sb.Length > 0 && k.Space) sb.Append(' ');
                switch (k.Kind)
                {
                    case K.Str: sb.Append('\'').Append(k.Text.Replace("'", "''")).Append('\''); break;
                    case K.Quoted: sb.Append('"').Append(LowerAscii(k.Text).Replace("\"", "\"\"")).Append('"'); break;
                    case K.Var: sb.Append(LowerAscii(k.Text)); break;
                    case K.Num:
                        if (k.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) sb.Append("'\\x").Append(k.Text.Substring(2)).Append("'::bytea");
                        else sb.Append(k.Text);
                        break;
                    default: sb.Append(k.Text); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>Names as the statement spells them, to give result columns the client's spelling back.</summary>
        public static void Spellings(List<Tok> t, Dictionary<string, string> into)
        {
            for (int i = 0; i < t.Count; i++)
                if (t[i].IsName && !(i + 1 < t.Count && t[i + 1].IsP("("))) { var l = LowerAscii(t[i].Text); if (!into.ContainsKey(l)) into[l] = t[i].Text; }
        }
    }
}
