/*
 * Thin wrappers over SqlHelper for parameterized text queries, plus parsing and identifier checks
 * used by the other Impl classes. Row, Scalar, ScalarString and ScalarInt turn no row and DBNull
 * into null, an empty string or 0, so callers test a single value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// Impl 内部公用：参数化查询的简写
    /// </summary>
    internal static class ImplHelper
    {
        #region 参数

        /// <summary>
        /// 建参数，null 转为 DBNull
        /// </summary>
        public static SqlParameter P(string name, object value)
        {
            // A null value becomes DBNull so that the parameter is sent as SQL NULL.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        #endregion

        #region 查询

        public static DataTable Table(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataTable(sql, parameters);
        }

        /// <summary>
        /// 第一行，没有行时返回 null
        /// </summary>
        public static DataRow Row(string sql, params SqlParameter[] parameters)
        {
            DataTable dt = Table(sql, parameters);
            // A null table or one with no rows gives null; any extra rows are ignored.
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 第一行第一列，没有行或 DBNull 时返回 null
        /// </summary>
        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            object value = SqlHelper.ExecuteScalar(CommandType.Text, sql, parameters);
            // Mapping DBNull to null lets callers test one value for an aggregate over no rows, as
            // the next-step lookup in FlowEngine.Move does.
            return value == DBNull.Value ? null : value;
        }

        public static string ScalarString(string sql, params SqlParameter[] parameters)
        {
            object value = Scalar(sql, parameters);
            return value == null ? "" : Convert.ToString(value);
        }

        public static int ScalarInt(string sql, params SqlParameter[] parameters)
        {
            object value = Scalar(sql, parameters);
            int n;
            // Only whole integers parse: "12" gives 12, while "3.5", null or text gives 0.
            return value != null && int.TryParse(Convert.ToString(value), out n) ? n : 0;
        }

        public static int Exec(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 插入一行并返回新的自增 id（同一连接上顺序执行，取表中最大 id）
        /// </summary>
        public static int Insert(string insertSql, string table, string idColumn, params SqlParameter[] parameters)
        {
            Exec(insertSql, parameters);
            // The new id is read as max(idColumn) of the table after the insert. idColumn and
            // table are placed into the text as given.
            return ScalarInt(string.Format("select max({0}) from {1}", idColumn, table));
        }

        #endregion

        #region 工具

        /// <summary>
        /// 把 "1,2,3," 这样的逗号串拆成列表(去空项)
        /// </summary>
        public static List<string> SplitKeys(string keys)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(keys)) return list;
            // For example, "1,,2 , " gives "1" and "2".
            foreach (string key in keys.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(key)) list.Add(key.Trim());
            }
            return list;
        }

        /// <summary>
        /// 字符串转 int，失败时返回默认值
        /// </summary>
        public static int ToInt(object value, int defaultValue)
        {
            int n;
            // DBNull converts to an empty string, so it also returns the default. For example, "7"
            // gives 7 and "x" gives defaultValue.
            return value != null && int.TryParse(Convert.ToString(value), out n) ? n : defaultValue;
        }

        /// <summary>
        /// 校验标识符(表名、列名)，防止拼接进 SQL 的名称带入语句
        /// </summary>
        public static string SafeName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("名称不能为空");
            // Surrounding spaces and brackets are removed and a leading dbo. prefix is dropped, so
            // " [P_Tab] " and "dbo.P_Tab" both give P_Tab.
            string trimmed = name.Trim().Trim('[', ']');
            if (trimmed.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) trimmed = trimmed.Substring(4);
            foreach (char c in trimmed)
            {
                // Any character other than a letter, digit or underscore throws, including a dot
                // or an inner bracket. Unicode letters pass because char.IsLetterOrDigit accepts
                // them.
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                    throw new ArgumentException("名称不合法:" + name);
            }
            return trimmed;
        }

        #endregion
    }
}
