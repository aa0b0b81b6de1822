/*
 * A borderless, centered 480x270 splash held in one static instance. ShowForm reuses that instance
 * unless it is missing or disposed, shows it without blocking, and calls DoEvents so it paints
 * before the blocking startup work that follows. HideForm disposes it and clears the reference, so
 * the next ShowForm builds a new one.
 */
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Util;

namespace Talsanix.Main
{
    /// <summary>
    /// 启动画面：程序启动时显示，登录窗体加载完成后隐藏
    /// </summary>
    public class SplashForm : Form
    {
        private static SplashForm _instance;

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(480, 270);
            BackgroundImage = BitMapHelper.getBitmap(BitMapEnum.logobg);
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(new Label { Text = "正在启动，请稍候……", AutoSize = true, Location = new Point(20, 230), BackColor = Color.Transparent });
        }

        public static void ShowForm()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new SplashForm();
            }
            _instance.Show();
            Application.DoEvents();
        }

        public static void HideForm()
        {
            if (_instance != null && !_instance.IsDisposed)
            {
                _instance.Dispose();
            }
            _instance = null;
        }
    }
}
