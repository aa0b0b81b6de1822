/*
 * Runs one configured grid context-menu action. ExecRightMenu checks the selected rows against the
 * menu's enable conditions and asks for confirmation. It then passes each target row to
 * RightMenuExecutor.Exec with a function that fills {field} placeholders from that row. Exec
 * dispatches on MenuType: stored procedure, module loaded from a DLL, URL started as a process, or
 * plain SQL whose scalar answer decides success. CommonMenu also uses Exec, with a replacer that
 * reads control values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 右键菜单执行：按菜单类型执行 SQL、存储过程、打开模块或网址
    /// </summary>
    public class BaseRightMenu : UserControl
    {
        #region 属性
        /// <summary>
        /// 动态模型
        /// </summary>
        public DynamicModel Model { get; set; }
        #endregion

        #region 执行
        /// <summary>
        /// 执行右键菜单；rows 为选中行(MultiRow 时逐行执行，否则只对第一行执行)。成功返回 true
        /// </summary>
        public bool ExecRightMenu(GridRightMenuModel menu, DataRow[] rows)
        {
            if (menu == null) return false;
            try
            {
                // A null array becomes empty and null entries are dropped, so later steps never
                // see a null row.
                rows = (rows ?? new DataRow[0]).Where(r => r != null).ToArray();
                // A { anywhere in the SQL or parameters marks the menu as needing a row. For
                // example, MenuSql update t set x=1 where id={id} with nothing selected stops here
                // with a prompt.
                bool needRow = (menu.MenuSql + string.Join("", menu.ParamList.ToArray())).Contains("{");
                if (needRow && rows.Length == 0)
                {
                    MessageUtil.Show(ResourceKeys.SelectRowIsNull);
                    return false;
                }
                foreach (DataRow row in rows)
                {
                    // All selected rows are checked before anything runs, even when only the first
                    // will be used, so one failing row blocks the whole action.
                    if (!GridExtend.IsMenuEnabled(menu, row))
                    {
                        MessageUtil.Show("[" + menu.MenuName + "]不满足执行条件!");
                        return false;
                    }
                }
                if (!string.IsNullOrEmpty(menu.ConfirmMsg) && MessageUtil.Show(menu.ConfirmMsg, MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
                // Without MultiRow only the first row is used. With no rows at all, a single null
                // target still runs the action once, with row placeholders left as they are.
                IEnumerable<DataRow> targets = menu.MultiRow ? rows : rows.Take(1);
                if (!targets.Any()) targets = new DataRow[] { null };
                foreach (DataRow row in targets)
                {
                    string message;
                    // Execution stops at the first failing row; rows already processed are not
                    // undone.
                    if (!RightMenuExecutor.Exec(menu, Model, text => row == null ? text : ReplaceHelper.ReplaceRowParam(row, text), out message))
                    {
                        MessageUtil.Show(string.IsNullOrEmpty(message) ? ResourceKeys.OperFault : message);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// 菜单动作执行
    /// </summary>
    internal static class RightMenuExecutor
    {
        /// <summary>
        /// 执行一次菜单动作；replace 把 {字段} 替换为行或控件的值
        /// </summary>
        public static bool Exec(GridRightMenuModel menu, DynamicModel model, Func<string, string> replace, out string message)
        {
            message = "";
            // Each parameter is first filled from the row or controls, then user-info placeholders
            // are filled; null entries become empty strings.
            List<string> parameters = menu.ParamList.Select(p => ReplaceHelper.ReplaceUserInfo(replace(p ?? ""))).ToList();
            int menuType = menu.MenuType;
            //类型 1 的内容是完整语句(含空白)时按 SQL 执行，只有过程名时按存储过程执行
            if (menuType == 1 && (menu.MenuSql ?? "").Trim().IndexOfAny(new[] { ' ', '\t', '\r', '\n' }) > 0) menuType = 0;
            switch (menuType)
            {
                case 1://存储过程：参数 name=value
                    {
                        List<SqlParameter> sqlParams = new List<SqlParameter>();
                        foreach (string item in parameters)
                        {
                            // Items with no = or a leading = are skipped. A name without @ gets
                            // one, e.g. qty=5 becomes @qty with the string value 5.
                            int index = item.IndexOf('=');
                            if (index <= 0) continue;
                            string name = item.Substring(0, index).Trim();
                            sqlParams.Add(new SqlParameter(name.StartsWith("@") ? name : "@" + name, item.Substring(index + 1)));
                        }
                        // The procedure name is not passed through replace, so placeholders in
                        // MenuSql are not filled for this type.
                        SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, menu.MenuSql.Trim(), sqlParams.ToArray());
                        return true;
                    }
                case 2://打开模块
                    {
                        // DllName takes priority; MenuSql serves as the DLL only when DllName is
                        // empty.
                        string dll = string.IsNullOrEmpty(menu.DllName) ? menu.MenuSql : menu.DllName;
                        // Privilege defaults to 1 when there is no model or it is empty. args[4]
                        // takes the first parameter, or the model's ModuleCode when there are no
                        // parameters.
                        List<string> args = new List<string> { menu.MenuName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName,
                            model == null || string.IsNullOrEmpty(model.Privilege) ? "1" : model.Privilege,
                            parameters.Count > 0 ? parameters[0] : model == null ? "" : model.ModuleCode, "", "" };
                        //args[5] 模块ID、args[6] 模块编码留空(右键菜单不是菜单项)，参数2起接在 args[7] 之后
                        args.AddRange(parameters.Skip(1));
                        IForm form = FormHelper.LoadDllForm(dll, args.ToArray());
                        if (form == null || form.SubForm == null)
                        {
                            message = ResourceKeys.DyncmicDllNotFount;
                            return false;
                        }
                        form.SubForm.Text = menu.MenuName;
                        form.SubForm.StartPosition = FormStartPosition.CenterScreen;
                        form.SubForm.ShowDialog();
                        return true;
                    }
                case 3://打开网址
                    {
                        string url = ReplaceHelper.ReplaceUserInfo(replace(menu.MenuSql));
                        Process.Start(url);
                        return true;
                    }
                default://SQL：参数作为 @par1..@parN；select 返回值为 1 或空表示成功，否则为提示信息
                    {
                        string sql = ReplaceHelper.ReplaceUserInfo(replace(menu.MenuSql ?? ""));
                        if (string.IsNullOrWhiteSpace(sql)) return true;
                        // Parameters are bound by position, e.g. two parameters become @par1 and
                        // @par2.
                        SqlParameter[] sqlParams = parameters.Select((p, i) => new SqlParameter("@par" + (i + 1), p)).ToArray();
                        if (ReplaceHelper.IsSelect(sql))
                        {
                            string result = SqlHelper.ExecuteScalar(CommandType.Text, sql, sqlParams) + "";
                            // A null scalar becomes an empty string through the concatenation, so
                            // null, empty, 1 and true in any letter case all count as success. Any
                            // other value becomes the failure message.
                            if (result.Length == 0 || result == "1" || result.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                            message = result;
                            return false;
                        }
                        SqlHelper.ExecuteNonQuery(CommandType.Text, sql, sqlParams);
                        return true;
                    }
            }
        }
    }
}
