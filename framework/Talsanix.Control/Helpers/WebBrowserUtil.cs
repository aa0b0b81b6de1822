/*
 * Builds the module help address from the OAUrl setting and the module code, then opens it in a
 * ModuleWebView inside a new non-modal window. A missing OAUrl is reported to the user, and other
 * errors are logged and shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Control;

namespace Talsanix.Util
{
    /// <summary>
    /// 模块帮助页：在内置浏览窗口打开 OA 地址下的模块帮助
    /// </summary>
    public static class WebBrowserUtil
    {
        /// <summary>
        /// 帮助页地址
        /// </summary>
        public static string GetHelpUrl(string moduleCode)
        {
            // Appending "" turns a null setting into "". Trimming trailing slashes makes a base
            // with or without a final slash produce exactly one slash.
            string baseUrl = (SystemInfo.Instance.OAUrl + "").TrimEnd('/');
            if (string.IsNullOrEmpty(baseUrl)) return null;
            // The module code is escaped for the query string, and a null code becomes an empty
            // value.
            return baseUrl + "/pages/help/help.html?ModuleCode=" + Uri.EscapeDataString(moduleCode ?? "");
        }

        /// <summary>
        /// 打开模块帮助
        /// </summary>
        public static void StartWebBrowser(string moduleCode, string title)
        {
            try
            {
                string url = GetHelpUrl(moduleCode);
                if (url == null)
                {
                    MessageUtil.Show("未设置帮助地址(OAUrl)!");
                    return;
                }
                Form form = new Form { Text = (title ?? "") + " - 帮助", Size = new Size(1000, 700), StartPosition = FormStartPosition.CenterScreen };
                ModuleWebView web = new ModuleWebView { Dock = DockStyle.Fill };
                form.Controls.Add(web);
                // Navigation waits until the form has loaded, and the view is released with
                // FDispose when the form closes.
                form.Load += delegate { web.Navigate(url, 1); };
                form.FormClosed += delegate { web.FDispose(); };
                form.Show();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
    }
}
