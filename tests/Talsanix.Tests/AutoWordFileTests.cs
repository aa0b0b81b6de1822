/*
 * Opens the design-document module from its menu item and checks the model the menu hands it:
 * module code MAT01 and kind 单表. It then clicks start and expects the failure in the form's log
 * box, an empty modelCound and no message. Finally always replaces SqlHelper's shared connection
 * with a fresh open one from the fixture's connection string, so the tests that follow in the
 * Database collection do not inherit the state the start left it in.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Talsanix.Core;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 027 开发设计文档, opened from its menu item. Its start and its writing each open their own connection through
    /// DBConfig, so they meet the hidden connection settings.
    /// </summary>
    [Collection("Database")]
    public class AutoWordFileTests
    {
        private readonly DatabaseFixture _db;

        public AutoWordFileTests(DatabaseFixture db)
        {
            _db = db;
        }

        [Fact]
        public void MenuItem_GivesTheModuleAndItsKind_AndTheStartStopsAtTheHiddenSettings()
        {
            using (var s = new MainSession())
            using (Form form = ModuleMenu.Open("Talsanix.AutoWordFile.dll"))
            {
                try
                {
                    DynamicAutoWordFile model = MainSession.Get<DynamicAutoWordFile>(form, "Model");
                    Assert.Equal("MAT01", model.ModuleCode);
                    Assert.Equal("单表", model.Var);

                    MainSession.Get<Button>(form, "btn_start").PerformClick();

                    Assert.Contains("初始化平台失败", MainSession.Get<TextBox>(form, "txtLog").Text);
                    // An empty modelCound shows that the start stopped before it counted anything.
                    Assert.Equal("", MainSession.Get<string>(form, "modelCound"));
                    Assert.Empty(s.Messages);
                }
                finally
                {
                    SqlHelper._connection = new SqlConnection(_db.ConnectionString);
                    SqlHelper._connection.Open();
                }
            }
        }
    }
}
