/*
 * Reads the single row of P_SystemTab and pulls typed values out of it by column name. Each getter
 * falls back to the caller's default when the row, the column or a usable value is missing. GetInt
 * and GetBool both go through GetString, so null, DBNull and empty text all count as missing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;

namespace Talsanix.Business.SystemManager
{
    /// <summary>
    /// 系统参数读取：P_SystemTab 只有一行，列按需通过 HasExistsColumn 增加，
    /// 所以这里按列名取值，缺列时返回默认值
    /// </summary>
    internal static class SystemParamReader
    {
        #region 读取

        /// <summary>
        /// 读取系统参数行（没有行时返回 null）
        /// </summary>
        public static DataRow ReadSystemRow()
        {
            DataTable dt = SqlHelper.ExecuteDataTable("select * from P_SystemTab");
            // A null table and a table with zero rows both give null, which every getter below
            // accepts and answers with its default.
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public static string GetString(DataRow row, string column, string defaultValue)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return defaultValue;
            string value = Convert.ToString(row[column]);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static int GetInt(DataRow row, string column, int defaultValue)
        {
            int value;
            string text = GetString(row, column, null);
            if (text == null) return defaultValue;
            bool b;
            // A boolean column that comes back as text is handled before numeric parsing, so
            // "True" becomes 1 and "False" becomes 0.
            if (bool.TryParse(text, out b)) return b ? 1 : 0;
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        public static bool GetBool(DataRow row, string column, bool defaultValue)
        {
            string text = GetString(row, column, null);
            if (text == null) return defaultValue;
            bool b;
            if (bool.TryParse(text, out b)) return b;
            // Text that is neither a boolean literal nor "1" after trimming, such as "0" or "yes",
            // gives false rather than the default.
            return "1".Equals(text.Trim());
        }

        #endregion
    }
}
