/*
 * Bundles a BillSourceModel with its tree, grid, tree-grid, detail-grid and search controls as
 * plain public fields with no logic.
 */
using Talsanix.Control;
using Talsanix.Control.Model;

namespace Talsanix.PubBill.Model
{
    /// <summary>
    /// 来源控件模型
    /// 包括：来源树，来源列表，来源明细列表,明细列表，搜索DIY
    /// </summary>
    public class BillSourceUnionModel
    {
        public BillSourceModel ModelObj;
        public TreeViewEx TreeViewObj;
        public GridControlEx GridControlObj;
        public TreeGridControlEx TreeGridControlObj;
        public GridControlEx GridDetailControlObj;
        public MyControl SearchObj;
    }
}
