/*
 * Approval data access shared by basic-data and document modules. Audit works out the acting user
 * (the model's values first, then the logged-in ERPInfo user) and hands the move to FlowEngine,
 * with the flow type taken from the module code. The other methods read step settings, current
 * approvers, push entries and the record itself. They also read the flow, reminder and countersign
 * histories, the attached tabs and the user's handled list, and they confirm countersigns.
 * Caller-supplied table and column names go through ImplHelper.SafeName, while values are bound as
 * parameters.
 */
using System;
using System.Data;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 审批(基础资料与单据共用)：当前步骤、审批人、流转记录、提醒、会签、审批与退回、推送人、附加页签
    /// </summary>
    public static class BaseAuditImpl
    {
        #region 审批

        /// <summary>
        /// 审批：auditType F 通过，R 退回，Q 结案；返回 "1" 成功，否则为原因
        /// </summary>
        public static string Audit(DynamicModel model, string stepCode, object keyValue, string billType, string procedureName, string auditType,
            string remindSelect, string remark, string remindOpers, string confirmOpers)
        {
            // Plain approval: isBack is false and the back step is 0, so auditType is passed
            // through unchanged.
            return Audit(model, stepCode, keyValue, billType, procedureName, auditType, remindSelect, remark, remindOpers, confirmOpers, false, 0);
        }

        /// <summary>
        /// 审批：isBack 时退回到 backStepCode(小于等于 0 时退回到步骤的反审步骤或拟稿)
        /// </summary>
        public static string Audit(DynamicModel model, string stepCode, object keyValue, string billType, string procedureName, string auditType,
            string remindSelect, string remark, string remindOpers, string confirmOpers, bool isBack, int backStepCode)
        {
            try
            {
                // Returns a reason text instead of throwing. Callers treat anything other than "1"
                // as failure, including the exception message from the catch below.
                if (model == null) return "参数错误!";
                string moduleCode = model.ModuleCode;
                string userId = string.IsNullOrEmpty(model.UserId) ? Convert.ToString(ERPInfo.Instance.UserId) : model.UserId;
                string userName = string.IsNullOrEmpty(model.UserName) ? Convert.ToString(ERPInfo.Instance.UserName) : model.UserName;
                // When isBack is set, the type is forced to "R" and backStepCode is forwarded.
                // Otherwise the back step is always 0. Example: isBack true, auditType "F" and
                // backStepCode 20 moves with "R" and 20.
                return FlowEngine.Move(FlowEngine.FlowTypeOf(moduleCode), moduleCode, Convert.ToString(keyValue), stepCode, procedureName,
                    isBack ? "R" : auditType, remark, remindOpers, confirmOpers, isBack ? backStepCode : 0, userId, userName);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "审批出错", LogType.Error);
                return ex.Message;
            }
        }

        /// <summary>
        /// 会签确认：返回确认的条数
        /// </summary>
        public static int SetBaseFlowComfirm(object confirmId, object userId, string remark)
        {
            // Only an unconfirmed row belonging to this user is updated, so a repeat or another
            // user's confirmation returns 0. A confirmId that ToInt cannot read becomes 0.
            return ImplHelper.Exec("update P_BaseFlowComfirm set ConfirmFlag=1,Remark=@remark,ConfirmDate=getdate() where id=@id and UserId=@user and ConfirmFlag=0",
                ImplHelper.P("@remark", remark ?? ""), ImplHelper.P("@id", ImplHelper.ToInt(confirmId, 0)), ImplHelper.P("@user", Convert.ToString(userId)));
        }

        #endregion

        #region 步骤

        /// <summary>
        /// 流程步骤设置(审核/退回/结案按钮文字与意见等)
        /// </summary>
        public static DataRow GetCurrentStepFlow(string moduleCode, string stepCode)
        {
            // The stepCode text is converted with ToInt before it is compared with the numeric
            // step.
            return ImplHelper.Row("select * from P_BaseFlowTab where typeCode=@code and stepCode=@step",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", ImplHelper.ToInt(stepCode, 0)));
        }

        /// <summary>
        /// 审批方案中的步骤(审批人 operUser、提醒 remindSelect、结案 stepClosed)
        /// </summary>
        public static DataRow GetCurrentFlowStep(string moduleCode, string typeId, string stepCode)
        {
            // The step is looked up in approval scheme typeId, with both ids converted by ToInt.
            // The flow type comes from the module code, as in Audit.
            return FlowEngine.GetTypeStep(FlowEngine.FlowTypeOf(moduleCode), moduleCode, ImplHelper.ToInt(typeId, 0), ImplHelper.ToInt(stepCode, 0));
        }

        /// <summary>
        /// 模块的流程步骤(stepCode, stepName)
        /// </summary>
        public static DataTable GetFlowStepCode(string moduleCode)
        {
            // Ordered by stepCode so the rows follow flow order.
            return ImplHelper.Table("select id,stepCode,stepName,stepGroup from P_BaseFlowTab where typeCode=@code order by stepCode", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 记录当前步骤的审批人(operators)
        /// </summary>
        public static DataRow GetFlowOperators(string moduleCode, object keyValue)
        {
            // Reads the current step and its approvers stored for the record in P_FlowStateTab.
            return ImplHelper.Row("select ModuleCode,KeyValue,StepCode,StepName,Operators operators from P_FlowStateTab where ModuleCode=@code and KeyValue=@key",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        /// <summary>
        /// 可退回的步骤(stepCode, stepName)：该记录已通过、且在当前步骤之前的步骤
        /// </summary>
        public static DataTable GetBackSelect(object recordTable, object menuTable, object flowStepTable, int stepCode, object keyField, object keyValue, object columnPrefix)
        {
            // Only passed (F) entries of steps numbered below the current one are offered.
            // Grouping by StepCode with min(StepName) gives one row per step, even when a step was
            // passed several times. Example: passes at 10, 10 and 20 with current step 30 give
            // rows 10 and 20.
            return ImplHelper.Table("select StepCode stepCode,min(StepName) stepName from " + ImplHelper.SafeName(Convert.ToString(recordTable))
                + " where KeyValue=@key and AuditType='F' and StepCode<@step group by StepCode order by StepCode",
                ImplHelper.P("@key", Convert.ToString(keyValue)), ImplHelper.P("@step", stepCode));
        }

        /// <summary>
        /// 推送给当前步骤审批人的记录(menuname, operators, id)
        /// </summary>
        public static DataRow GetPushedOpers(object keyValue, string stepCode)
        {
            // The public overload always looks in flow type 0.
            return GetPushedOpers(0, Convert.ToString(keyValue), stepCode);
        }

        internal static DataRow GetPushedOpers(int flowType, string keyValue, string stepCode)
        {
            // Only unfinished pushes qualify, newest id first, so the first row is the latest push
            // for that step.
            return ImplHelper.Row("select id,menuname,operators,ModuleCode,StepCode from P_FlowPushTab where FlowType=@type and KeyValue=@key and StepCode=@step and Finished=0 order by id desc",
                ImplHelper.P("@type", flowType), ImplHelper.P("@key", keyValue ?? ""), ImplHelper.P("@step", stepCode ?? ""));
        }

        #endregion

        #region 记录数据

        /// <summary>
        /// 记录表中的记录
        /// </summary>
        public static DataRow GetCurrentFlowRowData(object tableName, object keyField, object keyValue)
        {
            return ImplHelper.Row(string.Format("select * from {0} where {1}=@key", ImplHelper.SafeName(Convert.ToString(tableName)), ImplHelper.SafeName(Convert.ToString(keyField))),
                ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        /// <summary>
        /// 模块查询语句(MenuSql，以 where 条件结尾)中的这条记录
        /// </summary>
        public static DataRow GetCurrentControlData(string sql, object keyField, object keyValue)
        {
            // Blank SQL returns null without running a query. The key condition is appended with "
            // and ", so MenuSql must already end in a where clause. A failing query is logged and
            // returns null.
            if (string.IsNullOrWhiteSpace(sql)) return null;
            try
            {
                return ImplHelper.Row(sql + " and " + ImplHelper.SafeName(Convert.ToString(keyField)) + "=@key", ImplHelper.P("@key", Convert.ToString(keyValue)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "获取记录数据出错", LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// 审批界面表头控件布局
        /// </summary>
        public static DataTable GetControlLocation(string formKey)
        {
            return BaseModuleImpl.GetControlLocation(formKey);
        }

        /// <summary>
        /// 审批界面的附加页签(formKey, detailsql, orderid)；stepCode 为空时不按步骤过滤，cond 为调用方拼好的附加条件
        /// </summary>
        public static DataTable GetAttachTabs(string moduleCode, string stepCode, string cond)
        {
            // Binding @step twice lets an empty stepCode match every step, because @step='' is
            // true and the StepCode test no longer matters. cond is inserted before order by
            // exactly as written, so it must be empty or begin with " and ".
            return ImplHelper.Table("select id,MenuCode,StepCode,formKey,detailname,detailsql,orderid from P_AuditAttachTabTab where MenuCode=@code and (@step='' or StepCode=@step) "
                + (cond ?? "") + " order by orderid,id", ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", stepCode ?? ""));
        }

        /// <summary>
        /// 附加页签(窗体键)所属模块的明细页
        /// </summary>
        public static DataTable GetBottomBasicInformation(string formKey)
        {
            // min(MenuCode) picks a single module when several share the form key.
            string moduleCode = ImplHelper.ScalarString("select min(MenuCode) from P_SystemDllTab where FormKey=@key", ImplHelper.P("@key", formKey ?? ""));
            return BaseModuleImpl.GetBaseDetailPages(moduleCode);
        }

        /// <summary>
        /// 当前用户已处理的记录：记录表与流转记录关联，cond 为调用方拼好的附加条件；cancelFlag 为真时含退回
        /// </summary>
        public static DataTable GetGridFinishData(BaseAccraditationModel model, object cancelFlag, object cond)
        {
            string table = ImplHelper.SafeName(Convert.ToString(model.BillTable));
            // The module is found from the bill table. When several menus use the table, the first
            // by MenuCode is taken; when none does, the module code is empty.
            DataRow config = ImplHelper.Row("select MenuCode,ParmaryKey from P_SystemDllTab where MenuTable=@table order by MenuCode", ImplHelper.P("@table", table));
            string moduleCode = config == null ? "" : Convert.ToString(config["MenuCode"]);
            // An explicit KeyField takes precedence; otherwise the module's primary key is used.
            string key = !string.IsNullOrWhiteSpace(model.KeyField) ? model.KeyField : BaseImpl.GetBasePrimaryKey(moduleCode);
            int flowType = FlowEngine.FlowTypeOf(moduleCode);
            // cancelFlag counts as true only for "1" or for "true" in any letter case. Otherwise
            // only passed (F) entries are joined.
            bool withBack = "1".Equals(Convert.ToString(cancelFlag)) || "true".Equals(Convert.ToString(cancelFlag), StringComparison.OrdinalIgnoreCase);
            // Joins each record to the flow entries written by the current user, newest first.
            // MenuCond is added with " and ", while cond is added exactly as written.
            string sql = string.Format("select t.*,r.StepName FlowStepName,r.AuditType,r.OperDate FlowOperDate from {0} t,{1} r where r.ModuleCode=@code and r.KeyValue=t.{2} and r.OperUserId=@user{3} {4} {5} order by r.OperDate desc",
                table, FlowEngine.RecordTable(flowType), ImplHelper.SafeName(key), withBack ? "" : " and r.AuditType='F'",
                string.IsNullOrWhiteSpace(model.MenuCond) ? "" : " and " + model.MenuCond, Convert.ToString(cond));
            return ImplHelper.Table(sql, ImplHelper.P("@code", moduleCode), ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserId)));
        }

        #endregion

        #region 流转记录 提醒 会签

        /// <summary>
        /// 流转记录(表为 P_SystemTabFlowStep 或 P_BillTabFlowStep；sh 1 通过 0 退回 2 结案)
        /// </summary>
        public static DataTable GetFlowRecordData(object recordTable, object keyValue)
        {
            // Returns the record's entries in id order.
            return ImplHelper.Table("select * from " + ImplHelper.SafeName(Convert.ToString(recordTable)) + " where KeyValue=@key order by id",
                ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        /// <summary>
        /// 流转记录表格的列
        /// </summary>
        public static DataTable GetFlowRecordColumn()
        {
            // Column layouts come from the grid settings keyed FLOWRECORD, and FLOWREMIND and
            // FLOWSIGN below.
            return BaseModuleImpl.GetGridColumns("FLOWRECORD", 0);
        }

        /// <summary>
        /// 提醒记录
        /// </summary>
        public static DataTable GetRemindinRecord(object flowStepTable, object confirmTable, object keyValue, string moduleCode)
        {
            // Reads the reminders for the module and record from P_FlowRemindTab, in id order.
            return ImplHelper.Table("select id,StepCode,RemindUser,RemindUserName,Remark,SendUser,ReadFlag,CreateDate,ReadDate from P_FlowRemindTab where ModuleCode=@code and KeyValue=@key order by id",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        public static DataTable GetRemindColumn()
        {
            return BaseModuleImpl.GetGridColumns("FLOWREMIND", 0);
        }

        /// <summary>
        /// 会签记录
        /// </summary>
        public static DataTable GetSignRecord(object confirmTable, object keyValue, string moduleCode)
        {
            // The countersign table name comes from the caller and passes through SafeName. Rows
            // are limited to the given module and record.
            return ImplHelper.Table("select id,StepCode,UserId,UserName,ConfirmFlag,Remark,SendUser,CreateDate,ConfirmDate from " + ImplHelper.SafeName(Convert.ToString(confirmTable))
                + " where ModuleCode=@code and KeyValue=@key order by id", ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        public static DataTable GetSignRecordCoulumn()
        {
            return BaseModuleImpl.GetGridColumns("FLOWSIGN", 0);
        }

        #endregion
    }
}
