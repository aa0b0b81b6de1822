/*
 * Tests the notice tray form, from its command-line arguments down to the flag each handled notice
 * leaves in p_systemNoticeSheet. The constructor records every id and flag of that table, and
 * Dispose writes them back with HandleDate cleared; it disposes the tray icon before the form.
 * OpenTray fills the grid directly from NoticeImpl. CancelPart and MainSession.OnDialog answer the
 * dialogs that a double-click opens. Open focuses a row by its text and calls the double-click
 * handler through MainSession.Call, and Flag reads back the state of one notice.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Notice;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The notice tray (008, PeldeVia.exe) as its Program builds it from the command line that 015's login gives
    /// (user id, user name, password hash). Its load and its poll connect through DBConfig and meet the hidden
    /// settings, so the user's list that they show is put in its grid here; handling an item refreshes the list itself.
    /// </summary>
    [Collection("Database")]
    public class NoticeTrayTests : IDisposable
    {
        private readonly DatabaseFixture _db;
        private readonly DataTable _notices;
        private FrmMain _tray;

        public NoticeTrayTests(DatabaseFixture db)
        {
            _db = db;
            // xUnit builds a new instance for each fact, so this list is taken once per test and
            // each test's changes are undone by its own Dispose.
            _notices = SqlHelper.ExecuteDataTable("select id,flag from p_systemNoticeSheet");
        }

        public void Dispose()
        {
            if (_tray != null)
            {
                MainSession.Get<NotifyIcon>(_tray, "notifyIcon1").Dispose();
                _tray.Dispose();
            }
            foreach (DataRow r in _notices.Rows)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "update p_systemNoticeSheet set flag=@flag,HandleDate=null where id=@id",
                    new System.Data.SqlClient.SqlParameter("@flag", r["flag"]), new System.Data.SqlClient.SqlParameter("@id", r["id"]));
        }

        private FrmMain OpenTray(string userId, string userName)
        {
            // The arguments are user id, user name and an empty password hash.
            _tray = new FrmMain(new[] { userId, userName, "" });
            // The list is read for ERPInfo.Instance.UserId, the session's current user, rather
            // than for the userId parameter.
            MainSession.Get<GridControl>(_tray, "gridControlEx").DataSource = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
            return _tray;
        }

        /// <summary>Closes the next dialog that the tray opens from a part, with Cancel, and hands it on.</summary>
        private static void CancelPart(string typeName, Action<Form> seen)
        {
            // A Windows Forms timer ticks on the UI thread, so it can reach a modal dialog while
            // ShowDialog runs its own message loop; it polls every 100 ms until a visible form of
            // the named type is open.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == typeName);
                if (form == null) return;
                // The timer is disposed before the callback so it acts on one dialog only; setting
                // DialogResult then closes the modal form with Cancel.
                timer.Dispose();
                seen(form);
                form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
        }

        /// <summary>Double-clicks the notice whose shown text (the grid's AuditMessages column) starts with the given words.</summary>
        private static void Open(FrmMain tray, string text)
        {
            GridView view = MainSession.Get<GridView>(tray, "gridView");
            // Single throws unless exactly one row's text starts with the words, so a missing or
            // duplicated notice fails the test here.
            view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(i => (view.GetDataRow(i)["AuditMessages"] + "").StartsWith(text));
            MainSession.Call(tray, "OnGridViewDoubleClick", view, EventArgs.Empty);
        }

        private static int Flag(string userId, int messid, string keyvalue)
        {
            // keyvalue is matched exactly, so plain messages are looked up with an empty string.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "select flag from p_systemNoticeSheet where userid=@user and messid=@mess and keyvalue=@key",
                new System.Data.SqlClient.SqlParameter("@user", userId), new System.Data.SqlClient.SqlParameter("@mess", messid), new System.Data.SqlClient.SqlParameter("@key", keyvalue)));
        }

        [Fact]
        public void Start_MeetsTheHiddenSettings_AndSaysSo()
        {
            using (var s = new MainSession())
            {
                try
                {
                    // Invoking the assembly's entry point runs the real startup with these
                    // arguments; it stops on the server address fault, shows that one message and
                    // opens no tray.
                    typeof(FrmMain).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "2", "张三", "" } });

                    Assert.Equal(new[] { ResourceKeys.ServerAddressFault }, s.Messages);
                    Assert.Empty(Application.OpenForms.OfType<FrmMain>());
                }
                finally
                {
                    // The startup connects through its own settings, so the shared SqlHelper
                    // connection is set back to a new open one on the fixture's connection string
                    // for the other tests.
                    SqlHelper._connection = new SqlConnection(_db.ConnectionString);
                    SqlHelper._connection.Open();
                }
            }
        }

        [Fact]
        public void PlainMessage_ShowsItsText_StaysOnClose_AndLeavesTheListWhenRead()
        {
            using (var s = new MainSession())
            {
                FrmMain tray = OpenTray("2", "张三");
                string shown = null;
                // Cancelling the prompt leaves the notice unread, with flag 0.
                MainSession.OnDialog<FrmNoticePrompt>(f => { shown = f.TextBoxObj.Text; f.CancelButton.PerformClick(); });
                Open(tray, "一车间");
                Assert.Equal("一车间 1号机 排程已调整", shown);
                Assert.Equal(0, Flag("2", 1, ""));

                // Accepting marks the notice read (flag 1), which drops it from the refreshed list
                // and brings the count in the title to zero.
                MainSession.OnDialog<FrmNoticePrompt>(f => f.AcceptButton.PerformClick());
                Open(tray, "一车间");

                Assert.Equal(1, Flag("2", 1, ""));
                Assert.Equal(0, MainSession.Get<GridView>(tray, "gridView").DataRowCount);
                Assert.Equal("您有0条任务需要处理(提示:双击即可处理).", tray.Text);
                Assert.Empty(s.Messages);
            }
        }

        [Fact]
        public void ApprovalItem_OpensItsApprovalOnTheRecord_AndStaysPending()
        {
            using (var s = new MainSession())
            {
                FrmMain tray = OpenTray("1", "管理员");
                DynamicModel model = null;
                // The approval form is closed with Cancel after its DynamicModel is taken; that
                // model must name the module and the record of the notice.
                CancelPart("Talsanix.BaseAccraditation.FrmBaseAccraditation", f => model = MainSession.Get<DynamicModel>(f, "SysModel"));
                Open(tray, "物料 M0002");

                Assert.NotNull(model);
                Assert.Equal("MAT01", model.ModuleCode);
                Assert.Equal("M0002", model.PrimaryValue);
                // Opening an approval leaves its flag at 0, so it stays pending.
                Assert.Equal(0, Flag("1", 0, "M0002"));
                Assert.Empty(s.Messages);
            }
        }

        [Fact]
        public void ChangeMessage_OpensTheRecord_AndOnCloseMarksItselfOnly()
        {
            using (var s = new MainSession())
            {
                FrmMain tray = OpenTray("1", "管理员");
                DynamicModel model = null;
                CancelPart("Talsanix.BaseInfo.FrmMain", f => model = MainSession.Get<DynamicModel>(f, "SysModel"));
                Open(tray, "物料 M0001 螺丝 资料已变更");

                Assert.Equal("M0001", model.PrimaryValue);
                // Closing the record sets only this change message, messid 2, to 1.
                Assert.Equal(1, Flag("1", 2, "M0001"));
                // The approval still pending on the same record stays in the list.
                Assert.Equal(0, Flag("1", 0, "M0001"));
                GridView view = MainSession.Get<GridView>(tray, "gridView");
                // Both pending approvals remain, in this order, and the title counts the two of
                // them.
                Assert.Equal(new[] { "物料 M0002 螺母 待总经理审批", "物料 M0001 螺丝 待总经理审批" },
                    Enumerable.Range(0, view.DataRowCount).Select(i => view.GetDataRow(i)["AuditMessages"] + "").ToArray());
                Assert.Equal("您有2条任务需要处理(提示:双击即可处理).", tray.Text);
                Assert.Empty(s.Messages);
            }
        }
    }
}
