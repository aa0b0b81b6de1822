-- Talsanix seed data, part 2 (SQL Server T-SQL): demonstration modules, bills, approval flows and production rows.
-- Loaded after data.sql; batches are split on lines that are just GO.

-- ===== 菜单与权限 =====
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '02', N'基础资料', NULL, NULL)
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0201', N'物料档案', 'Talsanix.PubModuleDetailInfo.dll', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId, BillFlag) VALUES (1, '0202', N'销售订单', 'Talsanix.PubBill.dll', 'SO01', 0)
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0203', N'物料审批', 'Talsanix.BaseAccraditation.dll', 'MAT01')
GO
INSERT INTO P_RoleMenuPurviewTab (RoleId, MenuId, Purview) SELECT 1, MenuId, '1' FROM P_FormMenuConfigTab WHERE PurviewId IN ('MAT01', 'SO01')
INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview) SELECT 1, MenuId, '1' FROM P_FormMenuConfigTab WHERE PurviewId IN ('MAT01', 'SO01')
UPDATE P_RoleTab SET EditPurview = '2,3,4,5,7,8,10,11,12,' WHERE id = 1
GO

-- ===== 模块 =====
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, MenuAddName, MenuBmpSpec, MenuDirId, modType, BillType, DefaultStepField, PrintType, MobileOrderStr, DragField)
VALUES ('MAT01', N'物料档案', N'物料档案', 'F_MAT01', 'select * from P_MaterielTab where 1=1', 'P_MaterielTab', 'MaterielNo', 'F_MAT01', N'新增物料', '01', 'MAT01', 1, 'FlowType', 'StepCode', 0, ' order by MaterielNo', 'WorkshopDm')
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, MenuAddName, MenuDirId, modType, BillType, DefaultStepField, BillPrintType)
VALUES ('SO01', N'销售订单', N'销售订单', 'F_SO01', 'select * from P_SaleOrderTab where 1=1', 'P_SaleOrderTab', 'so_billdocument_id', 'F_SO01', N'新增订单', 'SO01', 2, 'so_billtype', 'so_stepcode', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('SO01FP', N'订单分配', N'订单分配', 'F_SO01FP', 'select dm,mc from P_MesWorkshopTab where 1=1', 'P_MesWorkshopTab', 'dm', 'F_SO01FP', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('MES_GANTT', N'生产排程', N'生产排程', 'F_GANTT', 'select * from P_ScheduleTab where 1=1', 'P_ScheduleTab', 'AptId', 'F_GANTT', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, MenuBmpSpec, modType)
VALUES ('2005_1', N'附件管理', N'附件管理', 'F_ATTACH', 'select *,LockFlag A1 from P_AttachFileTab where 1=1', 'P_AttachFileTab', 'fileId', 'F_ATTACH', '01', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('MESCS01_1', N'开工', N'开工', 'F_MESCS01', 'select * from P_ProduceCardTab where 1=1', 'P_ProduceCardTab', 'CardNo', 'F_MESCS01', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('MES_WS', N'车间', N'车间', 'F_MES_WS', 'select * from P_MesWorkshopTab where 1=1', 'P_MesWorkshopTab', 'dm', 'F_MES_WS', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('PRODUCT', N'产品', N'产品', 'F_PRODUCT', 'select * from P_ProductTab where 1=1', 'P_ProductTab', 'ProductId', 'F_PRODUCT', 1)
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, modType)
VALUES ('PBC01', N'产品条码', N'产品条码', 'F_PBC01', 'select * from wms_productBarcode where mxid=''{sd_id}''', 'wms_productBarcode', 'id', 'F_PBC01', 1)
GO
-- 011 审批窗体帮助文档的标题
UPDATE P_SystemDllTab SET ToolsName = N'物料审批' WHERE MenuCode = 'MAT01'
GO

INSERT INTO P_PrintTempTab (MenuCode, PrintName, printFile, printParams) VALUES ('MAT01', N'物料卡', N'物料卡.frx', 'select * from P_MaterielTab where MaterielNo=''{MaterielNo}''')
GO

INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('MAT01', 0, 'F_MAT01', N'附件', 'select * from P_AttachFileTab where 1=1', '2005_1', 'MaterielNo', 'parentId', 1)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('MAT01', 1, 'F_MAT01', N'规格', 'select * from P_MaterielTab where 1=1', 'MAT01', 'MaterielNo', 'MaterielNo', 1)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('SO01', 0, 'F_SO01', N'订单明细', 'select * from P_SaleOrderDetailTab where 1=1', 'SO01', 'so_billdocument_id', 'sd_billdocument_id', 1)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, orderid) VALUES ('MESCS01_1', 0, 'F_MESCS01', N'生产记录', 'select * from P_ProduceRecordTab where KeyValue=''{CardNo}''', 0)
-- 031 (物料关联 MAT01_LINK) 的左上查询表格(orderid -9..-1)和左下拖拽目标表格(orderid 小于 -9)：车间；017 (订单浏览新增 SO01_ADD) 的浏览新增来源表格(orderid -9..-1)：客户
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('MAT01_LINK', 0, 'F_MES_WS', N'车间', 'select * from P_MesWorkshopTab where 1=1', 'MES_WS', 'WorkshopDm', 'dm', -1)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('MAT01_LINK', 0, 'F_MES_WS', N'拖入车间', 'select * from P_MesWorkshopTab where 1=1', 'MES_WS', 'dm', 'dm', -10)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, detailname, unionmodule, orderid) VALUES ('SO01_ADD', 0, N'客户', 'CUSTOMER', -1)
-- 022、003 从菜单打开时的主页面(菜单的 UrlParams 给出模块编码)：订单、物料，下层为其模块的明细页
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, orderid, isreadonly) VALUES ('SO01_PAGE', 0, 'F_SO01', N'销售订单', 'select * from P_SaleOrderTab where 1=1', 'SO01', 1, 0)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, orderid, isreadonly) VALUES ('MAT01_PAGE', 0, 'F_MAT01', N'物料', 'select * from P_MaterielTab where 1=1', 'MAT01', 1, 0)
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionmodule, unionparentfield, unionvalue, orderid) VALUES ('PBC01', 0, 'F_PBC01', N'条码', 'select * from wms_productBarcode where 1=1', 'PBC01', 'sd_id', 'mxid', 1)
INSERT INTO P_ModuleAttachTab (MenuCode, AttachName, unionModule, unionValue, orderid) VALUES ('MAT01', N'物料图片', '2005_1', 'parentId', 1)
GO

INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, required) VALUES ('MAT01', 'MaterielNo', N'物料编号', 100, 1, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('MAT01', 'MaterielName', N'物料名称', 150, 2, N'''新物料''')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('MAT01', 'Spec', N'规格', 100, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('SO01', 'so_billdocument_id', N'订单号', 120, 1, 'newid()')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('SO01', 'so_billdate', N'日期', 130, 2, 'getdate()')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SO01', 'so_customer', N'客户', 150, 3)
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) VALUES ('MAT01', 1, 'sName', N'文件名', 200, 1)
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MESCS01_1', id, 'CardNo', N'卡片号', 100, 1 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MESCS01_1'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MESCS01_1', id, 'OperType', N'操作', 60, 2 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MESCS01_1'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MESCS01_1', id, 'OperUser', N'操作人', 80, 3 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MESCS01_1'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MESCS01_1', id, 'OperDate', N'操作时间', 130, 4 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MESCS01_1'
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, isVisible, edit, width, orderid) VALUES ('BILLDETAIL_SO01', 'sd_id', N'明细ID', 1, 1, 60, 0)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid, canCopy) VALUES ('BILLDETAIL_SO01', 'sd_lsidx_id', N'序号', 1, 60, 1, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid, canCopy) VALUES ('BILLDETAIL_SO01', 'sd_productid', N'产品编号', 0, 120, 2, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid, defaultdate) VALUES ('BILLDETAIL_SO01', 'sd_qty', N'数量', 0, 80, 3, '1')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid, defaultdate) VALUES ('BILLDETAIL_SO01', 'sd_price', N'单价', 0, 80, 4, '0')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('SO01FP', 'dm', N'车间代码', 1, 80, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('SO01FP', 'mc', N'车间名称', 1, 120, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('SO01FP', 'sd_qty', N'分配数量', 0, 80, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SPAREBILL_SO01', 'sd_productid', N'产品编号', 120, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SPAREBILL_SO01', 'sd_qty', N'数量', 80, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWRECORD', 'StepName', N'步骤', 100, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWRECORD', 'ToStepName', N'流转到', 100, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWRECORD', 'OperUser', N'审批人', 80, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWRECORD', 'OperDate', N'审批时间', 130, 4)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWRECORD', 'Remark', N'审批意见', 200, 5)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWREMIND', 'RemindUserName', N'提醒人', 80, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWREMIND', 'Remark', N'内容', 200, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWREMIND', 'CreateDate', N'时间', 130, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWSIGN', 'UserName', N'会签人', 80, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWSIGN', 'Remark', N'意见', 200, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('FLOWSIGN', 'ConfirmDate', N'确认时间', 130, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('BARCODE', 'uniqueCode', N'条码', 150, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BARCODE', 'Amount', N'数量', 0, 80, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BARCODE', 'GroupNo', N'分组', 0, 80, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BARCODE', 'JyBillNo', N'检验单号', 0, 100, 4)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('BARCODEIMPORT', '条码', N'条码', 150, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('BARCODEIMPORT', '数量', N'数量', 80, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('BARCODEIMPORT', '分组', N'分组', 80, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('BARCODEIMPORT', '检验单号', N'检验单号', 100, 4)
-- 025 条码导入的选择列 xd (导入时加入表中)，可勾选
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BARCODEIMPORT', 'xd', N'选择', 0, 50, 0)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('LEFT_PBC01', 'sd_lsidx_id', N'序号', 60, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('LEFT_PBC01', 'sd_productid', N'产品编号', 100, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('LEFT_PBC01', 'sd_qty', N'数量', 80, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('PBC01', 'uniqueCode', N'条码', 1, 150, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('PBC01', 'Amount', N'数量', 0, 80, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('PBC01', 'GroupNo', N'分组', 0, 80, 3)
GO

INSERT INTO P_GridRowColorTab (ColorKey, rowcond, rowcolor, orderid) VALUES ('MAT01', 'StepCode=-1', 'LightGreen', 1)
INSERT INTO P_GridRowColorTab (ColorKey, rowcond, rowcolor, orderid) VALUES ('BILLDETAIL_F_SO01', 'sd_qty<=0', 'Pink', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, menusql, refreshflag, orderid) VALUES ('MAT01', 'Base', N'停用物料', 0, 'update P_MaterielTab set StepCode=-1 where MaterielNo=''{MaterielNo}''', 1, 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, dllpar1, dllpar2, orderid) VALUES ('MAT01', 'Base', N'扫码新增', 2, 'Talsanix.MesStart.dll', 'MAT01', '{MaterielNo}', 2)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllpar1, dllpar2, orderid) VALUES ('MESCS01_1', 'Base', N'扫码新增', 0, 'MAT01', '{MaterielNo}', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, refreshflag, dllpar1, orderid) VALUES ('F_MAT01', 'None', N'新增物料', 2, 'Talsanix.PubAdd.dll', 0, 'MAT01', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, menusql, orderid) VALUES ('SO01', 'Oper', N'复制订单', 0, 'select 1', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, refreshflag, dllpar1, dllpar2, dllpar3, dllpar4, dllpar5, dllpar6, dllpar7, dllpar8, orderid)
VALUES ('SO01', 'Oper', N'产品条码', 2, 'Talsanix.ProductBarCode.dll', 0, 'SO01', '{so_billdocument_id}', 'PBC01', '1', '0', '', 'exec P_CreateProductBarCode ''SO01'', ''{sd_billdocument_id}'', ''{sd_id}'', ''{sd_productid}'', {sd_qty}', 'select 1', 2)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, menusql, orderid) VALUES ('BILLDETAIL_SO01', 'Grid', N'清空数量', 0, 'update P_SaleOrderDetailTab set sd_qty=0 where sd_id={sd_id}', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, refreshflag, dllpar1, dllpar2, dllpar3, dllpar4, dllpar5, dllpar6, dllpar7, dllpar8, orderid)
VALUES ('BILLDETAIL_SO01', 'Grid', N'条码录入', 2, 'Talsanix.PubBillDetail.dll', 0, 'SO01', 'SO01', '{sd_billdocument_id}', '{sd_id}', '{sd_productid}', '{sd_qty}', '1', '0', 2)
-- 常用工具：011 物料审批窗体(CommonTool)打开新增物料；026 单据查看(BillAuditTool)打开本单的产品条码
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, refreshflag, dllpar1, orderid) VALUES ('MAT01', 'CommonTool', N'新增物料', 2, 'Talsanix.PubAdd.dll', 0, 'MAT01', 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, refreshflag, dllpar1, dllpar2, dllpar3, dllpar4, dllpar5, dllpar6, dllpar7, dllpar8, orderid)
VALUES ('SO01', 'BillAuditTool', N'产品条码', 2, 'Talsanix.ProductBarCode.dll', 0, 'SO01', '{#so_billdocument_id}', 'PBC01', '1', '0', '', 'exec P_CreateProductBarCode ''SO01'', ''{sd_billdocument_id}'', ''{sd_id}'', ''{sd_productid}'', {sd_qty}', 'select 1', 1)
GO

INSERT INTO P_LeftTreeFieldTab (MenuCode, fieldsqlid, fieldsql, fieldname, fieldKey, fieldsqlname) VALUES ('MES_GANTT', 'SpeciesNo', 'select id SpeciesNo,mc SpeciesName,0 pid from P_MesMachineTab', 'ResourceId', 'LEFT_MES_GANTT', 'SpeciesName')
INSERT INTO P_LeftTreeFieldTab (MenuCode, fieldsqlid, fieldsql, fieldname, fieldKey, fieldsqlname) VALUES ('MAT01', 'dm', 'select dm,mc from P_MesWorkshopTab', 'WorkshopDm', 'LEFT_MAT01', 'mc')
INSERT INTO P_LeftTreeFieldTab (MenuCode, fieldsqlid, fieldsql, fieldname, fieldKey, fieldsqlname) VALUES ('SO01_ADD', 'so_customer', 'select distinct so_customer from P_SaleOrderTab', 'so_customer', 'LEFT_SO01_ADD', 'so_customer')
INSERT INTO P_LeftTreeFieldTab (MenuCode, fieldsqlid, fieldsql, fieldname, fieldKey, fieldsqlname) VALUES ('PBC01', 'sd_id', '', 'mxid', 'LEFT_PBC01', 'sd_productid')
GO

INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited, required) VALUES ('F_MAT01', 'MaterielNo', N'物料编号', 0, 10, 10, 0, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited, required) VALUES ('F_MAT01', 'MaterielName', N'物料名称', 0, 10, 220, 0, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MAT01', 'Spec', N'规格', 0, 40, 10, 0, 0)
INSERT INTO P_ControlLocationTab (FormKey, MenuCode, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MAT01', 'MAT01', 'ImageFile', N'图片', 0, 40, 220, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MAT01', 'WorkshopDm', N'所属车间', 0, 70, 10, 0, 0)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MESCS01', 'CardNo', N'卡片号', 0, 10, 10, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MESCS01', 'KeyValue', N'工单号', 0, 10, 220, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MESCS01', 'State', N'状态', 0, 40, 10, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_MESCS01', 'OperUser', N'操作人', 0, 40, 220, 0, 1)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited, required) VALUES ('F_SO01', 'so_billdocument_id', N'订单号', 0, 10, 10, 0, 1, 0)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited, defaultvalue) VALUES ('F_SO01', 'so_billdate', N'日期', 4, 10, 220, 0, 0, 'getdate()')
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_SO01', 'so_customer', N'客户', 0, 40, 10, 0, 0)
INSERT INTO P_ControlLocationTab (FormKey, fieldname, username, FieldType, ControlTop, ControlLeft, visible, edited) VALUES ('F_SO01', 'brpId', N'模板', 0, 40, 220, 0, 1)
INSERT INTO P_AddGroupTab (FormKey, GroupId, GroupName, GroupHeight, orderid) VALUES ('F_MAT01', 1, N'基本信息', 80, 1)
INSERT INTO P_FormSizeTab (FormKey, width, height) VALUES ('F_MAT01', 700, 120)
INSERT INTO P_FormSizeTab (FormKey, width, height) VALUES ('F_SO01', 800, 150)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_MAT01', 0, 'MaterielNo', N'物料编号', 0, 1)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_MAT01', 0, 'MaterielName', N'物料名称', 0, 2)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_MESCS01', 0, 'CardNo', N'卡片号', 0, 1)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('2005_1', 1, 'sName', N'文件名', 0, 1)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_SO01', 0, 'so_customer', N'客户', 0, 1)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_MES_WS', 0, 'mc', N'车间名称', 0, 1)
INSERT INTO P_QueryFieldTab (CondKey, IsFixed, fieldname, username, FieldType, orderid) VALUES ('F_GANTT', 0, 'Subject', N'任务', 0, 1)
INSERT INTO P_ChartParamTab (FormKey, ChartType, Title, ArgumentField, ValueField, orderid) VALUES ('F_SO01', 'Bar', N'订单打印次数', 'so_billdocument_id', 'so_printcount', 1)
GO

-- ===== 审批流程 =====
INSERT INTO P_SuggestionTab (Mix_apellation) VALUES (N'同意')
INSERT INTO P_SuggestionTab (Mix_apellation) VALUES (N'不同意')
GO

INSERT INTO P_BaseFlowTab (typeCode, stepCode, stepName, stepGroup) VALUES ('MAT01', 100, N'拟稿', N'申请')
INSERT INTO P_BaseFlowTab (typeCode, stepCode, stepName, stepGroup) VALUES ('MAT01', 200, N'部门审核', N'审核')
INSERT INTO P_BaseFlowTab (typeCode, stepCode, stepName, stepGroup, StepCloseTip) VALUES ('MAT01', 300, N'总经理审批', N'审批', N'确定结案?')
INSERT INTO P_BaseFlowTypeTab (MenuCode, billTypeName) VALUES ('MAT01', N'标准物料审批')
INSERT INTO P_BaseFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser) VALUES ('MAT01', 1, 100, N'拟稿', N'申请', '', '')
INSERT INTO P_BaseFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser, stepBackCode, remindSelect) VALUES ('MAT01', 1, 200, N'部门审核', N'审核', N'张三,', '', 100, '1')
INSERT INTO P_BaseFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser, stepBackCode, stepClosed) VALUES ('MAT01', 1, 300, N'总经理审批', N'审批', N'{&系统管理员&},', '', 200, 1)
INSERT INTO P_AuditAttachTabTab (MenuCode, StepCode, formKey, detailname, detailsql, orderid) VALUES ('MAT01', '200', 'F_MAT01', N'物料信息', 'select * from P_MaterielTab where MaterielNo=''{#MaterielNo}''', 1)
INSERT INTO P_AuditAttachTabTab (MenuCode, StepCode, formKey, detailname, orderid) VALUES ('SO01', '100', 'F_SO01', N'订单明细', -1)
-- 单据底部页签(023，步骤 100)与单据查看在销售审核的页签(026，步骤 200)：双击或选中明细行显示该行的产品
UPDATE P_AuditAttachTabTab SET detailsql = 'select ProductId,ProductName,ProductSpec from P_ProductTab where ProductId=''{sd_productid}''' WHERE MenuCode = 'SO01' AND StepCode = '100'
INSERT INTO P_AuditAttachTabTab (MenuCode, StepCode, formKey, detailname, detailsql, orderid) VALUES ('SO01', '200', 'F_SO01', N'产品信息', 'select ProductId,ProductName,ProductSpec from P_ProductTab where ProductId=''{sd_productid}''', 1)
GO

INSERT INTO P_BillFlowTab (typeCode, stepCode, stepName, stepGroup) VALUES ('SO01', 100, N'拟稿', N'申请')
INSERT INTO P_BillFlowTab (typeCode, stepCode, stepName, stepGroup) VALUES ('SO01', 200, N'销售审核', N'审核')
INSERT INTO P_BillFlowTypeTab (MenuCode, billTypeName) VALUES ('SO01', N'普通订单')
INSERT INTO P_BillFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser) VALUES ('SO01', 1, 100, N'拟稿', N'申请', '', '')
INSERT INTO P_BillFlowTypeStep (typeCode, billType, stepCode, stepName, stepGroup, operUser, viewUser, stepBackCode, stepClosed) VALUES ('SO01', 1, 200, N'销售审核', N'审核', N'管理员,', '', 100, 1)
GO

-- ===== 单据 =====
-- 明细语句按单号取本单的明细 (新单尚无单号，不显示其它单据的明细)
INSERT INTO P_BillConfigTab (MenuCode, FormKey, TypeName, MasterTable, DetailTable, MasterSql, DetailSql, PrimaryKey, PrimaryDetailKey, RtagidKey, BillSeq, PopupUnionCode, DetailFormKey, DirId)
VALUES ('SO01', 'F_SO01', N'销售订单', 'P_SaleOrderTab', 'P_SaleOrderDetailTab', 'select * from P_SaleOrderTab where 1=1', 'select * from P_SaleOrderDetailTab where sd_billdocument_id=''{so_billdocument_id}''', 'so_billdocument_id', 'sd_billdocument_id', 'so_rtagid', 'SO', '', 'F_SO01', 'SO01')
-- 表头高度、复制、打印模板与打印语句、按车间分配 (SO01FP)
UPDATE P_BillConfigTab SET ParentHeight = 120, CanCopy = 1, PopupUnionCode = 'SO01FP', PrintFile = N'销售订单.rmf',
    PrintSql = 'select * from P_SaleOrderTab where so_billdocument_id=''{so_billdocument_id}''', PrintSql1 = 'select * from P_SaleOrderDetailTab where sd_billdocument_id=''{so_billdocument_id}''' WHERE MenuCode = 'SO01'
INSERT INTO P_BillSeqTab (SeqCode, Prefix, DateFormat, SerialLength, CurrentDate, CurrentNo) VALUES ('SO', 'SO', 'yyyyMMdd', 4, '', 0)
INSERT INTO P_BillSeqTab (SeqCode, Prefix, DateFormat, SerialLength, CurrentDate, CurrentNo) VALUES ('FIXED', 'TM', 'yyMMdd', 6, '', 0)
INSERT INTO P_BillSourceTab (MenuCode, sourceType, userName, FormKey, sourceKeyField, SourceSql, DetailSql, orderid) VALUES ('SO01', 0, N'产品', 'F_PRODUCT', 'ProductId', 'select * from P_ProductTab where 1=1', 'select * from P_ProductTab where 1=1', 1)
-- 来源明细与快速录入按单据明细的列名 (sd_productid) 给出产品
UPDATE P_BillSourceTab SET DetailSql = 'select ProductId sd_productid,ProductId,ProductName from P_ProductTab where ProductId=''{ProductId}''',
    CodeInputSql = 'select ProductId sd_productid,ProductName from P_ProductTab where ProductId=''{ProductId}''', CodeInputCaption = N'产品编号' WHERE MenuCode = 'SO01' AND FormKey = 'F_PRODUCT'
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) VALUES (1, 'ProductId', N'产品编号', 0, 1)
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) VALUES (1, 'ProductName', N'产品名称', 0, 2)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SOURCE_1', 'ProductId', N'产品编号', 100, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SOURCE_1', 'ProductName', N'产品名称', 150, 2)
INSERT INTO P_BillBrpTab (MenuCode, RpName) VALUES ('SO01', N'标准模板')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BRP_1', 'sd_productid', N'产品|编号', 0, 100, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, edit, width, orderid) VALUES ('BRP_1', 'sd_qty', N'产品|数量', 0, 80, 2)
INSERT INTO p_systembilltype (typecode, typename) VALUES ('SO01', N'销售订单单')
-- 明细导入、模板(.frx)打印(打印语句前的 <<模块;字段>> 记下打印次数)、按单号取表头(单据列表来源选中的单据)
UPDATE P_BillConfigTab SET CanImport = 1, PrintFile = N'销售订单.rmf|销售订单模板.frx', MasterSql = 'select * from P_SaleOrderTab where so_billdocument_id=''{so_billdocument_id}''',
    PrintSql = '<<SO01;so_billdocument_id>>select * from P_SaleOrderTab where so_billdocument_id=''{so_billdocument_id}''' WHERE MenuCode = 'SO01'
-- 来源：产品分类树(按明细字段查询)、订单列表(选中即打开该单据)；表头的客户回车刷新来源
INSERT INTO P_BillSourceTab (MenuCode, sourceType, userName, FormKey, sourceKeyField, sourceResult, SourceSql, DetailSql, orderid) VALUES ('SO01', 1, N'产品分类', 'F_PRODUCT', 'ProductClassify', 'ProductClassify',
    'select distinct ProductClassify from P_ProductTab', 'select ProductId sd_productid,ProductId,ProductName from P_ProductTab where ProductClassify like ''{ProductClassify}%''', 2)
INSERT INTO P_BillSourceTab (MenuCode, sourceType, userName, FormKey, sourceKeyField, SourceSql, DetailSql, orderid) VALUES ('SO01', 2, N'订单', 'F_SO01', 'so_billdocument_id',
    'select * from P_SaleOrderTab where 1=1', 'select * from P_SaleOrderDetailTab where sd_billdocument_id=''{so_billdocument_id}''', 3)
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) SELECT Id, 'ProductId', N'产品编号', 0, 1 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 1
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) SELECT Id, 'ProductName', N'产品名称', 0, 2 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 1
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) SELECT Id, 'sd_productid', N'产品编号', 0, 1 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 2
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) SELECT Id, 'sd_qty', N'数量', 0, 2 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 2
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) SELECT 'SOURCE_' + CAST(Id AS varchar(10)), 'so_billdocument_id', N'订单号', 120, 1 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 2
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) SELECT 'SOURCE_' + CAST(Id AS varchar(10)), 'so_customer', N'客户', 120, 2 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 2
UPDATE P_ControlLocationTab SET refreshsource = 1 WHERE FormKey = 'F_SO01' AND fieldname = 'so_customer'
-- 来源：表头客户订过的产品(客户回车后按表头的客户刷新)
INSERT INTO P_BillSourceTab (MenuCode, sourceType, userName, sourceKeyField, SourceSql, DetailSql, orderid) VALUES ('SO01', 0, N'客户产品', 'ProductId',
    'select ProductId,ProductName from P_ProductTab where ProductId in (select sd_productid from P_SaleOrderDetailTab d join P_SaleOrderTab m on m.so_billdocument_id=d.sd_billdocument_id and m.so_customer=''{#so_customer}'')',
    'select ProductId sd_productid,ProductId,ProductName from P_ProductTab where ProductId=''{ProductId}''', 4)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) SELECT 'SOURCE_' + CAST(Id AS varchar(10)), 'ProductId', N'产品编号', 100, 1 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND userName = N'客户产品'
INSERT INTO P_BillSourceDetailTab (sourceId, fieldName, userName, isVisible, orderid) SELECT Id, 'ProductId', N'产品编号', 0, 1 FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND userName = N'客户产品'
-- 产品的零件(BOM)随产品加入明细：产品分类来源弹出 BOM选择(loadbom 2)，产品来源直接全部加入(loadbom 1)
UPDATE P_BillSourceTab SET loadbom = 2, BomCaption = N'选择零件', BomSql = 'select p.ProductId sd_productid,p.ProductId,p.ProductName from P_ProductBomTab b join P_ProductTab p on p.ProductId=b.PartId where b.ProductId=''{ProductId}'' order by p.ProductId' WHERE MenuCode = 'SO01' AND sourceType = 1
UPDATE P_BillSourceTab SET loadbom = 1, BomSql = (SELECT BomSql FROM P_BillSourceTab WHERE MenuCode = 'SO01' AND sourceType = 1) WHERE MenuCode = 'SO01' AND userName = N'产品'
GO

INSERT INTO P_ProductTab (ProductId, ProductName, ProductSpec, ProductModel, ProductBrand, Color, ProductClassify) VALUES ('P001', N'螺丝', 'M6x20', 'GB70', N'标准件', N'银色', N'紧固件')
INSERT INTO P_ProductTab (ProductId, ProductName, ProductSpec, ProductModel, ProductBrand, Color, ProductClassify) VALUES ('P002', N'螺母', 'M6', 'GB6170', N'标准件', N'银色', N'紧固件')
INSERT INTO P_ProductTab (ProductId, ProductName, ProductSpec, ProductModel, ProductBrand, Color, ProductClassify) VALUES ('P003', N'螺栓组件', 'M6x20', 'GB70', N'标准件', N'银色', N'组件')
INSERT INTO P_ProductBomTab (ProductId, PartId) VALUES ('P003', 'P001')
INSERT INTO P_ProductBomTab (ProductId, PartId) VALUES ('P003', 'P002')
INSERT INTO P_MaterielTab (MaterielNo, MaterielName, Spec, FlowType, StepCode) VALUES ('M0001', N'螺丝', 'M6x20', 1, 100)
INSERT INTO P_MaterielTab (MaterielNo, MaterielName, Spec, FlowType, StepCode) VALUES ('M0002', N'螺母', 'M6', 1, 100)
GO

-- ===== 生产 =====
INSERT INTO P_ProduceCardTab (CardNo, KeyValue, State) VALUES ('C0001', 'GD0001', 0)
INSERT INTO P_ScheduleTab (ResourceId, Subject, Description, StartDate, EndDate, AllDay, Label, Location, PercentComplete, AptType) VALUES (1, N'GD0001 螺丝', N'一车间 1号机', '2026-01-05 08:00:00', '2026-01-05 17:00:00', 0, 0, N'一车间', 0, 0)
GO

-- ===== 设计文档 =====
UPDATE P_SystemTab SET Erp_ItemInfo = N'Talsanix ERP 设计文档', ERP_WORDTitle = N'系统设计说明书', WORDtAGID = 0
INSERT INTO P_ConveWordTmpTab (modid) VALUES ('MAT01')
INSERT INTO P_WordFileSetTab (Mid, TitleFont1, TitleFontSize1, TitleFontBoid1, TitleFontColor1, TitleFont2, TitleFontSize2, TitleFontBoid2, TitleFontColor2,
    TitleFont3, TitleFontSize3, TitleFontBoid3, TitleFontColor3, GridHeadFont, GridHeadFontSize, GridHeadFontBoid, GridHeadFontColor, TexFontItalic, TextFontSize, Textfontboid, TextfontColor)
VALUES (0, N'Microsoft YaHei', 16, 'True', 'Black', N'Microsoft YaHei', 14, 'True', 'Black', N'Microsoft YaHei', 12, 'True', 'Black',
    N'Microsoft YaHei', 10, 'True', 'Black', N'FangSong', 10, 'False', 'Black')
GO

-- ===== 密码 (SHAHelper.EncryptPassword 的 SHA1 值；admin 保持空密码，首次登录修改) =====
UPDATE P_EmployeeTab SET Password = '7C4A8D09CA3762AF61E59520943DC26494F8941B' WHERE LoginAccount = 'zhangsan'
GO

-- ===== 各模块 DLL 的菜单 (主程序 015 从菜单打开；排在以上菜单之后，不改变已有菜单的编号) =====
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0105', N'文件管理', 'Talsanix.FileManager.dll', '2005_1')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0204', N'物料规格', 'Talsanix.PubSpec.dll', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0205', N'物料资料', 'Talsanix.BaseInfo.dll', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0206', N'物料明细', 'Talsanix.PubPageDetail2.dll', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0207', N'物料导入', 'Talsanix.PubModuleExcel.dll', 'MAT01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0209', N'物料关联', 'Talsanix.PubModuleDetail3.dll', 'MAT01_LINK')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '03', N'销售管理', NULL, NULL)
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0301', N'订单审批', 'Talsanix.PubAccraditation.dll', 'SO01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0302', N'订单图表', 'Talsanix.PubModuleChart.dll', 'SO01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0303', N'订单模板', 'Talsanix.PubBillBrp.dll', 'SO01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0304', N'订单明细', 'Talsanix.PubPageDetail.dll', 'SO01')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (2, '0103', N'生产工序', 'Talsanix.Production.dll', 'MESCS01_1')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (2, '0104', N'确色拉样', 'Talsanix.layang.dll', 'MESCS01_1')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId) VALUES (1, '0308', N'订单浏览新增', 'Talsanix.PubModelAdd.dll', 'SO01_ADD')
INSERT INTO P_FormMenuConfigTab (SubSysId, MenuStruct, MenuCaption, DllFileName, PurviewId, UrlParams) VALUES (1, '0210', N'开发设计文档', 'Talsanix.AutoWordFile.dll', 'MAT01', 'MAT01~单表')
GO
INSERT INTO P_UserPurviewTab (EmployeeId, MenuId, Purview) SELECT 1, m.MenuId, '1' FROM P_FormMenuConfigTab m WHERE m.MenuStruct LIKE '____' AND NOT EXISTS (SELECT 1 FROM P_UserPurviewTab p WHERE p.EmployeeId = 1 AND p.MenuId = m.MenuId)
GO

-- ===== 物料的所属车间明细页 (003 的明细页签，按物料的 WorkshopDm 显示车间) =====
INSERT INTO P_ModuleDetailPageTab (MenuCode, PageType, FormKey, detailname, detailsql, unionparentfield, unionvalue, orderid) VALUES ('MAT01', 0, 'F_MAT01', N'所属车间', 'select * from P_MesWorkshopTab where 1=1', 'WorkshopDm', 'dm', 2)
GO
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01', id, 'dm', N'车间代码', 80, 1 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01' AND detailname = N'所属车间'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01', id, 'mc', N'车间名称', 120, 2 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01' AND detailname = N'所属车间'
GO

-- 从主菜单打开的附件管理和物料资料：菜单的 UrlParams 接在菜单编号之后(args[6..])，给出只读标志和目录、模块和记录
UPDATE P_FormMenuConfigTab SET UrlParams = '0~MAT01' WHERE DllFileName = 'Talsanix.FileManager.dll'
UPDATE P_FormMenuConfigTab SET UrlParams = 'MAT01~M0001' WHERE DllFileName = 'Talsanix.BaseInfo.dll'
UPDATE P_FormMenuConfigTab SET UrlParams = 'SO01_PAGE' WHERE DllFileName = 'Talsanix.PubPageDetail.dll'
UPDATE P_FormMenuConfigTab SET UrlParams = 'MAT01_PAGE' WHERE DllFileName = 'Talsanix.PubPageDetail2.dll'
GO

-- ===== 订单浏览新增 (017) 与物料关联 (031) 的模块 =====
-- 017：左边客户行的字段是主表格语句的参数；来源表格(客户)的列与主表格同名，双击加一张该客户的订单
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, MenuSql, MenuTable, ParmaryKey)
VALUES ('SO01_ADD', N'订单浏览新增', N'订单浏览新增', 'select * from P_SaleOrderTab where so_customer=''{so_customer}''', 'P_SaleOrderTab', 'so_billdocument_id')
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, MenuSql, CanEdit) VALUES ('CUSTOMER', N'客户', N'客户', 'select distinct so_customer from P_SaleOrderTab where 1=1', 0)
-- 031：物料拖到左下车间时写 WorkshopDm；明细页 车间物料 (isdrag) 列出左下车间的物料，双击或拖到物料表格加一行新物料
INSERT INTO P_SystemDllTab (MenuCode, MenuName, MenuText, FormKey, MenuSql, MenuTable, ParmaryKey, CondKey, DragField)
VALUES ('MAT01_LINK', N'物料关联', N'物料关联', 'F_MAT01', 'select * from P_MaterielTab where 1=1', 'P_MaterielTab', 'MaterielNo', 'F_MAT01', 'WorkshopDm')
INSERT INTO P_ModuleDetailPageTab (MenuCode, detailname, detailsql, unionparentfield, unionvalue, orderid, isdrag) VALUES ('MAT01_LINK', N'车间物料', 'select * from P_MaterielTab where 1=1', 'dm', 'WorkshopDm', 1, 1)
INSERT INTO P_ModuleDetailPageTab (MenuCode, FormKey, detailname, detailsql, unionparentfield, unionvalue, orderid) VALUES ('MAT01_LINK', 'F_MAT01', N'所属车间', 'select * from P_MesWorkshopTab where 1=1', 'dm', 'dm', 2)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, menusql, refreshflag, orderid) VALUES ('MAT01_LINK', 'Base', N'停用物料', 0, 'update P_MaterielTab set StepCode=-1 where MaterielNo=''{MaterielNo}''', 1, 1)
INSERT INTO P_GridRightMenuTab (MenuKey, ModuleType, menuname, menutype, dllname, dllpar1, dllpar2, orderid) VALUES ('MAT01_LINK', 'Base', N'扫码新增', 2, 'Talsanix.MesStart.dll', 'MAT01', '{MaterielNo}', 2)
GO
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('SO01_ADD', 'so_billdocument_id', N'订单号', 120, 1, 'newid()')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('SO01_ADD', 'so_billdate', N'日期', 130, 2, 'getdate()')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('SO01_ADD', 'so_customer', N'客户', 150, 3)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('LEFT_SO01_ADD', 'so_customer', N'客户', 150, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('CUSTOMER', 'so_customer', N'客户', 150, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, required) VALUES ('MAT01_LINK', 'MaterielNo', N'物料编号', 100, 1, 1)
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid, defaultdate) VALUES ('MAT01_LINK', 'MaterielName', N'物料名称', 150, 2, N'''新物料''')
INSERT INTO P_GridColumnTab (GridKey, fieldname, username, width, orderid) VALUES ('MAT01_LINK', 'Spec', N'规格', 100, 3)
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01_LINK', id, 'MaterielNo', N'物料编号', 100, 1 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01_LINK' AND detailname = N'车间物料'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01_LINK', id, 'MaterielName', N'物料名称', 150, 2 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01_LINK' AND detailname = N'车间物料'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01_LINK', id, 'Spec', N'规格', 100, 3 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01_LINK' AND detailname = N'车间物料'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01_LINK', id, 'dm', N'车间代码', 80, 1 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01_LINK' AND detailname = N'所属车间'
INSERT INTO P_GridColumnTab (GridKey, PageId, fieldname, username, width, orderid) SELECT 'MAT01_LINK', id, 'mc', N'车间名称', 120, 2 FROM P_ModuleDetailPageTab WHERE MenuCode = 'MAT01_LINK' AND detailname = N'所属车间'
GO
