/*
 * Tests the permission module. Open loads the form from its menu entry, points the shared static
 * SqlHelper._connection at the fixture database, and then runs the form's initialization steps by
 * reflection in the listed order. Each test then drives a grid the way a click would, and checks
 * the permission tree, the role table and the messages the session collects.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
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
        /// <summary>
        /// Supplied by xUnit through the constructor, from the "Database" collection's fixture;
        /// only its connection string is used.
        /// </summary>
        private readonly DatabaseFixture _db;

        public PowerTests(DatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>Opens the module from its menu item and builds it with the constructor's steps.</summary>
        private Form Open()
        {
            Form form = ModuleMenu.Open("Talsanix.PubPower.dll");
            // SqlHelper._connection is static and shared, so it is set after the form exists but
            // before any step that loads data.
            SqlHelper._connection = new SqlConnection(_db.ConnectionString);
            SqlHelper._connection.Open();
            // The order matters: the later steps fill controls that InitializeComponent creates,
            // so the control lookups by name in the tests only work after all five steps have run.
            foreach (string step in new[] { "InitializeComponent", "InitializeColumns", "InitializeUsers", "creatTreeListControl", "BindGridTreeView" })
                MainSession.Call(form, step);
            return form;
        }

        [Fact]
        public void APersonWithNoRights_ShowsNoTicks()
        {
            using (var s = new MainSession())
            using (Form form = Open())
            {
                GridControlEx people = MainSession.Get<GridControlEx>(form, "gridControlEx4");
                // LocateByValue turns the staff-number value into a row handle; the click handler
                // reads the focused row, so focus must be set first.
                people.GridView.FocusedRowHandle = people.GridView.LocateByValue("员工工号", "zhangsan");
                MainSession.Call(form, "OnGridView2Click", people.GridView, EventArgs.Empty);

                DataTable tree = (DataTable)MainSession.Get<TreeList>(form, "treeList1").DataSource;
                Assert.NotEmpty(tree.Rows);
                // Select returns the rows whose read or edit flag is 1; an empty result means no
                // node in the tree is ticked.
                Assert.Empty(tree.Select("Readflag=1 or Editflag=1"));
                Assert.Empty(s.Messages);
            }
        }

        [Fact]
        public void DeletingARole_InTheSortedRoleGrid_DeletesTheRoleThatIsSelected()
        {
            // Inserted before the session opens, so the role is among the rows the role grid
            // loads.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_RoleTab(roleName,ReadPurview,EditPurview) values(@n,'','')", new SqlParameter("@n", "ZZ临时角色"));
            using (var s = new MainSession())
            using (Form form = Open())
            {
                // Sorted by 职位, Latin letters come before the seed's Chinese role names.
                GridControlEx roles = MainSession.Get<GridControlEx>(form, "gridControlEx2");
                // The sort is applied to the grid control, not to the DataTable, so the grid's row
                // 0 and the table's first row differ; that difference is what this test depends
                // on.
                roles.GridControl.Sort(roles.GridControl.Columns["roleName"], ListSortDirection.Ascending);
                Assert.Equal("ZZ临时角色", roles.GridControl.Rows[0].Cells["roleName"].Value);
                roles.GridView.FocusedRowHandle = 0;
                MainSession.Get<SimpleButton>(form, "btn_deleteRole").PerformClick();

                DataTable left = SqlHelper.ExecuteDataTable("select roleName from P_RoleTab order by id");
                // Ordered by id, only the two seeded roles remain. This proves the sorted-first
                // role was deleted, and not the role at that position in the data source; the test
                // therefore needs no cleanup.
                Assert.Equal(new[] { "系统管理员", "车间主管" }, left.Rows.Cast<DataRow>().Select(r => r[0] + ""));
            }
        }
    }
}
