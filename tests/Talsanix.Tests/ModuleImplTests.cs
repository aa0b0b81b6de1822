/*
 * Calls the business layer directly against the database's demonstration rows, with no UI. The
 * tests cover module configuration lookups, bill save with its batch details, step-by-step base
 * approval, bill submission with operator push, the flow designer, and appointment rows. Tests
 * that create rows use fresh GUID-based keys, so repeated runs do not collide.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// Framework layer 3, module part: module configuration, bills, approvals, flow designer and appointments,
    /// against the SQL Server stand-in and the demonstration rows of database/data_module.sql.
    /// </summary>
    [Collection("Database")]
    public class ModuleImplTests
    {
        private static DynamicModel Model(string userId, string userName, string moduleCode)
        {
            // The five-element array puts the caller's id, name and module code in positions 1, 2
            // and 4, around the fixed "审批" and "1".
            return new DynamicModel(new[] { "审批", userId, userName, "1", moduleCode });
        }

        [Fact]
        public void ModuleConfiguration_IsReadBackAsTheScreensNeedIt()
        {
            DataRow module = MainImpl.GetSystemdllTab("MAT01");
            Assert.Equal("F_MAT01", module["FormKey"]);
            Assert.Equal("MaterielNo", BaseImpl.GetBasePrimaryKey("MAT01"));
            Assert.Equal(1, BaseImpl.GetBaseType("MAT01"));
            // The base type differs by module: 1 for MAT01 and 2 for SO01.
            Assert.Equal(2, BaseImpl.GetBaseType("SO01"));
            Assert.Equal("so_", BaseImpl.GetColumnPrefix("P_SaleOrderTab"));

            DataTable pages = BaseModuleImpl.GetBaseDetailPages("MAT01");
            // The first page with a non-negative orderid links to union module "2005_1".
            Assert.Equal("2005_1", pages.Select("orderid>=0")[0]["UnionModule"]);
            Assert.Equal(3, ReportImpl.GetReportDetailColumns("MAT01", "0").Rows.Count);
            Assert.Equal(2, BaseModuleImpl.GetBaseGridRightMenus("MAT01", ModuleType.Base).Rows.Count);
            // The right-click menus depend on the module type: MAT01 has two as a Base module and
            // none as a Grid module.
            Assert.Equal(0, BaseModuleImpl.GetBaseGridRightMenus("MAT01", ModuleType.Grid).Rows.Count);

            // The form's shared layout plus the module's own field; the designer filter works on it.
            DataTable location = BaseModuleImpl.GetControlLocation("F_MAT01", "MAT01");
            Assert.Equal(5, location.Rows.Count);
            // Four of the five layout rows are both invisible and not editable.
            Assert.Equal(4, location.Select("visible=0 and edited=0").Length);

            // The configured SQL of the left tree runs as it is.
            DataRow tree = BaseModuleImpl.GetBaseLeftTreeField("MES_GANTT");
            // The tree's configured SQL is run unchanged and gives three nodes.
            Assert.Equal(3, BaseImpl.GetDataTableResult(tree["fieldsql"] + "").Rows.Count);
        }

        [Fact]
        public void BillSave_MovesTheBatchDetailsAndTakesTheBillNumber()
        {
            // The cast to object selects that overload of GetBillNo.
            string billNo = BillImpl.GetBillNo((object)"SO");
            string guid = Guid.NewGuid().ToString();
            string master = string.Format("insert into P_SaleOrderTab(so_billdocument_id,so_billdate,so_customer,so_rtagid) values('{0}','2026-01-05 00:00:00',N'客户甲',0)", billNo);
            StringBuilder detail = new StringBuilder();
            // Both detail rows go to the temp table under one batch guid; BillSave moves that
            // batch into the real table.
            detail.AppendFormat("insert into P_SaleOrderDetailTab_temp(sysstr,sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('{0}','{1}',1,'P001',5)", guid, billNo);
            detail.AppendFormat("insert into P_SaleOrderDetailTab_temp(sysstr,sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('{0}','{1}',2,'P002',7)", guid, billNo);
            string msg;

            // BillSave returns 1 on success; billNo is passed by ref, so the asserts use whatever
            // number it returns.
            Assert.Equal(1, BillImpl.BillSave(master, detail.ToString(), "P_SaleOrderDetailTab", ref billNo, guid, "SO", 1, 0, out msg, 0, 0));

            Assert.Equal("客户甲", BaseImpl.GetDataRowResult("select * from P_SaleOrderTab where so_billdocument_id='" + billNo + "'")["so_customer"]);
            DataTable details = BaseImpl.GetDataTableResult("select * from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "' order by sd_lsidx_id");
            Assert.Equal(2, details.Rows.Count);
            Assert.Equal("P002", details.Rows[1]["sd_productid"]);
            // After the move, the temp table is empty.
            Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderDetailTab_temp")));
            // The next number differs, so this save used up the bill number.
            Assert.NotEqual(billNo, BillImpl.GetBillNo((object)"SO"));

            // Saved again as a change: the batch replaces the details.
            string guid2 = Guid.NewGuid().ToString();
            string detail2 = string.Format("insert into P_SaleOrderDetailTab_temp(sysstr,sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('{0}','{1}',1,'P001',9)", guid2, billNo);
            // The second call passes 2 where the first passed 1, with an update as master; the new
            // batch of one line replaces the two earlier details.
            Assert.Equal(1, BillImpl.BillSave("update P_SaleOrderTab set so_remark=N'改' where so_billdocument_id='" + billNo + "'", detail2, "P_SaleOrderDetailTab", ref billNo, guid2, "SO", 2, 0, out msg, 0, 0));
            Assert.Equal(1, BaseImpl.GetDataTableResult("select * from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "'").Rows.Count);
        }

        [Fact]
        public void BaseAudit_TakesARecordStepByStep_BackAndToTheEnd()
        {
            // A random key keeps runs apart; the row starts in flow type 1 at step 100.
            string key = "MT" + Guid.NewGuid().ToString("N").Substring(0, 6);
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_MaterielTab(MaterielNo,MaterielName,FlowType,StepCode) values(@k,N'垫片',1,100)", new SqlParameter("@k", key));
            DynamicModel admin = Model("1", "管理员", "MAT01"), zhang = Model("2", "张三", "MAT01");

            // Audit returns "1" on success; "F" moves forward from step 100.
            Assert.Equal("1", BaseAuditImpl.Audit(admin, "100", key, "", "P_BaseAudit", "F", "", "提交", "", ""));
            Assert.Equal("张三,", BaseAuditImpl.GetFlowOperators("MAT01", key)["operators"]);
            // The administrator is not an operator of step 200, so this approval is refused.
            Assert.NotEqual("1", BaseAuditImpl.Audit(admin, "200", key, "", "P_BaseAudit", "F", "", "同意", "", ""));
            // Step 200's operator approves, moving the record to step 300.
            Assert.Equal("1", BaseAuditImpl.Audit(zhang, "200", key, "", "P_BaseAudit", "F", "", "同意", "管理员,", ""));
            Assert.Equal(300, BaseImpl.GetDataRowResult("select StepCode from P_MaterielTab where MaterielNo='" + key + "'")["StepCode"]);

            // Back to a chosen earlier step, then forward again and to the end.
            DataTable back = BaseAuditImpl.GetBackSelect("P_SystemTabFlowStep", "P_MaterielTab", "P_BaseFlowTypeStep", 300, "MaterielNo", key, "");
            // From step 300, two earlier steps can be chosen to return to.
            Assert.Equal(2, back.Rows.Count);
            // "R" with true and 200 sends the record back to step 200.
            Assert.Equal("1", BaseAuditImpl.Audit(admin, "300", key, "", "P_BaseAudit", "R", "", "退回", "", "", true, 200));
            Assert.Equal("1", BaseAuditImpl.Audit(zhang, "200", key, "", "P_BaseAudit", "F", "", "同意", "", ""));
            Assert.Equal("1", BaseAuditImpl.Audit(admin, "300", key, "", "P_BaseAudit", "F", "", "同意", "", ""));

            // StepCode -1 marks the flow as finished after step 300's approval.
            Assert.Equal(-1, BaseImpl.GetDataRowResult("select StepCode from P_MaterielTab where MaterielNo='" + key + "'")["StepCode"]);
            // A finished record cannot be moved forward again.
            Assert.NotEqual("1", BaseAuditImpl.Audit(admin, "300", key, "", "P_BaseAudit", "F", "", "", "", ""));
            DataTable records = BaseAuditImpl.GetFlowRecordData("P_SystemTabFlowStep", key);
            Assert.Equal(5, records.Rows.Count);
            // The five records in order are submit, approve, return, approve, approve; the third,
            // the return, has sh 0.
            Assert.Equal(0, records.Rows[2]["sh"]);
            Assert.Single(BaseAuditImpl.GetRemindinRecord("P_BaseFlowTypeStep", "P_BaseFlowComfirm", key, "MAT01").Rows);

            // A finished record can only be returned (返审).
            Assert.Equal("1", BaseAuditImpl.Audit(admin, "300", key, "", "P_BaseAudit", "R", "", "返审", "", "", true, 200));
            Assert.Equal(200, BaseImpl.GetDataRowResult("select StepCode from P_MaterielTab where MaterielNo='" + key + "'")["StepCode"]);
        }

        [Fact]
        public void BillApply_SubmitsOnceAndPushesTheNextStepsOperators()
        {
            string billNo = "SO-T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string msg = "";
            Assert.Equal(1, BillImpl.BillApply("SO01", billNo, "", 1, ref msg));
            // Applying a second time for the same bill returns 0, so it is submitted only once.
            Assert.Equal(0, BillImpl.BillApply("SO01", billNo, "", 1, ref msg));

            // Pushes the next step's operators for the bill; the notice then lands for user "1".
            new Talsanix.Business.PushHelper(billNo, "2", "SO01").Push_Bill_Oper_Message();
            DataRow[] notices = NoticeImpl.GetNoticeData2("1").Select("keyvalue='" + billNo + "'");
            Assert.Single(notices);
            Assert.Equal("Talsanix.PubAccraditation.dll", notices[0]["dllname"]);
            Assert.Equal("管理员,", BillAuditImpl.GetPushedOpers(billNo, "200")["operators"]);
        }

        [Fact]
        public void FlowDesigner_SavesATypeWithItsStepsAndDeletesAStep()
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.True(WorkFlowBaseImpl.SaveBaseFlow(new BaseflowModel { typeCode = code, stepCode = 100, stepName = "拟稿" }));
            Assert.True(WorkFlowBaseImpl.SaveBaseFlow(new BaseflowModel { typeCode = code, stepCode = 200, stepName = "审核" }));
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_BaseFlowTypeTab(MenuCode,billTypeName) values(@c,N'方案')", new SqlParameter("@c", code));
            string typeId = Convert.ToString(WorkFlowBaseImpl.GetBaseFlowType(code).Rows[0]["id"]);

            // Generates the type's steps from the two flow steps; the procedure returns 0.
            Assert.Equal(0, CreateTypeSteps(code, typeId));
            DataTable steps = WorkFlowBaseImpl.GetBaseFlowTypeStep(code, typeId);
            Assert.Equal(2, steps.Rows.Count);

            // Edits the second step: operator and colour.
            BaseflowTypeStepModel step = new BaseflowTypeStepModel(steps.Rows[1]) { operUser = "张三,", fontColor = "#FF0000" };
            Assert.True(WorkFlowBaseImpl.UpdateBaseFlowTypeStep(step));
            Assert.True(WorkFlowBaseImpl.UpdateAllBaseFlow(step));
            steps = WorkFlowBaseImpl.GetBaseFlowTypeStep(code, typeId);
            Assert.Equal("张三,", steps.Rows[1]["operUser"]);
            // After UpdateAllBaseFlow, the first step has the colour too, while operUser was
            // checked only on the edited step.
            Assert.Equal("#FF0000", steps.Rows[0]["fontColor"]);

            string msg = "";
            DataTable flows = WorkFlowBaseImpl.GetBaseFlowData(code);
            // Deleting step 200 by its flow row id removes both the flow step and the type step.
            Assert.Equal(1, BaseImpl.deleteFlow(0, code, "200", flows.Rows[1]["id"], ref msg));
            Assert.Single(WorkFlowBaseImpl.GetBaseFlowData(code).Rows);
            Assert.Single(WorkFlowBaseImpl.GetBaseFlowTypeStep(code, typeId).Rows);
        }

        [Fact]
        public void Appointment_IsInsertedChangedAndDeleted()
        {
            // The fetched table is used for its schema, so NewRow has the appointment columns.
            DataTable table = ScheduderImpl.GetAppointments("P_ScheduleTab");
            DataRow row = table.NewRow();
            row["ResourceId"] = 2;
            row["Subject"] = "GD0002";
            row["StartDate"] = new DateTime(2026, 1, 6, 8, 0, 0);
            row["EndDate"] = new DateTime(2026, 1, 6, 12, 0, 0);

            // The column list ends with a comma and names the row columns to insert; the new AptId
            // comes back.
            object id = ScheduderImpl.InsertAppointment("P_ScheduleTab", "ResourceId,Subject,StartDate,EndDate,", row);
            Assert.NotNull(id);
            // The set clause also ends with a comma; one row is changed.
            Assert.Equal(1, ScheduderImpl.UpdateAppointment("P_ScheduleTab", "Subject='GD0003',PercentComplete='50',", "AptId", id.ToString()));
            Assert.Equal("GD0003", BaseImpl.GetDataRowResult("select Subject from P_ScheduleTab where AptId=" + id)["Subject"]);
            Assert.Equal(1, ScheduderImpl.DeleteAppointment("P_ScheduleTab", id.ToString(), "AptId"));
            // A deleted appointment gives a null row.
            Assert.Null(BaseImpl.GetDataRowResult("select Subject from P_ScheduleTab where AptId=" + id));
        }

        /// <summary>Generates a scheme's steps from the module's flow steps, as 001's StepPage3 does.</summary>
        private static int CreateTypeSteps(string code, string typeId)
        {
            // The output message and the return value are read back from these parameters after
            // the call.
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000) { Direction = ParameterDirection.Output };
            SqlParameter ret = new SqlParameter("@return", SqlDbType.Int, 4) { Direction = ParameterDirection.ReturnValue };
            BaseImpl.ExecProcedure("[p_systemInsertSpeciesFlowInfo]", new[] { new SqlParameter("@tagid", SqlDbType.Int) { Value = 0 }, new SqlParameter("@Dllcode", code), new SqlParameter("@typeID", int.Parse(typeId)), msg, ret });
            // The procedure's return value is the result; the test expects 0.
            return Convert.ToInt32(ret.Value);
        }
    }
}
