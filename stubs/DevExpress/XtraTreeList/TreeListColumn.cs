// Stand-in for DevExpress WinForms: tree list columns.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of a TreeList. Visible is VisibleIndex &gt;= 0; a RepositoryItemCheckEdit as ColumnEdit makes it a check column.</summary>
    public partial class TreeListColumn : Component
    {
        private string fieldName = "", caption;
        private int visibleIndex = -1, width = 75, minWidth = 20;
        private RepositoryItem columnEdit;

        public TreeListColumn() { OptionsColumn = new TreeListOptionsColumn(this); }

        public TreeList TreeList { get; internal set; }
        public string Name { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        public int MinWidth { get { return minWidth; } set { minWidth = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        /// <summary>The position of the column in TreeList.Columns.</summary>
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                int next = 0;
                if (value && TreeList != null)
                    foreach (TreeListColumn c in TreeList.Columns) if (c != this && c.visibleIndex >= next) next = c.visibleIndex + 1;
                visibleIndex = value ? next : -1;
                Changed();
            }
        }

        /// <summary>
        /// Setting VisibleIndex here only stores the number, turning any negative value into -1, so
        /// two columns can end up with the same index; in DevExpress the other visible columns are
        /// renumbered around the moved one.
        /// </summary>
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }

        internal void Changed() { if (TreeList != null) TreeList.OnColumnsChanged(); }

        public override string ToString() { return Caption; }
    }

    public partial class TreeListOptionsColumn
    {
        private readonly TreeListColumn owner;
        private bool allowEdit = true;
        internal TreeListOptionsColumn(TreeListColumn owner) { this.owner = owner; }
        /// <summary>
        /// Only AllowEdit is kept here, while the DevExpress TreeListOptionsColumn also has options
        /// such as AllowSort, AllowMove and ReadOnly.
        /// </summary>
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; owner.Changed(); } }
    }

    /// <summary>The columns of a TreeList; the int indexer is the position in the collection.</summary>
    public partial class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public int Count { get { return list.Count; } }
        public TreeListColumn this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }

        /// <summary>The column bound to the field, or else the column of that name.</summary>
        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn c in list) if (c.FieldName == fieldName) return c;
                foreach (TreeListColumn c in list) if (string.Equals(c.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase) || c.Name == fieldName) return c;
                return null;
            }
        }

        public TreeListColumn Add(TreeListColumn column)
        {
            if (column != null && !list.Contains(column)) { list.Add(column); column.TreeList = treeList; treeList.OnColumnsChanged(); }
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns) if (c != null && !list.Contains(c)) { list.Add(c); c.TreeList = treeList; }
            treeList.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (TreeListColumn c in list) c.TreeList = null;
            list.Clear();
            treeList.OnColumnsChanged();
        }

        public int IndexOf(TreeListColumn column) { return list.IndexOf(column); }
        public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
