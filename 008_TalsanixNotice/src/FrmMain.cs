/*
 * Runs a tray-resident window that polls the database for the current user's pending tasks and
 * messages and opens them on double-click. The constructor takes the user from the command line
 * and the menu check states from DBConfig. OnMainLoad makes sure the notice table exists, fills
 * the grid, docks the window at the bottom-right and starts the 4-second poll in timer3. Each tick
 * calls ReloadGridData unless the pointer is over the grid. Minimizing hides the window into the
 * tray, NormalShowForm brings it back, and the settings menu items write their state straight back
 * to DBConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Business.Impl;
using Talsanix.Util;

namespace Talsanix.Notice
{
    public class FrmMain : BaseForm
    {
        private IContainer components = null;
        /// <summary>
        /// Which icon the next blinkTimer tick shows; it flips on every tick.
        /// </summary>
        private bool blink = false;
        private System.Drawing.Icon blank = Talsanix.Notice.Properties.Resources.blank;
        private System.Drawing.Icon striped = Talsanix.Notice.Properties.Resources.logo;

        /// <summary>
        /// 鼠标停留在表单上
        /// </summary>
        private bool mouseinform = false;

        /// <summary>
        /// Polling timer with a 4000 ms interval; OnMainLoad starts it only after the first load.
        /// </summary>
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem TsmiShow;
        private System.Windows.Forms.ToolStripMenuItem TsmiClose;
        private DevExpress.XtraGrid.GridControl gridControlEx;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn OperateDate;
        /// <summary>
        /// Blink timer with a 500 ms interval; ReloadGridData enables it when tasks arrive and
        /// flicker is on.
        /// </summary>
        private System.Windows.Forms.Timer blinkTimer;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowWindow;
        private System.Windows.Forms.ToolStripMenuItem tsmiFlicker;
        private System.Windows.Forms.ToolStripMenuItem tsmiExitByMain;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn AuditMessages;
        private string mUserID;
        private string mUserName;
        /// <summary>
        /// Password from the optional third argument; ReloadGridData copies it into ERPInfo on
        /// every reload, because the user ID and name there come from configuration instead.
        /// </summary>
        private string mUserPassword;

        public FrmMain(string[] args)
        {
            InitializeComponent();
            this.gridView.DoubleClick += new EventHandler(this.OnGridViewDoubleClick);
            // At least two arguments are needed to take the user; the password is optional as a
            // third. The user goes to ERPInfo, which the first load reads; ReloadGridData later
            // replaces the user ID and name with the configured values.
            if (args != null && args.Length > 1)
            {
                this.mUserID = ERPInfo.Instance.UserId = args[0];
                this.mUserName = ERPInfo.Instance.UserName = args[1];
                this.mUserPassword = args.Length > 2 ? args[2] : null;
            }
            // OnMainLoad reads the flicker and show-window flags again, so for those two the later
            // read wins.
            tsmiShowWindow.Checked = DBConfig.Instance.NoticeShowWindow;
            tsmiFlicker.Checked = DBConfig.Instance.NoticeFlicker;
            tsmiExitByMain.Checked = DBConfig.Instance.NoticeExit;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind to the AuditMessages and OperateDate fields of the DataTable. Entering
        /// and leaving the grid with the mouse toggles mouseinform, and a form close is routed to
        /// OnMainFormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.timer3 = new System.Windows.Forms.Timer();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.TsmiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlicker = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExitByMain = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlEx = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.AuditMessages = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.OperateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.blinkTimer = new System.Windows.Forms.Timer();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer3
            // 
            this.timer3.Interval = 4000;
            this.timer3.Tick += new System.EventHandler(this.OnTimerReloadTick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "任务监视工具";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnNotifyIconMouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmiShow,
            this.tsmiSetting,
            this.TsmiClose});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 70);
            // 
            // TsmiShow
            // 
            this.TsmiShow.Name = "TsmiShow";
            this.TsmiShow.Size = new System.Drawing.Size(124, 22);
            this.TsmiShow.Text = "显示列表";
            this.TsmiShow.Click += new System.EventHandler(this.OnTsmiShowClick);
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowWindow,
            this.tsmiFlicker,
            this.tsmiExitByMain});
            this.tsmiSetting.Name = "tsmiSetting";
            this.tsmiSetting.Size = new System.Drawing.Size(124, 22);
            this.tsmiSetting.Text = "系统设置";
            // 
            // tsmiShowWindow
            // 
            this.tsmiShowWindow.Name = "tsmiShowWindow";
            this.tsmiShowWindow.Size = new System.Drawing.Size(148, 22);
            this.tsmiShowWindow.Text = "新消息弹窗";
            this.tsmiShowWindow.Click += new System.EventHandler(this.OnTsmiShowWindowClick);
            // 
            // tsmiFlicker
            // 
            this.tsmiFlicker.Name = "tsmiFlicker";
            this.tsmiFlicker.Size = new System.Drawing.Size(148, 22);
            this.tsmiFlicker.Text = "新消息闪烁";
            this.tsmiFlicker.Click += new System.EventHandler(this.OnTsmiFlickerClick);
            // 
            // tsmiExitByMain
            // 
            this.tsmiExitByMain.Name = "tsmiExitByMain";
            this.tsmiExitByMain.Size = new System.Drawing.Size(148, 22);
            this.tsmiExitByMain.Text = "随主程序退出";
            this.tsmiExitByMain.Click += new System.EventHandler(this.OnTsmiExitByMainClick);
            // 
            // TsmiClose
            // 
            this.TsmiClose.Name = "TsmiClose";
            this.TsmiClose.Size = new System.Drawing.Size(124, 22);
            this.TsmiClose.Text = "退出";
            this.TsmiClose.Click += new System.EventHandler(this.OnTsmiCloseClick);
            // 
            // gridControlEx
            // 
            this.gridControlEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEx.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.gridControlEx.Location = new System.Drawing.Point(0, 0);
            this.gridControlEx.MainView = this.gridView;
            this.gridControlEx.Margin = new System.Windows.Forms.Padding(2);
            this.gridControlEx.Name = "gridControlEx";
            this.gridControlEx.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoExEdit1});
            this.gridControlEx.Size = new System.Drawing.Size(461, 290);
            this.gridControlEx.TabIndex = 4;
            this.gridControlEx.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControlEx.MouseEnter += new System.EventHandler(this.OnTsmiMouseEnter);
            this.gridControlEx.MouseLeave += new System.EventHandler(this.OnTsmiMouseLeave);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.AuditMessages,
            this.OperateDate});
            this.gridView.GridControl = this.gridControlEx;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // AuditMessages
            // 
            this.AuditMessages.Caption = "待处理审批";
            this.AuditMessages.ColumnEdit = this.repositoryItemMemoEdit1;
            this.AuditMessages.FieldName = "AuditMessages";
            this.AuditMessages.Name = "AuditMessages";
            this.AuditMessages.Visible = true;
            this.AuditMessages.VisibleIndex = 0;
            this.AuditMessages.Width = 344;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // OperateDate
            // 
            this.OperateDate.Caption = "发生时间";
            this.OperateDate.FieldName = "OperateDate";
            this.OperateDate.Name = "OperateDate";
            this.OperateDate.Visible = true;
            this.OperateDate.VisibleIndex = 1;
            this.OperateDate.Width = 115;
            // 
            // repositoryItemMemoExEdit1
            // 
            this.repositoryItemMemoExEdit1.AutoHeight = false;
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 500;
            this.blinkTimer.Tick += new System.EventHandler(this.OnBlinkTimerTick);
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(461, 290);
            this.Controls.Add(this.gridControlEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.Text = "待处理任务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.Load += new System.EventHandler(this.OnMainLoad);
            this.SizeChanged += new System.EventHandler(this.OnFrmMainSizeChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts the window in the bottom-right corner of the primary screen's working area; with a
        /// 1920×1040 area and a 467×320 window, the location is (1453, 720).
        /// </summary>
        private void ThreadShowFrom()
        {
            int iRight = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            int iButtom = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
            this.SetDesktopLocation(iRight, iButtom);
        }

        //由最小化恢复窗口显示
        private void NormalShowForm()
        {
            // Acts only when minimized, so a window that is already showing is neither activated
            // nor moved. Its steps undo what OnFrmMainSizeChanged does on minimize.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Activate();
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.notifyIcon1.Visible = false;
            }
        }

        //读取数据列表数据
        private void ReloadGridData()
        {
            try
            {
                // Config is reread and the connection recreated on every tick, and the user is
                // then taken from configuration. Any failure here is swallowed, and the load below
                // runs with whatever ERPInfo already holds.
                DBConfig.Instance.ReadConfig();
                DBConfig.Instance.CreateConnection();
                ERPInfo.Instance.UserId = DBConfig.Instance.NoticeUserID;
                ERPInfo.Instance.UserName = DBConfig.Instance.NoticeUserName;
                ERPInfo.Instance.Password = this.mUserPassword;
                this.mUserName = DBConfig.Instance.NoticeUserName;
            }
            catch (Exception)
            {
            }
            DataTable dt = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
            // A null table counts as zero tasks, so the title and the minimize branch still work.
            int iCount = dt == null ? 0 : dt.Rows.Count;
            this.gridControlEx.DataSource = dt;
            this.Text = "您有" + iCount + "条任务需要处理(提示:双击即可处理).";

            if (iCount > 0)
            {
                // The window pops up only if the show-window setting is on. Blinking follows the
                // flicker setting, and no other branch here changes blinkTimer.
                if (tsmiShowWindow.Checked)
                {
                    this.NormalShowForm();
                }
                blinkTimer.Enabled = this.tsmiFlicker.Checked;
            }
            else
            {
                // Minimizing triggers OnFrmMainSizeChanged, which moves the window to the tray.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        //调用目标单据审批界面函数
        private void OpenAuditControl(DataRow rowItem)
        {
            try
            {
                string[] strModuleID, strDllArgs;
                string dllname;
                string[] dllargs;
                // Fills the ModuleArgs.DefaultArgs template with the module name, user, the
                // constant 1 and the module ID, then splits the result on '~' into leading
                // arguments.
                strModuleID = string.Format(ModuleArgs.DefaultArgs, rowItem["modulename"], ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, 1, rowItem["moduleid"]).Split('~');
                // Default six-element argument list; the two dll names below replace it with their
                // own shapes.
                strDllArgs = new string[] { "0", rowItem["moduleid"] + "",rowItem["stepcode"] + "", rowItem["keyvalue"] + "", "0", "0" };
                dllname = rowItem["dllname"] + "";
                switch (rowItem["dllname"] + "")
                {
                    case "Talsanix.BaseInfo.dll":
                        strDllArgs = new string[] { "1", rowItem["moduleid"] + "", rowItem["keyvalue"] + "" };
                        break;

                    case "Talsanix.PubBillInfo.dll":
                        strDllArgs = new string[] { rowItem["moduleid"] + "", rowItem["keyvalue"] + "", rowItem["modulename"] + "", rowItem["stepcode"] + "", };
                        break;
                }
                //变更信息
                if ("2".Equals(rowItem["messid"] + ""))
                {
                    // For messid "2", rows naming an accreditation dll are sent to the matching
                    // info dll with that dll's argument shape. The comparison is case-insensitive,
                    // unlike the switch above.
                    switch ((rowItem["dllname"] + "").ToLower())
                    {
                        case "talsanix.baseaccraditation.dll":
                            strDllArgs = new string[] { "1", rowItem["moduleid"] + "", rowItem["keyvalue"] + "" };
                            dllname = "Talsanix.BaseInfo.dll";
                            break;
                        case "talsanix.pubaccraditation.dll":
                            strDllArgs = new string[] {rowItem["moduleid"] + "", rowItem["keyvalue"] + "", rowItem["modulename"] + "", rowItem["stepcode"] + "", };
                            dllname = "Talsanix.PubBillInfo.dll";
                            break;
                    }
                }

                // The final argument array is the module arguments followed by the dll arguments.
                dllargs = strModuleID.Concat(strDllArgs).ToArray();
                IForm form = FormHelper.LoadDllForm(dllname, dllargs);
                // Cancelling or closing the dialog (anything but OK) on a messid 1 or 2 row
                // updates the notice, and for messid 2 also the remind field, then refreshes the
                // grid and title. Exceptions from loading or showing the form are reported to the
                // user.
                if (form.SubForm.ShowDialog() != DialogResult.OK && ("1".Equals(rowItem["messid"] + "") || "2".Equals(rowItem["messid"] + "")))
                {
                    if ("2".Equals(rowItem["messid"] + ""))
                    {
                        NoticeImpl.UpdRemindField(rowItem, dllname);
                    }
                    NoticeImpl.UpeNoticeData(rowItem, false);

                    DataTable dt = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
                    int iCount = dt == null ? 0 : dt.Rows.Count;
                    this.gridControlEx.DataSource = dt;
                    this.Text = "您有" + iCount + "条任务需要处理(提示:双击即可处理).";
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
        }
        #region Form事件

        //窗体加载数据
        private void OnMainLoad(object sender, EventArgs e)
        {
            // The connection must exist before the table check; the notice table is created on
            // first run if it is missing.
            DBConfig.Instance.CreateConnection();
            //检查通知表是否存在
            if (BaseImpl.HasExistsTable("p_systemNoticeSheet") == false)
            {
                NoticeImpl.CreationNoticeTable();
            }
            tsmiFlicker.Checked = DBConfig.Instance.NoticeFlicker;
            tsmiShowWindow.Checked = DBConfig.Instance.NoticeShowWindow;
            DataTable dt = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
            int iCount = dt == null ? 0 : dt.Rows.Count;
            this.gridControlEx.DataSource = dt;
            this.Text = "您有" + iCount + "条任务需要处理(提示:双击即可处理).";
            // Positioned before the possible minimize, so the restored window appears
            // bottom-right.
            this.ThreadShowFrom();
            if (iCount == 0)
                this.WindowState = FormWindowState.Minimized;
            timer3.Start();
        }

        //定时刷新数据表
        private void OnTimerReloadTick(object sender, EventArgs e)
        {
            // Skips the reload while the pointer is over the grid, so rows don't change under the
            // user. The next tick after the pointer leaves reloads.
            if (!this.mouseinform)
            {
                this.ReloadGridData();
            }
        }

        //主窗体双击事件 
        private void OnGridViewDoubleClick(object sender, EventArgs e)
        {
            // Null when the grid has no focused row, for example on an empty list.
            DataRow rowItem = this.gridView.GetFocusedDataRow();
            if (rowItem != null)
            {
                //普通消息
                if (string.Concat(rowItem["messid"]) == "1" && string.IsNullOrWhiteSpace(rowItem["dllname"] + ""))
                {
                    FrmNoticePrompt frm = new FrmNoticePrompt();
                    // The prompt shows the keyvalue column when p_systemMessageTab exists,
                    // otherwise the Msg column.
                    frm.TextBoxObj.Text = BaseImpl.HasExistsTable("p_systemMessageTab") ? rowItem["keyvalue"] + "" : rowItem["Msg"] + "";
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Only confirming with OK marks the message handled (true) and refreshes;
                        // cancelling leaves it in the list.
                        NoticeImpl.UpeNoticeData(rowItem, true);
                        DataTable dt = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
                        int iCount = dt == null ? 0 : dt.Rows.Count;
                        this.gridControlEx.DataSource = dt;
                        this.Text = "您有" + iCount + "条任务需要处理(提示:双击即可处理).";
                    }
                }
                else
                {
                    this.OpenAuditControl(rowItem);
                }
            }
        }

        //当主窗体关闭时.最小化到系统通知栏
        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled and turned into a minimize, so the form keeps
            // polling from the tray.
            this.WindowState = FormWindowState.Minimized;
            e.Cancel = true;
        }
        #endregion

        #region 右键菜单
        private void OnTsmiShowClick(object sender, EventArgs e)
        {
            this.NormalShowForm();
        }

        //彻底关闭工具
        private void OnTsmiCloseClick(object sender, EventArgs e)
        {
            // Asks for confirmation first. The tray icon is disposed before the form so it does
            // not linger in the notification area.
            if (MessageUtil.Show("确定要退出任务监视工具?\r\n退后后将无法收到审批消息.", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    this.notifyIcon1.Dispose();
                    this.Dispose();
                    this.Close();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        //改变窗体大小属性.以便使用最小化
        private void OnFrmMainSizeChanged(object sender, EventArgs e)
        {
            // Restoring is the reverse path, done in NormalShowForm.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.notifyIcon1.Visible = true;
            }
        }

        //单击任务栏图标恢复窗口
        private void OnNotifyIconMouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button restores the window; the right button opens the context menu
            // assigned to the icon.
            if (e.Button == MouseButtons.Left)
            {
                this.NormalShowForm();
            }
        }

        private void OnBlinkTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Alternates the two icons on each 500 ms tick, giving a one-second blink cycle.
                // Errors while setting the icon are ignored.
                if (blink == false)
                {
                    this.notifyIcon1.Icon = striped;
                }
                else
                {
                    this.notifyIcon1.Icon = blank;
                }
                blink = !blink;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Each setting toggle flips its check mark, stores it in DBConfig and writes the config at
        /// once. The next poll's ReadConfig therefore sees the new value.
        /// </summary>
        private void OnTsmiShowWindowClick(object sender, EventArgs e)
        {
            tsmiShowWindow.Checked = !tsmiShowWindow.Checked;
            DBConfig.Instance.NoticeShowWindow = tsmiShowWindow.Checked;
            DBConfig.Instance.WriteConfig();
        }

        private void OnTsmiFlickerClick(object sender, EventArgs e)
        {
            tsmiFlicker.Checked = !tsmiFlicker.Checked;
            DBConfig.Instance.NoticeFlicker = tsmiFlicker.Checked;
            DBConfig.Instance.WriteConfig();
        }

        private void OnTsmiExitByMainClick(object sender, EventArgs e)
        {
            tsmiExitByMain.Checked = !tsmiExitByMain.Checked;
            DBConfig.Instance.NoticeExit = tsmiExitByMain.Checked;
            DBConfig.Instance.WriteConfig();
        }

        private void OnTsmiCleanAllClick(object sender, EventArgs e)
        {
            // Passes "1" to UpeNoticeData, then reloads the grid and title the same way the other
            // handlers do.
            NoticeImpl.UpeNoticeData("1");
            DataTable dt = NoticeImpl.GetNoticeData2(ERPInfo.Instance.UserId);
            int iCount = dt == null ? 0 : dt.Rows.Count;
            this.gridControlEx.DataSource = dt;
            this.Text = "您有" + iCount + "条任务需要处理(提示:双击即可处理).";
        }

        private void OnTsmiMouseEnter(object sender, EventArgs e)
        {
            // Set by the grid's MouseEnter and cleared by MouseLeave; OnTimerReloadTick reads it
            // to hold off reloading.
            this.mouseinform = true;
        }

        private void OnTsmiMouseLeave(object sender, EventArgs e)
        {
            this.mouseinform = false;
        }
    }
}
