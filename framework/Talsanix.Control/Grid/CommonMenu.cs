/*
 * Runs a context-menu configuration row against a form's controls. Apply builds the menu model,
 * checks privilege, lets ApplyBefore subscribers adjust it and asks for confirmation. It then runs
 * the menu through RightMenuExecutor, with placeholders filled from the MyControl. Success is
 * reported only for the SQL and procedure types. Failures show the executor's message or a generic
 * one.
 */
using System;
using System.Data;
using System.Linq;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 常用工具菜单：执行前触发 ApplyBefore(可替换参数)，参数和 SQL 中的 {字段} 取界面控件的值
    /// </summary>
    public class CommonMenu
    {
        #region 字段与事件
        private readonly DynamicModel _model;
        private readonly MyControl _controlObj;
        /// <summary>
        /// 菜单应用前
        /// </summary>
        public event Action<ApplyArgs> ApplyBefore;
        #endregion

        public CommonMenu(DynamicModel model, MyControl controlObj)
        {
            _model = model;
            _controlObj = controlObj;
        }

        #region 应用
        /// <summary>
        /// 应用菜单(右键菜单配置行)
        /// </summary>
        public void Apply(DataRow menuRow)
        {
            if (menuRow == null) return;
            try
            {
                GridRightMenuModel menu = new GridRightMenuModel(menuRow);
                if (!GridExtend.HasMenuPrivilege(menu, _model))
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    return;
                }
                // Subscribers get the same menu object that is executed afterwards, so changes
                // they make to it are what the executor sees.
                if (ApplyBefore != null)
                {
                    ApplyArgs args = new ApplyArgs();
                    args.MemuModel = menu;
                    ApplyBefore(args);
                }
                if (!string.IsNullOrEmpty(menu.ConfirmMsg) && MessageUtil.Show(menu.ConfirmMsg, System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) return;
                string message;
                // With no control, or empty text, the text is returned unchanged, so placeholders
                // stay as written.
                Func<string, string> replace = text => _controlObj == null || string.IsNullOrEmpty(text) ? text : _controlObj.ReplaceControlValue(text);
                if (RightMenuExecutor.Exec(menu, _model, replace, out message))
                {
                    // The check uses the configured MenuType, so a type 1 item that Exec ran as
                    // SQL still gets the success prompt, while types 2 and 3 get none.
                    if (menu.MenuType == 0 || menu.MenuType == 1) MessageUtil.Show(ResourceKeys.OperSuccess);
                }
                else
                {
                    MessageUtil.Show(string.IsNullOrEmpty(message) ? ResourceKeys.OperFault : message);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion
    }
}
