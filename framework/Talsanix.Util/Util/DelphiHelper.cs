/*
 * Declares P/Invoke entry points of the native Delphi library, which the runtime loads on the
 * first call. A missing library or entry raises DllNotFoundException or
 * EntryPointNotFoundException at that call. All strings are marshaled as ANSI with stdcall, so
 * text outside the system code page does not pass through unchanged. The three LoadDelphiDll
 * overloads bind the same exported entry and differ only in the number of arguments passed.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Talsanix.Util
{
    /// <summary>
    /// Delphi 插件库的调用入口（打印、报表和 .lsp 插件）
    /// </summary>
    public static class DelphiHelper
    {
        /// <summary>
        /// Every DllImport below refers to this one name, so the library file name is set only
        /// here.
        /// </summary>
        internal const string DelphiDll = "TalsanixDelphi.dll";

        /// <summary>
        /// 初始化 Delphi 端的数据库连接，返回 0 表示失败
        /// </summary>
        [DllImport(DelphiDll, EntryPoint = "Delphi_Init", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Delphi_Init(StringBuilder connection);

        /// <summary>
        /// 传入当前用户、子系统、用户名、窗口标题和皮肤
        /// </summary>
        [DllImport(DelphiDll, EntryPoint = "Delphi_SetParams", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void Delphi_SetParams(int userId, int subSysId, StringBuilder userName, StringBuilder windowName, StringBuilder skinName);

        /// <summary>
        /// 打开插件
        /// </summary>
        [DllImport(DelphiDll, EntryPoint = "LoadDelphiDll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void LoadDelphiDll(string dllPath);

        /// <summary>
        /// 打印：打印插件、插件路径、模板文件、主语句、从语句、打印方式
        /// </summary>
        [DllImport(DelphiDll, EntryPoint = "LoadDelphiDll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void LoadDelphiDll(string printPath, string dllPath, string fileName, string sql, string sql1, int printType);

        /// <summary>
        /// 打印：打印插件、插件路径、模板文件、主语句、从语句、打印方式、第三语句
        /// </summary>
        [DllImport(DelphiDll, EntryPoint = "LoadDelphiDll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void LoadDelphiDll(string printPath, string dllPath, string fileName, string sql, string sql1, int printType, string sql2);
    }
}
