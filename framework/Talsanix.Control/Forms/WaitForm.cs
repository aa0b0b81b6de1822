/*
 * Keeps at most one modeless, top-most wait window in a static field. ShowForm creates it on
 * demand or reuses it and only changes its text. HideForm closes, disposes and forgets it, so the
 * next ShowForm builds a fresh one. Both methods swallow exceptions, so a failure never reaches
 * the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Control
{
    /// <summary>
    /// 等待窗体：ShowForm 显示(不阻塞)，HideForm 关闭
    /// </summary>
    public class WaitForm : Form
    {
        #region 字段
        private const string DefaultCaption = "正在处理，请稍候...";
        private static WaitForm _instance;
        private readonly Label _label;
        #endregion

        #region 构造
        public WaitForm()
        {
            _label = new Label();
            _label.Dock = DockStyle.Fill;
            _label.TextAlign = ContentAlignment.MiddleCenter;
            _label.Font = new Font("微软雅黑", 10F);
            this.Controls.Add(_label);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(300, 90);
            this.Text = "请稍候";
        }
        #endregion

        #region 方法
        public static void ShowForm()
        {
            ShowForm(null);
        }

        /// <summary>
        /// 显示等待窗体(已显示时只改文字)
        /// </summary>
        public static void ShowForm(string caption)
        {
            try
            {
                // A disposed instance, such as one closed outside HideForm, is replaced rather
                // than reused.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new WaitForm();
                }
                _instance._label.Text = string.IsNullOrEmpty(caption) ? DefaultCaption : caption;
                if (!_instance.Visible) _instance.Show();
                // Refresh paints the text immediately instead of waiting for the message loop,
                // which matters when the caller keeps the UI thread busy.
                _instance.Refresh();
            }
            catch (Exception)
            {
                // On failure the reference is dropped so the next call starts over.
                _instance = null;
            }
        }

        /// <summary>
        /// 关闭等待窗体
        /// </summary>
        public static void HideForm()
        {
            try
            {
                if (_instance != null && !_instance.IsDisposed)
                {
                    _instance.Close();
                    _instance.Dispose();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _instance = null;
            }
        }
        #endregion
    }
}
