/*
 * Fills placeholders in configured SQL and addresses, and evaluates condition texts. A placeholder
 * is any brace-enclosed text with no inner braces. The replace methods take their values from a
 * DataRow column, a node's GetValue method, the current ERPInfo login data or one fixed value, and
 * they leave unknown placeholders as written. ReplaceWhereCond and ReplaceParam shape a statement
 * so that " and ..." can be appended. EvalCond runs a filled condition through DataTable.Compute;
 * when the condition cannot be evaluated, it logs the error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Talsanix.Model;

namespace Talsanix.Util
{
    /// <summary>
    /// 替换配置语句和地址中的参数：{字段} 取行或节点的值，{UserId} 等取当前登录信息，
    /// {#控件} 由查询控件替换
    /// </summary>
    public static class ReplaceHelper
    {
        /// <summary>
        /// Matches only innermost brace groups: in "{a{b}}" the match is "{b}", and "{}" is not
        /// matched because at least one character is required.
        /// </summary>
        private static readonly Regex ParamRegex = new Regex(@"\{[^{}]+\}", RegexOptions.Compiled);
        private static readonly Regex WhereRegex = new Regex(@"\bwhere\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #region 参数

        /// <summary>
        /// 语句中的全部参数（带花括号，不重复）
        /// </summary>
        public static List<string> GetParamFields(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new List<string>();
            }
            // Duplicates are removed by exact text, so "{No}" and "{no}" are both kept.
            return ParamRegex.Matches(text).Cast<Match>().Select(m => m.Value).Distinct().ToList();
        }

        /// <summary>
        /// 把全部参数替换为 value
        /// </summary>
        public static string ReplaceParamToValue(string text, string value)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            // The value is used as a regex replacement pattern, in which $ starts a group
            // reference, so each $ is doubled to keep it literal; otherwise "$0" would insert the
            // matched placeholder.
            return ParamRegex.Replace(text, (value ?? string.Empty).Replace("$", "$$"));
        }

        /// <summary>
        /// 把参数 param（如 "{BillNo}"，不分大小写）替换为 value
        /// </summary>
        public static string ReplaceParamToValue(string text, string param, string value)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(param))
            {
                return text ?? string.Empty;
            }
            // Escaping makes the braces in param match literally, and IgnoreCase lets "{billno}"
            // in the text match "{BillNo}".
            return Regex.Replace(text, Regex.Escape(param), (value ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 用行中同名列的值替换 {列名}（不分大小写），没有的列保留原样
        /// </summary>
        public static string ReplaceRowParam(DataRow row, string text)
        {
            // Reading row[name] on a deleted row throws, so a deleted row returns the text
            // unchanged.
            if (row == null || row.RowState == DataRowState.Deleted || string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            return ParamRegex.Replace(text, m =>
            {
                // The braces are cut off and spaces trimmed, so "{ BillNo }" looks up column
                // BillNo; Columns.Contains ignores case.
                string name = m.Value.Substring(1, m.Value.Length - 2).Trim();
                return row.Table.Columns.Contains(name) ? ToText(row[name]) : m.Value;
            });
        }

        /// <summary>
        /// 条件为空时成立，否则用行的值替换参数后计算
        /// </summary>
        public static bool ReplaceRowParamCond(DataRow row, string cond)
        {
            if (string.IsNullOrWhiteSpace(cond))
            {
                return true;
            }
            return EvalCond(ReplaceRowParam(row, cond));
        }

        /// <summary>
        /// 用树节点的值替换 {列名}（节点的 GetValue(列名)）
        /// </summary>
        public static string ReplaceNodeParam(object node, string text)
        {
            if (node == null || string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            // GetValue(object) is found by reflection, so any node type that has it works; a type
            // without it gets the text back unchanged.
            MethodInfo getValue = node.GetType().GetMethod("GetValue", new[] { typeof(object) });
            if (getValue == null)
            {
                return text;
            }
            return ParamRegex.Replace(text, m =>
            {
                string name = m.Value.Substring(1, m.Value.Length - 2).Trim();
                try
                {
                    // If GetValue throws, Invoke wraps the exception in a
                    // TargetInvocationException, which this catch also takes; the placeholder is
                    // then kept as written instead of failing the whole replacement.
                    return ToText(getValue.Invoke(node, new object[] { name }));
                }
                catch (Exception)
                {
                    return m.Value;
                }
            });
        }

        /// <summary>
        /// 用当前登录信息替换 {UserId} {UserName} {GroupId} {SubSysId} {SubSysName} {AccountBook}
        /// {WorkCJ} {WorkJT} {WorkBZ} {WorkNo} {WorkModid} {ClassName} {MacAddress}（不分大小写）
        /// </summary>
        public static string ReplaceUserInfo(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            ERPInfo info = ERPInfo.Instance;
            // The values are delegates, so ERPInfo is read only for placeholders that occur; the
            // comparer makes {userid} and {UserId} the same key.
            Dictionary<string, Func<string>> values = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase)
            {
                { "UserId", () => info.UserId },
                { "UserName", () => info.UserName },
                { "GroupId", () => info.GroupId },
                { "SubSysId", () => info.SubSysId },
                { "SubSysName", () => info.SubSysName },
                { "AccountBook", () => info.AccountBook },
                { "WorkCJ", () => info.WorkCJ },
                { "WorkJT", () => info.WorkJT },
                { "WorkBZ", () => info.WorkBZ },
                { "WorkNo", () => info.WorkNo },
                { "WorkModid", () => info.WorkModid },
                { "ClassName", () => info.ClassName },
                { "MacAddress", () => info.MacAddress }
            };
            return ParamRegex.Replace(text, m =>
            {
                Func<string> value;
                // A null ERPInfo value becomes empty text; names not in the table, such as
                // {BillNo}, are kept as written.
                return values.TryGetValue(m.Value.Substring(1, m.Value.Length - 2).Trim(), out value) ? value() ?? string.Empty : m.Value;
            });
        }

        /// <summary>
        /// 查询关键字替换语句中的全部参数（单引号转义）
        /// </summary>
        public static string ReplaceSearchControlCond(string sql, string keyWord)
        {
            // Every placeholder gets the same trimmed keyword, with single quotes doubled so that
            // it stays inside a SQL string literal: O'Neil becomes O''Neil.
            return ReplaceParamToValue(sql, (keyWord ?? string.Empty).Trim().Replace("'", "''"));
        }

        #endregion

        #region 语句

        /// <summary>
        /// 整理语句，使后面可以接 " and 条件"：去掉结尾的分号，没有 where 时补上 " where 1=1"
        /// </summary>
        public static string ReplaceWhereCond(this string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return sql ?? string.Empty;
            }
            // Trailing blanks and semicolons are cut first, so "select * from t;" becomes "select
            // * from t where 1=1".
            string result = sql.TrimEnd(' ', '\t', '\r', '\n', ';');
            return HasOuterWhere(result) ? result : result + " where 1=1";
        }

        /// <summary>
        /// 括号和引号之外是否有 where
        /// </summary>
        private static bool HasOuterWhere(string sql)
        {
            // Blanks out quoted text and everything inside parentheses, including the parentheses,
            // so that a where in a subquery or string literal is not counted. For "select * from
            // (select a from b where c=1) x" the inner where is hidden and the result is false.
            int depth = 0;
            bool quoted = false;
            char[] outer = sql.ToCharArray();
            for (int i = 0; i < outer.Length; i++)
            {
                char c = outer[i];
                // A doubled quote '' toggles twice and so stays inside the string; an unmatched
                // quote hides the rest of the text.
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                if (quoted || depth > 0 || c == '(' || c == ')') outer[i] = ' ';
            }
            // The \b boundaries keep words such as "somewhere" or "where_flag" from counting.
            return WhereRegex.IsMatch(new string(outer));
        }

        /// <summary>
        /// 替换当前登录信息后整理语句（同 ReplaceWhereCond）
        /// </summary>
        public static string ReplaceParam(this string sql)
        {
            // Only login placeholders are filled here; any other placeholder is still in the
            // returned statement.
            return ReplaceWhereCond(ReplaceUserInfo(sql));
        }

        /// <summary>
        /// 是否查询语句
        /// </summary>
        public static bool IsSelect(this string sql)
        {
            // Leading blanks and opening parentheses are skipped, so "(select ...)" and statements
            // beginning with a "with" clause count as queries; a null text gives false.
            string text = (sql ?? string.Empty).TrimStart(' ', '\t', '\r', '\n', '(');
            return text.StartsWith("select", StringComparison.OrdinalIgnoreCase) || text.StartsWith("with", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 计算条件表达式（如 "'1'='1' and 2>1"），空条件成立，无法计算时不成立
        /// </summary>
        public static bool EvalCond(string cond)
        {
            if (string.IsNullOrWhiteSpace(cond))
            {
                return true;
            }
            try
            {
                // Compute parses the text as a DataColumn expression, so quoted strings,
                // comparisons and and/or work; a numeric result goes through Convert.ToBoolean,
                // which treats nonzero as true, and a DBNull result counts as false.
                object result = new DataTable().Compute(cond, string.Empty);
                return result != null && result != DBNull.Value && Convert.ToBoolean(result);
            }
            catch (Exception ex)
            {
                // The condition text is put in the module name, so the log line shows which
                // condition failed.
                LogHelper.Instance.WriteError(ex, "条件计算：" + cond, LogType.Error);
                return false;
            }
        }

        #endregion

        private static string ToText(object value)
        {
            // Uses the same date format as JsonUtil, so dates filled into text match the row JSON;
            // null and DBNull give empty text.
            return value == null || value == DBNull.Value ? string.Empty : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
        }
    }
}
