/*
 * Moves material M0001 to step 200, then opens the approval module from its menu row and inspects
 * the pending-list tabs. It also opens the approval dialog that a double click on M0001 brings up.
 * Each tab page carries its grid in Tag, which is how the test reads the records standing at a
 * step. The finally block puts M0001 back at step 100, so other tests in the Database collection
 * see the seed data unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Talsanix.BaseAccraditation;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The base-data approval part (物料审批), opened from its menu row: its pending lists per flow step and the
    /// approval dialog that a double click on a pending record opens, with the step's configured extra tabs.
    /// </summary>
    [Collection("Database")]
    public class BaseAuditTabTests
    {
        [Fact]
        public void PendingLists_AreNamedAfterTheSteps_AndTheApprovalDialogShowsTheStepsConfiguredTab()
        {
            using (var s = new MainSession())
            {
                // Step 200 puts M0001 on the second page (部门审核) and off the first, which the
                // Contains and DoesNotContain checks below confirm.
                SqlHelper.ExecuteNonQuery("update P_MaterielTab set StepCode=200 where MaterielNo='M0001'");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.BaseAccraditation.dll"))
                    {
                        AuditPanelEx panel = MainSession.Get<AuditPanelEx>(form, "auditPanelObj");
                        XtraTabControl steps = MainSession.Get<XtraTabControl>(panel, "xtc_audit");
                        // Each step's page lists the records standing at that step, its name followed by their count.
                        Assert.Equal(new[] { "拟稿", "部门审核", "总经理审批" }, steps.TabPages.Cast<XtraTabPage>().Take(3).Select(p => p.Text.Split('(')[0]).ToArray());
                        // records(i) reads the MaterielNo column of page i's grid; appending ""
                        // turns a null or DBNull into an empty string instead of failing.
                        Func<int, string[]> records = i => GridExtend.DataSourceTable(((GridControlEx)steps.TabPages[i].Tag).GridControl).Rows.Cast<DataRow>().Select(r => r["MaterielNo"] + "").ToArray();
                        Assert.Contains("M0002", records(0));
                        Assert.DoesNotContain("M0001", records(0));
                        Assert.Contains("M0001", records(1));
                        Assert.Equal("部门审核(" + records(1).Length + ")", steps.TabPages[1].Text);

                        GridControlEx pending = (GridControlEx)steps.TabPages[1].Tag;
                        // LocateByValue finds M0001's row handle, so the double click below acts
                        // on that record rather than on the first row.
                        pending.GridView.FocusedRowHandle = pending.GridView.LocateByValue("MaterielNo", "M0001");
                        string[] tabs = null;
                        // The handler is registered before the double click that opens the dialog;
                        // it captures the tab captions and closes the dialog so the call can
                        // return.
                        MainSession.OnDialog<FrmBaseAccraditation>(dialog =>
                        {
                            tabs = MainSession.Get<TabControlEx>(dialog, "tab_basicInfo").TabControlObj.TabPages.Cast<XtraTabPage>().Select(p => p.Text).ToArray();
                            dialog.Close();
                        });
                        MainSession.Call(form, "GridViewDoubleEvent", pending.GridView, EventArgs.Empty);

                        Assert.Empty(s.Messages);
                        Assert.Equal(new[] { "物料信息(1)" }, tabs);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set StepCode=100 where MaterielNo='M0001'");
                }
            }
        }
    }
}
