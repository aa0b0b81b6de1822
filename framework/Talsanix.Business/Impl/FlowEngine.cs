/*
 * Moves a record through an approval scheme one step at a time. Move reads the record's current
 * step from P_FlowStateTab, or uses draft step 100 when there is no state row. It then picks the
 * scheme with GetTypeId, checks that the caller is an approver of the current step, and works out
 * the target step for pass, return or close. The approval procedure writes the new state and
 * history. Only when the procedure reports 1 does Move copy the step into the module's own table
 * and add confirm and remind rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 审批流转(基础资料 FlowType 0，单据 FlowType 1)：
    /// 记录的当前步骤在 P_FlowStateTab(没有时为拟稿步骤 100)，审批方案步骤在 P_BaseFlowTypeStep / P_BillFlowTypeStep，
    /// 流转由审批存储过程(P_BaseAudit / P_BillAudit)写入状态和流转记录
    /// </summary>
    internal static class FlowEngine
    {
        /// <summary>拟稿步骤</summary>
        public const int DraftStep = 100;

        #region 表名

        /// <summary>
        /// Each table helper maps flow type 1 to the bill tables and every other value, 0 included,
        /// to the base tables.
        /// </summary>
        public static string StepTable(int flowType) { return flowType == 1 ? "P_BillFlowTab" : "P_BaseFlowTab"; }
        public static string TypeTable(int flowType) { return flowType == 1 ? "P_BillFlowTypeTab" : "P_BaseFlowTypeTab"; }
        public static string TypeStepTable(int flowType) { return flowType == 1 ? "P_BillFlowTypeStep" : "P_BaseFlowTypeStep"; }
        public static string RecordTable(int flowType) { return flowType == 1 ? "P_BillTabFlowStep" : "P_SystemTabFlowStep"; }
        public static string ConfirmTable(int flowType) { return flowType == 1 ? "P_BillFlowComfirm" : "P_BaseFlowComfirm"; }
        /// <summary>
        /// The returned name is written into the dllname column of the notice rows that AddReminds
        /// creates.
        /// </summary>
        public static string AuditDll(int flowType) { return flowType == 1 ? "Talsanix.PubAccraditation.dll" : "Talsanix.BaseAccraditation.dll"; }

        /// <summary>
        /// 模块的审批类型：模块类型 2(单据)为 1，其他为 0
        /// </summary>
        public static int FlowTypeOf(string moduleCode)
        {
            // A module whose base type is 2 uses the bill tables (flow type 1); every other base
            // type uses the base tables (flow type 0).
            return BaseImpl.GetBaseType(moduleCode) == 2 ? 1 : 0;
        }

        #endregion

        #region 状态

        /// <summary>
        /// 记录当前状态(没有时 null)
        /// </summary>
        public static DataRow GetState(int flowType, string moduleCode, string keyValue)
        {
            // A null module code or key is sent as an empty string, so the query looks for a row
            // stored with an empty key. A null result is treated by Move as draft and unfinished.
            return ImplHelper.Row("select id,FlowType,ModuleCode,KeyValue,TypeId,StepCode,StepName,Operators,Finished from P_FlowStateTab where FlowType=@type and ModuleCode=@code and KeyValue=@key",
                ImplHelper.P("@type", flowType), ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", keyValue ?? ""));
        }

        /// <summary>
        /// 记录的审批方案：状态中的方案，否则取记录表的方案字段(模块配置 BillType)，再否则取模块第一个方案
        /// </summary>
        public static int GetTypeId(int flowType, string moduleCode, string keyValue, DataRow state)
        {
            // First choice is a positive TypeId already recorded in the state row; a zero, null or
            // non-numeric TypeId falls through to the next source.
            if (state != null && ImplHelper.ToInt(state["TypeId"], 0) > 0) return ImplHelper.ToInt(state["TypeId"], 0);
            DataRow config = ImplHelper.Row("select MenuTable,ParmaryKey,BillType from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
            // The second choice needs both BillType and MenuTable to be configured. BillType names
            // the column in the record's own table that holds the record's scheme id.
            if (config != null && !string.IsNullOrWhiteSpace(Convert.ToString(config["BillType"])) && !string.IsNullOrWhiteSpace(Convert.ToString(config["MenuTable"])))
            {
                string key = Convert.ToString(config["ParmaryKey"]);
                // A blank ParmaryKey falls back to the module's base primary key.
                if (string.IsNullOrWhiteSpace(key)) key = BaseImpl.GetBasePrimaryKey(moduleCode);
                // The table and column names pass through SafeName, which throws when a name
                // contains anything but letters, digits or underscore. A bad configuration
                // therefore raises an exception here instead of returning 0. Only the key value is
                // sent as a parameter.
                int typeId = ImplHelper.ToInt(ImplHelper.Scalar(string.Format("select {0} from {1} where {2}=@key", ImplHelper.SafeName(Convert.ToString(config["BillType"])),
                    ImplHelper.SafeName(Convert.ToString(config["MenuTable"])), ImplHelper.SafeName(key)), ImplHelper.P("@key", keyValue ?? "")), 0);
                if (typeId > 0) return typeId;
            }
            // The last choice is the lowest scheme id defined for the module. ScalarInt gives 0
            // when the module has none, and Move reports that as no scheme set.
            return ImplHelper.ScalarInt("select min(id) from " + TypeTable(flowType) + " where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 方案中的一个步骤
        /// </summary>
        public static DataRow GetTypeStep(int flowType, string moduleCode, int typeId, int stepCode)
        {
            // Steps are keyed by module code in typeCode, scheme id in billType and the step
            // number. The result is null when the scheme has no such step.
            return ImplHelper.Row("select * from " + TypeStepTable(flowType) + " where typeCode=@code and billType=@type and stepCode=@step",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@type", typeId), ImplHelper.P("@step", stepCode));
        }

        /// <summary>
        /// 流程步骤名称(没有时拟稿步骤为"拟稿")
        /// </summary>
        public static string GetStepName(int flowType, string moduleCode, int typeId, int stepCode)
        {
            // The scheme's own step name wins. Otherwise the name is looked up in the step table
            // by module and step only, without the scheme.
            DataRow step = GetTypeStep(flowType, moduleCode, typeId, stepCode);
            if (step != null) return Convert.ToString(step["stepName"]);
            string name = ImplHelper.ScalarString("select stepName from " + StepTable(flowType) + " where typeCode=@code and stepCode=@step",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", stepCode));
            // Only step 100 gets the built-in draft name when both lookups are empty; any other
            // unknown step yields an empty string.
            return string.IsNullOrEmpty(name) && stepCode == DraftStep ? "拟稿" : name;
        }

        #endregion

        #region 流转

        /// <summary>
        /// 流转一步：auditType F 通过(到下一步，没有下一步时结束)，R 退回(backStep 大于 0 时到该步骤，否则到步骤的反审步骤或拟稿)，Q 结案；
        /// 返回 "1" 成功，否则为原因
        /// </summary>
        public static string Move(int flowType, string moduleCode, string keyValue, string stepCode, string procedureName, string auditType,
            string remark, string remindOpers, string confirmOpers, int backStep, string userId, string userName)
        {
            DataRow state = GetState(flowType, moduleCode, keyValue);
            // A null audit type means pass. Case does not matter, so "r" acts as "R".
            string type = (auditType ?? "F").ToUpper();
            // 审批结束的记录只能返审(退回)
            bool wasFinished = state != null && ImplHelper.ToInt(state["Finished"], 0) == 1;
            // A finished record may only be returned; pass and close are refused with a message,
            // not an exception.
            if (wasFinished && type != "R")
                return "记录已审批结束!";
            // A missing state row or a non-numeric StepCode means the record is at draft step 100.
            int current = state == null ? DraftStep : ImplHelper.ToInt(state["StepCode"], DraftStep);
            int callerStep = ImplHelper.ToInt(stepCode, current);
            // The caller's step is compared only when stepCode is not blank and the record is not
            // finished. A mismatch means the caller acted on a step the record has already left.
            if (!wasFinished && !string.IsNullOrWhiteSpace(stepCode) && callerStep != current)
                return string.Format("记录当前在步骤[{0}]，不在步骤[{1}]!", current, stepCode);

            int typeId = GetTypeId(flowType, moduleCode, keyValue, state);
            if (typeId <= 0) return "未设置审批方案!";
            DataRow currentStep = GetTypeStep(flowType, moduleCode, typeId, current);
            // Draft records and finished records skip the approver check, so any user may submit
            // from draft or return a finished record.
            if (current != DraftStep && !wasFinished)
            {
                // A non-draft current step must exist in the scheme.
                if (currentStep == null) return "审批方案中没有步骤[" + current + "]!";
                // The operator list stored in the state row takes precedence over the scheme
                // step's operUser.
                string opers = state == null ? "" : Convert.ToString(state["Operators"]);
                if (string.IsNullOrWhiteSpace(opers)) opers = Convert.ToString(currentStep["operUser"]);
                // When both sources are empty, any user may act on the step. Otherwise userId must
                // be among the employee ids resolved from the list.
                if (!string.IsNullOrWhiteSpace(opers) && !FlowOperHelper.Contains(opers, userId))
                    return "[" + userName + "]不是当前步骤的审批人!";
            }

            int target;
            bool finished = false;
            switch (type)
            {
                case "F":
                    // The next step is the smallest step number above the current one in the same
                    // scheme. For example, with steps 110, 120 and 130, a record at 120 goes to
                    // 130, and a record at draft 100 goes to 110.
                    object next = ImplHelper.Scalar("select min(stepCode) from " + TypeStepTable(flowType) + " where typeCode=@code and billType=@type and stepCode>@step",
                        ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@type", typeId), ImplHelper.P("@step", current));
                    // Scalar turns the NULL from min over no rows into null. Passing the last step
                    // therefore finishes the record while it stays on that step.
                    if (next == null)
                    {
                        target = current;
                        finished = true;
                    }
                    else target = Convert.ToInt32(next);
                    break;
                case "R":
                    // Draft has no earlier step to go back to.
                    if (current == DraftStep) return "拟稿状态不能退回!";
                    // An explicit backStep wins. Otherwise the step's stepBackCode is used, and a
                    // missing, zero or non-numeric value means draft 100.
                    target = backStep > 0 ? backStep : ImplHelper.ToInt(currentStep == null ? null : currentStep["stepBackCode"], 0);
                    if (target <= 0) target = DraftStep;
                    // The target must lie before the current step. A finished record may also
                    // return to the step it finished on: finished at 130, a return to 130 is
                    // allowed and a return to 140 is refused.
                    if (wasFinished ? target > current : target >= current) return "只能退回到之前的步骤!";
                    // A draft target needs no scheme row, but any other target must exist in the
                    // scheme.
                    if (target != DraftStep && GetTypeStep(flowType, moduleCode, typeId, target) == null)
                        return "审批方案中没有步骤[" + target + "]!";
                    break;
                case "Q":
                    // Close is allowed only where the current step's row has stepClosed = 1, so a
                    // draft without a configured step row cannot be closed.
                    if (currentStep == null || ImplHelper.ToInt(currentStep["stepClosed"], 0) != 1)
                        return "当前步骤不允许结案!";
                    // Closing keeps the record on its step and marks it finished, the same outcome
                    // as passing the last step.
                    target = current;
                    finished = true;
                    break;
                default:
                    return "未知的审批类型:" + auditType;
            }

            // The target step's operators are handed to the procedure. They are empty when
            // finishing, and also when the target has no scheme row.
            string operators = "";
            if (!finished)
            {
                DataRow targetStep = GetTypeStep(flowType, moduleCode, typeId, target);
                operators = targetStep == null ? "" : Convert.ToString(targetStep["operUser"]);
            }

            // The procedure reports its reason through the @msg output, up to 2000 characters, and
            // its success through the return value.
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000);
            msg.Direction = ParameterDirection.Output;
            SqlParameter ret = new SqlParameter("@return", SqlDbType.Int, 4);
            ret.Direction = ParameterDirection.ReturnValue;
            // A blank procedureName falls back to the bill or base audit procedure by flow type.
            // The from and to step names are looked up here, and the to name is fixed text when
            // the record is finishing.
            BaseImpl.ExecProcedure(string.IsNullOrWhiteSpace(procedureName) ? (flowType == 1 ? "P_BillAudit" : "P_BaseAudit") : procedureName, new[] {
                ImplHelper.P("@FlowType", flowType), ImplHelper.P("@ModuleCode", moduleCode ?? ""), ImplHelper.P("@KeyValue", keyValue ?? ""),
                ImplHelper.P("@TypeId", typeId), ImplHelper.P("@StepCode", current), ImplHelper.P("@StepName", GetStepName(flowType, moduleCode, typeId, current)),
                ImplHelper.P("@ToStepCode", target), ImplHelper.P("@ToStepName", finished ? "结束" : GetStepName(flowType, moduleCode, typeId, target)),
                ImplHelper.P("@Operators", operators), ImplHelper.P("@Finished", finished ? 1 : 0), ImplHelper.P("@AuditType", type),
                ImplHelper.P("@Remark", remark ?? ""), ImplHelper.P("@UserId", userId ?? ""), ImplHelper.P("@UserName", userName ?? ""), msg, ret });
            // Any return value other than 1, including a missing one, means failure. The message,
            // or a generic text, is returned and none of the follow-up writes run.
            if (ImplHelper.ToInt(ret.Value, 0) != 1)
                return string.IsNullOrEmpty(Convert.ToString(msg.Value)) ? "审批失败!" : Convert.ToString(msg.Value);

            // The copied step is -1 for a finished record and the target step otherwise.
            UpdateStepField(moduleCode, keyValue, finished ? -1 : target);
            // Confirm and remind rows are recorded against the step the record moved from, not the
            // target.
            AddConfirms(flowType, moduleCode, keyValue, current, confirmOpers, userName);
            AddReminds(flowType, moduleCode, keyValue, current, remindOpers, remark, userName);
            return "1";
        }

        /// <summary>
        /// 模块配置了步骤字段(DefaultStepField)时，同步记录表中的当前步骤(结束为 -1)；单据表有 {前缀}stepover 列时，结束记 1，否则记 0
        /// </summary>
        private static void UpdateStepField(string moduleCode, string keyValue, int step)
        {
            DataRow config = ImplHelper.Row("select MenuTable,ParmaryKey,DefaultStepField from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
            // Nothing is written unless the module configures DefaultStepField.
            if (config == null || string.IsNullOrWhiteSpace(Convert.ToString(config["DefaultStepField"]))) return;
            string key = Convert.ToString(config["ParmaryKey"]);
            if (string.IsNullOrWhiteSpace(key)) key = BaseImpl.GetBasePrimaryKey(moduleCode);
            ImplHelper.Exec(string.Format("update {0} set {1}=@step where {2}=@key", ImplHelper.SafeName(Convert.ToString(config["MenuTable"])),
                ImplHelper.SafeName(Convert.ToString(config["DefaultStepField"])), ImplHelper.SafeName(key)), ImplHelper.P("@step", step), ImplHelper.P("@key", keyValue ?? ""));
            // The stepover column name is the table's column prefix followed by stepover. The
            // update runs only when the table really has that column.
            string stepOver = BaseImpl.GetColumnPrefix(config["MenuTable"]) + "stepover";
            if (BaseImpl.GetTableColumns(config["MenuTable"]).Columns.Contains(stepOver))
                ImplHelper.Exec(string.Format("update {0} set {1}=@over where {2}=@key", ImplHelper.SafeName(Convert.ToString(config["MenuTable"])), ImplHelper.SafeName(stepOver), ImplHelper.SafeName(key)),
                    ImplHelper.P("@over", step == -1 ? 1 : 0), ImplHelper.P("@key", keyValue ?? ""));
        }

        /// <summary>
        /// 会签(确认)人
        /// </summary>
        private static void AddConfirms(int flowType, string moduleCode, string keyValue, int stepCode, string confirmOpers, string sender)
        {
            // Each entry is resolved to employees, so a role token adds one pending row
            // (ConfirmFlag 0) per role member. A person named twice gets only one row.
            foreach (KeyValuePair<string, string> user in FlowOperHelper.Resolve(confirmOpers))
            {
                ImplHelper.Exec("insert into " + ConfirmTable(flowType) + "(ModuleCode,KeyValue,StepCode,UserId,UserName,ConfirmFlag,Remark,SendUser,CreateDate) values(@code,@key,@step,@uid,@uname,0,'',@send,getdate())",
                    ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", keyValue ?? ""), ImplHelper.P("@step", stepCode),
                    ImplHelper.P("@uid", user.Key), ImplHelper.P("@uname", user.Value), ImplHelper.P("@send", sender ?? ""));
            }
        }

        /// <summary>
        /// 提醒人：写提醒记录并发变更消息(messid 2)
        /// </summary>
        private static void AddReminds(int flowType, string moduleCode, string keyValue, int stepCode, string remindOpers, string remark, string sender)
        {
            // Empty or unresolvable remind text writes nothing and also skips the menu name
            // lookup.
            List<KeyValuePair<string, string>> users = FlowOperHelper.Resolve(remindOpers);
            if (users.Count == 0) return;
            // The menu name is read once and reused in every message; an unknown module gives an
            // empty name.
            string menuName = ImplHelper.ScalarString("select MenuName from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
            foreach (KeyValuePair<string, string> user in users)
            {
                // Each user gets an unread remind row (ReadFlag 0).
                ImplHelper.Exec("insert into P_FlowRemindTab(FlowType,ModuleCode,KeyValue,StepCode,RemindUser,RemindUserName,Remark,SendUser,ReadFlag,CreateDate) values(@type,@code,@key,@step,@uid,@uname,@remark,@send,0,getdate())",
                    ImplHelper.P("@type", flowType), ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", keyValue ?? ""), ImplHelper.P("@step", stepCode),
                    ImplHelper.P("@uid", user.Key), ImplHelper.P("@uname", user.Value), ImplHelper.P("@remark", remark ?? ""), ImplHelper.P("@send", sender ?? ""));
                // Each user also gets a notice with messid 2 and flag 0, which GetNotifys counts
                // as pending. The text is the menu name in brackets, the key, fixed text and the
                // remark.
                ImplHelper.Exec("insert into p_systemNoticeSheet(userid,messid,dllname,modulename,moduleid,stepcode,keyvalue,Msg,AuditMessages,SendUser,PushId,OperateDate,flag) values(@uid,2,@dll,@menu,@code,@step,@key,@msg,@msg,@send,0,getdate(),0)",
                    ImplHelper.P("@uid", user.Key), ImplHelper.P("@dll", AuditDll(flowType)), ImplHelper.P("@menu", menuName), ImplHelper.P("@code", moduleCode ?? ""),
                    ImplHelper.P("@step", stepCode.ToString()), ImplHelper.P("@key", keyValue ?? ""), ImplHelper.P("@msg", string.Format("[{0}]{1} 有变更:{2}", menuName, keyValue, remark)),
                    ImplHelper.P("@send", sender ?? ""));
            }
        }

        #endregion
    }
}
