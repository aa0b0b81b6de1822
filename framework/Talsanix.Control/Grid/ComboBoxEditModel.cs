/*
 * Wraps one selectable source entry for a combo box, keeping its data row and, as dynamic values,
 * the source models.
 */
using System.Data;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 下拉项模型(单据来源选择用)。SourceModel/UnionModel 为单据部件自己的模型(BillSourceModel/BillSourceUnionModel)，框架不引用部件，按 dynamic 保存
    /// </summary>
    public class ComboBoxEditModel
    {
        #region 属性
        public DataRow RowItem { get; set; }
        public string TextMember { get; set; }
        public string ValuemMeber { get; set; }
        public dynamic SourceModel { get; set; }
        public dynamic UnionModel { get; set; }
        #endregion

        public override string ToString()
        {
            // Shows the row's value in the TextMember column when the row has that column;
            // otherwise it shows TextMember itself, or an empty string when that is null.
            if (RowItem != null && !string.IsNullOrEmpty(TextMember) && RowItem.Table.Columns.Contains(TextMember))
                return RowItem[TextMember] + "";
            return TextMember ?? "";
        }
    }
}
