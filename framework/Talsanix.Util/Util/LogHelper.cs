/*
 * Appends timestamped lines to per-category daily files in a Log folder under the application base
 * directory. Every WriteError overload ends in the four-argument one, which builds the message and
 * stack trace and hands them to WriteLog with a category. WriteLog then picks the file through
 * GetLogFile, so the category name and the current date form the file name, such as
 * Error_yyyyMMdd.log. One static lock serialises appends from all threads, and WriteLog swallows
 * any failure while writing, so it does not throw to the caller.
 */
using System;
using System.IO;
using System.Text;

namespace Talsanix.Util
{
    /// <summary>
    /// 本地日志：写到程序目录下的 Log 文件夹，按类别和日期分文件
    /// </summary>
    public sealed class LogHelper
    {
        private static LogHelper _instance = null;
        private static readonly object _lock = new object();

        public static LogHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LogHelper();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 日志目录（程序所在目录下的 Log）
        /// </summary>
        public string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        public string GetLogFile(LogType logType)
        {
            // The date is read on every call, so lines written after midnight go to the next day's
            // file.
            return Path.Combine(LogPath, logType.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        public void WriteLog(string message)
        {
            WriteLog(message, LogType.Business);
        }

        public void WriteLog(string message, LogType logType)
        {
            try
            {
                lock (_lock)
                {
                    // Called on every write so that a Log folder deleted while the program runs is
                    // made again; CreateDirectory does nothing when the folder exists.
                    Directory.CreateDirectory(LogPath);
                    File.AppendAllText(GetLogFile(logType), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }

        public void WriteError(Exception ex)
        {
            WriteError(ex, LogType.Error);
        }

        public void WriteError(Exception ex, LogType logType)
        {
            WriteError(ex, "", logType);
        }

        public void WriteError(Exception ex, string moduleName)
        {
            WriteError(ex, moduleName, LogType.Error);
        }

        /// <summary>
        /// A null exception writes nothing; a non-empty module name goes in square brackets before
        /// the message, and the stack trace follows on a new line.
        /// </summary>
        public void WriteError(Exception ex, string moduleName, LogType logType)
        {
            if (ex == null)
            {
                return;
            }
            WriteLog((string.IsNullOrEmpty(moduleName) ? "" : "[" + moduleName + "] ") + ex.Message + Environment.NewLine + ex.StackTrace, logType);
        }
    }
}
