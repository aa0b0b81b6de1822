/*
 * Holds the key prefixes under which a grid's custom column layout is saved; each value ends with
 * an underscore so a module number or FormKey can be appended to it.
 */
namespace Talsanix.Control.Model
{
    /// <summary>
    /// 表格自定义列(布局)保存的键前缀，使用时再拼接模块编号或FormKey
    /// </summary>
    public class GridCustomColumnStruct
    {
        #region 键
        /// <summary>
        /// Example: appending module number 12 to BillDetailGridView gives "BillDetailGridView_12".
        /// </summary>
        public static string AuditMainGridView = "AuditMainGridView_";
        public static string AuditPopupAttachGridView = "AuditPopupAttachGridView_";
        public static string AuditPopupDetailGridView = "AuditPopupDetailGridView_";
        public static string BaseDetailGridView = "BaseDetailGridView_";
        public static string BaseLeftGridView = "BaseLeftGridView_";
        public static string BaseMainGridView = "BaseMainGridView_";
        public static string BillDetailGridView = "BillDetailGridView_";
        public static string BillSourceDetailAttachGridView = "BillSourceDetailAttachGridView_";
        public static string BillSourceDetailGridView = "BillSourceDetailGridView_";
        public static string BillSourceGridView = "BillSourceGridView_";
        #endregion
    }
}
