/*
 * Drives the sales order and template bill modules end to end against the test database, acting as
 * the user would: buttons are clicked through the protected OnClick, grid rows are focused, and
 * the bill's private handlers and fields are reached by name through MainSession. WithModule sets
 * up a shown host window and the session user, opens the module through the real opener, and runs
 * each test inside it. Afterwards it deletes every sale order that was not there before, with its
 * lines and flow rows, and puts the SO number sequence back, so the tests can run one after
 * another on the same data. Assertions read the bill's controls, the saved tables and the messages
 * gathered in s.Messages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Main.Model;
using Talsanix.Model;
using Talsanix.PubBill;
using Talsanix.PubBill.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The sales order (023 销售订单) and the template bill (021 订单模板), opened from their menu rows by the main
    /// window's opener (Manager.OpenModule), with lines taken from the source tab 产品.
    /// </summary>
    [Collection("Database")]
    public class BillEntryTests
    {
        /// <summary>
        /// Opens the menu row's module as the main window does, runs the test, and removes the bills it made.
        /// </summary>
        private static void WithModule(string dllFileName, Action<MainSession, Form, object> test)
        {
            // Keeps the SO sequence's CurrentDate and CurrentNo as one "date|number" string so the
            // finally block can restore both; Rows[0] throws IndexOutOfRangeException if the seed
            // has no SO row.
            string seq = SqlHelper.ExecuteDataTable("select CurrentDate+'|'+cast(CurrentNo as varchar(10)) from P_BillSeqTab where SeqCode='SO'").Rows[0][0] + "";
            // Bill numbers stored before the test; any number found only afterwards is treated as
            // made by the test and deleted.
            string[] bills = Bills();
            // The main window's tab control is kept here and swapped for one on a throwaway host
            // form, then put back in finally even if the test fails.
            XtraTabControl tabs = Manager.TabMain;
            using (var s = new MainSession())
            {
                // Sets the user and subsystem on the shared ERPInfo instance before the module is
                // opened.
                ERPInfo e = ERPInfo.Instance;
                e.UserId = "1"; e.UserName = "管理员"; e.SubSysId = "1"; e.SubSysName = "系统管理";
                // The menu row configured for the dll gives the id, caption, purview and url
                // parameters, which are passed to OpenModule in the same order.
                DataRow menu = SqlHelper.ExecuteDataTable("select MenuId,MenuCaption,PurviewId,UrlParams from P_FormMenuConfigTab where DllFileName='" + dllFileName + "'").Rows[0];
                string menuId = menu["MenuId"] + "";
                Form host = new Form { Size = new System.Drawing.Size(1200, 800) };
                Manager.TabMain = new XtraTabControl { Dock = DockStyle.Fill };
                host.Controls.Add(Manager.TabMain);
                // Shown so the module is opened into a visible, laid-out tab, which checks such as
                // the header height rely on.
                host.Show();
                try
                {
                    // OpenModule registers the opened form in ModuleForms under the menu id, which
                    // is how the form is found on the next line.
                    Manager.OpenModule(menuId, menu["MenuCaption"] + "", dllFileName, menu["PurviewId"] + "", menu["UrlParams"] + "");
                    Form form = Manager.ModuleForms[menuId].ModuleForm;
                    // Lets queued messages run so the module finishes loading before the test
                    // reads its controls.
                    Application.DoEvents();
                    // billModule1 is the bill control on the module form; every helper below takes
                    // it as the bill.
                    test(s, form, MainSession.Get<object>(form, "billModule1"));
                }
                finally
                {
                    // Only disposes when the opener registered the form, since OpenModule may have
                    // thrown before that.
                    if (Manager.ModuleForms.ContainsKey(menuId)) Manager.ModuleForms[menuId].ModuleForm.Dispose();
                    Manager.ModuleForms.Remove(menuId);
                    host.Dispose();
                    Manager.TabMain = tabs;
                    // Includes bills inserted directly by a test (SOT01 in the sources test); each
                    // is removed with its detail lines first, then its header and flow state, push
                    // and remind rows.
                    foreach (string bill in Bills().Except(bills))
                    {
                        foreach (string sql in new[] { "delete from P_SaleOrderDetailTab where sd_billdocument_id=@no", "delete from P_SaleOrderTab where so_billdocument_id=@no",
                            "delete from P_FlowStateTab where KeyValue=@no", "delete from P_FlowPushTab where KeyValue=@no", "delete from P_FlowRemindTab where KeyValue=@no" })
                            SqlHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@no", bill));
                    }
                    // Restores the counter, so the next test's new bill is numbered as if this one
                    // had saved nothing; the int parse turns "…|7" back into the number 7.
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "update P_BillSeqTab set CurrentDate=@date,CurrentNo=@no where SeqCode='SO'",
                        new SqlParameter("@date", seq.Split('|')[0]), new SqlParameter("@no", int.Parse(seq.Split('|')[1])));
                }
            }
        }

        /// <summary>
        /// Every sale order number now stored, compared before and after each test.
        /// </summary>
        internal static string[] Bills()
        {
            return SqlHelper.ExecuteDataTable("select so_billdocument_id from P_SaleOrderTab").Rows.Cast<DataRow>().Select(r => r[0] + "").ToArray();
        }

        /// <summary>
        /// The table behind the detail grid gcMain: each row is one bill line, and writing to its
        /// columns stands in for typed values.
        /// </summary>
        private static DataTable Lines(object bill)
        {
            return GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(bill, "gcMain").GridControl);
        }

        /// <summary>
        /// The stored lines of one bill, ordered by line number then by sd_id.
        /// </summary>
        private static DataTable Saved(string billNo)
        {
            return SqlHelper.ExecuteDataTable("select sd_lsidx_id,sd_productid,sd_qty,sd_price from P_SaleOrderDetailTab where sd_billdocument_id=@no order by sd_lsidx_id,sd_id",
                new SqlParameter("@no", billNo));
        }

        /// <summary>
        /// The bill number as shown in the header label.
        /// </summary>
        private static string OrderNo(object bill)
        {
            return MainSession.Get<LabelControl>(bill, "lblOrderNo").Text;
        }

        private static void Click(object bill, string button)
        {
            SimpleButton target = MainSession.Get<SimpleButton>(bill, button);
            // A hidden or disabled button fails the test here instead of the click silently doing
            // nothing.
            Assert.True(target.Visible && target.Enabled);
            // The stand-in's buttons take no focus, so PerformClick does nothing: the click is raised as a mouse click raises it.
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty });
            // Runs what the click queued, so the effects can be asserted right after.
            Application.DoEvents();
        }

        private static void ClickItem(object bill, string menu, string caption)
        {
            // Single throws unless exactly one item of the popup menu has that caption.
            MainSession.Get<PopupMenu>(bill, menu).ItemLinks.Single(l => l.Caption == caption).Item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>The user picks the named source tab.</summary>
        private static BillSourceUnionModel OpenSource(object bill, string name)
        {
            XtraTabControl sources = MainSession.Get<XtraTabControl>(bill, "xtc_left_container");
            // Selects the tab whose text is the source name; its Tag holds the model with the
            // source's grid and detail grid. Single fails if the tab is missing.
            return (BillSourceUnionModel)(sources.SelectedTabPage = sources.TabPages.Single(p => p.Text == name)).Tag;
        }

        /// <summary>The user clicks the named class in the open source's tree.</summary>
        private static void ClickClass(object bill, string name)
        {
            // The class tree is the single TreeViewEx on the open source tab.
            TreeView classes = MainSession.Get<XtraTabControl>(bill, "xtc_left_container").SelectedTabPage.Controls.OfType<TreeViewEx>().Single().TreeView;
            // TreeNodeCollection.Find matches node names (keys), searching all levels; setting
            // SelectedNode raises the tree's select events as a click would.
            classes.SelectedNode = classes.Nodes.Find(name, true).Single();
            Application.DoEvents();
        }

        /// <summary>The user clicks the product in the source grid, then double-clicks its line in the source detail below.</summary>
        private static void AddFromSource(object bill, string productId)
        {
            XtraTabControl sources = MainSession.Get<XtraTabControl>(bill, "xtc_left_container");
            BillSourceUnionModel union = (BillSourceUnionModel)sources.SelectedTabPage.Tag;
            GridControlEx grid = union.GridControlObj;
            // The product's index in the source table is used as its row handle; a product not
            // listed gives -1.
            grid.GridView.FocusedRowHandle = GridExtend.DataSourceTable(grid.GridControl).Rows.Cast<DataRow>().ToList().FindIndex(r => r["ProductId"] + "" == productId);
            // The cell-click handler loads the focused product's lines into the detail grid, which
            // the next steps use.
            MainSession.Call(bill, "OnGridViewRowCellClick", grid.GridView, null);
            GridControlEx detail = union.GridDetailControlObj;
            // The detail's first row is the one double-clicked, adding it to the bill.
            detail.GridView.FocusedRowHandle = 0;
            MainSession.Call(bill, "OnGridDetailDoubleClick", detail.GridView, EventArgs.Empty);
        }

        [Fact]
        public void NewBill_IsRefusedEmpty_ThenSavedWithLinesFromItsSource_UnderTheShownNumber()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                // The header sits above the detail grid, and the source tab has loaded its products behind a search button.
                XtraScrollableControl header = MainSession.Get<XtraScrollableControl>(bill, "pl_main_center_master");
                // The header area must be shown with some height above the detail grid, at least
                // 64 pixels.
                Assert.True(header.Height >= 64);
                XtraTabPage source = MainSession.Get<XtraTabControl>(bill, "xtc_left_container").TabPages[0];
                Assert.Equal("产品", source.Text);
                Assert.Contains(source.Controls.OfType<PanelControl>().SelectMany(p => p.Controls.OfType<SimpleButton>()), b => b.Text == "查询(&Q)");
                string number = OrderNo(bill);
                // The shown number starts with SO and today's date as yyyyMMdd, before any line
                // exists.
                Assert.StartsWith("SO" + DateTime.Now.ToString("yyyyMMdd"), number);

                // Saving with no lines gives only the empty-detail message and stores no header
                // under the number.
                Click(bill, "btnBillSave");
                Assert.Equal(new[] { ResourceKeys.BillDetailIsNotNull }, s.Messages);
                Assert.Empty(Bills().Where(b => b == number));

                AddFromSource(bill, "P001");
                AddFromSource(bill, "P002");
                // Lines keep the order they were added in.
                Assert.Equal(new[] { "P001", "P002" }, Lines(bill).Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray());
                // The lines take a typed 数量, not a typed 序号.
                DataGridView cells = MainSession.Get<GridControlEx>(bill, "gcMain").GridControl;
                // sd_qty is editable (ReadOnly false) and sd_lsidx_id is not (true).
                Assert.Equal(new[] { false, true }, new[] { "sd_qty", "sd_lsidx_id" }.Select(f => cells.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == f).ReadOnly).ToArray());
                // The customer is set through the header control's edit text, as typing would.
                MainSession.Get<MyControl>(bill, "ControlObj").FindControl("so_customer").EditText = "客户甲";
                Click(bill, "btnBillSave");

                // Success is the last message; the bill keeps the number it showed before saving.
                Assert.Equal("销售订单" + ResourceKeys.SaveSuccess, s.Messages.Last());
                Assert.Equal(number, OrderNo(bill));
                Assert.Equal("客户甲", SqlHelper.ExecuteScalar("select so_customer from P_SaleOrderTab where so_billdocument_id='" + number + "'"));
                DataTable saved = Saved(number);
                Assert.Equal(new[] { "P001", "P002" }, saved.Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray());
                // Each line added from the source is stored with quantity 1.
                Assert.Equal(new[] { 1m, 1m }, saved.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["sd_qty"])).ToArray());
                // The number is taken: the next new bill gets the following one.
                Assert.NotEqual(number, BillImpl.GetBillNo("SO"));
            });
        }

        [Fact]
        public void SaveAndSubmit_SavesTheBill_AndMovesItToItsFirstApprovalStep_Once()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                string number = OrderNo(bill);
                AddFromSource(bill, "P001");
                // Save-and-submit on an unsaved bill: the submit prompt, then the success message,
                // with the bill saved once.
                Click(bill, "btnBillApply");

                Assert.Equal(new[] { ResourceKeys.BillApply, "销售订单" + ResourceKeys.ApplySuccess }, s.Messages);
                Assert.Single(Saved(number).Rows);
                // The flow state row for module SO01 records step 200 after the first submit.
                Assert.Equal("200", SqlHelper.ExecuteScalar("select StepCode from P_FlowStateTab where FlowType=1 and ModuleCode='SO01' and KeyValue='" + number + "'") + "");

                // Saving it again while it is being approved asks first, and sends it back to be submitted anew.
                Click(bill, "btnBillApply");
                // Skip(2) looks only at the second click's messages, where the warning about
                // returning the bill to draft comes between the prompt and success.
                Assert.Equal(new[] { ResourceKeys.BillApply, "单据正在审批中，保存后将退回拟稿重新审批，是否继续?", "销售订单" + ResourceKeys.ApplySuccess }, s.Messages.Skip(2));
            });
        }

        [Fact]
        public void WithNoLeftPanel_SaveAndApply_ShowOnlyTheirSuccess()
        {
            // Hides the source panel and allows saving without lines for SO01 for this test only;
            // finally restores 300 and 0.
            SqlHelper.ExecuteNonQuery("update P_BillConfigTab set PanelWidth=0, SaveNullDetail=1 where MenuCode='SO01'");
            try
            {
                WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
                {
                    // With PanelWidth 0 no source tab is built.
                    Assert.Empty(MainSession.Get<XtraTabControl>(bill, "xtc_left_container").TabPages);
                    MainSession.Get<MyControl>(bill, "ControlObj").FindControl("so_customer").EditText = "客户甲";
                    Click(bill, "btnBillSave");
                    Click(bill, "btnBillApply");
                    // A bill with no lines saves, since SaveNullDetail is on, and the submit then
                    // shows its prompt and success.
                    Assert.Equal(new[] { "销售订单" + ResourceKeys.SaveSuccess, ResourceKeys.BillApply, "销售订单" + ResourceKeys.ApplySuccess }, s.Messages);
                });
            }
            finally
            {
                SqlHelper.ExecuteNonQuery("update P_BillConfigTab set PanelWidth=300, SaveNullDetail=0 where MenuCode='SO01'");
            }
        }

        [Fact]
        public void CopyWholeBill_GivesANewNumber_KeepsProductsAndOrder_AndResetsTheOtherColumnsToTheirDefaults()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                string first = OrderNo(bill);
                AddFromSource(bill, "P001");
                AddFromSource(bill, "P002");
                // Both lines get quantity 5 and price 2.5 before the first save.
                foreach (DataRow line in Lines(bill).Rows) { line["sd_qty"] = 5; line["sd_price"] = 2.5m; }
                Click(bill, "btnBillSave");
                // Copying is offered only once the bill is saved.
                Assert.True(MainSession.Get<DropDownButton>(bill, "dpCopyBill").Enabled);

                // Copying the whole bill gives the form a new number at once.
                ClickItem(bill, "pmBill", "复制整单信息");
                string second = OrderNo(bill);
                Assert.NotEqual(first, second);
                Click(bill, "btnBillSave");

                Assert.Equal("销售订单" + ResourceKeys.SaveSuccess, s.Messages.Last());
                DataTable copy = Saved(second);
                // The copy keeps line numbers and products, but quantity goes back to 1 and price
                // to 0.
                Assert.Equal(new[] { "1 P001 1 0", "2 P002 1 0" }, copy.Rows.Cast<DataRow>()
                    .Select(r => r["sd_lsidx_id"] + " " + r["sd_productid"] + " " + Convert.ToDecimal(r["sd_qty"]).ToString("0") + " " + Convert.ToDecimal(r["sd_price"]).ToString("0")).ToArray());
                // The original bill's stored quantity of 5 is untouched by the copy.
                Assert.Equal(5m, Convert.ToDecimal(Saved(first).Rows[0]["sd_qty"]));
            });
        }

        [Fact]
        public void QuickInput_AddsTheTypedProduct_RefusesAnUnknownOne_AndDeleteRemovesTheSelectedLine()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                Assert.True(MainSession.Get<PanelControl>(bill, "pl_input").Visible);
                TextEdit input = MainSession.Get<TextEdit>(bill, "txt_input");
                // Two known codes and one unknown, typed and confirmed one at a time.
                foreach (string code in new[] { "P002", "P001", "P999" })
                {
                    input.Text = code;
                    Click(bill, "btn_input");
                }
                // Only the unknown code P999 gives a message, once.
                Assert.Equal(new[] { ResourceKeys.NotFoundKeyWord }, s.Messages);
                DataTable lines = Lines(bill);
                // Lines follow the typed order, P002 before P001.
                Assert.Equal(new[] { "P002", "P001" }, lines.Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray());

                GridControlEx grid = MainSession.Get<GridControlEx>(bill, "gcMain");
                grid.GridView.ClearSelection();
                grid.GridView.FocusedRowHandle = 0;
                // Only row 0 (P002) is selected before delete.
                grid.GridView.SelectRow(0);
                Click(bill, "btnDelete");

                // The delete message is formatted with the count of removed lines, 1.
                Assert.Equal(string.Format(ResourceKeys.DeleteRows, 1), s.Messages.Last());
                Assert.Equal(new[] { "1 P001" }, lines.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r["sd_lsidx_id"] + " " + r["sd_productid"]).ToArray());
            });
        }

        [Fact]
        public void Bom_TheTreeSourceAsksWhichPartsToAdd_TheProductSourceAddsThemAll_AndThePromptShowsItsButtons()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                BillSourceUnionModel tree = OpenSource(bill, "产品分类");
                // Opens the class tree source and clicks the 组件 class so its products fill the
                // detail grid.
                ClickClass(bill, "组件");
                // BOM选择 lists the product's parts, all ticked; the user unticks the second and answers.
                string[] parts = null;
                bool onScreen = false;
                // The dialog handler is registered before the double-click that opens it; it reads
                // the parts, checks the buttons are inside the client area, unticks the second
                // part and presses the given button.
                Action<string> add = button =>
                {
                    MainSession.OnDialog<FrmBomSelect>(d =>
                    {
                        DataGridView grid = MainSession.Get<DataGridView>(d, "gridBom");
                        parts = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProductId"].Value + "").ToArray();
                        onScreen = MainSession.InClient(d, d, "btnOk", "btnCancel");
                        grid.Rows[1].Cells[0].Value = false;
                        MainSession.Get<Button>(d, button).PerformClick();
                    });
                    tree.GridDetailControlObj.GridView.FocusedRowHandle = 0;
                    MainSession.Call(bill, "OnGridDetailDoubleClick", tree.GridDetailControlObj.GridView, EventArgs.Empty);
                };
                Func<string[]> lines = () => Lines(bill).Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray();
                add("btnOk");
                // The dialog lists P003's parts P001 and P002, all shown.
                Assert.Equal(new[] { "P001", "P002" }, parts);
                Assert.True(onScreen);
                // OK adds the product P003 and then only the parts still ticked, here P001.
                Assert.Equal(new[] { "P003", "P001" }, lines());
                add("btnCancel");
                // Cancel adds P003 alone, without parts.
                Assert.Equal(new[] { "P003", "P001", "P003" }, lines());

                // The 产品 source adds every part without asking.
                bool asked = false;
                // A handler that flags any BOM dialog and closes it.
                MainSession.OnDialog<FrmBomSelect>(d => { asked = true; d.Close(); });
                OpenSource(bill, "产品");
                AddFromSource(bill, "P003");
                Assert.False(asked);
                // From the 产品 source P003 comes with both parts, P001 and P002, and no dialog.
                Assert.Equal(new[] { "P003", "P001", "P003", "P003", "P001", "P002" }, lines());

                // No source of the seed makes the bill answer 99, so 提示 is shown as BillModule builds it.
                bool prompt = false;
                MainSession.OnDialog<FrmPrompt>(d => { prompt = MainSession.InClient(d, d, "txtPrompt", "btnOk", "btnCancel"); d.Close(); });
                // The prompt is opened directly, since no source reaches it, and its box and
                // buttons must lie inside its client area.
                new FrmPrompt("提示") { Size = new System.Drawing.Size(300, 200) }.ShowDialog();
                Assert.True(prompt);
            });
        }

        [Fact]
        public void Allocation_SplitsTheFocusedLineByWorkshop_AndTheSplitLinesAreSaved()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                string number = OrderNo(bill);
                AddFromSource(bill, "P001");
                // The focused line gets quantity 10 before allocation.
                Lines(bill).Rows[0]["sd_qty"] = 10;
                bool onScreen = false;
                MainSession.OnDialog<FrmBaseSelect>(dialog =>
                {
                    DataTable workshops = GridExtend.DataSourceTable(MainSession.Get<GridControlEx>(dialog, "gcSelect").GridControl);
                    // The allocation dialog lists the two workshops by their dm code.
                    Assert.Equal(new[] { "CJ01", "CJ02" }, workshops.Rows.Cast<DataRow>().Select(r => r["dm"] + "").ToArray());
                    workshops.Rows[0]["sd_qty"] = 4;
                    // 4 and 6 add up to the line's 10.
                    workshops.Rows[1]["sd_qty"] = 6;
                    onScreen = MainSession.InClient(dialog, dialog, "btnOk", "btnCancel");
                    MainSession.Get<Button>(dialog, "btnOk").PerformClick();
                });
                // The allocation button opens the dialog handled above.
                Click(bill, "btnFP");
                Assert.True(onScreen);

                // The one line is replaced by one line per workshop, each with its dm code and
                // share.
                Assert.Equal(new[] { "P001 CJ01 4", "P001 CJ02 6" }, Lines(bill).Rows.Cast<DataRow>()
                    .Select(r => r["sd_productid"] + " " + r["dm"] + " " + Convert.ToDecimal(r["sd_qty"]).ToString("0")).ToArray());
                Click(bill, "btnBillSave");
                Assert.Equal(new[] { "销售订单" + ResourceKeys.SaveSuccess }, s.Messages);
                // The split lines are stored with 4 and 6.
                Assert.Equal(new[] { 4m, 6m }, Saved(number).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["sd_qty"])).ToArray());
            });
        }

        [Fact]
        public void Print_SavesANewBillFirst_ThenHandsTheTemplateToTheDelphiLibrary()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                string number = OrderNo(bill);
                AddFromSource(bill, "P001");
                // Printing an unsaved bill first says it is not saved and then saves it.
                ClickItem(bill, "pMprint", "销售订单");

                // No missing template, and the Delphi call returns without an error message.
                Assert.Equal(new[] { ResourceKeys.BillNotSavedAndNotPrint, "销售订单" + ResourceKeys.SaveSuccess }, s.Messages);
                // The save during printing stores the one line.
                Assert.Single(Saved(number).Rows);

                // The template print counts the print; the bill, saved again, shows it printed.
                ClickItem(bill, "pMprint", "销售订单模板");
                // The template print writes a file and raises the bill's print count to 1.
                Assert.True(System.IO.File.Exists(PrintUtil.LastPrintFile));
                Assert.Equal("1", SqlHelper.ExecuteScalar("select so_printcount from P_SaleOrderTab where so_billdocument_id='" + number + "'") + "");
                Click(bill, "btnBillSave");
                // After saving again the watermark shows the bill as printed.
                Assert.Equal("已打印", MainSession.Get<WaterMark>(bill, "_waterMark").Print);
            });
        }

        [Fact]
        public void BottomTab_ShowsTheProductOfTheDoubleClickedLine()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                AddFromSource(bill, "P002");
                // Calls the bill's double-click handler for the detail grid.
                MainSession.Call(bill, "OnGridViewDoubleClick", null, EventArgs.Empty);

                // The bottom tab whose text starts with 订单明细 holds a grid in its Tag.
                XtraTabPage page = MainSession.Get<TabControlEx>(bill, "tb_buttom").TabControlObj.TabPages.Cast<XtraTabPage>().Single(p => p.Text.StartsWith("订单明细"));
                // It shows the product name of the P002 line.
                Assert.Equal(new[] { "螺母" }, ModuleMenu.Values((GridControlEx)page.Tag, "ProductName"));
            });
        }

        [Fact]
        public void Sources_TheTreeIsSearchedAndClicked_ABillListRowOpensThatBill_AndTheCustomerRefreshesItsProducts()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                BillSourceUnionModel tree = OpenSource(bill, "产品分类");
                MainSession.Get<TextEdit>(bill, "textEdit1").Text = "2";
                // Searching the tree for "2" lists only P002 in the detail grid.
                MainSession.Call(bill, "OnTreeSearchClick", null, EventArgs.Empty);
                Assert.Equal(new[] { "P002" }, ModuleMenu.Values(tree.GridDetailControlObj, "ProductId"));
                // A click on the class node lists that class's products.
                ClickClass(bill, "紧固件");
                // Clicking 紧固件 lists that class's products, P001 and P002.
                Assert.Equal(new[] { "P001", "P002" }, ModuleMenu.Values(tree.GridDetailControlObj, "ProductId"));

                // A bill inserted straight into the tables; WithModule's cleanup deletes it like
                // any other new bill.
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer) values('SOT01',N'客户乙')");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderDetailTab(sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('SOT01',1,'P002',4)");
                // Clicking its row in the 订单 source loads that bill into the form with its stored
                // line.
                ModuleMenu.ClickRow(OpenSource(bill, "订单").GridControlObj.GridView, "so_billdocument_id", "SOT01");
                Assert.Equal("SOT01", OrderNo(bill));
                Assert.Equal(new[] { "P002" }, ModuleMenu.Values(MainSession.Get<GridControlEx>(bill, "gcMain"), "sd_productid"));

                // The header's customer refreshes the source with its value: the products that customer ordered.
                BillSourceUnionModel ordered = OpenSource(bill, "客户产品");
                BaseUserControl customer = MainSession.Get<MyControl>(bill, "ControlObj").FindControl("so_customer");
                // A customer with no orders leaves the source empty.
                customer.EditText = "客户丙";
                Assert.Empty(ModuleMenu.Values(ordered.GridControlObj, "ProductId"));
                // Setting 客户乙 lists what that customer ordered, P002 from SOT01.
                customer.EditText = "客户乙";
                Assert.Equal(new[] { "P002" }, ModuleMenu.Values(ordered.GridControlObj, "ProductId"));
                // None of these steps shows a message.
                Assert.Empty(s.Messages);
            });
        }

        [Fact]
        public void Help_OpensAWindowOnTheModulesHelpPage()
        {
            WithModule("Talsanix.PubBill.dll", (s, form, bill) =>
            {
                // The help button opens a window titled with the module caption and " - 帮助".
                Click(bill, "btnHelp");
                using (Form help = Application.OpenForms.Cast<Form>().Single(f => f.Text == "销售订单 - 帮助"))
                {
                    // The browser is the private _browser of the window's single ModuleWebView.
                    Gecko.GeckoWebBrowser browser = MainSession.Get<Gecko.GeckoWebBrowser>(help.Controls.OfType<ModuleWebView>().Single(), "_browser");
                    // The help page address carries the module code SO01 as a query parameter.
                    Assert.Equal("http://127.0.0.1/pages/help/help.html?ModuleCode=SO01", browser.Url.AbsoluteUri);
                }
            });
        }

        [Fact]
        public void TemplateBill_ChoosingATemplate_SetsItsCaptionFieldAndColumns_AndTheBillKeepsIt()
        {
            // Opens the template bill module, which shows a template chooser panel.
            WithModule("Talsanix.PubBillBrp.dll", (s, form, bill) =>
            {
                string number = OrderNo(bill);
                Assert.True(MainSession.Get<PanelControl>(bill, "pl_templete").Visible);
                ComboBoxEdit templates = MainSession.Get<ComboBoxEdit>(bill, "cb_templete");
                templates.SelectedIndex = 0;
                // Picking the first template and closing the list applies it through the close-up
                // handler.
                MainSession.Call(bill, "cb_templete_QueryCloseUp", templates, new CancelEventArgs());

                Assert.Empty(s.Messages);
                // The form caption becomes the template name, brpid is set to 1, and the detail
                // grid keeps only the template's two columns.
                Assert.Equal("标准模板", form.Text);
                Assert.Equal("1", MainSession.Get<MyControl>(bill, "ControlObj").FindControl("brpid").EditText);
                GridControlEx grid = MainSession.Get<GridControlEx>(bill, "gcMain");
                Assert.Equal(new[] { "sd_productid", "sd_qty" }, grid.GridView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName).ToArray());

                AddFromSource(bill, "P002");
                Click(bill, "btnBillSave");
                // The saved header stores the template id in brpId.
                Assert.Equal("1", SqlHelper.ExecuteScalar("select brpId from P_SaleOrderTab where so_billdocument_id='" + number + "'") + "");
                // The saved bill shows again under its template, with its line.
                Assert.Equal("1", MainSession.Get<MyControl>(bill, "ControlObj").FindControl("brpid").EditText);
                // After saving, the bill reloads under template 1 with its P002 line.
                Assert.Equal(new[] { "P002" }, Lines(bill).Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray());
            });
        }
    }
}
