/*
 * Reads configuration values from a DataRow by column name. Because DataColumnCollection.IndexOf
 * ignores case, "MenuCond" and "menucond" find the same column. A null row or a missing column
 * gives "" or the caller's default instead of an exception, and the typed readers all build on
 * Str.
 */
using System;
using System.Data;

namespace Talsanix.Control
{
    /// <summary>
    /// 配置行读取：按列名(不区分大小写)读取配置表的值，列不存在时返回默认值
    /// </summary>
    internal static class ConfigRow
    {
        #region 读取
        /// <summary>
        /// 列的值(字符串)
        /// </summary>
        public static string Str(DataRow row, string name)
        {
            if (row == null) return "";
            int index = row.Table.Columns.IndexOf(name);
            // Convert.ToString turns DBNull into "", so null cells read the same as a missing
            // column.
            return index >= 0 ? Convert.ToString(row[index]) : "";
        }

        /// <summary>
        /// 是否存在该列
        /// </summary>
        public static bool Has(DataRow row, string name)
        {
            return row != null && row.Table.Columns.IndexOf(name) >= 0;
        }

        /// <summary>
        /// 布尔值：1/true/是 为真；列不存在时为默认值
        /// </summary>
        public static bool Bool(DataRow row, bool def, string name)
        {
            if (!Has(row, name)) return def;
            string value = Str(row, name).Trim();
            // A blank value counts as unset and returns the default.
            if (value.Length == 0) return def;
            // For example, "1", "TRUE", "是" and "y" are true, while "0", "yes" and "N" are false.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "是" || value == "Y" || value == "y";
        }

        /// <summary>
        /// 整数值
        /// </summary>
        public static int Int(DataRow row, int def, string name)
        {
            string value = Str(row, name).Trim();
            int result;
            if (int.TryParse(value, out result)) return result;
            decimal dec;
            // The decimal fallback truncates toward zero, so "3.9" gives 3 and "-1.5" gives -1. A
            // value outside the int range makes the cast throw OverflowException.
            if (decimal.TryParse(value, out dec)) return (int)dec;
            return def;
        }
        #endregion
    }
}
