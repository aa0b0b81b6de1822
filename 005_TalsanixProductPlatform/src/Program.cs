/*
 * Checks the database connection and logs in before running the production platform main form. A
 * loop reopens the form whenever ReStartMain asks for it. ReStartMain sets two static flags and
 * closes the main form, so Application.Run returns and the loop decides whether to log in again.
 */
using System;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;

namespace Talsanix.ProductPlatform
{
    /// <summary>
    /// 生产平台入口：连接数据库、登录，然后打开生产平台主窗体；切换机台时由 ReStartMain 重新打开主窗体
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 主窗体关闭后是否重新打开
        /// </summary>
        private static bool mRestarting;

        /// <summary>
        /// 重新打开主窗体前先重新登录
        /// </summary>
        private static bool mNeedLogin;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 登录窗体加载时即读取数据库：连接失败时如主程序一样提示，不再打开登录
            if (!DBConfig.Instance.CreateConnection())
            {
                MessageUtil.Show(ResourceKeys.ServerAddressFault);
                return;
            }
            if (new FrmLogin().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each pass clears mRestarting, and only ReStartMain sets it again. Closing the main
            // form any other way ends the loop and the process.
            do
            {
                mRestarting = false;
                // The first pass skips login because mNeedLogin starts as false. A cancelled
                // re-login exits.
                if (mNeedLogin && new FrmLogin().ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Application.Run(new FrmMain());
            } while (mRestarting);
        }

        /// <summary>
        /// 关闭主窗体并重新打开
        /// </summary>
        /// <param name="isLogined">已登录时不再显示登录窗体</param>
        public static void ReStartMain(bool isLogined)
        {
            mRestarting = true;
            mNeedLogin = !isLogined;
            // OpenForms is copied first because closing a form removes it from that collection
            // during the loop.
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (form is FrmMain)
                {
                    form.Close();
                }
            }
        }
    }
}
