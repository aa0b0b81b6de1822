/*
 * Shows the splash and opens the database connection. Login and subsystem selection must both end
 * with OK before the main form opens; cancelling either one returns from Main and ends the
 * process. After the main form's message loop ends, the loop runs again while Manager.Restarting
 * is set, and asks again for login and subsystem only when Manager.NeedLogin is true.
 */
using System;
using System.Windows.Forms;
using Talsanix.Core;
using Talsanix.Main.Model;
using Talsanix.Model;

namespace Talsanix.Main
{
    /// <summary>
    /// 主程序入口：启动画面、连接数据库、登录、选择子系统，然后打开主窗体
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashForm.ShowForm();
            DBConfig.Instance.CreateConnection();
            if (new FrmLogin().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (new FrmSubSystem().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Manager.ReStartMain 关闭主窗体后在此重新进入：需要时重新登录、选择子系统，再打开主窗体
            do
            {
                // The flag is cleared before each run, so the loop exits unless something sets it
                // again while the main form is running.
                Manager.Restarting = false;
                if (Manager.NeedLogin && (new FrmLogin().ShowDialog() != DialogResult.OK || new FrmSubSystem().ShowDialog() != DialogResult.OK))
                {
                    return;
                }
                // 只打开一个主窗体，关闭它即退出程序（关闭前询问）
                ERPInfo.Instance.SubMenuCount = 1;
                Application.Run(new FrmMain());
            } while (Manager.Restarting);
        }
    }
}
