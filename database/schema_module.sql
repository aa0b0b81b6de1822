-- Talsanix database schema, part 2 (SQL Server T-SQL): module and menu configuration, bills, approval flows,
-- attachments' module settings, production and scheduling (framework/Talsanix.Business: BaseModuleImpl, BillImpl,
-- BaseAuditImpl, BillAuditImpl, WorkFlowBaseImpl, WorkFlowBillImpl, ProduceImpl, PullSampleImpl, ReportImpl, ScheduderImpl).
-- Loaded after schema.sql; batches are split on lines that are just GO.

-- ===== 模块配置 =====

-- 模块 (MainImpl.GetSystemdllTab; modType 1 基础资料 2 单据; BillType 为记录表中审批方案的列; DefaultStepField 为记录表中当前步骤的列)
CREATE TABLE P_SystemDllTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    MenuName nvarchar(50) NULL,
    MenuText nvarchar(50) NULL,
    FormKey varchar(50) NULL,
    MenuSql nvarchar(2000) NULL,
    MenuTable varchar(50) NULL,
    ParmaryKey varchar(50) NULL,
    CondKey varchar(50) NULL,
    MenuAddName nvarchar(50) NULL,
    MenuBmpSpec varchar(20) NULL,
    MenuDirId varchar(50) NULL,
    NewVer int NOT NULL DEFAULT 0,
    PrintType int NOT NULL DEFAULT 0,
    AddEnable int NOT NULL DEFAULT 1,
    AnyAdd int NOT NULL DEFAULT 0,
    CanEdit int NOT NULL DEFAULT 1,
    ToolsName nvarchar(50) NULL,
    modType int NOT NULL DEFAULT 1,
    IsReport int NOT NULL DEFAULT 0,
    BillType varchar(50) NULL,
    DefaultStepField varchar(50) NULL,
    DefaultParmaryField varchar(50) NULL,
    TmpStepField varchar(50) NULL,
    BackSelected varchar(2) NULL DEFAULT '1',
    PrintFile nvarchar(200) NULL,
    PrintSql nvarchar(2000) NULL,
    PrintSql1 nvarchar(2000) NULL,
    PrintSql2 nvarchar(2000) NULL,
    BillPrintType int NOT NULL DEFAULT 0,
    MenuCond nvarchar(500) NULL,
    MobileOrderStr nvarchar(200) NULL,
    DragField varchar(50) NULL,
    SaveAfterSql nvarchar(2000) NULL
)
GO

-- 打印模板 (BaseImpl.GetPrintTemp70)
CREATE TABLE P_PrintTempTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    PrintName nvarchar(50) NULL,
    printFile nvarchar(200) NOT NULL,
    printParams nvarchar(2000) NULL,
    printType int NOT NULL DEFAULT 0,
    sourceType int NOT NULL DEFAULT 0
)
GO

-- 打印记录 (BaseModuleImpl.SavePrintRecord)
CREATE TABLE P_PrintRecordTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NULL,
    TableName varchar(50) NULL,
    KeyValue nvarchar(200) NULL,
    PrintUser nvarchar(50) NULL,
    PrintDate datetime NULL
)
GO

-- 明细页 (PageType 0 明细页, 1 新增界面页签)
CREATE TABLE P_ModuleDetailPageTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    PageType int NOT NULL DEFAULT 0,
    FormKey varchar(50) NULL,
    detailname nvarchar(50) NOT NULL,
    detailsql nvarchar(2000) NULL,
    unionmodule varchar(50) NULL,
    unionparentfield varchar(50) NULL,
    unionvalue varchar(50) NULL,
    orderid int NOT NULL DEFAULT 0,
    isreadonly int NOT NULL DEFAULT 1,
    ischart int NOT NULL DEFAULT 0,
    isexcel int NOT NULL DEFAULT 0,
    isdrag int NOT NULL DEFAULT 0,
    issearch int NOT NULL DEFAULT 0,
    autorefresh int NOT NULL DEFAULT 0,
    isrightvisible int NOT NULL DEFAULT 0,
    DefailtImage varchar(100) NULL
)
GO

-- 附件栏
CREATE TABLE P_ModuleAttachTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    AttachName nvarchar(50) NOT NULL,
    unionModule varchar(50) NULL,
    unionValue varchar(50) NULL,
    DllFileName varchar(100) NULL,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 表格列 (GridKey: 模块代码, LEFT_模块, BILLDETAIL_模块, SOURCE_来源id, BRP_模板id, SPAREBILL_模块, FLOWRECORD, FLOWREMIND, FLOWSIGN, BARCODE, BARCODEIMPORT; PageId 为明细页 id)
CREATE TABLE P_GridColumnTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    GridKey varchar(60) NOT NULL,
    PageId int NOT NULL DEFAULT 0,
    fieldname varchar(50) NOT NULL,
    username nvarchar(50) NULL,
    FieldType int NOT NULL DEFAULT 0,
    isVisible bit NOT NULL DEFAULT 0,
    edit int NOT NULL DEFAULT 0,
    width int NOT NULL DEFAULT 100,
    orderid int NOT NULL DEFAULT 0,
    required int NOT NULL DEFAULT 0,
    defaultdate nvarchar(200) NULL,
    format varchar(50) NULL,
    canCopy int NOT NULL DEFAULT 0,
    formula nvarchar(200) NULL
)
GO

-- 行颜色
CREATE TABLE P_GridRowColorTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    ColorKey varchar(60) NOT NULL,
    rowcond nvarchar(200) NOT NULL,
    rowcolor varchar(20) NOT NULL,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 右键菜单 (ModuleType 为界面类型名; menutype 为菜单动作)
CREATE TABLE P_GridRightMenuTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuKey varchar(60) NOT NULL,
    ModuleType varchar(30) NOT NULL DEFAULT 'Base',
    menuname nvarchar(50) NOT NULL,
    menutype int NOT NULL DEFAULT 0,
    menusql nvarchar(2000) NULL,
    MenuCond nvarchar(500) NULL,
    privilegeoper nvarchar(500) NULL,
    refreshflag int NOT NULL DEFAULT 1,
    confirmmsg nvarchar(200) NULL,
    dllname varchar(100) NULL,
    multirow int NOT NULL DEFAULT 0,
    DefailtImage varchar(100) NULL,
    dllpar1 nvarchar(200) NULL,
    dllpar2 nvarchar(200) NULL,
    dllpar3 nvarchar(200) NULL,
    dllpar4 nvarchar(200) NULL,
    dllpar5 nvarchar(200) NULL,
    dllpar6 nvarchar(2000) NULL,
    dllpar7 nvarchar(2000) NULL,
    dllpar8 nvarchar(2000) NULL,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 左侧树
CREATE TABLE P_LeftTreeFieldTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    fieldsqlid varchar(50) NULL,
    fieldsql nvarchar(2000) NULL,
    fieldname varchar(50) NULL,
    fieldKey varchar(60) NULL,
    fieldsqlname varchar(50) NULL
)
GO

-- 表头控件布局 (MenuCode 为空时为窗体键的公共布局)
CREATE TABLE P_ControlLocationTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FormKey varchar(50) NOT NULL,
    MenuCode varchar(50) NOT NULL DEFAULT '',
    fieldname varchar(50) NOT NULL,
    username nvarchar(50) NULL,
    FieldType int NOT NULL DEFAULT 0,
    ControlTop int NOT NULL DEFAULT 0,
    ControlLeft int NOT NULL DEFAULT 0,
    ControlWidth int NOT NULL DEFAULT 200,
    ControlHeight int NOT NULL DEFAULT 24,
    visible int NOT NULL DEFAULT 0,
    edited int NOT NULL DEFAULT 0,
    required int NOT NULL DEFAULT 0,
    defaultvalue nvarchar(200) NULL,
    datasql nvarchar(2000) NULL,
    valuefield varchar(50) NULL,
    textfield varchar(50) NULL,
    GroupId int NOT NULL DEFAULT 0,
    IsSave int NOT NULL DEFAULT 1,
    orderid int NOT NULL DEFAULT 0,
    refreshsource int NOT NULL DEFAULT 0
)
GO

-- 表头控件分组
CREATE TABLE P_AddGroupTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FormKey varchar(50) NOT NULL,
    GroupId int NOT NULL,
    GroupName nvarchar(50) NOT NULL,
    GroupHeight int NOT NULL DEFAULT 0,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 表头面板大小
CREATE TABLE P_FormSizeTab (
    FormKey varchar(50) NOT NULL PRIMARY KEY,
    width int NOT NULL DEFAULT 800,
    height int NOT NULL DEFAULT 200
)
GO

-- 查询字段 (IsFixed 0 自定义查询, 1 固定查询)
CREATE TABLE P_QueryFieldTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    CondKey varchar(50) NOT NULL,
    IsFixed int NOT NULL DEFAULT 0,
    fieldname varchar(50) NOT NULL,
    username nvarchar(50) NULL,
    FieldType int NOT NULL DEFAULT 0,
    datasql nvarchar(2000) NULL,
    valuefield varchar(50) NULL,
    textfield varchar(50) NULL,
    defaultvalue nvarchar(200) NULL,
    operator varchar(20) NULL DEFAULT 'like',
    orderid int NOT NULL DEFAULT 0
)
GO

-- 图表参数
CREATE TABLE P_ChartParamTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FormKey varchar(50) NOT NULL,
    ChartType varchar(20) NULL,
    Title nvarchar(50) NULL,
    ArgumentField varchar(50) NULL,
    ValueField varchar(50) NULL,
    SeriesField varchar(50) NULL,
    orderid int NOT NULL DEFAULT 0
)
GO

-- ===== 审批流程 =====

-- 审批意见
CREATE TABLE P_SuggestionTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    Mix_apellation nvarchar(100) NOT NULL
)
GO

-- 基础资料流程步骤 (typeCode 为模块代码; 步骤 100 为拟稿)
CREATE TABLE P_BaseFlowTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    typeCode varchar(50) NOT NULL,
    stepCode int NOT NULL,
    stepName nvarchar(50) NOT NULL,
    stepGroup nvarchar(50) NULL,
    stepApplyText nvarchar(50) NULL DEFAULT '审核(&Y)',
    stepApplyContent nvarchar(200) NULL DEFAULT '同意',
    stepBackText nvarchar(50) NULL DEFAULT '反退(&N)',
    stepBackContent nvarchar(200) NULL DEFAULT '不同意',
    stepCloseText nvarchar(50) NULL DEFAULT '结案',
    stepCloseContent nvarchar(200) NULL,
    StepCloseTip nvarchar(200) NULL,
    billModifyFields nvarchar(2000) NULL,
    FlowOperSql nvarchar(2000) NULL DEFAULT 'select 1 where 1=0',
    SuggestionSql nvarchar(2000) NULL DEFAULT 'select Mix_apellation from P_SuggestionTab order by id'
)
GO

-- 单据流程步骤
CREATE TABLE P_BillFlowTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    typeCode varchar(50) NOT NULL,
    stepCode int NOT NULL,
    stepName nvarchar(50) NOT NULL,
    stepGroup nvarchar(50) NULL,
    stepApplyText nvarchar(50) NULL DEFAULT '审核(&Y)',
    stepApplyContent nvarchar(200) NULL DEFAULT '同意',
    stepBackText nvarchar(50) NULL DEFAULT '反退(&N)',
    stepBackContent nvarchar(200) NULL DEFAULT '不同意',
    stepCloseText nvarchar(50) NULL DEFAULT '结案',
    stepCloseContent nvarchar(200) NULL,
    StepCloseTip nvarchar(200) NULL,
    billModifyFields nvarchar(2000) NULL,
    detailModifyFields nvarchar(2000) NULL,
    pStepCode int NULL DEFAULT 0,
    stepDivide nvarchar(50) NULL,
    tm_Test nvarchar(200) NULL,
    FlowOperSql nvarchar(2000) NULL DEFAULT 'select 1 where 1=0',
    SuggestionSql nvarchar(2000) NULL DEFAULT 'select Mix_apellation from P_SuggestionTab order by id'
)
GO

-- 审批方案
CREATE TABLE P_BaseFlowTypeTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    billTypeName nvarchar(50) NOT NULL
)
GO

CREATE TABLE P_BillFlowTypeTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    billTypeName nvarchar(50) NOT NULL
)
GO

-- 方案步骤 (typeCode 模块代码, billType 方案 id; operUser 等为 "姓名," 或 "{&角色&}," 的逗号串)
CREATE TABLE P_BaseFlowTypeStep (
    id int IDENTITY(1,1) PRIMARY KEY,
    typeCode varchar(50) NOT NULL,
    billType int NOT NULL,
    stepCode int NOT NULL,
    stepName nvarchar(50) NOT NULL,
    stepGroup nvarchar(50) NULL,
    stepTime varchar(20) NULL,
    stepBackCode int NULL DEFAULT 0,
    pStepCode int NULL DEFAULT 0,
    remindOper nvarchar(1000) NULL,
    comfirmOper nvarchar(1000) NULL,
    signOper nvarchar(1000) NULL,
    autoStep varchar(2) NULL DEFAULT '0',
    SameAudited varchar(2) NULL DEFAULT '0',
    stepClosed int NULL DEFAULT 0,
    remindSelect varchar(2) NULL DEFAULT '0',
    viewUser nvarchar(1000) NULL,
    operUser nvarchar(1000) NULL,
    affirmbak nvarchar(500) NULL,
    flowcharTagId varchar(10) NULL,
    flowcharWidth varchar(10) NULL,
    flowcharHeght varchar(10) NULL,
    FlowCharfillcolor varchar(20) NULL,
    LeftFlowCharfillcolor varchar(20) NULL,
    LeftFlowCharWidth varchar(10) NULL,
    fontSize varchar(10) NULL,
    fontWeight varchar(20) NULL,
    fontFamily nvarchar(50) NULL,
    flowcharLineHeght varchar(10) NULL,
    LeftFontColor varchar(20) NULL,
    fontColor varchar(20) NULL
)
GO

CREATE TABLE P_BillFlowTypeStep (
    id int IDENTITY(1,1) PRIMARY KEY,
    typeCode varchar(50) NOT NULL,
    billType int NOT NULL,
    stepCode int NOT NULL,
    stepName nvarchar(50) NOT NULL,
    stepGroup nvarchar(50) NULL,
    stepTime varchar(20) NULL,
    stepBackCode int NULL DEFAULT 0,
    pStepCode int NULL DEFAULT 0,
    remindOper nvarchar(1000) NULL,
    comfirmOper nvarchar(1000) NULL,
    signOper nvarchar(1000) NULL,
    autoStep varchar(2) NULL DEFAULT '0',
    SameAudited varchar(2) NULL DEFAULT '0',
    stepClosed int NULL DEFAULT 0,
    remindSelect varchar(2) NULL DEFAULT '0',
    viewUser nvarchar(1000) NULL,
    operUser nvarchar(1000) NULL,
    affirmbak nvarchar(500) NULL,
    StepOverCondBak nvarchar(500) NULL,
    flowcharTagId varchar(10) NULL,
    flowcharWidth varchar(10) NULL,
    flowcharHeght varchar(10) NULL,
    FlowCharfillcolor varchar(20) NULL,
    LeftFlowCharfillcolor varchar(20) NULL,
    LeftFlowCharWidth varchar(10) NULL,
    fontSize varchar(10) NULL,
    fontWeight varchar(20) NULL,
    fontFamily nvarchar(50) NULL,
    flowcharLineHeght varchar(10) NULL,
    LeftFontColor varchar(20) NULL,
    fontColor varchar(20) NULL
)
GO

-- 记录的审批状态 (FlowType 0 基础资料 1 单据; 没有行时在拟稿步骤 100)
CREATE TABLE P_FlowStateTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FlowType int NOT NULL,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    TypeId int NOT NULL,
    StepCode int NOT NULL,
    StepName nvarchar(50) NULL,
    Operators nvarchar(1000) NULL,
    Finished int NOT NULL DEFAULT 0,
    UpdateDate datetime NULL
)
GO

-- 流转记录 (sh 1 通过 0 退回 2 结案)
CREATE TABLE P_SystemTabFlowStep (
    id int IDENTITY(1,1) PRIMARY KEY,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    TypeId int NULL,
    StepCode int NOT NULL,
    StepName nvarchar(50) NULL,
    ToStepCode int NULL,
    ToStepName nvarchar(50) NULL,
    AuditType varchar(2) NOT NULL,
    sh int NOT NULL DEFAULT 1,
    Remark nvarchar(1000) NULL,
    OperUserId varchar(20) NULL,
    OperUser nvarchar(50) NULL,
    OperDate datetime NULL
)
GO

CREATE TABLE P_BillTabFlowStep (
    id int IDENTITY(1,1) PRIMARY KEY,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    TypeId int NULL,
    StepCode int NOT NULL,
    StepName nvarchar(50) NULL,
    ToStepCode int NULL,
    ToStepName nvarchar(50) NULL,
    AuditType varchar(2) NOT NULL,
    sh int NOT NULL DEFAULT 1,
    Remark nvarchar(1000) NULL,
    OperUserId varchar(20) NULL,
    OperUser nvarchar(50) NULL,
    OperDate datetime NULL
)
GO

-- 会签(确认)
CREATE TABLE P_BaseFlowComfirm (
    id int IDENTITY(1,1) PRIMARY KEY,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    StepCode int NULL,
    UserId varchar(20) NOT NULL,
    UserName nvarchar(50) NULL,
    ConfirmFlag int NOT NULL DEFAULT 0,
    Remark nvarchar(1000) NULL,
    SendUser nvarchar(50) NULL,
    CreateDate datetime NULL,
    ConfirmDate datetime NULL
)
GO

CREATE TABLE P_BillFlowComfirm (
    id int IDENTITY(1,1) PRIMARY KEY,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    StepCode int NULL,
    UserId varchar(20) NOT NULL,
    UserName nvarchar(50) NULL,
    ConfirmFlag int NOT NULL DEFAULT 0,
    Remark nvarchar(1000) NULL,
    SendUser nvarchar(50) NULL,
    CreateDate datetime NULL,
    ConfirmDate datetime NULL
)
GO

-- 提醒
CREATE TABLE P_FlowRemindTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FlowType int NOT NULL DEFAULT 0,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    StepCode int NULL,
    RemindUser varchar(20) NOT NULL,
    RemindUserName nvarchar(50) NULL,
    Remark nvarchar(1000) NULL,
    SendUser nvarchar(50) NULL,
    ReadFlag int NOT NULL DEFAULT 0,
    CreateDate datetime NULL,
    ReadDate datetime NULL
)
GO

-- 推送记录 (PushHelper; 每一步推送一次，下一步推送时结束)
CREATE TABLE P_FlowPushTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    FlowType int NOT NULL DEFAULT 0,
    ModuleCode varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    StepCode varchar(20) NULL,
    menuname nvarchar(50) NULL,
    operators nvarchar(1000) NULL,
    Finished int NOT NULL DEFAULT 0,
    PushUser nvarchar(50) NULL,
    PushDate datetime NULL
)
GO

-- 审批界面的附加页签
CREATE TABLE P_AuditAttachTabTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    StepCode varchar(20) NOT NULL DEFAULT '',
    formKey varchar(50) NOT NULL,
    detailname nvarchar(50) NULL,
    detailsql nvarchar(500) NULL,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 审批流转：写状态和流转记录 (BaseAuditImpl.Audit 算出目标步骤后调用)；成功返回 1
CREATE PROCEDURE P_BaseAudit
    @FlowType int,
    @ModuleCode varchar(50),
    @KeyValue nvarchar(200),
    @TypeId int,
    @StepCode int,
    @StepName nvarchar(50),
    @ToStepCode int,
    @ToStepName nvarchar(50),
    @Operators nvarchar(1000),
    @Finished int,
    @AuditType varchar(2),
    @Remark nvarchar(1000),
    @UserId varchar(20),
    @UserName nvarchar(50),
    @msg varchar(2000) OUTPUT
AS
BEGIN
    DECLARE @sh int
    SET @sh = 1
    IF @AuditType = 'R' SET @sh = 0
    IF @AuditType = 'Q' SET @sh = 2
    IF EXISTS (SELECT 1 FROM P_FlowStateTab WHERE FlowType = @FlowType AND ModuleCode = @ModuleCode AND KeyValue = @KeyValue)
        UPDATE P_FlowStateTab SET TypeId = @TypeId, StepCode = @ToStepCode, StepName = @ToStepName, Operators = @Operators, Finished = @Finished, UpdateDate = GETDATE()
        WHERE FlowType = @FlowType AND ModuleCode = @ModuleCode AND KeyValue = @KeyValue
    ELSE
        INSERT INTO P_FlowStateTab (FlowType, ModuleCode, KeyValue, TypeId, StepCode, StepName, Operators, Finished, UpdateDate)
        VALUES (@FlowType, @ModuleCode, @KeyValue, @TypeId, @ToStepCode, @ToStepName, @Operators, @Finished, GETDATE())
    INSERT INTO P_SystemTabFlowStep (ModuleCode, KeyValue, TypeId, StepCode, StepName, ToStepCode, ToStepName, AuditType, sh, Remark, OperUserId, OperUser, OperDate)
    VALUES (@ModuleCode, @KeyValue, @TypeId, @StepCode, @StepName, @ToStepCode, @ToStepName, @AuditType, @sh, @Remark, @UserId, @UserName, GETDATE())
    SET @msg = ''
    RETURN 1
END
GO

-- 单据审批流转
CREATE PROCEDURE P_BillAudit
    @FlowType int,
    @ModuleCode varchar(50),
    @KeyValue nvarchar(200),
    @TypeId int,
    @StepCode int,
    @StepName nvarchar(50),
    @ToStepCode int,
    @ToStepName nvarchar(50),
    @Operators nvarchar(1000),
    @Finished int,
    @AuditType varchar(2),
    @Remark nvarchar(1000),
    @UserId varchar(20),
    @UserName nvarchar(50),
    @msg varchar(2000) OUTPUT
AS
BEGIN
    DECLARE @sh int
    SET @sh = 1
    IF @AuditType = 'R' SET @sh = 0
    IF @AuditType = 'Q' SET @sh = 2
    IF EXISTS (SELECT 1 FROM P_FlowStateTab WHERE FlowType = @FlowType AND ModuleCode = @ModuleCode AND KeyValue = @KeyValue)
        UPDATE P_FlowStateTab SET TypeId = @TypeId, StepCode = @ToStepCode, StepName = @ToStepName, Operators = @Operators, Finished = @Finished, UpdateDate = GETDATE()
        WHERE FlowType = @FlowType AND ModuleCode = @ModuleCode AND KeyValue = @KeyValue
    ELSE
        INSERT INTO P_FlowStateTab (FlowType, ModuleCode, KeyValue, TypeId, StepCode, StepName, Operators, Finished, UpdateDate)
        VALUES (@FlowType, @ModuleCode, @KeyValue, @TypeId, @ToStepCode, @ToStepName, @Operators, @Finished, GETDATE())
    INSERT INTO P_BillTabFlowStep (ModuleCode, KeyValue, TypeId, StepCode, StepName, ToStepCode, ToStepName, AuditType, sh, Remark, OperUserId, OperUser, OperDate)
    VALUES (@ModuleCode, @KeyValue, @TypeId, @StepCode, @StepName, @ToStepCode, @ToStepName, @AuditType, @sh, @Remark, @UserId, @UserName, GETDATE())
    SET @msg = ''
    RETURN 1
END
GO

-- 生成方案步骤：把模块的流程步骤补到方案中(@tagid 0 基础资料 1 单据)；成功返回 0
CREATE PROCEDURE p_systemInsertSpeciesFlowInfo
    @tagid int,
    @Dllcode varchar(50),
    @typeID int,
    @msg varchar(2000) OUTPUT
AS
BEGIN
    IF @tagid = 0
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM P_BaseFlowTypeTab WHERE id = @typeID AND MenuCode = @Dllcode)
        BEGIN
            SET @msg = '审批方案不存在!'
            RETURN -1
        END
        INSERT INTO P_BaseFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser)
        SELECT f.typeCode, @typeID, f.stepCode, f.stepName, f.stepGroup, '', ''
        FROM P_BaseFlowTab f
        WHERE f.typeCode = @Dllcode AND NOT EXISTS (SELECT 1 FROM P_BaseFlowTypeStep s WHERE s.typeCode = @Dllcode AND s.billType = @typeID AND s.stepCode = f.stepCode)
    END
    ELSE
    BEGIN
        IF NOT EXISTS (SELECT 1 FROM P_BillFlowTypeTab WHERE id = @typeID AND MenuCode = @Dllcode)
        BEGIN
            SET @msg = '审批方案不存在!'
            RETURN -1
        END
        INSERT INTO P_BillFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, pStepCode, operUser, viewUser)
        SELECT f.typeCode, @typeID, f.stepCode, f.stepName, f.stepGroup, f.pStepCode, '', ''
        FROM P_BillFlowTab f
        WHERE f.typeCode = @Dllcode AND NOT EXISTS (SELECT 1 FROM P_BillFlowTypeStep s WHERE s.typeCode = @Dllcode AND s.billType = @typeID AND s.stepCode = f.stepCode)
    END
    SET @msg = '生成成功!'
    RETURN 0
END
GO

-- ===== 单据 =====

-- 单据设置 (BillImpl.GetBillInfo; 明细先写入 DetailTable_temp, sysstr 为批次)
CREATE TABLE P_BillConfigTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    FormKey varchar(50) NOT NULL,
    TypeName nvarchar(50) NULL,
    MasterTable varchar(50) NOT NULL,
    DetailTable varchar(50) NULL,
    MasterSql nvarchar(2000) NULL,
    DetailSql nvarchar(2000) NULL,
    PrimaryKey varchar(50) NULL,
    PrimaryDetailKey varchar(50) NULL,
    RtagidKey varchar(50) NULL,
    BillSeq varchar(50) NULL,
    PopupUnionCode varchar(50) NULL DEFAULT '',
    BillSourceIds varchar(200) NULL,
    DetailFormKey varchar(50) NULL,
    PrintFile nvarchar(200) NULL,
    PrintFileType int NOT NULL DEFAULT 0,
    PrintSql nvarchar(2000) NULL,
    PrintSql1 nvarchar(2000) NULL,
    PrintSql2 nvarchar(2000) NULL,
    PrintCond nvarchar(500) NULL,
    BillPrintTag nvarchar(500) NULL,
    ModifyCond nvarchar(500) NULL,
    UpdateDetailCond nvarchar(500) NULL,
    DeleteDetailCond nvarchar(500) NULL,
    DetailDoubleClickTip nvarchar(200) NULL,
    CanCopy int NOT NULL DEFAULT 0,
    CanExport int NOT NULL DEFAULT 1,
    CanImport int NOT NULL DEFAULT 0,
    DefaultAddEmptyRow int NOT NULL DEFAULT 0,
    SaveNullDetail int NOT NULL DEFAULT 0,
    ApplyRefresh int NOT NULL DEFAULT 0,
    PanelHeight int NOT NULL DEFAULT 120,
    PanelWidth int NOT NULL DEFAULT 300,
    ParentHeight int NOT NULL DEFAULT 0,
    NewVer int NOT NULL DEFAULT 0,
    AuditLoadDetailFlag varchar(2) NULL DEFAULT '1',
    BackSelected varchar(2) NULL DEFAULT '1',
    DirId varchar(50) NULL
)
GO

-- 单据来源
CREATE TABLE P_BillSourceTab (
    Id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    sourceType int NOT NULL DEFAULT 0,
    loadbom int NOT NULL DEFAULT 0,
    dragDetailEnable int NOT NULL DEFAULT 0,
    userName nvarchar(50) NULL,
    FormKey varchar(50) NULL,
    sourceKeyField varchar(50) NULL,
    sourceResult varchar(200) NULL,
    SourceSql nvarchar(2000) NULL,
    DetailSql nvarchar(2000) NULL,
    BomSql nvarchar(2000) NULL,
    BomCaption nvarchar(50) NULL,
    DetailEnableCond nvarchar(500) NULL,
    CodeInputSql nvarchar(2000) NULL,
    CodeInputCaption nvarchar(50) NULL,
    CodeInputHint nvarchar(200) NULL,
    SearchDefault varchar(50) NULL,
    DetailEnableMsg nvarchar(500) NULL,
    SaveRefreshFlag int NOT NULL DEFAULT 0,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 来源明细列
CREATE TABLE P_BillSourceDetailTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    sourceId int NOT NULL,
    fieldName varchar(50) NOT NULL,
    userName nvarchar(50) NULL,
    isVisible bit NOT NULL DEFAULT 0,
    orderid int NOT NULL DEFAULT 0
)
GO

-- 单据模板
CREATE TABLE P_BillBrpTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NOT NULL,
    RpName nvarchar(50) NOT NULL
)
GO

-- 单号规则 (前缀 + 日期 + 流水)
CREATE TABLE P_BillSeqTab (
    SeqCode varchar(50) NOT NULL PRIMARY KEY,
    Prefix varchar(20) NULL,
    DateFormat varchar(20) NULL,
    SerialLength int NOT NULL DEFAULT 4,
    CurrentDate varchar(20) NULL,
    CurrentNo int NOT NULL DEFAULT 0
)
GO

-- 单据类型 (028)
CREATE TABLE p_systembilltype (
    id int IDENTITY(1,1) PRIMARY KEY,
    typecode varchar(50) NOT NULL,
    typename nvarchar(50) NOT NULL
)
GO

-- 销售订单(演示单据): 表头
CREATE TABLE P_SaleOrderTab (
    so_billdocument_id varchar(50) NOT NULL PRIMARY KEY,
    so_billdate datetime NULL,
    so_customer nvarchar(100) NULL,
    so_rtagid int NOT NULL DEFAULT 0,
    so_billtype int NULL,
    so_stepcode int NULL DEFAULT 100,
    so_stepover int NULL DEFAULT 0,
    so_printcount int NULL DEFAULT 0,
    so_remark nvarchar(500) NULL,
    brpId int NULL
)
GO

-- 销售订单明细
CREATE TABLE P_SaleOrderDetailTab (
    sd_id int IDENTITY(1,1) PRIMARY KEY,
    sd_billdocument_id varchar(50) NOT NULL,
    sd_lsidx_id int NOT NULL DEFAULT 0,
    sd_productid varchar(50) NULL,
    sd_qty decimal(18,2) NULL DEFAULT 0,
    sd_price decimal(18,2) NULL DEFAULT 0
)
GO

-- 销售订单明细暂存 (保存时按 sysstr 批次转入明细表)
CREATE TABLE P_SaleOrderDetailTab_temp (
    tid int IDENTITY(1,1) PRIMARY KEY,
    sysstr varchar(50) NOT NULL,
    sd_id int NULL,
    sd_billdocument_id varchar(50) NULL,
    sd_lsidx_id int NULL DEFAULT 0,
    sd_productid varchar(50) NULL,
    sd_qty decimal(18,2) NULL DEFAULT 0,
    sd_price decimal(18,2) NULL DEFAULT 0
)
GO

-- 产品
CREATE TABLE P_ProductTab (
    ProductId varchar(50) NOT NULL PRIMARY KEY,
    ProductName nvarchar(100) NOT NULL,
    ProductSpec nvarchar(100) NULL,
    ProductModel nvarchar(100) NULL,
    ProductBrand nvarchar(50) NULL,
    Color nvarchar(20) NULL,
    ProductClassify nvarchar(50) NULL
)
GO

-- 产品结构 (023 来源的 BomSql 按产品读出它的零件)
CREATE TABLE P_ProductBomTab (
    ProductId varchar(50) NOT NULL,
    PartId varchar(50) NOT NULL
)
GO

-- 明细条码 (025 的条码预览按 modid/primaryKey/mxid 读这张表)
CREATE TABLE wms_productBarcode (
    id int IDENTITY(1,1) PRIMARY KEY,
    modid varchar(50) NULL,
    primaryKey varchar(50) NOT NULL,
    mxid varchar(50) NOT NULL,
    uniqueCode varchar(100) NOT NULL,
    ProductId varchar(50) NULL,
    SerialNumber varchar(50) NULL,
    Amount decimal(18,2) NULL DEFAULT 0,
    GroupNo nvarchar(50) NULL,
    JyBillNo varchar(50) NULL,
    CreateUser nvarchar(50) NULL,
    CreateDate datetime NULL
)
GO

-- 生成明细行的产品条码(028 的“生成条码”)：按数量每件一个条码；本行已有条码时返回提示，成功返回 1
CREATE PROCEDURE P_CreateProductBarCode
    @MenuCode varchar(50),
    @BillNo varchar(50),
    @DetailId varchar(50),
    @ProductId varchar(50),
    @Qty decimal(18,2)
AS
BEGIN
    DECLARE @i int, @n int
    IF EXISTS (SELECT 1 FROM wms_productBarcode WHERE modid = @MenuCode AND primaryKey = @BillNo AND mxid = @DetailId)
    BEGIN
        SELECT N'本行条码已生成!'
        RETURN 0
    END
    SET @n = @Qty
    SET @i = 1
    WHILE @i <= @n
    BEGIN
        INSERT INTO wms_productBarcode (modid, primaryKey, mxid, uniqueCode, ProductId, SerialNumber, Amount, CreateDate)
        VALUES (@MenuCode, @BillNo, @DetailId, @BillNo + '-' + @DetailId + '-' + CAST(@i AS varchar(10)), @ProductId, CAST(@i AS varchar(10)), 1, GETDATE())
        SET @i = @i + 1
    END
    SELECT 1
END
GO

-- 物料(演示基础资料，需审批)
CREATE TABLE P_MaterielTab (
    MaterielNo varchar(50) NOT NULL PRIMARY KEY,
    MaterielName nvarchar(100) NOT NULL,
    Spec nvarchar(100) NULL,
    FlowType int NULL,
    StepCode int NULL DEFAULT 100,
    ImageFile nvarchar(200) NULL,
    WorkshopDm varchar(20) NULL
)
GO

-- ===== 生产 =====

-- 拉样记录
CREATE TABLE P_PullSampleTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    gdbillid varchar(50) NOT NULL,
    TmQz varchar(20) NOT NULL,
    qscount int NOT NULL,
    amount decimal(18,2) NULL DEFAULT 0,
    operatorid int NULL,
    operatorname nvarchar(50) NULL,
    bz nvarchar(20) NULL,
    bc nvarchar(20) NULL,
    jtid int NULL,
    CreateDate datetime NULL
)
GO

-- 拉样领用视图 (012)
CREATE VIEW view_BillOutExpendTab AS
SELECT p.gdbillid, p.qscount, p.amount, p.TmQz, p.operatorname, p.CreateDate FROM P_PullSampleTab p
GO

-- 生产卡片 (State 0 未开工 1 生产中 2 暂停 3 已提交)
CREATE TABLE P_ProduceCardTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    CardNo varchar(50) NOT NULL,
    KeyValue varchar(50) NOT NULL,
    State int NOT NULL DEFAULT 0,
    OperUser nvarchar(50) NULL,
    OperDate datetime NULL
)
GO

-- 生产操作记录 (OperType 0 扫描 1 开工 2 暂停 3 提交)
CREATE TABLE P_ProduceRecordTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MenuCode varchar(50) NULL,
    KeyValue varchar(50) NULL,
    CardNo varchar(50) NULL,
    OperType int NOT NULL,
    OperUserId varchar(20) NULL,
    OperUser nvarchar(50) NULL,
    OperDate datetime NULL
)
GO

-- 生产排程日程 (002 按列序映射: 主键, 资源, 主题, 说明, 开始, 结束, 全天, 标签, 地点, 进度, 重复, 提醒, 类型)
CREATE TABLE P_ScheduleTab (
    AptId int IDENTITY(1,1) PRIMARY KEY,
    ResourceId int NULL,
    Subject nvarchar(100) NULL,
    Description nvarchar(500) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    AllDay bit NULL DEFAULT 0,
    Label int NULL DEFAULT 0,
    Location nvarchar(100) NULL,
    PercentComplete int NULL DEFAULT 0,
    RecurrenceInfo nvarchar(1000) NULL,
    ReminderInfo nvarchar(1000) NULL,
    AptType int NULL DEFAULT 0
)
GO

-- ===== 设计文档 (027 Word 生成) =====

-- 要生成文档的模块
CREATE TABLE P_ConveWordTmpTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    modid varchar(50) NOT NULL
)
GO

-- 文档字体设置 (Mid 0 为默认)
CREATE TABLE P_WordFileSetTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    Mid int NOT NULL DEFAULT 0,
    TitleFont1 nvarchar(50) NULL, TitleFontSize1 int NULL, TitleFontBoid1 varchar(5) NULL, TitleFontColor1 varchar(20) NULL,
    TitleFont2 nvarchar(50) NULL, TitleFontSize2 int NULL, TitleFontBoid2 varchar(5) NULL, TitleFontColor2 varchar(20) NULL,
    TitleFont3 nvarchar(50) NULL, TitleFontSize3 int NULL, TitleFontBoid3 varchar(5) NULL, TitleFontColor3 varchar(20) NULL,
    GridHeadFont nvarchar(50) NULL, GridHeadFontSize int NULL, GridHeadFontBoid varchar(5) NULL, GridHeadFontColor varchar(20) NULL,
    TexFontItalic nvarchar(50) NULL, TextFontSize int NULL, Textfontboid varchar(5) NULL, TextfontColor varchar(20) NULL
)
GO

-- 设计文档内容：@tagid 1 模块说明(TABLETYPE 2)，2 表格字段，3 审批步骤，4 表头控件(TABLETYPE 1 表格)；其他为空
CREATE PROCEDURE pr_system_File01
    @modid varchar(15),
    @tagid int,
    @Mid int
AS
BEGIN
    IF @tagid = 1
        SELECT '2' TABLETYPE, MenuName TITLENAME, N'模块代码：' + MenuCode + N'，数据表：' + ISNULL(MenuTable, '') TITLECONTENT, '1' fontmodid, '20' ROWHEIGHT, '' TITLEIMG, '' Cellmerge
        FROM P_SystemDllTab WHERE MenuCode = @modid
    ELSE IF @tagid = 2
        SELECT '1' TABLETYPE, N'表格字段' TITLENAME, '' TITLECONTENT, '2' fontmodid, '20' ROWHEIGHT, '' TITLEIMG, '' Cellmerge, fieldname 字段120, username 名称200
        FROM P_GridColumnTab WHERE GridKey = @modid AND PageId = 0
    ELSE IF @tagid = 3
        SELECT '1' TABLETYPE, N'审批步骤' TITLENAME, '' TITLECONTENT, '2' fontmodid, '20' ROWHEIGHT, '' TITLEIMG, '' Cellmerge, stepCode 编号100, stepName 步骤200
        FROM P_BaseFlowTab WHERE typeCode = @modid
        UNION ALL
        SELECT '1', N'审批步骤', '', '2', '20', '', '', stepCode, stepName FROM P_BillFlowTab WHERE typeCode = @modid
    ELSE IF @tagid = 4
        SELECT '1' TABLETYPE, N'表头控件' TITLENAME, '' TITLECONTENT, '2' fontmodid, '20' ROWHEIGHT, '' TITLEIMG, '' Cellmerge, c.fieldname 字段120, c.username 名称200
        FROM P_ControlLocationTab c WHERE c.FormKey IN (SELECT d.FormKey FROM P_SystemDllTab d WHERE d.MenuCode = @modid)
    ELSE
        SELECT '1' TABLETYPE, '' TITLENAME WHERE 1 = 0
END
GO

-- 拼音首字母 (023 查询；SQL Server 用中文排序规则比较，替身内置同名函数)
CREATE FUNCTION dbo.P_getpy (@str nvarchar(4000))
RETURNS nvarchar(4000)
AS
BEGIN
    DECLARE @word nchar(1), @py nvarchar(4000)
    SET @py = ''
    WHILE LEN(@str) > 0
    BEGIN
        SET @word = LEFT(@str, 1)
        SET @py = @py + (CASE WHEN UNICODE(@word) BETWEEN 19968 AND 40869 THEN (
            SELECT TOP 1 py FROM (
                SELECT 'A' py, N'驁' word UNION ALL SELECT 'B', N'簿' UNION ALL SELECT 'C', N'錯' UNION ALL SELECT 'D', N'鵽'
                UNION ALL SELECT 'E', N'樲' UNION ALL SELECT 'F', N'鰒' UNION ALL SELECT 'G', N'腂' UNION ALL SELECT 'H', N'夻'
                UNION ALL SELECT 'J', N'攈' UNION ALL SELECT 'K', N'穒' UNION ALL SELECT 'L', N'鱳' UNION ALL SELECT 'M', N'旀'
                UNION ALL SELECT 'N', N'桛' UNION ALL SELECT 'O', N'漚' UNION ALL SELECT 'P', N'曝' UNION ALL SELECT 'Q', N'囕'
                UNION ALL SELECT 'R', N'鶸' UNION ALL SELECT 'S', N'蜶' UNION ALL SELECT 'T', N'籜' UNION ALL SELECT 'W', N'鶩'
                UNION ALL SELECT 'X', N'鑂' UNION ALL SELECT 'Y', N'韻' UNION ALL SELECT 'Z', N'咗') t
            WHERE word >= @word COLLATE Chinese_PRC_CS_AS_KS_WS ORDER BY py) ELSE UPPER(@word) END)
        SET @str = RIGHT(@str, LEN(@str) - 1)
    END
    RETURN @py
END
GO
