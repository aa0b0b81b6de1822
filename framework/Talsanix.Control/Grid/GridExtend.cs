/*
 * Static helpers for GridControlEx and DevExpress grids: context menus built from configuration
 * rows, data-source access, required-field checks, and Excel export and import through NPOI.
 * BuildMenuModels turns configuration rows into GridRightMenuModel items and keeps only those that
 * pass HasMenuPrivilege. Each time the menu opens, IsMenuEnabled re-evaluates the conditions
 * against the focused row; a click runs ExecGridMenu, which gathers rows, executes them through
 * BaseRightMenu and refreshes the grid. Export runs ToExcel, then DataSourceTable and ExportExcel.
 * Import runs ToExcelDataTable over ReadExcel, whose string columns are then renamed from captions
 * to field names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 表格扩展：右键菜单、数据源、选择行、Excel 导入导出
    /// </summary>
    public static class GridExtend
    {
        #region 右键菜单
        /// <summary>
        /// 按配置设置表格右键菜单：有权限的菜单才显示，MenuCond 不满足时禁用，执行成功且需刷新时回调或重新查询
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="menus">右键菜单配置(DataTable 或 DataRow[])</param>
        /// <param name="model">动态模型(权限)</param>
        /// <param name="callback">执行后回调</param>
        /// <param name="searchObj">查询控件(无回调时用它刷新)</param>
        /// <param name="otherMenus">附加的固定菜单</param>
        public static void SetGridRightMenus(GridControlEx grid, object menus, DynamicModel model, EventHandler callback = null, MyControl searchObj = null, ContextMenuStrip otherMenus = null)
        {
            if (grid == null) return;
            try
            {
                // An existing grid model is kept, and model only fills it when it is empty.
                // ExecGridMenu falls back to the grid model when model is null.
                if (grid.Model == null) grid.Model = model;
                ContextMenuStrip strip = new ContextMenuStrip();
                if (otherMenus != null)
                {
                    // ToList snapshots the items because adding a ToolStripItem to strip removes
                    // it from otherMenus, which would change the collection mid-loop; afterwards
                    // otherMenus no longer holds them.
                    foreach (ToolStripItem item in otherMenus.Items.Cast<ToolStripItem>().ToList())
                    {
                        strip.Items.Add(item);
                    }
                }
                List<GridRightMenuModel> menuModels = BuildMenuModels(menus, model);
                // A separator goes in only when both fixed and configured items exist.
                if (strip.Items.Count > 0 && menuModels.Count > 0) strip.Items.Add(new ToolStripSeparator());
                foreach (GridRightMenuModel menuModel in menuModels)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(menuModel.MenuName);
                    item.Tag = menuModel;
                    // menuModel is the foreach variable, so each handler captures its own item's
                    // model.
                    item.Click += delegate (object sender, EventArgs e)
                    {
                        ExecGridMenu(grid, menuModel, model, callback, searchObj);
                    };
                    strip.Items.Add(item);
                }
                strip.Opening += delegate (object sender, System.ComponentModel.CancelEventArgs e)
                {
                    // Enabled state is recomputed on every opening from the currently focused row.
                    // Items without a GridRightMenuModel tag, namely the fixed items and the
                    // separator, are left as they are.
                    DataRow row = grid.GridView.GetFocusedDataRow();
                    foreach (ToolStripItem item in strip.Items)
                    {
                        GridRightMenuModel menuModel = item.Tag as GridRightMenuModel;
                        if (menuModel != null) item.Enabled = IsMenuEnabled(menuModel, row);
                    }
                    // An empty strip is not shown at all.
                    e.Cancel = strip.Items.Count == 0;
                };
                grid.gridControl.ContextMenuStrip = strip;
            }
            catch (Exception ex)
            {
                // Any failure while building is logged and reported, and the grid keeps whatever
                // context menu it already had, since strip is only assigned at the end.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.SetRightMenuCondFault);
            }
        }

        /// <summary>
        /// 图表右键菜单
        /// </summary>
        public static void SetChartRightMenus(ChartControlEx chart, object menus, DynamicModel model, EventHandler callback)
        {
            if (chart == null) return;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (GridRightMenuModel menuModel in BuildMenuModels(menus, model))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(menuModel.MenuName);
                item.Tag = menuModel;
                item.Click += delegate (object sender, EventArgs e)
                {
                    // Chart items have no Opening handler, so MenuCond never disables them. The
                    // chart's selected row, if any, is the only row passed.
                    BaseRightMenu exec = new BaseRightMenu();
                    exec.Model = model;
                    DataRow row = chart.SelectedRow;
                    if (exec.ExecRightMenu(menuModel, row == null ? new DataRow[0] : new DataRow[] { row }) && menuModel.Refresh && callback != null)
                        callback(chart, EventArgs.Empty);
                };
                strip.Items.Add(item);
            }
            // No items means no context menu at all rather than an empty one.
            chart.ContextMenuStrip = strip.Items.Count > 0 ? strip : null;
        }

        /// <summary>
        /// 配置转菜单模型，按权限过滤
        /// </summary>
        internal static List<GridRightMenuModel> BuildMenuModels(object menus, DynamicModel model)
        {
            List<GridRightMenuModel> list = new List<GridRightMenuModel>();
            IEnumerable<DataRow> rows = null;
            // A DataTable or any IEnumerable<DataRow>, such as DataRow[], is accepted; any other
            // type, or null, yields an empty list.
            if (menus is DataTable) rows = (menus as DataTable).Rows.Cast<DataRow>();
            else if (menus is IEnumerable<DataRow>) rows = menus as IEnumerable<DataRow>;
            if (rows == null) return list;
            foreach (DataRow row in rows)
            {
                // Deleted rows are skipped because their current values cannot be read.
                if (row.RowState == DataRowState.Deleted) continue;
                GridRightMenuModel menuModel = new GridRightMenuModel(row);
                if (HasMenuPrivilege(menuModel, model)) list.Add(menuModel);
            }
            return list;
        }

        /// <summary>
        /// 菜单权限：模型权限为 1 时全部可用；否则需包含菜单要求的权限位
        /// </summary>
        internal static bool HasMenuPrivilege(GridRightMenuModel menu, DynamicModel model)
        {
            // A menu with no required operation, or no model to check against, is always allowed.
            if (string.IsNullOrEmpty(menu.PrivilegeOper) || model == null) return true;
            // Appending "" turns a null Privilege into an empty string.
            string privilege = model.Privilege + "";
            // A Privilege of exactly "1" or "3" allows every menu.
            if (privilege == "1" || privilege == "3") return true;
            // Otherwise the privilege list is split on comma, semicolon or bar, and each entry is
            // compared trimmed and case-insensitively. For example, Privilege "Add; Edit" allows
            // PrivilegeOper "edit". Failing that, a case-sensitive substring match is tried.
            return privilege.Split(',', ';', '|').Any(p => p.Trim().Equals(menu.PrivilegeOper.Trim(), StringComparison.OrdinalIgnoreCase))
                || privilege.Contains(menu.PrivilegeOper);
        }

        /// <summary>
        /// 菜单条件
        /// </summary>
        internal static bool IsMenuEnabled(GridRightMenuModel menu, DataRow row)
        {
            if (string.IsNullOrWhiteSpace(menu.MenuCond)) return true;
            try
            {
                // With no focused row, only user-info placeholders are replaced before the
                // condition is evaluated; with a row, the row's fields fill the condition.
                return row == null ? ReplaceHelper.EvalCond(ReplaceHelper.ReplaceUserInfo(menu.MenuCond)) : ReplaceHelper.ReplaceRowParamCond(row, menu.MenuCond);
            }
            catch (Exception ex)
            {
                // A condition that throws disables the item instead of breaking the menu.
                LogHelper.Instance.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// 执行表格菜单
        /// </summary>
        private static void ExecGridMenu(GridControlEx grid, GridRightMenuModel menuModel, DynamicModel model, EventHandler callback, MyControl searchObj)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (int handle in grid.GridView.GetSelectedRows())
            {
                DataRow row = grid.GridView.GetDataRow(handle);
                if (row != null) rows.Add(row);
            }
            DataRow focused = grid.GridView.GetFocusedDataRow();
            // The focused row goes first when it is not already selected. For example, selected
            // rows A and B with focus on C give C, A, B, while focus on B leaves A, B.
            if (focused != null && !rows.Contains(focused)) rows.Insert(0, focused);
            BaseRightMenu exec = new BaseRightMenu();
            exec.Model = model ?? grid.Model;
            // Refresh happens only when execution reports success and the menu asks for it.
            // callback takes priority over searchObj, which in turn takes priority over rerunning
            // the grid's last query.
            if (exec.ExecRightMenu(menuModel, rows.ToArray()) && menuModel.Refresh)
            {
                if (callback != null) callback(grid, EventArgs.Empty);
                else if (searchObj != null) searchObj.SearchLastGrid();
                else if (!string.IsNullOrEmpty(grid.LastSearchSql))
                    grid.SetGridViewDataSource(Talsanix.Business.Impl.BaseImpl.GetDataTableResult(grid.LastSearchSql), true);
            }
        }
        #endregion

        #region 数据
        /// <summary>
        /// 表格数据行数
        /// </summary>
        public static int DataRowCount(GridControlEx grid)
        {
            return grid == null ? 0 : grid.GridView.DataRowCount;
        }

        /// <summary>
        /// 表格数据源(没有时按列建空表并绑定)
        /// </summary>
        public static DataTable DataSourceTable(this GridControl grid)
        {
            if (grid == null) return null;
            DataTable table = grid.DataSource as DataTable;
            // For a DataView, the whole underlying table is returned, including rows the view
            // filters out.
            if (table == null && grid.DataSource is DataView) table = (grid.DataSource as DataView).Table;
            // With no table source, a table is built with one column per distinct non-empty field
            // name (string typed by default) and bound to the grid, so later calls get the same
            // table.
            if (table == null)
            {
                table = new DataTable();
                GridView view = grid.MainView as GridView;
                if (view != null)
                {
                    foreach (GridColumn column in view.Columns)
                    {
                        if (!string.IsNullOrEmpty(column.FieldName) && !table.Columns.Contains(column.FieldName)) table.Columns.Add(column.FieldName);
                    }
                }
                grid.DataSource = table;
            }
            return table;
        }

        /// <summary>
        /// 选中并聚焦一行
        /// </summary>
        public static void SelectRowHandler(this GridView view, int rowHandle)
        {
            // Negative handles are ignored.
            if (view == null || rowHandle < 0) return;
            view.FocusedRowHandle = rowHandle;
            view.SelectRow(rowHandle);
        }

        /// <summary>
        /// 必填校验：nullFields 为必填列配置行(fieldname/username)
        /// </summary>
        public static bool ValidateNullRequired(GridView view, DataRow[] nullFields)
        {
            if (view == null || nullFields == null || nullFields.Length == 0) return true;
            // Closing the editor and updating the current row commits a value still being typed,
            // so that value is checked too.
            view.CloseEditor();
            view.UpdateCurrentRow();
            // i is used directly as the row handle, so rows are checked in the view's display
            // order.
            for (int i = 0; i < view.DataRowCount; i++)
            {
                DataRow row = view.GetDataRow(i);
                if (row == null || row.RowState == DataRowState.Deleted) continue;
                foreach (DataRow field in nullFields)
                {
                    GridColumnModel column = new GridColumnModel(field);
                    if (string.IsNullOrEmpty(column.FieldName) || !row.Table.Columns.Contains(column.FieldName)) continue;
                    // DBNull becomes "" when "" is appended, so null, empty and whitespace-only
                    // values all fail.
                    if (string.IsNullOrWhiteSpace(row[column.FieldName] + ""))
                    {
                        // Checking stops at the first empty field, focusing its row and reporting
                        // its 1-based number; for example, handle 2 is shown as row 3.
                        view.FocusedRowHandle = i;
                        MessageUtil.Show(string.Format("第{0}行[{1}]不能为空!", i + 1, column.Caption));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 列字段名，用分隔符连接
        /// </summary>
        public static string ToString(this GridColumnCollection columns, char separator)
        {
            if (columns == null) return "";
            // Columns without a field name are skipped; Code, an unbound column and Name joined
            // with ',' give "Code,Name". The char parameter keeps this from clashing with
            // object.ToString().
            return string.Join(separator.ToString(), columns.Cast<GridColumn>().Where(c => !string.IsNullOrEmpty(c.FieldName)).Select(c => c.FieldName).ToArray());
        }
        #endregion

        #region Excel
        /// <summary>
        /// 导出表格到 Excel：fileName 为 .xls/.xlsx 路径时直接写入，否则弹出保存对话框(默认文件名)
        /// </summary>
        public static void ToExcel(this GridControl grid, string fileName)
        {
            try
            {
                string path = fileName;
                string ext = Path.GetExtension(fileName ?? "").ToLower();
                // A direct write needs both an Excel extension and a rooted path. "D:\out\a.xlsx"
                // is written directly, while "a.xlsx" or "Orders" open the dialog.
                if (!(ext == ".xls" || ext == ".xlsx") || !Path.IsPathRooted(fileName))
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "导出Excel";
                    sfd.Filter = "Excel文件(*.xls)|*.xls|Excel文件(*.xlsx)|*.xlsx";
                    // The suggested name keeps an Excel extension and otherwise gets .xls
                    // appended, so "Orders" becomes "Orders.xls".
                    sfd.FileName = ext == ".xls" || ext == ".xlsx" ? fileName : fileName + ".xls";
                    // Cancelling returns without any message.
                    if (sfd.ShowDialog() != DialogResult.OK) return;
                    path = sfd.FileName;
                }
                GridView view = grid.MainView as GridView;
                // DataSourceTable may bind a new empty table to the grid if it had none.
                ExportExcel(view, grid.DataSourceTable(), path);
                MessageUtil.Show(ResourceKeys.OperSuccess);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 写 Excel：可见列按显示顺序，表头为列标题
        /// </summary>
        public static void ExportExcel(GridView view, DataTable table, string path)
        {
            // Exported columns are the visible ones with a field name, in display order. If there
            // are none, every table column is exported with its name as the header.
            List<GridColumn> columns = view == null ? new List<GridColumn>() :
                view.Columns.Cast<GridColumn>().Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).OrderBy(c => c.VisibleIndex).ToList();
            List<string> fields = columns.Count > 0 ? columns.Select(c => c.FieldName).ToList() : table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            List<string> captions = columns.Count > 0 ? columns.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToList() : fields;
            // Only an .xlsx path gives the newer format; any other extension writes the older .xls
            // format.
            IWorkbook book = path.ToLower().EndsWith(".xlsx") ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < captions.Count; c++) header.CreateCell(c).SetCellValue(captions[c]);
            List<DataRow> rows = new List<DataRow>();
            // Rows come from the view, following its filter and sort, whenever it shows any;
            // otherwise all non-deleted table rows are written.
            if (view != null && view.DataRowCount > 0)
            {
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    DataRow row = view.GetDataRow(i);
                    if (row != null) rows.Add(row);
                }
            }
            else if (table != null)
            {
                rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
            }
            for (int r = 0; r < rows.Count; r++)
            {
                IRow excelRow = sheet.CreateRow(r + 1);
                for (int c = 0; c < fields.Count; c++)
                {
                    // A field absent from the row's table leaves that cell uncreated, while a null
                    // value creates an empty cell.
                    if (!rows[r].Table.Columns.Contains(fields[c])) continue;
                    object value = rows[r][fields[c]];
                    ICell cell = excelRow.CreateCell(c);
                    if (value == null || value == DBNull.Value) continue;
                    // Dates are written as text in a fixed format, numbers as doubles, booleans as
                    // booleans and anything else as its string.
                    if (value is DateTime) cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
                    else if (value is bool) cell.SetCellValue((bool)value);
                    else if (value is int || value is long || value is decimal || value is double || value is float || value is short)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(value + "");
                }
            }
            // The target folder is created if missing, and FileMode.Create overwrites an existing
            // file.
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }

        /// <summary>
        /// 读取 Excel 第一张表：第一行为表头。表头是列标题时换成字段名；columns(逗号分隔字段)非空且 onlyColumns 为真时只保留这些字段
        /// </summary>
        public static DataTable ToExcelDataTable(this GridView view, string fileName, string columns, bool onlyColumns)
        {
            DataTable table = ReadExcel(fileName);
            if (view != null)
            {
                foreach (GridColumn column in view.Columns)
                {
                    if (string.IsNullOrEmpty(column.FieldName) || string.IsNullOrEmpty(column.Caption)) continue;
                    // A header that matches a column caption is renamed to that column's field
                    // name, unless the field name is already a header. For example, header "Item
                    // Code" for field Code becomes Code.
                    if (!table.Columns.Contains(column.FieldName) && table.Columns.Contains(column.Caption))
                        table.Columns[column.Caption].ColumnName = column.FieldName;
                }
            }
            // Without onlyColumns or a column list, every read column is kept. Otherwise columns
            // not in the list are removed, compared case-insensitively.
            if (onlyColumns && !string.IsNullOrEmpty(columns))
            {
                List<string> keep = columns.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).ToList();
                // ToList lets columns be removed while iterating.
                foreach (DataColumn dc in table.Columns.Cast<DataColumn>().ToList())
                {
                    if (!keep.Any(k => k.Equals(dc.ColumnName, StringComparison.OrdinalIgnoreCase))) table.Columns.Remove(dc);
                }
            }
            return table;
        }

        /// <summary>
        /// 读 Excel(.xls/.xlsx)的第一张表为 DataTable(字符串列)
        /// </summary>
        public static DataTable ReadExcel(string fileName)
        {
            DataTable table = new DataTable();
            IWorkbook book;
            // FileShare.ReadWrite lets the file be read while another program has it open.
            // WorkbookFactory picks .xls or .xlsx from the content, and the whole workbook is
            // loaded before the stream closes.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = WorkbookFactory.Create(fs);
            }
            if (book.NumberOfSheets == 0) return table;
            ISheet sheet = book.GetSheetAt(0);
            // The first existing row is the header, even when that row is not the sheet's row 0.
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null) return table;
            DataFormatter formatter = new DataFormatter();
            // LastCellNum is one past the last cell index, so every header cell is read.
            for (int c = 0; c < header.LastCellNum; c++)
            {
                string name = header.GetCell(c) == null ? "" : formatter.FormatCellValue(header.GetCell(c)).Trim();
                // A blank header gets a 1-based ColumnN name, and a duplicate gets underscores
                // until it is unique, so two Qty headers give Qty and Qty_.
                if (name.Length == 0) name = "Column" + (c + 1);
                while (table.Columns.Contains(name)) name += "_";
                table.Columns.Add(name);
            }
            // Missing rows and rows with no non-empty value are skipped, and cells to the right of
            // the last header column are ignored.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow excelRow = sheet.GetRow(r);
                if (excelRow == null) continue;
                DataRow row = table.NewRow();
                bool empty = true;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    ICell cell = excelRow.GetCell(c);
                    if (cell == null) continue;
                    // Formula cells use their cached result.
                    string value = cell.CellType == CellType.Formula ? GetFormulaValue(cell, formatter) : formatter.FormatCellValue(cell);
                    // Plain numbers take their raw value in invariant culture instead of the
                    // formatted text, so a cell shown as 1,234.50 reads as 1234.5; dates keep
                    // their formatted text.
                    if (cell.CellType == CellType.Numeric && !DateUtil.IsCellDateFormatted(cell)) value = cell.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(value)) empty = false;
                    if (!string.IsNullOrEmpty(value)) row[c] = value; // 空单元格保持为空，导入数值列时不出错
                }
                if (!empty) table.Rows.Add(row);
            }
            return table;
        }

        private static string GetFormulaValue(ICell cell, DataFormatter formatter)
        {
            // The cached result is read without recalculating, and booleans come back as True or
            // False.
            switch (cell.CachedFormulaResultType)
            {
                case CellType.Numeric: return cell.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case CellType.Boolean: return cell.BooleanCellValue.ToString();
                default: return cell.StringCellValue;
            }
        }
        #endregion
    }
}
