/*
 * Enumerations shared by the model and UI code: the kind of module a form or list belongs to, how
 * a grid is displayed, and how base data is saved. Members take default values from 0 upward in
 * the order listed.
 */
namespace Talsanix.Model
{
    /// <summary>
    /// 模块类型（右键菜单、主键取值等按类型区分）
    /// </summary>
    public enum ModuleType
    {
        None,
        Main,
        Base,
        Grid,
        Oper,
        Entity,
        TableView,
        CommonTool,
        BillAuditTool,
        BaseSubmitList,
        DetailTow,
        SelneLixTable,
        SelneLixToolBar,
        tree2gridtab
    }

    /// <summary>
    /// 表格显示方式
    /// </summary>
    public enum GridEnum
    {
        Base,
        MemBase,
        BandGridView,
        QuoteList
    }

    /// <summary>
    /// 基础资料保存方式：CreateSql 按配置生成语句，Increase 自增新增
    /// </summary>
    public enum SaveType
    {
        CreateSql,
        Increase
    }
}
