/*
 * Runs a browse-and-add screen for one business module. It has a left filter grid, a main grid and
 * a bottom grid that lists source records. The main grid comes in two variants, plain and banded,
 * and only one is shown at a time. OnLoad must run first: it picks the shown variant into
 * ModuleGridObj, loads the module configuration into SysModel, and then wires the left and bottom
 * grids from database configuration. After that, clicking a left row reloads the main grid with a
 * query built from SysModel.MenuSql and that row. Changing the bottom grid's refresh control swaps
 * the main grid's columns and data to the chosen module. Double-clicking a bottom row copies it
 * into the main grid's table and saves it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Talsanix.PubModelAdd;
using Talsanix.Model;
using Talsanix.Control;
using Talsanix.Control.Model;
using System.Data;
using Talsanix.Util;
using DevExpress.XtraGrid.Columns;
using Talsanix.Data;
using Talsanix.Business;
using Talsanix.Business.Impl;

namespace Talsanix.PubModelAdd
{
    /// <summary>
    /// 标准单据添加行上浏览添加窗口
    /// </summary>
    public partial class BaseModelAdd : UserControl
    {
        /// <summary>
        /// 表格列配置
        /// </summary>
        DataTable _gridColumns = new DataTable();
        /// <summary>
        /// 默认载入该模块的控件
        /// </summary>
        public BaseModelAdd()
        {
            // Builds the fixed layout. The left grid sits under a top search panel, and the right
            // side is split vertically. Both main-grid variants share its upper panel, and the
            // bottom grid fills the lower one.
            InitializeComponent();
        }
        /// <summary>
        /// 获取是否初始化完成
        /// </summary>
        bool _isInitFinish = false;

        /// <summary>
        /// 左边树表的标准主键
        /// </summary>
        string _primaryLeftKey = "";
        /// <summary>
        /// 左边树表查找的对象
        /// </summary>
        MyControl _leftGridSearchObj = null;
        /// <summary>
        /// 左边树表的选中行
        /// </summary>
        public DataRow LeftRowObj = null;
        /// <summary>
        /// 业务的模块对象
        /// </summary>
        public DynamicPubModelAdd Model;
        /// <summary>
        /// Holds the same argument as Model. OnLoad assigns both from the one parameter.
        /// </summary>
        public DynamicPubModelAdd BandModel;
        /// <summary>
        /// 左边树表的查询对象
        /// </summary>
        public MyControl SearchLeftObj;
        /// <summary>
        /// 行上模块对象
        /// </summary>
        public ModuleGridEx ModuleGridObj;
        /// <summary>
        /// 左边树表过滤条件
        /// </summary>
        public string LeftCond;


        /// <summary>
        /// Exposes the bottom grid. InitializeGrid initializes it and attaches the double-click and
        /// refresh handlers.
        /// </summary>
        public ModuleGridEx MoudleBottomObj
        {
            get { return mg_Bottom; }
        }
        ModuleModel _SysModel;
        /// <summary>
        /// 当前标准配置模块
        /// </summary>
        public ModuleModel SysModel
        {
            get { return _SysModel; }
            // Only OnLoad assigns this, and only after the module lookup returns a row.
            private set { _SysModel = value; }
        }
        /// <summary>
        /// 表体配置模块
        /// </summary>
        ModuleModel _bottomModel;
        /// <summary>
        /// 表体配置模块
        /// </summary>
        public ModuleModel BottomModel
        {
            get { return _bottomModel; }
            // Set only in InitializeGrid. It stays null when no bottom page is configured, and in
            // that case the double-click handler that reads it is never attached.
            private set { _bottomModel = value; }
        }
        /// <summary>
        /// 载入业务模块
        /// </summary>
        public void OnLoad(DynamicPubModelAdd Model)
        {
            // The wait form is shown before the try block so that the finally block can always
            // hide it.
            WaitForm.ShowForm();
            try
            {
                // This stays false while loading and is set back to true in finally, even after an
                // early return or an exception; the wait form is hidden there too.
                _isInitFinish = false;
                // Only one of the two stacked main grids is visible. ModuleGridObj tracks it, and
                // the click and refresh handlers act on that grid.
                if (Model.isBandGrid)
                {
                    mg_control.Visible = false;
                    mg_bandcontrol.Visible = true;
                    ModuleGridObj = mg_bandcontrol;
                }
                else
                {
                    mg_control.Visible = true;
                    mg_bandcontrol.Visible = false;
                    ModuleGridObj = mg_control;
                }
                this.Model = Model;
                this.BandModel = Model;
                // If the module code has no configuration row, a message is shown and loading
                // stops. The finally block still marks loading as finished.
                DataRow dr = MainImpl.GetSystemdllTab(this.Model.ModuleCode);
                if (dr == null)
                {
                    MessageUtil.Show("模块编号[" + this.Model.ModuleCode + "]，配置错误！\r\n该模块信息未找到！");
                    return;
                }
                SysModel = new ModuleModel(dr);
                // SetLeftGridView must run first because it creates _leftGridSearchObj, which is
                // handed to both main grids below. If the left tree is not configured, both grids
                // receive null.
                SetLeftGridView();
                InitializeGrid();
                mg_control._leftGridSearchObj = _leftGridSearchObj;
                mg_control.InitializeControl(SysModel, Model);
                // This is set only after mg_control has been initialized with the same model
                // object. From then on, mg_bandcontrol's initialization sees the QuoteList value.
                BandModel.GridEnumObj = GridEnum.QuoteList;
                mg_bandcontrol._leftGridSearchObj = _leftGridSearchObj;
                mg_bandcontrol.InitializeControl(SysModel, BandModel);
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it unchanged, so the caller still sees the
                // exception.
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                throw;
            }
            finally
            {
                _isInitFinish = true;
                WaitForm.HideForm();
            }
        }
        /// <summary>
        /// 初始化表体。
        /// </summary>
        void InitializeGrid()
        {
            // Reads the detail-page configuration to find which module feeds the bottom grid.
            DataTable table = BaseModuleImpl.GetBaseDetailPages(this.Model.ModuleCode);
            // Picks the first page whose orderId is between -9 and -1 inclusive. For example, -3
            // is chosen, while 0 and -10 are skipped. int.Parse throws if an orderId is not an
            // integer.
            DataRow dr = table.Rows.Cast<DataRow>().FirstOrDefault(x => int.Parse(x["orderId"] + "") <= -1 && int.Parse(x["orderId"] + "") >= (-9));
            if (dr != null)
            {
                // UnionModule names the module whose configuration drives the bottom grid.
                BottomModel = new ModuleModel(MainImpl.GetSystemdllTab(dr["UnionModule"] + ""));
                DynamicModel dModel = new DynamicPubModelAdd(BottomModel.MenuText, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, Model.Privilege, dr["UnionModule"] + "", "0");
                MoudleBottomObj.InitializeControl(BottomModel, dModel);
                // A double-click on a bottom row copies that row into the current main grid.
                MoudleBottomObj.GridControlObj.GridView.DoubleClick += new EventHandler(OnBottomDoubleClick);
                // A change to the bottom search panel's source control swaps the main grid's
                // columns and data.
                MoudleBottomObj.SearchObj.OnSourceRefrshCallBack += new KeyEventHandler(OnRefreshBillSource);
            }
        }
        /// <summary>
        /// 根据当前模块，显示左边的树表
        /// </summary>
        protected void SetLeftGridView()
        {
            // A null result means the module has no left tree. In that case nothing below runs,
            // the left grid stays empty and _leftGridSearchObj remains null.
            LeftRowObj = BaseModuleImpl.GetBaseLeftTreeField(this.Model.ModuleCode);
            //默认载入左边的树表
            if (LeftRowObj != null)
            {
                // Both grid variants get the same parent key and link field, so switching variants
                // keeps the link to the left grid.
                mg_control.ParentKeyField = LeftRowObj["fieldsqlid"] + "";
                mg_control.ParentUnionField = LeftRowObj["fieldname"] + "";
                mg_control.LeftGridEx = gridLeft;
                mg_control.ParentGridEx = gridLeft;
                mg_bandcontrol.ParentKeyField = LeftRowObj["fieldsqlid"] + "";
                mg_bandcontrol.ParentUnionField = LeftRowObj["fieldname"] + "";
                mg_bandcontrol.LeftGridEx = gridLeft;
                mg_bandcontrol.ParentGridEx = gridLeft;
                DataTable dt = BaseModuleImpl.GetBaseLeftGridField(this.Model.ModuleCode);//左边树表格列
                DataTable rowColors = BaseModuleImpl.GetBaseGridRowColors(LeftRowObj["fieldKey"] + "");
                gridLeft.GridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(OnGridViewRowClick);
                GridExtend.SetGridRightMenus(this.gridLeft, BaseModuleImpl.GetBaseGridRightMenus(LeftRowObj["fieldKey"] + "", ModuleType.BaseSubmitList), Model, new EventHandler(OnGridViewRightCallBack), this._leftGridSearchObj, null);//加载右键事件
                gridLeft.SetGridRowColors(rowColors);
                gridLeft.SetReadOnlyColumns(dt, GridCustomColumnStruct.BaseLeftGridView + this.Model.ModuleCode);
                DataTable columns = BaseModuleImpl.GetCustomQueryFields(LeftRowObj["fieldKey"] + "");
                // LeftCond is appended after a space. For example, a fieldsql of "select * from t
                // where 1=1" with LeftCond "and a=1" gives "select * from t where 1=1 and a=1".
                string sql = LeftRowObj["fieldsql"] + " " + LeftCond;
                // A search bar is built only when custom query fields exist. Otherwise the top
                // panel is hidden and the query result is bound directly.
                if (columns != null && columns.Rows.Count > 0)
                {
                    _leftGridSearchObj = new MyControl(sql, gridLeft, null, null, null);
                    _leftGridSearchObj.OtherParams = Model.OtherParams();
                    // InitSearchControl returns the height its controls need, and the top panel is
                    // resized to fit.
                    pl_left_top.Height = _leftGridSearchObj.InitSearchControl(columns, pl_left_top, null);
                    _leftGridSearchObj.OnDataSourceBindCallBack += new EventHandler(OnLeftControlObjDataSourceBindCallBack);//添加自定义查询栏筛选后事件
                }
                else
                {
                    pl_left_top.Visible = false;
                    gridLeft.GridControl.DataSource = BaseImpl.GetDataTableResult(sql);
                }
            }
        }
        /// <summary>
        /// 处理左边树表的自定义查询栏事件
        /// </summary>
        protected void OnLeftControlObjDataSourceBindCallBack(object sender, EventArgs e)
        {
            // Runs the left grid's query again each time its search bar reports a data-source
            // bind.
            _leftGridSearchObj.SearchGrid(true);
        }
        /// <summary>
        /// 处理左边树表的单击事件
        /// </summary>
        protected void OnGridViewRowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Starts from the module's menu SQL and applies substitutions in a fixed order:
            // where-clause placeholders first, then values from the left search bar if one exists,
            // and last the fields of the focused left row.
            string sql = ReplaceHelper.ReplaceWhereCond(SysModel.MenuSql);
            sql = SysModel.MenuSql.StartsWith("select", StringComparison.OrdinalIgnoreCase) ? sql : sql;
            sql = _leftGridSearchObj != null ? _leftGridSearchObj.ReplaceParentControlValue(sql) : sql;
            sql = ReplaceHelper.ReplaceRowParam(gridLeft.GridView.GetFocusedDataRow(), sql);
            // Reloads the currently visible main grid; its refresh keeps this customer's SQL.
            ModuleGridObj.SearchControlSql = sql;
            ModuleGridObj.SearchObj.SearchGrid(sql, true, true);//主表格的业务SQL重新加载
        }
        /// <summary>
        /// 处理表体选择不同的模块的数据源和列
        /// </summary>
        private void OnRefreshBillSource(object sender, EventArgs e)
        {
            // The sender is the search-panel control that raised the refresh. Its field name tells
            // which bottom-panel value holds the chosen module code.
            BaseUserControl bControl = (sender as System.Windows.Forms.Control).ToBaseUserControl();
            ControlModel cModel = bControl.Model;
            string modulecode = MoudleBottomObj.SearchObj.GetControlValue(cModel.FieldName);
            //得到表体对应的子模块
            DataTable childModules = BillImpl.GetBillDetailBrpColumns(modulecode);
            //行颜色配置键
            string colorName = string.Format("MODULECOLOR_{0}", modulecode);
            // If the chosen module defines detail columns, they replace the main grid's columns.
            // Otherwise the current module's own grid columns are restored.
            if (childModules != null && childModules.Rows.Count > 0)
            {
                // Any detail column whose userName contains "|" switches the main grid to the
                // banded variant.
                if (childModules.Rows.Cast<DataRow>().FirstOrDefault(x => (x["userName"] + "").Contains("|")) != null)
                {
                    mg_control.Visible = false;
                    mg_bandcontrol.Visible = true;
                    ModuleGridObj = mg_bandcontrol;
                }
                else
                {
                    mg_control.Visible = true;
                    mg_bandcontrol.Visible = false;
                    ModuleGridObj = mg_control;
                }
                ModuleGridObj.GridControlObj.SetEditColumns(childModules, "");
                ModuleGridObj.GridControlObj.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(colorName));
            }
            else
            {
                _gridColumns = BaseModuleImpl.GetBaseGridColumns(Model.ModuleCode);
                // On fallback, the variant again follows the module's own isBandGrid flag, as it
                // does in OnLoad.
                if (Model.isBandGrid)
                {
                    mg_control.Visible = false;
                    mg_bandcontrol.Visible = true;
                    ModuleGridObj = mg_bandcontrol;
                }
                else
                {
                    mg_control.Visible = true;
                    mg_bandcontrol.Visible = false;
                    ModuleGridObj = mg_control;
                }
                // CanEdit decides whether the restored columns are editable or read-only.
                if (SysModel.CanEdit)//添加能编辑模式
                {
                    ModuleGridObj.GridControlObj.SetEditColumns(_gridColumns, GridCustomColumnStruct.BaseMainGridView + SysModel.FormKey);
                }
                else
                {
                    ModuleGridObj.GridControlObj.SetReadOnlyColumns(_gridColumns, GridCustomColumnStruct.BaseMainGridView + SysModel.FormKey);
                }
                ModuleGridObj.GridControlObj.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(this.Model.ModuleCode));
            }
            // Single quotes are doubled before the value is placed in a SQL string literal. For
            // example, "A'B" becomes "A''B".
            string safeModulecode = (modulecode + "").Replace("'", "''");
            // Filters the module's menu SQL so that the bottom search panel's RefreshControl
            // column equals the chosen module code.
            string sql = SysModel.MenuSql + "and " + MoudleBottomObj.SearchObj.RefreshControl + "='" + safeModulecode + "'";
            // The processed SQL is stored as LastSearchSql before it is executed, and the same
            // text is used to fetch the data bound on the next line.
            ModuleGridObj.GridControlObj.LastSearchSql = ModuleGridObj.SearchObj.SetSearchSqlValue(sql, true, true);
            ModuleGridObj.GridControlObj.SetGridViewDataSource(BaseImpl.GetDataTableResult(ModuleGridObj.GridControlObj.LastSearchSql), true);
        }
        /// <summary>
        /// 处理表体双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBottomDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Only the focused bottom row is copied. If no row is focused, the exception is
                // caught below.
                DataRow[] rows = { (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedDataRow() };
                GridColumnCollection gridcolumn = ModuleGridObj.GridControlObj.GridView.Columns as GridColumnCollection;
                // New rows go into the main grid's own data source table, not into a separate
                // copy.
                DataTable updateTb = GridExtend.DataSourceTable(ModuleGridObj.GridControlObj.gridControl);
                foreach (DataRow tempRow in rows)
                {
                    DataRow dataRow = updateTb.NewRow();
                    foreach (GridColumn c in gridcolumn)
                    {
                        // The id and the bottom module's primary key are not copied, so the new
                        // row keeps its own identity.
                        if ("id".Equals(c.FieldName) || c.FieldName.Equals(BottomModel.ParmaryKey))
                            continue;
                        // A non-blank value in the bottom search panel's control with the same
                        // field name overrides the copied row value.
                        string colValue = MoudleBottomObj.SearchObj.GetControlValue(c.FieldName);
                        if (tempRow.Table.Columns.Contains(c.FieldName))
                        {
                            // For example, when the panel value is blank and the row holds 5, 5 is
                            // copied. When the panel holds 7, 7 is copied.
                            dataRow[c.FieldName] = string.IsNullOrWhiteSpace(colValue) ? tempRow[c.FieldName] : colValue;
                        }
                        else//不存在的字段，根据配置里设置的默认值进行赋值。
                        {
                            // Columns that the bottom row lacks fall back to the configured
                            // default. The cell is left unset when both the default setting and
                            // the panel value are empty.
                            GridColumnModel columnModule = c.Tag as GridColumnModel;
                            string defaultValue = BaseImpl.GetDefaultValue(columnModule.DefaultValue, "", null);
                            if (!string.IsNullOrEmpty(columnModule.DefaultValue) || !string.IsNullOrEmpty(colValue))
                                dataRow[c.FieldName] = string.IsNullOrWhiteSpace(colValue) ? defaultValue : colValue;
                        }

                    }
                    updateTb.Rows.Add(dataRow);
                }
                ModuleGridObj.GridControlObj.GridView.ClearSelection();
                // Rows.Count - 1 is the index of the row just added.
                ModuleGridObj.GridControlObj.GridView.SelectRowHandler(updateTb.Rows.Count - 1);
                ModuleGridObj.GridControlObj.GridView.UpdateCurrentRow();
                ModuleGridObj.GridControlObj.GridView.ShowEditor();
                // Saves the edited grid right after the copy, so each double-click both adds and
                // saves a record.
                ModuleGridObj.SaveGridRecord();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column Tag or a null focused row, is logged twice
                // and reported with a generic message.
                LogUtil.WriteError("表格双击移动错误", ex);
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }

        /// <summary>
        /// 处理右击菜单
        /// </summary>
        protected void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            // Reads the focused row of whichever main-grid variant is currently shown.
            DataRow dr = ModuleGridObj.GridControlObj.GridView.GetFocusedDataRow();
        }
    }
}
