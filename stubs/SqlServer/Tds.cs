// Stand-in for SQL Server (not Microsoft's code): TDS 7.4 types and the token stream the stand-in answers with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A TDS type: its type byte and the TYPE_INFO that goes with it.</summary>
    public sealed class TdsType
    {
        public byte Code; public int MaxLen; public byte Prec, Scale; public byte[] Collation;

        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecN = 0x6A, NumN = 0x6C, MoneyN = 0x6E, DateTimeN = 0x6F,
            DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DtoN = 0x2B, Guid = 0x24, VarChar = 0xA7, Char = 0xAF,
            NVarChar = 0xE7, NChar = 0xEF, VarBin = 0xA5, Bin = 0xAD, Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1;
        public static readonly byte[] DefaultCollation = { 0x15, 0x04, 0xD0, 0x00, 0x00 }; // Polish_CI_AS, code page 1250

        public bool IsPlp => MaxLen == 0xFFFF && (Code == VarChar || Code == NVarChar || Code == VarBin) || Code == Xml;

        public static TdsType Int(int len) => new TdsType { Code = IntN, MaxLen = len };
        public static TdsType NStr(bool max) => new TdsType { Code = NVarChar, MaxLen = max ? 0xFFFF : 8000, Collation = DefaultCollation };

        /// <summary>The TDS type a column of this CLR type (as Npgsql reads it) is sent as.</summary>
        public static TdsType ForClr(Type t, string pgType, IList<object> values, int col)
        {
            if (t == typeof(int)) return Int(4);
            if (t == typeof(long) || t == typeof(uint)) return Int(8);
            if (t == typeof(short)) return Int(2);
            if (t == typeof(byte)) return Int(1);
            if (t == typeof(bool)) return new TdsType { Code = BitN, MaxLen = 1 };
            if (t == typeof(double)) return new TdsType { Code = FltN, MaxLen = 8 };
            if (t == typeof(float)) return new TdsType { Code = FltN, MaxLen = 4 };
            if (t == typeof(Guid)) return new TdsType { Code = Guid, MaxLen = 16 };
            if (t == typeof(DateTime)) return pgType == "date" ? new TdsType { Code = DateN } : new TdsType { Code = DateTimeN, MaxLen = 8 };
            if (t == typeof(DateOnly)) return new TdsType { Code = DateN };
            if (t == typeof(TimeSpan) || t == typeof(TimeOnly)) return new TdsType { Code = TimeN, Scale = 7 };
            if (t == typeof(decimal))
            {
                byte scale = 0;
                foreach (object[] r in values) if (r[col] is decimal d) scale = Math.Max(scale, (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF));
                // A real server reports the precision and scale declared for the column; here
                // precision is always 38, and scale is the largest scale found among this column's
                // values. For example, 1.5 and 2.125 give a scale of 3.
                return new TdsType { Code = DecN, MaxLen = 17, Prec = 38, Scale = scale };
            }
            bool max = false;
            if (t == typeof(byte[]))
            {
                foreach (object[] r in values) if (r[col] is byte[] b && b.Length > 8000) max = true;
                return new TdsType { Code = VarBin, MaxLen = max ? 0xFFFF : 8000 };
            }
            foreach (object[] r in values) if (r[col] != null && r[col] is not DBNull && Convert.ToString(r[col], System.Globalization.CultureInfo.InvariantCulture).Length > 4000) max = true;
            return NStr(max);
        }

        public void WriteInfo(BinaryWriter w)
        {
            w.Write(Code);
            switch (Code)
            {
                case IntN: case BitN: case FltN: case MoneyN: case DateTimeN: case Guid: w.Write((byte)MaxLen); break;
                case DecN: case NumN: w.Write((byte)MaxLen); w.Write(Prec); w.Write(Scale); break;
                case TimeN: case DateTime2N: case DtoN: w.Write(Scale); break;
                case DateN: break;
                case VarChar: case Char: case NVarChar: case NChar: w.Write((ushort)MaxLen); w.Write(Collation ?? DefaultCollation); break;
                case VarBin: case Bin: w.Write((ushort)MaxLen); break;
                case Xml: w.Write((byte)0); break;
                default: throw new NotSupportedException("TDS type 0x" + Code.ToString("X2"));
            }
        }

        /// <summary>Reads a TYPE_INFO (RPC parameters).</summary>
        public static TdsType ReadInfo(BinaryReader r)
        {
            var t = new TdsType { Code = r.ReadByte() };
            switch (t.Code)
            {
                case 0x30: case 0x32: t.MaxLen = 1; break; // INT1, BIT
                case 0x34: t.MaxLen = 2; break;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: t.MaxLen = 4; break;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: t.MaxLen = 8; break;
                case IntN: case BitN: case FltN: case MoneyN: case DateTimeN: case Guid: t.MaxLen = r.ReadByte(); break;
                case DecN: case NumN: t.MaxLen = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
                case TimeN: case DateTime2N: case DtoN: t.Scale = r.ReadByte(); break;
                case DateN: break;
                case VarChar: case Char: case NVarChar: case NChar: t.MaxLen = r.ReadUInt16(); t.Collation = r.ReadBytes(5); break;
                case VarBin: case Bin: t.MaxLen = r.ReadUInt16(); break;
                case Text: case NText: t.MaxLen = r.ReadInt32(); t.Collation = r.ReadBytes(5); break;
                case Image: t.MaxLen = r.ReadInt32(); break;
                case Xml: if (r.ReadByte() != 0) { ReadBVar(r); ReadBVar(r); r.ReadBytes(r.ReadUInt16() * 2); } break;
                default: throw new NotSupportedException("TDS type 0x" + t.Code.ToString("X2"));
            }
            return t;
        }

        static string ReadBVar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));

        static Encoding Ansi(byte[] collation)
        {
            try
            {
                int lcid = collation == null ? 0x415 : (collation[0] | collation[1] << 8 | (collation[2] & 0x0F) << 16);
                return Encoding.GetEncoding(new System.Globalization.CultureInfo(lcid).TextInfo.ANSICodePage);
            }
            catch { return Encoding.GetEncoding(1250); }
        }

        /// <summary>Reads a value of this type (RPC parameters); DBNull for NULL.</summary>
        public object ReadValue(BinaryReader r)
        {
            int len;
            switch (Code)
            {
                case 0x30: return r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3B: return r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3C: return ReadMoney(r, 8);
                case 0x7A: return ReadMoney(r, 4);
                case 0x3D: return ReadDateTime(r, 8);
                case 0x3A: return ReadDateTime(r, 4);
                case VarChar: case Char: case NVarChar: case NChar: case VarBin: case Bin: case Xml:
                    byte[] data;
                    if (IsPlp) { data = ReadPlp(r); if (data == null) return DBNull.Value; }
                    else { len = r.ReadUInt16(); if (len == 0xFFFF) return DBNull.Value; data = r.ReadBytes(len); }
                    if (Code == VarBin || Code == Bin) return data;
                    if (Code == VarChar || Code == Char) return Ansi(Collation).GetString(data);
                    return Encoding.Unicode.GetString(data).TrimStart('\uFEFF');
                case Text: case NText: case Image:
                    len = r.ReadInt32(); if (len == -1) return DBNull.Value;
                    data = r.ReadBytes(len);
                    return Code == Image ? data : Code == NText ? Encoding.Unicode.GetString(data) : Ansi(Collation).GetString(data);
            }
            len = r.ReadByte();
            if (len == 0) return DBNull.Value;
            switch (Code)
            {
                case IntN: return len == 1 ? r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : (object)r.ReadInt64();
                case BitN: return r.ReadByte() != 0;
                case FltN: return len == 4 ? r.ReadSingle() : (object)r.ReadDouble();
                case MoneyN: return ReadMoney(r, len);
                case DateTimeN: return ReadDateTime(r, len);
                case Guid: return new Guid(r.ReadBytes(16));
                case DecN: case NumN:
                    bool pos = r.ReadByte() == 1;
                    var mag = new BigInteger(r.ReadBytes(len - 1), isUnsigned: true);
                    decimal d = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                    return pos ? d : -d;
                case DateN: return new DateTime(1, 1, 1).AddDays(Read3(r));
                case TimeN: return ReadTime(r, len);
                case DateTime2N: return new DateTime(1, 1, 1).AddDays(0) + ReadTime(r, len - 3) + TimeSpan.FromDays(Read3(r));
                case DtoN:
                    var utc = new DateTime(1, 1, 1) + ReadTime(r, len - 5) + TimeSpan.FromDays(Read3(r));
                    var off = TimeSpan.FromMinutes(r.ReadInt16());
                    return new DateTimeOffset(utc + off, off);
            }
            throw new NotSupportedException("TDS type 0x" + Code.ToString("X2"));
        }

        static int Read3(BinaryReader r) { var b = r.ReadBytes(3); return b[0] | b[1] << 8 | b[2] << 16; }
        TimeSpan ReadTime(BinaryReader r, int len)
        {
            var b = r.ReadBytes(len); long v = 0;
            for (int i = len - 1; i >= 0; i--) v = v << 8 | b[i];
            for (int i = Scale; i < 7; i++) v *= 10;
            return TimeSpan.FromTicks(v);
        }
        static decimal ReadMoney(BinaryReader r, int len) =>
            (len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32 | r.ReadUInt32())) / 10000m;
        static DateTime ReadDateTime(BinaryReader r, int len)
        {
            if (len == 4) { int days = r.ReadUInt16(), mins = r.ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
            int d = r.ReadInt32(); uint t = r.ReadUInt32();
            return new DateTime(1900, 1, 1).AddDays(d).AddTicks((long)Math.Round(t * 10000000m / 300m));
        }
        static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint n; (n = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)n));
            return ms.ToArray();
        }

        /// <summary>Writes a value of this type (ROW and RETURNVALUE).</summary>
        public void WriteValue(BinaryWriter w, object v)
        {
            bool isNull = v == null || v is DBNull;
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (Code)
            {
                case VarChar: case Char: case NVarChar: case NChar: case VarBin: case Bin: case Xml: case Text: case NText: case Image:
                    byte[] data = isNull ? null : v is byte[] b ? b
                        : (Code == VarChar || Code == Char || Code == Text ? Ansi(Collation) : Encoding.Unicode).GetBytes(v is Guid g0 ? g0.ToString().ToUpperInvariant() : Convert.ToString(v, inv));
                    if (IsPlp)
                    {
                        if (data == null) { w.Write(ulong.MaxValue); return; }
                        w.Write((ulong)data.Length);
                        if (data.Length > 0) { w.Write((uint)data.Length); w.Write(data); }
                        w.Write(0u);
                    }
                    else if (Code == Text || Code == NText || Code == Image) { if (data == null) w.Write(-1); else { w.Write(data.Length); w.Write(data); } }
                    else if (data == null) w.Write((ushort)0xFFFF);
                    else { if (data.Length > MaxLen) Array.Resize(ref data, MaxLen); w.Write((ushort)data.Length); w.Write(data); }
                    return;
            }
            if (isNull) { w.Write((byte)0); return; }
            switch (Code)
            {
                case IntN:
                    long l = v is bool bb ? (bb ? 1 : 0) : Convert.ToInt64(v, inv);
                    w.Write((byte)MaxLen);
                    if (MaxLen == 1) w.Write((byte)l); else if (MaxLen == 2) w.Write((short)l); else if (MaxLen == 4) w.Write((int)l); else w.Write(l);
                    return;
                case BitN: w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) : v, inv) ? 1 : 0)); return;
                case FltN: w.Write((byte)MaxLen); if (MaxLen == 4) w.Write(Convert.ToSingle(v, inv)); else w.Write(Convert.ToDouble(v, inv)); return;
                case MoneyN:
                    long m = (long)Math.Round(Convert.ToDecimal(v, inv) * 10000m);
                    w.Write((byte)MaxLen); if (MaxLen == 4) w.Write((int)m); else { w.Write((int)(m >> 32)); w.Write((uint)m); }
                    return;
                case DecN: case NumN:
                    {
                        decimal d = Convert.ToDecimal(v, inv);
                        int[] bits = decimal.GetBits(d); int ds = (bits[3] >> 16) & 0xFF;
                        var bi = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                        if (ds < Scale) bi *= BigInteger.Pow(10, Scale - ds); else if (ds > Scale) bi /= BigInteger.Pow(10, ds - Scale);
                        var mag = new byte[16]; bi.TryWriteBytes(mag, out _, isUnsigned: true);
                        w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(mag);
                        return;
                    }
                case DateTimeN:
                    {
                        DateTime dt = ToDateTime(v);
                        if (MaxLen == 4) { w.Write((byte)4); w.Write((ushort)(dt.Date - new DateTime(1900, 1, 1)).Days); w.Write((ushort)dt.TimeOfDay.TotalMinutes); return; }
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300m / 10000000m);
                        if (t300 >= 25920000) { days++; t300 -= 25920000; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)t300);
                        return;
                    }
                case DateN: w.Write((byte)3); Write3(w, (ToDateTime(v).Date - DateTime.MinValue).Days); return;
                case TimeN: w.Write((byte)TimeLen); WriteTime(w, v is TimeSpan ts ? ts : v is TimeOnly to ? to.ToTimeSpan() : ToDateTime(v).TimeOfDay); return;
                case DateTime2N:
                    {
                        DateTime dt = ToDateTime(v);
                        w.Write((byte)(TimeLen + 3)); WriteTime(w, dt.TimeOfDay); Write3(w, (dt.Date - DateTime.MinValue).Days);
                        return;
                    }
                case DtoN:
                    {
                        var dto = v is DateTimeOffset o ? o : new DateTimeOffset(ToDateTime(v));
                        var u = dto.UtcDateTime;
                        w.Write((byte)(TimeLen + 5)); WriteTime(w, u.TimeOfDay); Write3(w, (u.Date - DateTime.MinValue).Days); w.Write((short)dto.Offset.TotalMinutes);
                        return;
                    }
                case Guid: w.Write((byte)16); w.Write((v is Guid g ? g : new Guid(Convert.ToString(v, inv))).ToByteArray()); return;
            }
            throw new NotSupportedException("TDS type 0x" + Code.ToString("X2"));
        }

        static DateTime ToDateTime(object v) => v is DateTimeOffset o ? o.LocalDateTime : v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue)
            : Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture);
        int TimeLen => Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
        void WriteTime(BinaryWriter w, TimeSpan t)
        {
            long v = t.Ticks; for (int i = Scale; i < 7; i++) v /= 10;
            for (int i = 0; i < TimeLen; i++) { w.Write((byte)v); v >>= 8; }
        }
        static void Write3(BinaryWriter w, int v) { w.Write((byte)v); w.Write((byte)(v >> 8)); w.Write((byte)(v >> 16)); }
    }

    /// <summary>Builds the tokens of one response.</summary>
    public sealed class TokenWriter
    {
        public readonly MemoryStream Buffer = new MemoryStream();
        public readonly BinaryWriter W;
        public TokenWriter() { W = new BinaryWriter(Buffer, Encoding.Unicode); }

        public const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;

        public void BVar(string s) { s ??= ""; W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVar(string s) { s ??= ""; W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Writes a token whose body starts with a USHORT length.</summary>
        void Sized(byte token, Action<BinaryWriter> body)
        {
            var ms = new MemoryStream(); var bw = new BinaryWriter(ms, Encoding.Unicode); body(bw); bw.Flush();
            W.Write(token); W.Write((ushort)ms.Length); W.Write(ms.ToArray());
        }
        static void BVar(BinaryWriter w, string s) { s ??= ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string nv, string ov) => Sized(0xE3, w => { w.Write(type); BVar(w, nv); BVar(w, ov); });
        public void EnvChangeBytes(byte type, byte[] nv, byte[] ov) => Sized(0xE3, w =>
        { w.Write(type); w.Write((byte)(nv?.Length ?? 0)); if (nv != null) w.Write(nv); w.Write((byte)(ov?.Length ?? 0)); if (ov != null) w.Write(ov); });

        /// <summary>
        /// A real server sends the TDS version and server version it actually has in its LOGINACK.
        /// This stub always answers with the same interface byte, version bytes and server name,
        /// whatever the client asked for.
        /// </summary>
        public void LoginAck() => Sized(0xAD, w =>
        { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(w, "Microsoft SQL Server"); w.Write(new byte[] { 16, 0, 0x03, 0xE8 }); });

        public void Message(bool error, int number, byte cls, string text, string server, string proc = "", int line = 1) =>
            Sized(error ? (byte)0xAA : (byte)0xAB, w =>
            {
                w.Write(number); w.Write((byte)1); w.Write(cls);
                text ??= ""; w.Write((ushort)text.Length); w.Write(Encoding.Unicode.GetBytes(text));
                BVar(w, server); BVar(w, proc); w.Write(line);
            });

        public void Done(byte token, ushort status, ushort curCmd, long rows)
        { W.Write(token); W.Write(status); W.Write(curCmd); W.Write(rows); }

        public void ColMetadata(IList<string> names, IList<TdsType> types)
        {
            W.Write((byte)0x81); W.Write((ushort)names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                // A real server sets each column's flags and user type from that column's
                // definition. Here every column gets user type 0 and the same fixed flags, marking
                // it nullable whatever its values are.
                W.Write(0u); W.Write((ushort)(0x1 | 0x8)); // nullable, updateable unknown
                types[i].WriteInfo(W); BVar(names[i]);
            }
        }

        public void Row(IList<TdsType> types, object[] values)
        {
            W.Write((byte)0xD1);
            for (int i = 0; i < types.Count; i++) types[i].WriteValue(W, values[i]);
        }

        public void ReturnStatus(int value) { W.Write((byte)0x79); W.Write(value); }

        public void ReturnValue(int ordinal, string name, TdsType type, object value)
        {
            W.Write((byte)0xAC); W.Write((ushort)ordinal); BVar(name); W.Write((byte)1);
            W.Write(0u); W.Write((ushort)0x1); type.WriteInfo(W); type.WriteValue(W, value);
        }

        public byte[] ToArray() { W.Flush(); return Buffer.ToArray(); }
    }
}
