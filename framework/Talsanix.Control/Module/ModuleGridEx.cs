/*
 * Hosts one configured data grid with a search bar, an operation bar and an optional bottom panel,
 * reading rows through the module's MenuSql and writing edits back to MenuTable. InitializeControl
 * must run first, because RefreshGrid and SaveGridRecord return early while SystemModel or
 * SearchObj is null. Every query goes through SearchObj, whose WhereCond comes from ParentCond
 * both in RefreshGrid and before each search-bar search, so a parent key set by the owner narrows
 * the rows. Add and Delete only change the bound DataTable; SaveGridRecord then walks the row
 * states and issues at most one parameterized insert, update or delete per row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 模块表格：查询栏 + 操作栏(新增/删除/保存/刷新) + 表格，按模块配置显示 MenuSql 的数据并保存到 MenuTable
    /// </summary>
    public class ModuleGridEx : UserControl
    {
        #region 字段
        private PanelControl pl_search;
        private PanelControl pl_oper;
        private PanelControl pl_bottom;
        private GridControlEx gridControlEx;
        private SimpleButton btnAdd;
        private SimpleButton btnDelete;
        private SimpleButton btnSave;
        private SimpleButton btnRefresh;
        /// <summary>
        /// These flags keep the requested visibility so the setters and InitializeControl can
        /// combine it with whether the panels have content.
        /// </summary>
        private bool _visibleSearchPanel = true;
        private bool _visibleOperPanel = true;
        /// <summary>
        /// True only when the module allows editing and the user holds the operation privilege; it
        /// chooses editable columns and shows the operation bar.
        /// </summary>
        private bool _editable;
        /// <summary>
        /// 左表查询对象(外部赋值，刷新左表用)
        /// </summary>
        public MyControl _leftGridSearchObj;
        #endregion

        #region 属性
        /// <summary>
        /// 表格
        /// </summary>
        public GridControlEx GridControlObj { get { return gridControlEx; } }
        /// <summary>
        /// 查询对象
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyControl SearchObj { get; private set; }
        /// <summary>
        /// 底部面板(默认隐藏，可放录入面板)
        /// </summary>
        public PanelControl BottomPanel { get { return pl_bottom; } }
        /// <summary>
        /// 动态模型
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DynamicModel Model { get; private set; }
        /// <summary>
        /// 模块配置
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ModuleModel SystemModel { get; private set; }
        /// <summary>
        /// 主键
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ParmaryKey { get; private set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ControlSql { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SearchControlSql { get; set; }
        /// <summary>
        /// 明细关联字段(明细表中指向父记录的字段)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DetailKeyField { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDetail { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControlEx LeftGridEx { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControlEx ParentGridEx { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyControl ParentControlEx { get; set; }
        /// <summary>
        /// 父表取值字段
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ParentKeyField { get; set; }
        /// <summary>
        /// 父表值
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ParentKeyValue { get; set; }
        /// <summary>
        /// 本表与父表关联的字段
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ParentUnionField { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UnionKey { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UnionValue { get; set; }
        /// <summary>
        /// 操作栏简洁模式(按钮只显示文字首字)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OperShortMode { get; set; }
        public bool VisibleSearchPanel
        {
            get { return _visibleSearchPanel; }
            // The search panel is shown only when it is both requested and has query controls.
            set { _visibleSearchPanel = value; if (pl_search != null) pl_search.Visible = value && pl_search.Controls.Count > 0; }
        }
        public bool VisibleOperPanel
        {
            get { return _visibleOperPanel; }
            set { _visibleOperPanel = value; if (pl_oper != null) pl_oper.Visible = value; }
        }
        /// <summary>
        /// 保存后
        /// </summary>
        public event EventHandler OnSaveGridCallBack;
        #endregion

        #region 构造
        public ModuleGridEx()
        {
            // Starts at zero height and hidden; InitializeControl sizes it from the query field
            // layout.
            pl_search = new PanelControl { Dock = DockStyle.Top, Height = 0, Visible = false };
            pl_oper = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            pl_bottom = new PanelControl { Dock = DockStyle.Bottom, Height = 120, Visible = false };
            gridControlEx = new GridControlEx { Dock = DockStyle.Fill, Name = "gridControlEx" };
            // The buttons sit 80 px apart, so any extra button should start at 324 or later.
            btnAdd = CreateButton("新增", OnAddClick, 4);
            btnDelete = CreateButton("删除", OnDeleteClick, 84);
            btnSave = CreateButton("保存", delegate { SaveGridRecord(); }, 164);
            btnRefresh = CreateButton("刷新", delegate { RefreshGrid(); }, 244);
            // Docking is applied from the last added control backwards, so pl_search takes the top
            // edge above pl_oper, pl_bottom takes the bottom, and the grid fills what remains.
            this.Controls.Add(gridControlEx);
            this.Controls.Add(pl_bottom);
            this.Controls.Add(pl_oper);
            this.Controls.Add(pl_search);
            this.Size = new Size(600, 400);
        }

        /// <summary>
        /// Adds a 75×24 button at the given x and y = 4 on the operation bar. It is internal so the
        /// owning screen can append buttons such as the Excel ones.
        /// </summary>
        internal SimpleButton CreateButton(string text, EventHandler click, int left)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Location = new Point(left, 4);
            button.Size = new Size(75, 24);
            button.Click += click;
            pl_oper.Controls.Add(button);
            return button;
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 按模块配置初始化：列、行颜色、右键菜单、查询栏，非明细表格随即查询
        /// </summary>
        public void InitializeControl(ModuleModel systemModel, DynamicModel model)
        {
            try
            {
                SystemModel = systemModel;
                Model = model;
                // Both properties are assigned before the null check, so passing null clears a
                // previous configuration and makes RefreshGrid return early.
                if (systemModel == null || model == null) return;
                // Falls back to looking up the module's primary key when the configuration leaves
                // it empty; SaveRow matches updates and deletes on this key.
                ParmaryKey = string.IsNullOrEmpty(systemModel.ParmaryKey) ? BaseImpl.GetBasePrimaryKey(model.ModuleCode) : systemModel.ParmaryKey;
                gridControlEx.Model = model;
                string code = model.ModuleCode;
                bool hasEdit = model.HasOperPrivilege();
                _editable = systemModel.CanEdit && hasEdit;
                DataTable columns = BaseModuleImpl.GetBaseGridColumns(code);
                string key = GridCustomColumnStruct.BaseMainGridView + systemModel.FormKey;
                // Columns are editable only when the grid is editable and the operation bar that
                // holds Save is visible.
                if (_editable && VisibleOperPanel) gridControlEx.SetEditColumns(columns, key);
                else gridControlEx.SetReadOnlyColumns(columns, key);
                gridControlEx.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(code));
                SearchObj = new MyControl(systemModel.MenuSql, gridControlEx);
                SearchObj.ModuleId = model.ModuleId;
                SearchObj.OtherParams = model.OtherParams();
                // Parent fields are copied at this point, so the owner must set ParentKeyField and
                // ParentUnionField before calling InitializeControl.
                SearchObj.ParentKeyField = ParentKeyField;
                SearchObj.ParentUnionField = ParentUnionField;
                // Reapplies the parent condition before searches started from the search bar,
                // which bypass RefreshGrid.
                SearchObj.OnSearchBeforeCallBack += OnSearchBefore;
                GridExtend.SetGridRightMenus(gridControlEx, BaseModuleImpl.GetBaseGridRightMenus(code, ModuleType.Base), model, delegate { RefreshGrid(); }, SearchObj);
                // Appending "" turns a null CondKey into an empty string, so a missing key means
                // no query fields.
                DataTable queryFields = string.IsNullOrEmpty(systemModel.CondKey + "") ? null : BaseModuleImpl.GetCustomQueryFields(systemModel.CondKey + "");
                pl_search.Controls.Clear();
                if (queryFields != null && queryFields.Rows.Count > 0)
                {
                    // InitSearchControl lays the query controls into the panel and returns the
                    // height they need.
                    pl_search.Height = SearchObj.InitSearchControl(queryFields, pl_search);
                }
                pl_search.Visible = VisibleSearchPanel && pl_search.Controls.Count > 0;
                // View-only models keep the buttons visible but disabled; Refresh stays enabled.
                btnAdd.Enabled = btnDelete.Enabled = btnSave.Enabled = _editable && !model.IsView;
                // Without edit rights the whole bar, including Refresh, is hidden.
                pl_oper.Visible = VisibleOperPanel && _editable;
                if (OperShortMode)
                {
                    foreach (SimpleButton button in new[] { btnAdd, btnDelete, btnSave, btnRefresh }) { button.Width = 40; }
                }
                // A detail grid with no parent value skips the initial query; ModuleEx loads it
                // later through LoadDetail.
                if (!IsDetail || ParentKeyValue != null) RefreshGrid();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.ModuleConfigError + "\r\n" + ex.Message);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询前：明细表格附加父记录条件
        /// </summary>
        private void OnSearchBefore(object sender, SearchArgs e)
        {
            if (SearchObj != null) SearchObj.WhereCond = ParentCond();
        }

        /// <summary>
        /// 父记录条件；明细表格没有父记录时不显示数据
        /// </summary>
        private string ParentCond()
        {
            // Field priority is DetailKeyField, then ParentUnionField, then UnionKey; the value is
            // ParentKeyValue, else UnionValue.
            string field = !string.IsNullOrEmpty(DetailKeyField) ? DetailKeyField : !string.IsNullOrEmpty(ParentUnionField) ? ParentUnionField : UnionKey;
            object value = ParentKeyValue ?? UnionValue;
            if (string.IsNullOrEmpty(field)) return "";
            // An empty value narrows nothing, except for a detail grid with a DetailKeyField,
            // which gets a false condition and shows no rows.
            if (value == null || string.IsNullOrEmpty(value + "")) return IsDetail && !string.IsNullOrEmpty(DetailKeyField) ? " and 1=0" : "";
            // Single quotes are doubled. For example, field billno with value A'1 gives " and
            // billno='A''1'".
            return string.Format(" and {0}='{1}'", field, (value + "").Replace("'", "''"));
        }

        /// <summary>
        /// 按模块 SQL、查询栏条件和父记录条件重新查询
        /// </summary>
        public void RefreshGrid()
        {
            if (SystemModel == null || SearchObj == null) return;
            try
            {
                // A non-empty SearchControlSql replaces the module's MenuSql as the base query.
                string sql = !string.IsNullOrEmpty(SearchControlSql) ? SearchControlSql : SystemModel.MenuSql;
                // When a parent control is set, its current values are substituted into the SQL
                // first.
                if (ParentControlEx != null) sql = ParentControlEx.ReplaceControlValue(sql);
                SearchObj.WhereCond = ParentCond();
                // Only SELECT statements get the where-condition placeholder replaced.
                if (ReplaceHelper.IsSelect(sql)) sql = ReplaceHelper.ReplaceWhereCond(sql);
                SearchObj.SearchGrid(sql, true, true);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 新增行：默认值、父记录关联值
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                DataTable table = gridControlEx.gridControl.DataSourceTable();
                DataRow row = table.NewRow();
                foreach (GridColumn column in gridControlEx.GridView.Columns)
                {
                    GridColumnModel model = column.Tag as GridColumnModel;
                    // Skips columns without a GridColumnModel tag, without a configured default,
                    // or absent from the bound table.
                    if (model == null || string.IsNullOrEmpty(model.DefaultValue) || !table.Columns.Contains(column.FieldName)) continue;
                    string value = BaseImpl.GetDefaultValue(model.DefaultValue, column.FieldName, row);
                    if (!string.IsNullOrEmpty(value)) row[column.FieldName] = value;
                }
                // The link column is DetailKeyField, else ParentUnionField; UnionKey is not used
                // here, unlike in ParentCond.
                string field = !string.IsNullOrEmpty(DetailKeyField) ? DetailKeyField : ParentUnionField;
                object value2 = ParentKeyValue ?? UnionValue;
                // The new row is pre-linked to the current parent, so a detail row saves under the
                // focused main record.
                if (!string.IsNullOrEmpty(field) && value2 != null && table.Columns.Contains(field)) row[field] = value2;
                table.Rows.Add(row);
                // Focuses the last data row handle so the user can start typing in the new row.
                GridExtend.SelectRowHandler(gridControlEx.GridView, gridControlEx.GridView.DataRowCount - 1);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 删除选中行(保存时提交)
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            int[] handles = gridControlEx.GridView.GetSelectedRows();
            // Uses the multi-selection and falls back to the focused row when nothing is selected.
            List<DataRow> rows = handles.Select(h => gridControlEx.GridView.GetDataRow(h)).Where(r => r != null).ToList();
            DataRow focused = gridControlEx.GridView.GetFocusedDataRow();
            if (rows.Count == 0 && focused != null) rows.Add(focused);
            if (rows.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.SelectRowIsNull);
                return;
            }
            if (MessageUtil.Show(string.Format(ResourceKeys.DeleteRows, rows.Count), MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // Delete removes rows that were added and never saved outright; other rows become
            // Deleted and reach the database only through SaveGridRecord.
            foreach (DataRow row in rows) row.Delete();
        }

        /// <summary>
        /// 保存表格的新增、修改、删除到模块表(MenuTable)，主键为 ParmaryKey
        /// </summary>
        public void SaveGridRecord()
        {
            if (SystemModel == null) return;
            DataTable table = gridControlEx.gridControl.DataSource as DataTable;
            if (table == null) return;
            // Stops when VerifyNull reports a failed required-field check.
            if (!gridControlEx.VerifyNull()) return;
            string tableName = SystemModel.MenuTable + "";
            try
            {
                // GetChanges returns null when nothing was added, modified or deleted, which is
                // reported as having no data to save.
                DataTable changes = table.GetChanges();
                if (changes == null || changes.Rows.Count == 0)
                {
                    MessageUtil.Show(ResourceKeys.UnUpdateData);
                    return;
                }
                // The "where 1=0" query returns no rows but the table's column names, which limit
                // every statement to columns that exist in MenuTable.
                List<string> dbColumns = SqlHelper.ExecuteDataTable("select * from " + tableName + " where 1=0").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                int count = 0;
                // Iterates a copy of all rows, Deleted ones included; unchanged rows fall through
                // SaveRow and return 0.
                foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                {
                    count += SaveRow(row, tableName, dbColumns);
                }
                // Reached only when every row saved without an exception; it clears the row states
                // so the following refresh starts clean.
                table.AcceptChanges();
                MessageUtil.Show(ResourceKeys.SaveSuccess);
                if (OnSaveGridCallBack != null) OnSaveGridCallBack(this, EventArgs.Empty);
                RefreshGrid();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.SaveFault + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 保存一行(参数化SQL)
        /// </summary>
        private int SaveRow(DataRow row, string tableName, List<string> dbColumns)
        {
            // Finds the primary key case-insensitively to use the database's spelling; it is null
            // when ParmaryKey is not a column of MenuTable.
            string key = dbColumns.FirstOrDefault(c => c.Equals(ParmaryKey, StringComparison.OrdinalIgnoreCase));
            switch (row.RowState)
            {
                case DataRowState.Added:
                    {
                        // Inserts only columns that exist in both tables and hold a non-null
                        // value, and leaves out an "id" column that is an empty string. For
                        // example, a row with id "", name "x" and note DBNull gives insert into
                        // T(name) values (@p0).
                        List<string> fields = dbColumns.Where(c => row.Table.Columns.Contains(c) && row[c] != DBNull.Value && !(c.Equals("id", StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(row[c] + ""))).ToList();
                        if (fields.Count == 0) return 0;
                        string sql = string.Format("insert into {0}({1}) values ({2})", tableName, string.Join(",", fields.ToArray()), string.Join(",", fields.Select((f, i) => "@p" + i).ToArray()));
                        return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, fields.Select((f, i) => new SqlParameter("@p" + i, row[f])).ToArray());
                    }
                case DataRowState.Modified:
                    {
                        // Without a usable key, a modified row is skipped and counts as 0.
                        if (key == null || !row.Table.Columns.Contains(key)) return 0;
                        // Only columns whose original and current values differ are written, and
                        // the key is never set. For example, if only name changed from "a" to "b",
                        // this gives update T set name=@p0 where id=@key.
                        List<string> fields = dbColumns.Where(c => row.Table.Columns.Contains(c) && !c.Equals(key, StringComparison.OrdinalIgnoreCase)
                            && !object.Equals(row[c, DataRowVersion.Original], row[c, DataRowVersion.Current])).ToList();
                        if (fields.Count == 0) return 0;
                        string sql = string.Format("update {0} set {1} where {2}=@key", tableName, string.Join(",", fields.Select((f, i) => f + "=@p" + i).ToArray()), key);
                        List<SqlParameter> parameters = fields.Select((f, i) => new SqlParameter("@p" + i, row[f])).ToList();
                        // Matches on the original key value, so a row whose key was edited still
                        // finds its database record.
                        parameters.Add(new SqlParameter("@key", row[key, DataRowVersion.Original]));
                        return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
                    }
                case DataRowState.Deleted:
                    {
                        if (key == null || !row.Table.Columns.Contains(key)) return 0;
                        // A deleted row's values can be read only through the Original version.
                        return SqlHelper.ExecuteNonQuery(CommandType.Text, string.Format("delete from {0} where {1}=@key", tableName, key), new SqlParameter("@key", row[key, DataRowVersion.Original]));
                    }
            }
            // Unchanged and detached rows write nothing.
            return 0;
        }
        #endregion
    }
}
