/*
 * A window that fills itself with a ModuleWebView and loads a flow-chart page into it. SetUrl may
 * be called before or after the form is shown: before, the address is only stored and OnLoad
 * navigates to it; after, it navigates at once. Closing the form calls FDispose on the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Control
{
    /// <summary>
    /// 流程图窗口：用浏览控件打开流程图页面
    /// </summary>
    public class FlowChart : Form
    {
        #region 字段
        private ModuleWebView webView;
        private string _url;
        #endregion

        public FlowChart()
        {
            webView = new ModuleWebView();
            webView.Dock = DockStyle.Fill;
            this.Controls.Add(webView);
            this.Text = "流程图";
            this.Size = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        #region 方法
        /// <summary>
        /// 设置流程图地址(显示时打开)
        /// </summary>
        public void SetUrl(string url)
        {
            _url = url;
            // Before the window handle exists, navigation is left to OnLoad so it does not run on
            // an uncreated view.
            if (IsHandleCreated) webView.Navigate(_url, 0);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!string.IsNullOrEmpty(_url)) webView.Navigate(_url, 0);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            webView.FDispose();
            base.OnFormClosed(e);
        }
        #endregion
    }
}
