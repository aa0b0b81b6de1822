/*
 * Runs a control's install script at most once successfully per script location. A flag file next
 * to the script records the success. A missing script or a non-Windows platform is only logged.
 * The script runs through the shell in its own folder, and all errors are logged and swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Talsanix.Util
{
    /// <summary>
    /// 控件注册：Windows 上首次使用采集控件前运行其安装脚本(只运行一次，结果记在脚本旁的标记文件)
    /// </summary>
    public static class RegControlHelper
    {
        /// <summary>
        /// 未注册时运行安装脚本
        /// </summary>
        public static void IsRegisterOcx(string installBat)
        {
            try
            {
                if (string.IsNullOrEmpty(installBat) || !File.Exists(installBat))
                {
                    LogHelper.Instance.WriteLog("控件安装脚本不存在:" + installBat);
                    return;
                }
                string flag = installBat + ".registered";
                // An existing flag file means registration already succeeded, so nothing runs.
                if (File.Exists(flag)) return;
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    LogHelper.Instance.WriteLog("非 Windows 系统，不注册控件:" + installBat);
                    return;
                }
                ProcessStartInfo info = new ProcessStartInfo(installBat) { WorkingDirectory = Path.GetDirectoryName(installBat), UseShellExecute = true };
                using (Process process = Process.Start(info))
                {
                    // WaitForExit returns after 60 seconds even if the script is still running.
                    // The flag is written only after a zero exit code, so a timeout or a failure
                    // retries on the next call.
                    process.WaitForExit(60000);
                    if (process.HasExited && process.ExitCode == 0) File.WriteAllText(flag, DateTime.Now.ToString("s"));
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }
    }
}
