/*
 * Drives the bill and record popups end to end through the openers a user would use, and checks
 * both what each popup shows and what reaches the database. SaveBill opens the sale order module
 * and saves one line, so each test has a stored bill number to work on. BillData is built before
 * that save: it snapshots the numbering counters and the bill list, and on disposal deletes every
 * bill made since, with its dependent rows. Each popup is modal, so OnPopup is armed before the
 * click that opens it, and its answer runs inside the popup's own message loop while the opener
 * waits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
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
        /// <summary>Opens the sale order from its menu item, types one line of P001 and saves it as a user does.</summary>
        private static Form SaveBill(decimal qty, out object bill, out string billNo)
        {
            // Opening through the module menu gives the same form tree a user gets, so the bill
            // control and its grid are reached by field name below.
            Form form = ModuleMenu.Open("Talsanix.PubBill.dll");
            bill = MainSession.Get<object>(form, "billModule1");
            // The line goes into the grid's bound DataTable directly, not through the cell
            // editors: line index 1, product P001, price 2, and the quantity the caller passes.
            DataTable lines = GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(bill, "gcMain").GridControl);
            DataRow row = lines.NewRow();
            row["sd_lsidx_id"] = 1; row["sd_productid"] = "P001"; row["sd_qty"] = qty; row["sd_price"] = 2;
            lines.Rows.Add(row);
            // The bill number is read from the label before saving because later queries and the
            // BillData cleanup key on it.
            billNo = MainSession.Get<DevExpress.XtraEditors.LabelControl>(bill, "lblOrderNo").Text.Trim();
            MainSession.Call(bill, "OnBillSaveClick", null, EventArgs.Empty);
            // Exactly one detail row under this bill number shows that the save went through
            // before any popup is opened on it.
            Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "'")));
            return form;
        }

        /// <summary>Runs answer on the popup of type name once it shows (modal: the opener waits for it).</summary>
        internal static void OnPopup(string typeFullName, Action<Form> answer)
        {
            // A WinForms Timer ticks on the UI thread, so the check runs every 100 ms inside the
            // modal popup's message loop while the opener's call is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Matching on full type name and visibility skips hidden forms and any outer popup
                // of another type that is still open around a nested one.
                Form popup = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == typeFullName);
                if (popup == null) return;
                // The timer is disposed before the answer runs, so a nested modal wait inside the
                // answer cannot tick this handler again; a nested OnPopup arms its own timer.
                timer.Dispose();
                try
                {
                    answer(popup);
                }
                finally
                {
                    // Closing in finally ends the modal wait even when the answer throws, so the
                    // opener's call can return.
                    popup.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Takes the bill data back as it was: the bills made in the test go with their lines, barcodes, flow and
        /// messages, and the numbering counters are restored.
        /// </summary>
        private sealed class BillData : IDisposable
        {
            /// <summary>
            /// Taken when the object is constructed, before the test saves anything; Dispose writes
            /// each row back by its SeqCode.
            /// </summary>
            private readonly DataTable _seq = SqlHelper.ExecuteDataTable("select SeqCode,CurrentDate,CurrentNo from P_BillSeqTab");
            /// <summary>
            /// Bill numbers that already exist; Dispose compares them with a fresh list, so only
            /// bills made during the test are deleted.
            /// </summary>
            private readonly string[] _bills = BillEntryTests.Bills();

            public void Dispose()
            {
                foreach (string bill in BillEntryTests.Bills().Except(_bills))
                {
                    // Every table that can hold rows keyed by the bill is cleared: detail lines,
                    // header, barcodes, flow state, flow steps, flow pushes and notices.
                    foreach (string delete in new[] { "delete from P_SaleOrderDetailTab where sd_billdocument_id=@key", "delete from P_SaleOrderTab where so_billdocument_id=@key",
                        "delete from wms_productBarcode where primaryKey=@key", "delete from P_FlowStateTab where KeyValue=@key", "delete from P_BillTabFlowStep where KeyValue=@key",
                        "delete from P_FlowPushTab where KeyValue=@key", "delete from p_systemNoticeSheet where keyvalue=@key" })
                        SqlHelper.ExecuteNonQuery(CommandType.Text, delete, new SqlParameter("@key", bill));
                }
                // Restoring CurrentDate and CurrentNo lets numbering after the test continue from
                // where it stood before it.
                foreach (DataRow r in _seq.Rows)
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "update P_BillSeqTab set CurrentDate=@date,CurrentNo=@no where SeqCode=@code",
                        new SqlParameter("@date", r["CurrentDate"]), new SqlParameter("@no", r["CurrentNo"]), new SqlParameter("@code", r["SeqCode"]));
            }
        }

        /// <summary>
        /// The product barcode tool in the bill's menu makes one code per unit of the line's
        /// quantity, and saves grid edits to those codes.
        /// </summary>
        [Fact]
        public void ProductBarCode_FromTheBillsTools_GeneratesTheLinesBarcodes_AndSavesTheirEdits()
        {
            using (var s = new MainSession())
            using (new BillData())
            {
                object bill; string billNo;
                using (Form form = SaveBill(3, out bill, out billNo))
                {
                    s.Messages.Clear();
                    // The detail row's id is part of every generated code: for bill N and line id
                    // L with quantity 3, the codes are N-L-1, N-L-2 and N-L-3.
                    int lineId = Convert.ToInt32(SqlHelper.ExecuteScalar("select sd_id from P_SaleOrderDetailTab where sd_billdocument_id='" + billNo + "'"));
                    string[] codes = null; decimal saved = 0;
                    // Armed before the menu click below, because that click does not return until
                    // the popup closes.
                    OnPopup("Talsanix.ProductBarCode.FrmMain", popup =>
                    {
                        GridControlEx lines = MainSession.Get<GridControlEx>(popup, "gcLeft");
                        GridControlEx codeGrid = MainSession.Get<GridControlEx>(popup, "gcMain");
                        // Focuses the saved line in the left grid; the row click handler is then
                        // raised so the right grid loads that line's codes.
                        lines.GridView.FocusedRowHandle = lines.GridView.LocateByValue("sd_id", lineId);
                        MainSession.Call(popup, "OnGridViewRowClick", null, EventArgs.Empty);
                        MainSession.Call(popup, "but_CreatBarCode_Click", null, EventArgs.Empty);
                        // A second press finds the line's codes made.
                        MainSession.Call(popup, "but_CreatBarCode_Click", null, EventArgs.Empty);
                        // The grid's bound table is read after both presses, so the repeat press
                        // must not have added rows: three codes are expected.
                        DataTable shown = GridExtend.DataSourceTable(codeGrid.GridControl);
                        codes = shown.Rows.Cast<DataRow>().Select(r => r["uniqueCode"] + "").ToArray();
                        // Edits go to the bound table: the first code's amount becomes 5 and the
                        // second's group G2, while the third keeps its defaults, giving stored
                        // amounts 5, 1, 1.
                        shown.Rows[0]["Amount"] = 5;
                        shown.Rows[1]["GroupNo"] = "G2";
                        MainSession.Call(popup, "btn_save_Click", null, EventArgs.Empty);
                        saved = Convert.ToDecimal(GridExtend.DataSourceTable(codeGrid.GridControl).Rows[0]["Amount"]);
                    });
                    // The tool is found by caption in the bill's popup menu and fired through the
                    // common click handler with its item and link.
                    BarItemLink tool = MainSession.Get<PopupMenu>(bill, "pMenu").ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "产品条码");
                    MainSession.Call(bill, "OnCommonItemClick", null, new ItemClickEventArgs(tool.Item, tool));

                    // One message per action, in order: the first generate, the repeated generate
                    // on a line that already has codes, then the save.
                    Assert.Equal(new[] { "成功!", "本行条码已生成!", ResourceKeys.SaveSuccess }, s.Messages);
                    Assert.Equal(Enumerable.Range(1, 3).Select(i => billNo + "-" + lineId + "-" + i).ToArray(), codes);
                    Assert.Equal(5m, saved);
                    // Ordered by id, so row order follows creation order and lines up with the
                    // codes checked above.
                    DataTable stored = SqlHelper.ExecuteDataTable("select Amount,GroupNo from wms_productBarcode where primaryKey='" + billNo + "' order by id");
                    Assert.Equal(new[] { 5m, 1m, 1m }, stored.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray());
                    Assert.Equal("G2", stored.Rows[1]["GroupNo"] + "");
                }
            }
        }

        /// <summary>
        /// The line's right-menu barcode entry takes scans with an optional count after '&amp;',
        /// stops at the line's quantity of 3, and saves edits.
        /// </summary>
        [Fact]
        public void BillLineBarcodes_FromTheLinesRightMenu_TakeAScannedCount_StopAtTheLinesQuantity_AndSaveEdits()
        {
            using (var s = new MainSession())
            using (new BillData())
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
                        // "A100&2" counts as two units (stored Amount 2), so A101 and A102 bring
                        // the total to 3; A103 would make 4 and is refused with the input-count
                        // message.
                        foreach (string scan in new[] { "A100&2", "A101", "A102", "A103" })
                        {
                            input.EditText = scan;
                            // Each scan is committed by the Return key through the KeyDown
                            // handler, as a scanner's trailing Enter would.
                            MainSession.Call(popup, "txt_input_KeyDown", input, new KeyEventArgs(Keys.Return));
                        }
                        GridControlEx codeGrid = MainSession.Get<GridControlEx>(popup, "gridBarCode");
                        // Row 1 is A101; its group edit must reach the stored row in the same
                        // position.
                        GridExtend.DataSourceTable(codeGrid.GridControl).Rows[1]["GroupNo"] = "G1";
                        MainSession.Call(popup, "btnSave_Click", null, EventArgs.Empty);
                        codes = GridExtend.DataSourceTable(codeGrid.GridControl);
                    });
                    // The right menu acts on the focused row, so the single saved line (handle 0)
                    // is focused first.
                    grid.GridView.FocusedRowHandle = 0;
                    grid.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "条码录入").PerformClick();

                    // The line's quantity 3 is the limit: the fourth code is refused.
                    Assert.Equal(new[] { ResourceKeys.InputCountGTR, ResourceKeys.IsSaveApplyData }, s.Messages);
                    Assert.Equal(new[] { "A100", "A101", "A102" }, codes.Rows.Cast<DataRow>().Select(r => r["uniqueCode"] + "").ToArray());
                    DataTable stored = SqlHelper.ExecuteDataTable("select uniqueCode,Amount,GroupNo,ProductId from wms_productBarcode where primaryKey='" + billNo + "' order by id");
                    // Stored amounts follow insertion order: A100 with 2, then A101 and A102 with
                    // 1 each.
                    Assert.Equal(new[] { 2m, 1m, 1m }, stored.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["Amount"])).ToArray());
                    Assert.Equal("G1", stored.Rows[1]["GroupNo"] + "");
                    // The product id comes from the bill line, not from the scan.
                    Assert.Equal("P001", stored.Rows[0]["ProductId"] + "");
                }
            }
        }

        /// <summary>
        /// The import popup, opened from the line's barcode entry, imports only ticked sheet rows,
        /// keeps the rest in its grid, and exports the template headers.
        /// </summary>
        [Fact]
        public void BarcodeImport_FromTheLinesBarcodes_ImportsTheTickedRow_AndExportsTheTemplate()
        {
            // Unique names keep runs apart; the template path is the sheet's path with a second
            // .xls added.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N") + ".xls"), template = file + ".xls";
            DataTable sheet = new DataTable();
            // The four headers the exported template must reproduce later, in the same order.
            foreach (string c in new[] { "条码", "数量", "分组", "检验单号" }) sheet.Columns.Add(c);
            // Two rows: B200, quantity 2, group G1, is ticked and imported; B201 stays unticked
            // and is the only row left in the import grid.
            sheet.Rows.Add("B200", "2", "G1", "J1");
            sheet.Rows.Add("B201", "1", "", "");
            GridExtend.ExportExcel(null, sheet, file);
            using (var s = new MainSession())
            using (new BillData())
            {
                object bill; string billNo;
                using (Form form = SaveBill(3, out bill, out billNo))
                {
                    s.Messages.Clear();
                    string[] left = null;
                    DevExpress.XtraGrid.Columns.GridColumn tick = null;
                    // The outer answer arms the import popup's waiter before pressing btnInput,
                    // because that press blocks while the import dialog is open.
                    OnPopup("Talsanix.PubBillDetail.FrmInputBarCode", popup =>
                    {
                        OnPopup("Talsanix.PubBillDetail.FrmImportBarCode", import =>
                        {
                            GridControlEx grid = MainSession.Get<GridControlEx>(import, "gridImport");
                            tick = grid.GridView.Columns.ColumnByFieldName("xd");
                            // Set before each button that asks for a file: first the sheet to
                            // read, later the template path to write.
                            ModuleMenu.OnFileDialog(file);
                            MainSession.Call(import, "btnReadExl_Click", null, EventArgs.Empty);
                            // Only row 0 (B200) is ticked, so the confirm imports it and leaves
                            // B201 behind.
                            GridExtend.DataSourceTable(grid.GridControl).Rows[0]["xd"] = true;
                            MainSession.Call(import, "btnConfirmImport_Click", null, EventArgs.Empty);
                            left = ModuleMenu.Values(grid, "条码");
                            ModuleMenu.OnFileDialog(template);
                            MainSession.Call(import, "btnExport_Click", null, EventArgs.Empty);
                        });
                        MainSession.Call(popup, "btnInput_Click", null, EventArgs.Empty);
                    });
                    MainSession.Get<GridControlEx>(bill, "gcMain").GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "条码录入").PerformClick();

                    // In order: the prompt to select rows, the import-finished message, then the
                    // export's success.
                    Assert.Equal(new[] { ResourceKeys.IsImportantSelectBarCode, ResourceKeys.BarCodeImportFinish, ResourceKeys.OperSuccess }, s.Messages);
                    // The tick column must be shown and editable, or a user could not mark rows
                    // for import.
                    Assert.True(tick.Visible && tick.OptionsColumn.AllowEdit);
                    Assert.Equal(new[] { "B201" }, left);
                    // Amount is cast to int so a quantity of 2 reads as "2" in the joined text.
                    Assert.Equal("B200|2|G1", SqlHelper.ExecuteScalar("select uniqueCode+'|'+cast(cast(Amount as int) as varchar(10))+'|'+GroupNo from wms_productBarcode where primaryKey='" + billNo + "'") + "");
                    DataTable exported = GridExtend.ReadExcel(template);
                    Assert.Equal(new[] { "条码", "数量", "分组", "检验单号" }, exported.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                    Assert.Equal("B201", exported.Rows[0]["条码"]);
                }
            }
            System.IO.File.Delete(file);
            System.IO.File.Delete(template);
        }

        /// <summary>
        /// The materials detail grid's right menu opens a blank add form; saving without the name
        /// field asks for it once, then saves once it is filled.
        /// </summary>
        [Fact]
        public void RecordAdd_FromTheMaterialsDetailGrid_OpensANewRecord_AsksForARequiredField_ThenSaves()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetail3.dll"))
                    {
                        // The detail tabs sit under the module's main control, and each tab page
                        // carries its grid in Tag.
                        TabControlEx tabs = MainSession.Get<TabControlEx>(MainSession.Get<object>(form, "productionMain1"), "tcButtom");
                        GridControlEx workshops = (GridControlEx)tabs.TabControlObj.TabPages.Cast<XtraTabPage>().Single(p => p.Text.StartsWith("所属车间")).Tag;
                        string title = null; string[] askedFirst = null;
                        OnPopup("Talsanix.PubAdd.FrmMain", popup =>
                        {
                            title = popup.Text;
                            ModulePanelEx panel = MainSession.Get<ModulePanelEx>(popup, "ModuleAddControl");
                            // Only the number is filled at first, so the first save must raise
                            // exactly one message, and that message names the missing name field.
                            panel.ControlObj.FindControl("MaterielNo").EditText = "M0100";
                            MainSession.Call(panel, "OnSaveClick", null, EventArgs.Empty);
                            // Copied at that moment, because the message list keeps growing after
                            // the second save.
                            askedFirst = s.Messages.ToArray();
                            panel.ControlObj.FindControl("MaterielName").EditText = "垫圈";
                            MainSession.Call(panel, "OnSaveClick", null, EventArgs.Empty);
                        });
                        workshops.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "新增物料").PerformClick();

                        // A new record: no record id in the title, nothing read into the fields.
                        Assert.Equal("新增物料", title);
                        Assert.Single(askedFirst);
                        Assert.Contains("物料名称", askedFirst[0]);
                        Assert.Equal("垫圈", SqlHelper.ExecuteScalar("select MaterielName from P_MaterielTab where MaterielNo='M0100'") + "");
                    }
                }
                finally
                {
                    // Deleted by the fixed number in finally so a later run does not find the
                    // record already present; BillData is not used because no bill is made.
                    SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M0100'");
                }
            }
        }

        /// <summary>
        /// Opening a notice from the notifier shows the bill's lines, captions and flow record,
        /// offers the product barcode tool, and returning sends the bill back.
        /// </summary>
        [Fact]
        public void BillView_FromTheNotifiersMessage_ShowsTheBillsLinesAndFlowRecord_AndReturnsTheBill()
        {
            using (var s = new MainSession())
            using (new BillData())
            {
                object bill; string billNo;
                using (Form form = SaveBill(3, out bill, out billNo))
                {
                    // Submitting moves the bill's flow state to step 200, the step the notice row
                    // below names.
                    MainSession.Call(bill, "OnBillApplyClick", null, EventArgs.Empty);
                    Assert.Equal(200, Convert.ToInt32(SqlHelper.ExecuteScalar("select StepCode from P_FlowStateTab where FlowType=1 and KeyValue='" + billNo + "'")));
                }
                s.Messages.Clear();
                // The change message the flow sends a reminded user (FlowEngine's reminds) for the submitted bill.
                SqlHelper.ExecuteNonQuery("insert into p_systemNoticeSheet(userid,messid,dllname,modulename,moduleid,stepcode,keyvalue,Msg,AuditMessages,SendUser,PushId,OperateDate,flag)"
                    + " values('1',2,'Talsanix.PubAccraditation.dll',N'销售订单','SO01','200','" + billNo + "',N'有变更',N'有变更',N'管理员',0,getdate(),0)");
                string[] lines = null, flow = null, captions = null, product = null, toolLines = null;
                bool onScreen = false;
                // Both waiters are armed before the notifier call: the view opens first, and its
                // return click later opens this dialog, which ticks inside the view's nested loop.
                OnPopup("Talsanix.PubBillInfo.FrmBackSelect", dialog =>
                {
                    object back = MainSession.Get<object>(dialog, "frmBackSelectEx");
                    onScreen = MainSession.InClient(dialog, back, "cbStep", "txtMsg", "btnOk", "btnCancel");
                    // Pressing OK confirms the return without changing the step or message.
                    MainSession.Get<DevExpress.XtraEditors.SimpleButton>(back, "btnOk").PerformClick();
                });
                OnPopup("Talsanix.PubBillInfo.FrmMain", view =>
                {
                    GridControlEx detail = MainSession.Get<GridControlEx>(view, "gridBillInfo");
                    lines = GridExtend.DataSourceTable(detail.GridControl).Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray();
                    captions = new[] { "sd_productid", "sd_qty" }.Select(f => detail.GridView.Columns.ColumnByFieldName(f).Caption).ToArray();
                    flow = GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(view, "gridFlow").GridControl).Rows.Cast<DataRow>().Select(r => r["ToStepName"] + "").ToArray();
                    // The tab of the message's step shows the selected line's product; the bill's tool opens its product barcodes.
                    MainSession.Call(view, "OnGridViewDoubleClick", null, EventArgs.Empty);
                    XtraTabPage tab = MainSession.Get<TabControlEx>(view, "baseTab").TabControlObj.TabPages.Cast<XtraTabPage>().Single(p => p.Text.StartsWith("产品信息"));
                    product = ModuleMenu.Values((GridControlEx)tab.Tag, "ProductName");
                    // Armed inside the view's answer, so it ticks while the tool click below
                    // blocks in the view.
                    OnPopup("Talsanix.ProductBarCode.FrmMain", codes => toolLines = ModuleMenu.Values(MainSession.Get<GridControlEx>(codes, "gcLeft"), "sd_productid"));
                    BarItemLink tool = MainSession.Get<PopupMenu>(view, "pMenu").ItemLinks.Cast<BarItemLink>().Single(l => l.Caption == "产品条码");
                    MainSession.Call(view, "OnCommonItemClick", null, new ItemClickEventArgs(tool.Item, tool));
                    // Return comes last because it opens the back-select dialog and sends the bill
                    // back, after which the view closes.
                    MainSession.Call(view, "OnReturnClick", null, EventArgs.Empty);
                });
                // The notifier's double-click on the message (its window is not shown here: under Xvfb it waits on the tray).
                using (Form notifier = new Talsanix.Notice.FrmMain(new[] { "1", "管理员" }))
                {
                    // The row is read back through the notifier's own query so it has the columns
                    // the notifier expects; Single fails if the insert was duplicated.
                    DataRow message = NoticeImpl.GetNoticeData2("1").Rows.Cast<DataRow>().Single(r => r["keyvalue"] + "" == billNo && r["messid"] + "" == "2");
                    MainSession.Call(notifier, "OpenAuditControl", message);
                }

                // The assertions run only after every popup has closed, using values captured
                // inside the answers.
                Assert.Equal(new[] { "P001" }, lines);
                Assert.Equal(new[] { "产品编号", "数量" }, captions);
                Assert.Equal(new[] { "销售审核" }, flow);
                Assert.Equal(new[] { "螺丝" }, product);
                Assert.Equal(new[] { "P001" }, toolLines);
                Assert.True(onScreen);
                Assert.Equal(new[] { ResourceKeys.ConfimAuditFailAndReturnBill, ResourceKeys.ForcedSuccess }, s.Messages);
                // The return moved the flow back to step 100 and recorded one step row with
                // AuditType R.
                Assert.Equal(100, Convert.ToInt32(SqlHelper.ExecuteScalar("select StepCode from P_FlowStateTab where FlowType=1 and KeyValue='" + billNo + "'")));
                Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_BillTabFlowStep where KeyValue='" + billNo + "' and AuditType='R'")));
            }
        }
    }
}
