// Stand-in for DevExpress.Data.Filtering (criteria language, parser, T-SQL text): written from the project's callers, not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters) => string.IsNullOrWhiteSpace(criteria) ? null : new Helpers.CriteriaParser(criteria, parameters).ParseAll();

        public static CriteriaOperator And(params CriteriaOperator[] operands)
        {
            var list = operands.Where(o => !ReferenceEquals(o, null)).ToList();
            return list.Count == 0 ? null : list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.And, list.ToArray());
        }

        public override string ToString() => new Helpers.CriteriaWriter(Helpers.CriteriaWriter.Mode.Criteria, null).Write(this);
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
    }

    public class ConstantValue : OperandValue { public ConstantValue(object value) : base(value) { } }

    /// <summary>
    /// XPO's BinaryOperatorType also has arithmetic and bitwise members, but this stub knows only
    /// the six comparisons. CriteriaWriter looks up each operator's text by its position in this
    /// order.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
    }

    public enum GroupOperatorType { And, Or }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands = operands.ToList(); }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; }
    }

    /// <summary>
    /// XPO's UnaryOperatorType also has Plus and BitwiseNot, which this stub lacks.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull, Minus }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
    }

    /// <summary>
    /// XPO defines many more functions, including string, date and math ones. In this stub a
    /// function name outside these three fails at parse time with CriteriaParserException.
    /// </summary>
    public enum FunctionOperatorType { Upper, Now, ToStr }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands = operands.ToList(); }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands) { LeftOperand = left; Operands = operands.ToList(); }
        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; }
    }

    /// <summary>Renders a criteria as an MS SQL WHERE clause with the values written inline.</summary>
    public static class CriteriaToWhereClauseHelper
    {
        public static string GetMsSqlWhere(CriteriaOperator op) => new Helpers.CriteriaWriter(Helpers.CriteriaWriter.Mode.SqlInline, null).Write(op);
    }
}

namespace DevExpress.Data
{
    public class ServerModeOrderDescriptor
    {
        public ServerModeOrderDescriptor(string sortPropertyName, bool isDesc) { SortPropertyName = sortPropertyName; IsDesc = isDesc; }
        public string SortPropertyName { get; }
        public bool IsDesc { get; }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>The criteria grammar the project writes: names, =, ==, &lt;&gt;, !=, &lt;, &gt;, &lt;=, &gt;=, and/or/not, parentheses,
    /// is [not] null, in (...), numbers, 'strings', true/false, #dates#, ? parameters, functions upper() and now().</summary>
    public class CriteriaParser
    {
        readonly string s; readonly object[] prms; int pos, prm;
        public CriteriaParser(string text, object[] parameters) { s = text; prms = parameters ?? new object[0]; }

        public CriteriaOperator ParseAll()
        {
            var r = Or();
            Ws();
            if (pos < s.Length) throw Err("unexpected '" + s.Substring(pos) + "'");
            return r;
        }

        Exception Err(string m) => new CriteriaParserException("Criteria \"" + s + "\": " + m);
        void Ws() { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }

        bool Word(string w)
        {
            Ws();
            if (string.Compare(s, pos, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int e = pos + w.Length;
            if (e < s.Length && (char.IsLetterOrDigit(s[e]) || s[e] == '_')) return false;
            pos = e; return true;
        }

        bool Sym(string t) { Ws(); if (string.CompareOrdinal(s, pos, t, 0, t.Length) != 0) return false; pos += t.Length; return true; }

        CriteriaOperator Or()
        {
            var l = new List<CriteriaOperator> { And() };
            while (Word("or") || Sym("||")) l.Add(And());
            return l.Count == 1 ? l[0] : new GroupOperator(GroupOperatorType.Or, l.ToArray());
        }

        CriteriaOperator And()
        {
            var l = new List<CriteriaOperator> { Not() };
            while (Word("and") || Sym("&&")) l.Add(Not());
            return l.Count == 1 ? l[0] : new GroupOperator(GroupOperatorType.And, l.ToArray());
        }

        CriteriaOperator Not() => Word("not") ? new UnaryOperator(UnaryOperatorType.Not, Not()) : Compare();

        CriteriaOperator Compare()
        {
            var left = Primary();
            if (Word("is"))
            {
                bool not = Word("not");
                if (!Word("null")) throw Err("null expected at " + pos);
                CriteriaOperator r = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, r) : r;
            }
            if (Word("in"))
            {
                if (!Sym("(")) throw Err("( expected at " + pos);
                var items = new List<CriteriaOperator>();
                do items.Add(Primary()); while (Sym(","));
                if (!Sym(")")) throw Err(") expected at " + pos);
                return new InOperator(left, items);
            }
            BinaryOperatorType t;
            if (Sym("==") || Sym("=")) t = BinaryOperatorType.Equal;
            else if (Sym("<>") || Sym("!=")) t = BinaryOperatorType.NotEqual;
            else if (Sym("<=")) t = BinaryOperatorType.LessOrEqual;
            else if (Sym(">=")) t = BinaryOperatorType.GreaterOrEqual;
            else if (Sym("<")) t = BinaryOperatorType.Less;
            else if (Sym(">")) t = BinaryOperatorType.Greater;
            else return left;
            return new BinaryOperator(left, Primary(), t);
        }

        CriteriaOperator Primary()
        {
            Ws();
            if (pos >= s.Length) throw Err("operand expected at end");
            char c = s[pos];
            if (c == '(') { pos++; var r = Or(); if (!Sym(")")) throw Err(") expected at " + pos); return r; }
            if (c == '?') { pos++; if (prm >= prms.Length) throw Err("too few parameters"); return new OperandValue(prms[prm++]); }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                for (pos++; ; pos++)
                {
                    if (pos >= s.Length) throw Err("unterminated string");
                    if (s[pos] == '\'') { if (pos + 1 < s.Length && s[pos + 1] == '\'') { sb.Append('\''); pos++; } else { pos++; break; } }
                    else sb.Append(s[pos]);
                }
                return new ConstantValue(sb.ToString());
            }
            if (c == '#')
            {
                int e = s.IndexOf('#', pos + 1);
                if (e < 0) throw Err("unterminated date");
                var d = DateTime.Parse(s.Substring(pos + 1, e - pos - 1), CultureInfo.InvariantCulture);
                pos = e + 1; return new ConstantValue(d);
            }
            if (char.IsDigit(c) || c == '-' && pos + 1 < s.Length && char.IsDigit(s[pos + 1]))
            {
                int st = pos++;
                while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.')) pos++;
                string n = s.Substring(st, pos - st);
                if (n.Contains('.')) return new ConstantValue(decimal.Parse(n, CultureInfo.InvariantCulture));
                long v = long.Parse(n, CultureInfo.InvariantCulture);
                return new ConstantValue(v >= int.MinValue && v <= int.MaxValue ? (object)(int)v : v);
            }
            if (c == '-') { pos++; return new UnaryOperator(UnaryOperatorType.Minus, Primary()); }
            string name;
            if (c == '[')
            {
                int e = s.IndexOf(']', pos);
                if (e < 0) throw Err("unterminated [");
                name = s.Substring(pos + 1, e - pos - 1); pos = e + 1;
                return new OperandProperty(name);
            }
            if (!char.IsLetter(c) && c != '_' && c != '^') throw Err("unexpected '" + c + "' at " + pos);
            int b = pos;
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_' || s[pos] == '.' || s[pos] == '^')) pos++;
            name = s.Substring(b, pos - b);
            if (name.Equals("true", StringComparison.OrdinalIgnoreCase)) return new ConstantValue(true);
            if (name.Equals("false", StringComparison.OrdinalIgnoreCase)) return new ConstantValue(false);
            if (name.Equals("null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
            if (Sym("("))
            {
                var args = new List<CriteriaOperator>();
                if (!Sym(")")) { do args.Add(Or()); while (Sym(",")); if (!Sym(")")) throw Err(") expected at " + pos); }
                FunctionOperatorType f;
                if (!Enum.TryParse(name, true, out f)) throw Err("unknown function " + name);
                return new FunctionOperator(f, args.ToArray());
            }
            return new OperandProperty(name);
        }
    }

    public class CriteriaParserException : Exception { public CriteriaParserException(string message) : base(message) { } }

    /// <summary>Writes a criteria as criteria text, as T-SQL with @pN parameters (values added to the list), or as T-SQL with values inline.</summary>
    public class CriteriaWriter
    {
        public enum Mode { Criteria, SqlParameters, SqlInline }
        readonly Mode mode; readonly List<object> prms;
        public CriteriaWriter(Mode mode, List<object> parameters) { this.mode = mode; prms = parameters; }
        bool Sql => mode != Mode.Criteria;

        public string Write(CriteriaOperator op)
        {
            switch (op)
            {
                case null: return "";
                case OperandProperty p: return "[" + p.PropertyName.Replace("]", "]]") + "]";
                case OperandValue v: return Value(v.Value);
                case BinaryOperator b:
                    if (Sql && b.RightOperand is OperandValue nv && nv.Value == null && (b.OperatorType == BinaryOperatorType.Equal || b.OperatorType == BinaryOperatorType.NotEqual))
                        return "(" + Write(b.LeftOperand) + (b.OperatorType == BinaryOperatorType.Equal ? " IS NULL)" : " IS NOT NULL)");
                    string[] ops = { "=", "<>", ">", "<", "<=", ">=" };
                    return "(" + Write(b.LeftOperand) + " " + ops[(int)b.OperatorType] + " " + Write(b.RightOperand) + ")";
                case GroupOperator g:
                    var parts = g.Operands.Where(o => !ReferenceEquals(o, null)).Select(Write).ToList();
                    string sep = g.OperatorType == GroupOperatorType.And ? (Sql ? " AND " : " And ") : (Sql ? " OR " : " Or ");
                    return parts.Count == 0 ? (Sql ? "(1=1)" : "") : "(" + string.Join(sep, parts) + ")";
                case UnaryOperator u:
                    if (u.OperatorType == UnaryOperatorType.IsNull) return "(" + Write(u.Operand) + (Sql ? " IS NULL)" : " Is Null)");
                    if (u.OperatorType == UnaryOperatorType.Minus) return "-" + Write(u.Operand);
                    return (Sql ? "NOT " : "Not ") + Write(u.Operand);
                case FunctionOperator f:
                    if (f.OperatorType == FunctionOperatorType.Now) return Sql ? "GETDATE()" : "Now()";
                    if (f.OperatorType == FunctionOperatorType.ToStr) return Sql ? "CAST(" + Write(f.Operands[0]) + " AS nvarchar(4000))" : "ToStr(" + Write(f.Operands[0]) + ")";
                    return (Sql ? "UPPER(" : "Upper(") + string.Join(", ", f.Operands.Select(Write)) + ")";
                case InOperator i:
                    return "(" + Write(i.LeftOperand) + (Sql ? " IN (" : " In (") + string.Join(", ", i.Operands.Select(Write)) + "))";
            }
            throw new NotSupportedException(op.GetType().Name);
        }

        string Value(object v)
        {
            if (mode == Mode.SqlParameters) { prms.Add(v); return "@p" + (prms.Count - 1); }
            switch (v)
            {
                case null: return "null";
                case string str: return (Sql ? "N'" : "'") + str.Replace("'", "''") + "'";
                case bool bl: return Sql ? (bl ? "1" : "0") : (bl ? "True" : "False");
                case DateTime d: return Sql ? "'" + d.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'" : "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case Guid gd: return "'" + gd + "'";
                case Enum e: return Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
            }
            return "'" + v.ToString().Replace("'", "''") + "'";
        }
    }
}
