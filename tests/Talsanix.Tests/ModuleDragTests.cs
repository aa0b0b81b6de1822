using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 031's material screen opened from its menu item: materials dragged from the module grid onto the workshop picked
    /// in the left grids are linked to it.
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

                        Assert.Empty(s.Messages);
                        Assert.Equal(2, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_MaterielTab where WorkshopDm='CJ02' and MaterielNo in ('M0001','M0002')")));
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm=null where MaterielNo in ('M0001','M0002')");
                }
            }
        }
    }
}
