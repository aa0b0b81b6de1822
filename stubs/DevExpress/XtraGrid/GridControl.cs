// Stand-in for DevExpress WinForms: GridControl is a DataGridView driven by its MainView (columns, binding, focus, selection, events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid. DataSource is kept as given (a DataTable is read back as itself); the DataGridView shows it through
    /// the MainView, which binds to the table's DefaultView (or the DataView given) and builds the DataGridView's
    /// columns from its GridColumns (or creates them from the fields when it has none).
    /// </summary>
    public partial class GridControl : DataGridView
    {
        /// <summary>The handle of "no row".</summary>
        public const int InvalidRowHandle = int.MinValue;
        /// <summary>The handle of the new-item row.</summary>
        public const int NewItemRowHandle = int.MinValue + 1;

        private object dataSource;
        private BaseView mainView;
        internal IList BoundList;

        /// <summary>
        /// Unlike the DevExpress GridControl, which paints its views itself, this grid is a
        /// WinForms DataGridView. Its own add-row line, row deleting and row resizing are switched
        /// off here, and one whole row is selected at a time until the view's options are applied.
        /// </summary>
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new ViewRepositoryCollection();
        }

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; MainView.OnDataSourceChanged(); }
        }

        /// <summary>The view shown; a GridView is created when none was assigned.</summary>
        public BaseView MainView
        {
            get { if (mainView == null) MainView = new GridView(); return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value == null) { BindTo(null); return; }
                value.SetGridControl(this);
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.Attach();
            }
        }

        internal BaseView MainViewOrNull { get { return mainView; } }
        private GridView View { get { return mainView as GridView; } }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>Shows the data source's current rows again.</summary>
        public void RefreshDataSource() { if (View != null) View.RefreshData(); }

        #region driven by the view
        internal void Bind(GridView view) { BindTo(view.BoundList); }

        private void BindTo(IList list)
        {
            GridView v = View;
            bool was = v != null && v.Syncing;
            if (v != null) v.Syncing = true;
            try { BoundList = list; base.DataSource = list; }
            finally { if (v != null) v.Syncing = was; }
        }

        internal void RebuildColumns(GridView view)
        {
            bool was = view.Syncing;
            view.Syncing = true;
            try
            {
                foreach (GridColumn c in view.Columns) if (c.GridColumnObj != null) c.Width = c.GridColumnObj.Width;
                Columns.Clear();
                System.Data.DataTable table = view.BoundTable;
                foreach (GridColumn c in view.Columns)
                {
                    DataGridViewColumn dc = CreateColumn(c, table);
                    c.GridColumnObj = dc;
                    Columns.Add(dc);
                    ApplyColumn(view, c);
                }
                ApplyColumnOrder(view);
            }
            catch (InvalidOperationException) { }
            finally { view.Syncing = was; }
        }

        private static DataGridViewColumn CreateColumn(GridColumn c, System.Data.DataTable table)
        {
            DataGridViewColumn dc;
            RepositoryItemCheckEdit check = c.ColumnEdit as RepositoryItemCheckEdit;
            System.Data.DataColumn field = table != null && !string.IsNullOrEmpty(c.FieldName) ? table.Columns[c.FieldName] : null;
            if (check != null)
            {
                DataGridViewCheckBoxColumn cc = new DataGridViewCheckBoxColumn();
                if (check.ValueChecked != null) cc.TrueValue = ConvertTo(check.ValueChecked, field);
                if (check.ValueUnchecked != null) cc.FalseValue = ConvertTo(check.ValueUnchecked, field);
                if (check.ValueGrayed != null) { cc.ThreeState = true; cc.IndeterminateValue = ConvertTo(check.ValueGrayed, field); }
                dc = cc;
            }
            else if (field != null && field.DataType == typeof(bool)) dc = new DataGridViewCheckBoxColumn();
            else
            {
                dc = new DataGridViewTextBoxColumn();
                if (c.ColumnEdit is RepositoryItemMemoEdit) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                if (c.ColumnEdit is RepositoryItemDateEdit) dc.DefaultCellStyle.Format = ((RepositoryItemDateEdit)c.ColumnEdit).DisplayFormat;
            }
            dc.SortMode = DataGridViewColumnSortMode.Automatic;
            dc.DataPropertyName = c.FieldName;
            dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
            dc.Width = Math.Max(c.Width, 5);
            return dc;
        }

        private static object ConvertTo(object value, System.Data.DataColumn field)
        {
            if (field == null || value == null || field.DataType.IsInstanceOfType(value)) return value;
            try { return Convert.ChangeType(value, field.DataType, System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return value; }
        }

        internal void ApplyColumn(GridView view, GridColumn c)
        {
            DataGridViewColumn dc = c.GridColumnObj;
            if (dc == null) return;
            dc.HeaderText = c.Caption;
            dc.Visible = c.Visible;
            dc.ReadOnly = !view.OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || (c.ColumnEdit != null && c.ColumnEdit.ReadOnly);
            GridView.ApplyAppearance(c.AppearanceCell, dc.DefaultCellStyle);
            if (c.AppearanceHeader.Font != null) dc.HeaderCell.Style.Font = c.AppearanceHeader.Font;
        }

        internal void ApplyColumnOrder(GridView view)
        {
            try
            {
                int i = 0;
                foreach (GridColumn c in view.OrderedColumns())
                    if (c.GridColumnObj != null && c.GridColumnObj.DataGridView == this) c.GridColumnObj.DisplayIndex = i++;
            }
            catch (InvalidOperationException) { }
        }

        internal void ApplyViewOptions(GridView view)
        {
            if (view != View) return;
            bool editable = view.OptionsBehavior.Editable;
            ReadOnly = !editable;
            MultiSelect = view.OptionsSelection.MultiSelect;
            RowHeadersVisible = view.OptionsView.ShowIndicator;
            if (view.IndicatorWidth > 3) RowHeadersWidth = view.IndicatorWidth;
            AutoSizeRowsMode = view.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (view.RowHeight > 0)
            {
                RowTemplate.Height = view.RowHeight;
                foreach (DataGridViewRow r in Rows) r.Height = view.RowHeight;
            }
            int header = view.ColumnPanelRowHeight > 0 ? view.ColumnPanelRowHeight : 23;
            if (view is BandedGridView && ((BandedGridView)view).Bands.Count > 0) header *= 2;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = header;
            var hp = view.Appearance.HeaderPanel;
            if (hp.Font != null) ColumnHeadersDefaultCellStyle.Font = hp.Font;
            if (hp.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Center) ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            if (hp.TextOptions.WordWrap == DevExpress.Utils.WordWrap.Wrap) ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (view.Appearance.Row.Font != null) DefaultCellStyle.Font = view.Appearance.Row.Font;
            foreach (GridColumn c in view.Columns) ApplyColumn(view, c);
        }
        #endregion

        #region DataGridView events handed to the view
        private void ToView(Action<GridView> action)
        {
            GridView v = View;
            if (v == null) return;
            v.GridEventDepth++;
            try { action(v); }
            finally { v.GridEventDepth--; }
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            GridView v = View;
            bool was = v != null && v.Syncing;
            if (v != null) v.Syncing = true;
            try { base.OnBindingContextChanged(e); }
            finally { if (v != null) v.Syncing = was; }
            if (v != null) v.PushStateToGrid();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            GridView v = View;
            if (v != null && v.GridEventDepth == 0) { v.ApplyOptions(); v.PushStateToGrid(); }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            ToView(v => v.GridCurrentCellChanged());
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            ToView(v => v.GridSelectionChanged());
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            ToView(v => v.GridCellMouseClick(e));
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            ToView(v => v.GridCellBeginEdit(e));
            if (!e.Cancel) base.OnCellBeginEdit(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            ToView(v => v.GridCellValueChanged(e));
        }

        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
            if (View != null) View.OnGridSorted();
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            ToView(v => v.GridCellFormatting(e));
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            bool done = false;
            ToView(v => done = v.GridCellPainting(e));
            if (done) { e.Handled = true; return; }
            base.OnCellPainting(e);
        }

        /// <summary>A value the cell cannot take is dropped instead of showing the DataGridView's error dialog.</summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            base.OnDataError(false, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BandedGridView banded = mainView as BandedGridView;
            if (banded != null) banded.PaintBands(this, e.Graphics);
            PaintNewItemRow(e.Graphics);
        }

        /// <summary>Draws the new-item row as an empty dashed row under the last row (a click on it adds a row).</summary>
        private void PaintNewItemRow(Graphics g)
        {
            GridView v = View;
            if (v == null || !v.NewItemRowShown || !v.OptionsBehavior.Editable) return;
            int y = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            if (Rows.Count > 0)
            {
                Rectangle last = GetRowDisplayRectangle(Rows.Count - 1, false);
                if (last.Height == 0) return;
                y = last.Bottom;
            }
            Rectangle r = new Rectangle(0, y, ClientSize.Width - 1, RowTemplate.Height);
            if (v.FocusedRowHandle == NewItemRowHandle) g.FillRectangle(SystemBrushes.Info, r);
            using (Pen p = new Pen(SystemColors.ControlDark) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot }) g.DrawRectangle(p, r);
        }

        protected override void OnClick(EventArgs e) { base.OnClick(e); ToView(v => v.RaiseClick(e)); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); ToView(v => v.RaiseDoubleClick(e)); }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ToView(v => v.RaiseMouseDown(e));
            if (e.Button == MouseButtons.Left && HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None && e.Y > ColumnHeadersHeight) ToView(v => v.FocusNewItemRow());
        }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); ToView(v => v.RaiseMouseUp(e)); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); ToView(v => v.RaiseMouseMove(e)); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ToView(v => v.RaiseKeyDown(e));
            if (!e.Handled && e.KeyCode == Keys.Down && e.Modifiers == Keys.None && CurrentCell != null && CurrentCell.RowIndex == Rows.Count - 1)
            {
                ToView(v => v.FocusNewItemRow());
                e.Handled = true;
            }
            if (!e.Handled) base.OnKeyDown(e);
        }
        #endregion
    }

    /// <summary>The views of a grid (designer wiring).</summary>
    public partial class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> list = new List<BaseView>();
        public int Count { get { return list.Count; } }
        public BaseView this[int index] { get { return list[index]; } }
        public void Add(BaseView view) { if (view != null && !list.Contains(view)) list.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public bool Contains(BaseView view) { return list.Contains(view); }
        public IEnumerator<BaseView> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The record navigator of a grid; not shown.</summary>
    public partial class ControlNavigator
    {
        /// <summary>
        /// Margin and Visible are only stored and nothing in this class reads them, so the
        /// navigator never appears. In DevExpress, the embedded navigator is shown when the grid's
        /// UseEmbeddedNavigator is set.
        /// </summary>
        public Padding Margin { get; set; }
        public bool Visible { get; set; }
    }
}
