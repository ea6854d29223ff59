// Stand-in for DevExpress XPO data stores and data layers (T-SQL over the connection it is handed, or rows in memory): written from the project's callers, not the vendor's code.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// Imitates the XPO data-store layer: ConnectionProviderSql turns Select and Modify calls into
    /// T-SQL through SqlText and runs them on its connection under a lock, with Modify inside one
    /// transaction. InMemoryDataStore answers the same calls from in-memory dictionaries and
    /// evaluates criteria with SQL-style null logic. XpoDefault builds providers and
    /// SimpleDataLayer wrappers from a connection or a connection string. In both stores an update
    /// or delete that matches no row throws LockingException. An insert value that is an earlier
    /// insert statement is replaced by that statement's identity.
    /// </summary>
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }
    public enum SortingDirection { Ascending, Descending }

    /// <summary>A store works on tables and columns; criteria reaching it name columns and hold storage values.</summary>
    public interface IDataStore
    {
        AutoCreateOption AutoCreateOption { get; }
        /// <summary>
        /// In XPO the IDataStore interface exchanges batches of statements through SelectData,
        /// ModifyData and UpdateSchema; this stub's interface instead takes one table, a column
        /// list, criteria, sorting and a row limit.
        /// </summary>
        List<object[]> Select(string table, IList<string> columns, CriteriaOperator where, IList<SortProperty> sorting, int top);
        /// <summary>Runs the statements in order in one transaction.</summary>
        void Modify(IList<ModificationStatement> statements);
    }

    public enum ModificationKind { Insert, Update, Delete }

    /// <summary>One INSERT, UPDATE or DELETE of one row. A value that is itself an earlier insert statement stands for the identity that insert produced.</summary>
    public class ModificationStatement
    {
        public ModificationKind Kind;
        public string Table;
        public List<string> Columns = new List<string>();
        public List<object> Values = new List<object>();
        /// <summary>Update/Delete: the row's condition (key and optimistic lock).</summary>
        public CriteriaOperator Where;
        /// <summary>Insert: the identity column the database fills in.</summary>
        public string IdentityColumn;
        public object Identity;
        public int RowsAffected;
        internal object Resolve(object v) => v is ModificationStatement s ? s.Identity : v;
    }

    public class SelectStatementResultRow
    {
        public SelectStatementResultRow(object[] values) { Values = values; }
        public object[] Values { get; }
    }

    public class SelectStatementResult
    {
        public SelectStatementResult(IEnumerable<SelectStatementResultRow> rows) { Rows = rows.ToArray(); }
        public SelectStatementResultRow[] Rows { get; }
    }

    public class SelectedData
    {
        public SelectedData(params SelectStatementResult[] resultSet) { ResultSet = resultSet; }
        public SelectStatementResult[] ResultSet { get; }
    }

    /// <summary>Sends T-SQL over an ADO.NET connection; never creates or alters a table.</summary>
    public abstract class ConnectionProviderSql : IDataStore, IDisposable
    {
        protected ConnectionProviderSql(IDbConnection connection, AutoCreateOption autoCreateOption) { Connection = connection; AutoCreateOption = autoCreateOption; }
        public IDbConnection Connection { get; }
        public AutoCreateOption AutoCreateOption { get; }

        IDbCommand Command(string sql, IList<object> prms, IDbTransaction tx = null)
        {
            if (Connection.State != ConnectionState.Open) Connection.Open();
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql; cmd.Transaction = tx;
            for (int i = 0; prms != null && i < prms.Count; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@p" + i; p.Value = prms[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public List<object[]> Select(string table, IList<string> columns, CriteriaOperator where, IList<SortProperty> sorting, int top)
        {
            var prms = new List<object>();
            string sql = SqlText.Select(table, columns, where, sorting, top, prms);
            lock (this)
                using (var cmd = Command(sql, prms))
                using (var r = cmd.ExecuteReader())
                {
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row.Select(v => v is DBNull ? null : v).ToArray());
                    }
                    return rows;
                }
        }

        public void Modify(IList<ModificationStatement> statements)
        {
            lock (this)
            {
                if (Connection.State != ConnectionState.Open) Connection.Open();
                using (var tx = Connection.BeginTransaction())
                {
                    foreach (var st in statements)
                    {
                        var prms = new List<object>();
                        string sql = SqlText.Modify(st, prms);
                        using (var cmd = Command(sql, prms, tx))
                        {
                            if (st.IdentityColumn != null) { st.Identity = cmd.ExecuteScalar(); st.RowsAffected = 1; }
                            else st.RowsAffected = cmd.ExecuteNonQuery();
                        }
                        if (st.RowsAffected == 0) throw new LockingException(st.Table);
                    }
                    tx.Commit();
                }
            }
        }

        /// <summary>The text is sent as given.</summary>
        public object ExecuteScalar(string sql)
        {
            lock (this) using (var cmd = Command(sql, null)) { var v = cmd.ExecuteScalar(); return v is DBNull ? null : v; }
        }

        public SelectedData ExecuteSproc(string name, params object[] parameters)
        {
            var prms = parameters.ToList();
            string sql = "EXEC " + SqlText.Name(name) + (prms.Count > 0 ? " " + string.Join(", ", prms.Select((p, i) => "@p" + i)) : "");
            var sets = new List<SelectStatementResult>();
            lock (this)
                using (var cmd = Command(sql, prms))
                using (var r = cmd.ExecuteReader())
                    do
                    {
                        var rows = new List<SelectStatementResultRow>();
                        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(new SelectStatementResultRow(row.Select(v => v is DBNull ? null : v).ToArray())); }
                        sets.Add(new SelectStatementResult(rows));
                    } while (r.NextResult());
            return new SelectedData(sets.ToArray());
        }

        public void Dispose() => Connection.Dispose();
    }

    public class MSSqlConnectionProvider : ConnectionProviderSql
    {
        public MSSqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }
    }

    /// <summary>Rows held in memory, criteria evaluated on them; tables appear with their first insert.</summary>
    public class InMemoryDataStore : IDataStore
    {
        readonly Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);
        int identity;
        public InMemoryDataStore(AutoCreateOption autoCreateOption) { AutoCreateOption = autoCreateOption; }
        public AutoCreateOption AutoCreateOption { get; }

        List<Dictionary<string, object>> Table(string name) => tables.TryGetValue(name, out var t) ? t : tables[name] = new List<Dictionary<string, object>>();

        public List<object[]> Select(string table, IList<string> columns, CriteriaOperator where, IList<SortProperty> sorting, int top)
        {
            lock (this)
            {
                IEnumerable<Dictionary<string, object>> rows = Table(table).Where(r => Eval(where, r) is bool b ? b : where == null);
                foreach (var s in (sorting ?? new SortProperty[0]).Reverse())
                    rows = s.Direction == SortingDirection.Descending ? rows.OrderByDescending(r => Get(r, s.PropertyName), Comparer.Instance) : rows.OrderBy(r => Get(r, s.PropertyName), Comparer.Instance);
                if (top > 0) rows = rows.Take(top);
                return rows.Select(r => columns.Select(c => Get(r, c)).ToArray()).ToList();
            }
        }

        public void Modify(IList<ModificationStatement> statements)
        {
            lock (this)
                foreach (var st in statements)
                {
                    var t = Table(st.Table);
                    if (st.Kind == ModificationKind.Insert)
                    {
                        var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < st.Columns.Count; i++) row[st.Columns[i]] = st.Resolve(st.Values[i]);
                        if (st.IdentityColumn != null) row[st.IdentityColumn] = st.Identity = ++identity;
                        t.Add(row); st.RowsAffected = 1;
                        continue;
                    }
                    var hit = t.Where(r => Eval(st.Where, r) is true).ToList();
                    st.RowsAffected = hit.Count;
                    if (hit.Count == 0) throw new LockingException(st.Table);
                    foreach (var r in hit)
                        if (st.Kind == ModificationKind.Delete) t.Remove(r);
                        else for (int i = 0; i < st.Columns.Count; i++) r[st.Columns[i]] = st.Resolve(st.Values[i]);
                }
        }

        static object Get(Dictionary<string, object> r, string c) => r.TryGetValue(c, out var v) ? v : null;

        class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();
            public int Compare(object a, object b)
            {
                if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
                if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime) && !(b is DateTime))
                    return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
                if (a is string sa && b is string sb) return string.Compare(sa, sb, StringComparison.OrdinalIgnoreCase);
                if (a is Guid ga && b is string gs) return ga.CompareTo(new Guid(gs));
                return ((IComparable)a).CompareTo(b);
            }
        }

        /// <summary>SQL semantics: a comparison with null is unknown (null), and only true rows pass.</summary>
        static object Eval(CriteriaOperator op, Dictionary<string, object> r)
        {
            switch (op)
            {
                case null: return true;
                case OperandProperty p: return Get(r, p.PropertyName);
                case OperandValue v: return v.Value;
                case BinaryOperator b:
                    object l = Eval(b.LeftOperand, r), rt = Eval(b.RightOperand, r);
                    if (l == null || rt == null) return null;
                    if (l is bool lb) l = lb ? 1 : 0;
                    if (rt is bool rb) rt = rb ? 1 : 0;
                    int c = Comparer.Instance.Compare(l, rt);
                    switch (b.OperatorType)
                    {
                        case BinaryOperatorType.Equal: return c == 0;
                        case BinaryOperatorType.NotEqual: return c != 0;
                        case BinaryOperatorType.Greater: return c > 0;
                        case BinaryOperatorType.Less: return c < 0;
                        case BinaryOperatorType.LessOrEqual: return c <= 0;
                        default: return c >= 0;
                    }
                case GroupOperator g:
                    var vals = g.Operands.Select(o => Eval(o, r)).ToList();
                    if (g.OperatorType == GroupOperatorType.And) return vals.Any(x => x is false) ? false : vals.Any(x => x == null) ? null : (object)true;
                    return vals.Any(x => x is true) ? true : vals.Any(x => x == null) ? null : (object)false;
                case UnaryOperator u:
                    var x1 = Eval(u.Operand, r);
                    if (u.OperatorType == UnaryOperatorType.IsNull) return x1 == null;
                    if (u.OperatorType == UnaryOperatorType.Minus) return x1 == null ? null : (object)(-Convert.ToDecimal(x1, CultureInfo.InvariantCulture));
                    return x1 == null ? null : (object)!(bool)x1;
                case FunctionOperator f:
                    if (f.OperatorType == FunctionOperatorType.Now) return DateTime.Now;
                    if (f.OperatorType == FunctionOperatorType.ToStr) return Eval(f.Operands[0], r)?.ToString();
                    return Eval(f.Operands[0], r)?.ToString().ToUpperInvariant();
                case InOperator i:
                    var left = Eval(i.LeftOperand, r);
                    return left == null ? null : (object)i.Operands.Any(o => Eval(o, r) is object ov && Comparer.Instance.Compare(left, ov) == 0);
            }
            throw new NotSupportedException(op.GetType().Name);
        }
    }
}

namespace DevExpress.Xpo.DB.Helpers
{
    /// <summary>The T-SQL text the provider sends: bracketed names, values as @pN parameters.</summary>
    public static class SqlText
    {
        public static string Name(string n) => "[" + n.Replace("]", "]]") + "]";
        static string Where(CriteriaOperator c, List<object> prms) => ReferenceEquals(c, null) ? "" : " WHERE " + new CriteriaWriter(CriteriaWriter.Mode.SqlParameters, prms).Write(c);

        public static string Select(string table, IList<string> columns, CriteriaOperator where, IList<SortProperty> sorting, int top, List<object> prms) =>
            "SELECT " + (top > 0 ? "TOP " + top + " " : "") + string.Join(", ", columns.Select(Name)) + " FROM " + Name(table) + Where(where, prms)
            + (sorting != null && sorting.Count > 0 ? " ORDER BY " + string.Join(", ", sorting.Select(s => Name(s.PropertyName) + (s.Direction == SortingDirection.Descending ? " DESC" : " ASC"))) : "");

        public static string Modify(ModificationStatement st, List<object> prms)
        {
            string P(object v) { prms.Add(st.Resolve(v)); return "@p" + (prms.Count - 1); }
            switch (st.Kind)
            {
                case ModificationKind.Insert:
                    string vals = string.Join(", ", st.Values.Select(P));
                    return "INSERT INTO " + Name(st.Table) + (st.Columns.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", st.Columns.Select(Name)) + ") VALUES (" + vals + ")")
                        + (st.IdentityColumn != null ? "; SELECT SCOPE_IDENTITY()" : "");
                case ModificationKind.Update:
                    string set = string.Join(", ", st.Columns.Select((c, i) => Name(c) + " = " + P(st.Values[i])));
                    return "UPDATE " + Name(st.Table) + " SET " + set + Where(st.Where, prms);
                default:
                    return "DELETE FROM " + Name(st.Table) + Where(st.Where, prms);
            }
        }
    }
}

namespace DevExpress.Xpo.DB.Exceptions
{
    /// <summary>The row to update or delete was not found as it was read: changed or deleted by someone else.</summary>
    public class LockingException : Exception
    {
        public LockingException(string table) : base("The " + table + " row was changed or deleted by another user (no row matched).") { }
    }
}

namespace DevExpress.Xpo.Helpers
{
    using DevExpress.Xpo.DB;

    public abstract class BaseDataLayer : IDataLayer
    {
        protected BaseDataLayer(XPDictionary dictionary, IDataStore provider) { Dictionary = dictionary; ConnectionProvider = provider; }
        public XPDictionary Dictionary { get; }
        public IDataStore ConnectionProvider { get; }
        internal IDisposable[] ObjectsToDispose = new IDisposable[0];
        public virtual void Dispose() { foreach (var d in ObjectsToDispose) d.Dispose(); }
    }
}

namespace DevExpress.Xpo
{
    using DevExpress.Xpo.DB;

    public interface IDataLayer : IDisposable
    {
        XPDictionary Dictionary { get; }
    }

    public class SimpleDataLayer : BaseDataLayer
    {
        public SimpleDataLayer(XPDictionary dictionary, IDataStore provider) : base(dictionary, provider) { }
    }

    /// <summary>The provider serialises its commands, so one layer serves sessions on several threads.</summary>
    public class ThreadSafeDataLayer : BaseDataLayer
    {
        public ThreadSafeDataLayer(XPDictionary dictionary, IDataStore provider) : base(dictionary, provider) { }
    }

    public static class XpoDefault
    {
        static Session session;
        public static IDataLayer DataLayer { get; set; }
        public static Session Session { get => session ?? (session = new Session()); set => session = value; }

        /// <summary>
        /// Always builds an MS SQL provider whatever the connection's type, whereas XPO picks the
        /// provider from the type of the connection it is given.
        /// </summary>
        public static IDataStore GetConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) => new MSSqlConnectionProvider(connection, autoCreateOption);

        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption) => GetConnectionProvider(connectionString, autoCreateOption, out _);

        /// <summary>Takes an XPO string ("XpoProvider=MSSqlServer;...") or a plain SqlClient string.</summary>
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Any XpoProvider value other than MSSqlServer throws here, whereas XPO serves other
            // database providers through the same key.
            if (b.TryGetValue("XpoProvider", out var prov) && !string.Equals((string)prov, "MSSqlServer", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("XpoProvider " + prov + ": only MSSqlServer is served");
            b.Remove("XpoProvider");
            var conn = new SqlConnection(b.ConnectionString);
            objectsToDisposeOnDisconnect = new IDisposable[] { conn };
            return new MSSqlConnectionProvider(conn, autoCreateOption);
        }

        public static IDataLayer GetDataLayer(IDbConnection connection, AutoCreateOption autoCreateOption) => new SimpleDataLayer(new ReflectionDictionary(), GetConnectionProvider(connection, autoCreateOption));

        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption) =>
            new SimpleDataLayer(new ReflectionDictionary(), GetConnectionProvider(connectionString, autoCreateOption, out var d)) { ObjectsToDispose = d };
    }
}
