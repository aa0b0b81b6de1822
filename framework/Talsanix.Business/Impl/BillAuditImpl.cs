/*
 * Reads bill approval settings: a module's flow step settings by step, the module's audit
 * properties from its system config row (MenuTable and ParmaryKey aliased as BillTable and
 * KeyField), the operators a step was pushed to through BaseAuditImpl with flow type 1, and the
 * approval grid columns under the SPAREBILL_ key prefix.
 */
using System;
using System.Data;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 单据审批：步骤设置、审批属性、推送人、单据审批表格列
    /// </summary>
    public static class BillAuditImpl
    {
        #region 审批设置

        /// <summary>
        /// 单据流程步骤设置
        /// </summary>
        public static DataRow GetBillFlowData(string moduleCode, string stepCode)
        {
            // A non-numeric stepCode becomes step 0.
            return ImplHelper.Row("select * from P_BillFlowTab where typeCode=@code and stepCode=@step",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@step", ImplHelper.ToInt(stepCode, 0)));
        }

        /// <summary>
        /// 审批属性(模块配置行：BillTable, KeyField, BillPrintType …)
        /// </summary>
        public static DataRow GetPubAuditProperty(string moduleCode)
        {
            return ImplHelper.Row("select *,MenuTable BillTable,ParmaryKey KeyField from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 推送给当前步骤审批人的记录(menuname, operators, id)
        /// </summary>
        public static DataRow GetPushedOpers(object billId, string stepCode)
        {
            // Flow type 1 selects bills, and billId is converted with Convert.ToString.
            return BaseAuditImpl.GetPushedOpers(1, Convert.ToString(billId), stepCode);
        }

        /// <summary>
        /// 单据审批主表格的列
        /// </summary>
        public static DataTable GetSpareBillColumns(string moduleCode, object userName)
        {
            return BaseModuleImpl.GetGridColumns("SPAREBILL_" + moduleCode, 0);
        }

        #endregion
    }
}
