/*
 * Builds a three-pane module screen: an optional left tree or grid, a main ModuleGridEx on the
 * upper right and a detail ModuleGridEx below it. InitControls must be called once after
 * construction. It loads the module configuration, builds the left side, and initializes the main
 * grid with the left side's key fields before wiring the detail pane. A selection on the left sets
 * the main grid's ParentKeyValue and requeries it. Each focus change or click in the main grid
 * copies the focused row's key into the detail grid and requeries that. When no left or detail
 * configuration is found, that pane is collapsed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 通用模块界面：左边树或表格(按左表配置)，右上主模块表格，右下第一个明细模块表格
    /// </summary>
    public class ModuleEx : UserControl
    {
        #region 字段
        /// <summary>
        /// Outer splitter: Panel1 holds the left tree or grid, and Panel2 holds splitMain.
        /// </summary>
        private SplitContainerControl splitLeft;
        private SplitContainerControl splitMain;
        private ModuleGridEx moduleGrid;
        private ModuleGridEx moduleGridDetail;
        private GridControlEx leftGrid;
        private TreeViewEx leftTree;
        /// <summary>
        /// Left-side configuration row, or null when there is none. Its fieldsqlid value is both
        /// the column read from the selected left item and the main grid's ParentKeyField.
        /// </summary>
        private DataRow _leftRow;
        private DynamicModel _model;
        /// <summary>
        /// Configuration of the chosen detail page. It stays null when no detail page qualifies,
        /// and LoadDetail then does nothing.
        /// </summary>
        private GridDetailModel _detailModel;
        #endregion

        #region 属性
        /// <summary>
        /// 主模块表格
        /// </summary>
        public ModuleGridEx ModuleGridObj { get { return moduleGrid; } }
        /// <summary>
        /// 明细模块表格
        /// </summary>
        public ModuleGridEx ModuleGridDetailObj { get { return moduleGridDetail; } }
        /// <summary>
        /// 左表格(没有左表格配置时为空)
        /// </summary>
        public GridControlEx LeftGridViewObj { get { return leftGrid; } }
        /// <summary>
        /// 主表查询对象
        /// </summary>
        public MyControl SearchObj { get { return moduleGrid.SearchObj; } }
        /// <summary>
        /// Raised after a left grid click has already filtered the main grid; the sender is the
        /// left grid.
        /// </summary>
        public event EventHandler OnLeftGridViewRowClickCallBack;
        /// <summary>
        /// Raised after a tree selection has already filtered the main grid; the sender is the
        /// tree.
        /// </summary>
        public event EventHandler OnLeftTreeViewRowClickCallBack;
        #endregion

        #region 构造
        public ModuleEx()
        {
            // Horizontal = true places the panels side by side, with a 220 px left pane.
            splitLeft = new SplitContainerControl { Dock = DockStyle.Fill, Horizontal = true, SplitterPosition = 220 };
            // Vertical split: the main grid gets the top 300 px and the detail grid the rest.
            splitMain = new SplitContainerControl { Dock = DockStyle.Fill, Horizontal = false, SplitterPosition = 300 };
            moduleGrid = new ModuleGridEx { Dock = DockStyle.Fill, Name = "moduleGrid" };
            moduleGridDetail = new ModuleGridEx { Dock = DockStyle.Fill, Name = "moduleGridDetail" };
            splitMain.Panel1.Controls.Add(moduleGrid);
            splitMain.Panel2.Controls.Add(moduleGridDetail);
            splitLeft.Panel2.Controls.Add(splitMain);
            this.Controls.Add(splitLeft);
            this.Size = new Size(800, 600);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 按模块配置初始化整个界面
        /// </summary>
        public void InitControls(DynamicModel model)
        {
            _model = model;
            // When the module row is missing, nothing else is initialized. SystemModel stays null
            // on both grids, so their RefreshGrid calls return early.
            DataRow sysRow = MainImpl.GetSystemdllTab(model.ModuleCode);
            if (sysRow == null)
            {
                MessageUtil.Show("模块编号[" + model.ModuleCode + "]，配置错误！\r\n该模块信息未找到！");
                return;
            }
            ModuleModel systemModel = new ModuleModel(sysRow);
            // InitLeft has to run before moduleGrid.InitializeControl. It decides _leftRow, and
            // InitializeControl copies ParentKeyField and ParentUnionField into its search object
            // at that moment, so values set later would not reach the query.
            InitLeft(model);
            if (_leftRow != null)
            {
                moduleGrid.ParentKeyField = ConfigRow.Str(_leftRow, "fieldsqlid");
                moduleGrid.ParentUnionField = ConfigRow.Str(_leftRow, "fieldname");
                moduleGrid.LeftGridEx = leftGrid;
                moduleGrid.ParentGridEx = leftGrid;
            }
            moduleGrid.InitializeControl(systemModel, model);
            // Both events are hooked because RowClick also covers clicking the row that is already
            // focused, which raises no focus change.
            moduleGrid.GridControlObj.GridView.FocusedRowChanged += delegate { LoadDetail(); };
            moduleGrid.GridControlObj.GridView.RowClick += delegate { LoadDetail(); };
            // Runs after the main grid is initialized because it reads moduleGrid.ParmaryKey and
            // GridControlObj.
            InitDetail(model, systemModel);
        }

        /// <summary>
        /// Excel 模块：主表格操作栏加导出、导入 Excel(导入的行经保存写入模块表)
        /// </summary>
        public void InitControls(DynamicExcelModel model)
        {
            // The cast selects the DynamicModel overload; calling with the Excel model itself
            // would bind back to this method and recurse.
            InitControls((DynamicModel)model);
            // The x positions 324 and 404 continue the 80 px spacing of the four standard buttons
            // at 4, 84, 164 and 244.
            moduleGrid.CreateButton("导出Excel", delegate { moduleGrid.GridControlObj.GridControl.ToExcel(model.FormText); }, 324);
            moduleGrid.CreateButton("导入Excel", OnImportExcelClick, 404);
        }

        private void OnImportExcelClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog { Title = "选择导入文件", Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx" };
                if (ofd.ShowDialog() != DialogResult.OK) return;
                GridControlEx grid = moduleGrid.GridControlObj;
                DataTable table = grid.GridControl.DataSourceTable();
                // Each sheet row becomes a new row of the grid's data table. Only columns whose
                // names exist in that table are copied, and DBNull cells are skipped, so the new
                // row keeps its column defaults.
                foreach (DataRow item in grid.GridView.ToExcelDataTable(ofd.FileName, grid.GridView.Columns.ToString(','), true).Rows)
                {
                    DataRow row = table.NewRow();
                    foreach (DataColumn column in item.Table.Columns)
                        if (table.Columns.Contains(column.ColumnName) && item[column] != DBNull.Value) row[column.ColumnName] = item[column];
                    table.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Rows appended before an exception stay in the table.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 左树/左表
        /// </summary>
        private void InitLeft(DynamicModel model)
        {
            // The left pane appears only when a configuration row exists with a non-empty
            // fieldsql. Otherwise _leftRow is reset to null so InitControls skips the parent
            // settings, and only Panel2 stays visible.
            _leftRow = BaseModuleImpl.GetBaseLeftTreeField(model.ModuleCode);
            if (_leftRow == null || string.IsNullOrEmpty(ConfigRow.Str(_leftRow, "fieldsql")))
            {
                _leftRow = null;
                splitLeft.PanelVisibility = SplitPanelVisibility.Panel2;
                return;
            }
            // User placeholders are replaced once here. The resulting SQL both loads the left data
            // and is kept as LastSearchSql.
            string sql = ReplaceHelper.ReplaceUserInfo(ConfigRow.Str(_leftRow, "fieldsql"));
            DataTable leftColumns = BaseModuleImpl.GetBaseLeftGridField(model.ModuleCode);
            // Configured left columns give a grid; without them the same SQL feeds a tree keyed by
            // fieldsqlid and labelled by fieldsqlname.
            if (leftColumns != null && leftColumns.Rows.Count > 0)
            {
                leftGrid = new GridControlEx { Dock = DockStyle.Fill, Model = model };
                string fieldKey = ConfigRow.Str(_leftRow, "fieldKey");
                leftGrid.SetReadOnlyColumns(leftColumns, GridCustomColumnStruct.BaseLeftGridView + model.ModuleCode);
                leftGrid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(fieldKey));
                GridExtend.SetGridRightMenus(leftGrid, BaseModuleImpl.GetBaseGridRightMenus(fieldKey, ModuleType.BaseSubmitList), model);
                leftGrid.LastSearchSql = sql;
                leftGrid.SetGridViewDataSource(BaseImpl.GetDataTableResult(sql));
                leftGrid.GridView.RowClick += delegate
                {
                    DataRow row = leftGrid.GridView.GetFocusedDataRow();
                    string field = ConfigRow.Str(_leftRow, "fieldsqlid");
                    // Passes null when there is no focused row or the row lacks the fieldsqlid
                    // column; FilterMain treats that as clearing the filter.
                    FilterMain(row != null && row.Table.Columns.Contains(field) ? row[field] : null);
                    if (OnLeftGridViewRowClickCallBack != null) OnLeftGridViewRowClickCallBack(leftGrid, EventArgs.Empty);
                };
                splitLeft.Panel1.Controls.Add(leftGrid);
            }
            else
            {
                leftTree = new TreeViewEx { Dock = DockStyle.Fill };
                leftTree.TreeNodeKeyField = ConfigRow.Str(_leftRow, "fieldsqlid");
                leftTree.TreeNodeTextField = ConfigRow.Str(_leftRow, "fieldsqlname");
                leftTree.BindTreeView(BaseImpl.GetDataTableResult(sql));
                leftTree.TreeNodeSelectAfter += delegate (object sender, TreeViewEventArgs e)
                {
                    FilterMain(leftTree.GetSelectValue());
                    if (OnLeftTreeViewRowClickCallBack != null) OnLeftTreeViewRowClickCallBack(leftTree, EventArgs.Empty);
                };
                splitLeft.Panel1.Controls.Add(leftTree);
            }
        }

        /// <summary>
        /// 按左边选中值过滤主表
        /// </summary>
        private void FilterMain(object value)
        {
            // Null and DBNull clear the parent value; anything else is turned into a string, so an
            // int 15 becomes "15". A null value gives the main grid no parent condition, because
            // IsDetail is false there, so all rows show.
            moduleGrid.ParentKeyValue = value == null || value == DBNull.Value ? null : value + "";
            moduleGrid.RefreshGrid();
            // Called explicitly so the detail grid follows whichever main row is focused after the
            // requery.
            LoadDetail();
        }

        /// <summary>
        /// 明细：取第一个有明细模块的明细页(orderid 为负的页配置左边和来源表格，不是明细)
        /// </summary>
        private void InitDetail(DynamicModel model, ModuleModel systemModel)
        {
            DataTable pages = BaseModuleImpl.GetBaseDetailPages(model.ModuleCode);
            // Pages with a negative orderid are skipped. For example, with pages at orderid -1 and
            // 2 that both have a UnionModule, the orderid 2 page is chosen.
            DataRow page = pages == null ? null : pages.Rows.Cast<DataRow>().FirstOrDefault(r => !string.IsNullOrEmpty(ConfigRow.Str(r, "UnionModule")) && Convert.ToInt32(r["orderid"]) >= 0);
            if (page == null)
            {
                splitMain.PanelVisibility = SplitPanelVisibility.Panel1;
                return;
            }
            _detailModel = new GridDetailModel(page, null, GridCustomColumnStruct.BaseDetailGridView, true);
            // The page is found, but its detail module configuration did not resolve, so the
            // detail pane is collapsed.
            if (_detailModel.SystemModel == null)
            {
                splitMain.PanelVisibility = SplitPanelVisibility.Panel1;
                return;
            }
            // The detail grid runs under the current user and the main module's privilege.
            DynamicModel detailModel = new DynamicModel(new string[] { _detailModel.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, model.Privilege, _detailModel.UnionModule, "0" });
            // IsDetail is set before InitializeControl so that the initial query is skipped while
            // no parent value exists yet.
            moduleGridDetail.IsDetail = true;
            moduleGridDetail.ParentGridEx = moduleGrid.GridControlObj;
            // With no configured parent field, the main grid's primary key links the detail rows.
            moduleGridDetail.ParentKeyField = string.IsNullOrEmpty(_detailModel.UnionParentField) ? moduleGrid.ParmaryKey : _detailModel.UnionParentField;
            moduleGridDetail.DetailKeyField = _detailModel.UnionValue;
            moduleGridDetail.InitializeControl(_detailModel.SystemModel, detailModel);
            // The detail page configuration rides on the grid's Tag for code that only holds the
            // grid.
            moduleGridDetail.GridControlObj.Tag = _detailModel;
            LoadDetail();
        }

        /// <summary>
        /// 主表焦点行改变时刷新明细
        /// </summary>
        private void LoadDetail()
        {
            // Does nothing when no detail page was configured or the detail grid failed to
            // initialize.
            if (_detailModel == null || moduleGridDetail.SystemModel == null) return;
            DataRow row = moduleGrid.GridControlObj.GridView.GetFocusedDataRow();
            string field = moduleGridDetail.ParentKeyField;
            // No focused row, a blank field or a missing column gives null. ParentCond then
            // returns " and 1=0" for this detail grid, so it shows no rows instead of all rows.
            moduleGridDetail.ParentKeyValue = row != null && !string.IsNullOrEmpty(field) && row.Table.Columns.Contains(field) ? row[field] + "" : null;
            moduleGridDetail.RefreshGrid();
        }
        #endregion
    }
}
