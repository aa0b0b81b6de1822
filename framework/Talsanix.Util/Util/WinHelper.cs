/*
 * Starts an external program directly rather than through the shell, with the application base
 * directory as working directory and the arguments joined into one command line; a failure to
 * start is logged instead of thrown.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Talsanix.Util
{
    /// <summary>
    /// 进程操作
    /// </summary>
    public static class WinHelper
    {
        /// <summary>
        /// 启动程序，参数以空格分隔（含空格的参数加引号）
        /// </summary>
        public static void StartProcess(string fileName, string[] args)
        {
            try
            {
                string arguments = string.Join(" ", (args ?? new string[0]).Select(QuoteArgument));
                ProcessStartInfo info = new ProcessStartInfo(fileName, arguments)
                {
                    UseShellExecute = false,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                };
                Process.Start(info);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "启动程序" + fileName, LogType.Error);
            }
        }

        private static string QuoteArgument(string arg)
        {
            arg = arg ?? string.Empty;
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return arg;
            }
            // Empty arguments and ones holding blanks or quotes are wrapped in quotes with inner
            // quotes escaped: an empty argument becomes "" and my file becomes "my file".
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
