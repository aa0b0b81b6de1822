// Stand-in for SQL Server: TDS 7.4 framing, login, token writing and RPC parsing for the SqlClient of Mono 6.8.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub
{
    /// <summary>A SQL Server type as a result column, variable or parameter carries it.</summary>
    public class SqlType
    {
        public string Name = "nvarchar"; // int, bigint, smallint, tinyint, bit, decimal, float, real, datetime, nvarchar, varbinary
        public int Length = 4000, Precision = 38, Scale;  // Length -1 = (max)
        public static SqlType Of(string name, int len = 4000, int prec = 38, int scale = 0) => new SqlType { Name = name, Length = len, Precision = prec, Scale = scale };
        public bool IsText => Name == "nvarchar";
        public bool IsNumber => Name != "nvarchar" && Name != "datetime" && Name != "varbinary";

        /// <summary>Maps a T-SQL type name with its arguments (decimal(18,2), nvarchar(max) …).</summary>
        public static SqlType Parse(string name, string a1 = null, string a2 = null)
        {
            name = name.ToLowerInvariant();
            int n1 = a1 == null ? -2 : a1.ToLowerInvariant() == "max" ? -1 : int.Parse(a1);
            switch (name)
            {
                case "int": case "integer": return Of("int");
                case "bigint": return Of("bigint");
                case "smallint": return Of("smallint");
                case "tinyint": return Of("tinyint");
                case "bit": return Of("bit");
                case "float": return Of(n1 > 0 && n1 <= 24 ? "real" : "float");
                case "real": return Of("real");
                // Money and smallmoney become decimal here, so their columns are announced as
                // DECIMALN rather than the MONEYN type that SQL Server sends.
                case "money": return Of("decimal", 0, 19, 4);
                case "smallmoney": return Of("decimal", 0, 10, 4);
                case "decimal": case "numeric": return Of("decimal", 0, n1 > 0 ? n1 : 18, a2 == null ? 0 : int.Parse(a2));
                // Date, smalldatetime and datetime2 all collapse to datetime, which loses the
                // range and precision that SQL Server keeps for each.
                case "datetime": case "smalldatetime": case "date": case "datetime2": return Of("datetime");
                case "binary": case "varbinary": case "image": case "timestamp": return Of("varbinary", name == "image" || n1 == -1 ? -1 : n1 > 0 ? n1 : 8000);
                case "text": case "ntext": case "xml": return Of("nvarchar", -1);
                default: // char, varchar, nchar, nvarchar, uniqueidentifier, sysname, time …
                    return Of("nvarchar", n1 == -1 || n1 > 4000 ? -1 : n1 > 0 ? n1 : name.Contains("char") ? 1 : 4000);
            }
        }

        /// <summary>The declared type name written into SQLite DDL: keeps the full T-SQL type, gives SQLite the right affinity.</summary>
        public static string Encode(string name, string a1, string a2) => "t_" + name.ToLowerInvariant() + (a1 != null ? "_" + a1.ToLowerInvariant() : "") + (a2 != null ? "_" + a2 : "");
        public static SqlType Decode(string decl)
        {
            if (decl == "integer") return Of("int"); // an IDENTITY column: SQLite's rowid alias
            if (decl == null || !decl.StartsWith("t_")) return null;
            var p = decl.Substring(2).Split('_');
            return Parse(p[0], p.Length > 1 ? p[1] : null, p.Length > 2 ? p[2] : null);
        }
    }

    /// <summary>A whole TDS message read from the client.</summary>
    public class TdsMessage { public byte Type, Status; public byte[] Data; }

    public static class Tds
    {
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS
        public static readonly Encoding Gbk;
        static Tds() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); Gbk = Encoding.GetEncoding(936); }

        public static TdsMessage Read(Stream s)
        {
            var body = new MemoryStream(); var head = new byte[8]; var msg = new TdsMessage();
            while (true)
            {
                if (!Fill(s, head, 8)) return null;
                int len = (head[2] << 8) | head[3];
                var data = new byte[len - 8];
                if (!Fill(s, data, data.Length)) return null;
                if (body.Length == 0) { msg.Type = head[0]; msg.Status = head[1]; }
                body.Write(data, 0, data.Length);
                if ((head[1] & 0x01) != 0) break;
            }
            msg.Data = body.ToArray();
            return msg;
        }

        static bool Fill(Stream s, byte[] b, int n)
        {
            for (int o = 0; o < n;) { int r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }

        public static void Send(Stream s, byte type, byte[] data)
        {
            const int max = 4096 - 8;
            int off = 0;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pk = new byte[n + 8];
                pk[0] = type; pk[1] = (byte)(last ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = 1;
                Array.Copy(data, off, pk, 8, n);
                s.Write(pk, 0, pk.Length);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }

        public static byte[] PreloginReply()
        {
            // VERSION 15.0.2000, ENCRYPTION = NOT_SUP, INSTOPT, THREADID (empty), MARS off
            var opts = new (byte tok, byte[] val)[] { (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            var ms = new MemoryStream(); int off = opts.Length * 5 + 1;
            foreach (var o in opts) { ms.WriteByte(o.tok); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off); ms.WriteByte(0); ms.WriteByte((byte)o.val.Length); off += o.val.Length; }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o.val);
            return ms.ToArray();
        }

        public static byte[] LoginReply()
        {
            var w = new TokenWriter();
            var env = new TokenWriter(); // ENVCHANGE 7: SQL collation
            env.B(7); env.B(5); env.Bytes(Collation); env.B(0);
            // The login reply carries only the collation change; SQL Server also sends database,
            // language and packet-size changes and an INFO message.
            w.B(0xE3); w.U16(env.Length); w.Bytes(env.ToArray());
            var ack = new TokenWriter();
            ack.B(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.B(0xAD); w.U16(ack.Length); w.Bytes(ack.ToArray());
            w.Done(0xFD, 0, 0, 0);
            return w.ToArray();
        }
    }

    /// <summary>Writes TDS tokens into a response buffer.</summary>
    public class TokenWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public int Length => (int)ms.Length;
        public byte[] ToArray() => ms.ToArray();
        public void B(int b) => ms.WriteByte((byte)b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void U16(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void I64(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 0x01 MORE, 0x02 ERROR, 0x10 COUNT.</summary>
        public void Done(int token, int status, int curCmd, long count) { B(token); U16(status); U16(curCmd); I64(count); }

        public void Error(int number, string msg, string proc = "")
        {
            var e = new TokenWriter();
            e.I32(number); e.B(1); e.B(16); e.USVarChar(msg); e.BVarChar("TALSANIX"); e.BVarChar(proc); e.I32(1);
            B(0xAA); U16(e.Length); Bytes(e.ToArray());
        }

        public void ReturnStatus(int v) { B(0x79); I32(v); }

        public void TypeInfo(SqlType t)
        {
            switch (t.Name)
            {
                case "int": B(0x26); B(4); break;
                case "bigint": B(0x26); B(8); break;
                case "smallint": B(0x26); B(2); break;
                case "tinyint": B(0x26); B(1); break;
                case "bit": B(0x68); B(1); break;
                case "float": B(0x6D); B(8); break;
                case "real": B(0x6D); B(4); break;
                // Decimal is always announced and written with 17 bytes; SQL Server uses 5, 9, 13
                // or 17 according to the precision.
                case "decimal": B(0x6A); B(17); B(t.Precision); B(t.Scale); break;
                case "datetime": B(0x6F); B(8); break;
                case "varbinary": B(0xA5); U16(t.Length == -1 ? 0xFFFF : t.Length); break;
                default: B(0xE7); U16(t.Length == -1 ? 0xFFFF : t.Length * 2); Bytes(Tds.Collation); break;
            }
        }

        /// <summary>COLMETADATA; with base columns (browse mode) also TABNAME and COLINFO, which give SqlCommandBuilder the key and base table.</summary>
        public void ColMetadata(IList<string> names, IList<SqlType> types, IList<BaseColumn> bases = null)
        {
            B(0x81); U16(names.Count);
            // flags: 0x01 nullable, 0x08 updatability unknown (0 read-only for an expression), 0x10 identity
            for (int i = 0; i < names.Count; i++) { I32(0); U16(bases == null ? 0x0009 : bases[i].Table == null ? 0x0001 : bases[i].Identity ? 0x0018 : 0x0009); TypeInfo(types[i]); BVarChar(names[i]); }
            if (bases == null) return;
            var tables = new List<string>();
            foreach (var b in bases) if (b.Table != null && !tables.Exists(x => x.Equals(b.Table, StringComparison.OrdinalIgnoreCase))) tables.Add(b.Table);
            var tn = new TokenWriter();
            foreach (var t in tables) { tn.B(1); tn.USVarChar(t); }
            B(0xA4); U16(tn.Length); Bytes(tn.ToArray());
            var ci = new TokenWriter();
            for (int i = 0; i < bases.Count; i++)
            {
                var b = bases[i]; bool other = b.Table != null && !b.Column.Equals(names[i], StringComparison.OrdinalIgnoreCase);
                ci.B(i + 1); ci.B(b.Table == null ? 0 : tables.FindIndex(x => x.Equals(b.Table, StringComparison.OrdinalIgnoreCase)) + 1);
                ci.B((b.Table == null ? 0x04 : 0) | (b.Key ? 0x08 : 0) | (other ? 0x20 : 0)); // EXPRESSION, KEY, DIFFERENT_NAME
                if (other) ci.BVarChar(b.Column);
            }
            B(0xA5); U16(ci.Length); Bytes(ci.ToArray());
        }

        /// <summary>Writes one value in the form its type's TYPE_INFO announced; the value is already converted (see Values.To).</summary>
        public void Value(SqlType t, object v)
        {
            bool nul = v == null || v is DBNull;
            switch (t.Name)
            {
                case "int": case "bigint": case "smallint": case "tinyint":
                    int n = t.Name == "int" ? 4 : t.Name == "bigint" ? 8 : t.Name == "smallint" ? 2 : 1;
                    if (nul) { B(0); break; }
                    B(n); Bytes(BitConverter.GetBytes((long)v).AsSpan(0, n).ToArray()); break;
                case "bit": if (nul) B(0); else { B(1); B((bool)v ? 1 : 0); } break;
                case "float": if (nul) B(0); else { B(8); Bytes(BitConverter.GetBytes((double)v)); } break;
                case "real": if (nul) B(0); else { B(4); Bytes(BitConverter.GetBytes((float)(double)v)); } break;
                case "decimal":
                    if (nul) { B(0); break; }
                    var d = (decimal)v;
                    var mag = System.Numerics.BigInteger.Parse(Math.Abs(d).ToString("F" + t.Scale, System.Globalization.CultureInfo.InvariantCulture).Replace(".", "")).ToByteArray();
                    B(17); B(d < 0 ? 0 : 1); var m = new byte[16]; Array.Copy(mag, m, Math.Min(16, mag.Length)); Bytes(m); break;
                case "datetime":
                    if (nul) { B(0); break; }
                    var dt = (DateTime)v; var span = dt - new DateTime(1900, 1, 1);
                    B(8); I32((int)Math.Floor(span.TotalDays)); Bytes(BitConverter.GetBytes((uint)Math.Round((dt - dt.Date).TotalMilliseconds * 0.3))); break;
                default:
                    byte[] b = nul ? null : v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                    if (t.Length == -1)
                    {
                        if (b == null) { I64(-1); break; }
                        I64(b.Length); if (b.Length > 0) { I32(b.Length); Bytes(b); } I32(0);
                    }
                    else if (b == null) U16(0xFFFF);
                    else { U16(b.Length); Bytes(b); }
                    break;
            }
        }

        public void Row(IList<SqlType> types, object[] row) { B(0xD1); for (int i = 0; i < types.Count; i++) Value(types[i], row[i]); }

        public void ReturnValue(int ordinal, string name, SqlType t, object v)
        {
            B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(0x0009); TypeInfo(t); Value(t, v);
        }
    }

    /// <summary>One parameter of an RPC request.</summary>
    public class RpcParam { public string Name; public bool Output; public SqlType Type; public object Value; }

    /// <summary>Reads an RPC request (0x03): the procedure name or id and its parameters.</summary>
    public class RpcReader
    {
        readonly byte[] d; int p;
        public RpcReader(byte[] data) { d = data; p = BitConverter.ToInt32(d, 0); } // skips ALL_HEADERS
        byte B() => d[p++];
        ushort U16() { var v = BitConverter.ToUInt16(d, p); p += 2; return v; }
        int I32() { var v = BitConverter.ToInt32(d, p); p += 4; return v; }
        byte[] Take(int n) { var b = new byte[n]; Array.Copy(d, p, b, 0, n); p += n; return b; }

        public string Read(List<RpcParam> ps)
        {
            int len = U16();
            string name = len == 0xFFFF ? "#" + U16() : Encoding.Unicode.GetString(Take(len * 2));
            U16(); // option flags
            while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
            {
                var rp = new RpcParam();
                rp.Name = Encoding.Unicode.GetString(Take(B() * 2)).Trim();
                rp.Output = (B() & 1) != 0;
                ReadTyped(rp);
                ps.Add(rp);
            }
            return name;
        }

        void ReadTyped(RpcParam rp)
        {
            byte type = B();
            switch (type)
            {
                // GUID parameters arrive as upper-case nvarchar(36) text and MONEYN as
                // decimal(19,4), not as the uniqueidentifier and money types that SQL Server
                // keeps.
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
                    {
                        int max = B(), n = B();
                        rp.Type = type == 0x26 ? SqlType.Of(max == 8 ? "bigint" : max == 2 ? "smallint" : max == 1 ? "tinyint" : "int")
                            : type == 0x68 ? SqlType.Of("bit") : type == 0x6D ? SqlType.Of("float") : type == 0x6E ? SqlType.Of("decimal", 0, 19, 4)
                            : type == 0x6F ? SqlType.Of("datetime") : SqlType.Of("nvarchar", 36);
                        if (n == 0) return;
                        var b = Take(n);
                        rp.Value = type == 0x26 ? (n == 8 ? BitConverter.ToInt64(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : n == 2 ? BitConverter.ToInt16(b, 0) : (long)b[0])
                            : type == 0x68 ? b[0] != 0
                            : type == 0x6D ? (n == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0))
                            : type == 0x6E ? (n == 8 ? ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) : BitConverter.ToInt32(b, 0)) / 10000m
                            : type == 0x6F ? (object)new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round((n == 8 ? BitConverter.ToUInt32(b, 4) : BitConverter.ToUInt16(b, 2) * 18000u) / 0.3))
                            : new Guid(b).ToString().ToUpperInvariant();
                        return;
                    }
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    {
                        B(); int prec = B(), scale = B(), n = B();
                        rp.Type = SqlType.Of("decimal", 0, prec, scale);
                        if (n == 0) return;
                        bool pos = B() == 1; var mag = Take(n - 1);
                        var big = new System.Numerics.BigInteger(mag, isUnsigned: true);
                        var v = (decimal)big / (decimal)Math.Pow(10, scale);
                        rp.Value = pos ? v : -v;
                        return;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // NVARCHAR NCHAR BIGVARCHAR BIGCHAR BIGVARBINARY BIGBINARY
                    {
                        int max = U16();
                        bool bin = type == 0xA5 || type == 0xAD, uni = type == 0xE7 || type == 0xEF;
                        // The parameter's collation is skipped, so non-Unicode text is always
                        // decoded with code page 936 whatever collation the client sent, unlike in
                        // SQL Server.
                        if (!bin) Take(5);
                        rp.Type = bin ? SqlType.Of("varbinary", max == 0xFFFF ? -1 : max) : SqlType.Of("nvarchar", max == 0xFFFF ? -1 : uni ? max / 2 : max);
                        byte[] b;
                        if (max == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(d, p); p += 8;
                            if (total == -1) return;
                            var ms = new MemoryStream();
                            for (int c; (c = I32()) != 0;) ms.Write(Take(c));
                            b = ms.ToArray();
                        }
                        else { int n = U16(); if (n == 0xFFFF) return; b = Take(n); }
                        rp.Value = bin ? b : uni ? Encoding.Unicode.GetString(b) : (object)Tds.Gbk.GetString(b);
                        return;
                    }
                case 0x63: case 0x23: case 0x22: // NTEXT TEXT IMAGE
                    {
                        I32(); if (type != 0x22) Take(5);
                        rp.Type = type == 0x22 ? SqlType.Of("varbinary", -1) : SqlType.Of("nvarchar", -1);
                        int n = I32(); if (n == -1) return;
                        var b = Take(n);
                        rp.Value = type == 0x22 ? b : type == 0x63 ? Encoding.Unicode.GetString(b) : (object)Tds.Gbk.GetString(b);
                        return;
                    }
                // Types not listed above, such as date, time, datetime2, datetimeoffset,
                // sql_variant or table-valued parameters, fail here, although SQL Server accepts
                // them.
                default: throw new SqlError(8000, "不支持的参数类型 0x" + type.ToString("X2"));
            }
        }
    }

    /// <summary>An error reported to the client as an ERROR token.</summary>
    public class SqlError : Exception { public int Number; public SqlError(int number, string msg) : base(msg) { Number = number; } }
}
