/*
 * Tests that a shortcut of the main window opens its module with the right module code. It adds a
 * P_GalleryTab shortcut for the administrator that points at the material menu and clicks the
 * shortcut's label on the shown main window. It then checks the type of the opened module form and
 * the code in its DynamicModel. The finally block clears Manager.ModuleForms and deletes the added
 * row, even when an assertion fails.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Core;
using Talsanix.Main;
using Talsanix.Main.Control;
using Talsanix.Main.Model;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// A shortcut of the main window's "快捷操作通道" (015 MainPanelControlEx.OnLabelMouseClick).
    /// </summary>
    [Collection("Database")]
    public class MainShortcutTests
    {
        [Fact]
        public void Shortcut_OpensItsModule_WithItsModuleCode()
        {
            // 物料新增 (029) takes its module code from args[4] alone, with no override further on.
            SqlHelper.ExecuteNonQuery(System.Data.CommandType.Text, "insert into P_GalleryTab (EmployeeId, grouptagid, DllShowCaption, LMenuId, ObjDll, LinkModeTag, PurviewId, OrderId)"
                + " select 1, 1, @caption, MenuId, 'Talsanix.PubAdd.dll', '', PurviewId, 2 from P_FormMenuConfigTab where MenuCaption=N'物料档案'", new SqlParameter("@caption", "物料新增"));
            // The row inserted above takes MenuId and PurviewId from the 物料档案 menu, so the
            // shortcut opens under that menu's module code.
            try
            {
                using (var s = new MainSession())
                {
                    FrmMain main;
                    MainPanelControlEx panel = MainWindowTests.ShowMain(out main);
                    Label shortcut = MainSession.Get<Panel>(panel, "pl_center_main_bottom_left_main").Controls.OfType<Label>().Single(l => l.Text == "物料新增");

                    // Invokes the label's click handler directly, with a left click.
                    MainSession.Call(panel, "OnLabelMouseClick", shortcut, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

                    Assert.Empty(s.Messages);
                    // Single requires that the click opened exactly one module.
                    Form module = Manager.ModuleForms.Values.Single().ModuleForm;
                    Assert.Equal("Talsanix.PubAdd.FrmMain", module.GetType().FullName);
                    Assert.Equal("MAT01", MainSession.Get<DynamicModel>(module, "Model").ModuleCode);
                    module.Close();
                }
            }
            finally
            {
                Manager.ModuleForms.Clear();
                SqlHelper.ExecuteNonQuery(System.Data.CommandType.Text, "delete from P_GalleryTab where DllShowCaption=@caption", new SqlParameter("@caption", "物料新增"));
            }
        }
    }
}
