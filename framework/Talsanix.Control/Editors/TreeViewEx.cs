/*
 * Builds a hierarchy in a wrapped TreeView from a flat table whose key column encodes parents as
 * prefixes, and raises TreeNodeSelectAfter whenever the inner tree's selection changes. Binding
 * sorts rows so every shorter key is placed before any longer one, which lets each row find its
 * parent among nodes already created. The selected node's Name carries the key back through the
 * GetSelect methods. GetCheckValues walks all checked nodes recursively into a quoted list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Talsanix.Control
{
    /// <summary>
    /// 分类树：按编码前缀建立层级(如 01 → 0101 → 010101)，节点 Name 为键值、Text 为显示文本、Tag 为数据行
    /// </summary>
    public class TreeViewEx : UserControl
    {
        #region 字段
        private readonly TreeView _treeView;
        #endregion

        #region 构造
        public TreeViewEx()
        {
            _treeView = new TreeView();
            _treeView.Dock = DockStyle.Fill;
            // With HideSelection off, the selected node stays highlighted when focus moves to
            // another control.
            _treeView.HideSelection = false;
            _treeView.AfterSelect += OnAfterSelect;
            this.Controls.Add(_treeView);
        }
        #endregion

        #region 属性
        /// <summary>内部树</summary>
        public TreeView TreeView { get { return _treeView; } }
        /// <summary>键字段</summary>
        public string TreeNodeKeyField { get; set; }
        /// <summary>显示字段</summary>
        public string TreeNodeTextField { get; set; }
        #endregion

        #region 事件
        /// <summary>节点选中后</summary>
        public event TreeViewEventHandler TreeNodeSelectAfter;

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (TreeNodeSelectAfter != null) TreeNodeSelectAfter(sender, e);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 绑定数据(DataTable 或 DataView)：键按长度排序后挂到最长的前缀节点下
        /// </summary>
        public void BindTreeView(object source)
        {
            DataTable table = source as DataTable;
            // A DataView is copied into a new table, so its filter and sort decide which rows are
            // bound; any other source type binds as null and only clears the tree.
            if (table == null && source is DataView) table = ((DataView)source).ToTable();
            BindTreeView(table);
        }

        public void BindTreeView(DataTable table)
        {
            _treeView.BeginUpdate();
            try
            {
                _treeView.Nodes.Clear();
                if (table == null || table.Rows.Count == 0) return;
                // The first column is used when no key field is set or the name is not in the
                // table. The text field falls back to the second column, or to the key column for
                // a one-column table.
                string keyField = !string.IsNullOrEmpty(TreeNodeKeyField) && table.Columns.Contains(TreeNodeKeyField) ? TreeNodeKeyField : table.Columns[0].ColumnName;
                string textField = !string.IsNullOrEmpty(TreeNodeTextField) && table.Columns.Contains(TreeNodeTextField) ? TreeNodeTextField : (table.Columns.Count > 1 ? table.Columns[1].ColumnName : keyField);
                // Sorting by key length, then ordinally, creates a parent such as 01 before 0101.
                // Deleted rows are skipped because reading their values throws.
                List<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                    .OrderBy(r => (r[keyField] + "").Length).ThenBy(r => r[keyField] + "", StringComparer.Ordinal).ToList();
                Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
                foreach (DataRow row in rows)
                {
                    string key = row[keyField] + "";
                    // For duplicate keys, only the first row in sort order gets a node.
                    if (nodes.ContainsKey(key)) continue;
                    TreeNode node = new TreeNode(row[textField] + "");
                    node.Name = key;
                    node.Tag = row;
                    TreeNode parent = null;
                    // Tries the longest proper prefix first and shortens it one character at a
                    // time. For example, key 010203 checks 01020, 0102, 010, 01 and 0 and stops at
                    // the first existing node; with no match the node becomes a root.
                    for (int length = key.Length - 1; length > 0 && parent == null; length--)
                    {
                        nodes.TryGetValue(key.Substring(0, length), out parent);
                    }
                    if (parent == null) _treeView.Nodes.Add(node);
                    else parent.Nodes.Add(node);
                    nodes[key] = node;
                }
                if (_treeView.Nodes.Count > 0) _treeView.Nodes[0].Expand();
            }
            finally
            {
                _treeView.EndUpdate();
            }
        }

        /// <summary>选中节点的键值</summary>
        public string GetSelectValue()
        {
            // Returns null when nothing is selected; GetSelectNodeValue differs only by returning
            // an empty string.
            return _treeView.SelectedNode == null ? null : _treeView.SelectedNode.Name;
        }

        /// <summary>选中节点的键值(无选中时为空串)</summary>
        public string GetSelectNodeValue()
        {
            return _treeView.SelectedNode == null ? "" : _treeView.SelectedNode.Name;
        }

        /// <summary>
        /// 勾选节点的键值，形如 'a','b',(供 in (...) 使用)
        /// </summary>
        public string GetCheckValues()
        {
            StringBuilder sb = new StringBuilder();
            AppendChecked(_treeView.Nodes, sb);
            return sb.ToString();
        }

        private static void AppendChecked(TreeNodeCollection nodes, StringBuilder sb)
        {
            foreach (TreeNode node in nodes)
            {
                // Each checked key is wrapped in quotes with inner quotes doubled and always
                // followed by a comma, the last one included, e.g. 'a','b''c',. Children are
                // visited whether or not the parent is checked.
                if (node.Checked) sb.AppendFormat("'{0}',", (node.Name ?? "").Replace("'", "''"));
                AppendChecked(node.Nodes, sb);
            }
        }
        #endregion
    }
}
