-- Talsanix database schema (SQL Server T-SQL): tables, views, functions and procedures the jobs need.
-- The SQL Server stand-in (stubs/SqlServer) runs this file into a new database; batches are split on lines that are just GO.

-- 员工表 (login list, FrmLogin)
CREATE TABLE P_EmployeeTab (
    EmployeeId int IDENTITY(1,1) PRIMARY KEY,
    LoginAccount nvarchar(50) NOT NULL,
    EmployeeName nvarchar(50) NOT NULL,
    Password nvarchar(100) NULL,
    sign int NOT NULL DEFAULT 0,
    UseFlag int NOT NULL DEFAULT 1,
    DeptId int NULL,
    SkinName nvarchar(50) NULL,
    LoginFlag int NOT NULL DEFAULT 0,
    LoginMac varchar(200) NULL,
    LoginTime datetime NULL
)
GO

-- 系统参数表 (one row)
CREATE TABLE P_SystemTab (
    SystemId int IDENTITY(1,1) PRIMARY KEY,
    InternetIP varchar(50) NULL,
    LoginPopupFlag int NULL DEFAULT 0,
    BsAttachFlag int NULL DEFAULT 0,
    MacEnabled int NULL DEFAULT 0,
    ForceUpdatePassword int NULL DEFAULT 0,
    VerfyPasswordStrength int NULL DEFAULT 0,
    UpdateAddress nvarchar(200) NULL,
    MesUpdateAddress nvarchar(200) NULL,
    CopyRight nvarchar(200) NULL,
    ClientName nvarchar(100) NULL,
    DesktopUrl nvarchar(200) NULL,
    HeadMenuId varchar(20) NULL,
    DefaultMainTag int NULL DEFAULT 0,
    MemuEventType int NULL DEFAULT 0,
    ShortCutDll nvarchar(100) NULL,
    Version varchar(50) NULL,
    AttachFileAddress nvarchar(200) NULL,
    AttachOpenType int NULL DEFAULT 0,
    ServerAttachPath nvarchar(200) NULL,
    IntervalEnable int NULL DEFAULT 0,
    Interval int NULL DEFAULT 5,
    MesMainType int NULL DEFAULT 0,
    OAUrl nvarchar(200) NULL,
    Erp_ItemInfo nvarchar(200) NULL,
    ERP_WORDTitle nvarchar(200) NULL,
    WORDtAGID int NULL DEFAULT 0
)
GO

-- ===== 系统 (framework/Talsanix.Business: MainImpl, BaseImpl, NoticeImpl, PowerImpl, AttachImpl, LogUtil, PushHelper) =====

-- 账套 (MainImpl.GetLedgerList)
CREATE TABLE P_LedgerTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    ShowName nvarchar(50) NOT NULL,
    IP varchar(50) NULL,
    DBName varchar(50) NULL
)
GO

-- 允许登录的MAC地址 (MainImpl.CheckMacAddress; 没有此表时返回 -1)
CREATE TABLE P_MacAddressTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    MacAddress varchar(50) NOT NULL,
    MachineName nvarchar(50) NULL,
    UseFlag int NOT NULL DEFAULT 1
)
GO

-- 部门
CREATE TABLE P_DepartmentTab (
    DeptId int IDENTITY(1,1) PRIMARY KEY,
    DeptName nvarchar(50) NOT NULL
)
GO

-- 员工视图 (权限设置器)
CREATE VIEW P_employeeBaseView AS
SELECT e.EmployeeId 员工ID, e.LoginAccount 员工工号, e.EmployeeName 员工姓名, d.DeptName 所属部门
FROM P_EmployeeTab e LEFT JOIN P_DepartmentTab d ON d.DeptId = e.DeptId
WHERE e.UseFlag = 1
GO

-- 子系统
CREATE TABLE P_SubSystemTab (
    SubSysId int PRIMARY KEY,
    SubSysName nvarchar(50) NOT NULL,
    UseEd bit NOT NULL DEFAULT 1,
    SubSysTip nvarchar(200) NULL,
    OrderId int NOT NULL DEFAULT 0
)
GO

-- 菜单 (MenuStruct 两位为分组，四位为菜单项；PurviewId 为模块代码)
CREATE TABLE P_FormMenuConfigTab (
    MenuId int IDENTITY(1,1) PRIMARY KEY,
    SubSysId int NOT NULL,
    MenuStruct varchar(10) NOT NULL,
    MenuCaption nvarchar(50) NOT NULL,
    DllFileName varchar(100) NULL,
    PurviewId varchar(50) NULL,
    UrlParams nvarchar(200) NULL,
    MouseOutImg varchar(100) NULL,
    MouseOverImg1 varchar(100) NULL,
    menuRow int NULL,
    StepCodeCond nvarchar(200) NULL,
    BillSourceIds varchar(200) NULL,
    BillFlag int NULL DEFAULT 0
)
GO

-- 主界面左侧菜单分类 (DefaultMainTag=2)
CREATE TABLE P_MenuSpeciesTab (
    smid int IDENTITY(1,1) PRIMARY KEY,
    speciesno varchar(20) NOT NULL,
    speciesname nvarchar(50) NOT NULL
)
GO

-- 快捷通道 (grouptagid 1:快捷操作 2:快捷报表)
CREATE TABLE P_GalleryTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    grouptagid int NOT NULL,
    DllShowCaption nvarchar(50) NOT NULL,
    LMenuId int NULL,
    ObjDll varchar(100) NULL,
    LinkModeTag varchar(50) NULL,
    PurviewId varchar(50) NULL,
    OrderId int NOT NULL DEFAULT 0
)
GO

-- 待办消息 (任务监视工具; PushId 为推送记录)
CREATE TABLE p_systemNoticeSheet (
    id int IDENTITY(1,1) PRIMARY KEY,
    userid varchar(20) NOT NULL,
    messid int NOT NULL DEFAULT 0,
    dllname varchar(100) NULL,
    modulename nvarchar(100) NULL,
    moduleid varchar(50) NULL,
    stepcode varchar(20) NULL,
    keyvalue nvarchar(200) NULL,
    Msg nvarchar(1000) NULL,
    AuditMessages nvarchar(500) NULL,
    SendUser nvarchar(50) NULL,
    PushId int NOT NULL DEFAULT 0,
    OperateDate datetime NULL,
    flag int NOT NULL DEFAULT 0,
    HandleDate datetime NULL
)
GO

-- 角色 (ReadPurview/EditPurview: 逗号分隔的菜单id)
CREATE TABLE P_RoleTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    roleName nvarchar(50) NOT NULL,
    ReadPurview varchar(4000) NULL,
    EditPurview varchar(4000) NULL
)
GO

-- 角色成员
CREATE TABLE P_RoleOperTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    RoleId int NOT NULL,
    EmployeeId int NOT NULL,
    EmployeeCode nvarchar(50) NULL,
    EmployeeName nvarchar(50) NULL,
    DeptName nvarchar(50) NULL
)
GO

-- 角色菜单权限明细 (Purview 1:操作 2:只读)
CREATE TABLE P_RoleMenuPurviewTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    RoleId int NOT NULL,
    MenuId int NOT NULL,
    Purview varchar(2) NOT NULL
)
GO

-- 人员权限
CREATE TABLE P_OperPurviewTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    EmployeeName nvarchar(50) NULL,
    DeptName nvarchar(50) NULL,
    ReadPurview varchar(4000) NULL,
    EditPurview varchar(4000) NULL
)
GO

-- 人员菜单权限明细
CREATE TABLE P_OperMenuPurviewTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    MenuId int NOT NULL,
    Purview varchar(2) NOT NULL
)
GO

-- 用户最终权限 (人员权限与所属角色权限合并; 由 p_SystemSetUserPurview / p_SystemSetRoleUserPurview 计算)
CREATE TABLE P_UserPurviewTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    MenuId int NOT NULL,
    Purview varchar(2) NOT NULL
)
GO

-- 操作日志 (LogUtil.WriteDebug)
CREATE TABLE P_SystemLogTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    ModuleCode varchar(50) NULL,
    OperType nvarchar(50) NULL,
    OperUser nvarchar(50) NULL,
    Content nvarchar(1000) NULL,
    EmployeeId varchar(20) NULL,
    EmployeeName nvarchar(50) NULL,
    MacAddress varchar(200) NULL,
    OperDate datetime NULL
)
GO

-- 附件分类
CREATE TABLE P_AttachSpeciesTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    SpeciesNo varchar(20) NOT NULL,
    SpeciesName nvarchar(50) NOT NULL
)
GO

-- 附件目录 (每条记录一个目录; DirId 为模块的附件目录代码)
CREATE TABLE P_AttachDirectoryTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    DirId varchar(50) NOT NULL,
    KeyValue nvarchar(200) NOT NULL,
    CreateUser varchar(20) NULL,
    CreateDate datetime NULL
)
GO

-- 附件文件
CREATE TABLE P_AttachFileTab (
    fileId int IDENTITY(1,1) PRIMARY KEY,
    parentId varchar(50) NOT NULL,
    SpeciesNo varchar(20) NULL,
    sName nvarchar(200) NOT NULL,
    FilePath nvarchar(500) NULL,
    FileSize int NULL,
    UploadUser nvarchar(50) NULL,
    UploadDate datetime NULL,
    LockFlag int NOT NULL DEFAULT 0,
    LockUser varchar(20) NULL,
    LockDate datetime NULL
)
GO

-- MES 车间
CREATE TABLE P_MesWorkshopTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    no int NOT NULL DEFAULT 0,
    dm varchar(20) NOT NULL,
    mc nvarchar(50) NOT NULL,
    dllcoid varchar(50) NULL
)
GO

-- MES 机台
CREATE TABLE P_MesMachineTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    no int NOT NULL DEFAULT 0,
    WorkshopDm varchar(20) NOT NULL,
    dm varchar(20) NOT NULL,
    mc nvarchar(50) NOT NULL
)
GO

-- MES 班次
CREATE TABLE P_MesClassTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    no int NOT NULL DEFAULT 0,
    mc nvarchar(50) NOT NULL
)
GO

-- MES 员工排班 (登录前带出车间、机台、班次; TipMsg 为登录后提示 "tipmsg=..;filepath=..;params=..")
CREATE TABLE P_MesEmployeeWorkTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    mes_ws_Name nvarchar(50) NULL,
    JtName nvarchar(50) NULL,
    ClassBc nvarchar(50) NULL,
    ClassName nvarchar(50) NULL,
    TipMsg nvarchar(1000) NULL
)
GO

-- MES 登录记录
CREATE TABLE P_MesLoginLogTab (
    id int IDENTITY(1,1) PRIMARY KEY,
    EmployeeId int NOT NULL,
    TypeID int NULL,
    LoginTime datetime NULL
)
GO

-- 人员权限同步：人员权限与所属角色权限合并到 P_UserPurviewTab，成功返回 1
CREATE PROCEDURE p_SystemSetUserPurview
    @operatorid varchar(20),
    @msg varchar(2000) OUTPUT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM P_EmployeeTab WHERE EmployeeId = @operatorid)
    BEGIN
        SET @msg = '人员不存在!'
        RETURN -1
    END
    DELETE FROM P_UserPurviewTab WHERE EmployeeId = @operatorid
    INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview)
    SELECT @operatorid, t.MenuId, MIN(t.Purview)
    FROM (SELECT o.MenuId, o.Purview FROM P_OperMenuPurviewTab o WHERE o.EmployeeId = @operatorid
          UNION ALL
          SELECT r.MenuId, r.Purview FROM P_RoleMenuPurviewTab r, P_RoleOperTab ro WHERE r.RoleId = ro.RoleId AND ro.EmployeeId = @operatorid) t
    GROUP BY t.MenuId
    SET @msg = '同步人员权限成功!'
    RETURN 1
END
GO

-- 角色权限同步：重算该角色全部成员的用户权限，成功返回 0
CREATE PROCEDURE p_SystemSetRoleUserPurview
    @roleid varchar(20),
    @msg varchar(2000) OUTPUT
AS
BEGIN
    DELETE FROM P_UserPurviewTab WHERE EmployeeId IN (SELECT EmployeeId FROM P_RoleOperTab WHERE RoleId = @roleid)
    INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview)
    SELECT t.EmployeeId, t.MenuId, MIN(t.Purview)
    FROM (SELECT o.EmployeeId, o.MenuId, o.Purview FROM P_OperMenuPurviewTab o
          WHERE o.EmployeeId IN (SELECT EmployeeId FROM P_RoleOperTab WHERE RoleId = @roleid)
          UNION ALL
          SELECT ro.EmployeeId, r.MenuId, r.Purview FROM P_RoleMenuPurviewTab r, P_RoleOperTab ro
          WHERE r.RoleId = ro.RoleId AND ro.EmployeeId IN (SELECT EmployeeId FROM P_RoleOperTab WHERE RoleId = @roleid)) t
    GROUP BY t.EmployeeId, t.MenuId
    SET @msg = '同步角色权限成功!'
    RETURN 0
END
GO

-- MES 登录前：按员工带出车间、机台、班次
CREATE PROCEDURE P_MesLoginBefore
    @operatorid varchar(20),
    @scanCode varchar(50)
AS
BEGIN
    SELECT mes_ws_Name, JtName, ClassBc, ClassName FROM P_MesEmployeeWorkTab WHERE EmployeeId = @operatorid
END
GO

-- MES 登录后：记录登录，返回 -1 时不允许登录；@msg 为登录后提示
CREATE PROCEDURE P_Login_AfterPr
    @operatorid varchar(20),
    @TypeID int,
    @msg varchar(2000) OUTPUT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM P_EmployeeTab WHERE EmployeeId = @operatorid AND UseFlag = 1)
    BEGIN
        SET @msg = '工号不存在或已停用!'
        RETURN -1
    END
    INSERT INTO P_MesLoginLogTab (EmployeeId, TypeID, LoginTime) VALUES (@operatorid, @TypeID, GETDATE())
    SET @msg = ''
    SELECT @msg = ISNULL(TipMsg, '') FROM P_MesEmployeeWorkTab WHERE EmployeeId = @operatorid
    RETURN 0
END
GO
