/*
 * Hosts a Gecko browser that fills the user control. Navigate records the requested address in Url
 * and loads it. Every navigation the browser starts goes through OnBrowserNavigating to the
 * caller's OnNavigating handler, which gets the same event args and so can cancel it. FDispose
 * detaches that handler, removes and disposes the browser, then disposes the control; after that,
 * Navigate only updates Url because the browser field is null.
 */
using System;
using System.Windows.Forms;
using Gecko;
using Gecko.Events;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 网页模块：包装浏览器控件，跳转前通过 OnNavigating 交给调用方(可取消)
    /// </summary>
    public class ModuleWebView : UserControl
    {
        #region 字段
        private GeckoWebBrowser _browser;
        #endregion

        /// <summary>跳转前(调用方可设置 Cancel)</summary>
        public EventHandler<GeckoNavigatingEventArgs> OnNavigating;

        #region 构造
        public ModuleWebView()
        {
            _browser = new GeckoWebBrowser();
            _browser.Dock = DockStyle.Fill;
            _browser.Navigating += OnBrowserNavigating;
            this.Controls.Add(_browser);
        }
        #endregion

        #region 属性
        /// <summary>当前地址</summary>
        public string Url { get; private set; }
        #endregion

        #region 方法
        /// <summary>
        /// 打开地址(openType 为打开方式，都在本控件中打开)
        /// </summary>
        public void Navigate(string url, int openType)
        {
            try
            {
                // Url is set before the empty check, so a blank address still replaces Url even
                // though nothing is loaded.
                Url = url;
                if (string.IsNullOrWhiteSpace(url) || _browser == null) return;
                _browser.Navigate(url);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        private void OnBrowserNavigating(object sender, GeckoNavigatingEventArgs e)
        {
            // The delegate is copied to a local before the null test, so a handler removed between
            // the test and the call cannot cause a null invocation.
            EventHandler<GeckoNavigatingEventArgs> handler = OnNavigating;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// 释放浏览器
        /// </summary>
        public void FDispose()
        {
            if (_browser != null)
            {
                _browser.Navigating -= OnBrowserNavigating;
                this.Controls.Remove(_browser);
                _browser.Dispose();
                _browser = null;
            }
            this.Dispose();
        }
        #endregion
    }
}
