/*
 * Loads part DLLs as module forms and checks what they show and do. One test checks that a part
 * loads by file name and that a missing DLL gives null. One shows the module grid and runs a
 * configured right-click menu entry. One exports the bill detail grid to a spreadsheet and imports
 * it back. All use ModuleMenu.Args or ModuleMenu.Open, so ERPInfo is set to the administrator
 * before each form loads.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The parts' module forms, loaded by their file names as the main program's Manager.OpenModule loads them from a
    /// menu: DefaultArgs of the menu's caption, the administrator, his rights and the module code, then the menu id.
    /// </summary>
    [Collection("Database")]
    public class ModuleFormTests
    {
        [Fact]
        public void LoadDllForm_LoadsAPartByItsFileName_AndGivesNullForAMissingFile()
        {
            using (new MainSession())
            {
                // Building the arguments also puts the administrator in the part's subsystem.
                string[] args = ModuleMenu.Args("Talsanix.PubModuleDetail3.dll");
                IForm module = FormHelper.LoadDllForm("Talsanix.PubModuleDetail3.dll", args);
                using (Form form = module.SubForm)
                {
                    Assert.Equal("Talsanix.PubModuleDetail3.FrmMain", form.GetType().FullName);
                }
                // The same arguments with a DLL that does not exist give null instead of an
                // exception.
                Assert.Null(FormHelper.LoadDllForm("Talsanix.NoSuchPart.dll", args));
            }
        }

        [Fact]
        public void ModuleGrid_ShowsTheModuleRows_AndItsRightMenuRunsTheConfiguredSql()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetail3.dll"))
                    {
                        // The grid sits two private fields deep: the form's productionMain1, then
                        // its mg_control.
                        ModuleGridEx module = MainSession.Get<ModuleGridEx>(MainSession.Get<object>(form, "productionMain1"), "mg_control");
                        GridControlEx grid = module.GridControlObj;
                        DataTable rows = GridExtend.DataSourceTable(grid.GridControl);
                        string[] materials = SqlHelper.ExecuteDataTable("select MaterielNo from P_MaterielTab order by MaterielNo").Rows.Cast<DataRow>().Select(r => r[0] + "").ToArray();
                        Assert.Contains("M0001", materials);
                        // The grid must show every material in the table; both sides are compared
                        // sorted because the grid's order is not checked.
                        Assert.Equal(materials, rows.Rows.Cast<DataRow>().Select(r => r["MaterielNo"] + "").OrderBy(n => n, StringComparer.Ordinal).ToArray());
                        Assert.Equal("物料名称", grid.GridView.Columns.ColumnByFieldName("MaterielName").Caption);

                        grid.GridView.FocusedRowHandle = grid.GridView.LocateByValue("MaterielNo", "M0001");
                        ContextMenuStrip menu = grid.GridControl.ContextMenuStrip;
                        // The right-click menu holds exactly the two configured entries in this
                        // order.
                        Assert.Equal(new[] { "停用物料", "扫码新增" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                        menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "停用物料").PerformClick();

                        Assert.Empty(s.Messages);
                        // Only the focused material's StepCode changes, to -1; M0002 keeps its
                        // 100.
                        Assert.Equal(-1, Convert.ToInt32(SqlHelper.ExecuteScalar("select StepCode from P_MaterielTab where MaterielNo='M0001'")));
                        Assert.Equal(100, Convert.ToInt32(SqlHelper.ExecuteScalar("select StepCode from P_MaterielTab where MaterielNo='M0002'")));
                        // The menu refreshes the grid.
                        DataRow shown = GridExtend.DataSourceTable(grid.GridControl).Rows.Cast<DataRow>().Single(r => r["MaterielNo"] + "" == "M0001");
                        // The grid is read again after the click, so this checks the refreshed
                        // data rather than the table read before.
                        Assert.Equal(-1, Convert.ToInt32(shown["StepCode"]));
                    }
                }
                finally
                {
                    // StepCode 100 is the seeded value the other tests expect.
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set StepCode=100 where MaterielNo='M0001'");
                }
            }
        }

        [Fact]
        public void BillDetailGrid_ExportsToASpreadsheet_AndImportsItBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubBill.dll"))
                    {
                        object bill = MainSession.Get<object>(form, "billModule1");
                        GridControlEx grid = MainSession.Get<GridControlEx>(bill, "gcMain");
                        PopupMenu menu = MainSession.Get<PopupMenu>(bill, "pmBillExp");
                        Func<string, BarItem> item = caption => menu.ItemLinks.Single(l => l.Caption == caption).Item;
                        // The user has typed two lines, the second without a price.
                        DataTable lines = GridExtend.DataSourceTable(grid.GridControl);
                        // Each line is index, product, quantity and price; the second line's price
                        // is DBNull, so a blank numeric cell is exported.
                        foreach (var line in new[] { new object[] { 1, "P001", 5, 2.5 }, new object[] { 2, "P002", 7, DBNull.Value } })
                        {
                            DataRow row = lines.NewRow();
                            row["sd_lsidx_id"] = line[0]; row["sd_productid"] = line[1]; row["sd_qty"] = line[2]; row["sd_price"] = line[3];
                            lines.Rows.Add(row);
                        }

                        ModuleMenu.OnFileDialog(file);
                        item("导出Excel文件").PerformClick();

                        Assert.True(File.Exists(file));
                        Assert.Equal(new[] { ResourceKeys.OperSuccess }, s.Messages);
                        // The sheet has the shown columns under their captions; the hidden id is left out.
                        DataTable sheet = GridExtend.ReadExcel(file);
                        // Exactly the four visible columns are written, under their captions.
                        Assert.Equal(new[] { "序号", "产品编号", "数量", "单价" }, sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());

                        ModuleMenu.OnFileDialog(file);
                        item("导入Excel文件").PerformClick();

                        DataTable shown = GridExtend.DataSourceTable(grid.GridControl);
                        // Import appends the sheet's rows after the existing ones instead of
                        // replacing them, so the two lines appear twice.
                        Assert.Equal(new[] { "P001", "P002", "P001", "P002" }, shown.Rows.Cast<DataRow>().Select(r => r["sd_productid"] + "").ToArray());
                        Assert.Equal(new[] { "5", "7", "5", "7" }, shown.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["sd_qty"]).ToString("0")).ToArray());
                        // A blank cell comes back blank, also in a numeric column.
                        Assert.Equal(2.5m, Convert.ToDecimal(shown.Rows[2]["sd_price"]));
                        Assert.Equal(DBNull.Value, shown.Rows[3]["sd_price"]);
                        // Only the export's message was shown; the import added none.
                        Assert.Single(s.Messages);
                    }
                }
                finally
                {
                    if (File.Exists(file)) File.Delete(file);
                }
            }
        }
    }
}
