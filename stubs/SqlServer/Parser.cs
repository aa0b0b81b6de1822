// Stand-in for SQL Server: T-SQL tokenizer and statement parser (batches, procedure bodies and their control flow).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStub
{
    public enum Tk { Word, Quoted, Var, Str, NStr, Num, Op }

    public class Token
    {
        public Tk Kind; public string Text; public int Pos;
        public string U => Text.ToUpperInvariant();
        public bool Is(string word) => (Kind == Tk.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == Tk.Op && Text == op;
        public bool IsName => Kind == Tk.Word || Kind == Tk.Quoted;
        public override string ToString() => Text;
    }

    public static class Lexer
    {
        public static List<Token> Tokenize(string s)
        {
            var list = new List<Token>(); int i = 0;
            while (i < s.Length)
            {
                char c = s[i]; int st = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    bool n = c != '\''; if (n) i++;
                    var sb = new StringBuilder(); i++;
                    // A string without its closing quote takes the rest of the text here; SQL
                    // Server instead rejects it as an unclosed quotation mark.
                    while (i < s.Length) { if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                    list.Add(new Token { Kind = n ? Tk.NStr : Tk.Str, Text = sb.ToString(), Pos = st }); continue;
                }
                if (c == '[' || c == '"')
                {
                    // The first closing character ends the name, so a doubled ]] or "" is not read
                    // as an escaped character, as SQL Server reads it.
                    char end = c == '[' ? ']' : '"'; int e = s.IndexOf(end, i + 1); if (e < 0) e = s.Length;
                    list.Add(new Token { Kind = Tk.Quoted, Text = s.Substring(i + 1, e - i - 1), Pos = st }); i = e + 1; continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < s.Length && char.IsDigit(s[i])) i++; }
                    list.Add(new Token { Kind = Tk.Num, Text = s.Substring(st, i - st), Pos = st }); continue;
                }
                if (c == '@' || c == '#' || c == '_' || char.IsLetter(c))
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    list.Add(new Token { Kind = c == '@' ? Tk.Var : Tk.Word, Text = s.Substring(st, i - st), Pos = st }); continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "+=" || two == "-=" || two == "||") { list.Add(new Token { Kind = Tk.Op, Text = two, Pos = st }); i += 2; continue; }
                list.Add(new Token { Kind = Tk.Op, Text = c.ToString(), Pos = st }); i++;
            }
            return list;
        }

        /// <summary>Index of the parenthesis closing the one at i.</summary>
        public static int Close(List<Token> t, int i)
        {
            for (int d = 0; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")") && --d == 0) return i; }
            return t.Count - 1;
        }

        /// <summary>Splits t[from..to) at the commas of depth 0.</summary>
        public static List<List<Token>> SplitCommas(List<Token> t, int from, int to)
        {
            var res = new List<List<Token>>(); var cur = new List<Token>(); int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                if (d == 0 && t[i].IsOp(",")) { res.Add(cur); cur = new List<Token>(); } else cur.Add(t[i]);
            }
            if (cur.Count > 0 || res.Count > 0) res.Add(cur);
            return res;
        }

        /// <summary>Reads a T-SQL type at t[i] (name and its (n[,m]) arguments) and moves i past it.</summary>
        public static SqlType ReadType(List<Token> t, ref int i, out string encoded)
        {
            string name = t[i++].Text, a1 = null, a2 = null;
            if (i < t.Count && t[i].IsOp("("))
            {
                a1 = t[i + 1].Text;
                if (t[i + 2].IsOp(",")) { a2 = t[i + 3].Text; i += 5; } else i += 3;
            }
            encoded = SqlType.Encode(name, a1, a2);
            return SqlType.Parse(name, a1, a2);
        }
    }

    #region Statements
    public abstract class Stmt { }
    public class SqlStmt : Stmt { public List<Token> T; }
    public class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public class IfStmt : Stmt { public List<Token> Cond; public Stmt Then, Else; public bool Loop; }
    public class DeclareStmt : Stmt { public List<(string Name, SqlType Type, List<Token> Init)> Vars = new List<(string, SqlType, List<Token>)>(); }
    public class SetStmt : Stmt { public string Name; public string Op; public List<Token> Expr; }
    public class SelectAssignStmt : Stmt { public List<(string Name, List<Token> Expr)> Items = new List<(string, List<Token>)>(); public List<Token> Head, Tail; }
    public class ReturnStmt : Stmt { public List<Token> Expr; }
    public class ExecStmt : Stmt { public string RetVar, Proc; public List<(string Param, List<Token> Expr, bool Output)> Args = new List<(string, List<Token>, bool)>(); }
    public class CreateProcStmt : Stmt { public string Name, Text; public bool Function; }
    public class NoCountStmt : Stmt { public bool On; }
    /// <summary>SET FMTONLY / SET NO_BROWSETABLE: what SqlCommandBuilder asks before reading a query's key and base-table information.</summary>
    public class OptionStmt : Stmt { public string Name; public bool On; }
    public class NopStmt : Stmt { }
    #endregion

    /// <summary>Parses a batch into statements. A plain statement runs until the next statement keyword at depth 0.</summary>
    public class Parser
    {
        static readonly HashSet<string> Starts = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "RETURN", "PRINT", "WHILE", "TRUNCATE", "USE", "COMMIT", "ROLLBACK" };
        readonly List<Token> t; readonly string src; int i;
        public Parser(string text) { src = text; t = Lexer.Tokenize(text); }

        public List<Stmt> ParseBatch()
        {
            var list = new List<Stmt>();
            while (i < t.Count) { var s = Statement(); if (s != null) list.Add(s); }
            return list;
        }

        bool At(string w) => i < t.Count && t[i].Is(w);

        Stmt Statement()
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return null;
            var tok = t[i];
            if (tok.Kind != Tk.Word) return new SqlStmt { T = Extent() };
            switch (tok.U)
            {
                case "BEGIN":
                    i++;
                    // BEGIN TRAN is dropped, and COMMIT and ROLLBACK below do nothing, so no
                    // transaction is ever opened or undone, unlike in SQL Server.
                    if (At("TRAN") || At("TRANSACTION")) { i++; return new NopStmt(); }
                    var b = new BlockStmt();
                    while (i < t.Count && !At("END")) { var s = Statement(); if (s != null) b.Body.Add(s); }
                    i++;
                    return b;
                case "IF":
                case "WHILE":
                    {
                        i++; int st = i;
                        for (int d = 0; i < t.Count; i++)
                        {
                            if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                            else if (d == 0 && t[i].Kind == Tk.Word && Starts.Contains(t[i].U) && i > st) break;
                        }
                        var ifs = new IfStmt { Cond = t.GetRange(st, i - st), Loop = tok.U == "WHILE" };
                        ifs.Then = Statement();
                        while (i < t.Count && t[i].IsOp(";")) i++;
                        if (!ifs.Loop && At("ELSE")) { i++; ifs.Else = Statement(); }
                        return ifs;
                    }
                case "DECLARE":
                    {
                        var ds = new DeclareStmt(); var ext = Extent();
                        foreach (var part in Lexer.SplitCommas(ext, 1, ext.Count))
                        {
                            int k = 1; if (part[k].Is("AS")) k++;
                            var type = Lexer.ReadType(part, ref k, out _);
                            ds.Vars.Add((part[0].Text.ToLowerInvariant(), type, k < part.Count && part[k].IsOp("=") ? part.Skip(k + 1).ToList() : null));
                        }
                        return ds;
                    }
                case "SET":
                    {
                        var ext = Extent();
                        if (ext.Count > 1 && ext[1].Kind == Tk.Var)
                            return new SetStmt { Name = ext[1].Text.ToLowerInvariant(), Op = ext[2].Text, Expr = ext.Skip(3).ToList() };
                        if (ext.Count > 2 && (ext[1].Is("FMTONLY") || ext[1].Is("NO_BROWSETABLE"))) return new OptionStmt { Name = ext[1].U, On = ext[2].Is("ON") };
                        // SET of any option other than FMTONLY, NO_BROWSETABLE and NOCOUNT becomes
                        // a no-op here, where SQL Server would apply it to the session.
                        return ext.Count > 2 && ext[1].Is("NOCOUNT") ? new NoCountStmt { On = ext[2].Is("ON") } : (Stmt)new NopStmt();
                    }
                case "SELECT":
                    {
                        var ext = Extent();
                        int k = 1;
                        if (k < ext.Count && ext[k].Is("TOP")) k += ext[k + 1].IsOp("(") ? 4 : 2;
                        if (k + 1 < ext.Count && ext[k].Kind == Tk.Var && ext[k + 1].IsOp("="))
                        {
                            var sa = new SelectAssignStmt { Head = ext.Take(k).ToList() }; int d = 0, e = k;
                            for (; e < ext.Count; e++)
                            {
                                if (ext[e].IsOp("(")) d++; else if (ext[e].IsOp(")")) d--;
                                else if (d == 0 && (ext[e].Is("FROM") || ext[e].Is("WHERE") || ext[e].Is("ORDER") || ext[e].Is("GROUP"))) break;
                            }
                            foreach (var item in Lexer.SplitCommas(ext, k, e)) sa.Items.Add((item[0].Text.ToLowerInvariant(), item.Skip(2).ToList()));
                            sa.Tail = ext.Skip(e).ToList();
                            return sa;
                        }
                        return new SqlStmt { T = ext };
                    }
                case "RETURN":
                    {
                        i++;
                        if (i >= t.Count || t[i].IsOp(";") || (t[i].Kind == Tk.Word && Starts.Contains(t[i].U))) return new ReturnStmt();
                        i--; var ext = Extent();
                        return new ReturnStmt { Expr = ext.Skip(1).ToList() };
                    }
                case "EXEC":
                case "EXECUTE":
                    {
                        var ext = Extent(); var es = new ExecStmt(); int k = 1;
                        if (ext[k].Kind == Tk.Var && ext[k + 1].IsOp("=")) { es.RetVar = ext[k].Text.ToLowerInvariant(); k += 2; }
                        var name = new StringBuilder();
                        while (k < ext.Count && (ext[k].IsName || ext[k].IsOp("."))) name.Append(ext[k++].Text);
                        es.Proc = name.ToString();
                        foreach (var a in Lexer.SplitCommas(ext, k, ext.Count))
                        {
                            if (a.Count == 0) continue;
                            string p = null; var ex = a;
                            if (a.Count > 2 && a[0].Kind == Tk.Var && a[1].IsOp("=")) { p = a[0].Text.ToLowerInvariant(); ex = a.Skip(2).ToList(); }
                            bool o = ex.Count > 1 && (ex[ex.Count - 1].Is("OUTPUT") || ex[ex.Count - 1].Is("OUT"));
                            es.Args.Add((p, o ? ex.Take(ex.Count - 1).ToList() : ex, o));
                        }
                        return es;
                    }
                case "CREATE":
                case "ALTER":
                    {
                        var kind = i + 1 < t.Count ? t[i + 1].U : "";
                        if (kind == "PROC" || kind == "PROCEDURE" || kind == "FUNCTION")
                        {
                            int k = i + 2; var name = new StringBuilder();
                            while (k < t.Count && (t[k].IsName || t[k].IsOp("."))) name.Append(t[k++].Text);
                            // The rest of the batch becomes the body, and nothing checks that
                            // CREATE PROCEDURE or FUNCTION opens the batch, which SQL Server
                            // requires.
                            var cp = new CreateProcStmt { Name = name.ToString(), Text = src.Substring(t[i].Pos), Function = kind == "FUNCTION" };
                            i = t.Count;
                            return cp;
                        }
                        return new SqlStmt { T = Extent() };
                    }
                // PRINT sends no message and USE switches no database in this stub, unlike SQL
                // Server.
                case "PRINT": case "USE": case "COMMIT": case "ROLLBACK": Extent(); return new NopStmt();
                case "END": case "ELSE": throw new SqlError(156, "关键字 '" + tok.Text + "' 附近有语法错误。");
                default: return new SqlStmt { T = Extent() };
            }
        }

        /// <summary>The tokens of one plain statement starting at i; moves i past them.</summary>
        List<Token> Extent()
        {
            int st = i; string first = t[i].U; int d = 0, cases = 0;
            bool sawSet = false, sawSelect = first == "SELECT", sawValues = false;
            bool view = (first == "CREATE" || first == "ALTER") && i + 1 < t.Count && t[i + 1].Is("VIEW");
            for (i++; i < t.Count; i++)
            {
                var k = t[i];
                if (k.IsOp("(")) { d++; continue; }
                if (k.IsOp(")")) { d--; continue; }
                if (k.Kind != Tk.Word) { if (d == 0 && k.IsOp(";")) break; continue; }
                string u = k.U;
                if (u == "CASE") { cases++; continue; }
                if (u == "END" && cases > 0) { cases--; continue; }
                if (u == "VALUES") sawValues = true;
                if (d > 0 || !Starts.Contains(u) || (u == "ELSE" && cases > 0)) continue;
                string prev = t[i - 1].U;
                if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || ((first == "INSERT" || view) && !sawSelect && !sawValues))) { sawSelect = true; continue; }
                if (u == "SET" && first == "UPDATE" && !sawSet) { sawSet = true; continue; }
                if ((u == "DELETE" || u == "UPDATE") && prev == "ON") continue;
                if ((u == "DROP" || u == "ALTER") && first == "ALTER") continue;
                break;
            }
            return t.GetRange(st, i - st);
        }
    }
}
