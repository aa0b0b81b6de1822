/*
 * Exposes the approval flow designer for bills by forwarding every call to WorkFlowStore with flow
 * type 1, which selects the bill step, scheme and scheme-step tables. With that type the store
 * also writes the bill-only step columns, and StepOverCondBak on scheme steps. The people pick
 * lists run the same queries the base data designer uses.
 */
using System.Data;
using Talsanix.Model;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 单据审批流程设计：流程步骤(P_BillFlowTab)、审批方案(P_BillFlowTypeTab)与方案步骤(P_BillFlowTypeStep)、审批人员
    /// </summary>
    public static class WorkFlowBillImpl
    {
        #region 流程步骤

        public static DataTable GetBillFlowData(string moduleCode)
        {
            return WorkFlowStore.GetFlowData(1, moduleCode);
        }

        public static bool SaveBillFlow(BillflowModel model)
        {
            return WorkFlowStore.SaveFlow(1, model);
        }

        public static bool UpdateBillFlow(BillflowModel model)
        {
            return WorkFlowStore.UpdateFlow(1, model);
        }

        #endregion

        #region 审批方案

        public static DataTable GetBillFlowType(string moduleCode)
        {
            return WorkFlowStore.GetFlowType(1, moduleCode);
        }

        public static DataTable GetBillFlowTypeStep(string moduleCode, string typeId)
        {
            return WorkFlowStore.GetFlowTypeStep(1, moduleCode, typeId);
        }

        public static bool UpdateBillFlowTypeStep(BillflowTypeStepModel model)
        {
            return WorkFlowStore.UpdateTypeStep(1, model);
        }

        /// <summary>
        /// 流程图样式应用到同方案全部步骤
        /// </summary>
        public static bool UpdateAllBillFlow(BaseflowTypeStepModel model)
        {
            // Only the chart style members and affirmbak found on the model are copied to every
            // step of its scheme.
            return WorkFlowStore.UpdateAllTypeStep(1, model);
        }

        /// <summary>
        /// 重置该步骤所在方案的审批人员
        /// </summary>
        public static void ResetPurview(string moduleCode, object stepId)
        {
            // A null step id is replaced by 0, which keeps the one-scheme filter; only a real null
            // clears every scheme.
            WorkFlowStore.ClearPurview(1, moduleCode, stepId ?? 0);
        }

        /// <summary>
        /// 初始化模块全部方案的审批人员
        /// </summary>
        public static void InitPurview(string moduleCode)
        {
            // Null reaches ClearPurview here, so every scheme of the module loses its approvers.
            WorkFlowStore.ClearPurview(1, moduleCode, null);
        }

        #endregion

        #region 人员

        /// <summary>
        /// 员工：按部门和姓名/工号模糊过滤(空值不过滤)
        /// </summary>
        public static DataTable GetWorkFlowUsers(string deptId, string keyword)
        {
            // The arguments are reordered to match the store's keyword-then-department signature.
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
