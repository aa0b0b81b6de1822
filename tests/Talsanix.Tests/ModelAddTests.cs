using System;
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
    /// 017's browse-and-add screen opened from its menu item: a customer clicked in the left grid shows that customer's
    /// orders, and a double-click on a row of the lower source grid adds a new order carrying the row's values and saves it;
    /// the grid keeps that customer's orders after the save and after 刷新.
    /// </summary>
    [Collection("Database")]
    public class ModelAddTests
    {
        [Fact]
        public void LeftCustomer_ShowsItsOrders_AndADoubleClickedSourceRow_AddsASavedOrderWithItsValues()
        {
            using (var s = new MainSession())
            {
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid) values('SO-A1',N'客户丙',0)");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid) values('SO-A2',N'客户丁',0)");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModelAdd.dll"))
                    {
                        object browse = MainSession.Get<object>(form, "baseModelAdd1");
                        ModuleGridEx orders = MainSession.Get<ModuleGridEx>(browse, "mg_control");
                        ModuleMenu.ClickRow(MainSession.Get<GridControlEx>(browse, "gridLeft").GridView, "so_customer", "客户丙");
                        Assert.Equal(new[] { "SO-A1" }, ModuleMenu.Values(orders.GridControlObj, "so_billdocument_id"));

                        ModuleGridEx source = MainSession.Get<ModuleGridEx>(browse, "mg_Bottom");
                        source.GridControlObj.GridView.FocusedRowHandle = source.GridControlObj.GridView.LocateByValue("so_customer", "客户丙");
                        MainSession.Call(source.GridControlObj.GridControl, "OnDoubleClick", EventArgs.Empty);

                        Assert.Equal(new[] { ResourceKeys.SaveSuccess }, s.Messages);
                        // The new order has the row's customer, and its number and date from the grid's defaults.
                        string added = SqlHelper.ExecuteScalar("select so_billdocument_id from P_SaleOrderTab where so_customer=N'客户丙' and so_billdocument_id not like 'SO%' and so_billdate is not null") + "";
                        Assert.NotEqual("", added);
                        // After the save and after 刷新 the grid still shows the chosen customer's orders, the new one among them.
                        Assert.Equal(new[] { "SO-A1", added }, ModuleMenu.Values(orders.GridControlObj, "so_billdocument_id").OrderBy(v => v != "SO-A1"));
                        MainSession.Get<SimpleButton>(orders, "btnRefresh").PerformClick();
                        Assert.Equal(new[] { "SO-A1", added }, ModuleMenu.Values(orders.GridControlObj, "so_billdocument_id").OrderBy(v => v != "SO-A1"));
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_SaleOrderTab where so_billdocument_id not like 'SO%' or so_billdocument_id in ('SO-A1','SO-A2')");
                }
            }
        }
    }
}
