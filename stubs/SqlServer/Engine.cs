// Stand-in for SQL Server: runs batches, RPCs and stored procedures on SQLite, answering in TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    public class Session { public object LastIdentity; public bool FmtOnly, Browse; }
    /// <summary>Where a result column comes from (browse mode): its base table and column, null for an expression.</summary>
    public class BaseColumn { public string Table, Column; public bool Key, Identity; }
    public class Var { public SqlType Type; public object Value; }
    class ReturnSignal : Exception { public int Value; }

    /// <summary>One running batch or procedure: its variables and where its results go.</summary>
    class Ctx : ITypeScope
    {
        public Engine E; public Session S; public TokenWriter W; public bool InProc, NoCount; public int RowCount;
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>();
        public SqlType VarType(string name) => Vars.TryGetValue(name, out var v) ? v.Type : null;
        public SqlType ColumnType(string column, IEnumerable<string> tables) => E.ColumnType(column, tables);
        public int DoneToken => InProc ? 0xFF : 0xFD;
    }

    class ProcDef { public string Name; public List<(string Name, SqlType Type, List<Token> Default, bool Output)> Params = new List<(string, SqlType, List<Token>, bool)>(); public List<Stmt> Body; }

    public class Engine
    {
        readonly SqliteConnection db;
        readonly Dictionary<string, ProcDef> procs = new Dictionary<string, ProcDef>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Dictionary<string, SqlType>> columns = new Dictionary<string, Dictionary<string, SqlType>>(StringComparer.OrdinalIgnoreCase);

        public Engine(string file)
        {
            db = new SqliteConnection("Data Source=" + file);
            db.Open();
            db.CreateFunction("p_getpy", (string s) => Pinyin.Initials(s), isDeterministic: true);
            NonQuery("PRAGMA synchronous=OFF; CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
        }

        #region Requests
        /// <summary>Runs the scripts of a new database: schema*.sql, then data*.sql, each split on GO lines. Errors go to stderr.</summary>
        public int RunScripts(string dir)
        {
            int errors = 0;
            var files = Directory.GetFiles(dir, "schema*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Concat(Directory.GetFiles(dir, "data*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal));
            foreach (var f in files)
            {
                var batch = new StringBuilder(); int line = 0, start = 1;
                foreach (var l in File.ReadAllLines(f).Append("GO"))
                {
                    line++;
                    if (!l.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase)) { batch.AppendLine(l); continue; }
                    if (batch.ToString().Trim().Length > 0)
                    {
                        var w = new TokenWriter();
                        try { lock (this) Run(new Parser(batch.ToString()).ParseBatch(), new Ctx { E = this, S = new Session(), W = w }); }
                        catch (ReturnSignal) { }
                        catch (Exception e) { errors++; Console.Error.WriteLine($"{Path.GetFileName(f)}:{start}: {Message(e, out _)}"); }
                    }
                    batch.Clear(); start = line + 1;
                }
            }
            return errors;
        }

        public byte[] Batch(string text, Session s)
        {
            var w = new TokenWriter();
            lock (this)
            {
                try { Run(new Parser(text).ParseBatch(), new Ctx { E = this, S = s, W = w }); w.Done(0xFD, 0, 0, 0); }
                catch (ReturnSignal) { w.Done(0xFD, 0, 0, 0); }
                catch (Exception e) { w.Error(Num(e), Message(e, out _)); w.Done(0xFD, 0x02, 0, 0); }
            }
            return w.ToArray();
        }

        public byte[] Rpc(byte[] data, Session s)
        {
            var w = new TokenWriter();
            lock (this)
            {
                try
                {
                    var ps = new List<RpcParam>();
                    string name = new RpcReader(data).Read(ps).Replace("[", "").Replace("]", "").Trim();
                    if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                    var ctx = new Ctx { E = this, S = s, W = w, InProc = true };
                    int ret = 0;
                    if (name == "#10" || name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        var decl = Lexer.Tokenize(ps.Count > 1 ? ps[1].Value as string ?? "" : "");
                        foreach (var d in Lexer.SplitCommas(decl, 0, decl.Count).Where(d => d.Count > 1))
                        {
                            int k = 1; var type = Lexer.ReadType(d, ref k, out _);
                            var p = ps.Skip(2).FirstOrDefault(x => x.Name.Equals(d[0].Text, StringComparison.OrdinalIgnoreCase));
                            ctx.Vars[d[0].Text.ToLowerInvariant()] = new Var { Type = type, Value = Values.To(p?.Value, type) };
                        }
                        try { Run(new Parser(ps[0].Value as string).ParseBatch(), ctx); } catch (ReturnSignal) { }
                        w.ReturnStatus(0);
                        for (int i = 2; i < ps.Count; i++)
                            if (ps[i].Output && ctx.Vars.TryGetValue(ps[i].Name.ToLowerInvariant(), out var v)) w.ReturnValue(i, ps[i].Name, v.Type, v.Value);
                    }
                    else
                    {
                        var proc = Proc(name);
                        var outs = Call(proc, ps.Select(p => (p.Name.Length > 0 ? p.Name.ToLowerInvariant() : null, (object)p.Value, p.Output)).ToList(), ctx, out ret);
                        w.ReturnStatus(ret);
                        for (int i = 0; i < ps.Count; i++)
                            if (ps[i].Output && outs.TryGetValue(ps[i].Name.ToLowerInvariant(), out var v)) w.ReturnValue(i, ps[i].Name, v.Type, v.Value);
                    }
                    w.Done(0xFE, 0, 0, 0);
                }
                catch (Exception e) { w.Error(Num(e), Message(e, out _)); w.Done(0xFE, 0x02, 0, 0); }
            }
            return w.ToArray();
        }

        static int Num(Exception e) { Message(e, out int n); return n; }

        /// <summary>The SQL Server number and text of an error; SQLite's messages get SQL Server's.</summary>
        static string Message(Exception e, out int number)
        {
            number = 50000;
            if (e is SqlError se) { number = se.Number; return se.Message; }
            if (!(e is SqliteException)) return e.Message;
            string m = ((SqliteException)e).Message; int c = m.IndexOf("'"); string msg = c > 0 ? m.Substring(c + 1).TrimEnd('.', '\'') : m;
            string Arg(string after) => msg.Substring(msg.IndexOf(after) + after.Length).Trim();
            if (msg.StartsWith("no such table:")) { number = 208; return "对象名 '" + Arg("table:") + "' 无效。"; }
            if (msg.StartsWith("no such column:")) { number = 207; return "列名 '" + Arg("column:") + "' 无效。"; }
            if (msg.StartsWith("duplicate column name:")) { number = 2705; return "各表中的列名必须唯一。多次指定了列名 '" + Arg("name:") + "'。"; }
            if (msg.Contains("already exists")) { number = 2714; return "数据库中已存在名为 '" + msg.Split(' ')[1] + "' 的对象。"; }
            if (msg.StartsWith("UNIQUE constraint failed")) { number = 2627; return "违反了 PRIMARY KEY 约束。不能在对象中插入重复键 (" + Arg("failed:") + ")。"; }
            if (msg.StartsWith("NOT NULL constraint failed")) { number = 515; return "不能将值 NULL 插入列 '" + Arg("failed:") + "'。"; }
            if (msg.Contains("syntax error")) { number = 102; return msg.StartsWith("near") ? Arg("near").Split(':')[0].Trim('"') + " 附近有语法错误。" : "语法错误。"; }
            return msg;
        }
        #endregion

        #region Statements
        void Run(List<Stmt> list, Ctx ctx) { foreach (var s in list) Exec(s, ctx); }

        void Exec(Stmt st, Ctx ctx)
        {
            switch (st)
            {
                case BlockStmt b: Run(b.Body, ctx); break;
                case IfStmt f:
                    // A WHILE stops with error 50000 after 100000 passes; SQL Server puts no cap
                    // on loop iterations.
                    if (f.Loop) { for (int n = 0; Truth(f.Cond, ctx); n++) { if (n > 100000) throw new SqlError(50000, "WHILE 循环次数过多。"); Exec(f.Then, ctx); } }
                    else if (Truth(f.Cond, ctx)) Exec(f.Then, ctx);
                    else if (f.Else != null) Exec(f.Else, ctx);
                    break;
                case DeclareStmt d:
                    foreach (var v in d.Vars) ctx.Vars[v.Name] = new Var { Type = v.Type, Value = v.Init == null ? DBNull.Value : Eval(v.Init, ctx, v.Type) };
                    break;
                case SetStmt s:
                    {
                        var v = Variable(s.Name, ctx);
                        var expr = s.Op == "=" ? s.Expr : new[] { new Token { Kind = Tk.Var, Text = s.Name }, new Token { Kind = Tk.Op, Text = s.Op.Substring(0, 1) } }.Concat(s.Expr).ToList();
                        v.Value = Eval(expr, ctx, v.Type);
                        break;
                    }
                case SelectAssignStmt sa:
                    {
                        var t = new List<Token>(sa.Head);
                        foreach (var item in sa.Items) { if (t.Count > sa.Head.Count) t.Add(new Token { Kind = Tk.Op, Text = "," }); t.AddRange(item.Expr); }
                        t.AddRange(sa.Tail);
                        var rows = Query(t, ctx, out _, out _);
                        if (rows.Count > 0)
                            for (int i = 0; i < sa.Items.Count; i++) { var v = Variable(sa.Items[i].Name, ctx); v.Value = Values.To(rows[rows.Count - 1][i], v.Type); }
                        ctx.RowCount = rows.Count;
                        break;
                    }
                case ReturnStmt r: throw new ReturnSignal { Value = r.Expr == null ? 0 : Convert.ToInt32(Eval(r.Expr, ctx, SqlType.Of("int"))) };
                case ExecStmt x:
                    {
                        var args = x.Args.Select(a => (a.Param, a.Output ? Variable(a.Expr[0].Text.ToLowerInvariant(), ctx).Value : Eval(a.Expr, ctx, null), a.Output)).ToList();
                        var sub = new Ctx { E = this, S = ctx.S, W = ctx.W, InProc = true };
                        var outs = Call(Proc(x.Proc.Replace("[", "").Replace("]", "").Replace("dbo.", "")), args, sub, out int ret);
                        for (int i = 0; i < x.Args.Count; i++)
                            if (x.Args[i].Output && outs.TryGetValue(x.Args[i].Param ?? "#" + i, out var ov)) { var v = Variable(x.Args[i].Expr[0].Text.ToLowerInvariant(), ctx); v.Value = Values.To(ov.Value, v.Type); }
                        if (x.RetVar != null) Variable(x.RetVar, ctx).Value = (long)ret;
                        if (!ctx.InProc) { ctx.W.ReturnStatus(ret); ctx.W.Done(0xFE, 0x01, 0xE0, 0); }
                        break;
                    }
                case CreateProcStmt cp:
                    {
                        string name = cp.Name.Replace("[", "").Replace("]", ""); if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                        if (cp.Function)
                        {
                            if (name.Equals("P_getpy", StringComparison.OrdinalIgnoreCase)) break; // built in (Pinyin)
                            // Any user function other than P_getpy is refused here, while SQL
                            // Server creates and runs user-defined functions.
                            throw new SqlError(50000, "用户函数 '" + name + "' 不受支持(只有 dbo.P_getpy)。");
                        }
                        using (var c = db.CreateCommand())
                        {
                            // INSERT OR REPLACE lets a CREATE PROCEDURE overwrite an existing
                            // procedure of the same name; SQL Server fails with error 2714 unless
                            // the statement is ALTER or CREATE OR ALTER.
                            c.CommandText = "INSERT OR REPLACE INTO __procs (name, body) VALUES (@n, @b)";
                            c.Parameters.AddWithValue("@n", name); c.Parameters.AddWithValue("@b", cp.Text);
                            c.ExecuteNonQuery();
                        }
                        procs.Remove(name);
                        break;
                    }
                case NoCountStmt nc: ctx.NoCount = nc.On; break;
                case OptionStmt o: if (o.Name == "FMTONLY") ctx.S.FmtOnly = o.On; else ctx.S.Browse = o.On; break;
                case NopStmt _: break;
                case SqlStmt q: Plain(q.T, ctx); break;
            }
        }

        Var Variable(string name, Ctx ctx) => ctx.Vars.TryGetValue(name, out var v) ? v : throw new SqlError(137, "必须声明标量变量 \"" + name + "\"。");

        void Plain(List<Token> t, Ctx ctx)
        {
            string first = t[0].U, second = t.Count > 1 ? t[1].U : "";
            if (first == "SELECT")
            {
                var rows = Query(t, ctx, out var names, out var types, out var bases);
                ctx.W.ColMetadata(names, types, bases);
                if (ctx.S.FmtOnly) rows.Clear();
                foreach (var r in rows) ctx.W.Row(types, r);
                ctx.W.Done(ctx.DoneToken, ctx.NoCount ? 0x01 : 0x11, 0xC1, rows.Count);
                ctx.RowCount = rows.Count;
                return;
            }
            if (first == "CREATE" || first == "ALTER" || first == "DROP" || first == "TRUNCATE")
            {
                columns.Clear();
                t = t.Where(k => !k.Is("CLUSTERED") && !k.Is("NONCLUSTERED")).ToList();
                if (first == "CREATE" && second == "TABLE") { CreateTable(t, ctx); return; }
                if (first == "ALTER" && second == "TABLE")
                {
                    int add = t.FindIndex(k => k.Is("ADD"));
                    // An ALTER TABLE without ADD is run only when it has a DROP; anything else,
                    // such as ALTER COLUMN, silently does nothing here, where SQL Server changes
                    // the column.
                    if (add < 0) { if (t.Any(k => k.Is("DROP"))) NonQuery(new Translator(ctx).Translate(t)); return; }
                    // A named constraint added by ALTER TABLE is dropped without trace, so its
                    // default, key or check is never enforced, unlike SQL Server.
                    if (t[add + 1].Is("CONSTRAINT")) return; // a named default or key: nothing for SQLite to keep
                    string table = new Translator(ctx).Translate(t.GetRange(2, add - 2));
                    foreach (var col in Lexer.SplitCommas(t, add + 1, t.Count)) NonQuery("ALTER TABLE " + table + " ADD COLUMN " + Column(col, false, false, ctx, out _));
                    return;
                }
                if (first == "DROP" && (second == "PROC" || second == "PROCEDURE"))
                {
                    // Dropping a procedure that does not exist succeeds silently here; SQL Server
                    // raises error 3701.
                    string name = t.Last().Text; procs.Remove(name);
                    using (var c = db.CreateCommand()) { c.CommandText = "DELETE FROM __procs WHERE name = @n"; c.Parameters.AddWithValue("@n", name); c.ExecuteNonQuery(); }
                    return;
                }
                // TRUNCATE becomes a plain DELETE, which leaves the AUTOINCREMENT counter in
                // sqlite_sequence as it was; SQL Server's TRUNCATE TABLE resets an identity column
                // to its seed.
                if (first == "TRUNCATE") { NonQuery("DELETE FROM " + new Translator(ctx).Translate(t.Skip(2).ToList())); return; }
                NonQuery(new Translator(ctx).Translate(t));
                return;
            }
            // T-SQL lets INTO and FROM go: "insert t values …", "delete t where …"
            if ((first == "INSERT" && second != "INTO") || (first == "DELETE" && second != "FROM"))
                t = t.Take(1).Append(new Token { Kind = Tk.Word, Text = first == "INSERT" ? "INTO" : "FROM" }).Concat(t.Skip(1)).ToList();
            var tr = new Translator(ctx); int n;
            using (var c = Command(tr.Translate(t), tr, ctx)) n = c.ExecuteNonQuery();
            if (first == "INSERT") ctx.S.LastIdentity = Scalar("SELECT last_insert_rowid()", ctx, null);
            ctx.RowCount = n;
            int cmd = first == "INSERT" ? 0xC3 : first == "DELETE" ? 0xC4 : first == "UPDATE" ? 0xC5 : 0;
            if (cmd != 0) ctx.W.Done(ctx.DoneToken, ctx.NoCount ? 0x01 : 0x11, cmd, n);
        }

        void CreateTable(List<Token> t, Ctx ctx)
        {
            int open = t.FindIndex(k => k.IsOp("(")), close = Lexer.Close(t, open);
            string table = new Translator(ctx).Translate(t.GetRange(2, open - 2));
            var elems = Lexer.SplitCommas(t, open + 1, close);
            var identity = elems.FirstOrDefault(e => e.Any(k => k.Is("IDENTITY")));
            var parts = new List<string>(); long seed = 1;
            foreach (var e in elems)
            {
                var head = e[0].U;
                if (head == "CONSTRAINT" || head == "PRIMARY" || head == "UNIQUE" || head == "FOREIGN" || head == "CHECK")
                {
                    var c = e.Skip(head == "CONSTRAINT" ? 2 : 0).ToList();
                    int with = c.FindIndex(k => k.Is("WITH") || (k.Is("ON") && c.IndexOf(k) + 1 < c.Count && c[c.IndexOf(k) + 1].U == "PRIMARY"));
                    if (with >= 0) c = c.Take(with).ToList();
                    if (c[0].Is("PRIMARY") && identity != null)
                    {
                        if (c.Count(k => k.IsName && !k.Is("ASC") && !k.Is("DESC")) == 3 && c.Any(k => k.IsName && k.Text.Equals(identity[0].Text, StringComparison.OrdinalIgnoreCase))) continue;
                        // When the table has an identity column, any other primary key becomes
                        // UNIQUE, so the key SQL Server would report differs from the declared
                        // one.
                        c = new[] { new Token { Kind = Tk.Word, Text = "UNIQUE" } }.Concat(c.Skip(2)).ToList();
                    }
                    parts.Add(new Translator(ctx).Translate(c));
                }
                else { parts.Add(Column(e, e == identity, identity != null, ctx, out long s)); if (e == identity) seed = s; }
            }
            NonQuery("CREATE TABLE " + table + " (" + string.Join(", ", parts) + ")");
            if (seed != 1) NonQuery("INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table.Trim('"') + "', " + (seed - 1) + ")");
        }

        /// <summary>A column definition for SQLite: the T-SQL type kept in the declared type, text compared without case.</summary>
        string Column(List<Token> e, bool isIdentity, bool tableHasIdentity, Ctx ctx, out long seed)
        {
            seed = 1; int k = 1;
            var type = Lexer.ReadType(e, ref k, out string enc);
            var sb = new StringBuilder(e[0].Kind == Tk.Quoted ? "\"" + e[0].Text + "\"" : e[0].Text);
            sb.Append(isIdentity ? " integer PRIMARY KEY AUTOINCREMENT" : " " + enc + (type.IsText ? " COLLATE NOCASE" : ""));
            for (; k < e.Count; k++)
            {
                var x = e[k];
                if (x.Is("IDENTITY")) { if (k + 1 < e.Count && e[k + 1].IsOp("(")) { seed = long.Parse(e[k + 2].Text); k = Lexer.Close(e, k + 1); } }
                else if (x.Is("PRIMARY")) { k++; if (!isIdentity) sb.Append(tableHasIdentity ? " UNIQUE" : " PRIMARY KEY"); }
                else if (x.Is("CONSTRAINT") || x.Is("COLLATE")) k++;
                else if (x.Is("ROWGUIDCOL")) { }
                else if (x.Is("NOT") && isIdentity) k++;
                else if (x.Is("NOT") || x.Is("NULL") || x.Is("UNIQUE")) sb.Append(" " + x.Text);
                else if (x.Is("DEFAULT"))
                {
                    int end = e[k + 1].IsOp("(") ? Lexer.Close(e, k + 1) : e[k + 1].IsOp("-") ? k + 2 : e[k + 1].Kind == Tk.Word && k + 2 < e.Count && e[k + 2].IsOp("(") ? Lexer.Close(e, k + 2) : k + 1;
                    sb.Append(" DEFAULT (" + new Translator(ctx).Translate(e.GetRange(k + 1, end - k)) + ")"); k = end;
                }
                else { sb.Append(" " + new Translator(ctx).Translate(e.Skip(k).ToList())); break; }
            }
            return sb.ToString();
        }
        #endregion

        #region SQLite
        SqliteCommand Command(string sql, Translator tr, Ctx ctx)
        {
            var c = db.CreateCommand(); c.CommandText = sql;
            foreach (var v in tr.Vars)
            {
                object val = v == "@__identity" ? ctx.S.LastIdentity : v == "@__rowcount" ? (object)(long)ctx.RowCount : Variable(v, ctx).Value;
                c.Parameters.AddWithValue(v, Values.Bind(val));
            }
            return c;
        }

        int NonQuery(string sql) { using (var c = db.CreateCommand()) { c.CommandText = sql; return c.ExecuteNonQuery(); } }

        object Scalar(string sql, Ctx ctx, Translator tr) { using (var c = tr == null ? db.CreateCommand() : Command(sql, tr, ctx)) { c.CommandText = sql; return c.ExecuteScalar(); } }

        object Eval(List<Token> expr, Ctx ctx, SqlType type)
        {
            var tr = new Translator(ctx);
            var v = Scalar("SELECT " + tr.Translate(expr), ctx, tr);
            return type == null ? (v is DBNull ? null : v) : Values.To(v, type);
        }

        bool Truth(List<Token> cond, Ctx ctx)
        {
            var t = new List<Token> { new Token { Kind = Tk.Word, Text = "CASE" }, new Token { Kind = Tk.Word, Text = "WHEN" } };
            t.AddRange(cond); t.AddRange(Lexer.Tokenize("THEN 1 ELSE 0 END"));
            return Convert.ToInt64(Eval(t, ctx, null)) == 1;
        }

        /// <summary>Runs a SELECT; names and SQL Server types come from declared columns, the select list, or the values.</summary>
        List<object[]> Query(List<Token> t, Ctx ctx, out List<string> names, out List<SqlType> types) => Query(t, ctx, out names, out types, out _);

        /// <summary>In browse mode (SET NO_BROWSETABLE ON) also gives each column's base table, column and key flags.</summary>
        List<object[]> Query(List<Token> t, Ctx ctx, out List<string> names, out List<SqlType> types, out List<BaseColumn> bases)
        {
            bases = null;
            var tr = new Translator(ctx); string sql = tr.Translate(t);
            var rows = new List<object[]>(); int n; var decl = new List<SqlType>();
            names = new List<string>();
            using (var c = Command(sql, tr, ctx))
            using (var r = c.ExecuteReader())
            {
                n = r.FieldCount;
                for (int i = 0; i < n; i++)
                {
                    names.Add(r.GetName(i));
                    SqlType d = null; try { d = SqlType.Decode(r.GetDataTypeName(i)); } catch (Exception) { }
                    decl.Add(d);
                }
                if (ctx.S.Browse)
                    bases = r.GetSchemaTable().Rows.Cast<System.Data.DataRow>().Select(x => x["BaseTableName"] is string tb && tb.Length > 0 && x["BaseColumnName"] is string cn
                        ? new BaseColumn { Table = tb, Column = cn, Key = x["IsKey"] is bool k && k, Identity = x["IsAutoIncrement"] is bool a && a } : new BaseColumn()).ToList();
                while (r.Read()) { var row = new object[n]; r.GetValues(row); rows.Add(row); }
            }
            var items = Translator.SelectItems(t, out _);
            int star = items.FindIndex(it => it.Count > 0 && it[it.Count - 1].IsOp("*") && (it.Count == 1 || it[it.Count - 2].IsOp(".")));
            bool mapped = star < 0 ? items.Count == n : items.Count(it => it.Count > 0 && it[it.Count - 1].IsOp("*")) == 1 && n >= items.Count - 1;
            types = new List<SqlType>();
            for (int i = 0; i < n; i++)
            {
                var type = decl[i];
                if (mapped && (star < 0 || i < star || i >= star + n - items.Count + 1))
                {
                    var item = items[star < 0 || i < star ? i : i - (n - items.Count)];
                    var expr = Translator.Unalias(item, out string alias);
                    bool colRef = expr.Count == 1 && expr[0].IsName || expr.Count == 3 && expr[1].IsOp(".");
                    if (alias == null && !colRef) names[i] = "";
                    if (type == null) type = tr.Infer(expr);
                }
                if (type == null)
                {
                    var v = rows.Select(rw => rw[i]).FirstOrDefault(x => !(x is DBNull));
                    type = v is long l ? SqlType.Of(l > int.MaxValue || l < int.MinValue ? "bigint" : "int") : v is double ? SqlType.Of("float") : v is byte[] ? SqlType.Of("varbinary", -1) : v == null ? SqlType.Of("int") : SqlType.Of("nvarchar");
                }
                if (type.IsText && type.Length != -1 && rows.Any(rw => rw[i] is string s && s.Length > 4000)) type = SqlType.Of("nvarchar", -1);
                types.Add(type);
            }
            foreach (var row in rows) for (int i = 0; i < n; i++) row[i] = Values.To(row[i], types[i]);
            return rows;
        }

        public SqlType ColumnType(string column, IEnumerable<string> tables)
        {
            foreach (var tb in tables.Concat(new[] { "*" }))
                foreach (var tn in tb == "*" ? AllTables() : new List<string> { tb })
                {
                    if (!columns.TryGetValue(tn, out var cols))
                    {
                        columns[tn] = cols = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
                        using (var c = db.CreateCommand())
                        {
                            c.CommandText = "SELECT name, type FROM pragma_table_info(@t)"; c.Parameters.AddWithValue("@t", tn);
                            using (var r = c.ExecuteReader()) while (r.Read()) cols[r.GetString(0)] = SqlType.Decode(r.GetString(1));
                        }
                    }
                    if (cols.TryGetValue(column, out var type) && type != null) return type;
                }
            return null;
        }

        List<string> AllTables()
        {
            var res = new List<string>();
            using (var c = db.CreateCommand())
            {
                c.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' AND name <> '__procs'";
                using (var r = c.ExecuteReader()) while (r.Read()) res.Add(r.GetString(0));
            }
            return res;
        }
        #endregion

        #region Procedures
        ProcDef Proc(string name)
        {
            if (procs.TryGetValue(name, out var p)) return p;
            string text;
            using (var c = db.CreateCommand())
            {
                c.CommandText = "SELECT body FROM __procs WHERE name = @n"; c.Parameters.AddWithValue("@n", name);
                text = c.ExecuteScalar() as string;
            }
            if (text == null) throw new SqlError(2812, "找不到存储过程 '" + name + "'。");
            var t = Lexer.Tokenize(text); int k = 2;
            p = new ProcDef { Name = name };
            while (t[k].IsName || t[k].IsOp(".")) k++;
            if (t[k].IsOp("(")) k++;
            while (t[k].Kind == Tk.Var)
            {
                string pn = t[k++].Text.ToLowerInvariant(); if (t[k].Is("AS")) k++;
                var type = Lexer.ReadType(t, ref k, out _); List<Token> def = null; bool output = false;
                if (t[k].IsOp("=")) { int s = ++k; if (t[k].IsOp("-")) k++; k++; def = t.GetRange(s, k - s); }
                while (t[k].Is("OUTPUT") || t[k].Is("OUT") || t[k].Is("READONLY")) output |= !t[k++].Is("READONLY");
                p.Params.Add((pn, type, def, output));
                if (t[k].IsOp(",")) k++;
            }
            while (!t[k].Is("AS")) k++;
            p.Body = new Parser(text.Substring(t[k + 1].Pos)).ParseBatch();
            return procs[name] = p;
        }

        /// <summary>Runs a procedure with positional (name null) or named arguments; gives back its OUTPUT parameters.</summary>
        Dictionary<string, Var> Call(ProcDef p, List<(string Name, object Value, bool Output)> args, Ctx ctx, out int ret)
        {
            var given = new Dictionary<string, object>();
            for (int i = 0; i < args.Count; i++)
            {
                string name = args[i].Name ?? (i < p.Params.Count ? p.Params[i].Name : throw new SqlError(8144, "为过程或函数 " + p.Name + " 指定了过多的参数。"));
                if (!p.Params.Any(x => x.Name == name)) throw new SqlError(8145, name + " 不是过程 " + p.Name + " 的参数。");
                given[name] = args[i].Value;
            }
            foreach (var prm in p.Params)
            {
                object v;
                if (given.TryGetValue(prm.Name, out var g)) v = Values.To(g, prm.Type);
                else if (prm.Default != null) v = Eval(prm.Default, ctx, prm.Type);
                else if (prm.Output) v = DBNull.Value;
                else throw new SqlError(201, "过程或函数 '" + p.Name + "' 需要参数 '" + prm.Name + "'，但未提供该参数。");
                ctx.Vars[prm.Name] = new Var { Type = prm.Type, Value = v };
            }
            ret = 0;
            try { Run(p.Body, ctx); } catch (ReturnSignal r) { ret = r.Value; }
            var outs = new Dictionary<string, Var>();
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output) outs[args[i].Name ?? "#" + i] = ctx.Vars[args[i].Name ?? p.Params[i].Name];
            return outs;
        }
        #endregion
    }

    /// <summary>Conversions between SQLite's values and the .NET values of SQL Server types.</summary>
    public static class Values
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Decimals are bound as double, so values with more digits than a double holds lose
        /// precision; SQL Server stores decimal exactly up to 38 digits.
        /// </summary>
        public static object Bind(object v) =>
            v == null || v is DBNull ? DBNull.Value : v is DateTime d ? d.ToString(DateFormat, Inv) : v is bool b ? (b ? 1L : 0L) : v is decimal m ? (double)m : v;

        public static object To(object v, SqlType t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            try
            {
                switch (t.Name)
                {
                    case "int": case "bigint": case "smallint": case "tinyint":
                        // int, smallint and tinyint all become long without a range check, where
                        // SQL Server raises an arithmetic overflow error for out-of-range values.
                        return v is string s ? long.Parse(s.Trim(), Inv) : v is bool bb ? (bb ? 1L : 0L) : Convert.ToInt64(v is double dd ? Math.Truncate(dd) : v is decimal dm ? Math.Truncate(dm) : v, Inv);
                    // Any string other than "1" or "true" becomes false here, where SQL Server
                    // gives 0 for 'false' and a conversion error for other text.
                    case "bit": return v is string s2 ? s2.Trim() == "1" || s2.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(v, Inv) != 0;
                    case "decimal": return v is double d ? (decimal)d : Convert.ToDecimal(v is string s3 ? decimal.Parse(s3.Trim(), NumberStyles.Float, Inv) : v, Inv);
                    case "float": case "real": return v is string s4 ? double.Parse(s4.Trim(), Inv) : Convert.ToDouble(v, Inv);
                    case "datetime":
                        if (v is DateTime) return v;
                        if (v is string s5) return s5.Trim().Length == 0 ? new DateTime(1900, 1, 1) : DateTime.Parse(s5, Inv);
                        return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv));
                    case "varbinary": return v is byte[] ? v : Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
                    default:
                        // Text types are never cut to their declared length here, while SQL Server
                        // truncates a value assigned to a shorter varchar or nvarchar variable.
                        string str = v is DateTime dt ? dt.ToString(DateFormat, Inv) : v is bool b ? (b ? "1" : "0") : v is double f ? f.ToString("R", Inv)
                            : v is byte[] bytes ? "0x" + Convert.ToHexString(bytes) : Convert.ToString(v, Inv);
                        return str;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new SqlError(245, "将值 '" + v + "' 转换为数据类型 " + t.Name + " 时失败。");
            }
        }
    }

    /// <summary>Pinyin initials for dbo.P_getpy: the GB2312 level-1 characters are ordered by pinyin, so their code ranges give the initial.</summary>
    public static class Pinyin
    {
        static readonly int[] Bounds = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        public static string Initials(string s)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch < 0x80) { sb.Append(char.ToUpperInvariant(ch)); continue; }
                var b = Tds.Gbk.GetBytes(ch.ToString()); int code = b.Length == 2 ? b[0] << 8 | b[1] : 0;
                int i = Array.FindLastIndex(Bounds, x => x <= code);
                sb.Append(i >= 0 && i < Letters.Length ? Letters[i] : ch);
            }
            return sb.ToString();
        }
    }
}
