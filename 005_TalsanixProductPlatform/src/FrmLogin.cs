/*
 * Runs the MES login screen. On load it fills the employee lookup, the ledger list and the
 * workshop, machine and shift lists, then restores the workshop, machine and shift saved in
 * MesLoginConfig.ini. Editing the user box runs the P_MesLoginBefore procedure, which can
 * preselect those three lists for that operator. A login, from the button or from Enter in the
 * password box, checks the choices, authenticates through MainImpl.MesLogin and runs
 * P_Login_AfterPr. It then stores the session in DBConfig, ERPInfo and the ini file, may open a
 * module named in the procedure's message, runs the auto-updater and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Data;
using Talsanix.Control;
using Talsanix.Core;
using System.Data;
using System.IO;
using Talsanix.AutoUpdate;
using System.Data.SqlClient;
using Talsanix.Business;
using System.Net;
using System.Xml;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using Talsanix.Control.Model;

namespace Talsanix.ProductPlatform
{
    public partial class FrmLogin : BaseForm
    {
        /// <summary>
        /// SetLedgers first puts the ledger list here; OnLoad then replaces it with the employee
        /// list.
        /// </summary>
        private DataTable mUserTable;
        private DataTable mLedgerTable;
        /// <summary>
        /// Workshop rows from MesGetCJ, read by column mc (name), dm (code), dllcoid and no. It
        /// stays null until SetCJ succeeds, and SetJT and StartLogin both read it.
        /// </summary>
        private DataTable mWorkTable;
        /// <summary>
        /// Employee rows bound to txtUserName, and also searched by SetUsers to preselect the last
        /// user.
        /// </summary>
        private DataTable _userTable;
        /// <summary>
        /// OnLoad creates this file under PubUtil.AbsolutelyPath when it is missing. StartLogin
        /// writes the keys CJ, JT, BZ and UserName to it.
        /// </summary>
        private string MesLoginConfig = "MesLoginConfig.ini";
        /// <summary>
        /// Stored procedure run by OnTxtUserNameLostFocus, with the operator id and the typed user
        /// text as arguments.
        /// </summary>
        private string MesUserInputBefore = "P_MesLoginBefore ";

        public FrmLogin()
        {
            InitializeComponent();

            // Despite its name, the handler is attached to TextChanged, so the operator lookup
            // runs on every edit of the user box.
            this.txtUserName.TextChanged += OnTxtUserNameLostFocus;

        }

        /// <summary>
        /// Fills cbLedger with each row's ShowName. It selects the saved DBConfig.DataBook when a
        /// row carries that name, otherwise the first row. Example: with rows "B","A" and DataBook
        /// "A", "A" is chosen; with DataBook empty or "C", "B" is chosen.
        /// </summary>
        void SetLedgers()
        {
            mUserTable = MainImpl.GetLedgerList(null);
            this.cbLedger.Properties.Items.Clear();
            if (mUserTable.Rows.Count > 0)
            {
                foreach (DataRow r in mUserTable.Rows)
                {
                    this.cbLedger.Properties.Items.Add(r["ShowName"]);
                }

                // string.Concat turns a DBNull ShowName into an empty string, so the Equals
                // comparison never throws on missing values.
                this.cbLedger.Text = !string.IsNullOrEmpty(DBConfig.Instance.DataBook) && mUserTable.Rows.Cast<DataRow>().FirstOrDefault(x => DBConfig.Instance.DataBook.Equals(string.Concat(x["ShowName"]))) != null ? DBConfig.Instance.DataBook : Convert.ToString(mUserTable.Rows[0]["ShowName"]);

            }
            else
            {
                // With no ledgers the editor is disabled, and login stores its empty text as the
                // ledger.
                this.cbLedger.Enabled = false;
            }

        }

        /// <summary>
        /// Appends workshop names without clearing first, so it relies on running once from OnLoad.
        /// On failure the error is swallowed and the list stays empty, which later stops StartLogin
        /// at its workshop check.
        /// </summary>
        private void SetCJ()
        {
            try
            {
                mWorkTable = MainImpl.MesGetCJ();
                foreach (DataRow row in mWorkTable.Rows)
                {
                    this.cbCJ.Items.Add(string.Concat(row["mc"]));
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Finds the selected workshop's row by name, then loads that workshop's machines using the
        /// row's dm code. When no workshop matches, the machine list is left cleared.
        /// </summary>
        private void SetJT()
        {
            try
            {
                var rows = mWorkTable.Select(string.Format("mc = '{0}'", string.Concat(cbCJ.SelectedItem)));
                cbJT.Items.Clear();
                if (rows != null && rows.Length > 0)
                {
                    DataTable dt = MainImpl.MesGetJT(string.Concat(rows[0]["dm"]));
                    foreach (DataRow row in dt.Rows)
                    {
                        cbJT.Items.Add(string.Concat(row["mc"]));
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Rebuilds the shift list, replacing the designer's items, with an empty first entry.
        /// StartLogin treats that entry as "no shift chosen", and LoginAfter sends the selected
        /// index, so the first shift from MesGetBZ is index 1.
        /// </summary>
        private void SetBZ()
        {
            this.cbBZ.Items.Clear();
            DataTable dt = MainImpl.MesGetBZ();
            this.cbBZ.Items.Add("");
            foreach (DataRow row in dt.Rows)
            {
                this.cbBZ.Items.Add(string.Concat(row["mc"]));
            }
        }

        /// <summary>
        /// Order matters: assigning cbCJ raises SelectedIndexChanged, which reloads cbJT, so the
        /// saved machine must be applied after the workshop.
        /// </summary>
        private void SetLocalCongfig()
        {
            this.cbCJ.SelectedItem = IniHelper.Read(MesLoginConfig, "CJ");
            this.cbJT.SelectedItem = IniHelper.Read(MesLoginConfig, "JT");
            this.cbBZ.SelectedItem = IniHelper.Read(MesLoginConfig, "BZ");
        }

        #region 自动更新
        /// <summary>
        /// Does nothing when no update address is configured. Each failure type shows its own
        /// message, and only the generic case is logged. Any failure leaves success false, so
        /// finally calls RollBack, and errors from the rollback are ignored.
        /// </summary>
        private void StartAutoUpdate()
        {
            if (string.IsNullOrEmpty(SystemInfo.Instance.MesUpdateAddress))
            {
                return;
            }

            bool success = false;
            IAutoUpdater updater = new AutoUpdater(SystemInfo.Instance.MesUpdateAddress);
            try
            {
                updater.Update();
                success = true;
            }
            catch (WebException exc)
            {
                MessageUtil.Show(ResourceKeys.ServerConnectionFault + "\r\n" + exc);
            }
            catch (XmlException exc)
            {
                MessageUtil.Show(ResourceKeys.DownLoadUpdateXmlFault + "\r\n" + exc);
            }
            catch (NotSupportedException exc)
            {
                MessageUtil.Show(ResourceKeys.UpdateXmlSettingFault + "\r\n" + exc);
            }
            catch (ArgumentException exc)
            {
                MessageUtil.Show(ResourceKeys.DownLoadUpdateFileFault + "\r\n" + exc);
            }
            catch (Exception exc)
            {
                MessageUtil.Show(ResourceKeys.UpdateError + "\r\n" + exc);
                LogHelper.Instance.WriteError(exc);
            }
            finally
            {
                if (!success)
                {
                    try
                    {
                        updater.RollBack();
                    }
                    catch (Exception exc)
                    {

                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Hands the logged-in user id, subsystem id, user name, window name and skin to
        /// DelphiHelper, passing the strings as StringBuilders. It must run after StartLogin has
        /// filled ERPInfo. A non-numeric id makes Convert.ToInt32 throw; the error is shown and
        /// logged, and login carries on.
        /// </summary>
        private void SetDelphiDllParams()
        {
            try
            {
                StringBuilder uName = new StringBuilder();
                uName.Append(ERPInfo.Instance.UserName);

                StringBuilder wName = new StringBuilder();
                wName.Append(ERPInfo.Instance.WindowName);

                StringBuilder sName = new StringBuilder();
                sName.Append(ERPInfo.Instance.SkinName);

                DelphiHelper.Delphi_SetParams(Convert.ToInt32(ERPInfo.Instance.UserId), Convert.ToInt32(ERPInfo.Instance.SubSysId), uName, wName, sName);
            }
            catch (Exception exc)
            {
                MessageUtil.Show(exc);
                LogHelper.Instance.WriteError(exc);
            }
        }

        private void StartLogin()
        {
            // EditValue is the lookup's value member, the login account (UserCode), and is what
            // authentication uses. The typed text is only checked for emptiness here.
            string strUserName = txtUserName.EditValue ?? "";
            string strUserCode = txtUserName.Text.Trim();
            string strPassword = this.txtPassword.Text.Trim();

            // Checks run in order: shift, then user, then workshop. The first failure shows its
            // message and returns before the wait form is shown.
            if (string.IsNullOrEmpty(Convert.ToString(cbBZ.SelectedItem)))
            {
                MessageUtil.Show("请选择班次.");
                return;
            }
            else if (string.IsNullOrEmpty(strUserCode))
            {
                txtUserName.Focus();
                MessageUtil.Show(ResourceKeys.UserNameNotNull);
                return;
            }
            else if (string.IsNullOrEmpty(Convert.ToString(cbCJ.SelectedItem)))
            {
                MessageUtil.Show("当前用户未设置车间,请先设置.");
                return;
            }

            // A count of 0 means the MAC address is unknown and -1 means its table is unavailable;
            // any other count lets the login continue.
            if (SystemInfo.Instance.MacEnabled)//是否MAC限制
            {
                var count = MainImpl.CheckMacAddress(ERPInfo.Instance.MacAddress);

                if (count == 0)
                {
                    MessageUtil.Show(ResourceKeys.LoginFault + ResourceKeys.UnKownMacAddress);
                    return;
                }
                else if (count == -1)
                {
                    MessageUtil.Show(ResourceKeys.LoginFault + ResourceKeys.UnKownMacAddressTable);
                    return;
                }
            }

            // From here every early return hides the wait form itself. Cases 1 and -1 rely on the
            // HideForm call at the end.
            WaitForm.ShowForm(ResourceKeys.Logining);
            int flag = MainImpl.MesLogin(strUserName, strPassword, true);

            // Codes 0 and 2 both count as success, 1 means wrong name or password, and anything
            // else is a general failure.
            switch (flag)
            {
                case 0:
                case 2:
                    #region
                    // The employee row is found by login account, with single quotes doubled so a
                    // name containing ' stays inside the literal.
                    DataRow dr = BaseImpl.GetDataRowResult(string.Format("select * from P_employeeTab where loginaccount='{0}'", strUserName.Replace("'", "''")));

                    if (dr == null)
                    {
                        WaitForm.HideForm();
                        MessageUtil.Show("工号错误！"); return;
                    }

                    string employeeid = Convert.ToString(dr["employeeid"]);
                    string tipMsg = "";
                    // -1 from P_Login_AfterPr blocks the login with its message. Any other value
                    // continues, and tipMsg is parsed further below.
                    int result1 = LoginAfter(employeeid, out tipMsg);
                    if (result1 == -1)
                    {
                        WaitForm.HideForm();
                        MessageUtil.Show(tipMsg);
                        return;
                    }
                    var dllPath = "";
                    var dllParameters = "";
                    //记录车间机台班次和用户名
                    IniHelper.Write(MesLoginConfig, "CJ", Convert.ToString(cbCJ.SelectedItem));
                    IniHelper.Write(MesLoginConfig, "JT", Convert.ToString(cbJT.SelectedItem));
                    IniHelper.Write(MesLoginConfig, "BZ", Convert.ToString(cbBZ.SelectedItem));
                    IniHelper.Write(MesLoginConfig, "UserName", strUserName);

                    // Written to disk so the next launch preselects this ledger through
                    // SetLedgers.
                    DBConfig.Instance.BCName = Convert.ToString(cbBZ.SelectedItem);
                    DBConfig.Instance.NoticeUserID = employeeid;
                    DBConfig.Instance.NoticeUserName = strUserName;
                    DBConfig.Instance.UpdateSet = true;
                    DBConfig.Instance.SmallClient = false;
                    DBConfig.Instance.DataBook = this.cbLedger.Text;
                    DBConfig.Instance.WriteConfig();

                    // From here strUserName holds the display name; the ini has already received
                    // the login account.
                    strUserName = string.Concat(dr["EmployeeName"]);
                    string skin = MainImpl.GetUserSkin(employeeid);
                    // An employee with no saved skin keeps the current skin.
                    skin = string.IsNullOrEmpty(skin) ? Model.ERPInfo.Instance.SkinName : skin;
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skin);
                    Model.ERPInfo.Instance.UserId = employeeid;
                    Model.ERPInfo.Instance.UserName = strUserName;
                    // Only the hashed password is kept in the session.
                    Model.ERPInfo.Instance.Password = SHAHelper.EncryptPassword(strPassword);

                    Model.ERPInfo.Instance.SkinName = skin;
                    //添加帐套
                    Model.ERPInfo.Instance.AccountBook = this.cbLedger.Text;
                    // The selected workshop's row supplies WorkModid and WorkNo. If no row
                    // matches, both keep their previous values.
                    var rows = mWorkTable.Rows.Cast<DataRow>().FirstOrDefault(x => string.Concat(cbCJ.SelectedItem).Equals(string.Concat(x["mc"])));
                    if (rows != null)
                    {
                        Model.ERPInfo.Instance.WorkModid = Convert.ToString(rows["dllcoid"]);
                        Model.ERPInfo.Instance.WorkNo = Convert.ToString(rows["no"]);
                    }

                    Model.ERPInfo.Instance.WorkCJ = Convert.ToString(cbCJ.SelectedItem);
                    Model.ERPInfo.Instance.WorkJT = Convert.ToString(cbJT.SelectedItem);
                    Model.ERPInfo.Instance.WorkBZ = Convert.ToString(cbBZ.SelectedItem);

                    // Runs only after ERPInfo holds the new user, because it reads those fields.
                    SetDelphiDllParams();
                    // Expects "tipmsg=...;filepath=...;params=...". Example:
                    // "tipmsg=Hi;filepath=a.dll;params=module=x^y.dll^T^g" shows "Hi" and passes
                    // "module=x^y.dll^T^g" to GetMsgParamters. With fewer than three parts the
                    // whole text is shown and dllPath stays empty.
                    if (!string.IsNullOrEmpty(tipMsg))
                    {
                        var tmps = tipMsg.Split(';');
                        if (tmps != null && tmps.Length > 2)
                        {
                            tipMsg = tmps[0].Replace("tipmsg=", "");
                            dllPath = tmps[1].Replace("filepath=", "");
                            dllParameters = tmps[2].Replace("params=", "");
                        }
                        if (!string.IsNullOrEmpty(tipMsg)) MessageUtil.Show(tipMsg);
                        // For a .dll path only the params text is used, to open a module form. A
                        // .lsp path is loaded through DelphiHelper from the library folder. The
                        // two checks are independent.
                        if (dllPath.Contains(".dll"))
                        {
                            GetMsgParamters(dllParameters);
                        }

                        if (dllPath.Contains(".lsp"))
                        {
                            DelphiHelper.LoadDelphiDll(PubUtil.AbsolutelyLibPath + dllPath, "", "", dllParameters, "", 0, "");
                        }
                    }

                    bool isSucess = true;
                    if (isSucess)
                    {
                        // The update runs after the session is saved. Update errors are reported,
                        // but the form still closes with OK.
                        WaitForm.ShowForm(ResourceKeys.AutoUpdating);
                        StartAutoUpdate();
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    #endregion

                    break;
                case 1:
                    MessageUtil.Show(ResourceKeys.NameOrPasswordError);
                    break;
                case -1:
                default:
                    MessageUtil.Show(ResourceKeys.LoginFault);
                    break;
            }
            // The wait form shown for logging in and updating is hidden on every way out.
            WaitForm.HideForm();
        }

        /// <summary>
        /// Expects "module=&lt;x&gt;^&lt;dll&gt;^&lt;title&gt;^&lt;tag&gt;^p1..p10". Splitting on
        /// '=' must give exactly two parts, so an '=' inside the module text rejects it. Example:
        /// "module=x^y.dll^T^g^a" gives localPath "y.dll", title "T", tag "g", prams[0] "a" and
        /// nine empty parameters; the first field is ignored.
        /// </summary>
        private void GetMsgParamters(string msgs)
        {
            if (msgs.Contains("module="))
            {
                string msg = msgs;
                var moules = msg.Split('=');
                if (moules.Length != 2)
                {
                    MessageUtil.Show(ResourceKeys.ProcNameSettingFault);
                    return;
                }

                string strModules = moules[1];

                var dllExcPp = strModules.Split('^');
                if (dllExcPp.Length < 4)
                {
                    MessageUtil.Show(ResourceKeys.ExcuteMoudleFail);
                    return;
                }
                string localPath = dllExcPp[1];
                string title = dllExcPp[2];
                string tag = dllExcPp[3];

                // The comparison is case-sensitive, so only these exact lower-case names are
                // redirected to Talsanix.PubAdd.dll.
                if ("talsanix.pubadd3.dll".Equals(localPath) || "talsanix.pubadd2.dll".Equals(localPath) || "talsanix.pubadd4.dll".Equals(localPath)) localPath = "Talsanix.PubAdd.dll";

                List<string> prams = new List<string>();
                for (int i = 4; i < 14; i++)
                {
                    prams.Add(dllExcPp.Length > i ? dllExcPp[i] : "");
                }

                // Builds the 18-slot argument array passed to LoadDllForm: title, user id, user
                // name, "1", WorkModid, ten parameters, two empty strings, then tag.
                var modulePrar = new string[] { title, Model.ERPInfo.Instance.UserId, Model.ERPInfo.Instance.UserName, "1", Model.ERPInfo.Instance.WorkModid, prams[0], prams[1], prams[2], prams[3], prams[4], prams[5], prams[6], prams[7], prams[8], prams[9], "", "", tag };
                var loadForm = FormHelper.LoadDllForm(localPath, modulePrar);
                if (loadForm == null)
                {
                    MessageUtil.Show(ResourceKeys.DyncmicDllNotFount);
                    return;
                }

                if (loadForm.SubForm == null)
                {
                    MessageUtil.Show(ResourceKeys.DyncmicDllInitFault);
                    return;
                }
                loadForm.SubForm.WindowState = FormWindowState.Normal;
                loadForm.SubForm.StartPosition = FormStartPosition.CenterScreen;
                loadForm.SubForm.Text = title;
                // Shown modally, so login does not continue until the module form is closed.
                var dialog = loadForm.SubForm.ShowDialog();
            }
        }

        #region 界面事件

        /// <summary>
        /// Runs in this order: ensure the ini exists, load users, ledgers, workshops, machines and
        /// shifts, then restore the saved choices. Focus goes to the user box when it is empty,
        /// otherwise to the password.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            //生成MesLoginConfig
            string str2 = System.IO.Path.Combine(PubUtil.AbsolutelyPath, MesLoginConfig);
            if (!File.Exists(str2))
            {
                // File.Create returns an open stream; disposing it releases the file so the ini
                // can be read and written later.
                System.IO.File.Create(str2).Dispose();
            }

            // Selects the designer's empty shift entry; SetBZ rebuilds the list afterwards.
            this.cbBZ.SelectedIndex = 0;

            SetUsers();
            SetLedgers();
            mUserTable = MainImpl.GetEmployeeList(null);
            SetCJ();
            SetJT();//机台
            SetBZ();//班组

            SetLocalCongfig();

            if (string.IsNullOrEmpty(this.txtUserName.Text))
            {
                this.txtUserName.Focus();
            }
            else
            {
                this.txtPassword.Focus();
            }
        }

        /// <summary>
        /// Binds the lookup with UserCode as value and UserName as text. AutoShowPopup is on only
        /// when P_SystemTab.LoginPopupFlag reads "1". The last user is preselected by matching
        /// DBConfig.LoginName against the display name.
        /// </summary>
        void SetUsers()
        {
            BaseImpl.HasExistsColumn("P_SystemTab", "LoginPopupFlag", "int");
            _userTable = MainImpl.GetEmployeeList(null);
            this.txtUserName.ValueField = this.txtUserName.ValueMember = "UserCode";
            this.txtUserName.TextMember = "UserName";
            this.txtUserName.SourceSQL = "select EmployeeId UserId,LoginAccount UserCode,EmployeeName UserName from P_EmployeeTab WHERE sign=0 and UseFlag=1";
            this.txtUserName.DataSource = _userTable;
            this.txtUserName.AutoShowPopup = "1".Equals(string.Concat(BaseImpl.GetResult("SELECT LoginPopupFlag FROM P_SystemTab")));
            var rows = _userTable.Select(" UserName = '" + DBConfig.Instance.LoginName + "'");
            if (rows != null && rows.Length > 0)
            {
                this.txtUserName.EditValue = Convert.ToString(rows[0][this.txtUserName.ValueField]);
            }
        }

        /// <summary>
        /// btnSetting is hidden in the designer. After the config dialog returns OK, system
        /// parameters are reloaded.
        /// </summary>
        private void OnSettingClick(object sender, EventArgs e)
        {
            FrmConfig form = new FrmConfig();
            DialogResult dialog = form.ShowDialog();
            if (dialog == DialogResult.OK)
            {
                SystemInfo.RefreshSystemParam();
            }
        }

        private void OnLoginClick(object sender, EventArgs e)
        {
            StartLogin();
        }

        /// <summary>
        /// Enter in the password box logs in just like the button.
        /// </summary>
        private void OnPasswordKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                StartLogin();
            }
        }

        /// <summary>
        /// When a login account is chosen, it looks up the employee id and runs the pre-login
        /// procedure with the id and the typed text. The first row returned selects workshop,
        /// machine and shift and sets ClassName. ClassName is cleared first, so no row leaves it
        /// empty, and any error is swallowed.
        /// </summary>
        private void OnTxtUserNameLostFocus(object sender, EventArgs e)
        {
            try
            {
                string strUserName = txtUserName.EditValue ?? "";
                string strUserCode = txtUserName.Text.Trim();

                if (!string.IsNullOrEmpty(strUserName))
                {
                    //操作员_入站前 operatorid 员工ID  , @scanCode 扫描员工工号        
                    DataRow dr = BaseImpl.GetDataRowResult(string.Format("select * from P_employeeTab where loginaccount='{0}'", strUserName.Replace("'", "''")));
                    var operatorid = Convert.ToString(dr["employeeid"]);
                    var dt = SqlHelper.ExecuteDataTable(string.Format(" exec {0} {1},'{2}' ", MesUserInputBefore, operatorid, strUserCode.Replace("'", "''")));
                    DataRow row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
                    ERPInfo.Instance.ClassName = string.Empty;
                    if (row == null) return;
                    // The workshop is set first because its change event reloads the machine list
                    // that the next line selects from.
                    cbCJ.SelectedItem = Convert.ToString(row["mes_ws_Name"]);
                    cbJT.SelectedItem = Convert.ToString(row["JtName"]);
                    cbBZ.SelectedItem = Convert.ToString(row["ClassBc"]);
                    Model.ERPInfo.Instance.ClassName = Convert.ToString(row["ClassName"]);
                }
            }
            catch (Exception exc)
            {
            }
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region login()
        public int LoginAfter(string opertaorid, out string tipMsg)
        {
            try
            {
                SqlParameter pms1 = new SqlParameter("@msg", System.Data.SqlDbType.VarChar, 2000);
                pms1.Direction = ParameterDirection.Output;
                SqlParameter pms2 = new SqlParameter("@return", System.Data.SqlDbType.Int, 4);
                pms2.Direction = ParameterDirection.ReturnValue;

                SqlParameter[] plist ={
                new SqlParameter("@operatorid",SqlDbType.VarChar),
                new SqlParameter("@TypeID ",SqlDbType.Int),
                pms1,
                pms2
            };
                plist[0].Value = opertaorid;
                plist[1].Value = cbBZ.SelectedIndex;
                SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "P_Login_AfterPr", "P_Login_AfterPr", plist);
                tipMsg = Convert.ToString(pms1.Value);
                return Convert.ToInt32(Convert.ToString(pms2.Value));
            }
            catch (Exception exc)
            {
                tipMsg = "";
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Reloads the machine list for the newly chosen workshop.
        /// </summary>
        private void cbCJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetJT();
        }

    }
}
