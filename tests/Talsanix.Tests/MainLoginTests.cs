/*
 * Tests the login window and the subsystem picker of the main program, and holds MainSession,
 * which every database test here runs inside. MainSession snapshots ERPInfo, DBConfig, the
 * employees' login columns, the last log id and whether P_SystemTab has DnsHostEntry. It routes
 * every message box through a handler that records the text, and Dispose puts all of the snapshots
 * back. Its static helpers read private fields, call private methods and answer modal dialogs, so
 * tests can drive forms without a user. A session must be created before the forms it observes and
 * disposed after them, as the using blocks do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Main;
using Talsanix.Main.Control;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The start of the main program (015) as Program.Main joins it: FrmLogin, then FrmSubSystem.
    /// </summary>
    [Collection("Database")]
    public class MainLoginTests
    {
        [Fact]
        public void LoginForm_UserLookup_IsFilledFromTheEmployees_AndPreselectsTheRememberedUser()
        {
            // The remembered user 张三 must come up preselected in the lookup.
            using (var s = new MainSession())
            using (FrmLogin form = s.ShowLogin("张三"))
            {
                AutoGridLookUp users = MainSession.Get<AutoGridLookUp>(form, "lueUserName");
                // Everyone who may log in is offered; lisi is disabled (UseFlag=0).
                string[] names = users.DataSource.Rows.Cast<DataRow>().Select(r => r["UserName"] + "").ToArray();
                // The lookup offers as many users as there are enabled employees with sign 0.
                Assert.Equal(SqlHelper.ExecuteDataTable("select EmployeeName from P_EmployeeTab where sign=0 and UseFlag=1").Rows.Count, names.Length);
                Assert.Contains("管理员", names);
                Assert.DoesNotContain("李四", names);
                // The edit value is the employee id, 2 for 张三, while the text shows the name.
                Assert.Equal("2", users.EditValue);
                Assert.Equal("张三", users.Text);
                // cbLedger offers exactly two ledgers.
                Assert.Equal(2, MainSession.Get<DevExpress.XtraEditors.ComboBoxEdit>(form, "cbLedger").Properties.Items.Count);
            }
        }

        [Fact]
        public void Login_WithTheRightPassword_ClosesWithOK_AndRemembersTheUser()
        {
            using (var s = new MainSession())
            using (FrmLogin form = s.ShowLogin(""))
            {
                // Login goes through OnLoginClick, exactly as the button would.
                s.Login(form, "zhangsan", "123456");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("2", ERPInfo.Instance.UserId);
                Assert.Equal("张三", ERPInfo.Instance.UserName);
                // ERPInfo keeps the hashed password, turned into a string with + "".
                Assert.Equal(SHAHelper.EncryptPassword("123456") + "", ERPInfo.Instance.Password);
                // A successful login stores the user's name as LoginName for the next start.
                Assert.Equal("张三", DBConfig.Instance.LoginName);
                Assert.Empty(s.Messages);
            }
        }

        [Theory]
        [InlineData("", "123456")]
        [InlineData("zhangsan", "654321")]
        [InlineData("wangwu", "123456")]
        public void Login_IsRefused_ForAnEmptyName_AWrongPassword_OrAnUnknownUser(string user, string password)
        {
            using (var s = new MainSession())
            using (FrmLogin form = s.ShowLogin(""))
            {
                s.Login(form, user, password);

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                // An empty name is refused before any password check. A wrong password and an
                // unknown user both give the same NameOrPasswordError.
                Assert.Equal(new[] { user == "" ? ResourceKeys.UserNameNotNull : ResourceKeys.NameOrPasswordError }, s.Messages);
                // The refused login must not have signed in 张三 (id 2).
                Assert.NotEqual("2", ERPInfo.Instance.UserId);
            }
        }

        [Fact]
        public void Login_WithAWeakPassword_WhenTheStrengthCheckIsOn_OpensFrmPassword()
        {
            using (var s = new MainSession())
            {
                // The strength check is a system parameter, so it is switched on in the table and
                // reloaded through RefreshSystemParam before the login form is made.
                SqlHelper.ExecuteNonQuery("update P_SystemTab set VerfyPasswordStrength=1");
                try
                {
                    SystemInfo.RefreshSystemParam();
                    using (FrmLogin form = s.ShowLogin(""))
                    {
                        FrmPassword shown = null;
                        // Registered before Login, because the password form is modal and blocks
                        // Login until it closes.
                        MainSession.OnDialog<FrmPassword>(f => { shown = f; f.CancelButton.PerformClick(); });

                        s.Login(form, "zhangsan", "123456");

                        Assert.NotNull(shown);
                        Assert.Equal("2", shown.UserId);
                        // Cancelling the change keeps the login window open.
                        Assert.NotEqual(DialogResult.OK, form.DialogResult);
                        Assert.True(form.Visible);
                    }
                }
                finally
                {
                    // Switched off and reloaded even when the test fails, so later tests see the
                    // default.
                    SqlHelper.ExecuteNonQuery("update P_SystemTab set VerfyPasswordStrength=0");
                    SystemInfo.RefreshSystemParam();
                }
            }
        }

        [Fact]
        public void SubSystemPicker_OpensAnEnabledSubsystem_AndNotADisabledOne()
        {
            using (var s = new MainSession())
            using (FrmSubSystem form = new FrmSubSystem())
            {
                // Show and DoEvents let the form load its subsystem items before they are read.
                form.Show();
                Application.DoEvents();
                List<SubItem> items = MainSession.Get<Panel>(form, "plSubMenus").Controls.OfType<SubItem>().ToList();
                Assert.Equal(new[] { "系统管理", "生产管理", "客户关系" }, items.Select(i => i.SubName).ToArray());

                // items[2] is the disabled 客户关系, so clicking it must not close the picker with OK.
                MainSession.Call(items[2], "OnItemMouseClick", items[2], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                MainSession.Call(items[1], "OnItemMouseClick", items[1], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("2", ERPInfo.Instance.SubSysId);
                Assert.Equal("生产管理", ERPInfo.Instance.SubSysName);
            }
        }
    }

    /// <summary>
    /// One run of the main program's forms: records and answers messages (Yes/OK), and puts back what the forms
    /// change: ERPInfo, the remembered settings (DBConfig), the employees' login state and passwords, the log.
    /// </summary>
    internal sealed class MainSession : IDisposable
    {
        /// <summary>
        /// The text of every message box shown during the session, in order.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Indices 0 to 6, in the order Dispose writes them back.
        /// </summary>
        private readonly string[] _erp;
        /// <summary>
        /// Nine settings that Dispose casts back to string or bool by position.
        /// </summary>
        private readonly object[] _config;
        /// <summary>
        /// Passwords and login state of all employees, written back row by row by EmployeeId.
        /// </summary>
        private readonly DataTable _employees;
        /// <summary>
        /// Log rows above this id are the session's own; isnull gives 0 when the log is empty.
        /// </summary>
        private readonly int _lastLog;
        /// <summary>
        /// Captured so that Dispose drops DnsHostEntry only if this session's forms added it.
        /// </summary>
        private readonly bool _hadHostEntry;

        /// <summary>
        /// Runs once per test process, before the first MainSession is made.
        /// </summary>
        static MainSession()
        {
            // The login and the ledger switch call the Delphi stand-in (stubs/Delphi), a native library that is
            // built into the program's folder bin/; Mono looks for it beside DelphiHelper's assembly (shadow-copied here),
            // and the prints look for it as the print plug-in in the program's folder (here the tests' own).
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's base folder until one holds Talsanix.sln. If no folder
            // does, GetDirectoryName eventually gives null and the loop throws.
            while (!File.Exists(Path.Combine(root, "Talsanix.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string source = Path.Combine(root, "bin", "libTalsanixDelphi.so");
            foreach (string target in new[] { Path.Combine(Path.GetDirectoryName(typeof(DelphiHelper).Assembly.Location), "libTalsanixDelphi.so"), PubUtil.PrintFileAbsolutelyPath })
            {
                try
                {
                    // Copies only into places that lack the library. An IOException leaves that
                    // target as it is instead of failing every test.
                    if (File.Exists(source) && !File.Exists(target)) File.Copy(source, target);
                }
                catch (IOException)
                {
                }
            }
        }

        public MainSession()
        {
            ERPInfo e = ERPInfo.Instance;
            _erp = new[] { e.UserId, e.UserName, e.Password, e.SkinName, e.SubSysId, e.SubSysName, e.AccountBook };
            DBConfig c = DBConfig.Instance;
            _config = new object[] { c.LoginName, c.DataBook, c.ServerName, c.DataBase, c.NoticeUserID, c.NoticeUserName, c.NoticeClient, c.UpdateSet, c.SmallClient };
            // The login's own steps (update, small client, notifier) stay off.
            c.UpdateSet = c.SmallClient = c.NoticeClient = false;
            _employees = SqlHelper.ExecuteDataTable("select EmployeeId,Password,SkinName,LoginFlag,LoginMac,LoginTime from P_EmployeeTab");
            _lastLog = Convert.ToInt32(SqlHelper.ExecuteScalar("select isnull(max(id),0) from P_SystemLogTab"));
            // The main window adds P_SystemTab.DnsHostEntry on its first start.
            _hadHostEntry = HasHostEntry();
            // Records the text, then answers Yes to yes/no boxes and OK to all others, so
            // confirmations always go ahead.
            MessageUtil.Handler = (text, buttons) =>
            {
                Messages.Add(text);
                return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            };
        }

        public FrmLogin ShowLogin(string rememberedUser)
        {
            // Set before the form is made, so the form finds it when it loads.
            DBConfig.Instance.LoginName = rememberedUser;
            FrmLogin form = new FrmLogin();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public void Login(FrmLogin form, string user, string password)
        {
            Get<AutoGridLookUp>(form, "lueUserName").Text = user;
            Get<DevExpress.XtraEditors.TextEdit>(form, "txtPassword").Text = password;
            // The handler is invoked directly with a null sender, so it must not depend on its
            // sender.
            Call(form, "OnLoginClick", null, EventArgs.Empty);
        }

        /// <summary>Answers the next modal dialog of type T from a timer, as a user would.</summary>
        public static void OnDialog<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a dialog's
            // modal loop, so it can reach the dialog that blocks the caller.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Takes the most recently opened visible form of type T; until one shows, each
                // tick just waits 100 ms for the next.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null) return;
                // Disposed before answering, so each call answers one dialog only.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        public static T Get<T>(object owner, string field)
        {
            // Walks from the runtime type up through its base types, because GetField does not
            // return private fields declared on a base class.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // The value is cast to T, so a wrong T throws InvalidCastException.
                if (f != null) return (T)f.GetValue(owner);
            }
            // Thrown only when no type in the chain declares the field.
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>Whether the owner's named controls lie inside the shown form's client area, where a user can reach them.</summary>
        public static bool InClient(Form form, object owner, params string[] fields)
        {
            // The control's client area is taken to screen coordinates and back into the form's,
            // so nesting inside panels is accounted for.
            return fields.Select(f => Get<System.Windows.Forms.Control>(owner, f))
                .All(c => form.ClientRectangle.Contains(form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))));
        }

        public static void Call(object owner, string method, params object[] args)
        {
            // The method is found by name alone, and Invoke wraps anything it throws in a
            // TargetInvocationException.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        public void Dispose()
        {
            // Cleared first, so later message boxes are no longer answered or recorded by this
            // session.
            MessageUtil.Handler = null;
            // ToList copies the forms first, because disposing a form removes it from OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly.GetName().Name == "VelmeVio").ToList())
                f.Dispose();
            ERPInfo e = ERPInfo.Instance;
            e.UserId = _erp[0]; e.UserName = _erp[1]; e.Password = _erp[2]; e.SkinName = _erp[3]; e.SubSysId = _erp[4]; e.SubSysName = _erp[5]; e.AccountBook = _erp[6];
            DBConfig c = DBConfig.Instance;
            c.LoginName = (string)_config[0]; c.DataBook = (string)_config[1]; c.ServerName = (string)_config[2]; c.DataBase = (string)_config[3];
            c.NoticeUserID = (string)_config[4]; c.NoticeUserName = (string)_config[5];
            c.NoticeClient = (bool)_config[6]; c.UpdateSet = (bool)_config[7]; c.SmallClient = (bool)_config[8];
            // WriteConfig saves the restored settings, replacing what the login wrote.
            c.WriteConfig();
            foreach (DataRow r in _employees.Rows)
            {
                SqlHelper.ExecuteNonQuery(CommandType.Text, "update P_EmployeeTab set Password=@pwd,SkinName=@skin,LoginFlag=@flag,LoginMac=@mac,LoginTime=@time where EmployeeId=@id",
                    new SqlParameter("@pwd", r["Password"]), new SqlParameter("@skin", r["SkinName"]), new SqlParameter("@flag", r["LoginFlag"]),
                    new SqlParameter("@mac", r["LoginMac"]), new SqlParameter("@time", r["LoginTime"]), new SqlParameter("@id", r["EmployeeId"]));
            }
            // Removes the log rows written during the session.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from P_SystemLogTab where id>@id", new SqlParameter("@id", _lastLog));
            if (!_hadHostEntry && HasHostEntry())
                SqlHelper.ExecuteNonQuery("alter table P_SystemTab drop column DnsHostEntry");
        }

        private static bool HasHostEntry()
        {
            return SqlHelper.ExecuteDataTable("select * from P_SystemTab").Columns.Contains("DnsHostEntry");
        }
    }
}
