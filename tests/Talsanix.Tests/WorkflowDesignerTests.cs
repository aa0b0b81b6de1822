/*
 * Tests the two approval-flow designers opened from their menu entries. The first test covers the
 * base-data designer and the second the bill designer, with the same sequence of steps: add a
 * step, tick its editable fields, generate scheme steps, delete a step, assign operators and check
 * the messages. The third test covers field layout in both. The helpers find buttons, field
 * checkboxes and step items by name, position or text, and read single database values as strings.
 * Every test changes seeded rows and puts them back in its finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Workflow.Control;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The approval-flow designers of 001 (base data) and 030 (bills), opened from their menu rows as the main
    /// program's Manager.OpenModule opens them: steps with their editable fields, the scheme's steps and operators.
    /// </summary>
    [Collection("Database")]
    public class WorkflowDesignerTests
    {
        /// <summary>
        /// Single throws unless exactly one button in the named toolbar panel has this caption.
        /// </summary>
        private static void Click(Form form, string page, string text)
        {
            MainSession.Get<FlowLayoutPanel>(form, page).Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        private static LabelCheckEdit[] Fields(object page, string box)
        {
            // Returns the field checkboxes in Controls order, which is the order the tests compare
            // against.
            return MainSession.Get<System.Windows.Forms.Control>(page, box).Controls.OfType<LabelCheckEdit>().ToArray();
        }

        private static StepItem1 Step(object page, int pos)
        {
            // The designer's step position is read from TabIndex, counting from 1; Single throws
            // if no step or more than one step has it.
            return MainSession.Get<Panel>(page, "PlStep1Container").Controls.OfType<StepItem1>().Single(i => i.TabIndex == pos);
        }

        private static string Stored(string sql)
        {
            // Appending "" turns null or DBNull into "", so counts come back as "0" or "1" and an
            // empty column as "".
            return SqlHelper.ExecuteScalar(sql) + "";
        }

        /// <summary>Drops the staff row of a user on the scheme step's operators, as a drag from the staff grid does.</summary>
        private static void DropOperator(object page3, string user)
        {
            var view = MainSession.Get<DevExpress.XtraGrid.Views.Grid.GridView>(page3, "gridView");
            // The staff grid's data source must be a DataTable with exactly one row for the user.
            DataRow row = ((DataTable)view.GridControl.DataSource).Rows.Cast<DataRow>().Single(r => r["employeename"] + "" == user);
            // Calls the drop-completed handler directly, with the rows and the source view a real
            // drag would carry.
            MainSession.Call(page3, "OnDragGridCompleted2", view, new GridDragMemoArgs { GridViewSelectRows = new[] { row }, SourceGridViewObj = view });
        }

        [Fact]
        public void BaseFlowDesigner_FromItsMenu_AddsSavesAndDeletesMaterialSteps_WithTheirSchemeStepsAndOperators()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.BaseWorkflow.dll"))
                    {
                        var page1 = MainSession.Get<Talsanix.BaseWorkflow.Control.StepPage1>(form, "mStepPage1");
                        var page3 = MainSession.Get<Talsanix.BaseWorkflow.Control.StepPage3>(form, "mStepPage3");
                        Assert.Equal("MAT01", page1.mMenuCode);
                        // The shown, editable header fields are offered once each.
                        Assert.Equal(new[] { "MaterielNo", "MaterielName", "Spec", "WorkshopDm" }, Fields(page1, "xtraScrollableControl1").Select(f => f.TextEdit.Name).ToArray());

                        // A step needs its group and name.
                        Click(form, "plTool1", "新增步骤");
                        // With group and name empty, the step is refused with a message and the
                        // list keeps its three seeded steps.
                        Assert.Equal(new[] { "请输入步骤分组和步骤名称!" }, s.Messages);
                        Assert.Equal(3, page1.BaseflowModelList.Count);
                        MainSession.Get<TextBox>(form, "txtStepGroup").Text = "审批";
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "复核";
                        Click(form, "plTool1", "新增步骤");
                        // The seeded steps use codes in hundreds up to 300, so the new step gets
                        // 400.
                        Assert.Equal("复核", Stored("select stepName from P_BaseFlowTab where typeCode='MAT01' and stepCode=400"));
                        Assert.Equal(4, page1.BaseflowModelList.Count);
                        // Still four field checkboxes: adding a step does not repeat the header
                        // fields.
                        Assert.Equal(4, Fields(page1, "xtraScrollableControl1").Length);

                        // Step 4 gets a field to edit.
                        MainSession.Call(page1, "OnTitleLabelObjClick", Step(page1, 1), Step(page1, 4));
                        // "1" ticks a field and "0" leaves it unticked; only ticked field names
                        // are saved.
                        Fields(page1, "xtraScrollableControl1").Single(f => f.TextEdit.Name == "MaterielName").EditText = "1";
                        Click(form, "plTool1", "保存步骤");
                        Assert.Equal("MaterielName", Stored("select billModifyFields from P_BaseFlowTab where typeCode='MAT01' and stepCode=400"));

                        // The scheme gets the new step.
                        MainSession.Get<Button>(form, "btnPage3").PerformClick();
                        Click(form, "plTool3", "生成方案步骤");
                        // Generating the scheme adds one row for the new step under billType 1.
                        Assert.Equal("1", Stored("select count(*) from P_BaseFlowTypeStep where typeCode='MAT01' and billType=1 and stepCode=400"));

                        // Deleting step 4 takes its scheme step too, and step 1 shows its own fields again.
                        MainSession.Get<Button>(form, "btnPage1").PerformClick();
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "终审";
                        Click(form, "plTool1", "新增步骤");
                        StepItem1 step4 = Step(page1, 4);
                        // Calls the delete handler with step 4's delete panel as sender; the
                        // confirmation prompt appears among the messages.
                        MainSession.Call(page1, "OnDeletePabelObjClick", step4.DeletePabelObj, EventArgs.Empty);
                        Assert.Equal("0", Stored("select count(*) from P_BaseFlowTab where typeCode='MAT01' and stepCode=400"));
                        Assert.Equal("0", Stored("select count(*) from P_BaseFlowTypeStep where typeCode='MAT01' and stepCode=400"));
                        // After the deletion the selection falls back to the first step, code 100.
                        Assert.Equal(100, page1.SelectBaseflowModel.stepCode);
                        Assert.All(Fields(page1, "xtraScrollableControl1"), f => Assert.Equal("0", f.EditText));
                        Click(form, "plTool1", "保存步骤");
                        // Step 100 was saved with nothing ticked, so its stored field list reads
                        // as "".
                        Assert.Equal("", Stored("select billModifyFields from P_BaseFlowTab where typeCode='MAT01' and stepCode=100"));
                        // A step added after a middle step is deleted takes the code after the highest, not a later step's code.
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "复核";
                        Click(form, "plTool1", "新增步骤");
                        // Trace: 复核 took 400 and 终审 took 500; 400 was deleted and the re-added 复核
                        // took 600, not 400.
                        Assert.Equal(new[] { 500, 600 }, page1.BaseflowModelList.Select(m => m.stepCode).Where(c => c > 300).OrderBy(c => c).ToArray());

                        MainSession.Get<Button>(form, "btnPage3").PerformClick();
                        // 管理员 is dragged onto the operators of the scheme's step 200 and saved.
                        StepItem3 scheme200 = MainSession.Get<Panel>(page3, "PlStep2Container").Controls.OfType<StepItem3>()
                            .Single(i => ((BaseflowTypeStepModel)i.Tag).stepCode == "200");
                        // The click handler is called with a null sender; only the step item
                        // argument is passed.
                        MainSession.Call(page3, "OnBillFlowLabelObjClick", null, scheme200);
                        DropOperator(page3, "管理员");
                        Click(form, "plTool3", "保存步骤");
                        // Operators are stored with a comma after each name: the seeded operator
                        // first, then the dropped one.
                        Assert.Equal("张三,管理员,", Stored("select operUser from P_BaseFlowTypeStep where typeCode='MAT01' and billType=1 and stepCode=200"));

                        // With 反审编号 empty, 统一流程图样式 says so once and reports no success.
                        MainSession.Get<LabelTextEdit>(page3, "ltestepBackCode").EditText = "";
                        Click(form, "plTool3", "统一流程图样式");

                        // Adding steps and generating the scheme show no message. The empty back
                        // code is reported once, and no success message follows it.
                        Assert.Equal(new[] { "请输入步骤分组和步骤名称!", "保存成功!", "删除审批步骤将同步删除方案步骤相关数据\r\n是否删除?", "删除成功!", "保存成功!", "保存成功!", "反审编号不能为空!" }, s.Messages);
                    }
                }
                finally
                {
                    // Seeded steps stop at 300, so anything above that was made by this test.
                    SqlHelper.ExecuteNonQuery("delete from P_BaseFlowTab where typeCode='MAT01' and stepCode>300");
                    SqlHelper.ExecuteNonQuery("delete from P_BaseFlowTypeStep where typeCode='MAT01' and stepCode>300");
                    SqlHelper.ExecuteNonQuery("update P_BaseFlowTab set billModifyFields=null where typeCode='MAT01'");
                    // Puts the scheme step's operator list back to its seeded single entry.
                    SqlHelper.ExecuteNonQuery("update P_BaseFlowTypeStep set operUser=N'张三,' where typeCode='MAT01' and stepCode=200");
                }
            }
        }
        [Fact]
        public void BillFlowDesigner_FromItsMenu_OffersShownEditableFields_AndAddsSavesAndDeletesOrderSteps()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.Workflow.dll"))
                    {
                        var page1 = MainSession.Get<Talsanix.Workflow.Control.StepPage1>(form, "mStepPage1");
                        var page3 = MainSession.Get<Talsanix.Workflow.Control.StepPage3>(form, "mStepPage3");
                        Assert.Equal("SO01", page1.mMenuCode);
                        // Shown, editable fields only: the hidden detail id and the read-only 序号 are left out.
                        Assert.Equal(new[] { "so_billdate", "so_customer" }, Fields(page1, "xtraScrollableControl1").Select(f => f.TextEdit.Name).ToArray());
                        // Detail-grid fields are listed in a second container, apart from the
                        // header fields.
                        Assert.Equal(new[] { "sd_productid", "sd_qty", "sd_price" }, Fields(page1, "xtraScrollableControl2").Select(f => f.TextEdit.Name).ToArray());

                        MainSession.Get<TextBox>(form, "txtStepGroup").Text = "审批";
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "复核";
                        Click(form, "plTool1", "新增步骤");
                        MainSession.Call(page1, "OnTitleLabelObjClick", Step(page1, 1), Step(page1, 3));
                        Fields(page1, "xtraScrollableControl1").Single(f => f.TextEdit.Name == "so_customer").EditText = "1";
                        Fields(page1, "xtraScrollableControl2").Single(f => f.TextEdit.Name == "sd_qty").EditText = "1";
                        Click(form, "plTool1", "保存步骤");
                        // The bill designer stores ticked header fields and ticked detail fields
                        // in separate columns.
                        DataRow step3 = SqlHelper.ExecuteDataTable("select stepName,billModifyFields,detailModifyFields from P_BillFlowTab where typeCode='SO01' and stepCode=300").Rows[0];
                        Assert.Equal(new object[] { "复核", "so_customer", "sd_qty" }, step3.ItemArray);

                        MainSession.Get<Button>(form, "btnPage3").PerformClick();
                        Click(form, "plTool3", "生成方案步骤");
                        Assert.Equal("1", Stored("select count(*) from P_BillFlowTypeStep where typeCode='SO01' and billType=1 and stepCode=300"));

                        MainSession.Get<Button>(form, "btnPage1").PerformClick();
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "终审";
                        Click(form, "plTool1", "新增步骤");
                        MainSession.Call(page1, "OnDeletePabelObjClick", Step(page1, 3).DeletePabelObj, EventArgs.Empty);
                        Assert.Equal("0", Stored("select count(*) from P_BillFlowTab where typeCode='SO01' and stepCode=300"));
                        Assert.Equal("0", Stored("select count(*) from P_BillFlowTypeStep where typeCode='SO01' and stepCode=300"));
                        Assert.All(Fields(page1, "xtraScrollableControl1").Concat(Fields(page1, "xtraScrollableControl2")), f => Assert.Equal("0", f.EditText));
                        Click(form, "plTool1", "保存步骤");
                        // With both lists empty, the query yields "|", or null if either is null,
                        // which becomes ""; Trim('|') reduces either case to "".
                        Assert.Equal("", Stored("select billModifyFields+'|'+detailModifyFields from P_BillFlowTab where typeCode='SO01' and stepCode=100").Trim('|'));
                        // A step added after a middle step is deleted takes the code after the highest, not a later step's code.
                        MainSession.Get<TextBox>(form, "txtStepName").Text = "复核";
                        Click(form, "plTool1", "新增步骤");
                        // Trace: seeded 100 and 200; 复核 took 300 and 终审 400; 300 was deleted and
                        // the re-added 复核 took 500.
                        Assert.Equal(new[] { 400, 500 }, page1.BillflowModelList.Select(m => m.stepCode).Where(c => c > 300).OrderBy(c => c).ToArray());

                        MainSession.Get<Button>(form, "btnPage3").PerformClick();
                        StepItem3 scheme200 = MainSession.Get<Panel>(page3, "PlStep2Container").Controls.OfType<StepItem3>()
                            .Single(i => ((BaseflowTypeStepModel)i.Tag).stepCode == "200");
                        MainSession.Call(page3, "OnBillFlowLabelObjClick", null, scheme200);
                        DropOperator(page3, "张三");
                        Click(form, "plTool3", "保存步骤");
                        // The seeded operator is first, then the dropped user, each followed by a
                        // comma.
                        Assert.Equal("管理员,张三,", Stored("select operUser from P_BillFlowTypeStep where typeCode='SO01' and billType=1 and stepCode=200"));

                        // No refusal message here, because the group and name were filled before
                        // the first add.
                        Assert.Equal(new[] { "保存成功!", "删除审批步骤将同步删除方案步骤相关数据\r\n是否删除?", "删除成功!", "保存成功!", "保存成功!" }, s.Messages);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_BillFlowTab where typeCode='SO01' and stepCode>200");
                    SqlHelper.ExecuteNonQuery("delete from P_BillFlowTypeStep where typeCode='SO01' and stepCode>200");
                    // Clears the field lists this test ticked on the seeded steps.
                    SqlHelper.ExecuteNonQuery("update P_BillFlowTab set billModifyFields=null,detailModifyFields=null where typeCode='SO01'");
                    SqlHelper.ExecuteNonQuery("update P_BillFlowTypeStep set operUser=N'管理员,' where typeCode='SO01' and stepCode=200");
                }
            }
        }

        [Fact]
        public void BothDesigners_LayOutFieldsPastTheThirteenthRow_OnFurtherRows()
        {
            using (var s = new MainSession())
            {
                try
                {
                    // 92 more shown, editable fields in each designer: more than the 13 listed rows of 7 positions hold.
                    for (int i = 0; i < 92; i++)
                    {
                        foreach (string key in new[] { "F_MAT01", "F_SO01" })
                            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_ControlLocationTab (FormKey, fieldname, username, ControlTop) values (@key, @name, @name, 1000)",
                                new SqlParameter("@key", key), new SqlParameter("@name", "zz" + i));
                        // The same 92 names are added as detail-grid columns of the bill designer.
                        SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_GridColumnTab (GridKey, fieldname, username, orderid) values ('BILLDETAIL_SO01', @name, @name, 100)", new SqlParameter("@name", "zz" + i));
                    }
                    using (Form form = ModuleMenu.Open("Talsanix.BaseWorkflow.dll"))
                    {
                        LabelCheckEdit[] fields = Fields(MainSession.Get<Talsanix.BaseWorkflow.Control.StepPage1>(form, "mStepPage1"), "xtraScrollableControl1");
                        // All 96 header fields are laid out; index 95 is the last one, past the
                        // 91st position.
                        Assert.Equal(96, fields.Length);
                        Assert.Equal(new Point(450, 400), fields[95].Location);
                    }
                    using (Form form = ModuleMenu.Open("Talsanix.Workflow.dll"))
                    {
                        var page1 = MainSession.Get<Talsanix.Workflow.Control.StepPage1>(form, "mStepPage1");
                        // The header and detail containers each place their last field on the row
                        // at y = 400, at different x positions.
                        Assert.Equal(new Point(230, 400), Fields(page1, "xtraScrollableControl1").Last().Location);
                        Assert.Equal(new Point(340, 400), Fields(page1, "xtraScrollableControl2").Last().Location);
                    }
                    // Laying out the extra fields produces no message.
                    Assert.Empty(s.Messages);
                }
                finally
                {
                    // The added fields and columns are removed by their shared zz prefix.
                    SqlHelper.ExecuteNonQuery("delete from P_ControlLocationTab where fieldname like 'zz%'");
                    SqlHelper.ExecuteNonQuery("delete from P_GridColumnTab where fieldname like 'zz%'");
                }
            }
        }
    }
}
