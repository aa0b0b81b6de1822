/*
 * Builds a tab strip of detail pages from GridDetailModel configs and routes data and right-click
 * events to them. CreateTabPage picks one content per page: a chart, an Excel view, a read-only
 * GridControlEx with an optional search bar, or an editable ModuleGridEx when the page is not
 * read-only and its SystemModel loaded. Each page's Tag holds the content control (for a module
 * grid, its inner GridControlObj), and that control's Tag holds the config, which
 * GetGridDetailModel walks back. The overload taking a parent value also loads data through
 * LoadTabPage, while SetGridDataSource sends any table to the content by its type. Model,
 * ParentGridEx, ParentControlEx and ControlSql must be set before InitTabPages, since new pages
 * read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 明细标签控件：按明细页配置(GridDetailModel)生成页面，页面 Tag 为内容控件(表格/图表/Excel)，内容控件 Tag 为明细模型
    /// </summary>
    public class TabControlEx : UserControl
    {
        #region 字段与属性
        /// <summary>
        /// 标签容器
        /// </summary>
        protected XtraTabControl xtc_container;
        /// <summary>
        /// Backing delegate for OnRightCallback; OnGridViewRightCallBack raises it for every page.
        /// </summary>
        private EventHandler _onRightCallback;

        /// <summary>
        /// 标签容器
        /// </summary>
        public XtraTabControl TabControlObj { get { return xtc_container; } }
        /// <summary>
        /// 动态模型
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DynamicModel Model { get; set; }
        /// <summary>
        /// 父表格
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControlEx ParentGridEx { get; set; }
        /// <summary>
        /// 父控件
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyControl ParentControlEx { get; set; }
        /// <summary>
        /// 明细控件SQL
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ControlSql { get; set; }
        /// <summary>
        /// 拖动时父表主键(不复制)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DrgaParentPrimaryKey { get; set; }
        /// <summary>
        /// 右键菜单执行后
        /// </summary>
        public event EventHandler OnRightCallback { add { _onRightCallback += value; } remove { _onRightCallback -= value; } }
        #endregion

        #region 构造
        public TabControlEx()
        {
            InitializeTabComponent();
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout bracket the setup, so the tab control and the layout
        /// are finalised once.
        /// </summary>
        private void InitializeTabComponent()
        {
            this.xtc_container = new XtraTabControl();
            ((ISupportInitialize)(this.xtc_container)).BeginInit();
            this.SuspendLayout();
            this.xtc_container.Dock = DockStyle.Fill;
            this.xtc_container.Location = new Point(0, 0);
            this.xtc_container.Name = "xtc_container";
            this.xtc_container.Size = new Size(600, 400);
            this.xtc_container.TabIndex = 0;
            this.Controls.Add(this.xtc_container);
            this.Name = "TabControlEx";
            this.Size = new Size(600, 400);
            ((ISupportInitialize)(this.xtc_container)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 页面
        /// <summary>
        /// 按明细配置生成页面
        /// </summary>
        public void InitTabPages(List<GridDetailModel> gridDetails)
        {
            // Builds empty pages: there is no parent value and no data load.
            InitTabPages(gridDetails, null, false);
        }

        /// <summary>
        /// 按明细配置生成主页面并显示数据；parentValue 不为空时只查该父记录的明细
        /// </summary>
        public void InitTabPages(List<GridDetailModel> gridDetails, object parentValue)
        {
            // Loads data even when parentValue is null. In that case read-only grids run their
            // query without the parent condition, and module grids refresh with IsDetail false.
            InitTabPages(gridDetails, parentValue, true);
        }

        /// <summary>
        /// Each call removes all pages first, so the page set always mirrors gridDetails.
        /// parentValue is turned into text per page, and null stays null rather than becoming an
        /// empty string, because CreateTabPage and LoadTabPage test for null.
        /// </summary>
        private void InitTabPages(List<GridDetailModel> gridDetails, object parentValue, bool load)
        {
            try
            {
                xtc_container.TabPages.Clear();
                // A null list leaves the control without pages. An exception on one page stops the
                // loop, and the later pages are not added.
                if (gridDetails == null) return;
                foreach (GridDetailModel detail in gridDetails)
                {
                    XtraTabPage page = CreateTabPage(detail, parentValue == null ? null : parentValue + "");
                    xtc_container.TabPages.Add(page);
                    if (load) LoadTabPage(page, detail, parentValue == null ? null : parentValue + "");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.ModuleConfigError + ex.Message);
            }
        }

        /// <summary>
        /// 生成一个明细页
        /// </summary>
        protected virtual XtraTabPage CreateTabPage(GridDetailModel detail, string parentValue)
        {
            XtraTabPage page = new XtraTabPage();
            page.Text = detail.DetailName;
            // Branch order decides the content: IsChart wins over IsExcel, and both win over the
            // grid cases.
            if (detail.IsChart)
            {
                ChartControlEx chart = new ChartControlEx();
                chart.Dock = DockStyle.Fill;
                chart.SetCharts(BaseModuleImpl.GetChartParams(detail.FormKey));
                // Chart menus report back through OnGridViewRightCallBack, like grid menus.
                GridExtend.SetChartRightMenus(chart, BaseModuleImpl.GetBaseGridRightMenus(detail.FormKey, ModuleType.None), Model, OnGridViewRightCallBack);
                chart.Tag = detail;
                page.Tag = chart;
                page.Controls.Add(chart);
            }
            else if (detail.IsExcel)
            {
                ExcelControlEx excel = new ExcelControlEx();
                excel.Dock = DockStyle.Fill;
                // The Excel view starts empty and gets its data only from SetGridDataSource.
                excel.Tag = detail;
                page.Tag = excel;
                page.Controls.Add(excel);
            }
            else if (detail.IsReadOnly || detail.SystemModel == null)
            {
                // Read-only grid page, also used for editable configs whose SystemModel did not
                // load. The search bar starts hidden and shows only if its search fields give it a
                // height.
                PanelControl panelSearch = new PanelControl();
                panelSearch.Dock = DockStyle.Top;
                panelSearch.Visible = false;
                GridControlEx grid = new GridControlEx();
                grid.Dock = DockStyle.Fill;
                grid.Tag = detail;
                grid.Model = Model;
                grid.SetReadOnlyColumns(detail.GridColumns, detail.GridCustomColumnKey);
                GridExtend.SetGridRightMenus(grid, BaseModuleImpl.GetBaseGridRightMenus(detail.FormKey, ModuleType.None), Model, OnGridViewRightCallBack, ParentControlEx);
                grid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(detail.FormKey));
                // The search bar needs IsSearch and a SystemModel, whose CondKey selects the query
                // fields.
                if (detail.IsSearch && detail.SystemModel != null)
                {
                    MyControl searchObj = new MyControl(detail.DetailSql, grid);
                    // With a union field and a parent value, the search is limited to that parent.
                    // Single quotes in the value are doubled, so O'Neil becomes 'O''Neil' in the
                    // condition.
                    if (!string.IsNullOrEmpty(detail.UnionValue) && !string.IsNullOrEmpty(parentValue))
                        searchObj.WhereCond = string.Format(" and {0}='{1}'", detail.UnionValue, parentValue.Replace("'", "''"));
                    panelSearch.Height = searchObj.InitSearchControl(BaseModuleImpl.GetCustomQueryFields(detail.SystemModel.CondKey + ""), panelSearch);
                    // A zero height, e.g. when no query fields are configured, keeps the bar
                    // hidden.
                    panelSearch.Visible = panelSearch.Height > 0;
                }
                page.Tag = grid;
                // The grid is added before the search bar, so the bar docks first at the top and
                // the grid fills the space below it.
                page.Controls.Add(grid);
                page.Controls.Add(panelSearch);
            }
            else
            {
                // Editable page: a DynamicModel for the detail module, with values in the same
                // order TabAddControl uses.
                DynamicModel detailModel = new DynamicModel(new string[] { detail.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", detail.UnionModule, "0" });
                ModuleGridEx gridEx = new ModuleGridEx();
                gridEx.Dock = DockStyle.Fill;
                gridEx.IsDetail = true;
                gridEx.OperShortMode = false;
                gridEx.VisibleSearchPanel = detail.IsSearch;
                gridEx.VisibleOperPanel = true;
                gridEx.ParentGridEx = ParentGridEx;
                gridEx.ParentControlEx = ParentControlEx;
                // The parent-side link field falls back to the detail module's ParmaryKey.
                gridEx.ParentKeyField = string.IsNullOrEmpty(detail.UnionParentField) ? detail.SystemModel.ParmaryKey : detail.UnionParentField;
                gridEx.DetailKeyField = detail.UnionValue;
                gridEx.ControlSql = ControlSql;
                // The parent value fills both ParentKeyValue and UnionValue only when one was
                // given; otherwise the module grid keeps its own values.
                if (parentValue != null)
                {
                    gridEx.ParentKeyValue = parentValue;
                    gridEx.UnionValue = parentValue;
                }
                gridEx.InitializeControl(detail.SystemModel, detailModel);
                // page.Tag is the inner grid rather than the ModuleGridEx, so GetGridDetailModel
                // and SetGridDataSource treat both grid kinds alike. LoadTabPage finds the
                // ModuleGridEx again through the grid's Parent.
                gridEx.GridControlObj.Tag = detail;
                // Saves in the detail grid are forwarded as right-click callbacks.
                gridEx.OnSaveGridCallBack += OnGridViewRightCallBack;
                page.Tag = gridEx.GridControlObj;
                page.Controls.Add(gridEx);
            }
            return page;
        }

        /// <summary>
        /// 主页面的数据：模块表格按模块语句查询，只读表格按明细语句查询(有父记录值时加关联条件)
        /// </summary>
        private void LoadTabPage(XtraTabPage page, GridDetailModel detail, string parentValue)
        {
            // Chart and Excel pages carry no GridControlEx and are not loaded here.
            GridControlEx grid = page.Tag as GridControlEx;
            if (grid == null) return;
            ModuleGridEx module = grid.Parent as ModuleGridEx;
            if (module != null)
            {
                // A module grid works in detail mode only when a parent value was given, and then
                // reloads itself.
                module.IsDetail = parentValue != null;
                module.RefreshGrid();
            }
            else if (ReplaceHelper.IsSelect(detail.DetailSql))
            {
                string sql = ReplaceHelper.ReplaceParam(detail.DetailSql);
                // Without a link field or a parent value, the replaced query runs unchanged and is
                // kept as LastSearchSql. Otherwise a parameterised condition is appended: e.g.
                // UnionValue "orderid" and parent "15" add " and orderid=@parent" with @parent =
                // "15". This requires DetailSql to end where an and-condition can follow.
                if (string.IsNullOrEmpty(detail.UnionValue) || string.IsNullOrEmpty(parentValue)) grid.LastSearchSql = sql;
                else sql += " and " + detail.UnionValue + "=@parent";
                // The parameter is always added, set to an empty string when parentValue is null,
                // even when the query does not use it.
                SetGridDataSource(page, SqlHelper.ExecuteDataTable(sql, new SqlParameter("@parent", parentValue ?? "")));
            }
        }

        /// <summary>
        /// 取页面的明细模型
        /// </summary>
        public GridDetailModel GetGridDetailModel(XtraTabPage tabPage)
        {
            // Accepts a page whose Tag is the config itself or a control whose Tag is the config;
            // any other Tag gives null.
            if (tabPage == null || tabPage.Tag == null) return null;
            if (tabPage.Tag is GridDetailModel) return tabPage.Tag as GridDetailModel;
            if (tabPage.Tag is System.Windows.Forms.Control) return (tabPage.Tag as System.Windows.Forms.Control).Tag as GridDetailModel;
            return null;
        }

        /// <summary>
        /// 取当前页的明细模型
        /// </summary>
        public GridDetailModel GetFocusTabPageGridDetailModel()
        {
            return GetGridDetailModel(xtc_container.SelectedTabPage);
        }
        #endregion

        #region 数据
        /// <summary>
        /// 设置当前页数据
        /// </summary>
        public void SetGridDataSource(DataTable table)
        {
            // With no selected page, nothing happens.
            SetGridDataSource(xtc_container.SelectedTabPage, table);
        }

        /// <summary>
        /// 设置页面数据：表格页标题显示行数，有数据时标红
        /// </summary>
        public void SetGridDataSource(XtraTabPage tabPage, DataTable table)
        {
            if (tabPage == null) return;
            try
            {
                // The config is used only for the title; a page without one still gets its data.
                GridDetailModel detail = GetGridDetailModel(tabPage);
                if (tabPage.Tag is GridControlEx)
                {
                    GridControlEx grid = tabPage.Tag as GridControlEx;
                    // The count is taken from the view after binding. E.g. 3 rows give the title
                    // "Orders(3)" in red, and 0 rows turn the header black again.
                    grid.SetGridViewDataSource(table, true);
                    int count = grid.GridView.DataRowCount;
                    if (detail != null) tabPage.Text = detail.DetailName + "(" + count + ")";
                    tabPage.Appearance.Header.ForeColor = count > 0 ? Color.Red : Color.Black;
                }
                else if (tabPage.Tag is ChartControlEx)
                {
                    (tabPage.Tag as ChartControlEx).CreateChart(table);
                }
                else if (tabPage.Tag is ExcelControlEx)
                {
                    (tabPage.Tag as ExcelControlEx).SetDataSource(table);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the page title and shown, not thrown.
                LogUtil.WriteError("TabPage配置错误-->" + tabPage.Text, ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 页面右键菜单执行后
        /// </summary>
        protected void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            // Forwards with the original sender, so handlers can tell which grid or chart raised
            // it.
            if (_onRightCallback != null) _onRightCallback(sender, e);
        }
        #endregion
    }
}
