/*
 * Wraps a DevExpress grid whose columns, row colours, context menus and data come from module
 * configuration. SetColumns rebuilds the columns, saving the old layout first and restoring a
 * per-key layout file last. SaveLayout writes only when the layout differs from that baseline,
 * including when the handle is destroyed. RowStyle colours rows by the first matching rule, cell
 * edits recompute formula columns before notifying subscribers, and VerifyNull checks required
 * columns. BandedGridControlEx swaps in banded view and column types through virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Control.Model;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 表格控件：内含 DevExpress GridControl 和 GridView，按模块配置设置列、行颜色、右键菜单和数据源
    /// </summary>
    public class GridControlEx : UserControl
    {
        #region 字段与属性
        /// <summary>
        /// 内部表格
        /// </summary>
        public GridControl gridControl;
        /// <summary>
        /// 内部表格视图
        /// </summary>
        protected GridView gridView;
        /// <summary>
        /// 行颜色配置：条件 → 颜色
        /// </summary>
        private readonly List<KeyValuePair<string, Color>> _rowColors = new List<KeyValuePair<string, Color>>();
        /// <summary>
        /// Names the layout file; an empty key turns layout saving and restoring off.
        /// </summary>
        private string _customColumnKey;
        /// <summary>
        /// Layout text as last restored or saved. SaveLayout compares against it to skip unchanged
        /// writes, and null means no restore has happened yet.
        /// </summary>
        private string _initLayout;
        /// <summary>
        /// Set while a cell change is being handled, so a nested CellValueChanged raised during
        /// that handling returns at once.
        /// </summary>
        private bool _calculating;

        /// <summary>
        /// 内部表格
        /// </summary>
        public GridControl GridControl { get { return gridControl; } }
        /// <summary>
        /// 内部表格视图
        /// </summary>
        public virtual GridView GridView { get { return gridView; } }
        /// <summary>
        /// 可编辑表格的数据适配器(保存用)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SqlDataAdapter AdapterObj { get; set; }
        /// <summary>
        /// 最后一次查询SQL
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LastSearchSql { get; set; }
        /// <summary>
        /// 动态模型
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DynamicModel Model { get; set; }
        /// <summary>
        /// 所属查询/录入控件
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyControl ParentControl { get; set; }
        /// <summary>
        /// 单元格值改变(公式计算之后)
        /// </summary>
        public event EventHandler OnCellValueChangedCallBack;
        #endregion

        #region 构造
        public GridControlEx()
        {
            // InitializeComponent is virtual and called from the constructor, so an override runs
            // before a subclass's own constructor body.
            InitializeComponent();
        }

        /// <summary>
        /// Creates the grid and a view from the virtual CreateView, so a subclass picks the view
        /// type. The view starts read-only with multi-select and no group panel, and gets the
        /// row-style and cell-change handlers.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = CreateView();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.RowStyle += OnGridViewRowStyle;
            this.gridView.CellValueChanged += OnGridViewCellValueChanged;
            this.Controls.Add(this.gridControl);
            this.Name = "GridControlEx";
            this.Size = new Size(400, 300);
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 创建视图(带区表格重写)
        /// </summary>
        protected virtual GridView CreateView()
        {
            return new GridView();
        }
        #endregion

        #region 列设置
        /// <summary>
        /// 设置只读列
        /// </summary>
        public void SetReadOnlyColumns(DataTable columns)
        {
            SetReadOnlyColumns(columns, "");
        }

        /// <summary>
        /// 设置只读列，并恢复保存的布局
        /// </summary>
        public void SetReadOnlyColumns(DataTable columns, string customColumnKey)
        {
            // isEdit is false here, so every column gets AllowEdit false regardless of its own
            // edit flag.
            SetColumns(columns, customColumnKey, false);
            GridView.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// 设置只读列，指定行字体；editable 为 True 时仍允许编辑
        /// </summary>
        public void SetReadOnlyColumns(DataTable columns, string customColumnKey, Font font, DefaultBoolean editable)
        {
            SetReadOnlyColumns(columns, customColumnKey);
            if (font != null)
            {
                // The same font goes to rows and headers, each with UseFont set so that the
                // appearance actually uses it.
                GridView.Appearance.Row.Font = font;
                GridView.Appearance.Row.Options.UseFont = true;
                GridView.Appearance.HeaderPanel.Font = font;
                GridView.Appearance.HeaderPanel.Options.UseFont = true;
            }
            if (editable == DefaultBoolean.True) GridView.OptionsBehavior.Editable = true;
        }

        /// <summary>
        /// 设置编辑列(配置可编辑的列可以编辑)
        /// </summary>
        public void SetEditColumns(DataTable columns, string customColumnKey)
        {
            // Only columns whose configuration allows editing get AllowEdit, and the view is
            // opened for editing.
            SetColumns(columns, customColumnKey, true);
            GridView.OptionsBehavior.Editable = true;
        }

        /// <summary>
        /// 按列配置生成表格列
        /// </summary>
        protected virtual void SetColumns(DataTable columns, string customColumnKey, bool isEdit)
        {
            try
            {
                // The outgoing layout is saved under the previous key before the key is replaced,
                // so switching configurations keeps each one's layout.
                SaveLayout();
                GridView.Columns.Clear();
                _customColumnKey = customColumnKey;
                // With no configuration the grid is left with no columns, and the new key is
                // already stored.
                if (columns == null || columns.Rows.Count == 0) return;
                // Deleted and nameless rows are dropped and the rest ordered by orderid. OrderBy
                // is stable, so equal orderids keep table order.
                List<GridColumnModel> models = columns.Rows.Cast<DataRow>()
                    .Where(r => r.RowState != DataRowState.Deleted)
                    .Select(r => new GridColumnModel(r, isEdit))
                    .Where(m => !string.IsNullOrEmpty(m.FieldName))
                    .OrderBy(m => m.OrderId).ToList();
                List<GridColumn> gridColumns = new List<GridColumn>();
                foreach (GridColumnModel model in models)
                {
                    // A field name repeated in any letter case keeps only its first entry, the one
                    // with the lowest orderid.
                    if (gridColumns.Any(c => c.FieldName.Equals(model.FieldName, StringComparison.OrdinalIgnoreCase))) continue;
                    GridColumn column = CreateColumn();
                    column.FieldName = model.FieldName;
                    column.Name = model.FieldName;
                    column.Caption = model.Caption;
                    // Tag keeps the model so that formulas, required checks and banding can read
                    // the configuration later.
                    column.Tag = model;
                    if (model.Width > 0) column.Width = model.Width;
                    column.OptionsColumn.AllowEdit = isEdit && model.IsEdit;
                    gridColumns.Add(column);
                }
                // Visibility and VisibleIndex are set after AddRange, and hidden columns use no
                // index. For example, visible, hidden, visible gives indexes 0 and 1.
                GridView.Columns.AddRange(gridColumns.ToArray());
                int index = 0;
                foreach (GridColumn column in gridColumns)
                {
                    GridColumnModel model = column.Tag as GridColumnModel;
                    column.Visible = model.Visible;
                    if (model.Visible) column.VisibleIndex = index++;
                }
                OnColumnsCreated(gridColumns);
                // RestoreLayout runs last, so a saved layout overrides the configured widths and
                // order; it also records the baseline for the next SaveLayout.
                RestoreLayout();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("表格列配置错误!" + ex.Message);
            }
        }

        /// <summary>
        /// 创建列(带区表格重写)
        /// </summary>
        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        /// <summary>
        /// 列生成之后(带区表格分带区)
        /// </summary>
        protected virtual void OnColumnsCreated(List<GridColumn> columns)
        {
        }
        #endregion

        #region 布局保存
        /// <summary>
        /// 布局文件(按 GridCustomColumnStruct 键保存)
        /// </summary>
        private string LayoutFile()
        {
            // Without a key there is no file, and a null path turns off both restore and save.
            if (string.IsNullOrEmpty(_customColumnKey)) return null;
            // Characters not allowed in file names become underscores, and files go in a
            // GridLayout folder beside the executable. For example, key a/b gives
            // GridLayout\a_b.txt.
            string name = new string(_customColumnKey.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GridLayout"), name + ".txt");
        }

        /// <summary>
        /// 当前布局：字段|顺序|宽度|显示
        /// </summary>
        private string CurrentLayout()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GridColumn column in GridView.Columns)
            {
                // One line per column, hidden ones included, e.g. qty|2|80|1 for a visible column
                // at index 2 that is 80 pixels wide.
                sb.AppendLine(column.FieldName + "|" + column.VisibleIndex + "|" + column.Width + "|" + (column.Visible ? "1" : "0"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 恢复保存的列宽和顺序
        /// </summary>
        private void RestoreLayout()
        {
            string file = LayoutFile();
            if (file != null && File.Exists(file))
            {
                try
                {
                    // Lines that do not split into exactly four parts are ignored, and the rest
                    // are applied by ascending saved index. ToList parses every index first, so
                    // one non-numeric index throws before any line is applied and the whole
                    // restore is skipped.
                    var saved = File.ReadAllLines(file, Encoding.UTF8).Select(l => l.Split('|')).Where(p => p.Length == 4)
                        .OrderBy(p => int.Parse(p[1])).ToList();
                    foreach (string[] item in saved)
                    {
                        GridColumn column = GridView.Columns.ColumnByFieldName(item[0]);
                        if (column == null) continue;
                        int width;
                        if (int.TryParse(item[2], out width) && width > 0) column.Width = width;
                        column.Visible = item[3] == "1";
                        // A visible column is placed at its saved index; a hidden one gets no
                        // index.
                        if (column.Visible && int.Parse(item[1]) >= 0) column.VisibleIndex = int.Parse(item[1]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                }
            }
            // The baseline is taken even when no file exists, so SaveLayout writes a file only
            // after the layout has changed.
            _initLayout = CurrentLayout();
        }

        /// <summary>
        /// 布局有改动时保存
        /// </summary>
        public void SaveLayout()
        {
            string file = LayoutFile();
            // Nothing is saved before a restore has set the baseline, or when the grid has no
            // columns, so an emptied grid cannot overwrite a stored layout.
            if (file == null || _initLayout == null || GridView.Columns.Count == 0) return;
            try
            {
                string layout = CurrentLayout();
                if (layout == _initLayout) return;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, layout, Encoding.UTF8);
                _initLayout = layout;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// Saves the layout when the control's handle goes away, such as when its form closes.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            SaveLayout();
            base.OnHandleDestroyed(e);
        }
        #endregion

        #region 行颜色
        /// <summary>
        /// 设置行颜色：每行配置 条件(rowcond，{字段}取行值) 与 颜色(rowcolor，名称或 #RRGGBB 或 R,G,B)
        /// </summary>
        public void SetGridRowColors(DataTable colors)
        {
            // Rules are replaced, not merged; a null table just clears them.
            _rowColors.Clear();
            if (colors == null) return;
            foreach (DataRow row in colors.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                string cond = ConfigRow.Str(row, "rowcond");
                Color color = ParseColor(ConfigRow.Str(row, "rowcolor"));
                // Rules whose colour cannot be parsed are dropped, while an empty condition is
                // kept and matches every row.
                if (color != Color.Empty) _rowColors.Add(new KeyValuePair<string, Color>(cond, color));
            }
            gridControl.Refresh();
        }

        /// <summary>
        /// 颜色解析
        /// </summary>
        internal static Color ParseColor(string text)
        {
            text = (text ?? "").Trim();
            if (text.Length == 0) return Color.Empty;
            try
            {
                // Formats are tried in this order: #hex, R,G,B, a plain integer forced fully
                // opaque, then a known colour name. For example, 255,0,0 gives red, and 16711680
                // also gives opaque red.
                if (text.StartsWith("#")) return ColorTranslator.FromHtml(text);
                string[] parts = text.Split(',');
                if (parts.Length >= 3) return Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
                int argb;
                if (int.TryParse(text, out argb)) return Color.FromArgb(argb | unchecked((int)0xFF000000));
                Color named = Color.FromName(text);
                return named.IsKnownColor ? named : Color.Empty;
            }
            catch
            {
                // Any parse failure, such as a component above 255, yields Color.Empty, so the
                // rule is dropped.
                return Color.Empty;
            }
        }

        /// <summary>
        /// 按条件给行着色
        /// </summary>
        private void OnGridViewRowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative row handles, such as group rows, are skipped.
            if (_rowColors.Count == 0 || e.RowHandle < 0) return;
            DataRow row = GridView.GetDataRow(e.RowHandle);
            if (row == null) return;
            foreach (KeyValuePair<string, Color> item in _rowColors)
            {
                try
                {
                    // The first rule that matches wins, so configuration order sets priority. A
                    // condition that throws is logged and the next rule is tried.
                    if (string.IsNullOrEmpty(item.Key) || ReplaceHelper.ReplaceRowParamCond(row, item.Key))
                    {
                        // Only the text colour changes; the background is left alone.
                        e.Appearance.ForeColor = item.Value;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                }
            }
        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// 设置右键菜单(配置的菜单执行后回调 callback 或按查询控件刷新)
        /// </summary>
        public void SetGridRightMenus(object menus, DynamicModel model, EventHandler callback, MyControl searchObj)
        {
            // Both overloads hand off to GridExtend; this one passes no extra menu.
            GridExtend.SetGridRightMenus(this, menus, model, callback, searchObj, null);
        }

        /// <summary>
        /// 设置右键菜单，附加固定菜单项
        /// </summary>
        public void SetGridRightMenus(object menus, DynamicModel model, EventHandler callback, MyControl searchObj, ContextMenuStrip otherMenus)
        {
            GridExtend.SetGridRightMenus(this, menus, model, callback, searchObj, otherMenus);
        }
        #endregion

        #region 数据
        /// <summary>
        /// 绑定数据源
        /// </summary>
        public void SetGridViewDataSource(DataTable table)
        {
            SetGridViewDataSource(table, false);
        }

        /// <summary>
        /// 绑定数据源；keepFocus 为真时刷新后保持原焦点行
        /// </summary>
        public virtual void SetGridViewDataSource(DataTable table, bool keepFocus)
        {
            // The focused handle is captured before rebinding. It is restored only when it is at
            // least 1 and below the new row count; for example, focus on 5 after rebinding to 3
            // rows keeps the grid's own focus.
            int focused = GridView.FocusedRowHandle;
            gridControl.DataSource = table;
            if (keepFocus && table != null && focused > 0 && focused < GridView.RowCount)
            {
                GridView.FocusedRowHandle = focused;
            }
        }

        /// <summary>
        /// 绑定可保存的数据源(SqlDataAdapter 或 DataSet)
        /// </summary>
        public void SetGridViewDataSource(object source)
        {
            if (source is SqlDataAdapter)
            {
                SqlDataAdapter adapter = source as SqlDataAdapter;
                DataTable table = new DataTable();
                // The adapter fills a new table on every call.
                adapter.Fill(table);
                // Update, insert and delete commands are generated only when the adapter has a
                // select command but no update command, so commands set by the caller are kept.
                if (adapter.SelectCommand != null && adapter.UpdateCommand == null)
                {
                    try
                    {
                        // SqlCommandBuilder needs a single-table select that returns a key column;
                        // otherwise generation throws, the error is only logged, and the adapter
                        // is left without save commands.
                        SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
                        adapter.UpdateCommand = builder.GetUpdateCommand();
                        adapter.InsertCommand = builder.GetInsertCommand();
                        adapter.DeleteCommand = builder.GetDeleteCommand();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Instance.WriteLog("表格保存命令生成失败:" + ex.Message);
                    }
                }
                // AdapterObj is replaced only for an adapter source; DataSet and DataTable sources
                // leave the previous adapter in place.
                AdapterObj = adapter;
                SetGridViewDataSource(table, false);
            }
            else if (source is DataSet)
            {
                DataSet ds = source as DataSet;
                // Only a DataSet's first table is shown; an empty DataSet clears the grid.
                SetGridViewDataSource(ds.Tables.Count > 0 ? ds.Tables[0] : null, false);
            }
            else
            {
                // Any other type, null included, binds as null and clears the grid.
                SetGridViewDataSource(source as DataTable, false);
            }
        }

        /// <summary>
        /// 数据行数
        /// </summary>
        public int DataRowCount()
        {
            return GridView.DataRowCount;
        }

        /// <summary>
        /// 焦点行
        /// </summary>
        public DataRow GetViewFocusedDataRow()
        {
            return GridView.GetFocusedDataRow();
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 单元格值改变：重新计算该行的公式列，然后通知外部
        /// </summary>
        public void OnGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Nested calls return immediately. The flag is reset in finally, so an exception
            // cannot leave formula handling switched off.
            if (_calculating) return;
            _calculating = true;
            try
            {
                DataRow row = GridView.GetDataRow(e.RowHandle);
                if (row != null) CalcFormulaColumns(row);
                // Subscribers are notified only after the formula columns are recomputed, and
                // never from a nested call.
                if (OnCellValueChangedCallBack != null) OnCellValueChangedCallBack(this, e);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
            finally
            {
                _calculating = false;
            }
        }

        /// <summary>
        /// 计算公式列，如 {qty}*{price}
        /// </summary>
        public void CalcFormulaColumns(DataRow row)
        {
            // Columns are processed in grid order, so a formula that reads another formula column
            // sees that column's new value only when it comes earlier.
            foreach (GridColumn column in GridView.Columns)
            {
                GridColumnModel model = column.Tag as GridColumnModel;
                // Only columns with a formula whose field exists in the row's table are computed.
                if (model == null || string.IsNullOrEmpty(model.Formula) || !row.Table.Columns.Contains(column.FieldName)) continue;
                string expression = model.Formula;
                // Each {column} token is replaced without regard to case. Nulls become 0, numbers
                // are written in invariant culture, and other text becomes a quoted literal with
                // doubled quotes. For example, {qty}*{price} with 3 and 2.5 becomes 3*2.5 and
                // evaluates to 7.5.
                foreach (DataColumn dc in row.Table.Columns)
                {
                    string token = "{" + dc.ColumnName + "}";
                    if (expression.IndexOf(token, StringComparison.OrdinalIgnoreCase) < 0) continue;
                    object value = row[dc];
                    decimal number;
                    string text = value == null || value == DBNull.Value ? "0" : decimal.TryParse(value + "", out number) ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "'" + (value + "").Replace("'", "''") + "'";
                    // Regex gives the case-insensitive replace, and Regex.Escape makes the braces
                    // and name match literally.
                    expression = System.Text.RegularExpressions.Regex.Replace(expression, System.Text.RegularExpressions.Regex.Escape(token), text, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                try
                {
                    // DataTable.Compute evaluates the text with DataColumn expression syntax; a
                    // token with no matching column is left in the text as written.
                    object result = new DataTable().Compute(expression, "");
                    // An evaluation or assignment failure is only logged, and the cell keeps its
                    // old value.
                    row[column.FieldName] = result == null ? DBNull.Value : result;
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteLog("公式计算失败[" + model.Formula + "]:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 必填列校验
        /// </summary>
        public bool VerifyNull()
        {
            // Closing the editor and posting the current row first moves a value still being typed
            // into its DataRow before the check.
            GridView.CloseEditor();
            GridView.UpdateCurrentRow();
            // Rows are checked by handle from 0 to DataRowCount-1, so in the view's displayed
            // order, and the message numbers them from 1.
            for (int i = 0; i < GridView.DataRowCount; i++)
            {
                DataRow row = GridView.GetDataRow(i);
                if (row == null || row.RowState == DataRowState.Deleted) continue;
                foreach (GridColumn column in GridView.Columns)
                {
                    GridColumnModel model = column.Tag as GridColumnModel;
                    if (model == null || !model.Required || !row.Table.Columns.Contains(column.FieldName)) continue;
                    // Null, DBNull and whitespace-only values all count as empty.
                    if (string.IsNullOrWhiteSpace(row[column.FieldName] + ""))
                    {
                        // The first empty required cell is focused and reported, and checking
                        // stops there.
                        GridView.FocusedRowHandle = i;
                        GridView.FocusedColumn = column;
                        MessageUtil.Show(string.Format("第{0}行[{1}]不能为空!", i + 1, column.Caption));
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// 带区表格：列按配置的 band(分组标题) 分区显示
    /// </summary>
    public class BandedGridControlEx : GridControlEx
    {
        public BandedGridControlEx() : base() { }

        protected override GridView CreateView()
        {
            return new BandedGridView();
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        /// <summary>
        /// 按列配置的带区标题(bandname)分带区；没有配置时不分
        /// </summary>
        protected override void OnColumnsCreated(List<GridColumn> columns)
        {
            // Bands are rebuilt on every column setup. There is one band per distinct bandname, in
            // the order first met, holding its columns in their order.
            BandedGridView view = GridView as BandedGridView;
            view.Bands.Clear();
            foreach (var group in columns.OfType<BandedGridColumn>().Where(c => c.Tag is GridColumnModel && !string.IsNullOrEmpty((c.Tag as GridColumnModel).BandName))
                .GroupBy(c => (c.Tag as GridColumnModel).BandName))
            {
                GridBand band = view.Bands.AddBand(group.Key);
                foreach (BandedGridColumn column in group) band.Columns.Add(column);
            }
        }
    }
}
