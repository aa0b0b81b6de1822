/*
 * Builds a search bar from the material module's query fields above a grid, and shows the form so
 * the deferred bind runs. It then checks the SQL condition that typed text yields and what a click
 * on the bar's button does to the grid. The bar is created with the module's base SQL and the
 * grid. On search it appends its condition to that SQL and raises before and after callbacks
 * around the search. A before handler that clears Continue stops the search. MessageUtil.Handler
 * answers OK for the whole run and is cleared in the finally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The search bar that the module screens build from their query configuration (P_QueryFieldTab of the
    /// material module MAT01), as 005/013/014/019 build it: MyControl(MenuSql, grid) + InitSearchControl.
    /// </summary>
    [Collection("Database")]
    public class MyControlSearchTests
    {
        [Fact]
        public void SearchBar_FromConfiguration_ReturnsItsCondition_AndFiltersTheGrid()
        {
            MessageUtil.Handler = (text, buttons) => DialogResult.OK;
            try
            {
                Run();
            }
            finally
            {
                MessageUtil.Handler = null;
            }
        }

        private static void Run()
        {
            ModuleModel module = new ModuleModel(MainImpl.GetSystemdllTab("MAT01"));
            DataTable fields = BaseModuleImpl.GetCustomQueryFields(module.CondKey);

            using (Form form = new Form())
            {
                Panel panel = new Panel { Dock = DockStyle.Top, Width = 800 };
                GridControlEx grid = new GridControlEx { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Controls.Add(panel);
                MyControl search = new MyControl(module.MenuSql, grid);
                int height = search.InitSearchControl(fields, panel);
                bool bound = false, before = false, after = false;
                // Handlers are attached before Show so that the bind which runs on showing is
                // seen.
                search.OnDataSourceBindCallBack += (s, e) => bound = true;
                search.OnSearchBeforeCallBack += (s, e) => before = true;
                search.OnSearchAfterCallBack += (s, e) => after = true;
                form.Show();
                Application.DoEvents();

                Assert.True(height > 0);
                Assert.True(bound);
                // Controls are built in the order of the query field rows: MaterielNo, then
                // MaterielName.
                Assert.Equal(new[] { "MaterielNo", "MaterielName" }, search.ControlModels.ConvertAll(m => m.FieldName).ToArray());
                Assert.Equal("物料名称", search.FindControl("MaterielName").LabelText);

                search.FindControl("MaterielName").EditText = "螺母";
                // A text field builds a like condition with wildcards on both sides, led by and so
                // it can be appended to the base SQL's where clause.
                Assert.Equal(" and MaterielName like '%螺母%'", search.SetSearchSqlValue("", true, true));

                search.ButtonObj.PerformClick();

                Assert.True(before && after);
                // The grid's last SQL is the base SQL with exactly that condition appended, and
                // only M0002 matches it.
                Assert.Equal(module.MenuSql + " and MaterielName like '%螺母%'", grid.LastSearchSql);
                DataTable shown = GridExtend.DataSourceTable(grid.GridControl);
                Assert.Single(shown.Rows);
                Assert.Equal("M0002", shown.Rows[0]["MaterielNo"]);

                // A cancelled search leaves the grid as it is.
                search.OnSearchBeforeCallBack += (s, e) => e.Continue = false;
                search.FindControl("MaterielName").EditText = "";
                search.ButtonObj.PerformClick();
                Assert.Single(GridExtend.DataSourceTable(grid.GridControl).Rows);
            }
        }
    }
}
