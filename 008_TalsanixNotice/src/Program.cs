/*
 * Starts the notice tool. It enables visual styles and opens the database connection before any
 * window exists. If the connection fails, it shows the server-address message and exits; otherwise
 * it runs FrmMain with the command-line arguments unchanged.
 */
using System;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;

namespace Talsanix.Notice
{
    /// <summary>
    /// 任务监视工具入口（进程名 PeldeVia）：主程序以 [用户ID, 用户名, 密码] 启动
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 窗体加载时即读取数据库：连接失败时如生产平台一样提示，不再打开窗体
            if (!DBConfig.Instance.CreateConnection())
            {
                MessageUtil.Show(ResourceKeys.ServerAddressFault);
                return;
            }
            Application.Run(new FrmMain(args));
        }
    }
}
