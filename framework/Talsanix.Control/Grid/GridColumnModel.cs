/*
 * Turns one column-configuration row into typed settings for a grid column. Each value is read
 * through ConfigRow by its key with a per-field default, and GridControlEx keeps the result in the
 * column's Tag.
 */
using System.Data;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 表格列配置(一行列配置)。列名不区分大小写：
    /// fieldname(字段), username(标题), isVisible(1 隐藏，0 或空显示), edit(1 只读，0 或空可编辑),
    /// width(宽度), orderid(顺序), required(必填), defaultdate(默认值), format(格式), formula(计算公式), bandname(带区)
    /// </summary>
    public class GridColumnModel
    {
        #region 属性
        public DataRow RowItem { get; private set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool IsEdit { get; set; }
        public int Width { get; set; }
        public int OrderId { get; set; }
        public bool Required { get; set; }
        public string DefaultValue { get; set; }
        public string FormatString { get; set; }
        public bool CanCopy { get; set; }
        /// <summary>
        /// 计算公式，如 {qty}*{price}，行值变化后重新计算
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// 带区标题(带区表格)
        /// </summary>
        public string BandName { get; set; }
        #endregion

        #region 构造
        public GridColumnModel(DataRow row) : this(row, false) { }

        /// <param name="row">列配置行</param>
        /// <param name="isEdit">编辑表格：未配置可编辑列时默认可编辑</param>
        public GridColumnModel(DataRow row, bool isEdit)
        {
            RowItem = row;
            FieldName = ConfigRow.Str(row, "fieldname");
            Caption = ConfigRow.Str(row, "username");
            // An empty caption falls back to the field name.
            if (string.IsNullOrEmpty(Caption)) Caption = FieldName;
            // The stored flag is inverted: isVisible 1 hides the column, so a missing value, read
            // with default false, leaves it visible.
            Visible = !ConfigRow.Bool(row, false, "isVisible");
            // The edit flag marks read-only columns, so it is inverted too. With no value, the
            // default !isEdit makes a column editable only in an edit grid.
            IsEdit = !ConfigRow.Bool(row, !isEdit, "edit");
            Width = ConfigRow.Int(row, 0, "width");
            OrderId = ConfigRow.Int(row, 0, "orderid");
            Required = ConfigRow.Bool(row, false, "required");
            DefaultValue = ConfigRow.Str(row, "defaultdate");
            FormatString = ConfigRow.Str(row, "format");
            CanCopy = ConfigRow.Bool(row, false, "canCopy");
            Formula = ConfigRow.Str(row, "formula");
            BandName = ConfigRow.Str(row, "bandname");
        }
        #endregion
    }
}
