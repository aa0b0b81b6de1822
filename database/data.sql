-- Talsanix seed data (SQL Server T-SQL): the rows a new database starts with.
-- The SQL Server stand-in (stubs/SqlServer) runs this file after schema.sql; batches are split on lines that are just GO.

INSERT INTO P_EmployeeTab (LoginAccount, EmployeeName, Password, sign, UseFlag) VALUES ('admin', N'管理员', '', 0, 1)
INSERT INTO P_EmployeeTab (LoginAccount, EmployeeName, Password, sign, UseFlag) VALUES ('zhangsan', N'张三', '', 0, 1)
INSERT INTO P_EmployeeTab (LoginAccount, EmployeeName, Password, sign, UseFlag) VALUES ('lisi', N'李四', '', 0, 0)
GO

INSERT INTO P_SystemTab (InternetIP, LoginPopupFlag, BsAttachFlag) VALUES ('127.0.0.1', 1, 0)
GO

-- ===== 系统 (framework/Talsanix.Business) =====
UPDATE P_SystemTab SET CopyRight = N'Copyright © Talsanix', ClientName = N'演示客户', Version = '2.0.0', DefaultMainTag = 0, MemuEventType = 0,
    MacEnabled = 0, ForceUpdatePassword = 0, VerfyPasswordStrength = 0, Interval = 5, IntervalEnable = 0, MesMainType = 0, AttachOpenType = 0
-- 帮助文档与流程图页面的地址 (本机)
UPDATE P_SystemTab SET OAUrl = 'http://127.0.0.1'
GO

INSERT INTO P_LedgerTab (ShowName, IP, DBName) VALUES (N'演示账套', '127.0.0.1', 'Talsanix')
INSERT INTO P_LedgerTab (ShowName, IP, DBName) VALUES (N'测试账套', '127.0.0.1', 'TalsanixTest')
GO

INSERT INTO P_MacAddressTab (MacAddress, MachineName, UseFlag) VALUES ('00-11-22-33-44-55', N'演示机器', 1)
GO

INSERT INTO P_DepartmentTab (DeptName) VALUES (N'管理部')
INSERT INTO P_DepartmentTab (DeptName) VALUES (N'生产部')
UPDATE P_EmployeeTab SET DeptId = 1 WHERE LoginAccount = 'admin'
UPDATE P_EmployeeTab SET DeptId = 2 WHERE LoginAccount <> 'admin'
GO

INSERT INTO P_SubSystemTab (SubSysId, SubSysName, UseEd, SubSysTip, OrderId) VALUES (1, N'系统管理', 1, N'权限、审批流程与附件', 1)
INSERT INTO P_SubSystemTab (SubSysId, SubSysName, UseEd, SubSysTip, OrderId) VALUES (2, N'生产管理', 1, N'生产计划与车间执行', 2)
INSERT INTO P_SubSystemTab (SubSysId, SubSysName, UseEd, SubSysTip, OrderId) VALUES (3, N'客户关系', 0, N'未启用', 3)
GO

INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '01', N'系统设置', NULL, NULL)
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0101', N'权限设置', 'Talsanix.PubPower.dll', 'SYS_POWER')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId, UrlParams) VALUES (1, '0102', N'基础资料审批流程', 'Talsanix.BaseWorkflow.dll', 'SYS_BASEFLOW', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId, UrlParams) VALUES (1, '0103', N'单据审批流程', 'Talsanix.Workflow.dll', 'SYS_BILLFLOW', 'SO01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0104', N'附件管理', 'Talsanix.PhotoView.dll', '2005_1')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (2, '01', N'生产计划', NULL, NULL)
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (2, '0101', N'生产排程', 'Talsanix.Gantt.dll', 'MES_GANTT')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (2, '0102', N'开工', 'Talsanix.MesStart.dll', 'MESCS01_1')
GO

INSERT INTO P_MenuSpeciesTab (speciesno, speciesname) VALUES ('01', N'系统管理')
INSERT INTO P_MenuSpeciesTab (speciesno, speciesname) VALUES ('02', N'生产管理')
GO

INSERT INTO P_GalleryTab (EmployeeId, grouptagid, DllShowCaption, LMenuId, ObjDll, LinkModeTag, PurviewId, OrderId) VALUES (1, 1, N'权限设置', 2, 'Talsanix.PubPower.dll', '', 'SYS_POWER', 1)
INSERT INTO P_GalleryTab (EmployeeId, grouptagid, DllShowCaption, LMenuId, ObjDll, LinkModeTag, PurviewId, OrderId) VALUES (1, 2, N'生产排程', 7, 'Talsanix.Gantt.dll', '', 'MES_GANTT', 1)
GO

-- 角色与权限：管理员角色拥有全部菜单的操作权限，admin 在该角色中
INSERT INTO P_RoleTab (roleName, ReadPurview, EditPurview) VALUES (N'系统管理员', '', '2,3,4,5,7,8,')
INSERT INTO P_RoleTab (roleName, ReadPurview, EditPurview) VALUES (N'车间主管', '7,', '8,')
INSERT INTO P_RoleOperTab (RoleId, EmployeeId, EmployeeCode, EmployeeName, DeptName) VALUES (1, 1, 'admin', N'管理员', N'管理部')
INSERT INTO P_RoleOperTab (RoleId, EmployeeId, EmployeeCode, EmployeeName, DeptName) VALUES (2, 2, 'zhangsan', N'张三', N'生产部')
INSERT INTO P_RoleMenuPurviewTab (RoleId, MenuId, Purview) SELECT 1, MenuId, '1' FROM P_FormMenuConfigTab WHERE MenuStruct LIKE '____'
INSERT INTO P_RoleMenuPurviewTab (RoleId, MenuId, Purview) VALUES (2, 7, '2')
INSERT INTO P_RoleMenuPurviewTab (RoleId, MenuId, Purview) VALUES (2, 8, '1')
INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview) SELECT 1, MenuId, '1' FROM P_FormMenuConfigTab WHERE MenuStruct LIKE '____'
INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview) VALUES (2, 7, '2')
INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview) VALUES (2, 8, '1')
GO

INSERT INTO P_AttachSpeciesTab (SpeciesNo, SpeciesName) VALUES ('01', N'图片')
INSERT INTO P_AttachSpeciesTab (SpeciesNo, SpeciesName) VALUES ('0101', N'产品图片')
INSERT INTO P_AttachSpeciesTab (SpeciesNo, SpeciesName) VALUES ('02', N'文档')
GO

INSERT INTO P_MesWorkshopTab (no, dm, mc, dllcoid) VALUES (1, 'CJ01', N'一车间', 'MESCS01_1')
INSERT INTO P_MesWorkshopTab (no, dm, mc, dllcoid) VALUES (2, 'CJ02', N'二车间', 'MESCS01_1')
INSERT INTO P_MesMachineTab (no, WorkshopDm, dm, mc) VALUES (1, 'CJ01', 'JT0101', N'1号机')
INSERT INTO P_MesMachineTab (no, WorkshopDm, dm, mc) VALUES (2, 'CJ01', 'JT0102', N'2号机')
INSERT INTO P_MesMachineTab (no, WorkshopDm, dm, mc) VALUES (1, 'CJ02', 'JT0201', N'3号机')
INSERT INTO P_MesClassTab (no, mc) VALUES (1, N'白班')
INSERT INTO P_MesClassTab (no, mc) VALUES (2, N'夜班')
INSERT INTO P_MesEmployeeWorkTab (EmployeeId, mes_ws_Name, JtName, ClassBc, ClassName) VALUES (2, N'一车间', N'1号机', N'白班', N'甲班')
GO

-- 消息提醒：未处理的审批(MainImpl.GetNotifys 按 moduleid 汇总到主界面菜单的待办数，008 任务监视工具列出)
INSERT INTO p_systemNoticeSheet (userid, messid, dllname, modulename, moduleid, stepcode, keyvalue, AuditMessages, SendUser, OperateDate, flag) VALUES ('1', 0, 'Talsanix.BaseAccraditation.dll', N'物料审批', 'MAT01', '300', 'M0001', N'物料 M0001 螺丝 待总经理审批', N'张三', '2026-01-05 09:00:00', 0)
INSERT INTO p_systemNoticeSheet (userid, messid, dllname, modulename, moduleid, stepcode, keyvalue, AuditMessages, SendUser, OperateDate, flag) VALUES ('1', 0, 'Talsanix.BaseAccraditation.dll', N'物料审批', 'MAT01', '300', 'M0002', N'物料 M0002 螺母 待总经理审批', N'张三', '2026-01-05 09:30:00', 0)
INSERT INTO p_systemNoticeSheet (userid, messid, dllname, modulename, moduleid, stepcode, keyvalue, AuditMessages, SendUser, OperateDate, flag) VALUES ('1', 2, 'Talsanix.BaseAccraditation.dll', N'物料审批', 'MAT01', '', 'M0001', N'物料 M0001 螺丝 资料已变更', N'张三', '2026-01-05 11:00:00', 0)
INSERT INTO p_systemNoticeSheet (userid, messid, dllname, modulename, moduleid, stepcode, keyvalue, Msg, AuditMessages, SendUser, OperateDate, flag) VALUES ('2', 1, NULL, N'生产排程', 'MES_GANTT', '', '', N'一车间 1号机 排程已调整', N'一车间 1号机 排程已调整', N'管理员', '2026-01-05 10:00:00', 0)
GO
