/*
 * Turns the array of position-based strings that a host passes to a dynamically loaded module into
 * typed settings. The DynamicModel constructor reads positions 0 to 4 as title, user, privilege
 * and module code. Derived constructors then run and read their own positions through Arg, which
 * returns an empty string instead of failing on a short array. DynamicModuleModel also calls
 * ReadModuleArgs, so positions 5 and 6 carry the module ID and code. DynamicBaseInfoModel,
 * DynamicBillInfoModel, DynamicFileManagerModel and DynamicAddModel derive straight from
 * DynamicModel and give those positions other meanings.
 */
using System;

namespace Talsanix.Model
{
    /// <summary>
    /// 动态模块参数的基类：宿主按位置传入参数数组，模块从中取得标题、用户、权限和模块编码。
    /// args[0] 标题 args[1] 用户编号 args[2] 用户名 args[3] 权限 args[4] 模块编码，
    /// 之后的位置由各模块的 Dynamic*Model 解释。
    /// </summary>
    public class DynamicModel
    {
        #region 字段

        /// <summary>
        /// 宿主传入的原始参数
        /// </summary>
        protected string[] Args;

        /// <summary>
        /// 当前记录主键值（按引用传给保存方法，所以是字段）
        /// </summary>
        public string PrimaryValue;

        #endregion

        #region 构造

        /// <summary>
        /// A null array is replaced with an empty one, so Arg and Tail never dereference null. With
        /// a null or empty array, all five values read below become empty strings.
        /// </summary>
        public DynamicModel(string[] args)
        {
            Args = args ?? new string[0];
            FormText = Arg(0);
            UserId = Arg(1);
            UserName = Arg(2);
            Privilege = Arg(3);
            ModuleCode = Arg(4);
            // Every model starts with GridEnum.Base, and no constructor in this file assigns
            // another value.
            GridEnumObj = GridEnum.Base;
        }

        #endregion

        #region 属性

        public string FormText { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// 权限：1 操作，2 只读，3 视同 1，空或 0 无权限
        /// </summary>
        public string Privilege { get; set; }

        public string ModuleCode { get; set; }

        public int ModuleId { get; set; }

        /// <summary>
        /// 只读查看
        /// </summary>
        public bool IsView { get; set; }

        /// <summary>
        /// 明细表格显示查询面板
        /// </summary>
        public bool IsDetailSearch { get; set; }

        public GridEnum GridEnumObj { get; set; }

        /// <summary>
        /// PrimaryValue 的旧写法
        /// </summary>
        public string ParmaryValue
        {
            // ParmaryValue reads and writes the same PrimaryValue field, so a value set through
            // either name is visible through the other.
            get { return PrimaryValue; }
            set { PrimaryValue = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 额外参数：默认为模块编码之后的全部参数
        /// </summary>
        public virtual string[] OtherParams()
        {
            // Returns everything from position 5 on. With 8 args this is Tail(5, 3), which gives
            // positions 5 to 7. With 4 args the count is -1, and Tail returns an empty array.
            return Tail(5, Args.Length - 5);
        }

        /// <summary>
        /// 有权限打开模块
        /// </summary>
        public bool HasPrivilege()
        {
            // Null, empty, whitespace-only and "0" mean no access. Any other text counts as
            // access, including an unknown code such as "9", even though HasReadPrivilege and
            // HasOperPrivilege both return false for that code.
            string privilege = (Privilege ?? "").Trim();
            return privilege.Length > 0 && privilege != "0";
        }

        /// <summary>
        /// 只读权限（不能保存、提交）
        /// </summary>
        public bool HasReadPrivilege()
        {
            // Because of Trim, " 2 " counts as read-only. "02" does not, because the comparison is
            // by exact text, not by number.
            return (Privilege ?? "").Trim() == "2";
        }

        /// <summary>
        /// 操作权限
        /// </summary>
        public bool HasOperPrivilege()
        {
            string privilege = (Privilege ?? "").Trim();
            // "3" is treated the same as "1". "2" and every other value give false here.
            return privilege == "1" || privilege == "3";
        }

        /// <summary>
        /// 取第 index 个参数，不存在时为空串
        /// </summary>
        protected string Arg(int index)
        {
            // Never returns null. Negative indexes, positions past the end of the array and null
            // entries all give an empty string, so derived constructors can read optional
            // positions without checks; for example, Arg(7) on a 6-element array gives "".
            return index >= 0 && index < Args.Length && Args[index] != null ? Args[index] : string.Empty;
        }

        /// <summary>
        /// 从 start 开始最多取 count 个参数
        /// </summary>
        protected string[] Tail(int start, int count)
        {
            // Limits the length to the items that exist after start, and to at least zero. With 9
            // args, Tail(7, 10) gives min(10, 2) = 2 items; with 5 args it gives max(0, min(10,
            // -2)) = 0, which is an empty array.
            int length = Math.Max(0, Math.Min(count, Args.Length - start));
            string[] result = new string[length];
            for (int i = 0; i < length; i++)
            {
                // Reading through Arg turns null entries into empty strings in the result.
                result[i] = Arg(start + i);
            }
            return result;
        }

        /// <summary>
        /// 菜单方式的参数：args[5] 模块ID（数字时），args[6] 模块编码（非空时替换 args[4]）
        /// </summary>
        protected void ReadModuleArgs()
        {
            int moduleId;
            // An empty or non-numeric args[5] leaves ModuleId unchanged, so it stays 0 from
            // construction. " 12 " becomes 12 after Trim.
            if (int.TryParse(Arg(5).Trim(), out moduleId))
            {
                ModuleId = moduleId;
            }
            // A blank args[6] keeps the code read from args[4]. A non-blank one replaces it as it
            // is, without trimming.
            if (!string.IsNullOrWhiteSpace(Arg(6)))
            {
                ModuleCode = Arg(6);
            }
        }

        #endregion
    }

    #region 菜单方式参数的模块：args[5] 模块ID，args[6] 模块编码，args[7..16] 额外参数

    /// <summary>
    /// 菜单方式参数的模块基类
    /// </summary>
    public class DynamicModuleModel : DynamicModel
    {
        public DynamicModuleModel(string[] args) : base(args)
        {
            // This call must come after the base constructor, because it overwrites the ModuleCode
            // that the base read from args[4]. Derived constructors run only after this call
            // returns.
            ReadModuleArgs();
            IsBaseModule = true;
        }

        /// <summary>
        /// 六个参数：标题、用户编号、用户名、权限、模块编码、模块ID
        /// </summary>
        public DynamicModuleModel(string formText, string userId, string userName, string privilege, string moduleCode, string moduleId)
            : this(new string[] { formText, userId, userName, privilege, moduleCode, moduleId })
        {
        }

        /// <summary>
        /// 基础资料模块（默认是；单据模块由调用方设为 false）
        /// </summary>
        public bool IsBaseModule { get; set; }

        public override string[] OtherParams()
        {
            // Returns positions 7 to 16, and never more than 10 items even if the host passes
            // more. A model built with the six-argument constructor has only 6 items, so this is
            // empty.
            return Tail(7, 10);
        }
    }

    public class DynamicModuleDetailModel : DynamicModuleModel
    {
        public DynamicModuleDetailModel(string[] args) : base(args) { }
    }

    public class DynamicModuleDetailModelInfo : DynamicModuleModel
    {
        public DynamicModuleDetailModelInfo(string[] args) : base(args) { }
    }

    public class DynamicGanttModel : DynamicModuleModel
    {
        public DynamicGanttModel(string[] args) : base(args) { }
    }

    public class DynamicExcelModel : DynamicModuleModel
    {
        public DynamicExcelModel(string[] args) : base(args) { }
    }

    public class DynamicSpecModel : DynamicModuleModel
    {
        public DynamicSpecModel(string[] args) : base(args) { }
    }

    public class DynamicWorkflowModel : DynamicModuleModel
    {
        public DynamicWorkflowModel(string[] args) : base(args) { }
    }

    public class DynamicPowerModel : DynamicModuleModel
    {
        public DynamicPowerModel(string[] args) : base(args) { }
    }

    public class DynamicBaseAccraditionModel : DynamicModuleModel
    {
        public DynamicBaseAccraditionModel(string[] args) : base(args) { }
    }

    public class DynamicPubAccraditionModel : DynamicModuleModel
    {
        public DynamicPubAccraditionModel(string[] args) : base(args) { }
    }

    /// <summary>
    /// 引用新增：args[7] 为 "1" 时用多表头表格
    /// </summary>
    public class DynamicPubModelAdd : DynamicModuleModel
    {
        public DynamicPubModelAdd(string[] args) : base(args)
        {
            // Only the exact text "1" turns this on. The six-argument constructor supplies no
            // position 7, so models built that way always have isBandGrid false.
            isBandGrid = Arg(7) == "1";
        }

        public DynamicPubModelAdd(string formText, string userId, string userName, string privilege, string moduleCode, string moduleId)
            : this(new string[] { formText, userId, userName, privilege, moduleCode, moduleId })
        {
        }

        public bool isBandGrid;
    }

    /// <summary>
    /// 明细页：args[7] 控件数据语句
    /// </summary>
    public class DynamicPageDetailModel : DynamicModuleModel
    {
        public DynamicPageDetailModel(string[] args) : base(args)
        {
            ControlSql = Arg(7);
        }

        public string ControlSql { get; set; }
    }

    /// <summary>
    /// 生产工序：args[7] 当前记录主键值
    /// </summary>
    public class DynamicProductionModel : DynamicModuleModel
    {
        public DynamicProductionModel(string[] args) : base(args)
        {
            // The base classes leave PrimaryValue null. Here it becomes args[7], or an empty
            // string when that position is missing.
            PrimaryValue = Arg(7);
        }
    }

    /// <summary>
    /// 拉样：args[7] 工单号
    /// </summary>
    public class DynamicLaYangModel : DynamicModuleModel
    {
        public DynamicLaYangModel(string[] args) : base(args)
        {
            gdbillid = Arg(7);
        }

        public string gdbillid;
    }

    /// <summary>
    /// 文档生成：args[7] 生成对象（单表 / 单据）
    /// </summary>
    public class DynamicAutoWordFile : DynamicModuleModel
    {
        public DynamicAutoWordFile(string[] args) : base(args)
        {
            Var = Arg(7);
        }

        public string Var;
    }

    /// <summary>
    /// 单据：args[12] 主表语句 args[13] 明细语句 args[14] 单据编号
    /// </summary>
    public class DynamicBillModel : DynamicModuleModel
    {
        public DynamicBillModel(string[] args) : base(args)
        {
            // This class does not read positions 7 to 11, but they still appear in OtherParams.
            // OtherParams also returns positions 12 to 14 again, because Tail(7, 10) covers
            // positions 7 to 16.
            BillMasterSql = Arg(12);
            BillDetailSql = Arg(13);
            BillOrderNo = Arg(14);
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillOrderNo;
        /// <summary>
        /// 单据主表
        /// </summary>
        public string BillMasterSql;
        /// <summary>
        /// 单据明细表
        /// </summary>
        public string BillDetailSql;
    }

    public class DynamicBillBrpModel : DynamicBillModel
    {
        public DynamicBillBrpModel(string[] args) : base(args) { }
    }

    /// <summary>
    /// 单据弹出选择：{标题, 用户编号, 用户名, 权限, 模块编码, 模块ID, 弹出关联编码, 行数}
    /// </summary>
    public class DynamicBaseSelectModel : DynamicBillModel
    {
        /// <summary>
        /// In the eight-item layout, ReadModuleArgs also reads position 6, so a non-blank value
        /// there replaces ModuleCode. Positions 12 to 14 are missing in that layout, so the three
        /// bill strings stay empty.
        /// </summary>
        public DynamicBaseSelectModel(string[] args) : base(args) { }
    }

    /// <summary>
    /// 明细条码录入：args[7] 上级单据模块编码 args[8] 单据号 args[9] 明细ID args[10] 产品编号
    /// args[11] 条码数量 args[12] 可录入("1"：添加、删除、导入、扫码) args[13] 不可保存("1")
    /// </summary>
    public class DynamicBillInputBarModel : DynamicModuleModel
    {
        public DynamicBillInputBarModel(string[] args) : base(args)
        {
            ParentDLLCoid = Arg(7);
            BilldocumentId = Arg(8);
            DetailId = Arg(9);
            ProductId = Arg(10);
            decimal count;
            // The text is parsed as a decimal and then cast, so "12.7" becomes 12 by truncation
            // and text that does not parse becomes 0. A value outside the int range makes the cast
            // throw OverflowException.
            CodeCount = decimal.TryParse(Arg(11).Trim(), out count) ? (int)count : 0;
            IsView = Arg(12) == "1";
            IsEdit = Arg(13) == "1";
        }

        public string ParentDLLCoid;
        public string BilldocumentId;
        public string DetailId;
        public string ProductId;
        public int CodeCount;
        public bool IsEdit;
    }

    /// <summary>
    /// 产品条码：args[7] 单据号 args[8] 左侧模块编码 args[9] 新增标志 args[10] 红冲标志
    /// args[11] 新增语句 args[12] 单据语句 args[13] 关闭语句
    /// </summary>
    public class DynamicBarCodeModel : DynamicModuleModel
    {
        public DynamicBarCodeModel(string[] args) : base(args)
        {
            BillDocumentId = Arg(7);
            MoudelId = Arg(8);
            AddFlag = Arg(9);
            isRedFlag = Arg(10);
            AddbtnSql = Arg(11);
            BillbtnSql = Arg(12);
            ClosebtnSql = Arg(13);
        }

        public string BillDocumentId;
        public string MoudelId;
        public string AddFlag;
        public string isRedFlag;
        public string AddbtnSql;
        public string BillbtnSql;
        public string ClosebtnSql;
    }

    #endregion

    #region 审批

    /// <summary>
    /// 审批弹出：args[5] 模块ID args[6] 模块编码 args[7] 步骤 args[8] 主键值 args[9] 确认ID
    /// args[10] "0" 待审 / "1" 已审
    /// </summary>
    public class DynamicBaseAccraditionPopModel : DynamicModuleModel
    {
        public DynamicBaseAccraditionPopModel(string[] args) : base(args)
        {
            StepCode = Arg(7);
            // The key value is stored in the shared PrimaryValue field, so ParmaryValue returns it
            // too.
            PrimaryValue = Arg(8);
            ConfirmId = Arg(9);
            StepOver = Arg(10);
        }

        public string StepCode;
        public string ConfirmId;
        public string StepOver;
    }

    public class DynamicPubAccraditionPopModel : DynamicBaseAccraditionPopModel
    {
        public DynamicPubAccraditionPopModel(string[] args) : base(args) { }
    }

    /// <summary>
    /// 基础资料查看：args[5] 只读("1") args[6] 模块编码 args[7] 主键值
    /// </summary>
    public class DynamicBaseInfoModel : DynamicModel
    {
        public DynamicBaseInfoModel(string[] args) : base(args)
        {
            // This class derives from DynamicModel rather than DynamicModuleModel, so
            // ReadModuleArgs never runs. Position 5 is the read-only flag, ModuleId stays 0, and
            // OtherParams returns positions 5 onward.
            IsView = Arg(5) == "1";
            if (!string.IsNullOrWhiteSpace(Arg(6)))
            {
                ModuleCode = Arg(6);
            }
            PrimaryValue = Arg(7);
        }
    }

    /// <summary>
    /// 单据查看：args[5] 模块编码 args[6] 单据号 args[7] 标题 args[8] 步骤
    /// </summary>
    public class DynamicBillInfoModel : DynamicModel
    {
        public DynamicBillInfoModel(string[] args) : base(args)
        {
            // A blank position 5 keeps the module code read from position 4.
            if (!string.IsNullOrWhiteSpace(Arg(5)))
            {
                ModuleCode = Arg(5);
            }
            BillDocumentId = Arg(6);
            FormTitle = Arg(7);
            StepCode = Arg(8);
        }

        public string BillDocumentId;
        public string FormTitle;
        public string StepCode;
    }

    #endregion

    #region 附件

    /// <summary>
    /// 附件管理：args[5] 主键值 args[6] 只读("1") args[7] 附件目录 args[8] 分类 args[9] 关联图片列
    /// </summary>
    public class DynamicFileManagerModel : DynamicModel
    {
        public DynamicFileManagerModel(string[] args) : base(args)
        {
            // Positions start at 5 here because this class skips ReadModuleArgs. Position 5 goes
            // into the shared PrimaryValue field.
            PrimaryValue = Arg(5);
            IsView = Arg(6) == "1";
            DirId = Arg(7);
            SpeciesValue = Arg(8);
            UnionColName = Arg(9);
        }

        public string DirId;
        public string SpeciesValue;
        public string UnionColName;

        /// <summary>
        /// 可把附件设为记录的图片
        /// </summary>
        public bool IsUnionImage
        {
            // Computed on every read from UnionColName, so a later change to that field changes
            // the result. Null, empty or whitespace-only gives false.
            get { return !string.IsNullOrWhiteSpace(UnionColName); }
        }
    }

    public class DynamicPhotoViewModel : DynamicFileManagerModel
    {
        public DynamicPhotoViewModel(string[] args) : base(args) { }
    }

    #endregion

    #region 新增

    /// <summary>
    /// 新增/修改：args[5] 记录ID（空为新增） args[6] 只读("1") args[7] 上级字段 args[8] 上级值
    /// args[9] 关联字段 args[10] 关联值 args[11] 控件数据语句
    /// </summary>
    public class DynamicAddModel : DynamicModel
    {
        public DynamicAddModel(string[] args) : base(args)
        {
            // This class also skips ReadModuleArgs. ObjectId takes position 5, which holds the
            // module ID in module-style arguments.
            ObjectId = Arg(5);
            IsView = Arg(6) == "1";
            ParentKey = Arg(7);
            ParentValue = Arg(8);
            UnionKey = Arg(9);
            UnionValue = Arg(10);
            ControlSql = Arg(11);
        }

        public string ObjectId;
        public string ParentKey;
        public string ParentValue;
        public string UnionKey;
        public string UnionValue;
        public string ControlSql;
    }

    #endregion
}
