/*
 * Opens both master/detail page modules through ModuleMenu.Open and checks, with rows inserted for
 * the test, that the master page lists them and that selecting a master row fills the lower pages
 * with that row's details only. The master grid and each detail grid hang on their tab page's Tag.
 * The form's ModuleGridObj carries the key column that links master to detail. Each test adds its
 * data before opening the form, because the master rows are already shown right after opening, and
 * removes the data in a finally.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Talsanix.Control;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 022 and 003, the master/detail page screens, opened from their menu items: the master pages show their rows, and a
    /// click on a master row loads the lower detail pages, which are the master module's detail pages alone.
    /// </summary>
    [Collection("Database")]
    public class PageDetailTests
    {
        [Fact]
        public void PageDetail_ShowsTheOrders_AndAClickedOrderLoadsItsLines()
        {
            using (var s = new MainSession())
            {
                // Two orders are inserted and only SO-P2 has lines, so loading the wrong order's
                // lines would show none.
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid) values('SO-P1',N'客户甲',0)");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderTab(so_billdocument_id,so_customer,so_rtagid) values('SO-P2',N'客户乙',0)");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderDetailTab(sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('SO-P2',1,'P001',5)");
                SqlHelper.ExecuteNonQuery("insert into P_SaleOrderDetailTab(sd_billdocument_id,sd_lsidx_id,sd_productid,sd_qty) values('SO-P2',2,'P002',7)");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubPageDetail.dll"))
                    {
                        // Single asserts that the master container holds exactly one page.
                        XtraTabPage master = MainSession.Get<TabControlEx>(form, "tabContainer").TabControlObj.TabPages.Cast<XtraTabPage>().Single();
                        GridControlEx orders = (GridControlEx)master.Tag;
                        // Only SO-P rows are compared, since the table may hold other orders, and
                        // they are sorted because the grid's order is not asserted.
                        Assert.Equal(new[] { "SO-P1", "SO-P2" }, ModuleMenu.Values(orders, "so_billdocument_id").Where(n => n.StartsWith("SO-P")).OrderBy(n => n).ToArray());

                        // Selecting SO-P2 is what loads the lower detail pages.
                        ModuleMenu.ClickRow(orders.GridView, "so_billdocument_id", "SO-P2");

                        Assert.Empty(s.Messages);
                        // The master key column must be the order number for the detail lines to
                        // follow the clicked order.
                        Assert.Equal("so_billdocument_id", MainSession.Get<ModuleGridEx>(form, "ModuleGridObj").ParmaryKey);
                        XtraTabPage lines = MainSession.Get<TabControlEx>(form, "tabContainer2").TabControlObj.TabPages.Cast<XtraTabPage>().First();
                        Assert.Equal(new[] { "P001", "P002" }, ModuleMenu.Values((GridControlEx)lines.Tag, "sd_productid"));
                        // The tab caption carries the row count of its grid, here the 2 lines of
                        // SO-P2.
                        Assert.Equal("订单明细(2)", lines.Text);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_SaleOrderDetailTab where sd_billdocument_id in ('SO-P1','SO-P2')");
                    SqlHelper.ExecuteNonQuery("delete from P_SaleOrderTab where so_billdocument_id in ('SO-P1','SO-P2')");
                }
            }
        }

        [Fact]
        public void PageDetail2_ShowsTheMaterials_AndAClickedMaterialLoadsItsNestedPages()
        {
            using (var s = new MainSession())
            {
                // The attachment is filed under M0001 through parentId, and M0001 gets workshop
                // CJ02, so each nested page of that material has one row.
                SqlHelper.ExecuteNonQuery("insert into P_AttachFileTab(parentId,sName) values('M0001',N'图纸.pdf')");
                SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm='CJ02' where MaterielNo='M0001'");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubPageDetail2.dll"))
                    {
                        XtraTabPage master = MainSession.Get<TabControlEx>(form, "tabContainer").TabControlObj.TabPages.Cast<XtraTabPage>().Single();
                        GridControlEx materials = (GridControlEx)master.Tag;
                        // Here every material is compared unfiltered, so the table is expected to
                        // hold M0001 and M0002 only.
                        Assert.Equal(new[] { "M0001", "M0002" }, ModuleMenu.Values(materials, "MaterielNo").OrderBy(n => n).ToArray());

                        ModuleMenu.ClickRow(materials.GridView, "MaterielNo", "M0001");

                        Assert.Empty(s.Messages);
                        Assert.Equal("MaterielNo", MainSession.Get<ModuleGridEx>(form, "ModuleGridObj").ParmaryKey);
                        // The lower container has a single page for the master module, and its Tag
                        // is itself a TabControlEx that holds the nested detail pages.
                        XtraTabPage lower = MainSession.Get<TabControlEx>(form, "TabDetail").TabControlObj.TabPages.Cast<XtraTabPage>().Single();
                        Assert.Equal("物料", lower.Text);
                        XtraTabPage[] pages = ((TabControlEx)lower.Tag).TabControlObj.TabPages.Cast<XtraTabPage>().ToArray();
                        Assert.Equal(new[] { "附件(1)", "所属车间(1)" }, pages.Select(p => p.Text).ToArray());
                        GridControlEx attachments = (GridControlEx)pages[0].Tag;
                        GridControlEx workshop = (GridControlEx)pages[1].Tag;
                        Assert.Equal(new[] { "图纸.pdf" }, ModuleMenu.Values(attachments, "sName"));
                        // The workshop page shows the name looked up from WorkshopDm rather than
                        // the code CJ02.
                        Assert.Equal(new[] { "二车间" }, ModuleMenu.Values(workshop, "mc"));
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_AttachFileTab where sName=N'图纸.pdf'");
                    // WorkshopDm is set back to null, the value the test takes as the record's
                    // state before.
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm=null where MaterielNo='M0001'");
                }
            }
        }
    }
}
