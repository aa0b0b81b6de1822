// Stand-in for SQL Server: translates the T-SQL the project uses into SQLite, and types expressions as SQL Server does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStub
{
    /// <summary>What a translation needs to know: variable types and the column types of tables and views.</summary>
    public interface ITypeScope
    {
        SqlType VarType(string name);
        SqlType ColumnType(string column, IEnumerable<string> tables);
    }

    public class Translator
    {
        // datetime keeps 1/300 s, as SQL Server does: the milliseconds read back through TDS compare equal to those stored
        const string Now = "strftime('%Y-%m-%d %H:%M:%S','now','localtime') || printf('.%03d', cast(round(min(round(cast(substr(strftime('%f','now'),4,3) as integer) * 0.3), 299) / 0.3) as integer))";
        readonly ITypeScope scope;
        public readonly HashSet<string> Vars = new HashSet<string>();
        List<string> tables;
        public Translator(ITypeScope scope) { this.scope = scope; }

        public string Translate(List<Token> t)
        {
            tables = TablesOf(t);
            return Range(t, 0, t.Count);
        }

        /// <summary>Names after FROM, JOIN, UPDATE and INTO: where the statement's columns come from.</summary>
        public static List<string> TablesOf(List<Token> t)
        {
            var res = new List<string>();
            for (int i = 0; i + 1 < t.Count; i++)
                if (t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("UPDATE") || t[i].Is("INTO"))
                {
                    int k = i + 1;
                    while (k + 2 < t.Count && t[k + 1].IsOp(".") && t[k + 2].IsName) k += 2;
                    if (t[k].IsName) res.Add(t[k].Text);
                }
            return res;
        }

        string Name(Token k) => k.Kind == Tk.Quoted ? "\"" + k.Text + "\"" : k.Text;

        string Range(List<Token> t, int from, int to)
        {
            var sb = new StringBuilder(); string limit = null;
            for (int i = from; i < to; i++)
            {
                var k = t[i];
                string piece;
                if (k.IsName && i + 1 < to && t[i + 1].IsOp(".") && k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
                if (k.Kind == Tk.Str || k.Kind == Tk.NStr) piece = "'" + k.Text.Replace("'", "''") + "'";
                else if (k.Kind == Tk.Quoted) piece = Name(k);
                else if (k.Kind == Tk.Var)
                {
                    string v = k.Text.ToLowerInvariant();
                    // @@error always becomes the literal 0 here, so no statement ever reports an
                    // error number through it. In SQL Server, @@ERROR holds the error number of
                    // the last statement.
                    if (v == "@@identity") v = "@__identity"; else if (v == "@@rowcount") v = "@__rowcount"; else if (v == "@@error") v = "0";
                    if (v.StartsWith("@")) Vars.Add(v);
                    piece = v;
                }
                else if (k.IsOp("+"))
                {
                    piece = IsText(Operand(t, from, i, -1)) || IsText(Operand(t, i + 1, to, 1)) ? "||" : "+";
                }
                else if (k.IsOp("("))
                {
                    int c = Math.Min(Lexer.Close(t, i), to - 1);
                    if (i + 1 < c && t[i + 1].Is("NOLOCK")) { i = c; continue; }
                    piece = "(" + Range(t, i + 1, c) + ")"; i = c;
                }
                else if (k.Kind == Tk.Word && i + 1 < to && t[i + 1].IsOp("(") && (piece = Function(t, i, to, out int end)) != null) i = end;
                else if (k.Is("TOP") && i > from && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT")))
                {
                    if (t[i + 1].IsOp("(")) { limit = t[i + 2].Text; i += 3; } else { limit = t[i + 1].Text; i++; }
                    // TOP … PERCENT drops the row limit altogether, so every row comes back. SQL
                    // Server returns only that percentage of the rows.
                    if (i + 1 < to && t[i + 1].Is("PERCENT")) { limit = null; i++; }
                    continue;
                }
                else if (k.Is("WITH") && i + 2 < to && t[i + 1].IsOp("(") && t[i + 2].Is("NOLOCK")) { i = Lexer.Close(t, i + 1); continue; }
                else if (k.Is("COLLATE") && i + 1 < to) { piece = "COLLATE NOCASE"; i++; }
                else piece = k.Text;
                if (sb.Length > 0 && !(piece == "." || piece == "," || piece == ")" || sb[sb.Length - 1] == '.' || sb[sb.Length - 1] == '(')) sb.Append(' ');
                sb.Append(piece);
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }

        /// <summary>Rewrites the T-SQL functions SQLite lacks; null leaves the call as it is.</summary>
        string Function(List<Token> t, int i, int to, out int end)
        {
            end = Math.Min(Lexer.Close(t, i + 1), to - 1);
            var args = Lexer.SplitCommas(t, i + 2, end);
            string A(int n) => n < args.Count ? Range(args[n], 0, args[n].Count) : "NULL";
            switch (t[i].U)
            {
                case "GETDATE": return Now;
                case "SCOPE_IDENTITY": Vars.Add("@__identity"); return "@__identity";
                case "ISNULL": return "ifnull(" + A(0) + ", " + A(1) + ")";
                case "LEN": return "length(rtrim(" + A(0) + "))";
                // SQLite's length counts characters for text, while SQL Server's DATALENGTH counts
                // bytes. For an nvarchar value this gives half of what SQL Server returns.
                case "DATALENGTH": return "length(" + A(0) + ")";
                case "CHARINDEX": return args.Count > 2 ? "(instr(substr(" + A(1) + ", " + A(2) + "), " + A(0) + ") + " + A(2) + " - 1)" : "instr(" + A(1) + ", " + A(0) + ")";
                case "SUBSTRING": return "substr(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "LEFT": return "substr(" + A(0) + ", 1, " + A(1) + ")";
                case "RIGHT": return "substr(" + A(0) + ", -(" + A(1) + "))";
                // This gives 32 hex digits with no hyphens. SQL Server's NEWID gives a
                // uniqueidentifier, whose text form has 36 characters with hyphens.
                case "NEWID": return "upper(hex(randomblob(16)))";
                case "CONVERT":
                    {
                        int k = 0; var type = Lexer.ReadType(args[0], ref k, out _);
                        return Cast(A(1), type, args.Count > 2 ? int.Parse(args[2][0].Text) : 0);
                    }
                case "CAST":
                    {
                        var inner = t.GetRange(i + 2, end - i - 2);
                        int asAt = inner.FindLastIndex(x => x.Is("AS")), k = asAt + 1;
                        var type = Lexer.ReadType(inner, ref k, out _);
                        return Cast(Range(inner, 0, asAt), type, 0);
                    }
                default: return null;
            }
        }

        static string Cast(string x, SqlType type, int style)
        {
            switch (type.Name)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "CAST(" + x + " AS INTEGER)";
                case "decimal": return "round(CAST(" + x + " AS REAL), " + type.Scale + ")";
                case "float": case "real": return "CAST(" + x + " AS REAL)";
                // A cast to datetime passes the value through unchanged. It is not parsed or
                // rounded to 1/300 s as SQL Server would do.
                case "datetime": return x;
                case "varbinary": return "CAST(" + x + " AS BLOB)";
            }
            // Only these conversion styles are honoured. Any other style falls through to a plain
            // text cast, where SQL Server would format the value by that style.
            switch (style)
            {
                case 23: return "substr(" + x + ", 1, 10)";
                case 108: return "substr(" + x + ", 12, 8)";
                case 112: return "replace(substr(" + x + ", 1, 10), '-', '')";
                case 20: case 120: return "substr(" + x + ", 1, 19)";
            }
            return type.Length > 0 ? "substr(CAST(" + x + " AS TEXT), 1, " + type.Length + ")" : "CAST(" + x + " AS TEXT)";
        }

        /// <summary>The operand beside a + at i: a literal, a (qualified) name, a variable, a call or a parenthesised group.</summary>
        static List<Token> Operand(List<Token> t, int lo, int at, int dir)
        {
            if (dir < 0)
            {
                int s = at - 1; if (s < lo) return new List<Token>();
                if (t[s].IsOp(")")) { for (int d = 0; s >= lo; s--) { if (t[s].IsOp(")")) d++; else if (t[s].IsOp("(") && --d == 0) break; } if (s > lo && t[s - 1].Kind == Tk.Word) s--; }
                else while (s - 2 >= lo && t[s - 1].IsOp(".") && t[s - 2].IsName) s -= 2;
                return t.GetRange(s, at - s);
            }
            int e = lo; if (e >= at) return new List<Token>();
            if (t[e].Kind == Tk.Word && e + 1 < at && t[e + 1].IsOp("(")) e = Lexer.Close(t, e + 1);
            else if (t[e].IsOp("(")) e = Lexer.Close(t, e);
            else while (e + 2 < at && t[e + 1].IsOp(".") && t[e + 2].IsName) e += 2;
            return t.GetRange(lo, Math.Min(e, at - 1) - lo + 1);
        }

        bool IsText(List<Token> operand) => operand.Count > 0 && Infer(operand)?.IsText == true;

        #region Type inference
        /// <summary>The SQL Server type of an expression, or null when it cannot be told from the text.</summary>
        public SqlType Infer(List<Token> e)
        {
            if (e.Count == 0) return null;
            if (e[0].IsOp("(") && Lexer.Close(e, 0) == e.Count - 1)
            {
                var inner = e.GetRange(1, e.Count - 2);
                if (inner.Count > 0 && inner[0].Is("SELECT")) { var items = SelectItems(inner, out _); return items.Count > 0 ? new Translator(scope) { tables = TablesOf(inner) }.Infer(Unalias(items[0], out _)) : null; }
                return Infer(inner);
            }
            // A CASE is typed by its first THEN result alone. SQL Server instead takes the
            // highest-precedence type among all THEN and ELSE results.
            if (e[0].Is("CASE") && e[e.Count - 1].Is("END")) { int th = e.FindIndex(x => x.Is("THEN")); int en = th < 0 ? -1 : e.FindIndex(th, x => x.Is("WHEN") || x.Is("ELSE") || x.Is("END")); return en > th ? Infer(e.GetRange(th + 1, en - th - 1)) : null; }
            // binary operators at depth 0
            SqlType acc = null; var parts = new List<(string op, List<Token> part)>(); int d = 0, st = 0; string op = null;
            for (int i = 0; i < e.Count; i++)
            {
                if (e[i].IsOp("(")) d++; else if (e[i].IsOp(")")) d--;
                else if (d == 0 && i > st && e[i].Kind == Tk.Op && "+-*/%||".Contains(e[i].Text) && !e[i - 1].IsOp("(") && e[i - 1].Kind != Tk.Op | e[i - 1].IsOp(")"))
                { parts.Add((op, e.GetRange(st, i - st))); op = e[i].Text; st = i + 1; }
            }
            if (parts.Count > 0)
            {
                parts.Add((op, e.GetRange(st, e.Count - st)));
                foreach (var p in parts)
                {
                    var pt = Infer(p.part);
                    if (p.op == "||" || (p.op == "+" && (pt?.IsText == true || acc?.IsText == true))) return SqlType.Of("nvarchar");
                    acc = p.op == null ? pt : Combine(acc, pt, p.op);
                }
                return acc;
            }
            var k = e[0];
            if (e.Count == 1)
            {
                switch (k.Kind)
                {
                    case Tk.Num:
                        if (!k.Text.Contains('.')) return long.Parse(k.Text, CultureInfo.InvariantCulture) > int.MaxValue ? SqlType.Of("decimal", 0, k.Text.Length, 0) : SqlType.Of("int");
                        return SqlType.Of("decimal", 0, Math.Max(1, k.Text.Replace(".", "").TrimStart('0').Length), k.Text.Length - k.Text.IndexOf('.') - 1);
                    case Tk.Str: case Tk.NStr: return SqlType.Of("nvarchar", Math.Max(1, k.Text.Length));
                    case Tk.Var:
                        var v = k.Text.ToLowerInvariant();
                        return v == "@@identity" ? SqlType.Of("decimal", 0, 38, 0) : v == "@@rowcount" || v == "@@error" ? SqlType.Of("int") : scope.VarType(v);
                    default: return k.Is("NULL") ? SqlType.Of("int") : scope.ColumnType(k.Text, tables);
                }
            }
            if (k.IsOp("-") || k.IsOp("+")) return Infer(e.Skip(1).ToList());
            if (e.Count == 3 && e[1].IsOp(".") && e[2].IsName) return scope.ColumnType(e[2].Text, tables);
            if (k.Kind == Tk.Word && e[1].IsOp("(") && Lexer.Close(e, 1) == e.Count - 1)
            {
                var args = Lexer.SplitCommas(e, 2, e.Count - 1);
                SqlType A0() => args.Count > 0 ? Infer(args[0]) : null;
                switch (k.U)
                {
                    case "GETDATE": case "DATEADD": return SqlType.Of("datetime");
                    case "COUNT": case "LEN": case "CHARINDEX": case "DATEDIFF": case "DATALENGTH": case "YEAR": case "MONTH": case "DAY": case "DATEPART": return SqlType.Of("int");
                    case "COUNT_BIG": return SqlType.Of("bigint");
                    case "SCOPE_IDENTITY": return SqlType.Of("decimal", 0, 38, 0);
                    case "SUM": case "AVG":
                        {
                            var a = A0(); if (a == null) return null;
                            if (a.Name == "decimal") return SqlType.Of("decimal", 0, 38, k.U == "AVG" ? Math.Max(6, a.Scale) : a.Scale);
                            return a.Name == "real" ? SqlType.Of("float") : a.Name == "smallint" || a.Name == "tinyint" || a.Name == "bit" ? SqlType.Of("int") : a;
                        }
                    case "MAX": case "MIN": case "ISNULL": case "COALESCE": case "ABS": case "ROUND": case "FLOOR": case "CEILING": return A0();
                    case "CONVERT": { int i = 0; return Lexer.ReadType(args[0], ref i, out _); }
                    case "CAST":
                        {
                            var inner = e.GetRange(2, e.Count - 3); int i = inner.FindLastIndex(x => x.Is("AS")) + 1;
                            return Lexer.ReadType(inner, ref i, out _);
                        }
                    case "P_GETPY": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "REPLACE": case "SUBSTRING": case "LEFT": case "RIGHT": case "NEWID": case "STUFF": case "REPLICATE": return SqlType.Of("nvarchar");
                }
            }
            return null;
        }

        static SqlType Combine(SqlType a, SqlType b, string op)
        {
            if (a == null || b == null) return a ?? b;
            string[] rank = { "bit", "tinyint", "smallint", "int", "bigint", "decimal", "real", "float", "datetime" };
            int ra = Array.IndexOf(rank, a.Name), rb = Array.IndexOf(rank, b.Name);
            if (ra < 0 || rb < 0) return null;
            if (Math.Max(ra, rb) != 5) return ra >= rb ? (ra < 3 ? SqlType.Of("int") : a) : (rb < 3 ? SqlType.Of("int") : b);
            int p1 = a.Name == "decimal" ? a.Precision : a.Name == "bigint" ? 19 : 10, s1 = a.Name == "decimal" ? a.Scale : 0;
            int p2 = b.Name == "decimal" ? b.Precision : b.Name == "bigint" ? 19 : 10, s2 = b.Name == "decimal" ? b.Scale : 0;
            int s, p;
            if (op == "*") { s = s1 + s2; p = p1 + p2 + 1; }
            else if (op == "/") { s = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + s; }
            else { s = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + s + 1; }
            if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
            return SqlType.Of("decimal", 0, p, s);
        }

        /// <summary>The items of a SELECT's column list (after SELECT, DISTINCT and TOP, up to FROM/INTO/WHERE …).</summary>
        public static List<List<Token>> SelectItems(List<Token> t, out int end)
        {
            int k = 1;
            if (k < t.Count && (t[k].Is("DISTINCT") || t[k].Is("ALL"))) k++;
            if (k < t.Count && t[k].Is("TOP")) { k += t[k + 1].IsOp("(") ? 4 : 2; if (k < t.Count && t[k].Is("PERCENT")) k++; }
            int d = 0, e = k;
            for (; e < t.Count; e++)
            {
                if (t[e].IsOp("(")) d++; else if (t[e].IsOp(")")) d--;
                else if (d == 0 && t[e].Kind == Tk.Word && (t[e].Is("FROM") || t[e].Is("INTO") || t[e].Is("WHERE") || t[e].Is("GROUP") || t[e].Is("ORDER") || t[e].Is("UNION") || t[e].Is("HAVING"))) break;
            }
            end = e;
            return Lexer.SplitCommas(t, k, e);
        }

        /// <summary>The expression of a select item without its alias; alias is null when the item has none.</summary>
        public static List<Token> Unalias(List<Token> item, out string alias)
        {
            alias = null; int n = item.Count;
            if (n > 2 && item[0].IsName && item[1].IsOp("=")) { alias = item[0].Text; return item.Skip(2).ToList(); }
            if (n > 2 && item[n - 2].Is("AS")) { alias = item[n - 1].Text; return item.Take(n - 2).ToList(); }
            if (n > 1 && (item[n - 1].IsName || item[n - 1].Kind == Tk.Str) && !item[n - 2].IsOp(".") && !item[n - 1].Is("END") && (item[n - 2].Kind != Tk.Op || item[n - 2].IsOp(")")))
            { alias = item[n - 1].Text; return item.Take(n - 1).ToList(); }
            return item;
        }
        #endregion
    }
}
