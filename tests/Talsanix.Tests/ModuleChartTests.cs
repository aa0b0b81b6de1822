using System.Linq;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 007's order chart opened from its menu item: the chart draws the series its configuration names from the orders grid.
    /// </summary>
    [Collection("Database")]
    public class ModuleChartTests
    {
        [Fact]
        public void Chart_DrawsTheConfiguredSeries_FromTheOrdersGrid()
        {
            using (var s = new MainSession())
            {
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid,so_printcount) values('SO-C1',N'客户甲',0,2)");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid,so_printcount) values('SO-C2',N'客户乙',0,5)");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleChart.dll"))
                    {
                        ChartControlEx chart = MainSession.Get<ChartControlEx>(form, "chartControl");

                        Assert.Empty(s.Messages);
                        ChartControlEx.ChartSeries series = Assert.Single(chart.Series);
                        Assert.Equal(ChartControlEx.ChartKind.Bar, series.Kind);
                        // One point per order: its number against its print count (other tests' orders may be there too).
                        Assert.Equal(2.0, series.Values[series.Arguments.IndexOf("SO-C1")]);
                        Assert.Equal(5.0, series.Values[series.Arguments.IndexOf("SO-C2")]);
                        Assert.Equal(ModuleMenu.Values(MainSession.Get<ModuleGridEx>(form, "mg_control").GridControlObj, "so_billdocument_id"), series.Arguments.ToArray());
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_SaleOrderTab where so_billdocument_id in ('SO-C1','SO-C2')");
                }
            }
        }
    }
}
