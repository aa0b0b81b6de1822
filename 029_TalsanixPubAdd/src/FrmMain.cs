/*
 * Hosts a record edit form built on a tab control. The first tab holds a ModulePanelEx for the
 * main record, and each further tab shows a detail grid. Once the caller has set Model, OnLoad
 * loads the module definition into SysModel, sizes the window from stored dimensions, configures
 * the panel and adds one empty tab per configured detail. Each detail tab builds its ModuleGridEx
 * the first time it is selected, keyed to the main record's value. Its search callbacks come back
 * here to refresh the rows and the tab caption.
 */
using DevExpress.XtraEditors;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.PubAdd
{
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// 数据对象
        /// </summary>
        public DynamicAddModel Model;

        private DevExpress.XtraTab.XtraTabControl xtcControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private ModulePanelEx ModuleAddControl;
        /// <summary>
        /// 模块定义
        /// </summary>
        public ModuleModel SysModel { get; private set; }

        private System.ComponentModel.IContainer components = null;

        public FrmMain()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The wait form is hidden at the end of OnLoad. Setup errors are caught and only
            // reported, so control still reaches that hide call.
            WaitForm.ShowForm();
            try
            {
                Console.WriteLine("初始化开始：" + DateTime.Now);
                this.SuspendLayout();
                // Order matters: SysModel must exist before sizing and panel setup read FormKey,
                // MenuAddName and AnyAdd from it.
                SysModel = new ModuleModel(MainImpl.GetSystemdllTab(Model.ModuleCode));
                SysModel.ParmaryKey = BaseImpl.GetBasePrimaryKey(Model.ModuleCode);
                SetControlPanelSize();
                CreateControlLocation();
                CreateTabDetail();
                Console.WriteLine("初始化完成：" + DateTime.Now);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                this.ResumeLayout(false);
            }

            // The title gets the object id in brackets only when it is not blank, e.g. FormText
            // followed by [42] for id 42, or FormText alone for a new record.
            this.Text = Model.FormText + (string.IsNullOrWhiteSpace(Model.ObjectId) == true ? "" : "[" + Model.ObjectId + "]");

            //记录调试日志
            LogUtil.WriteDebug(Model.ModuleCode, "打开操作", ERPInfo.Instance.UserName, "打开[" + Model.FormText + "] 查看" + Model.ObjectId);
            WaitForm.HideForm();
        }

        private void SetControlPanelSize()
        {
            // When no stored size row exists, the form keeps its designer client size of 733 by
            // 552.
            DataRow View = BaseModuleImpl.GetControlParentSize(SysModel.FormKey);
            if (View != null)
            {
                int defheight = 80;
                bool istop = false;
                // Only when this module's add form is this same dll and AnyAdd is false does the
                // panel show its top area, and the extra height rises from 80 to 130.
                if (SysModel.MenuAddName.ToLower() == "talsanix.pubadd.dll" && SysModel.AnyAdd == false)
                {
                    defheight = 130;
                    istop = true;
                }
                ModuleAddControl.SetTopPanelVisible(istop);
                this.Width = Convert.ToInt32(View["width"] + "");
                this.Height = Convert.ToInt32(View["height"] + "") + defheight;
                // Worked example: a stored 800 by 500 with the default 80 gives 800 by 580. On a
                // 1920 by 1040 working area that centres at Left 560, Top 230.
                this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                // A form larger than the working area would get a negative offset, so it is
                // clamped to the top-left corner and then maximized below.
                if (this.Left < 0) this.Left = 0;
                if (this.Top < 0) this.Top = 0;
                if (this.Width > Screen.PrimaryScreen.WorkingArea.Width || this.Height > Screen.PrimaryScreen.WorkingArea.Height)
                {
                    this.MaximizeBox = true;
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void CreateTabDetail()
        {
            // The body runs through Invoke on the form's own thread, so each tab page is created
            // and added there.
            this.Invoke(new EventHandler(delegate
            {
                DataTable table = BaseModuleImpl.GetBaseAddTabDetail(this.Model.ModuleCode);

                //循环添加
                foreach (DataRow item in table.Rows)
                {
                    DevExpress.XtraTab.XtraTabPage tabDetail = new DevExpress.XtraTab.XtraTabPage();

                    // Each detail row becomes one tab whose Tag is its GridDetailModel; the grid
                    // itself is not built until the tab is first selected.
                    GridDetailModel detail = new GridDetailModel(item, null, GridCustomColumnStruct.BaseDetailGridView, false);
                    ModuleModel TabDetail = new ModuleModel(MainImpl.GetSystemdllTab(detail.UnionModule));

                    // A detail whose linked module has no form key stops the whole loop: later
                    // details get no tab, and the header visibility below is not set.
                    if (string.IsNullOrWhiteSpace(TabDetail.FormKey))
                    {
                        MessageUtil.Show(detail.DetailName + "模块配置错误");
                        return;
                    }

                    // Columns are looked up by the main module code plus this detail row's id, and
                    // the linked module's menu SQL becomes the detail query.
                    detail.GridColumns = ReportImpl.GetReportDetailColumns(this.Model.ModuleCode, item["id"] + "");
                    detail.DetailSql = TabDetail.MenuSql;
                    tabDetail.Text = detail.DetailName;
                    tabDetail.Tag = detail;
                    xtcControl.TabPages.Add(tabDetail);
                }
                // With no detail rows the header is hidden, leaving only the main edit tab
                // visible.
                xtcControl.ShowTabHeader = table.Rows.Count > 0 ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }));
        }

        private void CreateControlLocation()
        {
            // Copies keys and the object id from Model into the panel before InitializeControl
            // receives SysModel and Model. The designer defaults for ParentKey and ParentValue are
            // overwritten here.
            ModuleAddControl.IsView = this.Model.IsView;
            ModuleAddControl.ParentKey = this.Model.ParentKey;
            ModuleAddControl.ParentValue = this.Model.ParentValue;
            ModuleAddControl.PrimaryKey = BaseImpl.GetBasePrimaryKey(Model.ModuleCode);
            ModuleAddControl.UnionKey = this.Model.UnionKey;
            ModuleAddControl.UnionValue = this.Model.UnionValue;
            ModuleAddControl.PrimaryValue = this.Model.ObjectId;
            ModuleAddControl.ControlSql = this.Model.ControlSql;
            // When the panel fires this event, the form closes with DialogResult.OK.
            ModuleAddControl.OnCloseCallback += new EventHandler(OnCloseCallback);
            ModuleAddControl.InitializeControl(SysModel, this.Model);
        }

        /// <summary>
        /// 关闭窗体页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnCloseCallback(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 布局查询之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSearchBefore(object sender, SearchArgs e)
        {
            // By the time a grid's search fires, the tab's Tag holds the ModuleGridEx set in
            // OnSelectedPageChanged, and that grid's own Tag holds the GridDetailModel. The search
            // runs here, and Continue is then set to false.
            DevExpress.XtraTab.XtraTabPage tabPage = xtcControl.SelectedTabPage as DevExpress.XtraTab.XtraTabPage;
            if (tabPage != null)
            {
                Control.ModuleGridEx module = tabPage.Tag as Control.ModuleGridEx;
                GridDetailModel detail = module.Tag as GridDetailModel;
                // The detail query gets an equality filter on the detail key with single quotes
                // doubled, so a union value of ab'c becomes 'ab''c'.
                module.SearchObj.SearchGrid(Talsanix.Util.ReplaceHelper.ReplaceWhereCond(detail.DetailSql) + string.Format(" and {0}='{1}'", module.DetailKeyField, (module.UnionValue + "").Replace("'", "''")), true, true);
            }
            e.Continue = false;
        }

        /// <summary>
        /// 布局查询之后（更新某些值）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSearchAfter(object sender, EventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage tabPage = xtcControl.SelectedTabPage as DevExpress.XtraTab.XtraTabPage;
            if (tabPage != null)
            {
                Control.ModuleGridEx module = tabPage.Tag as Control.ModuleGridEx;
                GridDetailModel detail = module.Tag as GridDetailModel;
                // The caption shows the row count after each search, e.g. the detail name followed
                // by (12条) for twelve rows.
                tabPage.Text = detail.DetailName + "(" + module.SearchObj.GridRowCount + "条)";
            }
        }

        /// <summary>
        /// 转移之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage xtraPage = e.Page;
            if (xtraPage != null)
            {
                // Leaving the first tab while the panel has no primary value (the main record has
                // no key yet) shows a save-first message and cancels the switch.
                if (e.PrevPage == xtcControl.TabPages[0] && string.IsNullOrEmpty(ModuleAddControl.PrimaryValue))
                {
                    MessageUtil.Show(ResourceKeys.BeforeSaveData);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 转移中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Index 0 is the main edit tab, which has nothing to build.
            if (xtcControl.SelectedTabPageIndex == 0) return;
            DevExpress.XtraTab.XtraTabPage xtraPage = xtcControl.SelectedTabPage;
            // An empty page has not been visited yet. After building, its Tag is switched from the
            // GridDetailModel to the grid, so this branch runs once per tab.
            if (xtraPage.Controls.Count == 0)
            {
                GridDetailModel tabDetail = xtraPage.Tag as GridDetailModel;
                ModuleModel pModuleModel = new ModuleModel(MainImpl.GetSystemdllTab(tabDetail.UnionModule));
                DynamicAddModel pDynamicModel = new DynamicAddModel(new string[] { tabDetail.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", tabDetail.UnionModule, "", "", "" });
                ModuleGridEx subGridControl = new ModuleGridEx();
                subGridControl.Dock = DockStyle.Fill;
                subGridControl.Tag = tabDetail;
                // The parent key field falls back to the main module's primary key when the detail
                // names no parent field. Its current value in the panel feeds both ParentKeyValue
                // and UnionValue.
                subGridControl.ParentKeyField = string.IsNullOrEmpty(tabDetail.UnionParentField) ? SysModel.ParmaryKey : tabDetail.UnionParentField;
                subGridControl.ParentKeyValue = ModuleAddControl.ControlObj.GetControlValue(subGridControl.ParentKeyField);
                subGridControl.DetailKeyField = tabDetail.UnionValue;
                subGridControl.UnionKey = tabDetail.UnionValue;
                subGridControl.UnionValue = ModuleAddControl.ControlObj.GetControlValue(subGridControl.ParentKeyField);
                subGridControl.SearchControlSql = this.Model.ControlSql;
                subGridControl.InitializeControl(pModuleModel, pDynamicModel);
                // Both callbacks point back to this form, so searches from any detail grid update
                // the currently selected tab.
                subGridControl.SearchObj.OnSearchBeforeCallBack += OnSearchBefore;
                subGridControl.SearchObj.OnSearchAfterCallBack += OnSearchAfter;
                xtraPage.Controls.Add(subGridControl);
                xtraPage.Tag = subGridControl;
                // With AutoRefresh the grid loads at once, filtered as in OnSearchBefore but using
                // the linked module's menu SQL.
                if (tabDetail.AutoRefresh)
                {
                    subGridControl.SearchObj.SearchGrid(Talsanix.Util.ReplaceHelper.ReplaceWhereCond(pModuleModel.MenuSql) + string.Format(" and {0}='{1}'", subGridControl.DetailKeyField, (subGridControl.UnionValue + "").Replace("'", "''")), true, true);
                }
            }
        }

        /// <summary>
        /// 窗体关闭之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 窗体关闭之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a panel in card mode has CloseIDCardThread called before the form closes.
            if (ModuleAddControl != null && ModuleAddControl.IsCard)
            {
                ModuleAddControl.CloseIDCardThread();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Adds one extended window style bit to whatever the base form requests, applied
                // each time the window handle is created.
                createParams.ExStyle |= 0x02000000;
                return createParams;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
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

        /// <summary>
        /// Builds the tab control with one fixed first tab holding ModulePanelEx. It wires the page
        /// changing and changed events, which drive the lazy detail tabs, and the closing handler
        /// that stops the card thread.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtcControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.ModuleAddControl = new ModulePanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.xtcControl)).BeginInit();
            this.xtcControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtcControl
            // 
            this.xtcControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtcControl.Appearance.Options.UseBackColor = true;
            this.xtcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtcControl.Location = new System.Drawing.Point(0, 0);
            this.xtcControl.Name = "xtcControl";
            this.xtcControl.SelectedTabPage = this.xtraTabPage1;
            this.xtcControl.Size = new System.Drawing.Size(733, 552);
            this.xtcControl.TabIndex = 0;
            this.xtcControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtcControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnSelectedPageChanged);
            this.xtcControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnSelectedPageChanging);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.ModuleAddControl);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(727, 523);
            this.xtraTabPage1.Text = "详细信息";
            // 
            // ModuleAddControl
            // 
            this.ModuleAddControl.BackColor = System.Drawing.Color.Transparent;
            this.ModuleAddControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModuleAddControl.Location = new System.Drawing.Point(0, 0);
            this.ModuleAddControl.Name = "ModuleAddControl";
            this.ModuleAddControl.ParentKey = "类别编号";
            this.ModuleAddControl.ParentValue = "类别名称";
            this.ModuleAddControl.Size = new System.Drawing.Size(727, 523);
            this.ModuleAddControl.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 552);
            this.Controls.Add(this.xtcControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.xtcControl)).EndInit();
            this.xtcControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
