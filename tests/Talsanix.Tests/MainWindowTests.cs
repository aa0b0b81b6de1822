/*
 * Runs the main window for the administrator of subsystem 1 and checks what it shows against the
 * database. ShowMain fills the ERPInfo singleton, shows FrmMain and returns its
 * MainPanelControlEx, which the tests drive by reading private fields and calling private handlers
 * through MainSession. Expected counts are queried live from the same tables, so they follow the
 * data, while fixed captions are compared as literal strings. Tests that change process-wide
 * state, Manager's static flags and SqlHelper's shared connection, restore it in finally blocks so
 * later tests in the Database collection start from it again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Main;
using Talsanix.Main.Control;
using Talsanix.Main.Model;
using Talsanix.Main.View;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The main window of 015 (FrmMain with its MainPanelControlEx) for the administrator in subsystem 1.
    /// </summary>
    [Collection("Database")]
    public class MainWindowTests
    {
        /// <summary>
        /// Only the ledger test needs it, to reopen the shared connection afterwards.
        /// </summary>
        private readonly DatabaseFixture _db;

        public MainWindowTests(DatabaseFixture db)
        {
            _db = db;
        }

        internal static MainPanelControlEx ShowMain(out FrmMain main)
        {
            ERPInfo e = ERPInfo.Instance;
            // The user and subsystem are set before FrmMain is built, so the window loads for
            // administrator 1 in subsystem 1.
            e.UserId = "1"; e.UserName = "管理员"; e.SubSysId = "1"; e.SubSysName = "系统管理"; e.AccountBook = "演示账套";
            main = new FrmMain();
            main.Show();
            // DoEvents lets the shown window process its pending load messages before the panel is
            // read.
            Application.DoEvents();
            // OnLoad starts MainImpl.DnsHostEntry on a thread that uses the same connection.
            Thread.Sleep(500);
            return MainSession.Get<MainPanelControlEx>(main, "mainPanelControlEx");
        }

        private static IEnumerable<string> Texts(System.Windows.Forms.Control panel)
        {
            // Only direct Label children are read, in their Controls order.
            return panel.Controls.OfType<Label>().Select(l => l.Text);
        }

        [Fact]
        public void MainWindow_BuildsItsMenusShortcutsAndCounts_FromTheDatabase()
        {
            using (var s = new MainSession())
            {
                FrmMain main;
                MainPanelControlEx panel = ShowMain(out main);

                // Top menu: the enabled subsystems; the disabled 客户关系 is left out.
                Assert.Equal(new[] { "系统管理", "生产管理" }, MainSession.Get<MenuStrip>(panel, "menuMain").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                // The group bars of the left panel, in their order in the panel.
                Assert.Equal(new[] { "系统设置", "基础资料", "销售管理" },
                    MainSession.Get<Panel>(panel, "pl_center_left").Controls.OfType<MenuBar>().Select(b => b.GetButton().Text).ToArray());
                // One tile per item of the subsystem that admin may use; only the first group's tiles show.
                List<Menu_Item> tiles = MainSession.Get<List<Menu_Item>>(panel, "_menuItemList");
                // Four '_' wildcards match a MenuStruct of exactly four characters, so this counts
                // the items of subsystem 1 at that level for which employee 1 has a purview row.
                int items = Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_FormMenuConfigTab m where m.SubSysId=1 and m.MenuStruct like '____'"
                    + " and exists(select 1 from P_UserPurviewTab p where p.EmployeeId=1 and p.MenuId=m.MenuId)"));
                Assert.Equal(items, tiles.Count);
                // Each tile is visible exactly when its menuNode is "01".
                Assert.All(tiles, t => Assert.Equal(t.menuNode == "01", t.Visible));
                // admin's open approvals of MAT01 are counted on its first tile.
                Menu_Item material = tiles.First(t => ((string[])t.GetButton().Tag)[1] == "MAT01");
                Assert.Equal("物料档案", ((string[])material.GetButton().Tag)[5]);
                object open = SqlHelper.ExecuteScalar("select count(*) from p_systemNoticeSheet where userid='1' and flag=0 and moduleid='MAT01'");
                // The scalar count becomes text with +"" because that is how the label shows it;
                // only rows with flag=0 are counted.
                Assert.Equal(open + "", MainSession.Get<Label>(material, "lblNum").Text);
                // Shortcuts: operations on the left, reports on the right.
                Assert.Equal(new[] { "权限设置" }, Texts(MainSession.Get<Panel>(panel, "pl_center_main_bottom_left_main")).ToArray());
                Assert.Equal(new[] { "生产排程" }, Texts(MainSession.Get<Panel>(panel, "pl_center_main_bottom_right_main")).ToArray());
                // The switch popups list the other subsystem and the other ledger.
                Func<string, string[]> buttons = name => MainSession.Get<SubItemForm>(panel, name).Controls[0].Controls.OfType<SimpleButton>().Select(b => b.Text).ToArray();
                Assert.Equal(new[] { "生产管理" }, buttons("_subItemForm"));
                Assert.Equal(new[] { "测试账套" }, buttons("_accountsItemForm"));
                Assert.Empty(s.Messages);
            }
        }

        [Fact]
        public void MainWindow_OpensAModuleIntoATab_OnceFromTileAndSearch_AndClosesItsTab()
        {
            using (var s = new MainSession())
            {
                FrmMain main;
                MainPanelControlEx panel = ShowMain(out main);
                XtraTabControl tabs = MainSession.Get<XtraTabControl>(panel, "tabMain");
                // The page count before opening lets the test count only the tab it adds.
                int pages = tabs.TabPages.Count;
                Menu_Item tile = MainSession.Get<List<Menu_Item>>(panel, "_menuItemList").First(t => ((string[])t.GetButton().Tag)[0] == "Talsanix.PubSpec.dll");
                string menuId = ((string[])tile.GetButton().Tag)[2];

                // Its group bar shows the group's tiles, then a click on the tile opens the module.
                MenuBar group = MainSession.Get<Panel>(panel, "pl_center_left").Controls.OfType<MenuBar>().Single(b => b.GetButton().Text == "基础资料");
                // The group's private mouse handler is called directly, with a left click at
                // (5,5).
                MainSession.Call(group, "btnDesktio_MouseEvent", group.GetButton(), new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(tile.Visible);
                tile.GetButton().PerformClick();
                // DoEvents lets the opening of the module run before the asserts.
                Application.DoEvents();

                Assert.Empty(s.Messages);
                Assert.Equal(pages + 1, tabs.TabPages.Count);
                XtraTabPage page = tabs.SelectedTabPage;
                Assert.Equal("物料规格", page.Text);
                // ModuleForms is keyed by menu id; a parent that is the tab page shows the module
                // is embedded in it.
                Form module = Manager.ModuleForms[menuId].ModuleForm;
                Assert.Equal("Talsanix.PubSpec.FrmMain", module.GetType().FullName);
                Assert.Same(page, module.Parent);

                // Picking the menu in the quick search's list asks, then goes back to the open tab.
                tabs.SelectedTabPageIndex = 0;
                AutoGridLookUp search = MainSession.Get<AutoGridLookUp>(panel, "lueUserName");
                search.ShowPopup("物料规格");
                // ClosePopup(true) accepts the shown choice; the confirmation is then recorded and
                // no second tab opens.
                search.ClosePopup(true);
                Assert.Equal(menuId, search.EditValue);
                Assert.Equal("物料规格", search.Text);
                Assert.Equal(string.Format(ResourceKeys.OpenMenuConfirm, "物料规格"), s.Messages.Last());
                Assert.Equal(pages + 1, tabs.TabPages.Count);
                Assert.Same(page, tabs.SelectedTabPage);

                // The close button of its header closes the module and its tab.
                Rectangle header = tabs.GetHeaderBounds(page);
                // The cursor is put inside the page's header, 5 px from its left edge at
                // mid-height, so the header under the mouse is this page's when the close is
                // performed.
                Cursor.Position = tabs.PointToScreen(new Point(header.Left + 5, header.Top + header.Height / 2));
                tabs.PerformCloseButtonClick(page);

                Assert.Equal(pages, tabs.TabPages.Count);
                Assert.False(Manager.ModuleForms.ContainsKey(menuId));
                Assert.True(module.IsDisposed);
            }
        }

        [Fact]
        public void MainWindow_ChangesTheUsersPassword()
        {
            using (var s = new MainSession())
            {
                FrmMain main;
                MainPanelControlEx panel = ShowMain(out main);
                // The handler is registered before the click that shows FrmUpdatePassword.
                MainSession.OnDialog<FrmUpdatePassword>(f =>
                {
                    // admin has no password yet, so the old one is empty.
                    MainSession.Get<TextBox>(f, "txtPassword").Text = "Abc#12345";
                    MainSession.Get<TextBox>(f, "txtConfirm").Text = "Abc#12345";
                    f.AcceptButton.PerformClick();
                });

                MainSession.Call(panel, "OnUserNameClick", null, EventArgs.Empty);

                Assert.Equal("密码修改成功！", s.Messages.Last());
                // The new password passes and the empty one fails, so the change really replaced
                // the old value.
                Assert.True(MainImpl.CheckPassword("1", "Abc#12345"));
                Assert.False(MainImpl.CheckPassword("1", ""));
            }
        }

        [Fact]
        public void MainWindow_SwitchUser_ClosesTheMainWindowToLogInAgain()
        {
            using (var s = new MainSession())
            {
                FrmMain main;
                MainPanelControlEx panel = ShowMain(out main);
                MainSession.OnDialog<FrmSwap>(f => f.AcceptButton.PerformClick());
                // Both are private statics; GetField returns null on a wrong name, and GetValue
                // would then throw.
                FieldInfo restarting = typeof(Manager).GetField("Restarting", BindingFlags.Static | BindingFlags.NonPublic);
                FieldInfo needLogin = typeof(Manager).GetField("NeedLogin", BindingFlags.Static | BindingFlags.NonPublic);
                System.Windows.Forms.Timer swap = new System.Windows.Forms.Timer { Interval = 100 };
                // Each timer disposes itself first so it fires only once; the switch runs 100 ms
                // into the message loop started below.
                swap.Tick += (sender, e) => { swap.Dispose(); MainSession.Call(panel, "OnSwapUserClick", null, EventArgs.Empty); };
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 10000 };
                // If the loop is still running after 10 s, the guard raises TimeoutException from
                // inside it.
                guard.Tick += (sender, e) => { guard.Dispose(); throw new TimeoutException("The main window's loop did not end."); };
                try
                {
                    // As Program.Main runs it: the main window's loop ends, and Program shows FrmLogin again.
                    swap.Start();
                    guard.Start();
                    // Run blocks until the main window closes, so the timers must be started
                    // before it.
                    Application.Run(main);
                    // Disposed at once so the guard cannot fire during a later message loop.
                    guard.Dispose();

                    Assert.True(main.IsDisposed);
                    Assert.True((bool)restarting.GetValue(null));
                    Assert.True((bool)needLogin.GetValue(null));
                }
                finally
                {
                    // Both flags are reset whatever the outcome, so later tests do not see a
                    // pending restart.
                    restarting.SetValue(null, false);
                    needLogin.SetValue(null, false);
                }
            }
        }

        [Fact]
        public void MainWindow_SwitchLedger_MeetsTheHiddenSettings_AndSaysSo()
        {
            using (var s = new MainSession())
            {
                FrmMain main;
                MainPanelControlEx panel = ShowMain(out main);
                try
                {
                    // This handler opens the ledger popup.
                    MainSession.Call(panel, "label1_Click", null, EventArgs.Empty);
                    SubItemForm ledgers = MainSession.Get<SubItemForm>(panel, "_accountsItemForm");
                    Assert.True(ledgers.Visible);

                    // Reads the three ledger settings at the time of the call, for comparing
                    // before and after the switch.
                    Func<string[]> ledger = () => new[] { DBConfig.Instance.DataBook, DBConfig.Instance.ServerName, DBConfig.Instance.DataBase };
                    string[] current = ledger();
                    // Single also asserts that exactly one other ledger is offered.
                    ledgers.Controls[0].Controls.OfType<SimpleButton>().Single().PerformClick();

                    // The whole list is compared, so the failure raised exactly this one message.
                    Assert.Equal(new[] { ResourceKeys.ServerAddressFault }, s.Messages);
                    // The settings name the current ledger again, not the one that failed.
                    Assert.Equal(current, ledger());
                    // After the failed switch the shared connection is left null.
                    Assert.Null(SqlHelper._connection);
                    Assert.False(main.IsDisposed);
                }
                finally
                {
                    // Reopened in finally with the fixture's connection string, because the failed
                    // switch left none and later tests use it.
                    SqlHelper._connection = new SqlConnection(_db.ConnectionString);
                    SqlHelper._connection.Open();
                }
            }
        }
    }
}
