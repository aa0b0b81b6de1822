/*
 * Holds the table and stored procedure names that approval flows use, with defaults set in the
 * constructors. Base data flows use four names, while bill flows need only a flow record table and
 * a procedure.
 */
namespace Talsanix.Control.Model
{
    /// <summary>
    /// 基础资料审批公共设置：流程相关的表名和存储过程名
    /// </summary>
    public class BaseAuditCommonModel
    {
        #region 属性
        /// <summary>
        /// 流转记录表
        /// </summary>
        public string SystemTabFlowStep { get; set; }
        /// <summary>
        /// 流程步骤表
        /// </summary>
        public string FlowStepTable { get; set; }
        /// <summary>
        /// 确认(会签)表
        /// </summary>
        public string ComfrimTable { get; set; }
        /// <summary>
        /// 审批存储过程
        /// </summary>
        public string ProcedureName { get; set; }
        #endregion

        /// <summary>
        /// Every new instance starts with these defaults. A module with its own flow tables or
        /// procedure overrides them through the setters.
        /// </summary>
        public BaseAuditCommonModel()
        {
            SystemTabFlowStep = "P_SystemTabFlowStep";
            FlowStepTable = "P_BaseFlowTypeStep";
            ComfrimTable = "P_BaseFlowComfirm";
            ProcedureName = "P_BaseAudit";
        }
    }

    /// <summary>
    /// 单据审批公共设置
    /// </summary>
    public class BillAuditCommonModel
    {
        #region 属性
        /// <summary>
        /// 单据流转记录表
        /// </summary>
        public string SystemTabFlowStep { get; set; }
        /// <summary>
        /// 单据审批存储过程
        /// </summary>
        public string ProcedureName { get; set; }
        #endregion

        /// <summary>
        /// The bill defaults are independent of the base data defaults, so the two kinds of flow
        /// record their steps in separate tables.
        /// </summary>
        public BillAuditCommonModel()
        {
            SystemTabFlowStep = "P_BillTabFlowStep";
            ProcedureName = "P_BillAudit";
        }
    }
}
