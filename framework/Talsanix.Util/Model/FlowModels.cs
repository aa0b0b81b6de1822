/*
 * Maps rows of the flow step and approval scheme tables onto plain objects. Each row constructor
 * fills every property through RowReader, so a null row or a missing or DBNull column leaves
 * strings empty and integers at 0 instead of throwing. The bill classes derive from the base-data
 * classes and chain to the base constructor. That constructor reads the shared columns first, and
 * the derived constructor then reads its extra columns from the same row. The objects share no
 * state; once built they are ordinary settable property bags.
 */
using System.Data;

namespace Talsanix.Model
{
    /// <summary>
    /// 基础资料流程步骤（P_BaseFlowTab）
    /// </summary>
    public class BaseflowModel
    {
        /// <summary>
        /// Lets callers build a step in code and set its properties one by one. Strings start as
        /// null here, while the row constructor fills missing columns with empty text.
        /// </summary>
        public BaseflowModel()
        {
        }

        public BaseflowModel(DataRow row)
        {
            id = RowReader.Str(row, "id");
            typeCode = RowReader.Str(row, "typeCode");
            // stepCode is read as a number: "3" gives 3 and "True" gives 1. Text that parses as
            // neither, or an empty cell, gives 0, so 0 also stands for an unreadable code.
            stepCode = RowReader.Int(row, "stepCode");
            stepName = RowReader.Str(row, "stepName");
            stepGroup = RowReader.Str(row, "stepGroup");
            stepApplyText = RowReader.Str(row, "stepApplyText");
            stepApplyContent = RowReader.Str(row, "stepApplyContent");
            stepBackText = RowReader.Str(row, "stepBackText");
            stepBackContent = RowReader.Str(row, "stepBackContent");
            stepCloseText = RowReader.Str(row, "stepCloseText");
            stepCloseContent = RowReader.Str(row, "stepCloseContent");
            billModifyFields = RowReader.Str(row, "billModifyFields");
        }

        public string id { get; set; }
        public string typeCode { get; set; }
        public int stepCode { get; set; }
        public string stepName { get; set; }
        public string stepGroup { get; set; }
        public string stepApplyText { get; set; }
        public string stepApplyContent { get; set; }
        public string stepBackText { get; set; }
        public string stepBackContent { get; set; }
        public string stepCloseText { get; set; }
        public string stepCloseContent { get; set; }
        public string billModifyFields { get; set; }
    }

    /// <summary>
    /// 单据流程步骤（P_BillFlowTab）：基础资料流程步骤加上明细字段、上级步骤、分单与测试标志
    /// </summary>
    public class BillflowModel : BaseflowModel
    {
        /// <summary>
        /// Builds a bill step in code with every property unset, the same as the base parameterless
        /// constructor.
        /// </summary>
        public BillflowModel()
        {
        }

        /// <summary>
        /// base(row) runs first and fills the shared step columns; only the four bill-specific
        /// columns are read here.
        /// </summary>
        public BillflowModel(DataRow row) : base(row)
        {
            detailModifyFields = RowReader.Str(row, "detailModifyFields");
            // pStepCode is kept as text, while the inherited stepCode is an int, so comparing the
            // two needs a conversion.
            pStepCode = RowReader.Str(row, "pStepCode");
            stepDivide = RowReader.Str(row, "stepDivide");
            tm_Test = RowReader.Str(row, "tm_Test");
        }

        public string detailModifyFields { get; set; }
        public string pStepCode { get; set; }
        public string stepDivide { get; set; }
        public string tm_Test { get; set; }
    }

    /// <summary>
    /// 基础资料审批方案（P_BaseFlowTypeTab）
    /// </summary>
    public class BaseflowTypeModel
    {
        public BaseflowTypeModel(DataRow row)
        {
            // id goes through RowReader.Int, so a missing or non-numeric id becomes 0.
            id = RowReader.Int(row, "id");
            billTypeName = RowReader.Str(row, "billTypeName");
        }

        public int id { get; set; }
        public string billTypeName { get; set; }
    }

    /// <summary>
    /// 单据审批方案（P_BillFlowTypeTab），列同基础资料审批方案
    /// </summary>
    public class BillflowTypeModel : BaseflowTypeModel
    {
        /// <summary>
        /// Adds no columns: a bill scheme row is read exactly like a base-data scheme row, and the
        /// separate type only tells the two tables apart.
        /// </summary>
        public BillflowTypeModel(DataRow row) : base(row)
        {
        }
    }

    /// <summary>
    /// 基础资料方案步骤（P_BaseFlowTypeStep）
    /// </summary>
    public class BaseflowTypeStepModel
    {
        /// <summary>
        /// Every column is kept as raw text, including codes, sizes and colours, and nothing is
        /// parsed. A cell such as 120 becomes "120", so callers convert where they need numbers.
        /// </summary>
        public BaseflowTypeStepModel(DataRow row)
        {
            id = RowReader.Str(row, "id");
            typeCode = RowReader.Str(row, "typeCode");
            billType = RowReader.Str(row, "billType");
            // Unlike BaseflowModel.stepCode, this stepCode is a string, so an empty cell stays
            // empty instead of becoming 0.
            stepCode = RowReader.Str(row, "stepCode");
            stepName = RowReader.Str(row, "stepName");
            stepGroup = RowReader.Str(row, "stepGroup");
            stepTime = RowReader.Str(row, "stepTime");
            stepBackCode = RowReader.Str(row, "stepBackCode");
            pStepCode = RowReader.Str(row, "pStepCode");
            remindOper = RowReader.Str(row, "remindOper");
            comfirmOper = RowReader.Str(row, "comfirmOper");
            signOper = RowReader.Str(row, "signOper");
            autoStep = RowReader.Str(row, "autoStep");
            SameAudited = RowReader.Str(row, "SameAudited");
            stepClosed = RowReader.Str(row, "stepClosed");
            remindSelect = RowReader.Str(row, "remindSelect");
            viewUser = RowReader.Str(row, "viewUser");
            operUser = RowReader.Str(row, "operUser");
            affirmbak = RowReader.Str(row, "affirmbak");
            flowcharTagId = RowReader.Str(row, "flowcharTagId");
            flowcharWidth = RowReader.Str(row, "flowcharWidth");
            flowcharHeght = RowReader.Str(row, "flowcharHeght");
            FlowCharfillcolor = RowReader.Str(row, "FlowCharfillcolor");
            LeftFlowCharfillcolor = RowReader.Str(row, "LeftFlowCharfillcolor");
            LeftFlowCharWidth = RowReader.Str(row, "LeftFlowCharWidth");
            fontSize = RowReader.Str(row, "fontSize");
            fontWeight = RowReader.Str(row, "fontWeight");
            fontFamily = RowReader.Str(row, "fontFamily");
            flowcharLineHeght = RowReader.Str(row, "flowcharLineHeght");
            LeftFontColor = RowReader.Str(row, "LeftFontColor");
            fontColor = RowReader.Str(row, "fontColor");
        }

        public string id { get; set; }
        public string typeCode { get; set; }
        public string billType { get; set; }
        public string stepCode { get; set; }
        public string stepName { get; set; }
        public string stepGroup { get; set; }
        public string stepTime { get; set; }
        public string stepBackCode { get; set; }
        public string pStepCode { get; set; }
        public string remindOper { get; set; }
        public string comfirmOper { get; set; }
        public string signOper { get; set; }
        public string autoStep { get; set; }
        public string SameAudited { get; set; }
        public string stepClosed { get; set; }
        public string remindSelect { get; set; }
        public string viewUser { get; set; }
        public string operUser { get; set; }
        public string affirmbak { get; set; }
        public string flowcharTagId { get; set; }
        public string flowcharWidth { get; set; }
        public string flowcharHeght { get; set; }
        public string FlowCharfillcolor { get; set; }
        public string LeftFlowCharfillcolor { get; set; }
        public string LeftFlowCharWidth { get; set; }
        public string fontSize { get; set; }
        public string fontWeight { get; set; }
        public string fontFamily { get; set; }
        public string flowcharLineHeght { get; set; }
        public string LeftFontColor { get; set; }
        public string fontColor { get; set; }
    }

    /// <summary>
    /// 单据方案步骤（P_BillFlowTypeStep）：基础资料方案步骤加上终审条件
    /// </summary>
    public class BillflowTypeStepModel : BaseflowTypeStepModel
    {
        /// <summary>
        /// The base constructor reads all shared scheme-step columns first. StepOverCondBak is the
        /// only extra column and is empty when the row lacks it.
        /// </summary>
        public BillflowTypeStepModel(DataRow row) : base(row)
        {
            StepOverCondBak = RowReader.Str(row, "StepOverCondBak");
        }

        public string StepOverCondBak { get; set; }
    }
}
