/*
 * Turns an approval step change into to-do notices. Each instance is fixed to one record key and
 * module, plus the previous push id after an approval. Push closes that earlier push and its open
 * notices, then reads the record's current step and operators from P_FlowStateTab. It then writes
 * a P_FlowPushTab row and inserts one notice per operator, all linked by the new push id. Flow
 * type 0 or 1 selects base data or bill state rows and sets the dll name the notices carry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business
{
    /// <summary>
    /// 审批推送：记录流转后，把待办消息推给当前步骤的操作人(p_systemNoticeSheet)，并结束上一步的推送
    /// </summary>
    public class PushHelper
    {
        #region 构造

        /// <summary>
        /// The key is kept as text; an object key goes through Convert.ToString, so null becomes an
        /// empty string.
        /// </summary>
        private readonly string _keyValue;
        private readonly string _stepCode;
        private readonly string _moduleCode;
        private readonly string _beforeUsers;
        private readonly string _beforeMenuName;
        /// <summary>
        /// Id of the previous push row. A value of 0, which the submit constructor passes, means
        /// there is nothing to close.
        /// </summary>
        private readonly int _beforeId;

        /// <summary>
        /// 单据提交后推送(单据号、步骤、模块代码)
        /// </summary>
        public PushHelper(string billNo, string stepCode, string moduleCode)
            : this(billNo, stepCode, moduleCode, "", "", 0)
        {
        }

        /// <summary>
        /// 审批后推送：beforeId 为上一步推送记录(GetPushedOpers 的 id)
        /// </summary>
        public PushHelper(object keyValue, string stepCode, string moduleCode, string beforeUsers, string beforeMenuName, int beforeId)
        {
            _keyValue = Convert.ToString(keyValue);
            _stepCode = stepCode;
            _moduleCode = moduleCode;
            _beforeUsers = beforeUsers;
            _beforeMenuName = beforeMenuName;
            _beforeId = beforeId;
        }

        #endregion

        #region 推送

        /// <summary>
        /// 基础资料审批推送
        /// </summary>
        public void Push_Base_Oper_Message()
        {
            Push(0, "Talsanix.BaseAccraditation.dll");
        }

        /// <summary>
        /// 单据审批推送
        /// </summary>
        public void Push_Bill_Oper_Message()
        {
            Push(1, "Talsanix.PubAccraditation.dll");
        }

        private void Push(int flowType, string dllName)
        {
            try
            {
                // 上一步的推送结束，相关待办消息一并处理
                if (_beforeId > 0)
                {
                    ImplHelper.Exec("update P_FlowPushTab set Finished=1 where id=@id", ImplHelper.P("@id", _beforeId));
                    // Only notices still at flag 0 are marked handled, so notices handled earlier
                    // keep their own HandleDate.
                    ImplHelper.Exec("update p_systemNoticeSheet set flag=1,HandleDate=getdate() where PushId=@id and flag=0", ImplHelper.P("@id", _beforeId));
                }

                DataRow state = ImplHelper.Row("select StepCode,StepName,Operators,Finished from P_FlowStateTab where FlowType=@type and ModuleCode=@module and KeyValue=@key",
                    ImplHelper.P("@type", flowType), ImplHelper.P("@module", _moduleCode ?? ""), ImplHelper.P("@key", _keyValue));
                // The previous push is closed before this check. It therefore ends even when the
                // flow is finished or has no state row; only the new push is skipped.
                if (state == null || ImplHelper.ToInt(state["Finished"], 0) == 1) return;

                string stepCode = Convert.ToString(state["StepCode"]);
                string operators = Convert.ToString(state["Operators"]);
                // The key of each resolved pair becomes a notice userid. With no operators, no
                // push row is written either.
                List<KeyValuePair<string, string>> users = FlowOperHelper.Resolve(operators);
                if (users.Count == 0) return;

                string menuName = ImplHelper.ScalarString("select MenuName from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", _moduleCode ?? ""));
                // ImplHelper.Insert returns the new push id, and each notice stores it. The next
                // step's PushHelper can then close these notices by passing that id as beforeId.
                int pushId = ImplHelper.Insert("insert into P_FlowPushTab(FlowType,ModuleCode,KeyValue,StepCode,menuname,operators,Finished,PushUser,PushDate) values(@type,@module,@key,@step,@menu,@opers,0,@user,getdate())",
                    "P_FlowPushTab", "id", ImplHelper.P("@type", flowType), ImplHelper.P("@module", _moduleCode ?? ""), ImplHelper.P("@key", _keyValue),
                    ImplHelper.P("@step", stepCode), ImplHelper.P("@menu", menuName), ImplHelper.P("@opers", operators),
                    ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserName)));

                string message = string.Format("[{0}]{1} 待{2}", menuName, _keyValue, state["StepName"]);
                foreach (KeyValuePair<string, string> user in users)
                {
                    // Msg and AuditMessages get the same text, flag 0 marks the notice as
                    // unhandled, and messid is always 0.
                    ImplHelper.Exec("insert into p_systemNoticeSheet(userid,messid,dllname,modulename,moduleid,stepcode,keyvalue,Msg,AuditMessages,SendUser,PushId,OperateDate,flag)"
                        + " values(@userid,0,@dll,@menu,@module,@step,@key,@msg,@msg,@send,@push,getdate(),0)",
                        ImplHelper.P("@userid", user.Key), ImplHelper.P("@dll", dllName), ImplHelper.P("@menu", menuName),
                        ImplHelper.P("@module", _moduleCode ?? ""), ImplHelper.P("@step", stepCode), ImplHelper.P("@key", _keyValue),
                        ImplHelper.P("@msg", message), ImplHelper.P("@send", Convert.ToString(ERPInfo.Instance.UserName)), ImplHelper.P("@push", pushId));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any of the statements are logged here and not rethrown to the
                // caller.
                LogHelper.Instance.WriteError(ex, "推送审批消息出错", LogType.Error);
            }
        }

        #endregion
    }
}
