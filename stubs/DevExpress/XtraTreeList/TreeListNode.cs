// Stand-in for DevExpress WinForms: tree list nodes; each node is one record of the TreeList's data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: a record of the data source placed under the record whose key is its parent key.</summary>
    public partial class TreeListNode
    {
        private bool expanded;

        internal TreeListNode(TreeList treeList, object record, int id)
        {
            TreeList = treeList;
            Record = record;
            Id = id;
            Nodes = new TreeListNodes(treeList, this);
        }

        internal void Reset(object record, int id)
        {
            Record = record;
            Id = id;
            ParentNode = null;
            Nodes.ClearSilently();
        }

        /// <summary>The record (a DataRowView for table sources).</summary>
        internal object Record { get; private set; }
        internal int RowIndex = -1;

        public TreeList TreeList { get; private set; }
        /// <summary>The record's position in the data source.</summary>
        public int Id { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public object Tag { get; set; }

        public int Level
        {
            get { int level = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) level++; return level; }
        }

        /// <summary>Shows or hides the child nodes.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set { if (expanded == value) return; expanded = value; TreeList.Render(); }
        }

        internal void SetExpanded(bool value) { expanded = value; }

        /// <summary>The value of a column given as a TreeListColumn, a field name or a column index.</summary>
        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        public object GetValue(object columnId)
        {
            string field = TreeList.FieldOf(columnId);
            if (field == null || Record == null) return null;
            if (Record is DataRowView)
            {
                DataRow row = ((DataRowView)Record).Row;
                int i = row.Table.Columns.IndexOf(field);
                return i < 0 || row.RowState == DataRowState.Deleted ? null : row[i];
            }
            PropertyDescriptor p = TypeDescriptor.GetProperties(Record).Find(field, true);
            return p == null ? null : p.GetValue(Record);
        }

        /// <summary>Stores the value in the record's field. A CheckState given to a check column is stored as that editor's checked, unchecked or grayed value.</summary>
        public void SetValue(object columnId, object value)
        {
            string field = TreeList.FieldOf(columnId);
            if (field == null || Record == null) return;
            TreeListColumn column = columnId as TreeListColumn ?? TreeList.Columns[field];
            RepositoryItemCheckEdit check = column == null ? null : column.ColumnEdit as RepositoryItemCheckEdit;
            if (value is CheckState && check != null)
            {
                CheckState cs = (CheckState)value;
                object mapped = cs == CheckState.Checked ? check.ValueChecked : cs == CheckState.Unchecked ? check.ValueUnchecked : check.ValueGrayed;
                if (mapped != null) value = mapped;
            }
            if (Record is DataRowView)
            {
                DataRow row = ((DataRowView)Record).Row;
                DataColumn dc = row.Table.Columns[field];
                if (dc == null) return;
                object v = value ?? DBNull.Value;
                if (v is string && ((string)v).Length == 0 && dc.DataType != typeof(string)) v = DBNull.Value;
                try { row[dc] = v; }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException) { return; }
            }
            else
            {
                PropertyDescriptor p = TypeDescriptor.GetProperties(Record).Find(field, true);
                if (p == null || p.IsReadOnly) return;
                p.SetValue(Record, value);
            }
            TreeList.RefreshNode(this);
        }

        public override string ToString() { return Convert.ToString(GetValue(0)); }
    }

    /// <summary>The child nodes of a node, or the root nodes of a TreeList.</summary>
    public partial class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        private readonly TreeList treeList;

        internal TreeListNodes(TreeList treeList, TreeListNode parent) { this.treeList = treeList; ParentNode = parent; }

        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }
        public TreeListNode FirstNode { get { return this[0]; } }

        internal void Add(TreeListNode node) { list.Add(node); node.ParentNode = ParentNode; }

        /// <summary>Removes the nodes (the data source keeps its records).</summary>
        public void Clear()
        {
            list.Clear();
            treeList.Render();
        }

        internal void ClearSilently() { list.Clear(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
