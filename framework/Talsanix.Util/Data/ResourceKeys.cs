/*
 * Holds the Chinese texts that users see in prompts, wait dialogs and result messages, plus the
 * module names written to the log, as public string constants grouped by area. Because they are
 * const, each value is copied into every calling assembly at compile time, so an edited text only
 * reaches a caller after that caller is rebuilt. Texts that contain {0} or {1} are composite
 * format strings for string.Format. Callers must pass at least as many arguments as the highest
 * placeholder index plus one.
 */
namespace Talsanix.Data
{
    /// <summary>
    /// 界面提示、等待框标题和日志模块名
    /// </summary>
    public static class ResourceKeys
    {
        #region 登录与系统

        /// <summary>
        /// Most messages end in a full-width exclamation mark or question mark. The question forms,
        /// such as ChangeMenu and IsExit, are worded as yes/no confirmations.
        /// </summary>
        public const string Logining = "正在登录，请稍候...";
        public const string LoginFault = "登录失败！";
        public const string LoginModuleName = "登录模块";
        public const string UserLogin = "用户登录";
        public const string AlreadyLogin = "该用户已在其他地方登录！";
        public const string NameOrPasswordError = "用户名或密码错误！";
        public const string UserNameNotNull = "用户名不能为空！";
        public const string UserNotFound = "用户不存在！";
        public const string UnKownMacAddress = "本机MAC地址未登记，不允许登录！";
        public const string UnKownMacAddressTable = "没有找到MAC地址登记表！";
        public const string CheckDataFault = "检查数据失败！";
        public const string CurrentAccountBook = "当前帐套：";
        public const string ChangeMenu = "切换菜单将关闭已打开的页面，是否继续？";
        public const string IsExit = "确定要退出系统吗？";
        /// <summary>
        /// Takes one argument, which is shown inside square brackets:
        /// string.Format(OpenMenuConfirm, "admin") asks whether to open the menu as [admin].
        /// </summary>
        public const string OpenMenuConfirm = "是否以[{0}]的身份打开该菜单？";
        public const string OpenShortCutError = "打开快捷方式出错！";
        public const string NotFoundMenu = "没有找到模块[{0}]的菜单配置！";
        public const string ModuleConfigError = "模块配置错误！";
        public const string ExcuteMoudleFail = "执行模块失败，模块设置不正确！";
        public const string ProcNameSettingFault = "存储过程返回的模块设置错误！";
        public const string DyncmicDllNotFount = "没有找到模块文件！";
        public const string DyncmicDllInitFault = "模块初始化失败！";
        /// <summary>
        /// ParameterError wraps its single argument in square brackets, so the parameter text that
        /// is passed in appears as [value] inside the message.
        /// </summary>
        public const string ParameterError = "参数错误：[{0}]！";
        public const string PhotoViewArgsError = "附件管理参数不完整！";
        public const string UnPurview = "您没有该模块的权限！";
        public const string NotAuthorization = "您没有该操作的权限！";

        #endregion

        #region 服务器与更新

        /// <summary>
        /// ServerConnecting and AutoUpdating end in an ellipsis, which is the form used for
        /// in-progress captions. The failure texts in this group end in an exclamation mark.
        /// </summary>
        public const string ServerConnecting = "正在连接服务器...";
        public const string ServerConnectionFault = "连接服务器失败！";
        public const string UnConnectServer = "无法连接服务器，请检查网络或服务器设置！";
        public const string ServerAddressFault = "服务器地址错误！";
        public const string UnSetServerAddress = "没有设置服务器地址！";
        public const string AutoUpdating = "正在检查更新...";
        public const string UpdateAddressIsNull = "没有设置更新地址！";
        public const string DownLoadUpdateXmlFault = "下载更新配置文件失败！";
        public const string DownLoadUpdateFileFault = "下载更新文件失败！";
        public const string UpdateXmlSettingFault = "更新配置文件设置错误！";
        public const string UpdateError = "更新出错！";

        #endregion

        #region 日志模块名

        /// <summary>
        /// These three values are short labels with no punctuation and no placeholders. They are
        /// module names, not sentences.
        /// </summary>
        public const string BaseModule = "基础资料模块";
        public const string BaseModuleAudit = "基础资料审批模块";
        public const string BillModule = "单据模块";

        #endregion

        #region 通用操作

        /// <summary>
        /// Handing, DataSaving and GridViewSearching are in-progress captions that end in an
        /// ellipsis. The rest of this group are success, failure or confirmation texts.
        /// </summary>
        public const string Handing = "正在处理，请稍候...";
        public const string DataSaving = "正在保存数据...";
        public const string GridViewSearching = "正在查询...";
        public const string OperSuccess = "操作成功！";
        public const string OperFault = "操作失败！";
        public const string SaveSuccess = "保存成功！";
        public const string SaveFault = "保存失败！";
        public const string DeleteSuccess = "删除成功！";
        public const string DeleteFault = "删除失败！";
        /// <summary>
        /// DeleteRows takes the number of selected rows: string.Format(DeleteRows, 3) asks the user
        /// to confirm deleting 3 records.
        /// </summary>
        public const string DeleteRows = "确定要删除选中的{0}条记录吗？";
        public const string CloseSuccess = "结案成功！";
        public const string CloseFail = "结案失败！";
        public const string ConfirmSuccess = "确认成功！";
        public const string ConfirmFail = "确认失败！";
        public const string ApplySuccess = "提交成功！";
        public const string ApplyFault = "提交失败！";
        public const string IsSaveApplyData = "数据已修改，是否保存后再提交？";
        public const string BeforeSaveData = "请先保存数据！";
        public const string UnUpdateData = "数据没有修改！";
        public const string DataChanged = "数据已修改，是否放弃修改？";
        public const string DataNotFount = "没有找到数据！";
        public const string SelectRowIsNull = "请选择一行记录！";
        public const string NotPrimaryKey = "模块没有设置主键！";
        public const string BeforeNotData = "已经是第一条记录！";
        public const string AfterNotData = "已经是最后一条记录！";
        public const string DuplicatedNameError = "名称重复！";
        public const string KeyWordNotNull = "关键字不能为空！";
        public const string NotFoundKeyWord = "没有找到关键字对应的数据！";
        public const string SetRightMenuCondFault = "菜单条件设置错误！";
        public const string CreateSerialNumberFail = "生成流水号失败！";
        public const string DragSelectRow = "确定要添加拖动的记录吗？";
        /// <summary>
        /// DragSuccessCount and DragFaultCount each take one count. After a drag of 5 rows in which
        /// 1 fails, they are formatted with 4 and 1.
        /// </summary>
        public const string DragSuccessCount = "成功关联{0}条记录！";
        public const string DragFaultCount = "{0}条记录关联失败！";
        public const string InsertAppointmentSuccess = "新增排程成功！";
        public const string InsertAppointmentFail = "新增排程失败！";
        public const string UpdateAppointmentSuccess = "修改排程成功！";
        public const string UpdateAppointmentFail = "修改排程失败！";

        #endregion

        #region 审批

        public const string AuditFail = "审核失败！";
        public const string ForcedSuccess = "强制审核成功！";
        /// <summary>
        /// Unlike the other failure texts, ForcedFail puts {0} after the exclamation mark, so its
        /// argument is added to the end of the message. Passing an empty string leaves only the
        /// plain text.
        /// </summary>
        public const string ForcedFail = "强制审核失败！{0}";
        public const string ConfimAuditFailAndReturnBill = "确定不同意并退回该单据吗？";
        public const string NoFindAntiauditBill = "没有找到可以反审的单据！";
        public const string NotSetFlowType = "没有设置审批方案！";
        public const string FlowStepConfigError = "审批步骤配置错误！";
        public const string SelectedFinalNode = "请选择最后一级节点！";

        #endregion

        #region 单据

        /// <summary>
        /// Takes two arguments, a bill type name and a bill number: string.Format(BillInfoTitle,
        /// "Order", "S001") gives Order[单号：S001], with a full-width colon inside the brackets.
        /// </summary>
        public const string BillInfoTitle = "{0}[单号：{1}]";
        public const string BillApply = "确定要提交该单据吗？";
        public const string BillDetailIsNotNull = "单据明细不能为空！";
        public const string AddBillDetailed = "请先添加单据明细！";
        public const string BillRecordRepeat = "单据明细记录重复！";
        public const string BillNotSavedAndNotPrint = "单据没有保存，不能打印！";
        public const string DisSatisfyPrintCond = "单据不满足打印条件！";
        public const string NotFoundPrintFile = "没有找到打印模板！";
        public const string NotFoundBillNo = "没有找到单据号！";
        public const string NotFoundMaterielNo = "没有找到物料编号！";
        public const string NotFountBrpID = "没有找到BOM编号！";
        public const string ProductIsRepet = "产品重复！";
        public const string InputRepeatData = "录入的数据重复！";

        #endregion

        #region 条码

        /// <summary>
        /// Argument order matters here: {0} is the number of barcodes required and {1} is the
        /// number already entered, so string.Format(BarCodeHintMsg, 10, 3) reports 10 required and
        /// 3 entered.
        /// </summary>
        public const string BarCodeHintMsg = "应录入条码{0}个，已录入{1}个";
        public const string BarCodeImportFinish = "条码导入完成！";
        public const string NotFindBarCodeInfo = "没有找到条码信息！";
        public const string InputCountGTR = "录入数量已达到应录数量！";
        public const string IsChangeCurrentCellData = "是否修改当前单元格的数据？";
        public const string IsImportantSelectBarCode = "是否导入选中的条码？";

        #endregion

        #region 附件

        public const string FileNotFound = "文件不存在！";
        public const string NotSelectedFile = "请选择文件！";
        public const string SelectedFileClass = "请选择文件分类！";
        public const string UnableSelectedNode = "不能选择该节点！";
        public const string UnableSelectedLastNode = "只能选择最后一级节点！";
        public const string AttachParmaryKeyIsNull = "附件关联的主键为空！";
        public const string UnionFileExt = "只有图片文件才能设为记录的图片！";
        /// <summary>
        /// LockFileTip, UnLockFileTip and the two success texts below take a file count, so an
        /// argument of 2 gives a prompt about 2 files.
        /// </summary>
        public const string LockFileTip = "确定要锁定选中的{0}个文件吗？";
        public const string UnLockFileTip = "确定要解锁选中的{0}个文件吗？";
        public const string FileDataLockSuccess = "成功锁定{0}个文件！";
        public const string FileDataUnLockSuccess = "成功解锁{0}个文件！";
        public const string FileLockFail = "锁定文件失败！";
        public const string FileUnLockFail = "解锁文件失败！";
        public const string NotSelectLockFile = "请选择要锁定的文件！";
        public const string NotSelectUnLockFile = "请选择要解锁的文件！";
        /// <summary>
        /// These tips put their single argument after a full-width colon. They introduce the files
        /// that could not be processed, so a joined list of file names fits the one {0}.
        /// </summary>
        public const string NotLockFilesTip = "以下文件不能锁定：{0}";
        public const string NotUnLockFilesTip = "以下文件不能解锁：{0}";
        public const string NotFindMatchFile = "没有找到符合条件的文件！";
        public const string NotFindDeleteFile = "没有找到要删除的文件！";
        public const string DeleteFileTip = "确定要删除选中的文件吗？";
        public const string NotDeleteFilesTip = "以下文件不能删除：{0}";

        #endregion
    }
}
