/*
 * Shows one module in four linked areas: a top-left query grid, a main grid in the upper-right tab
 * set, a bottom-left grid filtered by the top-left row, and bottom-right detail tabs filtered by
 * the selected main or bottom-left row. OnLoad must run first. It reads the module's detail-page
 * rows, splits them by orderId between the two left grids and the detail tabs, adds one tab per
 * attachment module and wires the grid events. Clicks and focus changes build SQL through
 * GetSearchSql and load the dependent grids. Each SQL is kept as LastSearchSql so RefreshAllGrid
 * can replay it. Finished drags send each dropped row to a server-side refresh, and splitter
 * positions are saved per module code in an INI file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using DevExpress.XtraTab;
using Talsanix.Util;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;


namespace Talsanix.PubModuleDetail3
{
    /// <summary>
    /// 含表格菜单页面控件
    /// </summary>
    public class ProductionMain : UserControl
    {
        // 左侧启用查询窗体
        public DataRow LeftRowObj;
        // 明细
        public List<GridDetailModel> GridDetailModelObjs;

        /// <summary>
        /// 是否在显示详细页面时拖拽生成
        /// </summary>
        public bool IsDragDetail = false;

        /// <summary>
        /// System model of the left-side module, set in InitializeLeft; each qualifying detail-page
        /// row overwrites it, so it holds the last row processed. SearchLeftObj_OnSearchBefore
        /// reads its MenuSql.
        /// </summary>
        public ModuleModel MoudleLeftObj;
        /// <summary>
        /// Grid column definitions of the last left-side module, used to set read-only columns on
        /// the left grids.
        /// </summary>
        private DataTable _gridColumns = new DataTable();
  
        // 数据模型
        public DynamicModuleDetailModel Model;
 
        // 查询控件
        public MyControl SearchLeftObj;

        // 编码
        private string _primaryLeftKey;
        
        /// <summary>
        /// Grid that most actions treat as "the main grid". It starts as mg_control and is switched
        /// by Tab_additional_SelectedPageChanged to the grid of the selected upper-right page, so
        /// drags, the right-click reload and the fallback key in GetSearchSql follow the active
        /// page.
        /// </summary>
        public ModuleGridEx ModuleGridObj;
        public XtraTabControl TabObj;
        /// <summary>
        /// Bottom-right tab host (tcButtom); TabObj is its inner tab control, whose pages each
        /// carry a detail grid in Tag.
        /// </summary>
        public TabIntoControl TabIntoObj;
        /// <summary>
        /// Blocks the splitter handlers from writing to the INI file while OnLoad is still laying
        /// out the control.
        /// </summary>
        private bool _isInitFinish = false;
        private string _keyValue;
        /// <summary>
        /// Set after the first orderId -9..-1 row is handled, so InitializeLeft ignores any later
        /// rows in that range.
        /// </summary>
        private bool Leftfirst;
        /// <summary>
        /// Module code of the bottom-left grid (orderId below -9), passed to
        /// ProduceImpl.DragRefresh as the relation module.
        /// </summary>
        private string LeftBoottomModel;

        /// <summary>
        /// Built from the system row for Model.ModuleCode in OnLoad; GetBaseAttachPage uses its
        /// MenuText as the first upper-right tab's title.
        /// </summary>
        public ModuleModel SysModel { get; private set; }//系统信息

        public List<DataRow> DataItem = new List<DataRow>();
        public ProductionMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 对象初始加载
        /// </summary>
        /// <param name="Model"></param>
        public void OnLoad(DynamicModuleDetailModel Model)
        {
            WaitForm.ShowForm();
            try
            {
                _isInitFinish = false;
                gridleftTop.GridView.RowCellClick += GridViewLeft_RowCellClick;
                gridleftTop.GridView.FocusedRowChanged += OnGridViewLeftFocusedRowChanged;
                gridLeftButtom.GridView.RowCellClick += GridView_RowCellClick;
                ModuleGridObj = mg_control;
                TabIntoObj = tcButtom;
                TabObj = TabIntoObj.TabControlObj;

                gridleftTop.GridView.BestFitColumns();
                gridLeftButtom.GridView.BestFitColumns();
                // 数据传入
                this.Model = Model;
                // 获取明细表
                GridDetailModelObjs = GetDetails(Model.ModuleCode);
                // 系统表对象
                DataRow systemRow = MainImpl.GetSystemdllTab(Model.ModuleCode);
                SysModel = new ModuleModel(systemRow);
                DataRow menuRow = BaseImpl.GetMenuConfigTab(Model.ModuleId);
                // A menu entry that points at the detail-search DLL turns on detail-search mode
                // before mg_control is initialised. That order matters, because InitializeControl
                // receives the flag through Model.
                if (menuRow["DllFileName"].Equals("Talsanix.PubModuleDetailSearch3.dll"))
                    Model.IsDetailSearch = true;
                // 初始化表格操作区
                mg_control.InitializeControl(SysModel, Model);

                mg_control.SearchObj.SearchGrid(true);



                // 初始化左侧
                InitializeLeft();
                // InitializeLeft creates SearchLeftObj only when a row with orderId from -9 to -1
                // exists.
                if (SearchLeftObj != null) SearchLeftObj.OnDataSourceBindCallBack += OnControlObjOnDataSourceBindCallBack;
                // Builds the detail tabs. The drag bindings below loop over TabObj.TabPages, so
                // they only see tabs created by this call.
                InitializePages(mg_control);
                // Drag bindings, attachment tabs, tab styling and splitter restoring all happen
                // only when the user may operate on a base module. Outside this branch the first
                // upper-right page keeps a null Tag, and stored splitter positions are not
                // restored.
                if (Model.HasOperPrivilege() && Model.IsBaseModule)
                {
                    // Rows dragged from the main grid can be dropped on the bottom-left grid or on
                    // any detail-tab grid; each binding reports to OnDragGridCompleted.
                    var dragModel = new GridDragGrid(ModuleGridObj.GridControlObj.GridView, gridLeftButtom.GridView);
                    dragModel.OnDragComplete += OnDragGridCompleted;
                    foreach (XtraTabPage tab in TabObj.TabPages)
                    {
                        if (tab.Tag is GridControlEx)
                        {
                            dragModel = new GridDragGrid(ModuleGridObj.GridControlObj.GridView, (tab.Tag as GridControlEx).GridView);
                            dragModel.OnDragComplete += OnDragGridCompleted;
                        }
                    }

                    // The first page's Tag points at mg_control, so
                    // Tab_additional_SelectedPageChanged restores the main grid when the user
                    // switches back to this page.
                    XtraTabPage tabPage = Tab_additional.TabPages[0];
                    (tabPage.Tag) = mg_control;

                    XtraTabPage tabbutton = Tab_Bottom.TabPages[0];
                    (tabPage.Tag) = mg_control;
                    (tabbutton.Tag) = tcButtom;

                    // Attachment pages are added before SetTabPageStyle, which hides the
                    // upper-right tab header only when no attachment page was added.
                    GetBaseAttachPage();
                    SetTabPageStyle();
                    InitSpliterPosition();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                throw;
            }
            finally
            {
                // The flag is raised only after the restore in InitSpliterPosition, so restored or
                // designer positions are not written back to the INI file. It is raised even when
                // loading fails, and so is the wait form hidden.
                _isInitFinish = true;
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 初始化拆分位置
        /// </summary>
        private void InitSpliterPosition()
        {
            // Keys are built from the module code, so each module keeps its own layout; for a
            // module code "M1" the key is Production_SplitterPositionMain_M1. A non-numeric stored
            // value makes Convert.ToInt32 throw, and the exception reaches OnLoad's catch.
            string val = IniHelper.Read($"Production_SplitterPositionMain_{Model.ModuleCode}");
            if (!string.IsNullOrEmpty(val))
                splitContainerControl1.SplitterPosition = Convert.ToInt32(val);

            string valLeft = IniHelper.Read($"Production_spliterPositionTop_{Model.ModuleCode}");
            if (!string.IsNullOrEmpty(valLeft))
                splitLeftControl.SplitterPosition = Convert.ToInt32(valLeft);

            string valBottom = IniHelper.Read($"Production_spliterPositionBotton_{Model.ModuleCode}");
            if (!string.IsNullOrEmpty(valBottom))
                splitBottomControl.SplitterPosition = Convert.ToInt32(valBottom);
        }

        /// <summary>
        /// 拆分条位置变动项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer_SplitterPositionChanged(object sender, EventArgs e)
        {
            // Splitter moves caused by the designer defaults or by InitSpliterPosition happen
            // while this flag is false and are not saved.
            if (_isInitFinish)
            {
                IniHelper.Write($"Production_SplitterPositionMain_{Model.ModuleCode}", $"{splitContainerControl1.SplitterPosition}");
            }
        }
        /// <summary>
        /// Saves the top split (query grid against upper-right tabs) under the module's Top key.
        /// </summary>
        private void splitContainerTop_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish)
            {
                IniHelper.Write($"Production_spliterPositionTop_{Model.ModuleCode}", $"{splitLeftControl.SplitterPosition}");
            }
        }

        /// <summary>
        /// Saves the bottom split (bottom-left grid against detail tabs) under the module's Botton
        /// key.
        /// </summary>
        private void splitContainerBotton_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish)
            {
                IniHelper.Write($"Production_spliterPositionBotton_{Model.ModuleCode}", $"{splitBottomControl.SplitterPosition}");
            }
        }

        /// <summary>
        /// Re-runs the left search each time the search control signals a data-source bind, so the
        /// top-left grid and the main grid filter follow it.
        /// </summary>
        private void OnControlObjOnDataSourceBindCallBack(object sender, EventArgs e)
        {
            SearchLeftObj_OnSearchBefore(null, null);
        }

        /// <summary>
        /// Links the main grid to the top-left grid as its parent when the module has a left tree
        /// field. fieldsqlid becomes the parent key field and fieldname the field that joins them.
        /// Without such a row the main grid is left unlinked.
        /// </summary>
        protected void SetLeftGridView()
        {
            LeftRowObj = BaseModuleImpl.GetBaseLeftTreeField(Model.ModuleCode);
            if (LeftRowObj != null)
            {
                ModuleGridObj.ParentKeyField = string.Concat(LeftRowObj["fieldsqlid"]);
                ModuleGridObj.ParentUnionField = string.Concat(LeftRowObj["fieldname"]);
                ModuleGridObj.LeftGridEx = gridleftTop;
                ModuleGridObj.ParentGridEx = gridleftTop;
            }
        }
        /// <summary>
        /// 刷新左侧和主表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RefreshAllGrid(object sender, EventArgs e)
        {
            // Replays the last SQL stored on each left grid rather than rebuilding it, so filters
            // from the last row selection or search stay in force.
            gridleftTop.SetGridViewDataSource(BaseImpl.GetDataTableResult(gridleftTop.LastSearchSql));
            gridLeftButtom.SetGridViewDataSource(BaseImpl.GetDataTableResult(gridLeftButtom.LastSearchSql));
            ModuleGridObj.SearchObj.SearchLastGrid();
        }

        /// <summary>
        /// 设置页签样式
        /// </summary>
        private void SetTabPageStyle()
        {
            // With only the designer's default page, the header shows no choice to make, so it is
            // hidden. For example, two attachment modules give three pages and a visible header.
            Tab_additional.ShowTabHeader =
                (Tab_additional.TabPages.Count == 1 ? DefaultBoolean.False : DefaultBoolean.Default);
            Tab_Bottom.ShowTabHeader = DefaultBoolean.False;
        }

        /// <summary>
        /// 初始化获取数据
        /// </summary>
        private void InitializeLeft()
        {
            // Detail-page rows are routed by orderId. Below -9 (e.g. -12) configures the
            // bottom-left grid, -9 to -1 (e.g. -3) the top-left grid and its query panel, and 0 or
            // more (e.g. 2) become bottom-right tabs in InitializePages. int.Parse throws if
            // orderId is not an integer.
            DataTable bottomPages = BaseModuleImpl.GetBaseDetailPages(Model.ModuleCode);
            foreach (DataRow row in bottomPages.Rows)
            {
                if (int.Parse(string.Concat(row["orderId"])) < -9)
                {
                    DataTable detailColumns = ReportImpl.GetReportDetailColumns(Model.ModuleCode, string.Concat(row["id"]));
                    MoudleLeftObj = new ModuleModel(MainImpl.GetSystemdllTab(string.Concat(row["UnionModule"])));
                    _gridColumns = BaseModuleImpl.GetBaseGridColumns(string.Concat(row["UnionModule"]));
                    // Each row below -9 overwrites the bottom-left grid's columns, Tag model and
                    // LeftBoottomModel, so the last such row wins.
                    gridLeftButtom.SetReadOnlyColumns(_gridColumns, GridCustomColumnStruct.BaseMainGridView + MoudleLeftObj.FormKey);
                    // The Tag model is what the top-left row handlers read to build the
                    // bottom-left grid's SQL.
                    gridLeftButtom.Tag = new GridDetailModel(row, detailColumns, GridCustomColumnStruct.BaseDetailGridView);
                    LeftBoottomModel = string.Concat(row["UnionModule"]);
                }

                else if (int.Parse(string.Concat(row["orderId"])) <= -1 && int.Parse(string.Concat(row["orderId"])) >= -9)
                {
                    if (Leftfirst)
                    {
                        continue;
                    }
                    DataTable detailColumns = ReportImpl.GetReportDetailColumns(Model.ModuleCode, string.Concat(row["id"]));
                    // This Tag model is read by SearchLeftObj_OnSearchBefore for its UnionValue
                    // field. It is always set together with SearchLeftObj, so a live search
                    // control always has it.
                    gridleftTop.Tag = new GridDetailModel(row, detailColumns, GridCustomColumnStruct.BaseDetailGridView);
                    // 明细对象MyControl
                    MoudleLeftObj = new ModuleModel(MainImpl.GetSystemdllTab(string.Concat(row["UnionModule"])));
                    _gridColumns = BaseModuleImpl.GetBaseGridColumns(string.Concat(row["UnionModule"]));
                    gridleftTop.SetReadOnlyColumns(_gridColumns, GridCustomColumnStruct.BaseMainGridView + MoudleLeftObj.FormKey);

                    // The search control runs the left module's menu SQL against gridleftTop.
                    SearchLeftObj = new MyControl(MoudleLeftObj.MenuSql, gridleftTop);
                    DataTable myControls = BaseModuleImpl.GetCustomQueryFields(MoudleLeftObj.CondKey);
                    SearchLeftObj.ModuleId = 0;
                    SearchLeftObj.RememberRow = true;
                    // Both the left search and the drag action index rows by _primaryLeftKey, so it
                    // is set with or without custom query fields.
                    _primaryLeftKey = BaseImpl.GetBasePrimaryKey(string.Concat(row["UnionModule"]));
                    if (myControls != null && myControls.Rows.Count > 0)
                    {
                        // The designer's placeholder label, combo, text box and button are removed
                        // only when custom query fields exist; otherwise they stay on the panel.
                        panelControl1.Controls.Clear();
                        SearchLeftObj.InitSearchControl(myControls, panelControl1);
                        SearchLeftObj.OnSearchBeforeCallBack += SearchLeftObj_OnSearchBefore;
                        if (SearchLeftObj.ControlModels != null && SearchLeftObj.ControlModels.Count > 0)
                        {
                            BaseUserControl firstControl = SearchLeftObj.FindControl(SearchLeftObj.ControlModels[0].FieldName);
                            // Every control created for a query field is enabled, along with the
                            // search button; fields whose control cannot be found are skipped.
                            foreach (ControlModel controlModel in SearchLeftObj.ControlModels)
                            {
                                BaseUserControl control = SearchLeftObj.FindControl(controlModel.FieldName);
                                if ((control) != null)
                                {
                                    control.Enabled = true;
                                }
                            }
                            SearchLeftObj.ButtonObj.Enabled = true;
                        }
                    }

                    Leftfirst = true;
                }
            }
        }

        /// <summary>
        /// 初始化页面关联关系
        /// </summary>
        /// <param name="gridEx"></param>
        protected void InitializePages(ModuleGridEx gridEx)
        {
            InitilizeGridViewEvent();
            // 对象准备
            TabIntoObj.Model = gridEx.Model;
            // The parent primary key handed to the tab host comes from the system row of the
            // grid's own module, and the tabs use it when rows are dragged onto them.
            DataRow menuRow = MainImpl.GetSystemdllTab(gridEx.Model.ModuleCode);
            //菜单信息
            ModuleModel menuModel = new ModuleModel(menuRow);
            TabIntoObj.DrgaParentPrimaryKey = menuModel.ParmaryKey;
            TabIntoObj.IsDragDetail = IsDragDetail;
            TabIntoObj.ParentGridEx = gridEx.GridControlObj;
            // 具体页签
            TabIntoObj.InitTabPages(GridDetailModelObjs.Where(o => o.Orderid >= 0).ToList());
            TabIntoObj.OnRightCallback += OnGridViewRightCallBack;
        }

        /// <summary>
        /// Reloads only the currently selected detail tab, using the focused row of whichever grid
        /// is ModuleGridObj at that moment.
        /// </summary>
        protected void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            DataRow rowItem = ModuleGridObj.GridControlObj.GridView.GetFocusedDataRow();
            SetDetailGridDataSource(TabObj.SelectedTabPage, rowItem);
        }

        /// <summary>
        /// 选中改变
        /// </summary>
        protected void InitilizeGridViewEvent()
        {
            // In drag-detail mode no selection events are wired, so the tabs are not filled
            // automatically by the main grid's selection.
            if (IsDragDetail)
            {
                return;
            }
            // Base modules refresh the detail tabs on every click and focus change; other modules
            // refresh them only on double-click.
            if (Model.IsBaseModule)
            {
                // 表格编辑器
                ModuleGridObj.GridControlObj.GridView.RowCellClick += GridView_RowCellClick;
                ModuleGridObj.GridControlObj.GridView.FocusedRowChanged += OnGridViewFocusedRowChanged;
            }
            else
            {
                ModuleGridObj.GridControlObj.GridView.DoubleClick += OnGridViewDoubleClick;
            }
        }

        /// <summary>
        /// 双击明细数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnGridViewDoubleClick(object sender, EventArgs e)
        {
            // Unlike the other handlers, a failure here is only logged and no message is shown to
            // the user.
            try
            {
                WaitForm.ShowForm();
                GridView gridView = sender as GridView;
                DataRow rowItem = gridView.GetFocusedDataRow();
                SetDetailGridDataSource(rowItem: rowItem);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        /// <summary>
        /// 明细数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridView gridView = sender as GridView;
                DataRow rowItem = gridView.GetFocusedDataRow();
                // With no focused row, rowItem is null and SetDetailGridDataSource clears every
                // detail tab to an empty table.
                SetDetailGridDataSource(rowItem: rowItem);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// Same logic as GridViewLeft_RowCellClick. The bottom-left grid is reloaded from the
        /// focused top-left row whether focus moved by keyboard or by click.
        /// </summary>
        protected void OnGridViewLeftFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridDetailModel model = gridLeftButtom.Tag as GridDetailModel;
                // SystemModel is rebuilt from UnionModule on each call because GetSearchSql reads
                // its MenuSql for editable detail models.
                if (model != null)
                    model.SystemModel = new ModuleModel(MainImpl.GetSystemdllTab(model.UnionModule));
                DataRow rowItem = gridleftTop.GridView.GetFocusedDataRow();
                if (rowItem != null && model != null)
                {
                    string searchSql = GetSearchSql(model, rowItem);
                    // Storing the SQL first lets RefreshAllGrid reload the bottom-left grid with
                    // the same filter later.
                    gridLeftButtom.LastSearchSql = searchSql;
                    gridLeftButtom.SetGridViewDataSource(BaseImpl.GetDataTableResult(gridLeftButtom.LastSearchSql));
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// Shared by the main grid, attachment grids and the bottom-left grid; the focused row of
        /// whichever grid raised the event drives the detail tabs.
        /// </summary>
        protected void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridView gridView = sender as GridView;
                DataRow rowItem = gridView.GetFocusedDataRow();
                SetDetailGridDataSource(rowItem: rowItem);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        /// <summary>
        /// Mirror of OnGridViewLeftFocusedRowChanged, wired to RowCellClick so that clicking the
        /// already focused row also reloads the bottom-left grid.
        /// </summary>
        protected void GridViewLeft_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridDetailModel model = gridLeftButtom.Tag as GridDetailModel;
                if (model != null)
                    model.SystemModel = new ModuleModel(MainImpl.GetSystemdllTab(model.UnionModule));
                DataRow rowItem = gridleftTop.GridView.GetFocusedDataRow();
                if (rowItem != null && model != null)
                {
                    string searchSql = GetSearchSql(model, rowItem);
                    gridLeftButtom.LastSearchSql = searchSql;
                    gridLeftButtom.SetGridViewDataSource(BaseImpl.GetDataTableResult(gridLeftButtom.LastSearchSql));
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 填充详细DataGrid
        /// </summary>
        public void SetDetailGridDataSource(XtraTabPage tabPage = null, DataRow rowItem = null)
        {
            // Given a page, only that page is reloaded, and a null row then leaves it untouched.
            // Without a page every tab is reloaded, or cleared when rowItem is null.
            if (tabPage != null)
            {
                SetTabPageDataSource(tabPage, rowItem);
            }
            else
            {
                foreach (XtraTabPage item in TabObj.TabPages)
                {
                    if (rowItem != null && item != null)
                    {
                        SetTabPageDataSource(item, rowItem);
                    }
                    else
                    {
                        SetTabPageDataSource(item, isNull: true);
                    }
                }
            }
        }

        /// <summary>
        /// 填充页面数据
        /// </summary>
        /// <param name="tabPage"></param>
        /// <param name="rowItem"></param>
        protected void SetTabPageDataSource(XtraTabPage tabPage, DataRow rowItem = null, bool isNull = false)
        {
            // Clearing binds a new empty DataTable, so the page shows no rows rather than stale
            // ones.
            if (isNull)
            {
                TabIntoObj.SetGridDataSource(tabPage, new DataTable());
                return;
            }

            // Pages without a detail model, or calls without a row, leave the page's data
            // unchanged.
            GridDetailModel model = TabIntoObj.GetGridDetailModel(tabPage);
            if (rowItem != null && model != null)
            {
                string searchSql = GetSearchSql(model, rowItem);

                // 记录最后一次加载的数据源
                if ((tabPage.Tag) is GridControlEx)
                {
                    (tabPage.Tag as GridControlEx).LastSearchSql = searchSql;
                }

                TabIntoObj.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(searchSql));
            }
        }

        /// <summary>
        /// Reloads a bottom page by re-running the SQL last recorded on its grid, without
        /// recomputing any filter.
        /// </summary>
        protected void SetRightDataSource(XtraTabPage tabPage)
        {
            GridDetailModel model = tcButtom.GetGridDetailModel(tabPage);
            tcButtom.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult((tabPage.Tag as GridControlEx).LastSearchSql));
           
        }


        /// <summary>
        /// 获取查询SQL
        /// </summary>
        /// <param name="model"></param>
        /// <param name="rowItem"></param>
        /// <returns></returns>
        protected string GetSearchSql(GridDetailModel model, DataRow rowItem)
        {
            // The parent field is the model's UnionParentField when set and present in the row's
            // table; otherwise it falls back to the primary key of the current ModuleGridObj, even
            // when the row comes from a left grid.
            var parentFieldMaster = model.UnionParentField;
            var parentFieldMaster1 = ModuleGridObj.ParmaryKey;

            string parentUnionField = ((string.IsNullOrEmpty(parentFieldMaster) ||
                                      !rowItem.Table.Columns.Contains(parentFieldMaster))
                ? parentFieldMaster1
                : parentFieldMaster);
            // Read-only and chart pages use their own DetailSql; editable pages use the linked
            // module's menu SQL, which the row handlers set through SystemModel.
            string searchSql = (model.IsReadOnly || model.IsChart) ? model.DetailSql : model.SystemModel.MenuSql;
            // Row values are substituted into the SQL before the join filter is appended.
            searchSql = ReplaceHelper.ReplaceRowParam(rowItem, searchSql);
            // The join filter is added only to select statements that have a UnionValue column.
            // For example, UnionValue "OrderNo" and row value A'1 give " and OrderNo='A''1'", with
            // single quotes doubled. If the parent field is missing from the row, " and 1<>1"
            // makes the query return no rows.
            if (ReplaceHelper.IsSelect(searchSql) && !string.IsNullOrEmpty(model.UnionValue))
            {
                string where = rowItem.Table.Columns.Contains(parentUnionField)
                    ? string.Format(" and {0}='{1}'", model.UnionValue, string.Concat(rowItem[parentUnionField]).Replace("'", "''"))
                    : " and 1<>1";
                searchSql = ReplaceHelper.ReplaceWhereCond(searchSql) + where;
            }

            return searchSql;
        }

     

        /// <summary>
        /// Builds one detail model per detail-page row, for every orderId and in the order
        /// returned. InitializePages later filters these to orderId 0 or more.
        /// </summary>
        private List<GridDetailModel> GetDetails(string ModuleCode)
        {
            List<GridDetailModel> models = new List<GridDetailModel>();
            DataTable bottomPages = BaseModuleImpl.GetBaseDetailPages(ModuleCode);
            foreach (DataRow row in bottomPages.Rows)
            {
                DataTable detailColumns = ReportImpl.GetReportDetailColumns(ModuleCode, string.Concat(row["id"]));
                models.Add(new GridDetailModel(row, detailColumns, GridCustomColumnStruct.BaseDetailGridView));
            }

            return models;
        }

        #region 子表附件、模块。等菜单配置不为0的显示出来

        /// <summary>
        /// 获取附件界面,用于大于0的配置,并显示
        /// </summary>
        private void GetBaseAttachPage()
        {
            // Each attachment row adds a page to the upper-right tab set holding a grid of the
            // attached module, wired like the main grid.
            DataTable attachTable = BaseModuleImpl.GetBaseAttach(Model.ModuleCode);
            if (attachTable.Rows.Count > 0)
            {
                // The first page is renamed only when at least one attachment exists; otherwise it
                // keeps the designer title.
                this.xtraTabPage1.Text = SysModel.MenuText;//面板的标题等于编辑器的标题

                foreach (DataRow item in attachTable.Rows)
                {
                    DataRow dr = MainImpl.GetSystemdllTab(item["unionModule"] + "");
                    ModuleModel mm = new ModuleModel(dr);
                    //如果对象为null，就不生成页签;
                    if (mm == null)
                        continue;
                    //生成页签;
                    XtraTabPage attachPage = new XtraTabPage();
                    attachPage.Text = item["AttachName"] + "";
                    ModuleGridEx grid = new ModuleGridEx();
                    grid.Name = "modegridEx";
                    grid.Dock = DockStyle.Fill;
                    // The attached module is opened under the current user's id and name, with its
                    // module code taken from the row.
                    DynamicModuleModel dm = new DynamicModuleModel(new string[] { "0", ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", item["unionModule"] + "", "0" });
                    grid.InitializeControl(mm, dm);
                    // Each attachment grid runs its own initial search as soon as it is created,
                    // before the page is shown.
                    grid.SearchObj.SearchGrid(true);
                    if (dm.HasOperPrivilege() && dm.IsBaseModule)
                    {
                        // The detail tabs already exist here because InitializePages ran earlier
                        // in OnLoad, so the attachment grid can be bound to each of their grids.
                        var dragModel = new GridDragGrid(grid.GridControlObj.GridView, gridLeftButtom.GridView);
                        dragModel.OnDragComplete += OnDragGridCompleted;
                        foreach (XtraTabPage tab in TabObj.TabPages)
                        {
                            if (tab.Tag is GridControlEx)
                            {
                                dragModel = new GridDragGrid(grid.GridControlObj.GridView, (tab.Tag as GridControlEx).GridView);
                                dragModel.OnDragComplete += OnDragGridCompleted;
                            }
                        }
                    }

                    attachPage.Controls.Add(grid);
                    // Tab_additional_SelectedPageChanged reads this Tag to make the grid the
                    // current ModuleGridObj.
                    attachPage.Tag = grid;    //缓存一份
                    Tab_additional.TabPages.Add(attachPage);

                    // In drag-detail mode the page is kept but its grid does not drive the detail
                    // tabs.
                    if (IsDragDetail)
                    {
                        continue;
                    }
                    if (dm.IsBaseModule)
                    {
                        // 表格编辑器
                        grid.GridControlObj.GridView.RowCellClick += GridView_RowCellClick;
                        grid.GridControlObj.GridView.FocusedRowChanged += OnGridViewFocusedRowChanged;
                    }
                    else
                    {
                        grid.GridControlObj.GridView.DoubleClick += OnGridViewDoubleClick;
                    }

                }

            }

        }

        #endregion

        #region 表格拖拽切换

        /// <summary>
        /// Runs after a drag between linked grids. Each dropped row is related to the focused
        /// bottom-left row by ProduceImpl.DragRefresh, and the outcome is reported. Nothing happens
        /// when no rows were dropped or no bottom-left row is focused.
        /// </summary>
        protected void OnDragGridCompleted(object sender, GridDragGridArgs e)
        {
            string extraMessage = string.Empty;
            string msg = string.Empty;
            int code = 0;
            DataRow rowItem = gridLeftButtom.GridView.GetFocusedDataRow();
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0 || rowItem == null)
                return;
            // The grid on the selected upper-right page gives the module code and primary key of
            // the dropped rows.
            XtraTabPage tabPage = Tab_additional.SelectedTabPage;
            foreach (System.Windows.Forms.Control ct in tabPage.Controls)
            {
                if (ct.GetType().Name == "ModuleGridEx")
                {
                    ModuleGridEx grid = ct as ModuleGridEx;
                    try
                    {
                        // codes starts as all zeros, so a row whose DragRefresh call threw is
                        // counted as a failure. For three rows with results {1, 0, 1}, the message
                        // reports 2 successes and 1 failure on two lines.
                        int[] codes = new int[e.GridViewSelectRows.Length];
                        string primaryKey = grid.ParmaryKey;
                        for (int i = 0; i < e.GridViewSelectRows.Length; i++)
                        {
                            DataRow dr = e.GridViewSelectRows[i];
                            try
                            {
                                // code and msg are out parameters overwritten on every call, so
                                // only the last row's msg is parsed below.
                                codes[i] = ProduceImpl.DragRefresh(grid.Model.ModuleCode, primaryKey,
                                    string.Concat(dr[primaryKey]), LeftBoottomModel, _primaryLeftKey,
                                    string.Concat(rowItem[_primaryLeftKey]), out code, out msg);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.Instance.WriteError(ex);
                                MessageUtil.Show("表格拖拽出错!" + ex);
                            }
                        }

                        var countOne = codes.Contains(1) ? codes.Where(x => x == 1).Count() : 0;
                        var countZore = codes.Contains(0) ? codes.Where(x => x == 0).Count() : 0;
                        string message = string.Empty;
                        string filekey = string.Empty;
                        string paramKey = string.Empty;
                        if (countOne > 0)
                            message = string.Format(ResourceKeys.DragSuccessCount, countOne);
                        if (countZore > 0)
                            message += (countOne > 0 ? "\r\n" : "") + string.Format(ResourceKeys.DragFaultCount, countZore);
                        if (!string.IsNullOrEmpty(message))
                            MessageUtil.Show(message);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            // msg is expected as "tipmsg=…;filepath=…;params=…". With fewer than
                            // three parts the whole msg is shown as the tip and filekey stays
                            // empty, so no follow-up file is opened.
                            string[] items = msg.Split(';');
                            if (items != null && items.Length > 2)
                            {
                                msg = items[0].Replace("tipmsg=", "");
                                filekey = items[1].Replace("filepath=", "");
                                paramKey = items[2].Replace("params=", "");
                            }
                            if (!string.IsNullOrEmpty(msg))
                                MessageUtil.Show(msg);
                            // A .dll path opens a form described by the params part; a .lsp path
                            // is loaded from the library folder with params passed through.
                            if (filekey.Contains(".dll"))
                            {
                                GetMsgParamters(paramKey);
                            }
                            if (filekey.Contains(".lsp"))
                            {
                                DelphiHelper.LoadDelphiDll(PubUtil.AbsolutelyLibPath + filekey, "", "", paramKey, "", 0, "");
                            }
                        }
                        // The detail tabs are reloaded for the focused bottom-left row so the new
                        // links show at once.
                        DataRow rowItem1 = gridLeftButtom.GridView.GetFocusedDataRow();
                        SetDetailGridDataSource(rowItem: rowItem1);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Instance.WriteError(ex);
                        MessageUtil.Show(ResourceKeys.OperFault);
                    }
                }
            }
        }
        /// <summary>
        /// Opens a modal form from a "module=" parameter string. After the single '=' the value is
        /// split on '^': part 1 is the DLL, part 2 the title, part 3 a type code, and parts 4-13
        /// are optional arguments. Part 0 is not used.
        /// </summary>
        private void GetMsgParamters(string msgs)
        {
            if (msgs.Contains("module="))
            {
                string moduleCode = msgs;

                var msgValues = moduleCode.Split('=');
                // More than one '=' in the string also fails this check, since the split then
                // yields extra parts.
                if (msgValues.Length != 2)
                {
                    MessageUtil.Show(ResourceKeys.ProcNameSettingFault);
                }
                else
                {
                    string[] vmodule = msgValues[1].Split('^');
                    if (vmodule.Length < 4)
                        MessageUtil.Show(ResourceKeys.ExcuteMoudleFail);
                    else
                    {
                        string dll_name = vmodule[1];
                        string title = vmodule[2];
                        string c_type = vmodule[3];
                        // Three specific lowercase DLL names are redirected to one shared add-form
                        // DLL. The comparison is case-sensitive, so other spellings load as given.
                        if ("talsanix.pubadd3.dll".Equals(dll_name) || "talsanix.pubadd2.dll".Equals(dll_name) || "talsanix.pubadd4.dll".Equals(dll_name))
                            dll_name = "Talsanix.PubAdd.dll";
                        List<string> models = new List<string>();
                        // Missing arguments are padded with empty strings. For
                        // "module=x^a.dll^Title^2^p1", models[0] is "p1", the other nine are empty
                        // and the type code is "2".
                        for (int i = 4; i < 14; i++)
                        {
                            models.Add(vmodule.Length > i ? vmodule[i] : "");
                        }
                        // Position matters: title, user id, user name, a fixed "1", the work
                        // module id, the ten arguments, two empty slots, and finally the type
                        // code.
                        string[] paramets = new string[]
                            {
                               title, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", ERPInfo.Instance.WorkModid,models[0],models[1],models[2], models[3] ,models[4] ,models[5] ,models[6] ,models[7] ,models[8] ,models[9] , "", "",c_type
                            };
                        IForm extraForm = FormHelper.LoadDllForm(dll_name, paramets);
                        if (extraForm == null)
                        {
                            MessageUtil.Show(ResourceKeys.DyncmicDllNotFount);
                        }
                        else
                        {
                            if (extraForm.SubForm == null)
                            {
                                MessageUtil.Show(ResourceKeys.DyncmicDllInitFault);
                            }
                            else
                            {
                                extraForm.SubForm.WindowState = FormWindowState.Normal;
                                extraForm.SubForm.StartPosition = FormStartPosition.CenterScreen;
                                extraForm.SubForm.Text = title;
                                // The call blocks until the form closes; its result is not used.
                                var diaResult = extraForm.SubForm.ShowDialog();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        private void Tab_additional_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            var tabPage = Tab_additional.SelectedTabPage;
            // The upper-right pages store their grid in Tag: mg_control for the first page and the
            // attachment grid for the others.
            ModuleGridObj = tabPage.Tag as ModuleGridEx;
        }

        private void SearchLeftObj_OnSearchBefore(object sender, SearchArgs e)
        {
            // The left query runs once with the current control values to see whether any row
            // matches. The same SQL is run again below to fill the grid.
            DataRow row = BaseImpl.GetDataRowResult(SearchLeftObj.SetSearchSqlValue(MoudleLeftObj.MenuSql));
            GridDetailModel model = gridleftTop.Tag as GridDetailModel;
            string value = SearchLeftObj.GetControlValue(model.UnionValue);
            // The main grid's WhereCond is filtered by the control bound to the top-left model's
            // UnionValue, with single quotes doubled. It is set only when both the field name and
            // the value are present.
            if (!string.IsNullOrEmpty(model.UnionValue) && !string.IsNullOrEmpty(value))
                ModuleGridObj.SearchObj.WhereCond = string.Format(" and {0}='{1}'", model.UnionValue, value.Replace("'", "''"));

            // With no matching row, the top-left grid keeps its previous data and LastSearchSql is
            // not updated.
            if (row != null)
            {
                _keyValue = string.Concat(row[_primaryLeftKey]);
                gridleftTop.LastSearchSql = SearchLeftObj.SetSearchSqlValue(MoudleLeftObj.MenuSql);
                gridleftTop.SetGridViewDataSource(BaseImpl.GetDataTableResult(gridleftTop.LastSearchSql));
            }
        }

        #region IDispose 成员

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitLeftControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridleftTop = new Talsanix.Control.GridControlEx();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.Tab_additional = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.mg_control = new Talsanix.Control.ModuleGridEx();
            this.splitBottomControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridLeftButtom = new Talsanix.Control.GridControlEx();
            this.Tab_Bottom = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tcButtom = new TabIntoControl();
            this.pl_bottom = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftControl)).BeginInit();
            this.splitLeftControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_additional)).BeginInit();
            this.Tab_additional.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitBottomControl)).BeginInit();
            this.splitBottomControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Bottom)).BeginInit();
            this.Tab_Bottom.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_bottom)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.splitLeftControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitBottomControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1249, 679);
            this.splitContainerControl1.SplitterPosition = 404;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.SplitterPositionChanged += new System.EventHandler(this.splitContainer_SplitterPositionChanged);
            // 
            // splitLeftControl
            // 
            this.splitLeftControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeftControl.Location = new System.Drawing.Point(0, 0);
            this.splitLeftControl.Margin = new System.Windows.Forms.Padding(2);
            this.splitLeftControl.Name = "splitLeftControl";
            this.splitLeftControl.Panel1.Controls.Add(this.gridleftTop);
            this.splitLeftControl.Panel1.Controls.Add(this.panelControl1);
            this.splitLeftControl.Panel1.Text = "Panel1";
            this.splitLeftControl.Panel2.Controls.Add(this.Tab_additional);
            this.splitLeftControl.Panel2.Text = "Panel2";
            this.splitLeftControl.Size = new System.Drawing.Size(1249, 404);
            this.splitLeftControl.SplitterPosition = 438;
            this.splitLeftControl.TabIndex = 1;
            this.splitLeftControl.Text = "splitContainerControl3";
            this.splitLeftControl.SplitterPositionChanged += new System.EventHandler(this.splitContainerTop_SplitterPositionChanged);
            // 
            // gridleftTop
            // 
            this.gridleftTop.AdapterObj = null;
            this.gridleftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridleftTop.Location = new System.Drawing.Point(0, 30);
            this.gridleftTop.Margin = new System.Windows.Forms.Padding(4);
            this.gridleftTop.Name = "gridleftTop";
            this.gridleftTop.Size = new System.Drawing.Size(438, 374);
            this.gridleftTop.TabIndex = 11;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.comboBox1);
            this.panelControl1.Controls.Add(this.textBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(438, 30);
            this.panelControl1.TabIndex = 10;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new System.Drawing.Point(267, 5);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(54, 21);
            this.simpleButton1.TabIndex = 40;
            this.simpleButton1.Text = "查询(&Q)";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.labelControl1.Location = new System.Drawing.Point(2, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 12);
            this.labelControl1.TabIndex = 39;
            this.labelControl1.Text = "查询";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(30, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(92, 22);
            this.comboBox1.TabIndex = 37;
            this.comboBox1.Tag = "";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(128, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(133, 22);
            this.textBox1.TabIndex = 38;
            // 
            // Tab_additional
            // 
            this.Tab_additional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_additional.Location = new System.Drawing.Point(0, 0);
            this.Tab_additional.Name = "Tab_additional";
            this.Tab_additional.SelectedTabPage = this.xtraTabPage1;
            this.Tab_additional.Size = new System.Drawing.Size(806, 404);
            this.Tab_additional.TabIndex = 1;
            this.Tab_additional.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.Tab_additional.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.Tab_additional_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.mg_control);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(800, 375);
            this.xtraTabPage1.Text = "默认页签";
            // 
            // mg_control
            // 
            this.mg_control.BackColor = System.Drawing.Color.Transparent;
            this.mg_control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mg_control.Location = new System.Drawing.Point(0, 0);
            this.mg_control.Name = "mg_control";
            this.mg_control.OperShortMode = true;
            this.mg_control.Size = new System.Drawing.Size(800, 375);
            this.mg_control.TabIndex = 1;
            this.mg_control.VisibleOperPanel = true;
            this.mg_control.VisibleSearchPanel = true;
            // 
            // splitBottomControl
            // 
            this.splitBottomControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBottomControl.Location = new System.Drawing.Point(0, 0);
            this.splitBottomControl.Name = "splitBottomControl";
            this.splitBottomControl.Panel1.Controls.Add(this.gridLeftButtom);
            this.splitBottomControl.Panel1.Text = "Panel1";
            this.splitBottomControl.Panel2.Controls.Add(this.Tab_Bottom);
            this.splitBottomControl.Panel2.Controls.Add(this.pl_bottom);
            this.splitBottomControl.Panel2.Text = "Panel2";
            this.splitBottomControl.Size = new System.Drawing.Size(1249, 270);
            this.splitBottomControl.SplitterPosition = 437;
            this.splitBottomControl.TabIndex = 0;
            this.splitBottomControl.Text = "splitContainerControl2";
            this.splitBottomControl.SplitterPositionChanged += new System.EventHandler(this.splitContainerBotton_SplitterPositionChanged);
            // 
            // gridLeftButtom
            // 
            this.gridLeftButtom.AdapterObj = null;
            this.gridLeftButtom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLeftButtom.Location = new System.Drawing.Point(0, 0);
            this.gridLeftButtom.Margin = new System.Windows.Forms.Padding(4);
            this.gridLeftButtom.Name = "gridLeftButtom";
            this.gridLeftButtom.Size = new System.Drawing.Size(437, 270);
            this.gridLeftButtom.TabIndex = 0;
            // 
            // Tab_Bottom
            // 
            this.Tab_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_Bottom.Location = new System.Drawing.Point(0, 0);
            this.Tab_Bottom.Name = "Tab_Bottom";
            this.Tab_Bottom.SelectedTabPage = this.xtraTabPage2;
            this.Tab_Bottom.Size = new System.Drawing.Size(807, 234);
            this.Tab_Bottom.TabIndex = 4;
            this.Tab_Bottom.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.tcButtom);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(801, 205);
            this.xtraTabPage2.Text = "默认页签";
            // 
            // tcButtom
            // 
            this.tcButtom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcButtom.Location = new System.Drawing.Point(0, 0);
            this.tcButtom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tcButtom.Name = "tcButtom";
            this.tcButtom.Size = new System.Drawing.Size(801, 205);
            this.tcButtom.TabIndex = 4;
            // 
            // pl_bottom
            // 
            this.pl_bottom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_bottom.Appearance.Options.UseBackColor = true;
            this.pl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pl_bottom.Location = new System.Drawing.Point(0, 234);
            this.pl_bottom.Name = "pl_bottom";
            this.pl_bottom.Size = new System.Drawing.Size(807, 36);
            this.pl_bottom.TabIndex = 2;
            this.pl_bottom.Visible = false;
            // 
            // ProductionMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "ProductionMain";
            this.Size = new System.Drawing.Size(1249, 679);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftControl)).EndInit();
            this.splitLeftControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_additional)).EndInit();
            this.Tab_additional.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitBottomControl)).EndInit();
            this.splitBottomControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Bottom)).EndInit();
            this.Tab_Bottom.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_bottom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitBottomControl;
        /// <summary>
        /// Bottom-left grid. It is filled from the focused top-left row, supplies the relation key
        /// for drags and drives the detail tabs when clicked.
        /// </summary>
        private Talsanix.Control.GridControlEx gridLeftButtom;
        /// <summary>
        /// Hidden strip docked under the detail tabs.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pl_bottom;
        private DevExpress.XtraEditors.SplitContainerControl splitLeftControl;
        private Talsanix.Control.GridControlEx gridleftTop;
        /// <summary>
        /// Query panel above the top-left grid. Its placeholder controls are replaced by the custom
        /// query fields when any are configured.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Upper-right tab set holding mg_control on its first page and one page per attachment
        /// module.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl Tab_additional;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private Talsanix.Control.ModuleGridEx mg_control;
        private DevExpress.XtraTab.XtraTabControl Tab_Bottom;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Bottom-right tab host; OnLoad exposes it as TabIntoObj and its inner tab control as
        /// TabObj.
        /// </summary>
        private TabIntoControl tcButtom;
        private IContainer components = null;
    }
}
