/*
 * Locates files next to the program by name and either loads one as a module or starts it as a
 * process. Both paths go through FindFile, which tries the exact path under the application base
 * directory and then a case-insensitive match in that folder. LoadDllForm logs every failure and
 * returns null rather than throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Talsanix.Util
{
    /// <summary>
    /// 按文件名加载模块、启动程序
    /// </summary>
    public static class FormHelper
    {
        #region 加载模块

        /// <summary>
        /// 从程序目录加载模块文件，找到实现 IForm 的类并用参数创建；找不到或创建失败时返回 null
        /// </summary>
        public static IForm LoadDllForm(string dllName, string[] args)
        {
            try
            {
                string path = FindFile(dllName);
                if (path == null)
                {
                    LogHelper.Instance.WriteLog("没有找到模块文件：" + dllName, LogType.Error);
                    return null;
                }
                Assembly assembly = Assembly.LoadFrom(path);
                // Only concrete classes implementing IForm with a public constructor taking
                // string[] qualify, because that constructor is the one invoked below.
                Type[] types = assembly.GetTypes()
                    .Where(t => t.IsClass && !t.IsAbstract && typeof(IForm).IsAssignableFrom(t) && t.GetConstructor(new[] { typeof(string[]) }) != null)
                    .ToArray();
                // A class named DllBaseClass is preferred; otherwise the first qualifying class in
                // GetTypes order is used.
                Type type = types.FirstOrDefault(t => t.Name == "DllBaseClass") ?? types.FirstOrDefault();
                if (type == null)
                {
                    LogHelper.Instance.WriteLog("模块中没有入口类：" + dllName, LogType.Error);
                    return null;
                }
                // A null args becomes an empty array, so the constructor always receives an array.
                return (IForm)Activator.CreateInstance(type, new object[] { args ?? new string[0] });
            }
            catch (Exception ex)
            {
                // Activator wraps constructor exceptions in TargetInvocationException, so the
                // inner exception is logged to show the module's own error.
                LogHelper.Instance.WriteError(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex, dllName, LogType.Error);
                return null;
            }
        }

        #endregion

        #region 启动程序

        /// <summary>
        /// 启动程序目录下的程序（name 不带扩展名时按 .exe 找）
        /// </summary>
        public static void StartProcess(string name, string[] args)
        {
            // "Setup" becomes "Setup.exe", while "tool.bat" is kept as is.
            string fileName = Path.HasExtension(name) ? name : name + ".exe";
            // If FindFile finds nothing, the path under PubUtil.AbsolutelyPath is passed anyway,
            // so the start is still attempted there.
            WinHelper.StartProcess(FindFile(fileName) ?? Path.Combine(PubUtil.AbsolutelyPath, fileName), args);
        }

        #endregion

        /// <summary>
        /// 程序目录下的文件，文件名不分大小写
        /// </summary>
        private static string FindFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }
            // fileName may include a subfolder, e.g. "Plugins\a.dll"; the trimmed name is resolved
            // under the base directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName.Trim());
            if (File.Exists(path))
            {
                return path;
            }
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            // The fallback ignores case, so "report.dll" finds "Report.DLL". The result is null
            // when the folder or file is absent.
            return Directory.GetFiles(directory).FirstOrDefault(f => string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase));
        }
    }
}
