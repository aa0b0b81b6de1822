/*
 * Runs the login window: on load it restores the saved option check boxes, fills the account book
 * list and the employee list, and hides the splash form in every case. Closing the book drop-down
 * calls StartLedger, which repoints DBConfig and the Delphi side at that book's database and
 * reloads the users. StartLogin resolves the typed name to exactly one employee, may check the MAC
 * address, and calls MainImpl.Login. On success it stores the user in ERPInfo and DBConfig, may
 * force a password change, starts the checked update, client and notice steps, and closes with
 * DialogResult.OK. The borderless window is dragged by its top panel.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Data.Model;
using Talsanix.Main.Model;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.AutoUpdate;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Talsanix.Main
{
    /// <summary>
    /// 用户登陆窗体
    /// </summary>
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// IgnorePatternWhitespace strips the spaces and the # notes, so a password matches only
        /// with a digit, a letter, a character that is neither, and at least eight characters; for
        /// example "abc12345" fails for lack of a symbol, while "abc1234!" passes.
        /// </summary>
        Regex regex = new Regex(@"(?=.*[0-9])                     #必须包含数字
                                (?=.*[a-zA-Z])                  #必须包含小写或大写字母
                                (?=.*[^a-zA-Z0-9])              #必须包含符号
                                .{8,18}                         #至少6个字符，最多18个字符
                            ", RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
        /// <summary>
        /// Drag state for the top panel: set on mouse down, cleared on mouse up, and _mousePostion
        /// holds the last screen cursor position.
        /// </summary>
        bool _isMouseDown = false;
        Point _mousePostion;
        /// <summary>
        /// Filled by SetLedgers; StartLedger looks up the chosen book's IP and DBName in it.
        /// </summary>
        DataTable _ledgerTable = null;
        DataTable _userTable = null;
        #region 加载与业务逻辑
        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置账套
        /// </summary>
        private void SetLedgers()
        {
            try
            {
                // If this call throws, the catch below swallows it and _ledgerTable keeps its
                // previous value.
                _ledgerTable = MainImpl.GetLedgerList();
                cbLedger.Properties.Items.Clear();
                if (_ledgerTable.Rows.Count > 0)
                {
                    foreach (DataRow row in _ledgerTable.Rows)
                    {
                        cbLedger.Properties.Items.Add(row["ShowName"]);
                    }
                    // The book saved in DBConfig is preselected; if its name is not in the table,
                    // as when a book was removed, the first row is used.
                    if (!string.IsNullOrEmpty(DBConfig.Instance.DataBook))
                    {
                        var bookRow = (from DataRow x in _ledgerTable.Rows
                                      where DBConfig.Instance.DataBook.Equals(x["ShowName"] + "")
                                      select x).FirstOrDefault();
                        cbLedger.Text = bookRow != null ? bookRow["ShowName"] + "" : _ledgerTable.Rows[0]["ShowName"] + "";
                    }
                    else
                    {
                        cbLedger.Text = _ledgerTable.Rows[0]["ShowName"] + "";
                    }
                }
                else
                {
                    // With no books, the combo is disabled, so OnLedgerClosed cannot switch
                    // databases.
                    cbLedger.Enabled = false;
                }
            }
            catch (Exception)
            { }
        }

        private void SetUsers()
        {
            // Called before the SELECT below, which reads the LoginPopupFlag column.
            BaseImpl.HasExistsColumn("P_SystemTab", "LoginPopupFlag", "int");

            _userTable = MainImpl.GetEmployeeList();

            lueUserName.Focus();
             // EditValue carries the EmployeeId while the box shows EmployeeName.
             lueUserName.ValueField = lueUserName.ValueMember= "UserId";
            lueUserName.TextMember = "UserName";
            lueUserName.SourceSQL = @"select EmployeeId UserId,LoginAccount UserCode,EmployeeName UserName from P_EmployeeTab WHERE sign=0 and UseFlag=1";
            lueUserName.DataSource = _userTable;
            // A null result concatenates to "", so the popup opens automatically only when the
            // flag reads exactly "1".
            lueUserName.AutoShowPopup = "1".Equals(BaseImpl.GetResult(@"SELECT LoginPopupFlag FROM P_SystemTab") + "");
            // Doubling single quotes keeps a name such as a'b a literal inside the DataTable
            // filter; a match preselects the last user who logged in.
            DataRow[] drs = _userTable.Select(" UserName = '" + (DBConfig.Instance.LoginName + "").Replace("'", "''") + "'");
            if (drs != null && drs.Length > 0)
            {
                lueUserName.EditValue = drs[0][lueUserName.ValueField] + "";
            }
        }
        private void SetDelphiDllParams()
        {
            try
            {
                // The Delphi call takes StringBuilder arguments, so each ERPInfo string is copied
                // into one.
                StringBuilder userName = new StringBuilder();
                userName.Append(ERPInfo.Instance.UserName);
                StringBuilder windowName = new StringBuilder();
                windowName.Append(ERPInfo.Instance.WindowName);
                StringBuilder skinName = new StringBuilder();
                skinName.Append(ERPInfo.Instance.SkinName);
                // Convert.ToInt32 throws on a non-numeric UserId or SubSysId; that lands in the
                // catch, which shows and logs it but does not stop the login.
                DelphiHelper.Delphi_SetParams(Convert.ToInt32(ERPInfo.Instance.UserId), Convert.ToInt32(ERPInfo.Instance.SubSysId), userName, windowName, skinName);
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("设置delphi参数错误", ex);
            }
        }
        /// <summary>
        /// 开始自动升级
        /// </summary>
        private void StartAutoUpdate()
        {
            // Without an update address, no updater is created and login goes on.
            if (string.IsNullOrEmpty(SystemInfo.Instance.UpdateAddress))
            {
                MessageUtil.Show(ResourceKeys.UpdateAddressIsNull);
                return;
            }

            // isSuccess becomes true only after Update returns, so any exception leaves it false
            // and triggers the rollback.
            bool isSuccess = false;
            IAutoUpdater autoUpdate = new AutoUpdater(SystemInfo.Instance.UpdateAddress);

            try
            {
                autoUpdate.Update();
                isSuccess = true;
            }
            catch (System.Net.WebException ex)
            {
                MessageUtil.Show(ResourceKeys.ServerConnectionFault + "\r\n" + ex);
            }
            catch (System.Xml.XmlException ex)
            {
                MessageUtil.Show(ResourceKeys.DownLoadUpdateXmlFault + "\r\n" + ex);
            }
            catch (NotSupportedException ex)
            {
                MessageUtil.Show(ResourceKeys.UpdateXmlSettingFault + "\r\n" + ex);
            }
            catch (ArgumentException ex)
            {
                MessageUtil.Show(ResourceKeys.DownLoadUpdateFileFault + "\r\n" + ex);
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ResourceKeys.UpdateError + "\r\n" + ex);
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("更新失败！", ex);
            }
            finally
            {
                // The rollback runs after every failed update; its own exceptions are ignored so
                // the login can still finish.
                if (!isSuccess)
                {
                    try
                    {
                        autoUpdate.RollBack();
                    }
                    catch (Exception)
                    { }
                }
            }
        }
        /// <summary>
        /// 启动条码打印客户端
        /// </summary>
        private void StartSmallClient()
        {
            try
            {
                if (File.Exists(PubUtil.AbsolutelySmallClientPath))
                {
                    // The client gets UserId and ERPInfo.Password, which StartLogin has already
                    // replaced with the SHAHelper.EncryptPassword value.
                    string[] args=new string[]{ERPInfo.Instance.UserId,ERPInfo.Instance.Password};
                    WinHelper.StartProcess(PubUtil.AbsolutelySmallClientPath, args);
                }
                else
                {
                    MessageUtil.Show(chkClient.Text + ResourceKeys.FileNotFound);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
        }
        /// <summary>
        /// 开始消息提醒.
        /// </summary>
        private void StartNotice()
        {
            // Nothing is caught here: an exception reaches StartLogin's catch before DialogResult
            // is set, so the form stays open.
            string[] args=new string []{ERPInfo.Instance.UserId,ERPInfo.Instance.UserName,ERPInfo.Instance.Password};
            FormHelper.StartProcess("PeldeVia", args);
        }
        /// <summary>
        /// 开始登陆.
        /// </summary>
        private void StartLogin()
        {
            // This value is replaced below by the id looked up from the typed text.
            string userId = lueUserName.EditValue + "";
            string userName = lueUserName.Text.Trim();
            string password = txtPassword.Text.Trim();
            bool forceLogin = chkLogin.Checked;

            // Only the name is required; an empty password still goes to MainImpl.Login.
            if (string.IsNullOrWhiteSpace(userName))
            {
                MessageUtil.Show(ResourceKeys.UserNameNotNull);
                return;
            }

            try
            {
                //获取当前帐号的UserID,不让界面显示，避免出现帐号重复，下面点登陆时无法登陆的问题(帐号，简称，名称数据库已做相同限制).
                DataTable dtEmployee = MainImpl.GetEmployeeList();
                // A fresh employee list is read on every attempt, and the typed text is matched
                // against both display name and login account, so typing an account code also
                // works.
                string filterName = userName.Replace("'", "''");
                DataRow[] drEmployee = dtEmployee.Select("UserName='" + filterName + "' or UserCode='" + filterName + "'");
                // No match gives the name or password message, and more than one match gives the
                // duplicate name message; only a single row continues.
                if (drEmployee == null || drEmployee.Count() < 1)
                {
                    MessageUtil.Show(ResourceKeys.NameOrPasswordError);
                    return;
                }
                else if (drEmployee.Count() > 1)
                {
                    MessageUtil.Show(ResourceKeys.DuplicatedNameError);
                    return;
                }

                DataRow dr = drEmployee[0];
                // The stored display name replaces the typed text, so a login by account code is
                // saved under the employee's name.
                userId = dr != null ? dr["UserId"] + "" : "";
                userName = dr != null ? dr["UserName"] + "" : userName;
                if (string.IsNullOrWhiteSpace(userId))
                {
                    MessageUtil.Show(ResourceKeys.UserNotFound);
                    return;
                }

                #region MAC验证
                // Login stops only on 0 (unknown address) or -1 (address table problem); any other
                // result is accepted.
                if (SystemInfo.Instance.MacEnabled)
                {
                    // 验证MAC地址
                    int result = MainImpl.CheckMacAddress(ERPInfo.Instance.MacAddress);
                    if (result == 0)
                    {
                        MessageUtil.Show(ResourceKeys.LoginFault + ResourceKeys.UnKownMacAddress);
                        return;
                    }
                    else if (result == -1)
                    {
                        MessageUtil.Show(ResourceKeys.LoginFault + ResourceKeys.UnKownMacAddressTable);
                        return;
                    }
                }
                #endregion
                // The wait form stays up until the finally block, including during the update
                // step.
                WaitForm.ShowForm(ResourceKeys.Logining);
                int retVal = MainImpl.Login(userId, password, forceLogin);
                // 0 is success, 1 wrong name or password, 2 already logged in; -1 and every other
                // value give the generic failure.
                switch (retVal)
                {
                    case 0:
                        string skin = MainImpl.GetUserSkin(userId);
                        // The user's own skin wins; an empty one keeps the current ERPInfo skin.
                        skin = string.IsNullOrEmpty(skin) ? ERPInfo.Instance.SkinName : skin;
                        DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skin);

                        ERPInfo.Instance.UserId = userId;
                        ERPInfo.Instance.UserName = userName;
                        // Only the value returned by SHAHelper.EncryptPassword is kept in ERPInfo;
                        // the typed password stays local.
                        ERPInfo.Instance.Password = SHAHelper.EncryptPassword(password);
                        ERPInfo.Instance.SkinName = skin;
                        ERPInfo.Instance.AccountBook = cbLedger.Text;

                        // Settings and the chosen book are written before the password check, so
                        // they are saved even if the password dialog is cancelled.
                        DBConfig.Instance.LoginName = userName;
                        DBConfig.Instance.NoticeUserID = userId;
                        DBConfig.Instance.NoticeUserName = userName;
                        DBConfig.Instance.NoticeClient = chkNotice.Checked;
                        DBConfig.Instance.UpdateSet = chkUpdate.Checked;
                        DBConfig.Instance.SmallClient = chkClient.Checked;
                        DBConfig.Instance.DataBook = cbLedger.Text;
                        DBConfig.Instance.WriteConfig();

                        SetDelphiDllParams();

                        #region 首次修改密码
                        bool isCanLogin = true;
                        // isValidate is true when strength checking is on and the password fails
                        // the pattern; with checking off it is always false.
                        bool isValidate = SystemInfo.Instance.VerfyPasswordStrength ? 
                            !regex.IsMatch(password)
                            : false;
                        // An empty password under ForceUpdatePassword, or a weak one, opens
                        // FrmPassword for this user.
                        if ((SystemInfo.Instance.ForceUpdatePassword && string.IsNullOrEmpty(password))
                            || isValidate)
                        {
                            FrmPassword frmPassword = new FrmPassword();
                            frmPassword.UserId = userId;
                            frmPassword.UserName = userName;
                            DialogResult ret = frmPassword.ShowDialog();
                            // Anything but OK leaves isCanLogin false; the form stays open while
                            // ERPInfo and the saved config already hold this user.
                            isCanLogin = (ret == DialogResult.OK);
                        }
                        #endregion

                        if (isCanLogin)
                        {
                            // Update, client and notice run in this order and each only if its box
                            // is checked.
                            if (chkUpdate.Checked)
                            {
                                WaitForm.ShowForm(ResourceKeys.AutoUpdating);
                                StartAutoUpdate();
                            }

                            if (chkClient.Checked)
                            {
                                StartSmallClient();
                            }

                            if (chkNotice.Checked)
                            {

                                StartNotice();
                            }

                            // Setting DialogResult before Close lets the code that showed this
                            // form with ShowDialog read OK.
                            this.DialogResult = DialogResult.OK;
                            LogUtil.WriteDebug("", "登录软件", "进入操作", "系统登录");
                            Close();
                         }

                        break;
                    case 1:
                        MessageUtil.Show(ResourceKeys.NameOrPasswordError);
                        break;                    
                    case 2:
                        MessageUtil.Show(ResourceKeys.AlreadyLogin);
                        break;
                    // -1 has no message of its own and falls through to the generic failure.
                    case -1:
                    default:
                        MessageUtil.Show(ResourceKeys.LoginFault);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions show only their message and are logged under the user login key.
                MessageUtil.Show(ResourceKeys.LoginFault + "\r\n" + ex.Message);
                LogUtil.WriteError(ResourceKeys.UserLogin, ex);
            }
            finally
            {
                // Runs on every path, including the early returns, so the wait form never stays
                // up.
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 开启账套
        /// </summary>
        private void StartLedger(string ledgerValue)
        {
            // ledgerValue is matched against ShowName; if no row matches, nothing changes.
            var ledgerRow = (from DataRow x in _ledgerTable.Rows
                            where ledgerValue.Equals(x["ShowName"] + "")
                            select x).FirstOrDefault();
            if (ledgerRow != null)
            {
                string server = ledgerRow["IP"] + "";
                string dbname = ledgerRow["DBName"] + "";
                string ledgerText = ledgerRow["ShowName"] + "";
                // A book without a server address or database name stops here, before DBConfig is
                // touched.
                if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(dbname))
                {
                    MessageUtil.Show(ResourceKeys.UnSetServerAddress);
                    return;
                }

                // DBConfig is updated before CreateConnection; on a failed connection these values
                // are not restored.
                DBConfig.Instance.DataBook = ledgerText;
                DBConfig.Instance.ServerName = server;
                DBConfig.Instance.DataBase = dbname;
                if (!DBConfig.Instance.CreateConnection())
                {
                    MessageUtil.Show(ResourceKeys.ServerAddressFault);
                    return;
                }

                // A return of 0 from Delphi_Init means the Delphi side could not connect with the
                // same settings.
                if (DelphiHelper.Delphi_Init(new StringBuilder(DBConfig.Instance.GetDelphiConnection())) == 0)
                {
                    MessageUtil.Show(ResourceKeys.UnConnectServer + "[By Delphi]");
                    return;
                }

                // The account book text is the CurrentAccountBook prefix plus the book name.
                ERPInfo.Instance.AccountBook = ResourceKeys.CurrentAccountBook + ledgerValue;

                // System parameters are refreshed from the new database before its users are
                // loaded.
                SystemInfo.RefreshSystemParam();

                SetUsers();
            }
        }
        #endregion

        #region 事件

        private void OnLoginLoad(object sender, EventArgs e)
        {
            try
            {
                // Runs at every load, before any other data is read.
                BaseImpl.HasExistsColumn("P_SystemTab", "BsAttachFlag", "int default(0)"); 

                chkUpdate.Checked = DBConfig.Instance.UpdateSet;
                chkClient.Checked = DBConfig.Instance.SmallClient;
                chkNotice.Checked = DBConfig.Instance.NoticeClient;

                this.BackgroundImage = BitMapHelper.getBitmap(BitMapEnum.loginbg);
                lblCopyright.Text = string.IsNullOrEmpty(SystemInfo.Instance.CopyRight) ? lblCopyright.Text : SystemInfo.Instance.CopyRight;

                // Books come before users, because the user query uses the connection the book
                // setup leaves in place.
                SetLedgers();
                SetUsers();

            }
            catch (Exception ex)
            {
                LogUtil.WriteError(ResourceKeys.LoginModuleName, ex);
                MessageUtil.Show(ResourceKeys.CheckDataFault);
            }
            finally
            {
                // The splash form is hidden even when loading fails, so the login window can show
                // the error.
                SplashForm.HideForm();
            }
        }

        /// <summary>
        /// 关闭按钮处理.
        /// </summary>
        private void OnColseClick(object sender, EventArgs e)
        {
            // Only Yes ends the application; No leaves the form as it is.
            DialogResult result = MessageUtil.Show(ResourceKeys.IsExit, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// 设置服务器点击事件.
        /// </summary>
        private void OnSetConfigClick(object sender, EventArgs e)
        {
            try
            {
                FrmConfig frmConfig = new FrmConfig();
                DialogResult result = frmConfig.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // After a confirmed server change, books, users and system parameters are
                    // reloaded; a cancelled dialog changes nothing.
                    SetLedgers();
                    SetUsers();
                    SystemInfo.RefreshSystemParam();
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteError(ResourceKeys.LoginModuleName, ex);
            }
        }

        /// <summary>
        /// 登陆按钮点击事件.
        /// </summary>
        private void OnLoginClick(object sender, EventArgs e)
        {
            StartLogin();
        }


        /// <summary>
        /// 选中账薄服务器改变时，需要重新获取用户等数据源.
        /// </summary>
        private void OnLedgerClosed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            try
            {
                WaitForm.ShowForm(ResourceKeys.ServerConnecting);
                // Runs each time the popup closes, whether or not the choice changed, so
                // reselecting the same book reconnects again.
                string ledgerValue = cbLedger.EditValue + "";
                StartLedger(ledgerValue);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError(ResourceKeys.LoginModuleName, ex);
            }
            finally
            {
                WaitForm.HideForm();
            }

        }

        /// <summary>
        /// Together with OnLoginMouseMove, this swaps between the normal and hover images of the
        /// picture-box login button.
        /// </summary>
        private void OnLoginMouseLeave(object sender, EventArgs e)
        {
            btnLogin.BackgroundImage = global::Talsanix.Main.Properties.Resources.login_btn;        
        }

        private void OnLoginMouseMove(object sender, MouseEventArgs e)
        {
            btnLogin.BackgroundImage = global::Talsanix.Main.Properties.Resources.login_btn_select;
           }

        private void OnUserNameKeyDown(object sender, KeyEventArgs e)
        {
            // Backspace clears the whole selected value rather than one character.
            if (e.KeyCode == Keys.Back)
            {
                lueUserName.EditValue = null;
            }
        }

        private void OnUserNameTextChanged(object sender, EventArgs e)
        {
            // Clearing the text also clears the stored id.
            if (string.IsNullOrEmpty(lueUserName.Text))
            {
                lueUserName.EditValue = null;
            }
        }

        /// <summary>
        /// 密码框按键事件.
        /// </summary>

        private void OnPasswordKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box takes the same path as clicking the login button.
            if (e.KeyCode == Keys.Enter)
            {
                StartLogin();
            }
        }

        private void OnLogClick(object sender, EventArgs e)
        {
            try
            {
                // The log opens in Notepad only if the file exists; any failure is ignored.
                if (File.Exists(PubUtil.SystemUpdateLogPath))
                {
                    Process.Start("notepad.exe", PubUtil.SystemUpdateLogPath);
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        private void plTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the screen position where the drag began.
            base.OnMouseDown(e);
            _mousePostion = Cursor.Position;
            this._isMouseDown = true;
        }

        private void plTop_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMouseDown = false;
        }

        private void plTop_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this._isMouseDown)
            {
                var point = Cursor.Position;
                // The form moves by the cursor's change since the last event; a form at (100,100)
                // whose cursor goes from (500,300) to (510,295) moves to (110,95).
                this.Location =
                    new Point(this.Location.X + (point.X - _mousePostion.X),
                        this.Location.Y + (point.Y - _mousePostion.Y));
                // Resetting the reference point makes each move use only the latest change instead
                // of adding up changes from the start.
                _mousePostion = Cursor.Position;
            }
        }
    }
}
