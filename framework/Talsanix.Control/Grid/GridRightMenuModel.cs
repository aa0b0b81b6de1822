/*
 * Turns one right-menu configuration row into a typed menu model. Each column is read through
 * ConfigRow, so a missing column gives an empty string or the stated default instead of throwing.
 * The source row is kept in RowItem, and the dllpar columns are gathered in order into ParamList.
 * ToString returns the menu name, so the model can be shown directly in a list.
 */
using System.Collections.Generic;
using System.Data;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 右键菜单配置(GetBaseGridRightMenus 的一行)。列名不区分大小写：
    /// id, menuname, menutype(0/空 执行SQL, 1 存储过程(内容为完整语句时按SQL), 2 打开模块dllname, 3 打开网址), menusql(SQL/存储过程/网址),
    /// MenuCond(可用条件，{字段}取行值), privilegeoper(所需权限位), refreshflag(执行后刷新),
    /// confirmmsg(执行前确认), dllname, dllpar1..dllpar8(参数，{字段}取行值), multirow(对每个选中行执行)
    /// </summary>
    public class GridRightMenuModel
    {
        #region 属性
        public DataRow RowItem { get; private set; }
        public string MenuId { get; set; }
        public string MenuName { get; set; }
        public int MenuType { get; set; }
        public string MenuSql { get; set; }
        public string MenuCond { get; set; }
        public string PrivilegeOper { get; set; }
        public bool Refresh { get; set; }
        public string ConfirmMsg { get; set; }
        public string DllName { get; set; }
        public bool MultiRow { get; set; }
        public string DefaultImage { get; set; }
        /// <summary>
        /// 参数列表(dllpar1..dllpar8)，应用前事件可替换
        /// </summary>
        public List<string> ParamList { get; set; }
        #endregion

        #region 构造
        public GridRightMenuModel(DataRow row)
        {
            RowItem = row;
            MenuId = ConfigRow.Str(row, "id");
            MenuName = ConfigRow.Str(row, "menuname");
            // A missing or non-numeric menutype gives 0, which is the SQL case. A decimal text
            // such as "2.0" is truncated to 2 by ConfigRow.Int.
            MenuType = ConfigRow.Int(row, 0, "menutype");
            MenuSql = ConfigRow.Str(row, "menusql");
            MenuCond = ConfigRow.Str(row, "MenuCond");
            PrivilegeOper = ConfigRow.Str(row, "privilegeoper");
            // A missing or blank refreshflag counts as true, so the grid refreshes after the menu
            // runs unless the row turns it off.
            Refresh = ConfigRow.Bool(row, true, "refreshflag");
            ConfirmMsg = ConfigRow.Str(row, "confirmmsg");
            DllName = ConfigRow.Str(row, "dllname");
            MultiRow = ConfigRow.Bool(row, false, "multirow");
            DefaultImage = ConfigRow.Str(row, "DefailtImage");
            ParamList = new List<string>();
            // Only dllpar columns that exist are added, so positions can shift. For example, if
            // dllpar3 is absent but dllpar4 exists, the dllpar4 value lands at index 2.
            for (int i = 1; i <= 8; i++)
            {
                if (ConfigRow.Has(row, "dllpar" + i)) ParamList.Add(ConfigRow.Str(row, "dllpar" + i));
            }
        }
        #endregion

        public override string ToString()
        {
            return MenuName;
        }
    }
}
