using System;
using System.Windows.Forms;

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
            Application.Run(new FrmMain(args));
        }
    }
}
