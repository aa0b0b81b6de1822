/*
 * Tests the 020 start-work form: it should open with the right model from its own menu entry and
 * from the materials grid's right menu, and its page's scan command should insert a material. Both
 * tests run inside a MainSession, which collects shown messages in s.Messages and lets OnDialog
 * handle the next dialog of a given form type. Opening the form leaves SqlHelper's shared static
 * connection null. Each test therefore reopens it with Reconnect, and each finally block reopens
 * it again if it is still null, so later tests in the Database collection can still query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Model;
using Xunit;
using MesStartForm = Talsanix.MesStart.FrmMain;

namespace Talsanix.Tests
{
    /// <summary>
    /// 020 开工 (module MESCS01_1): its openers, and the scan that its web page's command opens. Its Load meets the
    /// hidden connection settings first (DBConfig.CreateConnection), so it drops the connection and loads nothing.
    /// </summary>
    [Collection("Database")]
    public class MesStartTests
    {
        /// <summary>
        /// Fixture shared across the Database collection; only its connection string is used here.
        /// </summary>
        private readonly DatabaseFixture _db;

        public MesStartTests(DatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>
        /// Replaces the shared static SqlHelper connection with a fresh, opened one built from the
        /// fixture's connection string. Call it after anything that set the connection to null,
        /// because every later SqlHelper query goes through it.
        /// </summary>
        private void Reconnect()
        {
            SqlHelper._connection = new SqlConnection(_db.ConnectionString);
            SqlHelper._connection.Open();
        }

        [Fact]
        public void StartWork_OpensWithItsModel_FromItsMenuItem_AndFromTheMaterialsRightMenu()
        {
            using (var s = new MainSession())
            {
                try
                {
                    // Reads the menu id before the form drops the connection. Appending "" turns a
                    // null scalar into an empty string, so the compare below still runs.
                    string menuId = SqlHelper.ExecuteScalar("select MenuId from P_FormMenuConfigTab where DllFileName='Talsanix.MesStart.dll'") + "";
                    using (var form = (MesStartForm)ModuleMenu.Open("Talsanix.MesStart.dll"))
                    {
                        Assert.Equal("MESCS01_1", form.SysModel.ModuleCode);
                        Assert.Equal(menuId, form.SysModel.ModuleId + "");
                        // Opening the module leaves the shared connection null, so the material
                        // steps below need Reconnect first.
                        Assert.Null(SqlHelper._connection);
                    }
                    Reconnect();

                    // 扫码新增 on a material row opens it as a dialog for module MAT01.
                    DynamicModel model = null;
                    using (Form materials = ModuleMenu.Open("Talsanix.PubModuleDetail3.dll"))
                    {
                        // Reaches the grid through the materials form's private controls by name:
                        // first productionMain1, then its mg_control.
                        GridControlEx grid = MainSession.Get<ModuleGridEx>(MainSession.Get<object>(materials, "productionMain1"), "mg_control").GridControlObj;
                        grid.GridView.FocusedRowHandle = grid.GridView.LocateByValue("MaterielNo", "M0001");
                        // The handler is registered before the click. It keeps the model,
                        // reconnects because the dialog's Load dropped the connection again, and
                        // closes the dialog so PerformClick can return.
                        MainSession.OnDialog<MesStartForm>(f => { model = f.SysModel; Reconnect(); f.Close(); });
                        grid.GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "扫码新增").PerformClick();
                    }
                    Assert.Equal("MAT01", model.ModuleCode);
                    // Opened from a right menu, the model carries the materials module's code
                    // MAT01 but ModuleId 0.
                    Assert.Equal(0, model.ModuleId);
                    Assert.Empty(s.Messages);
                }
                finally
                {
                    // Runs even when an assert failed, so the next test in the collection starts
                    // with an open connection.
                    if (SqlHelper._connection == null) Reconnect();
                }
            }
        }

        [Fact]
        public void PageScanCommand_InsertsTheScannedMaterial_AndShowsWhyAnEmptyCodeFails()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (var form = (MesStartForm)ModuleMenu.Open("Talsanix.MesStart.dll"))
                    {
                        // The form's Load dropped the connection, so it is reopened before the
                        // right menus are read.
                        Reconnect();
                        // The right menus that Load reads behind the hidden settings.
                        form.MainRightMenu = BaseModuleImpl.GetBaseGridRightMenus(form.MenuCode, ModuleType.Base);
                        // The id of the 扫码新增 right-menu row is what the page's navigation carries
                        // as popupid. Single throws if the menu holds none or several such rows.
                        string popupId = form.MainRightMenu.Rows.Cast<DataRow>().Single(r => r["menuname"] + "" == "扫码新增")["id"] + "";
                        string tip = null;
                        // Presses OK once with an empty scan box to capture the tip, then types
                        // M9001 and presses OK again so the material is inserted.
                        MainSession.OnDialog<Talsanix.MesStart.FrmScan>(scan =>
                        {
                            SimpleButton ok = MainSession.Get<SimpleButton>(scan, "btnOk");
                            ok.PerformClick();
                            LabelControl label = MainSession.Get<LabelControl>(scan, "lblTip");
                            // tip stays null when the label is hidden, and the StartsWith assert
                            // below then fails.
                            tip = label.Visible ? label.Text : null;
                            MainSession.Get<TextEdit>(scan, "txtScan").Text = "M9001";
                            ok.PerformClick();
                        });

                        // The page's command: a navigation to rightid=1 with the menu's id.
                        form.ResetMainBrowser("http://localhost/pages/customer/PrintProcess.html?rightid=1&popupid=" + popupId);

                        // The empty-code tip starts with 提示： and names the MaterielNo field.
                        Assert.StartsWith("提示：", tip);
                        Assert.Contains("MaterielNo", tip);
                        Assert.Equal(new[] { "操作成功！" }, s.Messages);
                        // The second OK inserted the scanned code with the material name 新物料 and
                        // reported 操作成功！ once.
                        Assert.Equal("新物料", SqlHelper.ExecuteScalar("select MaterielName from P_MaterielTab where MaterielNo='M9001'"));
                        // The page is reloaded with the scanned code.
                        Gecko.GeckoWebBrowser browser = MainSession.Get<Gecko.GeckoWebBrowser>(MainSession.Get<ModuleWebView>(form, "moduleWebView2"), "_browser");
                        // The browser field is private, so it is read by name from the second web
                        // view.
                        Assert.EndsWith("&backrightid=1&value=M9001", browser.Url.AbsoluteUri);
                    }
                }
                finally
                {
                    if (SqlHelper._connection == null) Reconnect();
                    // Deletes the inserted material whether or not the asserts passed, so a rerun
                    // can insert M9001 again.
                    SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M9001'");
                }
            }
        }
    }
}
