using System;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 017's browse-and-add screen opened from its menu item: a double-click on a row of the lower source grid adds a
    /// new order to the main grid and saves it.
    /// </summary>
    [Collection("Database")]
    public class ModelAddTests
    {
        [Fact]
        public void SourceRow_DoubleClicked_AddsASavedOrder()
        {
            using (var s = new MainSession())
            {
                int before = Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderTab"));
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModelAdd.dll"))
                    {
                        object browse = MainSession.Get<object>(form, "baseModelAdd1");
                        ModuleGridEx source = MainSession.Get<ModuleGridEx>(browse, "mg_Bottom");
                        Assert.Equal(new[] { "P001", "P002" }, ModuleMenu.Values(source.GridControlObj, "ProductId"));
                        ModuleGridEx orders = MainSession.Get<ModuleGridEx>(browse, "mg_control");
                        int shown = ModuleMenu.Values(orders.GridControlObj, "so_billdocument_id").Length;

                        source.GridControlObj.GridView.FocusedRowHandle = 1;
                        MainSession.Call(source.GridControlObj.GridControl, "OnDoubleClick", EventArgs.Empty);

                        Assert.Equal(new[] { ResourceKeys.SaveSuccess }, s.Messages);
                        Assert.Equal(before + 1, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderTab")));
                        // The new order has its number and date from the grid's defaults, and shows in the main grid.
                        Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_SaleOrderTab where so_billdocument_id<>'' and so_billdate is not null and so_billdocument_id not like 'SO%'")));
                        Assert.Equal(shown + 1, ModuleMenu.Values(orders.GridControlObj, "so_billdocument_id").Length);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_SaleOrderTab where so_billdocument_id not like 'SO%'");
                }
            }
        }
    }
}
