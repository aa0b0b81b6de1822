/*
 * Round-trips the module grid of the PubModuleExcel part through a spreadsheet. The test searches
 * one material, exports it, deletes it from the database, imports the sheet back and saves, then
 * checks that the stored row matches the deleted one. File dialogs are answered in advance with
 * ModuleMenu.OnFileDialog. Cleanup restores M0002 and removes the temporary file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 009's material screen (PubModuleExcel) opened from its menu item: the module grid exported to a spreadsheet and the
    /// sheet imported back and saved.
    /// </summary>
    [Collection("Database")]
    public class ModuleExcelTests
    {
        [Fact]
        public void ModuleGrid_ExportsTheSearchedRows_AndImportsThemBackForSaving()
        {
            // A fresh name per run, so no earlier file can be read back by mistake.
            string file = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleExcel.dll"))
                    {
                        ModuleGridEx grid = MainSession.Get<ModuleEx>(form, "moduleEx1").ModuleGridObj;
                        PanelControl oper = MainSession.Get<PanelControl>(grid, "pl_oper");
                        // Buttons are found by caption among the panel's SimpleButtons; Single
                        // fails if a caption is missing or appears twice.
                        Func<string, SimpleButton> button = text => oper.Controls.OfType<SimpleButton>().Single(b => b.Text == text);
                        // The user searches one material and exports it.
                        grid.SearchObj.FindControl("MaterielNo").EditText = "M0002";
                        grid.SearchObj.ButtonObj.PerformClick();
                        Assert.Equal(new[] { "M0002" }, ModuleMenu.Values(grid.GridControlObj, "MaterielNo"));
                        ModuleMenu.OnFileDialog(file);
                        button("导出Excel").PerformClick();

                        Assert.Equal(new[] { ResourceKeys.OperSuccess }, s.Messages);
                        // The sheet's header row holds the column captions, so its columns are
                        // named by caption, not by field.
                        DataTable sheet = GridExtend.ReadExcel(file);
                        Assert.Equal(new[] { "物料编号", "物料名称", "规格" }, sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Take(3).ToArray());
                        Assert.Equal("M0002", sheet.Rows.Cast<DataRow>().Single()["物料编号"]);

                        // The material is gone; the sheet brings it back as a new row that 保存 stores.
                        SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M0002'");
                        button("刷新").PerformClick();
                        Assert.Empty(ModuleMenu.Values(grid.GridControlObj, "MaterielNo"));
                        ModuleMenu.OnFileDialog(file);
                        button("导入Excel").PerformClick();
                        // The imported row is in the grid only and is not yet stored.
                        Assert.Equal(new[] { "M0002" }, ModuleMenu.Values(grid.GridControlObj, "MaterielNo"));
                        button("保存").PerformClick();

                        // Messages accumulates over the test: the export's message first, then the
                        // save's.
                        Assert.Equal(new[] { ResourceKeys.OperSuccess, ResourceKeys.SaveSuccess }, s.Messages);
                        DataRow stored = SqlHelper.ExecuteDataTable("select MaterielName,Spec from P_MaterielTab where MaterielNo='M0002'").Rows[0];
                        Assert.Equal(new object[] { "螺母", "M6" }, stored.ItemArray);
                    }
                }
                finally
                {
                    // The row is put back with its seeded values only when it is missing, which
                    // covers a failure between the delete and the save.
                    if (Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_MaterielTab where MaterielNo='M0002'")) == 0)
                        SqlHelper.ExecuteNonQuery("insert into P_MaterielTab(MaterielNo,MaterielName,Spec,FlowType,StepCode) values('M0002',N'螺母','M6',1,100)");
                    if (File.Exists(file)) File.Delete(file);
                }
            }
        }
    }
}
