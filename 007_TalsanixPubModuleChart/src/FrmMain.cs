/*
 * Shows a module's data twice, as a chart above and a grid below, and keeps the two in step.
 * OnLoad resolves the user's privilege into Model, loads the system module row, configures the
 * chart from the module's FormKey, then initializes the grid and draws the chart from the grid's
 * current table. Model must be set before the form loads. Both the chart's right-click menu and
 * the grid's after-search callback go to OnChartRightCallBack, which redraws the chart from the
 * grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubModuleChart
{
    /// <summary>
    /// 模块图表：上方按图表参数画出模块数据，下方为模块表格(查询后图表随之刷新)
    /// </summary>
    public class FrmMain : BaseForm
    {
        #region 变量
        private IContainer components = null;
        private SplitContainerControl scc_container;
        private ChartControlEx chartControl;
        private ModuleGridEx mg_control;

        /// <summary>
        /// 模块参数
        /// </summary>
        public DynamicModuleModel Model;

        /// <summary>
        /// 系统模块配置
        /// </summary>
        public ModuleModel SysModel;
        #endregion

        #region 构造函数
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region 系统事件
        /// <summary>
        /// 加载：权限、图表参数、表格和数据
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                // A Privilege of "3" is replaced by "1"; otherwise the privilege is looked up by
                // ModuleId when that is positive and by ModuleCode when it is not, and the + ""
                // turns the result into a string.
                Model.Privilege = Model.Privilege.Equals("3") ? "1" : Model.ModuleId > 0
                    ? BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId + "") + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode) + "";
                if (!Model.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    this.Close();
                    return;
                }
                // Without a FormKey the chart parameters, menus and grid cannot be looked up, so
                // loading stops here after the message.
                SysModel = new ModuleModel(MainImpl.GetSystemdllTab(Model.ModuleCode));
                if (string.IsNullOrEmpty(SysModel.FormKey))
                {
                    MessageUtil.Show(ResourceKeys.ModuleConfigError);
                    return;
                }
                this.Text = !string.IsNullOrEmpty(Model.FormText) ? Model.FormText : SysModel.MenuText;
                chartControl.Title = SysModel.MenuText;
                chartControl.SetCharts(BaseModuleImpl.GetChartParams(SysModel.FormKey));
                GridExtend.SetChartRightMenus(chartControl, BaseModuleImpl.GetBaseGridRightMenus(SysModel.FormKey, ModuleType.None), Model, OnChartRightCallBack);
                mg_control.InitializeControl(SysModel, Model);
                // SearchObj may be null, so the after-search redraw is hooked only when it exists.
                if (mg_control.SearchObj != null) mg_control.SearchObj.OnSearchAfterCallBack += OnChartRightCallBack;
                RefreshChart();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        #region 图表
        /// <summary>
        /// 按表格当前数据重画图表
        /// </summary>
        private void RefreshChart()
        {
            chartControl.CreateChart(mg_control.GridControlObj.gridControl.DataSourceTable());
        }

        private void OnChartRightCallBack(object sender, EventArgs e)
        {
            // Only a call from the chart menu reloads the grid first; after a search the grid
            // already holds fresh data, so only the chart is redrawn.
            if (sender is ChartControlEx) mg_control.RefreshGrid();
            RefreshChart();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.scc_container = new SplitContainerControl();
            this.chartControl = new ChartControlEx();
            this.mg_control = new ModuleGridEx();
            this.SuspendLayout();
            // scc_container
            this.scc_container.Dock = DockStyle.Fill;
            this.scc_container.Horizontal = false;
            this.scc_container.Name = "scc_container";
            this.scc_container.Panel1.Controls.Add(this.chartControl);
            this.scc_container.Panel2.Controls.Add(this.mg_control);
            this.scc_container.Size = new Size(1000, 680);
            this.scc_container.SplitterPosition = 360;
            // chartControl
            this.chartControl.Dock = DockStyle.Fill;
            this.chartControl.Name = "chartControl";
            // mg_control
            this.mg_control.Dock = DockStyle.Fill;
            this.mg_control.Name = "mg_control";
            this.mg_control.VisibleSearchPanel = true;
            this.mg_control.VisibleOperPanel = false;
            // FrmMain
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(this.scc_container);
            this.Name = "FrmMain";
            this.Text = "图表分析";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
