/*
 * Drives the MES production terminal: its entry point, the FrmLogin login form, and the platform
 * FrmMain with its paged card grid, records page and machine switch. Each test reads or sets the
 * ERPInfo singleton and writes login log rows. The constructor therefore snapshots six work fields
 * and the highest log id. Dispose disposes every open form from the terminal's assembly, writes
 * the fields back and deletes log rows above that id. Forms are shown and pumped with
 * Application.DoEvents so their load code runs before the asserts. Private handlers are invoked by
 * name through MainSession.Call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.ProductPlatform;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The MES production terminal (005, SelneLix.exe) as its Program joins it: FrmLogin, then the platform FrmMain.
    /// </summary>
    [Collection("Database")]
    public class MesTerminalTests : IDisposable
    {
        private readonly DatabaseFixture _db;
        /// <summary>
        /// Six ERPInfo fields in a fixed order: WorkCJ, WorkJT, WorkBZ, WorkModid, WorkNo,
        /// ClassName. Dispose writes them back by the same indexes, so the two lists must keep the
        /// same order.
        /// </summary>
        private readonly string[] _work;
        /// <summary>
        /// Highest P_MesLoginLogTab id before the test, or 0 on an empty table through isnull. Any
        /// row with a larger id was written by this test.
        /// </summary>
        private readonly int _lastLogin;

        public MesTerminalTests(DatabaseFixture db)
        {
            _db = db;
            ERPInfo e = ERPInfo.Instance;
            _work = new[] { e.WorkCJ, e.WorkJT, e.WorkBZ, e.WorkModid, e.WorkNo, e.ClassName };
            _lastLogin = Convert.ToInt32(SqlHelper.ExecuteScalar("select isnull(max(id),0) from P_MesLoginLogTab"));
        }

        public void Dispose()
        {
            // ToList copies the matching forms first, because disposing a form takes it out of
            // Application.OpenForms while that collection would still be enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(FrmLogin).Assembly).ToList())
                f.Dispose();
            ERPInfo e = ERPInfo.Instance;
            e.WorkCJ = _work[0]; e.WorkJT = _work[1]; e.WorkBZ = _work[2]; e.WorkModid = _work[3]; e.WorkNo = _work[4]; e.ClassName = _work[5];
            // Parameterized delete of only the log rows written since the constructor ran.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from P_MesLoginLogTab where id>@id", new SqlParameter("@id", _lastLogin));
        }

        private static FrmLogin ShowLogin()
        {
            FrmLogin form = new FrmLogin();
            form.Show();
            // Pumps the message queue so the form's Load and any queued work finish before the
            // caller reads its controls.
            Application.DoEvents();
            return form;
        }

        private static FrmMain ShowPlatform(string machine)
        {
            ERPInfo e = ERPInfo.Instance;
            // Sets the user and work fields that a successful login leaves behind, so FrmMain
            // opens without FrmLogin; machine picks the machine the platform opens on.
            e.UserId = "2"; e.UserName = "张三"; e.WorkCJ = "一车间"; e.WorkJT = machine; e.WorkBZ = "白班"; e.WorkModid = "MESCS01_1";
            FrmMain main = new FrmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        [Fact]
        public void Start_MeetsTheHiddenSettings_AndSaysSo()
        {
            using (var s = new MainSession())
            {
                try
                {
                    // Runs the terminal's Main through reflection. With the connection settings
                    // the test setup has, Main shows ServerAddressFault once and returns with no
                    // login form left open.
                    typeof(FrmLogin).Assembly.EntryPoint.Invoke(null, null);

                    Assert.Equal(new[] { ResourceKeys.ServerAddressFault }, s.Messages);
                    Assert.Empty(Application.OpenForms.OfType<FrmLogin>());
                }
                finally
                {
                    // Reopens the shared connection unconditionally, whatever Main left in it.
                    SqlHelper._connection = new SqlConnection(_db.ConnectionString);
                    SqlHelper._connection.Open();
                }
            }
        }

        [Fact]
        public void Login_TheUserCodeFillsWorkshopMachineAndShift_AndTheLoginWritesItsLogRow()
        {
            using (var s = new MainSession())
            {
                FrmLogin form = ShowLogin();
                // Setting the user code alone fills the workshop, machine and shift combos and
                // ERPInfo.ClassName; the asserts read them before any login.
                MainSession.Get<AutoGridLookUp>(form, "txtUserName").Text = "zhangsan";

                Assert.Equal("一车间", MainSession.Get<ComboBox>(form, "cbCJ").Text);
                Assert.Equal("1号机", MainSession.Get<ComboBox>(form, "cbJT").Text);
                Assert.Equal("白班", MainSession.Get<ComboBox>(form, "cbBZ").Text);
                Assert.Equal("甲班", ERPInfo.Instance.ClassName);

                MainSession.Get<DevExpress.XtraEditors.TextEdit>(form, "txtPassword").Text = "123456";
                // Calls the private click handler directly; the sender is null and the args are
                // empty.
                MainSession.Call(form, "OnLoginClick", null, EventArgs.Empty);

                Assert.Empty(s.Messages);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                ERPInfo e = ERPInfo.Instance;
                // A successful login copies the user and the chosen workshop, machine, shift and
                // work module into ERPInfo.
                Assert.Equal(new[] { "2", "张三", "一车间", "1号机", "白班", "MESCS01_1" }, new[] { e.UserId, e.UserName, e.WorkCJ, e.WorkJT, e.WorkBZ, e.WorkModid });
                DataTable log = SqlHelper.ExecuteDataTable("select EmployeeId,TypeID from P_MesLoginLogTab where id>@id", new SqlParameter("@id", _lastLogin));
                // Exactly one login row is written, for employee 2, with TypeID 1.
                Assert.Equal(1, log.Rows.Count);
                Assert.Equal("2", log.Rows[0]["EmployeeId"] + "");
                Assert.Equal("1", log.Rows[0]["TypeID"] + "");
            }
        }

        /// <summary>
        /// Each row gives user, password, shift and the one message expected. A refused login shows
        /// only that message, leaves DialogResult short of OK, and writes no log row.
        /// </summary>
        [Theory]
        [InlineData("zhangsan", "123456", "", "请选择班次.")]
        [InlineData("", "123456", "白班", ResourceKeys.UserNameNotNull)]
        [InlineData("zhangsan", "654321", "白班", ResourceKeys.NameOrPasswordError)]
        public void Login_IsRefused_WithoutAShift_WithoutAUser_OrWithAWrongPassword(string user, string password, string shift, string message)
        {
            using (var s = new MainSession())
            {
                FrmLogin form = ShowLogin();
                MainSession.Get<AutoGridLookUp>(form, "txtUserName").Text = user;
                MainSession.Get<ComboBox>(form, "cbBZ").SelectedItem = shift;
                MainSession.Get<DevExpress.XtraEditors.TextEdit>(form, "txtPassword").Text = password;
                MainSession.Call(form, "OnLoginClick", null, EventArgs.Empty);

                Assert.Equal(new[] { message }, s.Messages);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "select count(*) from P_MesLoginLogTab where id>@id", new SqlParameter("@id", _lastLogin))));
            }
        }

        /// <summary>
        /// The loop inserts PG01 to PG11, zero-padded so the PG10/PG11 delete and the like 'PG%'
        /// cleanup match them. The asserts count on one card already in the table to reach twelve.
        /// </summary>
        [Fact]
        public void Platform_PagesTheModulesRows()
        {
            // Twelve production cards: a page of ten and a page of two.
            for (int i = 1; i <= 11; i++)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_ProduceCardTab (CardNo, KeyValue, State) values (@no, @key, 0)",
                    new SqlParameter("@no", "PG" + i.ToString("00")), new SqlParameter("@key", "PGK" + i.ToString("00")));
            try
            {
                using (var s = new MainSession())
                {
                    FrmMain main = ShowPlatform("1号机");
                    GridControlEx grid = MainSession.Get<GridControlEx>(main, "gcMain");
                    Label page = MainSession.Get<Label>(main, "label1");
                    // Reads the grid's DataSource at call time, so it counts whatever table the
                    // latest paging step bound.
                    Func<int> rows = () => ((DataTable)grid.GridControl.DataSource).Rows.Count;
                    Assert.Equal("第1页，共2页", page.Text);
                    Assert.Equal(10, rows());

                    // With only two pages the asserts cannot tell next from last, or previous from
                    // first. They show that button3 and button4 move forward, and button2 and
                    // button1 move back.
                    MainSession.Get<Button>(main, "button3").PerformClick();
                    Assert.Equal("第2页，共2页", page.Text);
                    Assert.Equal(2, rows());
                    // Past the last page nothing moves.
                    MainSession.Get<Button>(main, "button3").PerformClick();
                    Assert.Equal("第2页，共2页", page.Text);

                    MainSession.Get<Button>(main, "button2").PerformClick();
                    Assert.Equal("第1页，共2页", page.Text);
                    Assert.Equal(10, rows());
                    MainSession.Get<Button>(main, "button4").PerformClick();
                    Assert.Equal("第2页，共2页", page.Text);
                    MainSession.Get<Button>(main, "button1").PerformClick();
                    Assert.Equal("第1页，共2页", page.Text);

                    // On the last page, the timer's reload after two cards are gone shows the one page left.
                    MainSession.Get<Button>(main, "button4").PerformClick();
                    SqlHelper.ExecuteNonQuery("delete from P_ProduceCardTab where CardNo in ('PG10','PG11')");
                    // Deleting PG10 and PG11 leaves ten cards. The tick reloads from the table,
                    // and the label drops to one page while the grid shows all ten.
                    MainSession.Call(main, "timer1_Tick", null, EventArgs.Empty);
                    Assert.Equal("第1页，共1页", page.Text);
                    Assert.Equal(10, rows());
                    Assert.Empty(s.Messages);
                }
            }
            finally
            {
                // Removes every PG card, including any a failed run left behind.
                SqlHelper.ExecuteNonQuery("delete from P_ProduceCardTab where CardNo like 'PG%'");
            }
        }

        [Fact]
        public void Platform_RecordsPage_ShowsTheFocusedCardsRecordsOnly()
        {
            // C0002 is inserted so that the grid holds a row for it; C0001 is expected to be in
            // the table already. One record is for C0001 and two are for C0002, each with KeyValue
            // equal to its card.
            SqlHelper.ExecuteNonQuery("insert into P_ProduceCardTab (CardNo, KeyValue, State) values ('C0002', 'GD0001', 0)");
            foreach (string card in new[] { "C0001", "C0002", "C0002" })
                SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_ProduceRecordTab (MenuCode, KeyValue, CardNo, OperType) values ('MESCS01_1', @card, @card, 0)", new SqlParameter("@card", card));
            try
            {
                using (var s = new MainSession())
                {
                    FrmMain main = ShowPlatform("1号机");
                    GridControlEx grid = MainSession.Get<GridControlEx>(main, "gcMain");
                    grid.GridView.FocusedRowHandle = grid.GridView.LocateByValue("CardNo", "C0002");
                    ToolButton records = MainSession.Get<Panel>(main, "panel1").Controls.OfType<ToolButton>().Single(b => b.Text == "生产记录");
                    // Invokes the button's private OnPartClick with the button itself as sender,
                    // as a real click would.
                    MainSession.Call(records, "OnPartClick", records, EventArgs.Empty);

                    DataTable shown = (DataTable)MainSession.Get<GridControlEx>(main, "gcDetail").GridControl.DataSource;
                    // Only the two C0002 records appear, so the records page filters by the
                    // focused card and not by the module.
                    Assert.Equal(new[] { "C0002", "C0002" }, shown.Rows.Cast<DataRow>().Select(r => r["KeyValue"] + "").ToArray());
                    Assert.Empty(s.Messages);
                }
            }
            finally
            {
                // Empties P_ProduceRecordTab, then drops the added card.
                SqlHelper.ExecuteNonQuery("delete from P_ProduceRecordTab");
                SqlHelper.ExecuteNonQuery("delete from P_ProduceCardTab where CardNo='C0002'");
            }
        }

        [Fact]
        public void Platform_SwitchingMachine_RestartsItOnTheNewMachine()
        {
            using (var s = new MainSession())
            {
                FrmMain main = ShowPlatform("1号机");
                PopupMenu machines = MainSession.Get<PopupMenu>(main, "pMenu");
                // The machine menu lists both machines in this order.
                Assert.Equal(new[] { "1号机", "2号机" }, machines.ItemLinks.Select(l => l.Caption).ToArray());
                // mRestarting is a private static flag on Program. Reading it shows whether the
                // click asked Program to open the platform again; the finally clears it so later
                // code sees no pending restart.
                FieldInfo restarting = typeof(FrmMain).Assembly.GetType("Talsanix.ProductPlatform.Program").GetField("mRestarting", BindingFlags.Static | BindingFlags.NonPublic);
                try
                {
                    machines.ItemLinks.Single(l => l.Caption == "2号机").Item.PerformClick();

                    // Picking 2号机 disposes the platform, sets the restart flag and stores the new
                    // machine in ERPInfo.WorkJT.
                    Assert.True(main.IsDisposed);
                    Assert.True((bool)restarting.GetValue(null));
                    Assert.Equal("2号机", ERPInfo.Instance.WorkJT);
                    // Program then opens the platform again, on the new machine.
                    FrmMain again = new FrmMain();
                    again.Show();
                    Application.DoEvents();
                    // The day label lists workshop, machine and shift, each followed by one space.
                    Assert.Equal("一车间 2号机 白班 ", MainSession.Get<Label>(again, "lblDayName").Text);
                    Assert.Empty(s.Messages);
                }
                finally
                {
                    restarting.SetValue(null, false);
                }
            }
        }
    }
}
