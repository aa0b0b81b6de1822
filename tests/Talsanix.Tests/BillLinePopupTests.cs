using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The popups of a bill and of a record (025 barcodes of a bill line, 026 bill view, 028 product barcodes, 029 record
    /// add), each opened by its real opener with its record: the bill's line right menu, the bill's tools, the notifier's
    /// message, a module's detail grid. The bill is made and saved in 023 from its menu item.
    /// </summary>
    [Collection("Database")]
    public class BillLinePopupTests
    {
        private static Form OpenModule(string dllFileName)
        {
            ERPInfo e = ERPInfo.Instance;
            e.UserId = "1"; e.UserName = "管理员"; e.SubSysId = "1"; e.SubSysName = "系统管理";
            DataRow menu = SqlHelper.ExecuteDataTable("select MenuId,MenuCaption,PurviewId,UrlParams from P_FormMenuConfigTab where DllFileName='" + dllFileName + "'").Rows[0];
            string menuId = menu["MenuId"] + "";
            var args = string.Format(ModuleArgs.DefaultArgs, menu["MenuCaption"], e.UserId, e.UserName, BaseImpl.GetUserPurviewsByMenuId(menuId) + "", menu["PurviewId"]).Split('~').ToList();
            args.Add(menuId);
            if (!string.IsNullOrEmpty(menu["UrlParams"] + "")) args.AddRange((menu["UrlParams"] + "").Split('~'));
            Form form = FormHelper.LoadDllForm(dllFileName, args.ToArray()).SubForm;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Opens the sale order from its menu item, types one line of P001 and saves it as a user does.</summary>
        private static Form SaveBill(decimal qty, out object bill, out string billNo)
        {
            Form form = OpenModule("Talsanix.PubBill.dll");
            bill = MainSession.Get<object>(form, "billModule1");
            DataTable lines = GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(bill, "gcMain").GridControl);
            DataRow row = lines.NewRow();
            row["sd_lsidx_id"] = 1; row["sd_productid"] = "P001"; row["sd_qty"] = qty; row["sd_price"] = 2;
            lines.Rows.Add(row);
            billNo = MainSession.Get<DevExpress.XtraEditors.LabelControl>(bill, "lblOrderNo").Text.Trim();
            MainSession.Get<MyControl>(bill, "ControlObj").FindControl("so_billdocument_id").EditText = billNo;
            MainSession.Call(bill, "OnBillSaveClick", null, EventArgs.Empty);
            Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "'")));
            return form;
        }

        /// <summary>Runs answer on the popup of type name once it shows (modal: the opener waits for it).</summary>
        private static void OnPopup(string typeFullName, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form popup = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == typeFullName);
                if (popup == null) return;
                timer.Dispose();
                try
                {
                    answer(popup);
                }
                finally
                {
                    popup.Close();
                }
            };
            timer.Start();
        }

        [Fact]
        public void ProductBarCode_FromTheBillsTools_GeneratesTheLinesBarcodes_AndSavesTheirEdits()
        {
            using (var s = new MainSession())
            {
                object bill; string billNo;
                using (Form form = SaveBill(3, out bill, out billNo))
                {
                    s.Messages.Clear();
                    int lineId = Convert.ToInt32(SqlHelper.ExecuteScalar("select sd_id from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "'"));
                    string[] codes = null; decimal saved = 0;
                    OnPopup("Talsanix.ProductBarCode.FrmMain", popup =>
                    {
                        GridControlEx lines = MainSession.Get<GridControlEx>(popup, "gcLeft");
                        GridControlEx codeGrid = MainSession.Get<GridControlEx>(popup, "gcMain");
                        lines.GridView.FocusedRowHandle = lines.GridView.LocateByValue("sd_id", lineId);
                        MainSession.Call(popup, "OnGridViewRowClick", null, EventArgs.Empty);
                        MainSession.Call(popup, "but_CreatBarCode_Click", null, EventArgs.Empty);
                        // A second press finds the line's codes made.
                        MainSession.Call(popup, "but_CreatBarCode_Click", null, EventArgs.Empty);
                        DataTable shown = GridExtend.DataSourceTable(codeGrid.GridControl);
                        codes = shown.Rows.Cast<DataRow>().Select(r => r["uniqueCode"] + "").ToArray();
                        shown.Rows[0]["Amount"] = 5;
                        shown.Rows[1]["GroupNo"] = "G2";
                        MainSession.Call(popup, "btn_save_Click", null, EventArgs.Empty);
                        saved = Convert.ToDecimal(GridExtend.DataSourceTable(codeGrid.GridControl).Rows[0]["Amount"]);
                    });
                    BarItemLink tool = MainSession.Get<PopupMenu>(bill, "pMenu").ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "产品条码");
                    MainSession.Call(bill, "OnCommonItemClick", null, new ItemClickEventArgs(tool.Item, tool));

                    Assert.Equal(new[] { "成功!", "本行条码已生成!", ResourceKeys.SaveSuccess }, s.Messages);
                    Assert.Equal(Enumerable.Range(1, 3).Select(i => billNo + "-" + lineId + "-" + i).ToArray(), codes);
                    Assert.Equal(5m, saved);
                    DataTable stored = SqlHelper.ExecuteDataTable("select Amount,GroupNo from P_ProductBarCodeTab where BilldocumentId='" + billNo + "' order by id");
                    Assert.Equal(new[] { 5m, 1m, 1m }, stored.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray());
                    Assert.Equal("G2", stored.Rows[1]["GroupNo"] + "");
                }
            }
        }

        [Fact]
        public void BillLineBarcodes_FromTheLinesRightMenu_TakeAScannedCount_StopAtTheLinesQuantity_AndSaveEdits()
        {
            using (var s = new MainSession())
            {
                object bill; string billNo;
                using (Form form = SaveBill(3, out bill, out billNo))
                {
                    s.Messages.Clear();
                    GridControlEx grid = MainSession.Get<GridControlEx>(bill, "gcMain");
                    DataTable codes = null;
                    OnPopup("Talsanix.PubBillDetail.FrmInputBarCode", popup =>
                    {
                        LabelTextEdit input = MainSession.Get<LabelTextEdit>(popup, "txt_input");
                        foreach (string scan in new[] { "A100&2", "A101", "A102", "A103" })
                        {
                            input.EditText = scan;
                            MainSession.Call(popup, "txt_input_KeyDown", input, new KeyEventArgs(Keys.Return));
                        }
                        GridControlEx codeGrid = MainSession.Get<GridControlEx>(popup, "gridBarCode");
                        GridExtend.DataSourceTable(codeGrid.GridControl).Rows[1]["GroupNo"] = "G1";
                        MainSession.Call(popup, "btnSave_Click", null, EventArgs.Empty);
                        codes = GridExtend.DataSourceTable(codeGrid.GridControl);
                    });
                    grid.GridView.FocusedRowHandle = 0;
                    grid.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "条码录入").PerformClick();

                    // The line's quantity 3 is the limit: the fourth code is refused.
                    Assert.Equal(new[] { ResourceKeys.InputCountGTR, ResourceKeys.IsSaveApplyData }, s.Messages);
                    Assert.Equal(new[] { "A100", "A101", "A102" }, codes.Rows.Cast<DataRow>().Select(r => r["uniqueCode"] + "").ToArray());
                    DataTable stored = SqlHelper.ExecuteDataTable("select uniqueCode,Amount,GroupNo,ProductId from P_ProductBarCodeTab where BilldocumentId='" + billNo + "' order by id");
                    Assert.Equal(new[] { 2m, 1m, 1m }, stored.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray());
                    Assert.Equal("G1", stored.Rows[1]["GroupNo"] + "");
                    Assert.Equal("P001", stored.Rows[0]["ProductId"] + "");
                }
            }
        }
    }
}
