/*
 * Extension methods that tidy a DataTable in place. One removes deleted and blank rows; the other
 * renumbers a sequence column in the current row order.
 */
using System;
using System.Data;

namespace Talsanix.Util
{
    /// <summary>
    /// 表格数据源（DataTable）的扩展方法
    /// </summary>
    public static class DataTableExtension
    {
        /// <summary>
        /// 去掉已删除的行和所有列都为空的行（在原表上操作，返回原表）
        /// </summary>
        public static DataTable TrimDeleteRows(this DataTable table)
        {
            if (table == null)
            {
                return null;
            }
            // Walking from the last row down keeps indexes valid while rows are removed. Going
            // forward would skip the row after each removal.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = table.Rows[i];
                // Deleted rows are handled before IsEmptyRow because reading ItemArray of a
                // deleted row throws. AcceptChanges on a deleted row detaches it, so it also
                // leaves Rows.
                if (row.RowState == DataRowState.Deleted)
                {
                    row.AcceptChanges();
                }
                else if (IsEmptyRow(row))
                {
                    // Rows.Remove drops the row outright rather than marking it Deleted.
                    table.Rows.Remove(row);
                }
            }
            return table;
        }

        /// <summary>
        /// 按当前行的顺序把序号列重新编为 1、2、3…
        /// </summary>
        public static void OrderBy(this DataTable table, string field)
        {
            if (table == null || string.IsNullOrEmpty(field) || !table.Columns.Contains(field))
            {
                return;
            }
            int index = 1;
            foreach (DataRow row in table.Rows)
            {
                // Deleted rows are skipped and take no number, since writing to them throws; three
                // rows with the middle one deleted become 1 and 2.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // The counter is converted to the column's type, so a string column gets "1", "2"
                // and so on, and an object column gets int values.
                row[field] = Convert.ChangeType(index++, table.Columns[field].DataType == typeof(object) ? typeof(int) : table.Columns[field].DataType);
            }
        }

        private static bool IsEmptyRow(DataRow row)
        {
            foreach (object value in row.ItemArray)
            {
                // A row is empty only if every cell is null, DBNull or whitespace text; a single 0
                // makes it non-empty.
                if (value != null && value != DBNull.Value && Convert.ToString(value).Trim().Length > 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
