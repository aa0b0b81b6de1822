/*
 * Builds a tab container with one page per GridDetailModel and lets those pages feed rows back
 * into a parent grid. InitTabPages turns each model into a chart, an Excel view, a read-only query
 * grid or an editable ModuleGridEx. Each page's Tag holds its content control, and that control's
 * Tag holds the GridDetailModel, so the lookup and data-source methods can work from the page
 * alone. Editable grids whose module has detail pages of its own get a nested TabAddControl, which
 * a row click reloads. Double-click and drag handlers copy detail rows into ParentGridEx's
 * DataTable, skipping the id and parent-key columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Talsanix.Data;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Util;

namespace Talsanix.PubModuleDetail3 {
    public class TabIntoControl : TabControlEx {
        /// <summary>
        /// Turns on drag and double-click copying into ParentGridEx; it only takes effect when
        /// ParentGridEx is set and the detail model has IsDrag.
        /// </summary>
        public bool IsDragDetail = false;
        /// <summary>
        /// Name of the parent-grid column that row copying leaves empty, as it does the "id"
        /// column, so copied rows do not take the detail row's key.
        /// </summary>
        public string DrgaParentPrimaryKey;
        /// <summary>
        /// True when the parent Model is one of the three dynamic model types; the first
        /// InitTabPages overload then skips auto-searching editable detail grids.
        /// </summary>
        private bool _UnRefresh {
            get {
                return Model is DynamicModuleDetailModel || Model is DynamicModuleModel || Model is DynamicProductionModel;
            }
        }
        /// <summary>
        /// SQL handed to every editable detail grid built by the overload that filters by a parent
        /// value.
        /// </summary>
        public string ControlSql;
        /// <summary>
        /// The detail list from the last InitTabPages call, kept while its pages are built.
        /// </summary>
        private List<GridDetailModel> _gridDetail;
        /// <summary>
        /// Nested details of the module being built; each editable page in the loop overwrites it,
        /// so after InitTabPages it only reflects the last such page.
        /// </summary>
        private List<GridDetailModel> _gridIntoDetail;
        /// <summary>
        /// 动态模型
        /// </summary>
        public DynamicModel Model;
        /// <summary>
        /// 父表格
        /// </summary>
        public GridControlEx ParentGridEx;
        /// <summary>
        /// 父控件
        /// </summary>
        public MyControl ParentControlEx;
        //保存当前明细
        public ModuleGridEx ModuleGridObj;
        /// <summary>
        /// Backing delegate for OnRightCallback, raised from the right-click menus of charts and
        /// read-only grids.
        /// </summary>
        private EventHandler _OnRightCallback;
        /// <summary>
        /// Backing delegate for OnAllGridCallback, raised when an editable detail grid fires
        /// OnSaveGridCallBack.
        /// </summary>
        private EventHandler _OnAllGridCallback;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private IContainer components = null;
        /// <summary>
        /// 标签容器
        /// </summary>
        public XtraTabControl TabIntoControlObj {
            // Returns xtc_container, the container that InitTabPages fills and the selection-based
            // methods read, not the designer's xtraTabControl1.
            get {
                return xtc_container;
            }
        }
        /// <summary>
        /// 右键调用事件
        /// </summary>
        public event EventHandler OnRightCallback { add { _OnRightCallback += value; } remove { _OnRightCallback -= value; } }
        /// <summary>
        /// 整单调用事件
        /// </summary>
        public event EventHandler OnAllGridCallback { add { _OnAllGridCallback += value; } remove { _OnAllGridCallback -= value; } }
        /// <summary>
        /// Only runs the designer setup; Model, ParentGridEx, ParentControlEx and IsDragDetail
        /// should be assigned before InitTabPages, because page construction reads them.
        /// </summary>
        public TabIntoControl() {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化TabPage
        /// </summary>
        public void InitTabPages(List<GridDetailModel> gridDetail) {
            // Clears every existing page, then adds one page per model in list order. An empty
            // list leaves the container with no pages.
            _gridDetail = gridDetail;
            xtc_container.TabPages.Clear();//去掉显示的Page
            foreach (GridDetailModel model in _gridDetail) {
                XtraTabPage page = new XtraTabPage();
                page.Text = model.DetailName;
                // Chart pages get their chart settings and right-click menu from the model's
                // FormKey.
                if (model.IsChart) {
                    ChartControlEx chart = new ChartControlEx();
                    chart.Dock = DockStyle.Fill;
                    chart.SetCharts(BaseModuleImpl.GetChartParams(model.FormKey));
                    GridExtend.SetChartRightMenus(chart, BaseModuleImpl.GetBaseGridRightMenus(model.FormKey, ModuleType.None), Model, OnGridViewRightCallBack);
                    chart.Tag = model;
                    // The chart goes in page.Tag, so GetGridDetailModel and SetGridDataSource can
                    // treat the page as a chart.
                    page.Tag = chart;
                    page.Controls.Add(chart);
                }
                else if (model.IsExcel) {
                    // Excel pages store no GridDetailModel lookup route. GetGridDetailModel
                    // returns null for them, and SetGridDataSource ignores them.
                    ExcelControlEx excel = new ExcelControlEx();
                    excel.Dock = DockStyle.Fill;
                    excel.Tag = model;
                    page.Tag = excel;
                    page.Controls.Add(excel);
                }
                else {
                    if (model.IsReadOnly) {//只读 代表查询单据
                        // The search panel starts hidden at the bottom and is only shown when the
                        // model asks for a search.
                        PanelControl panelSearch = new DevExpress.XtraEditors.PanelControl();
                        panelSearch.Visible = false;
                        panelSearch.Dock = DockStyle.Bottom;
                        PanelControl panelGrid = new DevExpress.XtraEditors.PanelControl();
                        panelGrid.Dock = DockStyle.Fill;
                        GridControlEx gridReadOnly = new GridControlEx();
                        gridReadOnly.Dock = DockStyle.Fill;
                        gridReadOnly.Tag = model;//保存数据
                        gridReadOnly.Parent = panelGrid;
                        gridReadOnly.Model = Model;
                        // Columns, right-click menu and row colours of the read-only grid all come
                        // from the model and its FormKey.
                        gridReadOnly.SetReadOnlyColumns(model.GridColumns, model.GridCustomColumnKey);
                        GridExtend.SetGridRightMenus(gridReadOnly, BaseModuleImpl.GetBaseGridRightMenus(model.FormKey, ModuleType.None), Model, OnGridViewRightCallBack);
                        gridReadOnly.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(model.FormKey));
                        if (IsDragDetail && ParentGridEx != null && model.IsDrag) {//父表格允许拖动
                            // Rows dragged from this grid onto the parent grid go to
                            // OnDragGridCompleted, which copies them after a confirmation.
                            GridDragGrid drag = new GridDragGrid(gridReadOnly.GridView, ParentGridEx.GridView);
                            drag.OnDragComplete += OnDragGridCompleted;
                        }
                        if (model.IsSearch) {//是否显示
                            panelSearch.Visible = true;//父容器隐藏
                            // The query object runs DetailSql against this grid; its returned
                            // control height sizes the panel.
                            MyControl searchObj = new MyControl(model.DetailSql, gridReadOnly, null, null);//查询对象
                            panelSearch.Height = searchObj.InitSearchControl(BaseModuleImpl.GetCustomQueryFields(model.SystemModel.CondKey), panelSearch, null);
                        }
                        page.Tag = gridReadOnly;
                        // The search panel goes in first so the bottom-docked panel keeps its
                        // place and the fill-docked grid panel takes the remaining space.
                        page.Controls.AddRange(new PanelControl[] { panelSearch, panelGrid });
                    }
                    else {
                        // Bottom model for the embedded module grid, built from the detail name,
                        // the current user and the module to show; InitializeControl consumes it
                        // with the system model.
                        DynamicModel gButtomModel = new DynamicModuleModel(new string[] { model.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", model.UnionModule, "0" });
                        model.SystemModel = new ModuleModel(MainImpl.GetSystemdllTab(model.UnionModule));
                        // With a parent Model, the primary key comes from the parent module code;
                        // it is the fallback parent key field when UnionParentField is empty.
                        if (Model != null) model.SystemModel.ParmaryKey = BaseImpl.GetBasePrimaryKey(Model.ModuleCode);
                        ModuleGridEx gridEx = new ModuleGridEx();
                        gridEx.Name = "gridEx";
                        gridEx.IsDetail = true;
                        gridEx.Dock = DockStyle.Fill;
                        gridEx.OperShortMode = false;
                        gridEx.VisibleSearchPanel = Model != null && Model.IsDetailSearch;
                        // Always true here, since this branch only runs for models that are not
                        // read-only.
                        gridEx.VisibleOperPanel = !model.IsReadOnly;
                        gridEx.InitializeControl(model.SystemModel, gButtomModel);
                        gridEx.GridControlObj.Tag = model;
                        gridEx.ParentControlEx = ParentControlEx;
                        gridEx.ParentGridEx = ParentGridEx;
                        // The parent field links detail rows to the parent grid. UnionParentField
                        // wins when set, else the primary key from above.
                        gridEx.ParentKeyField = string.IsNullOrEmpty(model.UnionParentField) ? model.SystemModel.ParmaryKey : model.UnionParentField;
                        gridEx.DetailKeyField = model.UnionValue;
                        // Saves in the detail grid bubble out through OnAllGridCallback.
                        gridEx.OnSaveGridCallBack += OnGridViewAllCallBack;
                        if (IsDragDetail && ParentGridEx != null && model.IsDrag) {//父表格允许拖动
                            GridDragGrid drag = new GridDragGrid(gridEx.GridControlObj.GridView, ParentGridEx.GridView);
                            drag.OnDragComplete += OnDragGridCompleted;
                        }
                        // Loads data at build time only when the model asks for it and the parent
                        // Model is not one of the dynamic types excluded by _UnRefresh.
                        if (model.AutoRefresh && !_UnRefresh) gridEx.SearchObj.SearchGrid(true);
                        //有明细包 继续加载子TabPage
                        _gridIntoDetail = GetDetails(model.UnionModule);
                        if (_gridIntoDetail.Count > 0) {
                            // page.Tag still points at the grid rather than the split container,
                            // so the lookup and data-source methods keep working for nested pages.
                            page.Tag = gridEx.GridControlObj;//保存控件对象
                            SplitContainer splitContainer = new SplitContainer();
                            splitContainer.Dock = DockStyle.Fill;
                            TabAddControl tabAdd = new TabAddControl();
                            tabAdd.InitTabPages(_gridIntoDetail);
                            tabAdd.Dock = DockStyle.Fill;
                            splitContainer.Panel1.Controls.Add(gridEx);
                            splitContainer.Panel2.Controls.Add(tabAdd);
                            // The panel Tags are how GridView_RowCellClick later finds this grid
                            // and its nested tabs from the page's controls.
                            splitContainer.Panel1.Tag = gridEx;
                            splitContainer.Panel2.Tag = tabAdd;
                            page.Controls.AddRange(new SplitContainer[] { splitContainer });
                            // Clicking a cell reloads the nested tabs for the focused row.
                            gridEx.GridControlObj.GridView.RowCellClick += this.GridView_RowCellClick;
                        }
                        else {
                            page.Tag = gridEx.GridControlObj;//保存控件对象
                            page.Controls.Add(gridEx);
                        }
                    }
                }
                xtc_container.TabPages.Add(page);
            }
        }

        /// <summary>
        /// 提供制定单号的查询
        /// </summary>
        public void InitTabPages(List<GridDetailModel> gridDetail,string parentValue) {
            // Same page-building flow as the other overload, but each page is scoped to one parent
            // record: read-only searches and editable grids filter on model.UnionValue =
            // parentValue. No drag wiring or nested detail tabs are built here.
            _gridDetail = gridDetail;
            xtc_container.TabPages.Clear();//去掉显示的Page
            foreach (GridDetailModel model in _gridDetail) {
                XtraTabPage page = new XtraTabPage();
                page.Text = model.DetailName;
                if (model.IsChart) {
                    ChartControlEx chart = new ChartControlEx();
                    chart.Dock = DockStyle.Fill;
                    chart.SetCharts(BaseModuleImpl.GetChartParams(model.FormKey));
                    GridExtend.SetChartRightMenus(chart, BaseModuleImpl.GetBaseGridRightMenus(model.FormKey, ModuleType.None), Model, OnGridViewRightCallBack);
                    chart.Tag = model;
                    page.Tag = chart;
                    page.Controls.Add(chart);
                }
                else if (model.IsExcel) {
                    ExcelControlEx excel = new ExcelControlEx();
                    excel.Dock = DockStyle.Fill;
                    excel.Tag = model;
                    page.Tag = excel;
                    page.Controls.Add(excel);
                }
                else {
                    // Here the search panel is docked on top and stays visible even when the model
                    // has no search.
                    if (model.IsReadOnly) {//只读 代码查询单据
                        PanelControl panelSearch = new DevExpress.XtraEditors.PanelControl();
                        panelSearch.Dock = DockStyle.Top;
                        PanelControl panelGrid = new DevExpress.XtraEditors.PanelControl();
                        panelGrid.Dock = DockStyle.Fill;
                        GridControlEx gridReadOnly = new GridControlEx();
                        gridReadOnly.Dock = DockStyle.Fill;
                        gridReadOnly.Tag = model;//保存数据
                        gridReadOnly.Parent = panelGrid;
                        gridReadOnly.Model = Model;
                        gridReadOnly.SetReadOnlyColumns(model.GridColumns, model.GridCustomColumnKey);
                        GridExtend.SetGridRightMenus(gridReadOnly, BaseModuleImpl.GetBaseGridRightMenus(model.FormKey, ModuleType.None), Model, OnGridViewRightCallBack);
                        gridReadOnly.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(model.FormKey));
                        if (model.IsSearch) {//是否显示
                            MyControl searchObj = new MyControl(model.DetailSql, gridReadOnly, null, null);//查询对象
                            // The filter is added only when both the link field and the parent
                            // value are present. Single quotes are doubled, so a value A'1 becomes
                            // " and no='A''1'" for a UnionValue of no.
                            if (!string.IsNullOrEmpty(model.UnionValue) && !string.IsNullOrEmpty(parentValue))
                                searchObj.WhereCond = string.Format(" and {0}='{1}'",model.UnionValue,parentValue.Replace("'", "''") );
                            panelSearch.Height = searchObj.InitSearchControl(BaseModuleImpl.GetCustomQueryFields(model.SystemModel.CondKey), panelSearch, null);
                        }
                        page.Tag = gridReadOnly;
                        page.Controls.AddRange(new PanelControl[] { panelSearch, panelGrid });
                    }
                    else {
                        // Unlike the other overload, the bottom model is a plain DynamicModel and
                        // no parent primary key is looked up.
                        DynamicModel gButtomModel = new DynamicModel(new string[] { model.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", model.UnionModule, "0" });
                        model.SystemModel = new ModuleModel(MainImpl.GetSystemdllTab(model.UnionModule));
                        ModuleGridEx gridEx = new ModuleGridEx();
                        gridEx.Name = "gridEx";
                        gridEx.Dock = DockStyle.Fill;
                        gridEx.OperShortMode = false;
                        gridEx.VisibleSearchPanel = model.IsSearch;
                        gridEx.VisibleOperPanel = true;
                        gridEx.ParentGridEx = ParentGridEx;
                        gridEx.ParentControlEx = ParentControlEx;
                        // Without UnionParentField, the parent key field falls back to the detail
                        // link field itself, since the parent value is passed in directly.
                        gridEx.ParentKeyField = string.IsNullOrEmpty(model.UnionParentField) ? model.UnionValue : model.UnionParentField;
                        gridEx.ParentKeyValue = parentValue;
                        gridEx.DetailKeyField = model.UnionValue;
                        gridEx.UnionKey = model.UnionValue;
                        // The grid receives the link field and the parent value both as parent key
                        // and as union key/value, so its own searches and saves can scope to that
                        // parent record.
                        gridEx.UnionValue = parentValue;
                        gridEx.InitializeControl(model.SystemModel, gButtomModel);
                        gridEx.GridControlObj.Tag = model;
                        gridEx.ControlSql = ControlSql;
                        // The auto-search here ignores _UnRefresh and runs whenever the model
                        // flags AutoRefresh.
                        if (model.AutoRefresh) gridEx.SearchObj.SearchGrid(true);
                        page.Tag = gridEx.GridControlObj;//保存控件对象
                        page.Controls.Add(gridEx);
                    }
                }
                xtc_container.TabPages.Add(page);
            }
        }

        /// <summary>
        /// 单元格点击事件
        /// </summary>
        protected void GridView_RowCellClick(object sender, RowCellClickEventArgs e) {
            // WaitForm is shown for the whole reload and hidden in finally, so it closes even when
            // loading throws. Errors are logged and shown with the exception text.
            try {
                WaitForm.ShowForm();
                XtraTabPage myPage = xtc_container.SelectedTabPage;
       
                // Only a page built with nested details holds a SplitContainer; other pages pass
                // through the loop with nothing loaded.
                foreach (System.Windows.Forms.Control item in myPage.Controls) {
                    if (item is SplitContainer) {
                        SplitContainer split = item as SplitContainer;
                        ModuleGridEx gridDetail = split.Panel1.Tag as ModuleGridEx;
                        TabAddControl tabAdd = split.Panel2.Tag as TabAddControl;
                        GridDetailModel detailModel1 = tabAdd.gridEx.Tag as GridDetailModel;
                        GridDetailModel detailModel2 = tabAdd.gridEx2.GridControlObj.Tag as GridDetailModel;

                        DataRow rowItem = gridDetail.GridControlObj.GridView.GetFocusedDataRow();
                        // ModuleGridObj must be set before GetSearchSql, which falls back to its
                        // primary key when the detail model's parent field is not in the row.
                        this.ModuleGridObj = gridDetail;
                        tabAdd.PrimaryKey = this.ModuleGridObj.ParmaryKey;
                        // Nothing reloads without a focused row or without a GridDetailModel on
                        // the first nested grid.
                        if (rowItem != null && detailModel1 != null) { 
                            string sql = GetSearchSql(detailModel1, rowItem);
                            //加载数据
                            tabAdd.gridEx.LastSearchSql = sql;
                            // The first nested grid is filled directly from the built SQL. The
                            // second stores its SQL as LastSearchSql and reruns it through its own
                            // search object.
                            tabAdd.gridEx.SetGridViewDataSource(BaseImpl.GetDataTableResult(tabAdd.gridEx.LastSearchSql), true);
                            //查询第二层
                            string sql2 = GetSearchSql(detailModel2, rowItem);
                            tabAdd.gridEx2.GridControlObj.LastSearchSql = sql2;
                            tabAdd.gridEx2.SearchObj.SearchLastGrid();
                        }
                       
                    }
                }

            } catch (Exception ex) { 
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!"+ex);
            }finally{
                WaitForm.HideForm();
            }
         
        }
        /// <summary>
        /// 获取查询SQL
        /// </summary>
        protected string GetSearchSql(GridDetailModel model, DataRow rowItem) {
            // Chooses the row column whose value links the detail: UnionParentField if the row has
            // that column, otherwise ModuleGridObj's primary key, so ModuleGridObj must already be
            // set.
            string field="";
            if (!string.IsNullOrEmpty(model.UnionParentField) && rowItem.Table.Columns.Contains(model.UnionParentField)) {
                field = model.UnionParentField;
            }else {
                field = this.ModuleGridObj.ParmaryKey;
            }
            // Read-only and chart details run their own DetailSql, while editable details run the
            // menu SQL of their system module.
            string sql = model.IsReadOnly || model.IsChart ? model.DetailSql : model.SystemModel.MenuSql;
            sql = ReplaceHelper.ReplaceRowParam(rowItem, sql);
            // The row filter is appended only to SELECT statements and only when the model names a
            // link field. For a row whose key is 7 and UnionValue bill_id, it adds " and
            // bill_id='7'" after the where condition is prepared.
            if (ReplaceHelper.IsSelect(sql) && !string.IsNullOrEmpty(model.UnionValue)) {
                sql = ReplaceHelper.ReplaceWhereCond(sql) + string.Format(" and {0}='{1}'", model.UnionValue, Convert.ToString(rowItem[field]).Replace("'", "''"));
            }
            return sql;
        }
        /// <summary>
        /// Builds one GridDetailModel per detail-page row of the module, pairing each with the
        /// report columns looked up by that row's id. A module with no detail pages yields an empty
        /// list.
        /// </summary>
        private List<GridDetailModel> GetDetails(string ModuleCode) {
            List<GridDetailModel> list = new List<GridDetailModel>();
            DataTable pages = BaseModuleImpl.GetBaseDetailPages(ModuleCode);
            foreach (DataRow item in pages.Rows) {
                DataTable customCols = ReportImpl.GetReportDetailColumns(ModuleCode, Convert.ToString(item["id"]));
                list.Add(new GridDetailModel(item, customCols, GridCustomColumnStruct.BaseDetailGridView));
            }
            return list;
        }
        /// <summary>
        /// 获取制定页面的数据
        /// </summary>
        public GridDetailModel GetGridDetailModel(XtraTabPage tabPage) {
            // Follows page.Tag to the content control and then to its Tag. Null pages, Excel pages
            // and anything without a GridDetailModel give null.
            if (tabPage == null) {
                return null;
            } else if (tabPage.Tag is GridControlEx) {
                return (tabPage.Tag as GridControlEx).Tag as GridDetailModel;
            }
            else if (tabPage.Tag is ChartControlEx) {
                return (tabPage.Tag as ChartControlEx).Tag as GridDetailModel;
            }
            return null;
        }
        /// <summary>
        /// 获取当前焦点页面
        /// </summary>
        public GridDetailModel GetFocusTabPageGridDetailModel() {
            // Reads the currently selected page of xtc_container.
            return GetGridDetailModel(xtc_container.SelectedTabPage);
        }
        /// <summary>
        /// 设置页面数据
        /// </summary>
        public void SetGridDataSource(XtraTabPage tabPage, DataTable table) {
            // Dispatches on the page's content control. Errors are logged with the page title and
            // shown rather than rethrown.
            try {
                if (tabPage == null) return;
                if (tabPage.Tag is GridControlEx) {//表格
                    SetGridViewTabPage(tabPage, table);
                }
                else if (tabPage.Tag is ChartControlEx) { //图表
                    SetChartViewTabPage(tabPage, table);
                }
            }  catch (Exception ex) {
                LogUtil.WriteError("TabPage配置错误-->" + tabPage.Text,ex);
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        /// <summary>
        /// 设置数据源，主体中需要设置最后一次查询SQL语句
        /// </summary>
        public void SetGridDataSource(DataTable table) {
            // Targets whichever page is selected now, so callers must select the intended page
            // first.
            SetGridDataSource(xtc_container.SelectedTabPage, table);
        }
        /// <summary>
        /// Binds the table and then refreshes the title and colour from the grid's row count. For
        /// three rows, a detail named Stock becomes "Stock(3)" with a red header, and zero rows
        /// give a black header.
        /// </summary>
        protected void SetGridViewTabPage(XtraTabPage tabPage, DataTable table) {
            GridControlEx gridEx = tabPage.Tag as GridControlEx;
            GridDetailModel model = gridEx.Tag as GridDetailModel;
            gridEx.SetGridViewDataSource(table, true);//填充内部数据
            //当前存在双击事件 则赋上事件
            gridEx.GridView.DoubleClick -= OnGridCompleted;
            int count = gridEx.GridView.DataRowCount;
            if (IsDragDetail && ParentGridEx != null && model.IsDrag) {
                gridEx.GridView.DoubleClick += OnGridCompleted;
            }
            tabPage.Text = model.DetailName + "(" + count + ")";
            tabPage.Appearance.Header.ForeColor = gridEx.GridView.DataRowCount > 0 ? Color.Red : Color.FromArgb(0, 0, 0);
        }
        /// <summary>
        /// Hands the table to the chart to rebuild its series.
        /// </summary>
        protected void SetChartViewTabPage(XtraTabPage tabPage, DataTable table) {
            ChartControlEx chart = tabPage.Tag as ChartControlEx;
            GridDetailModel model = chart.Tag as GridDetailModel;
            chart.CreateChart(table);
        }
        /// <summary>
        /// 功能菜单右键
        /// </summary>
        protected void OnGridViewRightCallBack(object sender, EventArgs e) {
            // Passes the right-click menu sender and arguments through to OnRightCallback
            // subscribers unchanged.
            if (_OnRightCallback != null) _OnRightCallback(sender, e);
        }
        /// <summary>
        ///整单提交
        /// </summary>
        protected void OnGridViewAllCallBack(object sender, EventArgs e) {
            // Passes the save sender and arguments through to OnAllGridCallback subscribers
            // unchanged.
            if (_OnAllGridCallback != null) _OnAllGridCallback(sender, e);
        }
        /// <summary>
        /// 双击事件，触发向上面移动
        /// </summary>
        protected void OnGridCompleted(object sender, EventArgs e) {
            // Copies the focused row of the selected page's grid into a new row of the parent
            // grid's DataTable, then selects that row and opens its editor. Any error is logged
            // and only a generic message is shown.
            try {
                XtraTabPage selectPage = xtc_container.SelectedTabPage;
                GridControlEx currentGridEx = selectPage.Tag as GridControlEx;
                DataRow[] dataRows = new DataRow[]{ currentGridEx.GridView.GetFocusedDataRow()};
                GridColumnCollection parentCols = ParentGridEx.GridView.Columns;
                DataTable parentTable = ParentGridEx.gridControl.DataSource as DataTable;
                foreach (DataRow row in dataRows) {
                    DataRow newDataRow = parentTable.NewRow();
                    foreach (GridColumn parentCol in parentCols) {
                        // The "id" column and the parent key column are never copied, so the new
                        // parent row keeps its own identity.
                        if ("id".Equals(parentCol.FieldName) || parentCol.FieldName.Equals(DrgaParentPrimaryKey)) {
                            continue;
                        } else if (row.Table.Columns.Contains(parentCol.FieldName)) {
                            newDataRow[parentCol.FieldName] = row[parentCol.FieldName];
                        } else {
                            // Parent columns missing from the detail row get the column's
                            // configured default value, and stay empty when no default is set.
                            GridColumnModel myModel = parentCol.Tag as GridColumnModel;
                            string def = BaseImpl.GetDefaultValue(myModel.DefaultValue, "", null);
                            if (!string.IsNullOrEmpty(myModel.DefaultValue)) {//默认值
                                newDataRow[parentCol.FieldName] = def;
                            }
                        }
                    }
                    parentTable.Rows.Add(newDataRow);
                }
                //选中刚才附加的行
                ParentGridEx.GridView.ClearSelection();
                // The new row is the last row of the parent table, so selecting Rows.Count - 1
                // focuses it.
                GridExtend.SelectRowHandler(ParentGridEx.GridView, parentTable.Rows.Count - 1);
                ParentGridEx.GridView.UpdateCurrentRow(); //保存编辑内容 
                ParentGridEx.GridView.ShowEditor();//显示光标
            } catch (Exception ex) {
                LogUtil.WriteError("表格双击移动错误", ex);
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }
        /// <summary>
        /// touch表格拖拽移动事件
        /// </summary>
        protected void OnDragGridCompleted(object sender, GridDragGridArgs e) {
            // Returns quietly when nothing was dragged or there is no parent grid to receive rows.
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0 || ParentGridEx == null) return;
            try {
                // Same column-copying rule as the double-click path, but for every dragged row and
                // only after the user confirms.
                if (MessageUtil.Show(ResourceKeys.DragSelectRow, MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    GridColumnCollection parentCols = ParentGridEx.GridView.Columns;
                    DataTable parentTable = ParentGridEx.gridControl.DataSource as DataTable;
                    foreach (DataRow row in e.GridViewSelectRows) {
                        DataRow newDataRow = parentTable.NewRow();
                        foreach (GridColumn parentCol in parentCols) {
                            if ("id".Equals(parentCol.FieldName) || parentCol.FieldName.Equals(DrgaParentPrimaryKey)) {
                                continue;
                            } else if (row.Table.Columns.Contains(parentCol.FieldName)) {
                                newDataRow[parentCol.FieldName] = row[parentCol.FieldName];
                            }
                            else {
                                GridColumnModel myModel = parentCol.Tag as GridColumnModel;
                                string def = BaseImpl.GetDefaultValue(myModel.DefaultValue, "", null);
                                if (!string.IsNullOrEmpty(myModel.DefaultValue)) {//默认值
                                    newDataRow[parentCol.FieldName] = def;
                                }
                            }
                        }
                        parentTable.Rows.Add(newDataRow);
                    }
                    //选中刚才附加的行
                    ParentGridEx.GridView.ClearSelection();
                    // Each new row is appended, so after the loop the last row in the table is the
                    // last row copied, and it is the one focused.
                    GridExtend.SelectRowHandler(ParentGridEx.GridView, parentTable.Rows.Count - 1);
                    ParentGridEx.GridView.UpdateCurrentRow(); //保存编辑内容 
                    ParentGridEx.GridView.ShowEditor();//显示光标
                }
            } catch (Exception ex) {
                LogUtil.WriteError("表格拖拽错误", ex);
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }
        /// <summary>
        /// Disposes designer components when disposing and then hands over to the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a fill-docked xtraTabControl1 with two placeholder pages. The pages
        /// built at runtime go into xtc_container instead.
        /// </summary>
        private void InitializeComponent() {
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.xtraTabPage2 = new XtraTabPage();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new Size(750, 502);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new Size(743, 466);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(293, 264);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // TabIntoControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "TabIntoControl";
            this.Size = new Size(750, 502);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
