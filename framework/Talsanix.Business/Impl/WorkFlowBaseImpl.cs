/*
 * Exposes the approval flow designer for base data by forwarding every call to WorkFlowStore with
 * flow type 0, which selects the base data step, scheme and scheme-step tables. It keeps no state
 * of its own. The step and scheme editors, the approver resets and the employee, role and
 * department pick lists all read and write through the store.
 */
using System.Data;
using Talsanix.Model;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 基础资料审批流程设计：流程步骤(P_BaseFlowTab)、审批方案(P_BaseFlowTypeTab)与方案步骤(P_BaseFlowTypeStep)、审批人员
    /// </summary>
    public static class WorkFlowBaseImpl
    {
        #region 流程步骤

        public static DataTable GetBaseFlowData(string moduleCode)
        {
            return WorkFlowStore.GetFlowData(0, moduleCode);
        }

        public static bool SaveBaseFlow(BaseflowModel model)
        {
            return WorkFlowStore.SaveFlow(0, model);
        }

        public static bool UpdateBaseFlow(BaseflowModel model)
        {
            return WorkFlowStore.UpdateFlow(0, model);
        }

        #endregion

        #region 审批方案

        public static DataTable GetBaseFlowType(string moduleCode)
        {
            return WorkFlowStore.GetFlowType(0, moduleCode);
        }

        public static DataTable GetBaseFlowTypeStep(string moduleCode, string typeId)
        {
            return WorkFlowStore.GetFlowTypeStep(0, moduleCode, typeId);
        }

        public static bool UpdateBaseFlowTypeStep(BaseflowTypeStepModel model)
        {
            return WorkFlowStore.UpdateTypeStep(0, model);
        }

        /// <summary>
        /// 流程图样式应用到同方案全部步骤
        /// </summary>
        public static bool UpdateAllBaseFlow(BaseflowTypeStepModel model)
        {
            return WorkFlowStore.UpdateAllTypeStep(0, model);
        }

        /// <summary>
        /// 重置该步骤所在方案的审批人员
        /// </summary>
        public static void ResetPurview(string moduleCode, object stepId)
        {
            // A null step id is replaced by 0, so the store still adds its one-scheme filter.
            // ClearPurview clears every scheme of the module only when it receives null.
            WorkFlowStore.ClearPurview(0, moduleCode, stepId ?? 0);
        }

        /// <summary>
        /// 初始化模块全部方案的审批人员
        /// </summary>
        public static void InitPurview(string moduleCode)
        {
            // Passing null makes ClearPurview blank the approvers of every scheme in the module.
            WorkFlowStore.ClearPurview(0, moduleCode, null);
        }

        #endregion

        #region 人员

        /// <summary>
        /// 员工：按部门和姓名/工号模糊过滤(空值不过滤)
        /// </summary>
        public static DataTable GetWorkFlowUsers(string deptId, string keyword)
        {
            // The arguments are handed over in the store's keyword-first order.
            return WorkFlowStore.GetWorkFlowUsers(keyword, deptId);
        }

        public static DataTable GetWorkFlowRole(string keyword)
        {
            return WorkFlowStore.GetWorkFlowRole(keyword);
        }

        public static DataTable GetDeps()
        {
            return WorkFlowStore.GetDeps();
        }

        #endregion
    }
}
