/*
 * Hosts module DLLs as tabs of the main form and supports restarting that form. OpenModule keys
 * every open module by its menu id in ModuleForms and tags its tab with the same id. A second open
 * of the same menu uses this to find and select the existing tab, and a closing module uses it to
 * remove its own tab. TabMain must be set before any module opens. ReStartMain sets the restart
 * flags, forgets all modules and closes every FrmMain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Main.Model
{
    /// <summary>
    /// 主窗体的模块管理：在页签中打开模块 DLL，重启主窗体
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// 已打开的模块，键为菜单编号（模块页签的 Tag）
        /// </summary>
        public static Dictionary<string, DllModule> ModuleForms = new Dictionary<string, DllModule>();

        /// <summary>
        /// 主窗体承载模块的页签控件
        /// </summary>
        public static XtraTabControl TabMain { get; set; }

        /// <summary>
        /// 主窗体关闭后由 Program 重新打开
        /// </summary>
        internal static bool Restarting;

        /// <summary>
        /// 重新打开主窗体前先重新登录
        /// </summary>
        internal static bool NeedLogin;

        /// <summary>
        /// 打开模块：每个菜单只打开一次，已打开时切换到它的页签
        /// </summary>
        public static void OpenModule(string menuId, string caption, string dllFileName, string purviewId, string urlParams)
        {
            try
            {
                if (ModuleForms.ContainsKey(menuId))
                {
                    // If the menu is recorded but no tab carries its id, nothing is selected and
                    // no new tab is opened.
                    XtraTabPage page = TabMain.TabPages.Cast<XtraTabPage>().FirstOrDefault(p => menuId.Equals(p.Tag + ""));
                    if (page != null)
                    {
                        TabMain.SelectedTabPage = page;
                    }
                    return;
                }
                if (string.IsNullOrWhiteSpace(dllFileName))
                {
                    MessageUtil.Show(string.Format(ResourceKeys.NotFoundMenu, caption));
                    return;
                }
                // 参数：标题~用户编号~用户名~权限~模块编码，之后是菜单编号和菜单的 UrlParams（以 ~ 分隔）
                string privilege = BaseImpl.GetUserPurviewsByMenuId(menuId) + "";
                // A caption, user name or privilege that itself contains ~ is split into extra
                // arguments, which shifts every position after it.
                List<string> args = string.Format(ModuleArgs.DefaultArgs, caption, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, privilege, purviewId).Split('~').ToList();
                args.Add(menuId);
                if (!string.IsNullOrEmpty(urlParams))
                {
                    args.AddRange(urlParams.Split('~'));
                }
                IForm module = FormHelper.LoadDllForm(dllFileName, args.ToArray());
                if (module == null)
                {
                    MessageUtil.Show(ResourceKeys.DyncmicDllNotFount);
                    return;
                }
                if (module.SubForm == null)
                {
                    MessageUtil.Show(ResourceKeys.DyncmicDllInitFault);
                    return;
                }
                Form form = module.SubForm;
                XtraTabPage tabPage = new XtraTabPage();
                tabPage.Text = caption;
                tabPage.Tag = menuId;
                // A Form must stop being top-level before it can be added to another control's
                // Controls; made borderless and docked to fill, it then fills the tab page.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                tabPage.Controls.Add(form);
                TabMain.TabPages.Add(tabPage);
                // The entry is recorded before the close handler is attached. The handler removes
                // the tab only if the entry is still present, so a close after ReStartMain has
                // cleared the dictionary leaves the tabs alone.
                ModuleForms.Add(menuId, new DllModule { Id = menuId, ModuleForm = form });
                // 模块自行关闭（如无权限）时移除它的页签
                form.FormClosed += (s, e) =>
                {
                    if (ModuleForms.ContainsKey(menuId))
                    {
                        ModuleForms.Remove(menuId);
                        TabMain.TabPages.Remove(tabPage);
                    }
                };
                TabMain.SelectedTabPage = tabPage;
                form.Show();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 关闭主窗体并重新打开：isLogined 为 true 时保留当前登录（切换子系统、切换账套），否则先重新登录
        /// </summary>
        public static void ReStartMain(bool isLogined)
        {
            Restarting = true;
            NeedLogin = !isLogined;
            ModuleForms.Clear();
            // The matching forms are copied to a list first, because closing a form changes
            // Application.OpenForms while it is being enumerated. The dictionary is cleared before
            // closing, so a module's close handler finds no entry.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is FrmMain).ToList())
            {
                form.Close();
            }
        }
    }
}
