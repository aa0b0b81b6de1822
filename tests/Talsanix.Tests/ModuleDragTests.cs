using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 031's material screen opened from its menu item: materials dragged from the module grid onto the workshop picked
    /// in the left grids are linked to it, and a material listed on the workshop's detail page is copied into a new one.
    /// </summary>
    [Collection("Database")]
    public class ModuleDragTests
    {
        [Fact]
        public void MaterialsDroppedOnTheLeftWorkshop_AreLinkedToIt()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetail3.dll"))
                    {
                        object main = MainSession.Get<object>(form, "productionMain1");
                        // The user searches the workshops, picks one, and its row shows below as the drop target.
                        MyControl search = MainSession.Get<MyControl>(main, "SearchLeftObj");
                        search.FindControl("mc").EditText = "二车间";
                        search.ButtonObj.PerformClick();
                        GridControlEx top = MainSession.Get<GridControlEx>(main, "gridleftTop");
                        Assert.Contains("CJ02", ModuleMenu.Values(top, "dm"));
                        ModuleMenu.ClickRow(top.GridView, "dm", "CJ02");
                        GridControlEx target = MainSession.Get<GridControlEx>(main, "gridLeftButtom");
                        Assert.Equal(new[] { "CJ02" }, ModuleMenu.Values(target, "dm"));
                        target.GridView.FocusedRowHandle = 0;

                        // Two materials are dragged from the module grid and dropped on it.
                        GridControlEx materials = MainSession.Get<ModuleGridEx>(main, "mg_control").GridControlObj;
                        DataRow[] rows = GridExtend.DataSourceTable(materials.GridControl).Rows.Cast<DataRow>().Where(r => r["MaterielNo"] + "" == "M0001" || r["MaterielNo"] + "" == "M0002").ToArray();
                        Type dragData = typeof(GridDragGrid).Assembly.GetType("Talsanix.Control.GridDragData");
                        object data = Activator.CreateInstance(dragData, true);
                        dragData.GetField("Rows").SetValue(data, rows);
                        dragData.GetField("View").SetValue(data, materials.GridView);
                        MainSession.Call(target.GridControl, "OnDragDrop", new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                        Assert.Equal(new[] { string.Format(ResourceKeys.DragSuccessCount, 2) }, s.Messages);
                        Assert.Equal(2, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_MaterielTab where WorkshopDm='CJ02' and MaterielNo in ('M0001','M0002')")));
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm=null where MaterielNo in ('M0001','M0002')");
                }
            }
        }

        [Fact]
        public void WorkshopMaterialDoubleClicked_AddsAMaterialRowCarryingItsValues()
        {
            using (var s = new MainSession())
            {
                SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm='CJ02' where MaterielNo='M0002'");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetail3.dll"))
                    {
                        object main = MainSession.Get<object>(form, "productionMain1");
                        // The user picks a workshop in the left grids; the detail page lists its materials.
                        ModuleMenu.ClickRow(MainSession.Get<GridControlEx>(main, "gridleftTop").GridView, "dm", "CJ02");
                        ModuleMenu.ClickRow(MainSession.Get<GridControlEx>(main, "gridLeftButtom").GridView, "dm", "CJ02");
                        XtraTabControl tabs = MainSession.Get<TabControlEx>(main, "tcButtom").TabControlObj;
                        XtraTabPage page = tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Text.StartsWith("车间物料"));
                        GridControlEx detail = (GridControlEx)page.Tag;
                        Assert.Equal("车间物料(1)", page.Text);
                        // 所属车间 beside it shows the clicked workshop.
                        XtraTabPage owner = tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Text.StartsWith("所属车间"));
                        Assert.Equal(new[] { "CJ02" }, ModuleMenu.Values((GridControlEx)owner.Tag, "dm"));
                        Assert.Equal("物料名称", detail.GridView.Columns.ColumnByFieldName("MaterielName").Caption);

                        tabs.SelectedTabPage = page;
                        detail.GridView.FocusedRowHandle = 0;
                        MainSession.Call(detail.GridControl, "OnDoubleClick", EventArgs.Empty);

                        // A new material row with the row's name and spec; its number is the user's to give.
                        ModuleGridEx materials = MainSession.Get<ModuleGridEx>(main, "mg_control");
                        DataRow added = GridExtend.DataSourceTable(materials.GridControlObj.GridControl).Rows.Cast<DataRow>().Single(r => r.RowState == DataRowState.Added);
                        Assert.Equal(new object[] { DBNull.Value, "螺母", "M6" }, new[] { added["MaterielNo"], added["MaterielName"], added["Spec"] });
                        // Saved with the number left empty, it is refused with the grid's required message and nothing is stored.
                        MainSession.Get<SimpleButton>(materials, "btnSave").PerformClick();
                        Assert.EndsWith("行[物料编号]不能为空!", s.Messages.Single());
                        Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_MaterielTab where MaterielNo=''")));
                        s.Messages.Clear();
                        ModuleMenu.TypeCell(materials.GridControlObj.GridView, added.Table.Rows.IndexOf(added), "MaterielNo", "M0102");
                        MainSession.Get<SimpleButton>(materials, "btnSave").PerformClick();

                        Assert.Equal(new[] { ResourceKeys.SaveSuccess }, s.Messages);
                        Assert.Equal(new object[] { "螺母", "M6" }, SqlHelper.ExecuteDataTable("select MaterielName,Spec from P_MaterielTab where MaterielNo='M0102'").Rows[0].ItemArray);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo in ('M0102','')");
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm=null where MaterielNo='M0002'");
                }
            }
        }
    }
}
