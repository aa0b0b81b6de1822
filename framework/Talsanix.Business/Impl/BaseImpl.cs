/*
 * Static helpers that run configured SQL text as written, call stored procedures, probe table and
 * column structure with empty queries, read module configuration rows, evaluate default-value
 * expressions, look up the current user's permissions and delete approval steps. Most queries go
 * through SqlHelper or ImplHelper with named parameters. Table and column names that must be
 * joined into SQL text pass through ImplHelper.SafeName first. Many methods catch every exception,
 * log it through LogHelper and return a neutral value (null, "", 0 or -1), so callers must check
 * results. GetTableColumns is the shared schema probe that GetColumnPrefix, GetBasePrimaryKey and
 * the other Impl classes build on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 公共数据访问：执行配置SQL、存储过程、表与列检查、主键/前缀/默认值、用户权限、审批步骤删除
    /// </summary>
    public static class BaseImpl
    {
        #region 执行配置SQL(原样执行)

        /// <summary>
        /// 第一行第一列，没有结果时返回 null
        /// </summary>
        public static object GetResult(string sql)
        {
            try
            {
                // A SQL NULL in the first cell arrives as DBNull and is turned into null, the same
                // value the exception path returns, so a null result can mean either a null value
                // or a failed query.
                object value = SqlHelper.ExecuteScalar(sql);
                return value == DBNull.Value ? null : value;
            }
            catch (Exception ex)
            {
                // The failing SQL text goes into the log entry, and the error is not rethrown.
                LogHelper.Instance.WriteError(ex, "执行SQL出错:" + sql, LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// Unlike GetResult, exceptions from SqlHelper are not caught here and reach the caller.
        /// </summary>
        public static DataTable GetDataTableResult(string sql)
        {
            return SqlHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 第一行，没有行时返回 null
        /// </summary>
        public static DataRow GetDataRowResult(string sql)
        {
            DataTable dt = SqlHelper.ExecuteDataTable(sql);
            // A null table and a table with no rows both give null, and only the first row is used
            // even when the query returns more.
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 查询的 SqlDataAdapter：表格绑定时填充并生成保存命令(AdapterObj.Update 保存表格)
        /// </summary>
        public static SqlDataAdapter GetAdapterResult(string sql)
        {
            // The SQL is passed as CommandType.Text with no parameters, so any values must already
            // be in the text.
            return SqlHelper.ExecuteAdapter(CommandType.Text, sql);
        }

        /// <summary>
        /// 执行存储过程(输出参数和返回值写回参数)
        /// </summary>
        public static void ExecProcedure(string procedureName, SqlParameter[] parameters)
        {
            // Surrounding whitespace and one layer of outer square brackets are stripped, so "
            // [MyProc] " becomes "MyProc". A null name becomes "" instead of throwing here.
            string name = (procedureName ?? "").Trim().Trim('[', ']');
            SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, name, parameters);
        }

        #endregion

        #region 表与列

        /// <summary>
        /// 表是否存在
        /// </summary>
        public static bool HasExistsTable(string tableName)
        {
            try
            {
                // The "where 1=0" filter returns no rows, so the query only checks that the
                // statement runs against the name. Any exception, including a bad name or a lost
                // connection, is reported as "table does not exist".
                SqlHelper.ExecuteDataTable("select * from " + ImplHelper.SafeName(tableName) + " where 1=0");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 列不存在时增加该列(type 如 "int"、"int default(0)"、"VARCHAR(50)")
        /// </summary>
        public static void HasExistsColumn(string tableName, string columnName, string type)
        {
            try
            {
                string table = ImplHelper.SafeName(tableName);
                string column = ImplHelper.SafeName(columnName);
                // The empty result carries only the column schema, which is used to test for the
                // column.
                DataTable dt = SqlHelper.ExecuteDataTable("select * from " + table + " where 1=0");
                // DataColumnCollection.Contains ignores case, so "Qty" and "qty" count as the same
                // column and no alter is issued.
                if (dt.Columns.Contains(column)) return;
                // The type text is appended unchanged, so it can carry a default: "int default(0)"
                // gives "alter table T add Col int default(0)".
                SqlHelper.ExecuteNonQuery("alter table " + table + " add " + column + " " + type);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no sign that the column was not
                // added.
                LogHelper.Instance.WriteError(ex, "增加列出错:" + tableName + "." + columnName, LogType.Error);
            }
        }

        /// <summary>
        /// 表结构(无数据行)
        /// </summary>
        public static DataTable GetTableColumns(object tableName)
        {
            // Any object is accepted and converted with Convert.ToString. Unlike HasExistsTable, a
            // missing table throws to the caller.
            return SqlHelper.ExecuteDataTable("select * from " + ImplHelper.SafeName(Convert.ToString(tableName)) + " where 1=0");
        }

        /// <summary>
        /// 单据表的列前缀：取以 billdocument_id 结尾的列之前的部分，没有时为空
        /// </summary>
        public static string GetColumnPrefix(object tableName)
        {
            try
            {
                string table = Convert.ToString(tableName);
                // A null or blank name returns "" without querying.
                if (string.IsNullOrWhiteSpace(table)) return "";
                foreach (DataColumn column in GetTableColumns(table).Columns)
                {
                    // The first matching column in table order wins. "mx_billdocument_id" yields
                    // the prefix "mx_", and a column named exactly "billdocument_id" yields "".
                    // Matching ignores case, but the prefix keeps the column's own case.
                    if (column.ColumnName.EndsWith("billdocument_id", StringComparison.OrdinalIgnoreCase))
                        return column.ColumnName.Substring(0, column.ColumnName.Length - "billdocument_id".Length);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "获取列前缀出错", LogType.Error);
            }
            // This point is reached both when no column matches and after a logged error, so ""
            // means either no prefix or a failed lookup.
            return "";
        }

        #endregion

        #region 模块配置

        /// <summary>
        /// 模块主键字段：模块配置的 ParmaryKey，未配置时取主表第一列
        /// </summary>
        public static string GetBasePrimaryKey(string moduleCode)
        {
            // The module code is sent as a parameter, and null becomes "".
            DataRow row = ImplHelper.Row("select ParmaryKey,MenuTable from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
            // A module with no configuration row gets null.
            if (row == null) return null;
            string key = Convert.ToString(row["ParmaryKey"]);
            // A configured ParmaryKey is used even if it is not the table's first column.
            if (!string.IsNullOrWhiteSpace(key)) return key;
            string table = Convert.ToString(row["MenuTable"]);
            if (string.IsNullOrWhiteSpace(table)) return null;
            DataTable dt = GetTableColumns(table);
            // The fallback is the first column of MenuTable, which BillImpl also treats as a
            // table's id column. If MenuTable does not exist, GetTableColumns throws.
            return dt.Columns.Count > 0 ? dt.Columns[0].ColumnName : null;
        }

        /// <summary>
        /// 模块类型：1 基础资料表，2 单据表，0 未找到
        /// </summary>
        public static int GetBaseType(string moduleCode)
        {
            // Codes other than 1 and 2 are returned unchanged.
            return ImplHelper.ScalarInt("select modType from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 菜单配置行(按菜单id)
        /// </summary>
        public static DataRow GetMenuConfigTab(int menuId)
        {
            // The menu id is sent as an int parameter, and every column of the row is returned.
            return ImplHelper.Row("select * from P_FormMenuConfigTab where MenuId=@id", ImplHelper.P("@id", menuId));
        }

        /// <summary>
        /// 模块的打印模板(printFile，打印参数 printParams，打印方式 printType，数据来源 sourceType)
        /// </summary>
        public static DataTable GetPrintTemp70(string moduleCode)
        {
            // Templates are ordered by id, lowest first, so the first row is the template with the
            // smallest id.
            return ImplHelper.Table("select id,MenuCode,PrintName,printFile,printParams,printType,sourceType from P_PrintTempTab where MenuCode=@code order by id", ImplHelper.P("@code", moduleCode ?? ""));
        }

        #endregion

        #region 默认值

        /// <summary>
        /// 计算默认值表达式：select 语句原样执行，其他按 "select 表达式" 求值；求值失败时返回原文
        /// </summary>
        public static string GetDefaultValue(string expression)
        {
            // Null, empty or whitespace expressions give "" without touching the database.
            if (string.IsNullOrWhiteSpace(expression)) return "";
            string expr = expression.Trim();
            // The test needs "select" followed by a space. "getdate()" becomes "select getdate()",
            // and "select max(id) from T" runs as written.
            string sql = expr.StartsWith("select ", StringComparison.OrdinalIgnoreCase) ? expr : "select " + expr;
            try
            {
                object value = SqlHelper.ExecuteScalar(sql);
                // An empty result or SQL NULL gives "", unlike GetResult, which returns null.
                if (value == null || value == DBNull.Value) return "";
                if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    // Values whose time is exactly midnight are treated as date-only and drop the
                    // time part. All other values keep hours, minutes and seconds.
                    return date.TimeOfDay == TimeSpan.Zero ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm:ss");
                }
                return Convert.ToString(value);
            }
            catch (Exception)
            {
                // The untrimmed original is returned. "abc" fails as "select abc", so the default
                // becomes the literal text "abc".
                return expression;
            }
        }

        /// <summary>
        /// 计算默认值表达式，先用行数据替换 {字段} 参数；fieldName 的值优先取自行
        /// </summary>
        public static string GetDefaultValue(string expression, string fieldName, object rowItem)
        {
            // Anything other than a DataRow is ignored, and the expression is evaluated without
            // substitution.
            DataRow row = rowItem as DataRow;
            // With no expression, the row's own value for fieldName is returned directly with no
            // SQL. If the column is missing, the empty expression reaches GetDefaultValue and
            // yields "".
            if (row != null && !string.IsNullOrEmpty(fieldName) && string.IsNullOrEmpty(expression)
                && row.Table.Columns.Contains(fieldName))
                return Convert.ToString(row[fieldName]);
            string expr = expression ?? "";
            if (row != null)
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Every column is tried as a {name} placeholder, and single quotes in values
                    // are doubled so they fit inside a quoted SQL literal: O'Neil becomes O''Neil.
                    // string.Replace is case-sensitive, so {Name} does not match a column named
                    // name.
                    expr = expr.Replace("{" + column.ColumnName + "}", Convert.ToString(row[column]).Replace("'", "''"));
                }
            }
            // Substitution happens before the other overload adds the select prefix, so
            // placeholders can appear anywhere in the expression.
            return GetDefaultValue(expr);
        }

        #endregion

        #region 用户权限

        /// <summary>
        /// 当前用户对菜单(菜单id)的权限："1" 操作，"2" 只读，"" 无权限
        /// </summary>
        public static string GetUserPurviewsByMenuId(string menuId)
        {
            // The user id and menu id are converted to int with 0 as the fallback, so an unset
            // user or a non-numeric menu id queries id 0.
            return ImplHelper.ScalarString("select Purview from P_UserPurviewTab where EmployeeId=@user and MenuId=@menu",
                ImplHelper.P("@user", ImplHelper.ToInt(ERPInfo.Instance.UserId, 0)), ImplHelper.P("@menu", ImplHelper.ToInt(menuId, 0)));
        }

        /// <summary>
        /// 当前用户对模块(模块代码)的权限：同 GetUserPurviewsByMenuId，多个菜单指向同一模块时取最高权限
        /// </summary>
        public static string GetUserPurviewsByMenuCode(string moduleCode)
        {
            // Menus are matched by PurviewId equal to the module code. min picks the stronger
            // right because "1" (operate) sorts before "2" (read-only). When no row matches, min
            // yields SQL NULL.
            return ImplHelper.ScalarString("select min(p.Purview) from P_UserPurviewTab p where p.EmployeeId=@user"
                + " and p.MenuId in (select m.MenuId from P_FormMenuConfigTab m where m.PurviewId=@code)",
                ImplHelper.P("@user", ImplHelper.ToInt(ERPInfo.Instance.UserId, 0)), ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 人员权限：type 1 只读菜单，2 操作菜单；返回一行 pid(逗号分隔的菜单id)
        /// </summary>
        public static DataSet getAuthorityByEmpid(int type, string employeeId, string menuId, string subSysId, ref string msg)
        {
            // The DataSet always holds one table named temp with a single pid column, even on
            // error, so callers can always read Tables[0].
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("temp");
            dt.Columns.Add("pid", typeof(string));
            ds.Tables.Add(dt);
            try
            {
                // Any type other than 2 reads ReadPurview, including 0 and unexpected values.
                string column = type == 2 ? "EditPurview" : "ReadPurview";
                string pid = ImplHelper.ScalarString("select " + column + " from P_OperPurviewTab where EmployeeId=@id",
                    ImplHelper.P("@id", ImplHelper.ToInt(employeeId, 0)));
                // On success exactly one row is added, holding the stored value. On error the
                // table stays empty.
                dt.Rows.Add(pid);
            }
            catch (Exception ex)
            {
                // msg is written only on error; otherwise it keeps whatever the caller passed in.
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "获取人员权限出错", LogType.Error);
            }
            return ds;
        }

        #endregion

        #region 审批步骤

        /// <summary>
        /// 删除审批步骤及方案中的同名步骤：type 0 基础资料，1 单据；1 成功，0 有记录停在该步骤，-1 出错
        /// </summary>
        public static int deleteFlow(int type, string moduleCode, string stepCode, object id, ref string msg)
        {
            // Any type other than 0 maps to flow type 1.
            int flowType = type == 0 ? 0 : 1;
            try
            {
                // A non-numeric step code becomes step 0.
                int step = ImplHelper.ToInt(stepCode, 0);
                // Only unfinished flow states on this step block the delete. Finished records do
                // not count.
                int pending = ImplHelper.ScalarInt("select count(*) from P_FlowStateTab where FlowType=@type and ModuleCode=@code and StepCode=@step and Finished=0",
                    ImplHelper.P("@type", flowType), ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", step));
                if (pending > 0)
                {
                    msg = string.Format("有{0}条记录正在该步骤审批，不能删除!", pending);
                    return 0;
                }
                // The step is removed first from the type-step table by typeCode and stepCode,
                // then from the step table by id. FlowEngine supplies both table names for the
                // flow type. The two deletes are separate statements.
                ImplHelper.Exec("delete from " + FlowEngine.TypeStepTable(flowType) + " where typeCode=@code and stepCode=@step",
                    ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", step));
                // The step row must match both id and module code, so an id from another module
                // deletes nothing.
                ImplHelper.Exec("delete from " + FlowEngine.StepTable(flowType) + " where id=@id and typeCode=@code",
                    ImplHelper.P("@id", ImplHelper.ToInt(id, 0)), ImplHelper.P("@code", moduleCode ?? ""));
                msg = "";
                return 1;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "删除审批步骤出错", LogType.Error);
                // -1 separates an exception from the blocked case (0). msg carries the exception
                // text.
                return -1;
            }
        }

        #endregion
    }
}
