/*
 * Shows the same columns and data as the base grid control, but in a DevExpress TreeList arranged
 * by a key field and a parent field. The constructor docks the tree over the grid and hides the
 * grid. SetColumns lets the base class build the grid view columns first and then copies them into
 * tree columns. SetGridViewDataSource binds the table to the base grid first, then sets the tree's
 * key and parent field names and binds the tree to the same table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 树形表格：列和数据同普通表格，用 TreeList 按 id / 父id 分层显示
    /// </summary>
    public class TreeGridControlEx : GridControlEx
    {
        #region 字段与属性
        private TreeList treeList;
        /// <summary>
        /// 树形列表
        /// </summary>
        public TreeList TreeListObj { get { return treeList; } }
        /// <summary>
        /// 节点键字段(默认 id)
        /// </summary>
        public string KeyFieldName { get; set; }
        /// <summary>
        /// 父节点字段(默认 parentid / pid)
        /// </summary>
        public string ParentFieldName { get; set; }
        #endregion

        #region 构造
        public TreeGridControlEx() : base()
        {
            // The tree is set up between BeginInit and EndInit and brought to the front. The grid
            // is only hidden, not removed, because the base class still builds its columns and
            // data on it.
            this.treeList = new TreeList();
            ((ISupportInitialize)(this.treeList)).BeginInit();
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.Controls.Add(this.treeList);
            this.treeList.BringToFront();
            ((ISupportInitialize)(this.treeList)).EndInit();
            this.gridControl.Visible = false;
        }
        #endregion

        #region 列与数据
        protected override void SetColumns(DataTable columns, string customColumnKey, bool isEdit)
        {
            base.SetColumns(columns, customColumnKey, isEdit);
            // This guards against a call that comes before the constructor has created the tree
            // list.
            if (treeList == null) return;
            List<TreeListColumn> treeColumns = new List<TreeListColumn>();
            foreach (GridColumn column in GridView.Columns)
            {
                TreeListColumn treeColumn = new TreeListColumn();
                treeColumn.FieldName = column.FieldName;
                treeColumn.Caption = column.Caption;
                treeColumn.Name = "tcol_" + column.FieldName;
                treeColumn.Width = column.Width;
                treeColumn.OptionsColumn.AllowEdit = false;
                treeColumns.Add(treeColumn);
            }
            treeList.Columns.AddRange(treeColumns.ToArray());
            // Visible indexes count only visible columns, in grid column order. For example, if A
            // is visible, B hidden and C visible, then A gets 0 and C gets 1, while B stays
            // hidden.
            int index = 0;
            foreach (TreeListColumn treeColumn in treeColumns)
            {
                GridColumn column = GridView.Columns.ColumnByFieldName(treeColumn.FieldName);
                // A tree column with no matching grid column stays visible.
                treeColumn.Visible = column == null || column.Visible;
                if (treeColumn.Visible) treeColumn.VisibleIndex = index++;
            }
        }

        public override void SetGridViewDataSource(DataTable table, bool keepFocus)
        {
            base.SetGridViewDataSource(table, keepFocus);
            try
            {
                if (table != null)
                {
                    // An explicitly set field name wins. Otherwise FindColumn looks for a matching
                    // column, so a table with an "ID" column gets the key "ID".
                    treeList.KeyFieldName = !string.IsNullOrEmpty(KeyFieldName) ? KeyFieldName : FindColumn(table, "id", "ID");
                    treeList.ParentFieldName = !string.IsNullOrEmpty(ParentFieldName) ? ParentFieldName : FindColumn(table, "parentid", "pid", "PARENTID");
                }
                // This is assigned even when the table is null, which clears the tree.
                treeList.DataSource = table;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// DataColumnCollection.IndexOf ignores case, so the column's real casing is returned. When
        /// no name matches, the first candidate is returned anyway, for example "id" or "parentid".
        /// </summary>
        private static string FindColumn(DataTable table, params string[] names)
        {
            foreach (string name in names)
            {
                int index = table.Columns.IndexOf(name);
                if (index >= 0) return table.Columns[index].ColumnName;
            }
            return names[0];
        }
        #endregion
    }
}
