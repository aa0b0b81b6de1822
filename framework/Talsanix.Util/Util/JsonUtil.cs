/*
 * Serializes one DataRow into JSON object text whose keys are the column names, by filling a
 * dictionary column by column and passing it to JavaScriptSerializer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Script.Serialization;

namespace Talsanix.Util
{
    public static class JsonUtil
    {
        /// <summary>
        /// 把一行数据转成 JSON 对象文本（列名为键）
        /// </summary>
        public static string ToJsonObject(DataRow row)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // A null row leaves the dictionary empty, so the result is "{}".
            if (row != null)
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    object value = row[column];
                    // DBNull becomes JSON null, and a DateTime becomes yyyy-MM-dd HH:mm:ss text
                    // instead of the serializer's own date form; other values go to the serializer
                    // unchanged.
                    values[column.ColumnName] = value == DBNull.Value ? null : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : value;
                }
            }
            return new JavaScriptSerializer().Serialize(values);
        }
    }
}
