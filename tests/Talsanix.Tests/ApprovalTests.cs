/*
 * Drives the approval modules end to end against the shared test database. Each test seeds or
 * reuses a record, opens a module through its menu entry, and answers the modal dialogs that the
 * inbox's double-click opens by registering timer watchers beforehand. The static helpers switch
 * the current user on the shared ERPInfo instance, pick the inbox grid of a flow step, and read
 * single values back with SQL, so each step's result is checked in the database. Outcomes seen
 * only while a dialog is open are copied into local variables and asserted after the opening call
 * returns. Shared flow settings and the seeded record M0001 are put back in finally blocks, and
 * the Database collection keeps these tests from running in parallel with others of that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The approval inboxes opened from their menu rows (011 for base data, 004 for bills) with their approval dialogs,
    /// and 018's view of a record with its flow rows.
    /// </summary>
    [Collection("Database")]
    public class ApprovalTests
    {
        /// <summary>
        /// The user set here stays in force for the rest of the test, so each switch must come
        /// before the inbox row for that user's step is opened.
        /// </summary>
        private static void As(string id, string name)
        {
            ERPInfo.Instance.UserId = id;
            ERPInfo.Instance.UserName = name;
        }

        /// <summary>Answers the next visible form of the named type from a timer, as a user would.</summary>
        private static void OnForm(string typeName, Action<Form> answer)
        {
            // The watcher polls every 100 ms because the form is shown modally from inside a call
            // the test is still waiting on. The Windows Forms timer ticks on the UI thread, so the
            // answer runs while that call is blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The newest visible form whose short type name matches is taken. So "Form"
                // matches any plain Form, and a nested dialog wins over an older one of the same
                // type.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == typeName);
                if (form == null) return;
                // The timer is disposed before answering so that each watcher fires only once.
                // There is no timeout, so a watcher for a form that never appears keeps polling.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static void Press(object owner, string button)
        {
            MainSession.Get<SimpleButton>(owner, button).PerformClick();
        }

        private static string Scalar(string sql, string key)
        {
            // Concatenating with "" turns a null or DBNull result into an empty string, so every
            // assertion compares plain text.
            return SqlHelper.ExecuteScalar(CommandType.Text, sql, new SqlParameter("@k", key)) + "";
        }

        /// <summary>Double-clicks the record's row in the inbox's page of the step, which opens the approval dialog.</summary>
        private static void OpenFromInbox(Form inbox, int step, string key)
        {
            object panel = MainSession.Get<object>(inbox, "auditPanelObj");
            // Single throws when no step grid, or more than one, is configured for the step.
            GridControlEx grid = MainSession.Get<List<GridControlEx>>(panel, "_stepGrids").Single(g => ConfigRowStep(g) == step);
            // LocateByValue gives a negative handle when the key is not on that page, and the
            // assertion turns this into a clear failure before the double-click.
            grid.GridView.FocusedRowHandle = grid.GridView.LocateByValue("MaterielNo", key);
            Assert.True(grid.GridView.FocusedRowHandle >= 0);
            // The double-click handler is called directly with the view as sender. Any watcher for
            // the dialog it opens must be set up before this call.
            MainSession.Call(inbox, "GridViewDoubleEvent", grid.GridView, EventArgs.Empty);
        }

        private static int ConfigRowStep(GridControlEx grid)
        {
            // Each step grid carries its flow configuration row in Tag, and that row's stepCode
            // names the step the page shows.
            return Convert.ToInt32(((DataRow)grid.Tag)["stepCode"]);
        }

        [Fact]
        public void BaseApproval_FromTheInbox_ApprovesSavesRemindsReturnsAndCloses()
        {
            // Six hex digits of a new GUID give a key that is unlikely to clash with rows left by
            // earlier runs.
            string key = "MT" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The record starts at step 100, so it appears on the inbox's step-100 page. Each
            // approval then moves it on: 100 to 200 to 300.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_MaterielTab(MaterielNo,MaterielName,Spec,FlowType,StepCode) values(@k,N'垫圈','M6',1,100)", new SqlParameter("@k", key));
            // This marks Spec as editable at step 200 of MAT01, which the edit and save at that
            // step rely on. The finally block clears the setting for every MAT01 step.
            SqlHelper.ExecuteNonQuery("update P_BaseFlowTab set billModifyFields='Spec' where typeCode='MAT01' and stepCode=200");
            using (var s = new MainSession())
            {
                try
                {
                    using (Form inbox = ModuleMenu.Open("Talsanix.BaseAccraditation.dll"))
                    {
                        // The draft is approved on to 张三's step.
                        OnForm("FrmBaseAccraditation", f => Press(f, "btnAudit"));
                        OpenFromInbox(inbox, 100, key);
                        Assert.Equal("200", Scalar("select StepCode from P_MaterielTab where MaterielNo=@k", key));

                        // 张三 changes the field his step may edit and saves it, then approves and reminds 管理员.
                        bool pickerOnScreen = false, backOnScreen = false;
                        As("2", "张三");
                        // The reminder picker opens only when btnRemindAccradit is pressed, so its
                        // watcher is registered after the save and before that press, inside the
                        // same answer.
                        OnForm("FrmBaseAccraditation", f =>
                        {
                            MyControl fields = MainSession.Get<MyControl>(f, "ControlObj");
                            fields.FindControl("Spec").EditText = "M8";
                            Press(f, "btnSave");
                            OnForm("FrmRemindSelectForm", r =>
                            {
                                object picker = MainSession.Get<object>(r, "frmRemindSelectEx");
                                pickerOnScreen = MainSession.InClient(r, picker, "txtEdit", "btnOk");
                                foreach (string list in new[] { "clbConfirm", "clbRemind" })
                                {
                                    CheckedListBox box = MainSession.Get<CheckedListBox>(picker, list);
                                    // FindIndex gives -1 when the user is not listed, and
                                    // SetItemChecked then throws.
                                    box.SetItemChecked(box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "管理员"), true);
                                }
                                Press(picker, "btnOk");
                            });
                            Press(f, "btnRemindAccradit");
                        });
                        OpenFromInbox(inbox, 200, key);
                        Assert.Equal("M8", Scalar("select Spec from P_MaterielTab where MaterielNo=@k", key));
                        Assert.Equal("300", Scalar("select StepCode from P_MaterielTab where MaterielNo=@k", key));
                        Assert.True(pickerOnScreen);
                        // The user id and name are joined into one string so that a single query
                        // checks both.
                        Assert.Equal("1|管理员", Scalar("select RemindUser+'|'+RemindUserName from P_FlowRemindTab where KeyValue=@k", key));
                        // The confirm request must produce exactly one notice with messid 2 and
                        // one confirm row for user 1.
                        Assert.Equal("1", Scalar("select count(*) from p_systemNoticeSheet where userid='1' and messid=2 and keyvalue=@k", key));
                        Assert.Equal("1", Scalar("select count(*) from P_BaseFlowComfirm where UserId='1' and KeyValue=@k", key));

                        // 管理员 returns it to 张三's step, gets it back, and closes it.
                        As("1", "管理员");
                        OnForm("FrmBaseAccraditation", f =>
                        {
                            OnForm("FrmBackSelect", b =>
                            {
                                object back = MainSession.Get<object>(b, "frmBackSelectEx");
                                ComboBox steps = MainSession.Get<ComboBox>(back, "cbStep");
                                backOnScreen = MainSession.InClient(b, back, "cbStep", "txtMsg", "btnOk", "btnCancel");
                                Assert.Equal(new[] { "拟稿", "部门审核" }, steps.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                                // Index 1 picks the second step offered, and the check below shows
                                // it as step 200.
                                steps.SelectedIndex = 1;
                                Press(back, "btnOk");
                            });
                            Press(f, "btnReturnd");
                        });
                        // The page for step 300 is used because the record sits at step 300 after
                        // the earlier approval.
                        OpenFromInbox(inbox, 300, key);
                        Assert.True(backOnScreen);
                        Assert.Equal("200", Scalar("select StepCode from P_MaterielTab where MaterielNo=@k", key));
                        As("2", "张三");
                        OnForm("FrmBaseAccraditation", f => Press(f, "btnAudit"));
                        OpenFromInbox(inbox, 200, key);
                        As("1", "管理员");
                        OnForm("FrmBaseAccraditation", f => Press(f, "btnClose"));
                        OpenFromInbox(inbox, 300, key);
                        // Closing leaves step code -1, the same value the bill test expects after
                        // its last approval.
                        Assert.Equal("-1", Scalar("select StepCode from P_MaterielTab where MaterielNo=@k", key));

                        // The session records the message texts in order, and exactly these four
                        // are expected across the whole run.
                        Assert.Equal(new[] { "保存成功！", ResourceKeys.ForcedSuccess, "确定结案?", ResourceKeys.CloseSuccess }, s.Messages);
                    }
                }
                finally
                {
                    // Clearing the column for all MAT01 steps also undoes the step-200 setting
                    // made above.
                    SqlHelper.ExecuteNonQuery("update P_BaseFlowTab set billModifyFields=null where typeCode='MAT01'");
                }
            }
        }
        [Fact]
        public void BaseApprovalTools_OpenTheRecordAdd()
        {
            using (var s = new MainSession())
            using (Form inbox = ModuleMenu.Open("Talsanix.BaseAccraditation.dll"))
            {
                string title = null;
                OnForm("FrmBaseAccraditation", f =>
                {
                    // The popup watcher is set inside the dialog's answer, before the tool runs.
                    // It keeps the add form's caption in title for the check after the dialog
                    // closes.
                    BillLinePopupTests.OnPopup("Talsanix.PubAdd.FrmMain", add => title = add.Text);
                    BarItemLink tool = MainSession.Get<PopupMenu>(f, "p_menu").ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "新增物料");
                    // The item-click handler gets event args built from the menu link, as a click
                    // on that entry would pass.
                    MainSession.Call(f, "itemCommon_ItemClick", null, new ItemClickEventArgs(tool.Item, tool));
                    // Closing the dialog ends the modal call in OpenFromInbox, so the test goes on
                    // with no flow action taken.
                    f.Close();
                });
                // M0001 must still be at step 100 here. The last test moves it on, and its finally
                // block resets it.
                OpenFromInbox(inbox, 100, "M0001");

                Assert.Equal("新增物料", title);
                Assert.Empty(s.Messages);
            }
        }

        [Fact]
        public void BillApproval_FromTheInbox_ReturnsAndApprovesASubmittedOrder()
        {
            string bill = "SO-A" + Guid.NewGuid().ToString("N").Substring(0, 6);
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_billtype,so_stepcode) values(@k,N'客户乙',1,100)", new SqlParameter("@k", bill));
            using (var s = new MainSession())
            {
                using (Form inbox = ModuleMenu.Open("Talsanix.PubAccraditation.dll"))
                {
                    string msg = "";
                    // The grid list is read from the panel on each call rather than kept, so it
                    // reflects the panel after every RefreshTabPage. Step 200 is where the
                    // submitted order waits.
                    Func<GridControlEx> sales = () => MainSession.Get<List<GridControlEx>>(MainSession.Get<object>(inbox, "auditPanelObj"), "_stepGrids")
                        .Single(g => Convert.ToInt32(((DataRow)g.Tag)["stepCode"]) == 200);
                    Action open = () =>
                    {
                        GridView view = sales().GridView;
                        view.FocusedRowHandle = view.LocateByValue("so_billdocument_id", bill);
                        Assert.True(view.FocusedRowHandle >= 0);
                        MainSession.Call(inbox, "GridViewDoubleEvent", view, EventArgs.Empty);
                    };
                    // The submit must return 1. The panel is then refreshed so that the step-200
                    // page lists the order before it is opened.
                    Assert.Equal(1, Talsanix.Business.Impl.BillImpl.BillApply("SO01", bill, "", 1, ref msg));
                    MainSession.Call(MainSession.Get<object>(inbox, "auditPanelObj"), "RefreshTabPage");

                    // Returned to the draft, submitted again, then approved to the end.
                    bool onScreen = false;
                    OnForm("FrmAccraditation", f =>
                    {
                        // The return dialog is a plain Form hosting a FrmBackSelectEx. It is
                        // therefore matched by the type name Form, and the control is found among
                        // the form's children.
                        OnForm("Form", b =>
                        {
                            FrmBackSelectEx back = b.Controls.OfType<FrmBackSelectEx>().Single();
                            onScreen = MainSession.InClient(b, back, "cbStep", "txtMsg", "btnOk", "btnCancel");
                            // OK with the step preselected sends the order back to step 100, as
                            // checked below.
                            Press(back, "btnOk");
                        });
                        MainSession.Get<Button>(f, "btnReturnd").PerformClick();
                    });
                    open();
                    Assert.True(onScreen);
                    Assert.Equal("100", Scalar("select so_stepcode from P_SaleOrderTab where so_billdocument_id=@k", bill));
                    Assert.Equal(1, Talsanix.Business.Impl.BillImpl.BillApply("SO01", bill, "", 1, ref msg));
                    MainSession.Call(MainSession.Get<object>(inbox, "auditPanelObj"), "RefreshTabPage");
                    OnForm("FrmAccraditation", f =>
                    {
                        // 审核, 返退, 结案 and 退出 lie inside the dialog's client area.
                        onScreen = MainSession.InClient(f, f, "btnAudit", "btnReturnd", "btnClose", "btnCancel");
                        MainSession.Get<Button>(f, "btnAudit").PerformClick();
                    });
                    open();
                    Assert.True(onScreen);

                    Assert.Equal("-1", Scalar("select so_stepcode from P_SaleOrderTab where so_billdocument_id=@k", bill));
                    Assert.Equal("1", Scalar("select Finished from P_FlowStateTab where FlowType=1 and KeyValue=@k", bill));
                    // Once approved to the end, the order no longer appears on the step-200 page.
                    Assert.True(sales().GridView.LocateByValue("so_billdocument_id", bill) < 0);
                    Assert.Equal(new[] { ResourceKeys.ForcedSuccess }, s.Messages);

                    // The bill view (026) from a message on the approved bill stamps it 已终审, and its tool 产品条码 (028) makes no more barcodes.
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into p_systemNoticeSheet(userid,messid,dllname,modulename,moduleid,stepcode,keyvalue,Msg,AuditMessages,SendUser,PushId,OperateDate,flag)"
                        + " values('1',1,'Talsanix.PubBillInfo.dll',N'销售订单','SO01','-1',@k,N'已审核',N'已审核',N'管理员',0,getdate(),0)", new SqlParameter("@k", bill));
                    string stamp = null; bool? create = null;
                    // This is registered before the notifier opens the bill view. create stays
                    // null if the barcode form never opens, and Assert.False fails on null as
                    // well.
                    MainSession.OnDialog<Talsanix.PubBillInfo.FrmMain>(v =>
                    {
                        stamp = MainSession.Get<WaterMark>(v, "_waterMark").Text;
                        BillLinePopupTests.OnPopup("Talsanix.ProductBarCode.FrmMain", codes => create = MainSession.Get<SimpleButton>(codes, "but_CreatBarCode").Enabled);
                        BarItemLink tool = MainSession.Get<PopupMenu>(v, "pMenu").ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "产品条码");
                        MainSession.Call(v, "OnCommonItemClick", null, new ItemClickEventArgs(tool.Item, tool));
                        v.Close();
                    });
                    using (Form notifier = new Talsanix.Notice.FrmMain(new[] { "1", "管理员" }))
                        MainSession.Call(notifier, "OpenAuditControl", Talsanix.Business.Impl.NoticeImpl.GetNoticeData2("1").Rows.Cast<DataRow>().Single(r => r["keyvalue"] + "" == bill));
                    Assert.Equal("已终审", stamp);
                    Assert.False(create);
                }
            }
        }
        [Fact]
        public void BaseInfoView_FromItsMenu_ShowsTheRecordWithItsFlowRows_AndSaysWhyAReturnFails()
        {
            // The menu's record M0001 is submitted to 张三's step.
            DynamicModel admin = new DynamicModel(new[] { "", "1", "管理员", "1", "MAT01" });
            // Audit is expected to return "1". The submit moves M0001 from step 100 to 200, which
            // the last query confirms.
            Assert.Equal("1", Talsanix.Business.Impl.BaseAuditImpl.Audit(admin, "100", "M0001", "", "P_BaseAudit", "F", "", "提交", "", ""));
            using (var s = new MainSession())
            {
                try
                {
                    using (Form view = ModuleMenu.Open("Talsanix.BaseInfo.dll"))
                    {
                        Assert.Equal("螺丝", MainSession.Get<MyControl>(view, "ControlObj").GetControlValue("MaterielName"));
                        DataTable flow = GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(view, "gridFlow").GridControl);
                        // Each flow row is flattened to from-step>to-step:remark, and the submit
                        // above must be the only row.
                        Assert.Equal(new[] { "拟稿>部门审核:提交" }, flow.Rows.Cast<DataRow>().Select(r => r["StepName"] + ">" + r["ToStepName"] + ":" + r["Remark"]).ToArray());
                        // 打印 > 物料卡 hands the record's template to the Delphi stand-in, which returns without a message.
                        MainSession.Get<PopupMenu>(view, "pMprint").ItemLinks.Single(l => l.Caption == "物料卡").Item.PerformClick();
                        Assert.Empty(s.Messages);

                        // 管理员 is not the operator of 张三's step, so his return (the form's hidden 返审 button) is refused with the reason.
                        bool onScreen = false;
                        OnForm("FrmBackSelect", b =>
                        {
                            object back = MainSession.Get<object>(b, "frmBackSelectEx");
                            onScreen = MainSession.InClient(b, back, "cbStep", "txtMsg", "btnOk", "btnCancel");
                            Press(back, "btnOk");
                        });
                        MainSession.Call(view, "OnReturnClick", null, EventArgs.Empty);
                        Assert.True(onScreen);
                        // The refusal reason fills ForcedFail's placeholder and must be the last
                        // message recorded.
                        Assert.Equal(string.Format(ResourceKeys.ForcedFail, "[管理员]不是当前步骤的审批人!"), s.Messages.Last());
                        // The refused return leaves the record at step 200.
                        Assert.Equal("200", Scalar("select StepCode from P_MaterielTab where MaterielNo=@k", "M0001"));
                    }
                }
                finally
                {
                    // These rows come from the submit on the shared record M0001. Deleting them
                    // and resetting StepCode to 100 returns it to the state the tool test expects.
                    SqlHelper.ExecuteNonQuery("delete from P_FlowStateTab where KeyValue='M0001'");
                    SqlHelper.ExecuteNonQuery("delete from P_SystemTabFlowStep where KeyValue='M0001'");
                    SqlHelper.ExecuteNonQuery("delete from P_FlowPushTab where KeyValue='M0001'");
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set StepCode=100 where MaterielNo='M0001'");
                }
            }
        }
    }
}
