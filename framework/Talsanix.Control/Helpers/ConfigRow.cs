using System;
using System.Data;

namespace Talsanix.Control
{
    /// <summary>
    /// 配置行读取：按列名(不区分大小写，可给多个候选名)读取配置表的值，列不存在时返回默认值
    /// </summary>
    internal static class ConfigRow
    {
        #region 读取
        /// <summary>
        /// 取第一个存在的列的值(字符串)
        /// </summary>
        public static string Str(DataRow row, params string[] names)
        {
            if (row == null) return "";
            foreach (string name in names)
            {
                int index = row.Table.Columns.IndexOf(name);
                if (index >= 0) return Convert.ToString(row[index]);
            }
            return "";
        }

        /// <summary>
        /// 是否存在其中一列
        /// </summary>
        public static bool Has(DataRow row, params string[] names)
        {
            if (row == null) return false;
            foreach (string name in names)
            {
                if (row.Table.Columns.IndexOf(name) >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// 布尔值：1/true/是 为真；列不存在时为默认值
        /// </summary>
        public static bool Bool(DataRow row, bool def, params string[] names)
        {
            if (!Has(row, names)) return def;
            string value = Str(row, names).Trim();
            if (value.Length == 0) return def;
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "是" || value == "Y" || value == "y";
        }

        /// <summary>
        /// 整数值
        /// </summary>
        public static int Int(DataRow row, int def, params string[] names)
        {
            string value = Str(row, names).Trim();
            int result;
            if (int.TryParse(value, out result)) return result;
            decimal dec;
            if (decimal.TryParse(value, out dec)) return (int)dec;
            return def;
        }
        #endregion
    }
}
