// Stand-in for DevExpress WinForms: BaseView and GridView, the model of a grid (row handles, focus, selection, cells) that drives its GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Base of the grid views: the link to the GridControl and ISupportInitialize.</summary>
    public partial class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        internal bool IsInitializing { get; private set; }

        /// <summary>The grid that owns the view. Assigning it makes the view the grid's MainView when the grid has none.</summary>
        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && value.MainViewOrNull == null) value.MainView = this;
            }
        }

        internal void SetGridControl(GridControl grid) { gridControl = grid; }

        public void BeginInit() { IsInitializing = true; }
        public void EndInit() { IsInitializing = false; OnEndInit(); }

        internal virtual void OnEndInit() { }
        internal virtual void Attach() { }
        internal virtual void OnDataSourceChanged() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The grid view. Row handles are row positions in the bound list (the DataTable's DefaultView or the DataView
    /// given), which are also the DataGridView's row indices; GridControl.NewItemRowHandle is the new-item row and
    /// GridControl.InvalidRowHandle is "no row".
    /// </summary>
    public partial class GridView : BaseView
    {
        private IList list;
        private IBindingList boundList;
        private int focused = GridControl.InvalidRowHandle;
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private GridColumn focusedColumn;
        private string findFilterText = "", baseRowFilter = "", appliedFilter, appliedBase;
        private int indicatorWidth = -1, rowHeight = -1, columnPanelRowHeight = -1;
        private bool pushPending;
        internal bool Syncing;
        internal int GridEventDepth;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(this);
            OptionsView = new GridOptionsView(this);
            OptionsSelection = new GridOptionsSelection(this);
            Appearance.Row.Changed += (s, e) => ApplyOptions();
            Appearance.HeaderPanel.Changed += (s, e) => ApplyOptions();
            Appearance.HeaderPanel.TextOptions.Changed += (s, e) => ApplyOptions();
        }

        #region options and appearance
        public GridColumnCollection Columns { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public string PaintStyleName { get; set; } = "";
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        /// <summary>Width of the row indicator (the DataGridView's row headers); -1 is the default.</summary>
        public int IndicatorWidth { get { return indicatorWidth; } set { indicatorWidth = value; ApplyOptions(); } }
        public int RowHeight { get { return rowHeight; } set { rowHeight = value; ApplyOptions(); } }
        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; ApplyOptions(); } }
        #endregion

        #region events (sender is the view)
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;
        public event InitNewRowEventHandler InitNewRow;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        #endregion

        /// <summary>The grid this view drives: its GridControl when the view is that grid's MainView.</summary>
        internal GridControl Grid
        {
            get { GridControl g = GridControl; return g != null && g.MainViewOrNull == this ? g : null; }
        }

        /// <summary>The grid's DataSource.</summary>
        public object DataSource { get { return Grid == null ? null : Grid.DataSource; } }
        internal IList BoundList { get { return list; } }
        private DataView BoundView { get { return list as DataView; } }
        internal DataTable BoundTable { get { DataView v = BoundView; return v == null ? null : v.Table; } }

        #region binding
        internal override void Attach()
        {
            ApplyOptions();
            OnDataSourceChanged();
        }

        internal override void OnEndInit()
        {
            if (Grid != null) { Grid.RebuildColumns(this); ApplyOptions(); PushStateToGrid(); }
        }

        /// <summary>Binds to the grid's DataSource: a DataTable (through its DefaultView), a DataView, or any list.</summary>
        internal override void OnDataSourceChanged()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            object src = DataSource;
            if (src is DataTable) list = ((DataTable)src).DefaultView;
            else if (src is IListSource) list = ((IListSource)src).GetList();
            else list = src as IList;
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            userSorted = false;
            baseRowFilter = BoundView == null ? "" : BoundView.RowFilter == appliedFilter ? appliedBase : BoundView.RowFilter ?? "";

            GridControl g = Grid;
            if (Columns.Count == 0 && list != null) PopulateColumns();
            else if (g != null) g.RebuildColumns(this);
            ApplyFindFilter();
            if (g != null) g.Bind(this);

            int prev = focused;
            focused = DataRowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            selected.Clear();
            if (focused >= 0 && OptionsSelection.MultiSelect) selected.Add(focused);
            PushStateToGrid();
            RaiseFocusedRowChanged(prev, focused);
        }

        /// <summary>Creates a visible column for every field of the data source.</summary>
        public void PopulateColumns()
        {
            PropertyDescriptorCollection props = null;
            if (list is ITypedList) props = ((ITypedList)list).GetItemProperties(null);
            else if (list != null && list.Count > 0) props = TypeDescriptor.GetProperties(list[0]);
            if (props == null) return;
            int i = 0;
            foreach (PropertyDescriptor p in props)
                Columns.AddSilently(new GridColumn { FieldName = p.Name, Name = p.Name, VisibleIndex = i++ });
            OnColumnsChanged();
        }

        /// <summary>Re-reads the data source into the grid.</summary>
        public void RefreshData()
        {
            // This stub's RefreshData only repaints the grid. DevExpress's RefreshData reloads the
            // view's rows from the data source.
            if (Grid != null) Grid.Invalidate();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            int n = DataRowCount, at = e.NewIndex;
            List<int> old = selected.ToList();
            if (e.ListChangedType == ListChangedType.ItemDeleted && at >= 0)
            {
                selected.Clear();
                foreach (int h in old) if (h != at) selected.Add(h > at ? h - 1 : h);
                if (focused > at) focused--;
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded && at >= 0)
            {
                selected.Clear();
                foreach (int h in old) selected.Add(h >= at ? h + 1 : h);
            }
            selected.RemoveWhere(h => h >= n);
            // The focused handle is kept in range without an event; the DataGridView reports its own moves.
            if (focused >= n) focused = n > 0 ? n - 1 : GridControl.InvalidRowHandle;
            else if (focused < 0 && focused != GridControl.NewItemRowHandle && n > 0) focused = 0;
        }
        #endregion

        #region rows
        /// <summary>Data rows shown (after the find filter).</summary>
        public int DataRowCount { get { return list == null ? 0 : list.Count; } }

        /// <summary>Rows shown, the new-item row included when it is at the bottom.</summary>
        public int RowCount { get { return DataRowCount + (NewItemRowShown ? 1 : 0); } }

        internal bool NewItemRowShown { get { return OptionsView.NewItemRowPosition != NewItemRowPosition.None; } }

        public bool IsValidRowHandle(int rowHandle) { return (rowHandle >= 0 && rowHandle < DataRowCount) || (rowHandle == GridControl.NewItemRowHandle && NewItemRowShown); }

        /// <summary>The handle of the row shown at a visible position.</summary>
        public int GetVisibleRowHandle(int visibleIndex)
        {
            if (visibleIndex >= 0 && visibleIndex < DataRowCount) return visibleIndex;
            if (visibleIndex == DataRowCount && NewItemRowShown) return GridControl.NewItemRowHandle;
            return GridControl.InvalidRowHandle;
        }

        public bool IsLastVisibleRow { get { return FocusedRowHandle == GetVisibleRowHandle(RowCount - 1); } }

        /// <summary>The row object of a handle: a DataRowView for table sources.</summary>
        public object GetRow(int rowHandle)
        {
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row is DataRowView ? ((DataRowView)row).Row : row as DataRow;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        /// <summary>The first row whose field equals the value, or GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < DataRowCount; i++)
                if (SameValue(GetRowCellValue(i, fieldName), value)) return i;
            return GridControl.InvalidRowHandle;
        }

        private static bool SameValue(object a, object b)
        {
            bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
            if (aNull || bNull) return aNull && bNull;
            if (a.Equals(b)) return true;
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        /// <summary>Adds a row to the data source, raises InitNewRow and focuses it.</summary>
        public void AddNewRow()
        {
            IBindingList bl = boundList;
            if (bl == null || !bl.AllowNew) return;
            object item = bl.AddNew();
            int handle = list.IndexOf(item);
            if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(handle));
            // The new row is committed at once, and the focus then moves to its list index. In
            // DevExpress, AddNewRow leaves FocusedRowHandle at GridControl.NewItemRowHandle, and
            // the row stays uncommitted until it is posted, for example by UpdateCurrentRow.
            if (item is IEditableObject) ((IEditableObject)item).EndEdit();
            FocusedRowHandle = list.IndexOf(item);
        }

        public void DeleteRow(int rowHandle) { DeleteRows(new[] { rowHandle }); }

        public void DeleteSelectedRows() { DeleteRows(GetSelectedRows()); }

        private void DeleteRows(int[] handles)
        {
            List<object> items = handles.Select(GetRow).Where(r => r != null).ToList();
            CloseEditor();
            foreach (object item in items)
            {
                if (item is DataRowView) ((DataRowView)item).Delete();
                else if (list != null && !list.IsFixedSize && !list.IsReadOnly) list.Remove(item);
            }
            selected.Clear();
            if (OptionsSelection.MultiSelect && focused >= 0 && focused < DataRowCount) selected.Add(focused);
            PushStateToGrid();
        }
        #endregion

        #region cells
        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            if (row is DataRowView)
            {
                DataRow dr = ((DataRowView)row).Row;
                int i = dr.Table.Columns.IndexOf(fieldName);
                if (i < 0 || dr.RowState == DataRowState.Deleted) return null;
                return dr[i];
            }
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return p == null ? null : p.GetValue(row);
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        /// <summary>Writes the value into the row's field (so into the DataTable) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (row is DataRowView)
            {
                DataRow dr = ((DataRowView)row).Row;
                DataColumn dc = dr.Table.Columns[column.FieldName];
                if (dc == null) return;
                object v = value ?? DBNull.Value;
                if (v is string && ((string)v).Length == 0 && dc.DataType != typeof(string)) v = DBNull.Value;
                try { dr[dc] = v; }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException) { return; }
            }
            else
            {
                PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
                if (p == null || p.IsReadOnly) return;
                p.SetValue(row, value);
            }
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        /// <summary>The focused column: the DataGridView's current column, else the first visible one.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                if (focusedColumn != null && focusedColumn.View == this && focusedColumn.Visible) return focusedColumn;
                return OrderedColumns().FirstOrDefault(c => c.Visible);
            }
            set { focusedColumn = value; PushStateToGrid(); }
        }

        /// <summary>The selected rows, each with the focused column.</summary>
        public GridCell[] GetSelectedCells()
        {
            GridColumn col = FocusedColumn;
            return col == null ? new GridCell[0] : GetSelectedRows().Select(h => new GridCell(h, col)).ToArray();
        }
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                int h = value;
                if (h >= DataRowCount) h = DataRowCount - 1;
                if (h < 0 && !(h == GridControl.NewItemRowHandle && NewItemRowShown)) h = GridControl.InvalidRowHandle;
                if (h == focused) return;
                int prev = focused;
                focused = h;
                if (OptionsSelection.MultiSelect) { selected.Clear(); if (h >= 0) selected.Add(h); }
                PushStateToGrid();
                RaiseFocusedRowChanged(prev, h);
            }
        }

        /// <summary>Selected handles in order; without MultiSelect, the focused data row.</summary>
        public int[] GetSelectedRows()
        {
            int n = DataRowCount;
            if (!OptionsSelection.MultiSelect) return focused >= 0 && focused < n ? new[] { focused } : new int[0];
            return selected.Where(h => h < n).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= DataRowCount) return;
            if (!OptionsSelection.MultiSelect) { FocusedRowHandle = rowHandle; return; }
            if (!selected.Add(rowHandle)) return;
            PushStateToGrid();
            RaiseSelectionChanged();
        }

        public void ClearSelection()
        {
            if (!OptionsSelection.MultiSelect || selected.Count == 0) return;
            selected.Clear();
            PushStateToGrid();
            RaiseSelectionChanged();
        }

        private void RaiseFocusedRowChanged(int prev, int now)
        {
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, now));
            if (FocusedRowObjectChanged != null) FocusedRowObjectChanged(this, new FocusedRowObjectChangedEventArgs(now, GetRow(now)));
        }

        private void RaiseSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
        }
        #endregion

        #region editing
        /// <summary>Opens the editor of the focused cell when the view is editable.</summary>
        public void ShowEditor()
        {
            GridControl g = Grid;
            if (g == null || !OptionsBehavior.Editable || !g.IsHandleCreated) return;
            if (GridEventDepth > 0) { g.BeginInvoke(new MethodInvoker(ShowEditor)); return; }
            PushStateToGrid();
            try { if (g.CurrentCell != null && !g.IsCurrentCellInEditMode) g.BeginEdit(true); }
            catch (InvalidOperationException) { }
        }

        /// <summary>Writes the editor's value into the row and keeps the editor open.</summary>
        public void PostEditor()
        {
            GridControl g = Grid;
            if (g == null || !g.IsCurrentCellInEditMode) return;
            try { g.CommitEdit(DataGridViewDataErrorContexts.Commit); } catch (InvalidOperationException) { }
        }

        /// <summary>Writes the editor's value into the row and closes the editor.</summary>
        public void CloseEditor()
        {
            GridControl g = Grid;
            if (g == null || !g.IsCurrentCellInEditMode) return;
            try { g.EndEdit(); } catch (InvalidOperationException) { }
        }

        /// <summary>Closes the editor and ends the edit of the rows being edited, so their values are in the DataTable.</summary>
        public void UpdateCurrentRow()
        {
            CloseEditor();
            if (BoundView == null) return;
            foreach (DataRowView v in BoundView.Cast<DataRowView>().ToList())
                if (v.IsEdit || v.IsNew) v.EndEdit();
        }
        #endregion

        #region find, filter and sort
        /// <summary>Shows only the rows where a visible column contains the text.</summary>
        public string FindFilterText
        {
            get { return findFilterText; }
            set { findFilterText = value ?? ""; ApplyFindFilter(); }
        }

        /// <summary>The text of the column filter; there are no column filters, so it is empty.</summary>
        public string FilterPanelText { get { return ""; } }

        private void ApplyFindFilter()
        {
            DataView v = BoundView;
            if (v == null) return;
            string text = findFilterText.Trim();
            string find = "";
            if (text.Length > 0)
            {
                string like = text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                StringBuilder sb = new StringBuilder();
                foreach (GridColumn c in Columns)
                {
                    if (!c.Visible || !v.Table.Columns.Contains(c.FieldName)) continue;
                    if (sb.Length > 0) sb.Append(" OR ");
                    sb.Append("CONVERT([").Append(c.FieldName.Replace("]", "\\]")).Append("], 'System.String') LIKE '%").Append(like).Append("%'");
                }
                find = sb.Length == 0 ? "1=0" : sb.ToString();
            }
            string filter = find.Length == 0 ? baseRowFilter
                : (baseRowFilter.Length > 0 ? "(" + baseRowFilter + ") AND " : "") + "(" + find + ")";
            if (v.RowFilter != filter) v.RowFilter = filter;
            appliedFilter = v.RowFilter;
            appliedBase = baseRowFilter;
        }

        private bool userSorted;

        /// <summary>True when the rows were sorted by a column header.</summary>
        public bool HasSortColumn()
        {
            DataView v = BoundView;
            return userSorted && v != null && !string.IsNullOrEmpty(v.Sort);
        }

        internal void ClearSorting()
        {
            if (HasSortColumn()) BoundView.Sort = "";
            userSorted = false;
        }

        internal void OnGridSorted() { userSorted = true; }
        #endregion

        #region columns
        /// <summary>Columns in display order: visible ones by VisibleIndex, then the hidden ones.</summary>
        internal virtual List<GridColumn> OrderedColumns()
        {
            List<GridColumn> all = Columns.ToList();
            return all.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => all.IndexOf(c))
                .Concat(all.Where(c => !c.Visible)).ToList();
        }

        internal void OnColumnsChanged()
        {
            if (Grid == null || IsInitializing) return;
            Grid.RebuildColumns(this);
            PushStateToGrid();
        }

        internal void OnColumnChanged(GridColumn column, bool rebuild)
        {
            if (Grid == null || IsInitializing) return;
            if (rebuild || column.GridColumnObj == null) { OnColumnsChanged(); return; }
            Grid.ApplyColumn(this, column);
            Grid.ApplyColumnOrder(this);
        }

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns()
        {
            GridControl g = Grid;
            if (g == null) return;
            try { g.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); } catch (Exception ex) when (ex is InvalidOperationException || ex is ArgumentException) { }
        }

        internal GridColumn ColumnOf(int gridColumnIndex)
        {
            if (gridColumnIndex < 0) return null;
            foreach (GridColumn c in Columns) if (c.GridColumnObj != null && c.GridColumnObj.Index == gridColumnIndex) return c;
            return null;
        }
        #endregion

        #region hit test
        /// <summary>What lies under a point of the grid (client coordinates).</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo(point);
            GridControl g = Grid;
            if (g == null) return info;
            DataGridView.HitTestInfo ht = g.HitTest(point.X, point.Y);
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.Set(GridHitTest.RowCell, HandleOfRow(ht.RowIndex), ColumnOf(ht.ColumnIndex)); break;
                case DataGridViewHitTestType.RowHeader:
                    info.Set(GridHitTest.RowIndicator, HandleOfRow(ht.RowIndex), null); break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.Set(GridHitTest.Column, GridControl.InvalidRowHandle, ColumnOf(ht.ColumnIndex)); break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.Set(GridHitTest.ColumnPanel, GridControl.InvalidRowHandle, null); break;
                default:
                    info.Set(GridHitTest.EmptyRow, GridControl.InvalidRowHandle, null); break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        #endregion

        #region the DataGridView
        internal void ApplyOptions()
        {
            if (Grid != null) Grid.ApplyViewOptions(this);
        }

        internal int HandleOfRow(int rowIndex)
        {
            if (rowIndex < 0) return GridControl.InvalidRowHandle;
            return rowIndex;
        }

        /// <summary>Shows the view's focused row, focused column and selection in the DataGridView.</summary>
        internal void PushStateToGrid()
        {
            GridControl g = Grid;
            if (g == null || IsInitializing || g.Rows.Count < DataRowCount || g.BoundList != list) return;
            if (GridEventDepth > 0)
            {
                if (g.IsHandleCreated && !pushPending)
                {
                    pushPending = true;
                    g.BeginInvoke(new MethodInvoker(() => { pushPending = false; PushStateToGrid(); }));
                }
                return;
            }
            bool was = Syncing;
            Syncing = true;
            try
            {
                int rowIndex = focused >= 0 && focused < g.Rows.Count ? focused
                    : -1;
                GridColumn fc = FocusedColumn;
                DataGridViewColumn col = fc != null && fc.GridColumnObj != null && fc.GridColumnObj.Visible ? fc.GridColumnObj
                    : g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                if (rowIndex < 0 || col == null) { if (g.CurrentCell != null) g.CurrentCell = null; g.Invalidate(); }
                else if (g.CurrentCell == null || g.CurrentCell.RowIndex != rowIndex || g.CurrentCell.ColumnIndex != col.Index)
                    g.CurrentCell = g.Rows[rowIndex].Cells[col.Index];
                g.ClearSelection();
                foreach (int h in GetSelectedRows()) if (h < g.Rows.Count) g.Rows[h].Selected = true;
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is ArgumentException) { }
            finally { Syncing = was; }
        }

        internal void GridCurrentCellChanged()
        {
            GridControl g = Grid;
            if (Syncing || g == null) return;
            DataGridViewCell cell = g.CurrentCell;
            if (cell != null) focusedColumn = ColumnOf(cell.ColumnIndex) ?? focusedColumn;
            int h = cell == null ? GridControl.InvalidRowHandle : HandleOfRow(cell.RowIndex);
            if (h == focused) return;
            int prev = focused;
            focused = h;
            RaiseFocusedRowChanged(prev, h);
        }

        internal void GridSelectionChanged()
        {
            GridControl g = Grid;
            if (Syncing || g == null) return;
            selected.Clear();
            foreach (DataGridViewRow r in g.SelectedRows) if (!r.IsNewRow) selected.Add(r.Index);
            RaiseSelectionChanged();
        }

        internal void GridCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            GridControl g = Grid;
            if (g == null || e.RowIndex < 0) return;
            Rectangle r = g.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, r.X + e.X, r.Y + e.Y, e.Delta);
            int h = HandleOfRow(e.RowIndex);
            GridColumn col = ColumnOf(e.ColumnIndex);
            if (col != null && RowCellClick != null) RowCellClick(this, new RowCellClickEventArgs(me, h, col, GetRowCellValue(h, col)));
            if (RowClick != null) RowClick(this, new RowClickEventArgs(me, h));
        }

        internal void GridCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (ShowingEditor == null) return;
            CancelEventArgs ce = new CancelEventArgs();
            ShowingEditor(this, ce);
            if (ce.Cancel) e.Cancel = true;
        }

        internal void GridCellValueChanged(DataGridViewCellEventArgs e)
        {
            GridControl g = Grid;
            if (g == null || e.RowIndex < 0 || e.ColumnIndex < 0 || CellValueChanged == null) return;
            GridColumn col = ColumnOf(e.ColumnIndex);
            if (col != null) CellValueChanged(this, new CellValueChangedEventArgs(HandleOfRow(e.RowIndex), col, g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
        }

        /// <summary>The user went to the new-item row (Down on the last row, or a click under the rows): it is focused, and
        /// when no FocusedRowChanged handler moved the focus, a row is added (InitNewRow) and focused.</summary>
        internal void FocusNewItemRow()
        {
            if (!NewItemRowShown || !OptionsBehavior.Editable) return;
            FocusedRowHandle = GridControl.NewItemRowHandle;
            if (focused == GridControl.NewItemRowHandle) AddNewRow();
        }

        internal void GridCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (Appearance.Row.Font != null) e.CellStyle.Font = Appearance.Row.Font;
            int h = HandleOfRow(e.RowIndex);
            if (RowStyle != null)
            {
                AppearanceObject a = new AppearanceObject();
                RowStyle(this, new RowStyleEventArgs(h, a));
                ApplyAppearance(a, e.CellStyle);
            }
            if (RowCellStyle != null)
            {
                AppearanceObject a = new AppearanceObject();
                GridColumn col = ColumnOf(e.ColumnIndex);
                RowCellStyle(this, new RowCellStyleEventArgs(h, col, e.Value, a));
                ApplyAppearance(a, e.CellStyle);
            }
        }

        internal static void ApplyAppearance(AppearanceObject a, DataGridViewCellStyle style)
        {
            if (a.ForeColor != Color.Empty) { style.ForeColor = a.ForeColor; style.SelectionForeColor = a.ForeColor; }
            if (a.BackColor != Color.Empty) style.BackColor = a.BackColor;
            if (a.Font != null) style.Font = a.Font;
        }

        /// <summary>Raises CustomDrawCell; true when the handler painted the cell.</summary>
        internal virtual bool GridCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0) return false;
            string text = Convert.ToString(e.FormattedValue);
            AppearanceObject a = new AppearanceObject();
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, HandleOfRow(e.RowIndex), ColumnOf(e.ColumnIndex), e.Value, text, a);
            CustomDrawCell(this, args);
            if (args.Handled) return true;
            if (args.DisplayText == text && a.ForeColor == Color.Empty && a.BackColor == Color.Empty && a.Font == null) return false;
            DataGridViewCellStyle style = e.CellStyle.Clone();
            ApplyAppearance(a, style);
            bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
            using (Brush b = new SolidBrush(sel ? style.SelectionBackColor : style.BackColor)) e.Graphics.FillRectangle(b, e.CellBounds);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            TextRenderer.DrawText(e.Graphics, args.DisplayText, style.Font, e.CellBounds, sel ? style.SelectionForeColor : style.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            return true;
        }

        internal void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        #endregion
    }
}
