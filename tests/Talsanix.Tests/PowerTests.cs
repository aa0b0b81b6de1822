using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Talsanix.Control;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 006 权限设置, opened from its menu item. Its constructor meets the hidden connection settings and builds
    /// nothing, so the test builds it behind them with the constructor's own steps.
    /// </summary>
    [Collection("Database")]
    public class PowerTests
    {
        private readonly DatabaseFixture _db;

        public PowerTests(DatabaseFixture db)
        {
            _db = db;
        }

        [Fact]
        public void APersonWithNoRights_ShowsNoTicks()
        {
            using (var s = new MainSession())
            using (Form form = ModuleMenu.Open("Talsanix.PubPower.dll"))
            {
                SqlHelper._connection = new SqlConnection(_db.ConnectionString);
                SqlHelper._connection.Open();
                foreach (string step in new[] { "InitializeComponent", "InitializeColumns", "InitializeUsers", "creatTreeListControl", "BindGridTreeView" })
                    MainSession.Call(form, step);
                GridControlEx people = MainSession.Get<GridControlEx>(form, "gridControlEx4");
                people.GridView.FocusedRowHandle = people.GridView.LocateByValue("员工工号", "zhangsan");
                MainSession.Call(form, "OnGridView2Click", people.GridView, EventArgs.Empty);

                DataTable tree = (DataTable)MainSession.Get<TreeList>(form, "treeList1").DataSource;
                Assert.NotEmpty(tree.Rows);
                Assert.Empty(tree.Select("Readflag=1 or Editflag=1"));
                Assert.Empty(s.Messages);
            }
        }
    }
}
