/*
 * Stores approval flow designs for both base data (flow type 0) and bills (flow type 1), with
 * FlowEngine naming the step, scheme and scheme-step table for each type. Models are read by
 * reflection: a public property or field named like a column is written to that column. Adding a
 * member to a model therefore adds it to the SQL, and a missing member drops it. The name arrays
 * limit which columns can be written, and IntFields decides which values bind as integers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 审批流程设计的读写(基础资料与单据共用)：模型按成员名读取(属性或字段)，成员名即列名
    /// </summary>
    internal static class WorkFlowStore
    {
        #region 列

        /// <summary>流程步骤列</summary>
        private static readonly string[] FlowFields = { "stepName", "stepGroup", "stepApplyText", "stepApplyContent", "stepBackText", "stepBackContent", "stepCloseText", "stepCloseContent", "billModifyFields" };
        /// <summary>单据流程步骤多出的列</summary>
        private static readonly string[] BillFlowFields = { "detailModifyFields", "pStepCode", "stepDivide", "tm_Test" };
        /// <summary>方案步骤的规则与人员列</summary>
        private static readonly string[] TypeStepRuleFields = { "stepName", "stepGroup", "stepTime", "stepBackCode", "pStepCode", "remindOper", "comfirmOper", "signOper", "autoStep", "SameAudited", "stepClosed", "remindSelect", "viewUser", "operUser", "affirmbak" };
        /// <summary>方案步骤的流程图样式列</summary>
        private static readonly string[] TypeStepStyleFields = { "flowcharTagId", "flowcharWidth", "flowcharHeght", "FlowCharfillcolor", "LeftFlowCharfillcolor", "LeftFlowCharWidth", "fontSize", "fontWeight", "fontFamily", "flowcharLineHeght", "LeftFontColor", "fontColor" };
        /// <summary>整数列</summary>
        private static readonly HashSet<string> IntFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "stepCode", "stepBackCode", "pStepCode", "stepClosed" };

        #endregion

        #region 模型成员

        /// <summary>
        /// Looks for a public instance property first, then a public field, both matched
        /// case-sensitively. A null model or a missing member returns null, which Value turns into
        /// 0 or an empty string.
        /// </summary>
        public static object Get(object model, string name)
        {
            if (model == null) return null;
            Type type = model.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null) return property.GetValue(model, null);
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return field != null ? field.GetValue(model) : null;
        }

        /// <summary>
        /// Needs a non-null model, because GetType on null throws. Every caller tests the model
        /// before looping over names.
        /// </summary>
        public static bool Has(object model, string name)
        {
            Type type = model.GetType();
            return type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance) != null || type.GetField(name, BindingFlags.Public | BindingFlags.Instance) != null;
        }

        /// <summary>
        /// Integer columns go through ImplHelper.ToInt with 0 as fallback, so a null pStepCode is
        /// stored as 0. Every other value becomes text through Convert.ToString, which turns null
        /// into an empty string.
        /// </summary>
        private static object Value(object model, string name)
        {
            object value = Get(model, name);
            if (IntFields.Contains(name)) return ImplHelper.ToInt(value, 0);
            return Convert.ToString(value);
        }

        #endregion

        #region 流程步骤

        public static DataTable GetFlowData(int flowType, string moduleCode)
        {
            return ImplHelper.Table("select * from " + FlowEngine.StepTable(flowType) + " where typeCode=@code order by stepCode", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 新增流程步骤(同模块同步骤编号已存在时不保存)
        /// </summary>
        public static bool SaveFlow(int flowType, object model)
        {
            if (model == null) return false;
            string table = FlowEngine.StepTable(flowType);
            string typeCode = Convert.ToString(Get(model, "typeCode"));
            int stepCode = ImplHelper.ToInt(Get(model, "stepCode"), 0);
            // A blank module or a step number of 0 or less is refused. So is a second step with
            // the same module and number. Each case returns false without an insert.
            if (string.IsNullOrWhiteSpace(typeCode) || stepCode <= 0) return false;
            if (ImplHelper.ScalarInt("select count(*) from " + table + " where typeCode=@code and stepCode=@step", ImplHelper.P("@code", typeCode), ImplHelper.P("@step", stepCode)) > 0)
                return false;
            // typeCode and stepCode lead both lists because Fields never yields them, so the key
            // pair is always inserted.
            List<string> columns = new List<string> { "typeCode", "stepCode" };
            List<SqlParameter> parameters = new List<SqlParameter> { ImplHelper.P("@typeCode", typeCode), ImplHelper.P("@stepCode", stepCode) };
            foreach (string name in Fields(flowType, model))
            {
                columns.Add(name);
                parameters.Add(ImplHelper.P("@" + name, Value(model, name)));
            }
            // Parameters are named after their columns, so joining with ",@" behind a leading @
            // produces the values list. For example, typeCode,stepCode,stepName yields
            // values(@typeCode,@stepCode,@stepName).
            return ImplHelper.Exec(string.Format("insert into {0}({1}) values(@{2})", table, string.Join(",", columns.ToArray()), string.Join(",@", columns.ToArray())), parameters.ToArray()) > 0;
        }

        /// <summary>
        /// 修改流程步骤(按 id)
        /// </summary>
        public static bool UpdateFlow(int flowType, object model)
        {
            if (model == null) return false;
            List<string> sets = new List<string>();
            // The target row is the model's id converted to int; a missing or non-numeric id binds
            // 0.
            List<SqlParameter> parameters = new List<SqlParameter> { ImplHelper.P("@id", ImplHelper.ToInt(Get(model, "id"), 0)) };
            foreach (string name in Fields(flowType, model))
            {
                sets.Add(name + "=@" + name);
                parameters.Add(ImplHelper.P("@" + name, Value(model, name)));
            }
            return ImplHelper.Exec("update " + FlowEngine.StepTable(flowType) + " set " + string.Join(",", sets.ToArray()) + " where id=@id", parameters.ToArray()) > 0;
        }

        /// <summary>
        /// Yields names lazily in array order, keeping only members the model has. For flow type 1
        /// the bill-only columns follow the common ones.
        /// </summary>
        private static IEnumerable<string> Fields(int flowType, object model)
        {
            foreach (string name in FlowFields)
                if (Has(model, name)) yield return name;
            if (flowType == 1)
                foreach (string name in BillFlowFields)
                    if (Has(model, name)) yield return name;
        }

        #endregion

        #region 审批方案

        public static DataTable GetFlowType(int flowType, string moduleCode)
        {
            return ImplHelper.Table("select id,MenuCode,billTypeName from " + FlowEngine.TypeTable(flowType) + " where MenuCode=@code order by id", ImplHelper.P("@code", moduleCode ?? ""));
        }

        public static DataTable GetFlowTypeStep(int flowType, string moduleCode, string typeId)
        {
            return ImplHelper.Table("select * from " + FlowEngine.TypeStepTable(flowType) + " where typeCode=@code and billType=@type order by stepCode",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@type", ImplHelper.ToInt(typeId, 0)));
        }

        /// <summary>
        /// 保存方案步骤的规则、人员和样式(按 id)
        /// </summary>
        public static bool UpdateTypeStep(int flowType, object model)
        {
            List<string> names = new List<string>(TypeStepRuleFields);
            names.AddRange(TypeStepStyleFields);
            // Rule and approver columns come first, then the chart style columns. StepOverCondBak
            // is added only for bills.
            if (flowType == 1) names.Add("StepOverCondBak");
            return UpdateTypeStepFields(flowType, model, names, false);
        }

        /// <summary>
        /// 把步骤的流程图样式应用到同一方案的全部步骤
        /// </summary>
        public static bool UpdateAllTypeStep(int flowType, object model)
        {
            List<string> names = new List<string>(TypeStepStyleFields);
            names.Add("affirmbak");
            return UpdateTypeStepFields(flowType, model, names, true);
        }

        private static bool UpdateTypeStepFields(int flowType, object model, List<string> names, bool wholeType)
        {
            if (model == null) return false;
            List<string> sets = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (string name in names)
            {
                // Members the model lacks are skipped, so a partial model updates only the columns
                // it carries. If none remain, false is returned before any SQL runs.
                if (!Has(model, name)) continue;
                sets.Add(name + "=@" + name);
                parameters.Add(ImplHelper.P("@" + name, Value(model, name)));
            }
            if (sets.Count == 0) return false;
            int id = ImplHelper.ToInt(Get(model, "id"), 0);
            parameters.Add(ImplHelper.P("@id", id));
            // With wholeType set, the update targets every step that shares billType and typeCode
            // with the step whose id is given. For example, if step 12 belongs to scheme 3 of
            // module M, every step of scheme 3 in M gets the values. Without wholeType, only row
            // 12 changes.
            string where = wholeType
                ? " where billType=(select s.billType from " + FlowEngine.TypeStepTable(flowType) + " s where s.id=@id) and typeCode=(select s.typeCode from " + FlowEngine.TypeStepTable(flowType) + " s where s.id=@id)"
                : " where id=@id";
            return ImplHelper.Exec("update " + FlowEngine.TypeStepTable(flowType) + " set " + string.Join(",", sets.ToArray()) + where, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// 清空方案(步骤 id 所在方案，stepId 为 null 时模块全部方案)的审批人员
        /// </summary>
        public static void ClearPurview(int flowType, string moduleCode, object stepId)
        {
            string table = FlowEngine.TypeStepTable(flowType);
            // All five approver columns are blanked together, always limited to the given module.
            string sql = "update " + table + " set operUser='',viewUser='',remindOper='',comfirmOper='',signOper='' where typeCode=@code";
            // With a step id, a subquery narrows the reset to that step's scheme. @id is bound
            // either way (as 0 for null), but only the narrowed statement uses it.
            if (stepId != null)
                sql += " and billType=(select s.billType from " + table + " s where s.id=@id)";
            ImplHelper.Exec(sql, ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@id", ImplHelper.ToInt(stepId, 0)));
        }

        #endregion

        #region 人员

        /// <summary>
        /// 员工(employeeid, employeename, loginaccount, departmentid)：按姓名/工号模糊、部门过滤
        /// </summary>
        public static DataTable GetWorkFlowUsers(string keyword, string deptId)
        {
            // Lists only employees with UseFlag=1. The keyword is trimmed and wrapped in %, so it
            // matches anywhere in the name or login account, and an empty keyword matches every
            // non-null value. A blank or non-numeric department becomes 0, which turns the
            // department filter off.
            return ImplHelper.Table("select e.EmployeeId employeeid,e.EmployeeName employeename,e.LoginAccount loginaccount,e.DeptId departmentid from P_EmployeeTab e"
                + " where e.UseFlag=1 and (e.EmployeeName like @kw or e.LoginAccount like @kw) and (@dept=0 or e.DeptId=@dept) order by e.EmployeeId",
                ImplHelper.P("@kw", "%" + (keyword ?? "").Trim() + "%"), ImplHelper.P("@dept", ImplHelper.ToInt(deptId, 0)));
        }

        /// <summary>
        /// 角色(id, roleName)
        /// </summary>
        public static DataTable GetWorkFlowRole(string keyword)
        {
            // Uses the same contains match on roleName, so an empty keyword returns every role
            // that has a name.
            return ImplHelper.Table("select id,roleName from P_RoleTab where roleName like @kw order by id", ImplHelper.P("@kw", "%" + (keyword ?? "").Trim() + "%"));
        }

        /// <summary>
        /// 部门(departmentid, departmentname)
        /// </summary>
        public static DataTable GetDeps()
        {
            return Talsanix.Core.SqlHelper.ExecuteDataTable("select DeptId departmentid,DeptName departmentname from P_DepartmentTab order by DeptId");
        }

        #endregion
    }
}
