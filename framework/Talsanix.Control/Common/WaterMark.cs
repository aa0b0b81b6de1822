/*
 * Derives stamp texts for a record from one DataRow: Text for a finished workflow, Print for
 * printed and Collect for collected. Each field is looked up with the column prefix first and then
 * without it. A missing column reads as an empty string, so a row lacking every field yields three
 * empty texts.
 */
using System;
using System.Data;

namespace Talsanix.Control
{
    /// <summary>
    /// 单据水印：由记录的流程/打印/汇总状态得到盖章文字
    /// </summary>
    public class WaterMark
    {
        #region 属性
        /// <summary>审核状态("已终审")</summary>
        public string Text { get; private set; }
        /// <summary>打印状态("已打印")</summary>
        public string Print { get; private set; }
        /// <summary>汇总状态("已汇总")</summary>
        public string Collect { get; private set; }
        #endregion

        #region 构造
        /// <summary>
        /// prefix 为表的列前缀，读 {prefix}stepcode(流程结束为 -1)、{prefix}printcount、{prefix}collect
        /// </summary>
        public WaterMark(object prefix, DataRow row)
        {
            // All three start empty, so a null row leaves empty strings rather than nulls.
            Text = Print = Collect = "";
            if (row == null) return;
            string pre = prefix + "";
            if (Value(row, pre, "stepcode").Trim() == "-1") Text = "已终审";
            int printCount;
            string print = Value(row, pre, "printcount");
            // A printcount that parses as an integer decides alone; for example, "0" gives no
            // stamp even when printflag is 1. Only a missing or non-numeric printcount falls back
            // to printflag.
            if (int.TryParse(print, out printCount) ? printCount > 0 : IsTrue(Value(row, pre, "printflag"))) Print = "已打印";
            if (IsTrue(Value(row, pre, "collect")) || IsTrue(Value(row, pre, "collectflag"))) Collect = "已汇总";
        }
        #endregion

        #region 方法
        private static string Value(DataRow row, string prefix, string field)
        {
            DataColumnCollection columns = row.Table.Columns;
            // The prefixed column is preferred: with prefix "t_", "t_stepcode" is read if present,
            // otherwise "stepcode".
            if (columns.Contains(prefix + field)) return Convert.ToString(row[prefix + field]);
            if (columns.Contains(field)) return Convert.ToString(row[field]);
            return "";
        }

        private static bool IsTrue(string value)
        {
            value = (value ?? "").Trim();
            // Only "1" or "true" in any case counts as true; values such as "2" or "yes" are
            // false.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
