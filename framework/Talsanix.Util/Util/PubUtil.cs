/*
 * Builds absolute paths from the application base directory. Folder properties end with the
 * directory separator, so a file name can be appended directly, and file properties append a fixed
 * name to the base. Every folder goes through Folder, which relies on AbsolutelyPath already
 * ending in a separator. Only FileDownLoadTempPath creates its folder; the others just compute a
 * path each time they are read.
 */
using System;
using System.IO;

namespace Talsanix.Util
{
    /// <summary>
    /// 程序的目录（都以目录分隔符结尾）和文件位置
    /// </summary>
    public static class PubUtil
    {
        /// <summary>
        /// 程序目录
        /// </summary>
        public static string AbsolutelyPath
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // BaseDirectory may or may not end with a separator, so one is appended only when
                // it is missing and is never doubled.
                return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// 插件目录（Delphi 插件 .lsp 等）
        /// </summary>
        public static string AbsolutelyLibPath
        {
            get { return Folder("Lib"); }
        }

        /// <summary>
        /// 条码打印客户端
        /// </summary>
        public static string AbsolutelySmallClientPath
        {
            get { return AbsolutelyPath + "SmallClient.exe"; }
        }

        /// <summary>
        /// 附件下载的临时目录（不存在时创建）
        /// </summary>
        public static string FileDownLoadTempPath
        {
            get
            {
                string path = Folder("Temp");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// 打印插件：打印 .rmf 模板的 Delphi 库(DelphiHelper 调用的库)，在程序目录中
        /// </summary>
        public static string PrintFileAbsolutelyPath
        {
            // On Unix the name becomes "lib" plus the DelphiHelper.DelphiDll name without its
            // extension plus ".so", the shared-library naming used there; on other platforms
            // DelphiDll is used as it is.
            get { return AbsolutelyPath + (Environment.OSVersion.Platform == PlatformID.Unix ? "lib" + Path.GetFileNameWithoutExtension(DelphiHelper.DelphiDll) + ".so" : DelphiHelper.DelphiDll); }
        }

        /// <summary>
        /// 7.0 打印插件：同一个打印插件库
        /// </summary>
        public static string PrintFileAbsolutelyPath70
        {
            // Returns exactly the PrintFileAbsolutelyPath value, so both kinds of template use one
            // library.
            get { return PrintFileAbsolutelyPath; }
        }

        /// <summary>
        /// 系统更新日志
        /// </summary>
        public static string SystemUpdateLogPath
        {
            get { return AbsolutelyPath + "UpdateLog.txt"; }
        }

        /// <summary>
        /// 主菜单图片目录
        /// </summary>
        public static string MainMenuDefaultImage
        {
            // The subfolder is joined with the platform separator, giving <base>/Images/Menu/ on
            // Unix and <base>\Images\Menu\ on Windows.
            get { return Folder("Images" + Path.DirectorySeparatorChar + "Menu"); }
        }

        /// <summary>
        /// MES 功能按钮图片目录
        /// </summary>
        public static string MesItemImage
        {
            get { return Folder("Images" + Path.DirectorySeparatorChar + "Mes"); }
        }

        private static string Folder(string name)
        {
            return AbsolutelyPath + name + Path.DirectorySeparatorChar;
        }
    }
}
