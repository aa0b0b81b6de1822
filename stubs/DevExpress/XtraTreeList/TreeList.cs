// Stand-in for DevExpress WinForms: TreeList, a tree grid (a UserControl holding a DataGridView, one row per shown node).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The tree list. DataSource (a DataTable, read back as itself, or a DataView or list) gives one node per record;
    /// a record goes under the record whose KeyFieldName value equals its ParentFieldName value, the others are
    /// roots. Check columns (ColumnEdit = RepositoryItemCheckEdit) show checked, unchecked or grayed (any other value)
    /// and a click stores the editor's ValueChecked/ValueUnchecked after raising CellValueChanging.
    /// </summary>
    public partial class TreeList : UserControl, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly TreeGrid grid;
        private object dataSource;
        private IList list;
        private IBindingList boundList;
        private string keyFieldName = "ID", parentFieldName = "ParentID";
        private readonly List<TreeListNode> allNodes = new List<TreeListNode>();
        private TreeListNode focusedNode;
        private bool initializing, syncing, columnsDirty = true;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            OptionsBehavior = new TreeListOptionsBehavior(this);
            grid = new TreeGrid(this) { Dock = DockStyle.Fill };
            Controls.Add(grid);
        }

        public TreeListColumnCollection Columns { get; private set; }
        /// <summary>The root nodes.</summary>
        public TreeListNodes Nodes { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object DataSource { get { return dataSource; } set { dataSource = value; Bind(false); } }
        public string KeyFieldName { get { return keyFieldName; } set { keyFieldName = value ?? ""; Bind(true); } }
        public string ParentFieldName { get { return parentFieldName; } set { parentFieldName = value ?? ""; Bind(true); } }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; columnsDirty = true; Render(); }

        /// <summary>The record behind a node: a DataRowView for table sources.</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.Record; }

        public void CollapseAll() { foreach (TreeListNode n in allNodes) n.SetExpanded(false); Render(); }
        public void ExpandAll() { foreach (TreeListNode n in allNodes) n.SetExpanded(true); Render(); }

        /// <summary>The focused node; focusing a node expands its parents and raises FocusedNodeChanged.</summary>
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (value == focusedNode) return;
                bool expanded = false;
                for (TreeListNode p = value == null ? null : value.ParentNode; p != null; p = p.ParentNode)
                    if (!p.Expanded) { p.SetExpanded(true); expanded = true; }
                TreeListNode old = focusedNode;
                focusedNode = value;
                if (expanded) Render(); else SelectFocusedRow();
                if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        #region nodes from the data source
        private void Bind(bool keepState)
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            if (dataSource is DataTable) list = ((DataTable)dataSource).DefaultView;
            else if (dataSource is IListSource) list = ((IListSource)dataSource).GetList();
            else list = dataSource as IList;
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            // Columns are created only when the list is an ITypedList, such as the DataView taken
            // from a DataTable. A plain list of objects gets no columns, so Render then shows no
            // rows. DevExpress also builds columns from the public properties of the items in such
            // a list.
            if (Columns.Count == 0 && list is ITypedList)
            {
                int i = 0;
                foreach (PropertyDescriptor p in ((ITypedList)list).GetItemProperties(null))
                    if (!string.Equals(p.Name, keyFieldName, StringComparison.OrdinalIgnoreCase) && !string.Equals(p.Name, parentFieldName, StringComparison.OrdinalIgnoreCase))
                        Columns.Add(new TreeListColumn { FieldName = p.Name, Name = "col" + p.Name, VisibleIndex = i++ });
            }
            BuildNodes(keepState);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.NewIndex >= 0 && e.NewIndex < allNodes.Count) RefreshNode(allNodes[e.NewIndex]);
                return;
            }
            BuildNodes(true);
        }

        private static string KeyOf(object value)
        {
            return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object RowOf(object record) { DataRowView v = record as DataRowView; return v != null ? v.Row : record; }

        /// <summary>Builds the nodes again; with keepState a record keeps its node (so its expanded state and the focus stay).</summary>
        private void BuildNodes(bool keepState)
        {
            // Key and parent values are read only through ITypedList properties. Every record of a
            // plain object list therefore becomes a root node, unlike DevExpress, which also reads
            // these fields from item properties.
            PropertyDescriptor keyP = null, parentP = null;
            if (list is ITypedList)
            {
                PropertyDescriptorCollection props = ((ITypedList)list).GetItemProperties(null);
                keyP = props.Find(keyFieldName, true);
                parentP = props.Find(parentFieldName, true);
            }
            Dictionary<object, TreeListNode> previous = new Dictionary<object, TreeListNode>();
            if (keepState) foreach (TreeListNode n in allNodes) if (n.Record != null) previous[RowOf(n.Record)] = n;

            allNodes.Clear();
            Nodes.ClearSilently();
            Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
            if (list != null)
                for (int i = 0; i < list.Count; i++)
                {
                    TreeListNode node;
                    if (previous.TryGetValue(RowOf(list[i]), out node)) { previous.Remove(RowOf(list[i])); node.Reset(list[i], i); }
                    else node = new TreeListNode(this, list[i], i);
                    allNodes.Add(node);
                    string key = keyP == null ? null : KeyOf(SafeGet(keyP, list[i]));
                    if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
                }
            foreach (TreeListNode node in allNodes)
            {
                string parentKey = parentP == null ? null : KeyOf(SafeGet(parentP, node.Record));
                TreeListNode parent;
                if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && !IsSelfOrAncestor(node, parent)) parent.Nodes.Add(node);
                else Nodes.Add(node);
            }

            TreeListNode old = focusedNode;
            bool same = old != null && allNodes.Contains(old);
            if (!same) focusedNode = Nodes.FirstNode;
            Render();
            if (!same && FocusedNodeChanged != null && (old != null || focusedNode != null)) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, focusedNode));
        }

        private static object SafeGet(PropertyDescriptor p, object record)
        {
            DataRowView v = record as DataRowView;
            if (v != null && v.Row.RowState == DataRowState.Deleted) return null;
            return p.GetValue(record);
        }

        private static bool IsSelfOrAncestor(TreeListNode node, TreeListNode candidate)
        {
            for (TreeListNode p = candidate; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }

        internal string FieldOf(object columnId)
        {
            if (columnId is TreeListColumn) return ((TreeListColumn)columnId).FieldName;
            if (columnId is string) return (string)columnId;
            if (columnId is int) { TreeListColumn c = Columns[(int)columnId]; return c == null ? null : c.FieldName; }
            return null;
        }
        #endregion

        #region the tree grid
        internal void OnColumnsChanged() { columnsDirty = true; Render(); }

        private List<TreeListColumn> ShownColumns()
        {
            List<TreeListColumn> all = Columns.ToList();
            return all.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => all.IndexOf(c)).ToList();
        }

        private static bool IsCheckColumn(TreeListColumn c) { return c.ColumnEdit is RepositoryItemCheckEdit; }

        private void BuildGridColumns()
        {
            grid.Columns.Clear();
            foreach (TreeListColumn c in ShownColumns())
            {
                DataGridViewColumn dc;
                if (IsCheckColumn(c))
                    dc = new DataGridViewCheckBoxColumn
                    {
                        ThreeState = true, TrueValue = CheckState.Checked, FalseValue = CheckState.Unchecked,
                        IndeterminateValue = CheckState.Indeterminate, ReadOnly = true
                    };
                else
                    dc = new DataGridViewTextBoxColumn { ReadOnly = !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit };
                dc.HeaderText = c.Caption;
                dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                dc.Tag = c;
                // Clicking a header never sorts here. In DevExpress a tree list by default sorts
                // the nodes within each level by a clicked column.
                dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                dc.MinimumWidth = Math.Max(2, c.MinWidth);
                dc.Width = Math.Max(dc.MinimumWidth, c.Width);
                grid.Columns.Add(dc);
            }
            columnsDirty = false;
        }

        /// <summary>Shows the expanded part of the tree: one row per node whose parents are all expanded.</summary>
        internal void Render()
        {
            if (initializing) return;
            syncing = true;
            try
            {
                if (columnsDirty) BuildGridColumns();
                foreach (TreeListNode n in allNodes) n.RowIndex = -1;
                grid.Rows.Clear();
                if (grid.Columns.Count == 0) return;
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                AddRows(Nodes, rows);
                grid.Rows.AddRange(rows.ToArray());
            }
            finally { syncing = false; }
            SelectFocusedRow();
        }

        private void AddRows(TreeListNodes nodes, List<DataGridViewRow> rows)
        {
            foreach (TreeListNode node in nodes)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(grid);
                row.Tag = node;
                FillRow(node, row);
                node.RowIndex = rows.Count;
                rows.Add(row);
                if (node.Expanded) AddRows(node.Nodes, rows);
            }
        }

        private void FillRow(TreeListNode node, DataGridViewRow row)
        {
            int first = FirstColumnIndex();
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                TreeListColumn c = (TreeListColumn)dc.Tag;
                object v = node.GetValue(c);
                row.Cells[dc.Index].Value = IsCheckColumn(c) ? CheckStateOf(c, v) : (v is DBNull ? null : v);
                if (dc.Index == first) row.Cells[dc.Index].Style.Padding = new Padding(node.Level * Indent + Indent + 2, 0, 0, 0);
            }
        }

        private int FirstColumnIndex()
        {
            DataGridViewColumn first = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            return first == null ? -1 : first.Index;
        }

        /// <summary>Shows a node's current values (after SetValue or a change of its record).</summary>
        internal void RefreshNode(TreeListNode node)
        {
            if (initializing || node.RowIndex < 0 || node.RowIndex >= grid.Rows.Count || grid.Rows[node.RowIndex].Tag != node) return;
            syncing = true;
            try { FillRow(node, grid.Rows[node.RowIndex]); }
            finally { syncing = false; }
        }

        private void SelectFocusedRow()
        {
            syncing = true;
            try
            {
                int col = FirstColumnIndex();
                if (focusedNode == null || focusedNode.RowIndex < 0 || col < 0 || focusedNode.RowIndex >= grid.Rows.Count) { if (grid.CurrentCell != null) grid.CurrentCell = null; }
                else if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focusedNode.RowIndex)
                    grid.CurrentCell = grid.Rows[focusedNode.RowIndex].Cells[grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : col];
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        internal static CheckState CheckStateOf(TreeListColumn c, object value)
        {
            if (value is CheckState) return (CheckState)value;
            RepositoryItemCheckEdit check = c.ColumnEdit as RepositoryItemCheckEdit;
            object on = check != null && check.ValueChecked != null ? check.ValueChecked : true;
            object off = check != null && check.ValueUnchecked != null ? check.ValueUnchecked : false;
            if (Same(value, on)) return CheckState.Checked;
            if (value == null || value is DBNull || Same(value, off)) return CheckState.Unchecked;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            return CheckState.Indeterminate;
        }

        private static bool Same(object a, object b)
        {
            if (a == null || b == null) return a == b;
            return a.Equals(b) || Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture);
        }

        /// <summary>Raises CellValueChanging, stores the value, raises CellValueChanged.</summary>
        private void ChangeValue(TreeListNode node, TreeListColumn column, object value)
        {
            CellValueChangedEventArgs e = new CellValueChangedEventArgs(column, node, value);
            if (CellValueChanging != null) CellValueChanging(this, e);
            node.SetValue(column, value);
            if (CellValueChanged != null) CellValueChanged(this, e);
        }

        private bool CanEdit(TreeListColumn c) { return OptionsBehavior.Editable && c.OptionsColumn.AllowEdit; }

        private TreeListNode NodeAt(int rowIndex) { return rowIndex >= 0 && rowIndex < grid.Rows.Count ? grid.Rows[rowIndex].Tag as TreeListNode : null; }

        private void GridCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            TreeListNode node = NodeAt(e.RowIndex);
            if (node == null || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            if (e.ColumnIndex == FirstColumnIndex() && node.HasChildren && e.X >= node.Level * Indent && e.X < node.Level * Indent + Indent + 2)
            {
                node.Expanded = !node.Expanded;
                return;
            }
            TreeListColumn c = grid.Columns[e.ColumnIndex].Tag as TreeListColumn;
            if (c == null || !IsCheckColumn(c) || !CanEdit(c)) return;
            RepositoryItemCheckEdit check = (RepositoryItemCheckEdit)c.ColumnEdit;
            bool isChecked = CheckStateOf(c, node.GetValue(c)) == CheckState.Checked;
            object value = isChecked ? (check.ValueUnchecked ?? false) : (check.ValueChecked ?? true);
            ChangeValue(node, c, value);
        }

        private void GridCellEndEdit(DataGridViewCellEventArgs e)
        {
            TreeListNode node = NodeAt(e.RowIndex);
            TreeListColumn c = e.ColumnIndex < 0 ? null : grid.Columns[e.ColumnIndex].Tag as TreeListColumn;
            // For text cells both events are raised only once editing ends, and only when the
            // value differs from the stored one. DevExpress raises CellValueChanging while the
            // value in the editor is still being changed, before it is posted.
            if (node == null || c == null || IsCheckColumn(c)) return;
            object value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (!Same(value, node.GetValue(c) is DBNull ? null : node.GetValue(c))) ChangeValue(node, c, value);
        }

        private void GridCurrentCellChanged()
        {
            if (syncing || grid.CurrentCell == null) return;
            TreeListNode node = NodeAt(grid.CurrentCell.RowIndex);
            if (node == null || node == focusedNode) return;
            TreeListNode old = focusedNode;
            focusedNode = node;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        private void GridKeyDown(KeyEventArgs e)
        {
            TreeListNode node = focusedNode;
            if (node == null || e.Handled) return;
            if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && node.HasChildren && !node.Expanded) { node.Expanded = true; e.Handled = true; }
            else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && node.Expanded) { node.Expanded = false; e.Handled = true; }
        }

        private void GridCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            TreeListNode node = NodeAt(e.RowIndex);
            if (node == null || e.ColumnIndex != FirstColumnIndex() || !node.HasChildren) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            int x = e.CellBounds.X + node.Level * Indent + 4, y = e.CellBounds.Y + (e.CellBounds.Height - 9) / 2;
            e.Graphics.FillRectangle(SystemBrushes.Window, x, y, 8, 8);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, x, y, 8, 8);
            e.Graphics.DrawLine(SystemPens.ControlText, x + 2, y + 4, x + 6, y + 4);
            if (!node.Expanded) e.Graphics.DrawLine(SystemPens.ControlText, x + 4, y + 2, x + 4, y + 6);
            e.Handled = true;
        }

        /// <summary>The DataGridView under the tree list; its events reach the TreeList.</summary>
        private sealed class TreeGrid : DataGridView
        {
            private readonly TreeList owner;

            public TreeGrid(TreeList owner)
            {
                this.owner = owner;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                RowHeadersVisible = false;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                MultiSelect = false;
                BackgroundColor = SystemColors.Window;
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            }

            protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e) { base.OnCellMouseClick(e); owner.GridCellMouseClick(e); }
            protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
            {
                base.OnCellDoubleClick(e);
                TreeListNode node = owner.NodeAt(e.RowIndex);
                if (node != null && node.HasChildren && e.ColumnIndex == owner.FirstColumnIndex()) node.Expanded = !node.Expanded;
            }
            protected override void OnCellEndEdit(DataGridViewCellEventArgs e) { base.OnCellEndEdit(e); owner.GridCellEndEdit(e); }
            protected override void OnCurrentCellChanged(EventArgs e) { base.OnCurrentCellChanged(e); owner.GridCurrentCellChanged(); }
            protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) { owner.GridCellPainting(e); if (!e.Handled) base.OnCellPainting(e); }
            protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; base.OnDataError(false, e); }
            protected override void OnClick(EventArgs e) { base.OnClick(e); owner.OnClick(e); }
            protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); owner.OnDoubleClick(e); }
            protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); owner.OnMouseDown(e); }
            protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); owner.OnMouseUp(e); }
            protected override void OnKeyDown(KeyEventArgs e)
            {
                owner.OnKeyDown(e);
                owner.GridKeyDown(e);
                if (!e.Handled) base.OnKeyDown(e);
            }
        }
        #endregion
    }

    public partial class TreeListOptionsBehavior
    {
        private readonly TreeList owner;
        private bool editable = true;
        internal TreeListOptionsBehavior(TreeList owner) { this.owner = owner; }
        /// <summary>False makes every cell read-only, check cells included.</summary>
        public bool Editable { get { return editable; } set { editable = value; owner.OnColumnsChanged(); } }
    }

    public partial class TreeListOptionsClipboard
    {
        /// <summary>
        /// These clipboard settings are only stored; no shown code reads them. Ctrl+C therefore
        /// follows the DataGridView's own copy handling. In DevExpress these options decide whether
        /// and what the tree list copies.
        /// </summary>
        public DefaultBoolean AllowCopy { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean CopyNodeHierarchy { get; set; } = DefaultBoolean.Default;
    }
}
