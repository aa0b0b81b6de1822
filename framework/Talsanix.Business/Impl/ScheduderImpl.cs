/*
 * Reads and writes schedule appointment rows in a table whose name arrives as an object and goes
 * through ImplHelper.SafeName on every call. Inserts build a parameterised column list from a
 * DataRow and take the key name from the first schema column. Updates and deletes match a named
 * key column against the id as a string. Each write logs its own exception and returns null or 0
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 生产排程(甘特图)的日程：表为模块配置的 MenuTable，第一列为主键
    /// </summary>
    public static class ScheduderImpl
    {
        #region 查询

        public static DataTable GetAppointments(object tableName)
        {
            // Returns every row and column with no filter and no ordering.
            return SqlHelper.ExecuteDataTable("select * from " + ImplHelper.SafeName(Convert.ToString(tableName)));
        }

        #endregion

        #region 增删改

        /// <summary>
        /// 新增日程：columns 为 "列1,列2," (不含主键)，值取自行；返回新主键，失败返回 null
        /// </summary>
        public static object InsertAppointment(object tableName, string columns, DataRow row)
        {
            try
            {
                string table = ImplHelper.SafeName(Convert.ToString(tableName));
                List<string> names = new List<string>();
                List<string> values = new List<string>();
                List<SqlParameter> parameters = new List<SqlParameter>();
                // Each column gets a positional parameter, so columns start and end become insert
                // into T(start,end) values(@p0,@p1). A column the row lacks, or a null row, gets a
                // null value.
                foreach (string column in ImplHelper.SplitKeys(columns))
                {
                    string name = ImplHelper.SafeName(column);
                    string parameter = "@p" + parameters.Count;
                    names.Add(name);
                    values.Add(parameter);
                    parameters.Add(ImplHelper.P(parameter, row != null && row.Table.Columns.Contains(name) ? row[name] : null));
                }
                // With no columns, nothing is sent to the database.
                if (names.Count == 0) return null;
                // The primary key is taken to be the first column of the table schema.
                // ImplHelper.Insert receives it with the table name so it can return the new id.
                string key = BaseImpl.GetTableColumns(table).Columns[0].ColumnName;
                int id = ImplHelper.Insert(string.Format("insert into {0}({1}) values({2})", table, string.Join(",", names.ToArray()), string.Join(",", values.ToArray())),
                    table, key, parameters.ToArray());
                return id > 0 ? (object)id : null;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "新增日程出错", LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// 修改日程：setContent 为调用方拼好的 "列='值'," 列表
        /// </summary>
        public static int UpdateAppointment(object tableName, string setContent, string keyColumn, object id)
        {
            try
            {
                // Surrounding spaces and trailing commas are removed, so "a='1',b='2'," becomes
                // "a='1',b='2'". An empty list returns 0 without running a query.
                string content = (setContent ?? "").Trim().TrimEnd(',');
                if (content.Length == 0) return 0;
                return ImplHelper.Exec(string.Format("update {0} set {1} where {2}=@id", ImplHelper.SafeName(Convert.ToString(tableName)), content, ImplHelper.SafeName(keyColumn)),
                    ImplHelper.P("@id", Convert.ToString(id)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "修改日程出错", LogType.Error);
                return 0;
            }
        }

        /// <summary>
        /// 删除日程
        /// </summary>
        public static int DeleteAppointment(object tableName, object id, string keyColumn)
        {
            try
            {
                return ImplHelper.Exec(string.Format("delete from {0} where {1}=@id", ImplHelper.SafeName(Convert.ToString(tableName)), ImplHelper.SafeName(keyColumn)),
                    ImplHelper.P("@id", Convert.ToString(id)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "删除日程出错", LogType.Error);
                return 0;
            }
        }

        #endregion
    }
}
