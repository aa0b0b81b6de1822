/*
 * Reads per-module UI configuration: detail pages, grid columns, row colors, context menus, the
 * left tree, header control layout, groups, query fields and chart parameters. Each comes from a
 * parameterised query on its own configuration table, ordered by orderid with id breaking ties.
 * Shared column-list constants give overloads identical result shapes. All grid column sets go
 * through GetGridColumns, and callers pick a grid key prefix such as LEFT_, BILLDETAIL_ or
 * SOURCE_. The save section checks for duplicate keys, runs the panel SQL plus any after-save SQL
 * configured for the module, and records prints with an optional per-table print counter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 模块配置：明细页、表格列、行颜色、右键菜单、左侧树与表格、控件布局、分组、查询字段、附件、图表参数、面板保存
    /// </summary>
    public static class BaseModuleImpl
    {
        #region 明细页与附件

        /// <summary>
        /// Aliases such as "unionmodule UnionModule" and "orderid orderId" fix the result column
        /// names that consumers see. Both page queries use this list, so their tables have the same
        /// columns.
        /// </summary>
        private const string PageColumns = "id,MenuCode,FormKey,detailname,detailsql,unionmodule UnionModule,unionparentfield,unionvalue,orderid orderId,isreadonly,ischart,isexcel,isdrag,issearch,autorefresh,isrightvisible,DefailtImage";

        /// <summary>
        /// 模块的明细页(PageType 0)
        /// </summary>
        public static DataTable GetBaseDetailPages(string moduleCode)
        {
            // PageType 0 rows are detail pages and PageType 1 rows are add-form tabs. The two
            // kinds share the table and differ only in this filter.
            return ImplHelper.Table("select " + PageColumns + " from P_ModuleDetailPageTab where MenuCode=@code and PageType=0 order by orderid,id",
                ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 新增界面的页签(PageType 1)
        /// </summary>
        public static DataTable GetBaseAddTabDetail(string moduleCode)
        {
            return ImplHelper.Table("select " + PageColumns + " from P_ModuleDetailPageTab where MenuCode=@code and PageType=1 order by orderid,id",
                ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 附件栏(id, AttachName, unionModule, unionValue)
        /// </summary>
        public static DataTable GetBaseAttach(string moduleCode)
        {
            // DllFileName and orderid are returned as well as the columns named in the summary.
            return ImplHelper.Table("select id,AttachName,unionModule,unionValue,DllFileName,orderid from P_ModuleAttachTab where MenuCode=@code order by orderid,id",
                ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 附件在服务器上的相对路径
        /// </summary>
        public static string GetFileServerPath(object fileId)
        {
            // A non-numeric fileId becomes 0, and the stored FilePath text is returned as is.
            return ImplHelper.ScalarString("select FilePath from P_AttachFileTab where fileId=@id", ImplHelper.P("@id", ImplHelper.ToInt(fileId, 0)));
        }

        #endregion

        #region 表格

        /// <summary>
        /// This single column list is returned for every grid key, so every grid's column table has
        /// the same shape.
        /// </summary>
        private const string ColumnColumns = "id,GridKey,fieldname,username,FieldType,isVisible,edit,width,orderid,required,defaultdate,format,canCopy,formula";

        /// <summary>
        /// 模块主表格的列
        /// </summary>
        public static DataTable GetBaseGridColumns(string moduleCode)
        {
            // The main grid uses the bare module code as its grid key.
            return GetGridColumns(moduleCode, 0);
        }

        /// <summary>
        /// 左侧表格的列
        /// </summary>
        public static DataTable GetBaseLeftGridField(string moduleCode)
        {
            // The left grid is stored under "LEFT_" plus the module code, so module M01 reads key
            // LEFT_M01.
            return GetGridColumns("LEFT_" + moduleCode, 0);
        }

        /// <summary>
        /// 按表格键和页取列配置
        /// </summary>
        internal static DataTable GetGridColumns(string gridKey, int pageId)
        {
            // Every caller in these classes passes pageId 0, so grids are told apart by the key
            // prefix alone.
            return ImplHelper.Table("select " + ColumnColumns + " from P_GridColumnTab where GridKey=@key and PageId=@page order by orderid,id",
                ImplHelper.P("@key", gridKey ?? ""), ImplHelper.P("@page", pageId));
        }

        /// <summary>
        /// 行颜色规则(rowcond 条件, rowcolor 颜色)
        /// </summary>
        public static DataTable GetBaseGridRowColors(string colorKey)
        {
            // Rules come back in orderid order, and the conditions are not evaluated here.
            return ImplHelper.Table("select id,ColorKey,rowcond,rowcolor,orderid from P_GridRowColorTab where ColorKey=@key order by orderid,id",
                ImplHelper.P("@key", colorKey ?? ""));
        }

        /// <summary>
        /// Eight dllpar columns, the menu SQL and its condition are included, and both overloads
        /// share this list.
        /// </summary>
        private const string MenuColumns = "id,MenuKey,ModuleType,menuname,menutype,menusql,MenuCond,privilegeoper,refreshflag,confirmmsg,dllname,multirow,DefailtImage,dllpar1,dllpar2,dllpar3,dllpar4,dllpar5,dllpar6,dllpar7,dllpar8,orderid";

        /// <summary>
        /// 右键菜单(全部类型)
        /// </summary>
        public static DataTable GetBaseGridRightMenus(string menuKey)
        {
            // There is no ModuleType filter, so menus of every interface type under the key are
            // returned.
            return ImplHelper.Table("select " + MenuColumns + " from P_GridRightMenuTab where MenuKey=@key order by orderid,id", ImplHelper.P("@key", menuKey ?? ""));
        }

        /// <summary>
        /// 右键菜单(按模块界面类型)
        /// </summary>
        public static DataTable GetBaseGridRightMenus(string menuKey, ModuleType moduleType)
        {
            // The enum is matched by its ToString name, so the stored ModuleType column must hold
            // enum names, not numbers.
            return ImplHelper.Table("select " + MenuColumns + " from P_GridRightMenuTab where MenuKey=@key and ModuleType=@type order by orderid,id",
                ImplHelper.P("@key", menuKey ?? ""), ImplHelper.P("@type", moduleType.ToString()));
        }

        #endregion

        #region 左侧树

        /// <summary>
        /// 左侧树配置(fieldsqlid, fieldsql, fieldname, fieldKey, fieldsqlname)
        /// </summary>
        public static DataRow GetBaseLeftTreeField(string moduleCode)
        {
            // Returns the tree's data SQL and its field mapping for the module.
            return ImplHelper.Row("select id,MenuCode,fieldsqlid,fieldsql,fieldname,fieldKey,fieldsqlname from P_LeftTreeFieldTab where MenuCode=@code",
                ImplHelper.P("@code", moduleCode ?? ""));
        }

        #endregion

        #region 控件布局与查询

        /// <summary>
        /// Each layout row holds position and size, flags, the default value, the dropdown data
        /// source and its GroupId.
        /// </summary>
        private const string LocationColumns = "id,FormKey,MenuCode,fieldname,username,FieldType,ControlTop,ControlLeft,ControlWidth,ControlHeight,visible,edited,required,defaultvalue,datasql,valuefield,textfield,GroupId,IsSave,orderid,refreshsource";

        /// <summary>
        /// 表头控件布局：窗体键的公共布局加该模块自己的布局
        /// </summary>
        public static DataTable GetControlLocation(string formKey, string moduleCode)
        {
            // Rows with an empty MenuCode are shared by every module on the form key, and this
            // module's own rows are merged with them. Sorting by top and then left gives reading
            // order: a control at top 10, left 200 comes before one at top 20, left 0.
            return ImplHelper.Table("select " + LocationColumns + " from P_ControlLocationTab where FormKey=@key and (MenuCode='' or MenuCode=@code) order by ControlTop,ControlLeft,id",
                ImplHelper.P("@key", formKey ?? ""), ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 表头控件布局(窗体键的公共布局)
        /// </summary>
        internal static DataTable GetControlLocation(string formKey)
        {
            // Only the shared rows are returned; module-specific layout is left out.
            return ImplHelper.Table("select " + LocationColumns + " from P_ControlLocationTab where FormKey=@key and MenuCode='' order by ControlTop,ControlLeft,id",
                ImplHelper.P("@key", formKey ?? ""));
        }

        /// <summary>
        /// 表头控件分组
        /// </summary>
        public static DataTable GetAddGroupData(string formKey)
        {
            // Groups link to layout rows through GroupId.
            return ImplHelper.Table("select id,FormKey,GroupId,GroupName,GroupHeight,orderid from P_AddGroupTab where FormKey=@key order by orderid,id",
                ImplHelper.P("@key", formKey ?? ""));
        }

        /// <summary>
        /// 表头面板大小(width, height)
        /// </summary>
        public static DataRow GetControlParentSize(string formKey)
        {
            // Returns the single width and height row for the form key.
            return ImplHelper.Row("select FormKey,width,height from P_FormSizeTab where FormKey=@key", ImplHelper.P("@key", formKey ?? ""));
        }

        private const string QueryColumns = "id,CondKey,fieldname,username,FieldType,datasql,valuefield,textfield,defaultvalue,operator,orderid";

        /// <summary>
        /// 自定义查询字段
        /// </summary>
        public static DataTable GetCustomQueryFields(object condKey)
        {
            // Only IsFixed 0 rows are returned. condKey goes through Convert.ToString, so a null
            // key searches for "".
            return ImplHelper.Table("select " + QueryColumns + " from P_QueryFieldTab where CondKey=@key and IsFixed=0 order by orderid,id", ImplHelper.P("@key", Convert.ToString(condKey)));
        }

        /// <summary>
        /// 固定查询字段(下拉选择字段后模糊查询: fieldName, fieldText)
        /// </summary>
        public static DataTable GetFixedQueryFields(string moduleCode)
        {
            // Fixed fields use the module code as CondKey and return username a second time under
            // the alias fieldText.
            return ImplHelper.Table("select " + QueryColumns + ",username fieldText from P_QueryFieldTab where CondKey=@key and IsFixed=1 order by orderid,id",
                ImplHelper.P("@key", moduleCode ?? ""));
        }

        /// <summary>
        /// 图表参数
        /// </summary>
        public static DataTable GetChartParams(object formKey)
        {
            // formKey is converted with Convert.ToString, so null searches for "".
            return ImplHelper.Table("select id,FormKey,ChartType,Title,ArgumentField,ValueField,SeriesField,orderid from P_ChartParamTab where FormKey=@key order by orderid,id",
                ImplHelper.P("@key", Convert.ToString(formKey)));
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存面板数据：Increase 执行新增语句(主键值已存在时不保存)，CreateSql 执行语句后运行模块配置的保存后语句；1 成功，0 失败(FaultMsg)
        /// </summary>
        public static int SaveBasePanelData(BaseSaveModel model)
        {
            // A null model returns 0 without setting FaultMsg.
            if (model == null) return 0;
            try
            {
                // The duplicate check runs only for Increase saves that have a table, a key field
                // and a value. Every other save skips it.
                if (model.BaseSaveType == SaveType.Increase && !string.IsNullOrWhiteSpace(model.TableName) && !string.IsNullOrWhiteSpace(model.KeyField)
                    && !string.IsNullOrWhiteSpace(model.FieldValue))
                {
                    // Table and key names are joined in after SafeName, and the value is a
                    // parameter. A count above 0 stops the save before BaseSql runs.
                    int exists = ImplHelper.ScalarInt(string.Format("select count(*) from {0} where {1}=@value", ImplHelper.SafeName(model.TableName), ImplHelper.SafeName(model.KeyField)),
                        ImplHelper.P("@value", model.FieldValue));
                    if (exists > 0)
                    {
                        model.FaultMsg = "记录[" + model.FieldValue + "]已存在!";
                        return 0;
                    }
                }
                // BaseSql runs as given, with no parameters.
                if (!string.IsNullOrWhiteSpace(model.BaseSql))
                    SqlHelper.ExecuteNonQuery(model.BaseSql);

                // 模块配置的保存后语句：@value 为保存的值，@menucode 为模块
                string afterSql = ImplHelper.ScalarString("select SaveAfterSql from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", model.MenuCode ?? ""));
                // After-save SQL runs for every save type whenever the module has one, even when
                // BaseSql was empty.
                if (!string.IsNullOrWhiteSpace(afterSql))
                    ImplHelper.Exec(afterSql, ImplHelper.P("@value", model.FieldValue ?? ""), ImplHelper.P("@menucode", model.MenuCode ?? ""));
                // FaultMsg is cleared on success so an earlier error text does not linger.
                model.FaultMsg = "";
                return 1;
            }
            catch (Exception ex)
            {
                model.FaultMsg = ex.Message;
                LogHelper.Instance.WriteError(ex, "保存面板数据出错", LogType.Error);
                // Any failure, including one in the after-save SQL, returns 0 with the exception
                // text. Statements that already ran are not undone here.
                return 0;
            }
        }

        /// <summary>
        /// 记录打印：写打印记录，记录表有 前缀+printcount 列时打印次数加一；返回 1 成功
        /// </summary>
        public static int SavePrintRecord(string tableName, string columnPrefix, string keyField, string keyValue, string moduleCode)
        {
            try
            {
                // The record is written first, with the print time from getdate() on the database
                // server. It is inserted even when the table or key field is blank.
                ImplHelper.Exec("insert into P_PrintRecordTab(MenuCode,TableName,KeyValue,PrintUser,PrintDate) values(@code,@table,@key,@user,getdate())",
                    ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@table", tableName ?? ""), ImplHelper.P("@key", keyValue ?? ""),
                    ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserName)));
                if (!string.IsNullOrWhiteSpace(tableName) && !string.IsNullOrWhiteSpace(keyField))
                {
                    // The counter column is the prefix plus "printcount": prefix "mx_" gives
                    // "mx_printcount", and a null prefix gives "printcount".
                    string countColumn = (columnPrefix ?? "") + "printcount";
                    // BaseImpl.GetTableColumns probes the schema. Without the counter column, only
                    // the print record is written.
                    if (BaseImpl.GetTableColumns(tableName).Columns.Contains(countColumn))
                        ImplHelper.Exec(string.Format("update {0} set {1}=isnull({1},0)+1 where {2}=@key", ImplHelper.SafeName(tableName),
                            ImplHelper.SafeName(countColumn), ImplHelper.SafeName(keyField)), ImplHelper.P("@key", keyValue ?? ""));
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "保存打印记录出错", LogType.Error);
                // A failure returns 0, but the print record may already be inserted if the counter
                // update failed.
                return 0;
            }
        }

        #endregion
    }
}
