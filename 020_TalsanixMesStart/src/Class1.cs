/*
 * Hosts a production-start screen for one configured module: two embedded browser panes, a
 * generated field panel and detail tabs, all driven by a string array of start-up arguments. Main,
 * or DllBaseClass when a host loads the library, builds FrmMain and a DynamicMesStartModel from
 * that array. On load the form connects to the database, fills both page addresses with the user
 * name and module code, and loads the layout, right-click menu and detail configuration through
 * the business classes. Links in the right page that carry a rightid parameter are caught: id 1
 * opens FrmScan, which inserts a row built from the scanned code so the page can reload with it,
 * and other ids run a matching right-click menu entry. SysModel must be set before the form loads,
 * because the load handler reads ModuleCode from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talsanix.Model;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Talsanix.Control;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Util;
using Talsanix.Business;
using Talsanix.Core;
using Gecko.Events;
using Gecko;
namespace Talsanix.MesStart
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmMain FrmMainObj = new FrmMain();
           // The user id and name go on the shared ERPInfo instance first, because slots 1 and 2
           // of the array copy them and the load handler later writes the name into both page
           // addresses.
           Talsanix.Model.ERPInfo.Instance.UserId="1";
           Talsanix.Model.ERPInfo.Instance.UserName="管理员";
            // DynamicMesStartModel reads index 5 without a length check, so six entries is the
            // minimum. With exactly six, ModuleCode is not overridden, OtherParams returns null
            // and the three bill fields become empty strings.
            string[] data = new string[6];
            data[0] = "aaaa";
            data[1] = Talsanix.Model.ERPInfo.Instance.UserId;
            data[2] = Talsanix.Model.ERPInfo.Instance.UserName;
            data[3] = "1";
            data[4] =  "MESCS01_1";
            data[5] ="1";
            // SysModel has to be assigned before Application.Run, since OnFrmMainLoad reads
            // ModuleCode from it.
            FrmMainObj.SysModel = new DynamicMesStartModel(data);
            Application.Run(FrmMainObj);
        }
    }

    /// <summary>
    /// The left pane shows one web page and the right pane stacks generated fields, a second web
    /// page and detail tabs. Page links in the right pane are turned into scan dialogs or menu
    /// commands.
    /// </summary>
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// 模块编码
        /// </summary>
        public string MenuCode = "MESCS01_1";
        /// <summary>
        /// The placeholders are {0} user name, {1} password and {2} module code. OnFrmMainLoad
        /// formats this field once and overwrites it, so a second load would find no placeholders
        /// left.
        /// </summary>
        public string mLeftUrl = "http://203.0.113.10:9013/erp/pages/PhotoView_sim.html?username={0}&password={1}&id=HT201911010001&dllcoid={2}";
        /// <summary>
        /// After formatting, OnNavigating reuses this value as the base address and appends
        /// backrightid and value to it.
        /// </summary>
        public string mMainUrl = "http://203.0.113.10:9013/pages/customer/PrintProcess.html?username={0}&password={1}&dllcoid={2}";
        public string mScanCode;
        /// <summary>
        /// Filled on load from the module code; OnMenuApplyBefore pairs it with PrimaryValue to
        /// find the master row.
        /// </summary>
        public string PrimaryKey;
        public string PrimaryValue;
        public DynamicMesStartModel SysModel;
        public ModuleModel ModuleModelObj = null;
        /// <summary>
        /// Loaded on load; OnNavigating looks its rows up by the id column, and FrmScan receives
        /// the same table.
        /// </summary>
        public DataTable MainRightMenu = new DataTable();
        public DataTable MainTable = new DataTable();

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl pcLeft;
        private DevExpress.XtraEditors.PanelControl pcRight;
        private DevExpress.XtraEditors.PanelControl plDown;
        private TabControlEx tabControlEx1;
        private ModuleWebView moduleWebView1;
        private DevExpress.XtraEditors.PanelControl plCenter;

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl4;
        private DevExpress.XtraEditors.PanelControl plTop;
        /// <summary>
        /// Builds the field controls into xtraScrollableControl1 and is handed to every CommonMenu,
        /// so menu commands work on the same controls.
        /// </summary>
        public MyControl MyControlObj = new MyControl();
        private ModuleWebView moduleWebView2;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

        #region 初始构造方法

        /// <summary>
        /// 构造
        /// </summary>
   
        
        public FrmMain()
        {
            this.InitializeComponent();
       
        }
        #endregion

        #region 重加载左侧

        public void ResetLeftBrowser(string leftUrl)
        {
            // Called once from the load handler, after the address has been formatted.
            this.moduleWebView1.Navigate(leftUrl, 1);
        }
        #endregion

        #region 重加载右侧

        public void ResetMainBrowser(string mainUrl)
        {
            // The handler is added only while none is set, so the repeated reloads that
            // OnNavigating itself triggers do not stack handlers.
            if (this.moduleWebView2.OnNavigating == null) { this.moduleWebView2.OnNavigating += OnNavigating; }
            this.moduleWebView2.Navigate(mainUrl, 1);
        }
        #endregion

        #region 初始化明细界面

        /// <summary>
        /// 初始化明细界面
        /// </summary>
        public void InitDetailTabs()
        {
            this.tabControlEx1.InitTabPages(GetDetails());
        }
        private List<GridDetailModel> GetDetails()
        {
            List<GridDetailModel> details = new List<GridDetailModel>();

            // There is one row per detail page. An empty table gives an empty list, and
            // InitTabPages receives no pages.
            DataTable detailTable = BaseModuleImpl.GetBaseDetailPages(MenuCode);
            #region 循环获取明细表配置信息
            foreach (DataRow dr in detailTable.Rows)
            {
                // Appending string.Empty turns a DBNull id into an empty string before the column
                // lookup.
                DataTable dtDetailCols = ReportImpl.GetReportDetailColumns(MenuCode, dr["id"] + string.Empty);
                details.Add(new GridDetailModel(dr, dtDetailCols, GridCustomColumnStruct.BaseDetailGridView, true));
            }
            #endregion
            return details;
        }
        #endregion

        #region 窗体加载
        private void OnFrmMainLoad(object sender, EventArgs e)
        {
            // All set-up depends on the connection; if it fails, both panes and the field panel
            // stay unloaded.
            if (DBConfig.Instance.CreateConnection())
            {
                // MenuCode is replaced before the addresses are formatted and before
                // InitDetailTabs, because both GetDetails and the dllcoid parameter read it.
                MenuCode = this.SysModel.ModuleCode;
                // With the shown start-up values, the query ends with username=管理员, then the
                // password, the fixed id, and dllcoid=MESCS01_1.
                this.mLeftUrl = string.Format(this.mLeftUrl, Talsanix.Model.ERPInfo.Instance.UserName, "PASSWORD_PLACEHOLDER", MenuCode);
                this.mMainUrl = string.Format(this.mMainUrl, Talsanix.Model.ERPInfo.Instance.UserName, "PASSWORD_PLACEHOLDER", MenuCode);
                ResetLeftBrowser(this.mLeftUrl);
                ResetMainBrowser(this.mMainUrl);
                
                //初始化主界面
                //兼容所有模块
                PrimaryKey = BaseImpl.GetBasePrimaryKey(MenuCode);
                // ModuleModelObj must exist before the layout query, which needs its FormKey;
                // OnMenuApplyBefore later reads its MenuTable.
                ModuleModelObj = new ModuleModel(MainImpl.GetSystemdllTab(MenuCode));
                //获取模块的界面布局信息
                MainTable = BaseModuleImpl.GetControlLocation(ModuleModelObj.FormKey, this.SysModel.ModuleCode);
                ////获取模块右键菜单
                MainRightMenu = BaseModuleImpl.GetBaseGridRightMenus(MenuCode, ModuleType.Base);

                //初始化自定义控件
                int controlHeight = MyControlObj.InitControl(MainTable, this.xtraScrollableControl1);
                // InitControl returns the height its generated controls need, and plTop is sized
                // to it. plCenter, docked Fill, takes whatever space remains above plDown.
                this.plTop.Height = controlHeight;
                this.InitDetailTabs();
                
            }
        }
        #endregion

        #region 网页跳转事件
        /// <summary>
        /// 网页跳转事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNavigating(object sender, GeckoNavigatingEventArgs e)
        {
            // The query is trimmed of "?" and prefixed with "&" so a rightid in first place still
            // matches, while a name only ending in rightid does not. For example,
            // "?rightid=1&popupid=5" becomes "&rightid=1&popupid=5" and matches, but
            // "?backrightid=1" becomes "&backrightid=1" and does not, so the reload made after a
            // scan is not caught again.
            if (e.Uri != null && ("&" + e.Uri.Query.TrimStart('?')).Contains("&rightid="))
            {
                // Cancelling keeps the browser on its current page; the form handles the request
                // in its place.
                e.Cancel = true;
                string popupID = string.Empty;
                string rightID = string.Empty;
                // Index 1 exists because the check above found a query. Values stay as raw query
                // text, and a later matching item overwrites an earlier one.
                string[] args = e.Uri.AbsoluteUri.Split('?')[1].Split('&');
                foreach (var item in args)
                {
                    if (item.StartsWith("rightid="))
                    {
                        rightID = item.Replace("rightid=", "");
                    }

                    if (item.Contains("popupid"))
                    {
                        popupID = item.Replace("popupid=", "");
                    }
                }

                // Any value other than "1", including an empty one, falls to the right-click menu
                // lookup by popupID.
                switch (rightID)
                {
                    case "1":
                        FrmScan scanFrmObj = new FrmScan();
                        scanFrmObj.MenuCode = this.MenuCode;
                        scanFrmObj.PopupID = popupID;
                        scanFrmObj.RightMenuTable = this.MainRightMenu;
                        if (scanFrmObj.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // If the code is ABC, the main pane reloads the formatted address plus
                            // &backrightid=1&value=ABC. Cancelling the dialog leaves the page
                            // unchanged.
                            this.ResetMainBrowser(mMainUrl + "&backrightid=" + rightID + "&value=" + scanFrmObj.ScanCode);
                        }
                        break;
                    default:
                        // Ids are compared as strings. When no row matches, the click has no
                        // effect.
                        DataRow popup = MainRightMenu.Rows.Cast<DataRow>().FirstOrDefault(x => popupID.Equals(x["id"] + string.Empty));
                        if (popup != null)
                        {
                            CommonMenu cm = new CommonMenu(this.SysModel, this.MyControlObj);
                            // The hook lets OnMenuApplyBefore rewrite the menu's parameters from
                            // the master row before Apply uses them.
                            cm.ApplyBefore += this.OnMenuApplyBefore;
                            cm.Apply(popup);
                        }
                        break;
                }
            }
        }
        #endregion
        #region 命令应用前提示
        /// <summary>
        /// 菜单应用前
        /// </summary>
        /// <param name="e"></param>
        protected void OnMenuApplyBefore(ApplyArgs e)
        {
            // Selects the first row of the module's menu table whose primary-key column equals
            // PrimaryValue. A null value becomes an empty string, and single quotes are doubled.
            DataRow masterRow = BaseImpl.GetDataRowResult(string.Format(string.Format("select top 1 * from {0} where {1}='{2}'", this.ModuleModelObj.MenuTable, this.PrimaryKey, (this.PrimaryValue + string.Empty).Replace("'", "''"))));
            // Each parameter text goes through ReplaceRowParam with the master row, and the result
            // replaces the list in the same order and count.
            String[] args = new String[e.MemuModel.ParamList.Count];
            for (int i = 0; i < e.MemuModel.ParamList.Count; i++)
            {
                string item = e.MemuModel.ParamList[i];
                args[i] = ReplaceHelper.ReplaceRowParam(masterRow, item);
            }
            e.MemuModel.ParamList = args.ToList();
        }

        #endregion


        #region  释放资源

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The split container gives the left web view 373 pixels. On the right, plTop docks to the
        /// top, plDown with the tabs docks to the bottom, and plCenter with the main web view fills
        /// the space between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pcLeft = new DevExpress.XtraEditors.PanelControl();
            this.moduleWebView1 = new Talsanix.Control.ModuleWebView();
            this.pcRight = new DevExpress.XtraEditors.PanelControl();
            this.plCenter = new DevExpress.XtraEditors.PanelControl();
            this.moduleWebView2 = new Talsanix.Control.ModuleWebView();
            this.xtraScrollableControl4 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.plTop = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.plDown = new DevExpress.XtraEditors.PanelControl();
            this.tabControlEx1 = new Talsanix.Control.TabControlEx();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcLeft)).BeginInit();
            this.pcLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcRight)).BeginInit();
            this.pcRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plCenter)).BeginInit();
            this.plCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plTop)).BeginInit();
            this.plTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plDown)).BeginInit();
            this.plDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.pcLeft);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.pcRight);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1113, 714);
            this.splitContainerControl1.SplitterPosition = 373;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // pcLeft
            // 
            this.pcLeft.Controls.Add(this.moduleWebView1);
            this.pcLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcLeft.Location = new System.Drawing.Point(0, 0);
            this.pcLeft.Name = "pcLeft";
            this.pcLeft.Size = new System.Drawing.Size(373, 714);
            this.pcLeft.TabIndex = 1;
            // 
            // moduleWebView1
            // 
            this.moduleWebView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleWebView1.Location = new System.Drawing.Point(2, 2);
            this.moduleWebView1.Name = "moduleWebView1";
            this.moduleWebView1.Size = new System.Drawing.Size(369, 710);
            this.moduleWebView1.TabIndex = 0;
            // 
            // pcRight
            // 
            this.pcRight.Controls.Add(this.plCenter);
            this.pcRight.Controls.Add(this.plTop);
            this.pcRight.Controls.Add(this.plDown);
            this.pcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcRight.Location = new System.Drawing.Point(0, 0);
            this.pcRight.Name = "pcRight";
            this.pcRight.Size = new System.Drawing.Size(735, 714);
            this.pcRight.TabIndex = 2;
            // 
            // plCenter
            // 
            this.plCenter.Appearance.BackColor = System.Drawing.Color.White;
            this.plCenter.Appearance.Options.UseBackColor = true;
            this.plCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.plCenter.Controls.Add(this.moduleWebView2);
            this.plCenter.Controls.Add(this.xtraScrollableControl4);
            this.plCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plCenter.Location = new System.Drawing.Point(2, 128);
            this.plCenter.Name = "plCenter";
            this.plCenter.Size = new System.Drawing.Size(731, 341);
            this.plCenter.TabIndex = 8;
            // 
            // moduleWebView2
            // 
            this.moduleWebView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleWebView2.Location = new System.Drawing.Point(0, 0);
            this.moduleWebView2.Name = "moduleWebView2";
            this.moduleWebView2.Size = new System.Drawing.Size(731, 341);
            this.moduleWebView2.TabIndex = 3;
            // 
            // xtraScrollableControl4
            // 
            this.xtraScrollableControl4.Location = new System.Drawing.Point(34, 270);
            this.xtraScrollableControl4.Name = "xtraScrollableControl4";
            this.xtraScrollableControl4.Size = new System.Drawing.Size(75, 23);
            this.xtraScrollableControl4.TabIndex = 2;
            this.xtraScrollableControl4.Visible = false;
            // 
            // plTop
            // 
            this.plTop.Appearance.BackColor = System.Drawing.Color.White;
            this.plTop.Appearance.Options.UseBackColor = true;
            this.plTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.plTop.Controls.Add(this.xtraScrollableControl1);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTop.Location = new System.Drawing.Point(2, 2);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(731, 126);
            this.plTop.TabIndex = 7;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(731, 126);
            this.xtraScrollableControl1.TabIndex = 0;
            // 
            // plDown
            // 
            this.plDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.plDown.Controls.Add(this.tabControlEx1);
            this.plDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plDown.Location = new System.Drawing.Point(2, 469);
            this.plDown.Name = "plDown";
            this.plDown.Size = new System.Drawing.Size(731, 243);
            this.plDown.TabIndex = 4;
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlEx1.Location = new System.Drawing.Point(0, -42);
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.Size = new System.Drawing.Size(731, 285);
            this.tabControlEx1.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 714);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FrmMain";
            this.Text = "开工";
            this.Load += new System.EventHandler(this.OnFrmMainLoad);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcLeft)).EndInit();
            this.pcLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcRight)).EndInit();
            this.pcRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.plCenter)).EndInit();
            this.plCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.plTop)).EndInit();
            this.plTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.plDown)).EndInit();
            this.plDown.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    #region 动态模块信息

    /// <summary>
    /// Maps positions in the start-up array onto module fields. Slots 0 to 4 go only to the base
    /// constructor.
    /// </summary>
    public class DynamicMesStartModel : DynamicModel
    {
        private String[] Params;
        public override String[] OtherParams() { return Params; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillOrderNo;
        /// <summary>
        /// 单据主表
        /// </summary>
        public string BillMasterSql;
        /// <summary>
        /// 单据明细表
        /// </summary>
        public string BillDetailSql;
        public DynamicMesStartModel(String[] args):base(args)
        {
            // A non-empty slot 5 must parse as an integer; otherwise Convert throws, which
            // DllBaseClass catches and logs.
            if (!string.IsNullOrEmpty(args[5])) { this.ModuleId = Convert.ToInt32(args[5]); }
            // Slot 6, when present and not blank, overrides the module code the base constructor
            // set.
            if (args.Length > 6 && !string.IsNullOrWhiteSpace(args[6])) { this.ModuleCode = args[6]; }
            if (args.Length > 7)
            {
                // Params always has 10 slots, filled from index 7 onward. With 12 arguments,
                // Params[0..4] are args[7..11] and the rest are null; arguments past index 16 are
                // dropped.
                Params = new String[10];
                for (int i = 7; i < args.Length && i - 7 < Params.Length; i++)
                {
                    Params[i - 7] = args[i];
                }
            }
            // Indices 12 to 14 also land in Params[5..7]. With fewer than 15 arguments, the
            // missing bill fields become empty strings.
            this.BillMasterSql = args.Length > 12 ? args[12] : string.Empty;
            this.BillDetailSql = args.Length > 13 ? args[13] : string.Empty;
            this.BillOrderNo = args.Length > 14 ? args[14] : string.Empty;
        }
    }
    #endregion
}
namespace Talsanix.MesStart.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// One synchronized Settings instance is created when the type is first used and shared
        /// through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
namespace Talsanix.MesStart {
    /// <summary>
    /// Entry point for a host: the host passes the argument array and takes the prepared form from
    /// SubForm.
    /// </summary>
    public class DllBaseClass : IForm
    {
        /// <summary>
        /// Leaves SubForm null, so a host using this constructor gets no form.
        /// </summary>
        public DllBaseClass() { }
        public DllBaseClass(String[] obj)
        {
            try
            {
                FrmMain FrmMainObj = new FrmMain();
                SubForm = FrmMainObj;
                // SubForm is set before the model is built, so a bad argument array leaves a form
                // whose SysModel is null. The log line prints the array's type name, not its
                // contents.
                FrmMainObj.SysModel = new DynamicMesStartModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubBill.dll--参数错误-->" + obj.ToString(), ex);
            }
        }

        #region IForm 成员

        private System.Windows.Forms.Form _subForm;

        public System.Windows.Forms.Form SubForm
        {
            get
            {
                return _subForm;
            }
            set
            {
                _subForm = value;
            }
        }

        #endregion
    }
}
namespace Talsanix.MesStart
{
    /// <summary>
    /// 检测窗体
    /// </summary>
    public class FrmScan : BaseForm
    {
        /// <summary>
        /// 模块编码
        /// </summary>
        public string MenuCode;
        /// <summary>
        /// FrmMain reads this after OK to build the reload address.
        /// </summary>
        public string ScanCode;
        public string PopupID;
        public DataTable RightMenuTable = new DataTable();
        private DataTable _gridColumns = new DataTable();


        #region 初始构造方法

        public FrmScan()
        {
            InitializeComponent();
        }
        #endregion

        #region 确定按钮事件
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            // Both the target module and the column that receives the code come from the
            // right-click menu row chosen by PopupID.
            string barCode = txtScan.Text;
            string retValue = string.Empty;
            // When the row is missing, a message is shown and the dialog stays open.
            DataRow[] drR = this.RightMenuTable.Select(string.Format("id='{0}'", (this.PopupID + string.Empty).Replace("'", "''")));
            if (drR == null || drR.Length == 0)
            {
                MessageUtil.Show("未找到右键菜单配置.");
                return;
            }
            DataRow popup = drR[0];
            if (string.IsNullOrEmpty(popup["dllpar1"] + string.Empty) || string.IsNullOrEmpty(popup["dllpar2"] + string.Empty))
            {
                MessageUtil.Show("扫码右键菜单未配置参数1或参数2."); return;
            }
            string dllpar1 = popup["dllpar1"] + string.Empty;
            // dllpar1 names the target module, and dllpar2 names the field with braces removed:
            // "{barcode}" becomes "barcode".
            string defaultFieldName = (popup["dllpar2"] + string.Empty).Replace("{","").Replace("}","");
            string defaultFiedlValue = barCode;

            //确定列名及值
            string columns = string.Empty; string values = string.Empty;

            ModuleModel childModel = new ModuleModel(MainImpl.GetSystemdllTab(dllpar1));
            string primaryKey = BaseImpl.GetBasePrimaryKey(dllpar1);
            string primaryValue = string.Empty;

            DataTable dt = BaseModuleImpl.GetBaseGridColumns(dllpar1);
            // For columns id, barcode and remark with no default, scanning ABC gives columns
            // "barcode,remark" and values "'ABC',NULL" once trimmed. The dllpar2 match ignores
            // case, but the primary-key and id checks are case-sensitive.
            foreach (DataRow dr in dt.Rows)
            {
                var gridCol = new GridColumnModel(dr, true);
                string fieldName = gridCol.FieldName;
                string value = gridCol.FieldName.Equals(defaultFieldName, StringComparison.OrdinalIgnoreCase) ? defaultFiedlValue : BaseImpl.GetDefaultValue(gridCol.DefaultValue, "", null);
                //设置主键字段值
                if (fieldName.Equals(primaryKey)) primaryValue = value;
                //排除ID主键
                if (fieldName.Equals("id")) continue;
                columns = columns + fieldName + ",";
                values += string.IsNullOrEmpty(value) ? ("NULL,") : "'" + value.Replace("'", "''") + "',";
            }

            string sql = "insert into {0}({1}) values ({2})";
            sql = string.Format(sql, childModel.MenuTable, columns.TrimEnd(','), values.TrimEnd(','));
            BaseSaveModel baseSave = new BaseSaveModel()
            {
                BaseSaveType = SaveType.Increase,
                BaseSql = sql,
                KeyField = primaryKey,
                FieldValue = primaryValue,
                MenuCode = dllpar1,
                TableName = childModel.MenuTable,
                NewVer =childModel.NewVer
            };
            // Only a result of 1 closes the dialog with OK. Any other result shows FaultMsg in
            // lblTip and leaves the dialog open for another try.
            int result = BaseModuleImpl.SaveBasePanelData(baseSave);
            if (result == 1)
            {
                MessageUtil.Show("操作成功！");
                this.ScanCode = barCode; this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                lblTip.Text = "提示：" + baseSave.FaultMsg;
                lblTip.Visible = true;
            }
        }
        #endregion



        private void OnTxtScanKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter only copies the text; the insert happens on the OK button, which sets
                // ScanCode again on success.
                this.ScanCode = txtScan.Text;
            }
        }

       
        private void OnFrmScanLoad(object sender, EventArgs e)
        {
            _gridColumns = BaseModuleImpl.GetBaseGridColumns(MenuCode);
        }

       
        #region 控件事件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A fixed-size dialog with the scan box and OK button in one row; lblTip stays hidden
        /// until a save fails.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.txtScan = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtScan.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.Appearance.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblTip.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(12, 85);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 28);
            this.lblTip.TabIndex = 3;
            this.lblTip.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(315, 21);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 43);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // txtScan
            // 
            this.txtScan.Location = new System.Drawing.Point(84, 22);
            this.txtScan.Name = "txtScan";
            this.txtScan.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.txtScan.Properties.Appearance.Options.UseFont = true;
            this.txtScan.Properties.NullText = "请输入条码";
            this.txtScan.Size = new System.Drawing.Size(225, 42);
            this.txtScan.TabIndex = 1;
            this.txtScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTxtScanKeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.labelControl1.Location = new System.Drawing.Point(12, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(66, 30);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "扫码：";
            // 
            // FrmScan
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 159);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtScan);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmScan";
            this.Text = "";
            this.Load += new System.EventHandler(this.OnFrmScanLoad);
            ((System.ComponentModel.ISupportInitialize)(this.txtScan.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtScan;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblTip;
    }
}
