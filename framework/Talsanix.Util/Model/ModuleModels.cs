/*
 * Turns configuration rows into objects describing a module, its attachments, its approval setup
 * and the current approval step. Every constructor reads through RowReader, so missing columns
 * never throw and give empty strings, 0 or a stated default instead. Several constructors then
 * fill blanks from a related column or a fixed label, so later code can rely on those properties
 * being set. BaseAuditModel chains to ModuleModel and adds columns from the same row; the other
 * classes stand alone. BaseAccraditationModel also chooses which key column to use, based on the
 * ModuleType a caller is working in.
 */
using System.Data;

namespace Talsanix.Model
{
    /// <summary>
    /// 模块配置（P_SystemDllTab 的一行）
    /// </summary>
    public class ModuleModel
    {
        public ModuleModel(DataRow row)
        {
            MenuName = RowReader.Str(row, "MenuName");
            MenuText = RowReader.Str(row, "MenuText");
            FormKey = RowReader.Str(row, "FormKey");
            MenuSql = RowReader.Str(row, "MenuSql");
            MenuTable = RowReader.Str(row, "MenuTable");
            ParmaryKey = RowReader.Str(row, "ParmaryKey");
            CondKey = RowReader.Str(row, "CondKey");
            MenuAddName = RowReader.Str(row, "MenuAddName");
            MenuBmpSpec = RowReader.Str(row, "MenuBmpSpec");
            // NewVer and PrintType accept numbers or True/False text; an empty or unreadable cell
            // gives 0.
            NewVer = RowReader.Int(row, "NewVer");
            PrintType = RowReader.Int(row, "PrintType");
            // AddEnable and CanEdit default to true when the column is absent or blank, so a row
            // without them still allows adding and editing. Any non-empty value other than 1 or
            // true turns them off, e.g. "0" or "yes" gives false. AnyAdd defaults to false.
            AddEnable = RowReader.Bool(row, "AddEnable", true);
            AnyAdd = RowReader.Bool(row, "AnyAdd");
            CanEdit = RowReader.Bool(row, "CanEdit", true);
        }

        public string MenuName { get; set; }
        public string MenuText { get; set; }
        public string FormKey { get; set; }
        public string MenuSql { get; set; }
        public string MenuTable { get; set; }
        public string ParmaryKey { get; set; }
        /// <summary>
        /// 自定义查询条件的键
        /// </summary>
        public string CondKey { get; set; }
        /// <summary>
        /// 新增窗口的 DLL
        /// </summary>
        public string MenuAddName { get; set; }
        /// <summary>
        /// 附件分类
        /// </summary>
        public string MenuBmpSpec { get; set; }
        public int NewVer { get; set; }
        public int PrintType { get; set; }
        public bool AddEnable { get; set; }
        public bool AnyAdd { get; set; }
        public bool CanEdit { get; set; }
    }

    /// <summary>
    /// 附件模块配置
    /// </summary>
    public class AttachModuleModel
    {
        public AttachModuleModel(DataRow row)
        {
            FormKey = RowReader.Str(row, "FormKey");
            // Prefers a TableName column and falls back to MenuTable, so rows of either shape
            // work. With a null row it asks for MenuTable, and RowReader returns empty text.
            TableName = RowReader.Str(row, row != null && row.Table.Columns.Contains("TableName") ? "TableName" : "MenuTable");
            ParmaryKey = RowReader.Str(row, "ParmaryKey");
            MenuBmpSpec = RowReader.Str(row, "MenuBmpSpec");
            MenuSql = RowReader.Str(row, "MenuSql");
            CondKey = RowReader.Str(row, "CondKey");
            // ModType is 0 when the column is missing or not numeric, and any other number is kept
            // unchanged.
            ModType = RowReader.Int(row, "modType");
            IsReport = RowReader.Bool(row, "IsReport");
        }

        public string FormKey { get; set; }
        public string TableName { get; set; }
        public string ParmaryKey { get; set; }
        public string MenuBmpSpec { get; set; }
        public string MenuSql { get; set; }
        public string CondKey { get; set; }
        /// <summary>
        /// 1 基础资料 2 单据
        /// </summary>
        public int ModType { get; set; }
        public bool IsReport { get; set; }
    }

    /// <summary>
    /// 基础资料审批的模块配置：模块配置加上审批、附件和打印的列
    /// </summary>
    public class BaseAuditModel : ModuleModel
    {
        /// <summary>
        /// base(row) reads the common module columns first, then this constructor reads the
        /// approval and print columns from the same row.
        /// </summary>
        public BaseAuditModel(DataRow row) : base(row)
        {
            MenuDirId = RowReader.Str(row, "MenuDirId");
            PrefixKey = RowReader.Str(row, "PrefixKey");
            BillType = RowReader.Str(row, "BillType");
            BackSelected = RowReader.Str(row, "BackSelected");
            PrintFile = RowReader.Str(row, "PrintFile");
            PrintSql = RowReader.Str(row, "PrintSql");
            PrintSql1 = RowReader.Str(row, "PrintSql1");
            PrintSql2 = RowReader.Str(row, "PrintSql2");
        }

        public string MenuDirId { get; set; }
        /// <summary>
        /// 列前缀
        /// </summary>
        public string PrefixKey { get; set; }
        /// <summary>
        /// 记录表里审批方案的列
        /// </summary>
        public string BillType { get; set; }
        /// <summary>
        /// 返审时可选步骤
        /// </summary>
        public string BackSelected { get; set; }
        public string PrintFile { get; set; }
        public string PrintSql { get; set; }
        public string PrintSql1 { get; set; }
        public string PrintSql2 { get; set; }
    }

    /// <summary>
    /// 基础资料审批列表的模块配置
    /// </summary>
    public class BaseAccraditationModel
    {
        public BaseAccraditationModel(DataRow row)
        {
            // BillTable and KeyField come from the module columns MenuTable and ParmaryKey, so
            // this class reads the same row shape as ModuleModel under other names.
            BillTable = RowReader.Str(row, "MenuTable");
            KeyField = RowReader.Str(row, "ParmaryKey");
            DefaultParmaryField = RowReader.Str(row, "DefaultParmaryField");
            // An empty DefaultParmaryField falls back to KeyField, so GetParmaryKey returns empty
            // only when ParmaryKey itself is empty.
            if (string.IsNullOrEmpty(DefaultParmaryField))
            {
                DefaultParmaryField = KeyField;
            }
            DefaultStepField = RowReader.Str(row, "DefaultStepField");
            TmpStepField = RowReader.Str(row, "TmpStepField");
            // TmpStepField likewise falls back to DefaultStepField. For example, DefaultStepField
            // "FlowStep" with a blank TmpStepField makes both "FlowStep".
            if (string.IsNullOrEmpty(TmpStepField))
            {
                TmpStepField = DefaultStepField;
            }
            MenuCond = RowReader.Str(row, "MenuCond");
            BillPrintType = RowReader.Int(row, "BillPrintType");
            // ColumnPrefix is never read from the row; it starts empty and changes only through
            // its setter.
            ColumnPrefix = string.Empty;
        }

        public string BillTable { get; set; }
        public string KeyField { get; set; }
        public string DefaultParmaryField { get; set; }
        public string DefaultStepField { get; set; }
        public string TmpStepField { get; set; }
        public string MenuCond { get; set; }
        public string ColumnPrefix { get; set; }
        public int BillPrintType { get; set; }

        /// <summary>
        /// 主键列：主界面用模块主键，其余用默认主键列
        /// </summary>
        public string GetParmaryKey(ModuleType type)
        {
            // Only ModuleType.Main gets the module key. Every other type, None included, gets
            // DefaultParmaryField, which equals KeyField when the row left it blank.
            return type == ModuleType.Main ? KeyField : DefaultParmaryField;
        }
    }

    /// <summary>
    /// 当前审批步骤（按钮文字、提示和语句）
    /// </summary>
    public class AccraditationModel
    {
        public AccraditationModel(DataRow row)
        {
            StepCode = RowReader.Str(row, "stepCode");
            StepApplyText = RowReader.Str(row, "stepApplyText");
            StepCloseText = RowReader.Str(row, "stepCloseText");
            StepCloseTip = RowReader.Str(row, "StepCloseTip");
            BillModifyFields = RowReader.Str(row, "billModifyFields");
            FlowOperSql = RowReader.Str(row, "FlowOperSql");
            SuggestionSql = RowReader.Str(row, "SuggestionSql");
            // Blank button texts fall back to fixed labels so the approve and close buttons always
            // have a caption. StepCloseTip and the SQL properties have no fallback and stay empty.
            if (string.IsNullOrEmpty(StepApplyText))
            {
                StepApplyText = "审核";
            }
            if (string.IsNullOrEmpty(StepCloseText))
            {
                StepCloseText = "关闭";
            }
        }

        public string StepCode { get; set; }
        public string StepApplyText { get; set; }
        public string StepCloseText { get; set; }
        public string StepCloseTip { get; set; }
        public string BillModifyFields { get; set; }
        public string FlowOperSql { get; set; }
        public string SuggestionSql { get; set; }
    }

    /// <summary>
    /// 审批步骤的操作人设置
    /// </summary>
    public class FlowTypeStepModel
    {
        public FlowTypeStepModel(DataRow row)
        {
            OperUser = RowReader.Str(row, "operUser");
            RemindSelect = RowReader.Str(row, "remindSelect");
            // stepClosed is read as a number, so "1" or "True" gives 1 and a blank cell gives 0.
            StepClosed = RowReader.Int(row, "stepClosed");
        }

        public string OperUser { get; set; }
        public string RemindSelect { get; set; }
        public int StepClosed { get; set; }
    }
}
