/*
 * Reads one column of a DataRow as text, int or bool without throwing on a null row, a missing
 * column or DBNull. Every typed read goes through Str and then parses the text.
 */
using System;
using System.Data;

namespace Talsanix.Model
{
    /// <summary>
    /// 从配置行读取列值：列不存在或为空时返回默认值
    /// </summary>
    internal static class RowReader
    {
        public static string Str(DataRow row, string column)
        {
            // The checks run in this order so the indexer is used only when the column exists.
            // Each of these cases yields empty text, which the typed readers treat as "use the
            // default".
            if (row == null || row.Table == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(row[column]);
        }

        public static int Int(DataRow row, string column)
        {
            return Int(row, column, 0);
        }

        public static int Int(DataRow row, string column, int defaultValue)
        {
            int value;
            string text = Str(row, column).Trim();
            // Numbers are tried first. A bool cell converts to "True" or "False" text (any casing)
            // and becomes 1 or 0. Anything else, e.g. "1.5" or "", returns defaultValue.
            if (int.TryParse(text, out value))
            {
                return value;
            }
            bool flag;
            if (bool.TryParse(text, out flag))
            {
                return flag ? 1 : 0;
            }
            return defaultValue;
        }

        public static bool Bool(DataRow row, string column)
        {
            return Bool(row, column, false);
        }

        public static bool Bool(DataRow row, string column, bool defaultValue)
        {
            string text = Str(row, column).Trim();
            if (text.Length == 0)
            {
                return defaultValue;
            }
            // Only "1" or "true" in any casing counts as true. Other non-empty text such as "0",
            // "2" or "yes" is false; only blank text gets the default.
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
