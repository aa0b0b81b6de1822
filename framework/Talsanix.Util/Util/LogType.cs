/*
 * Categories whose names become the log file name prefixes.
 */
namespace Talsanix.Util
{
    /// <summary>
    /// 日志类别，决定日志写入的文件
    /// </summary>
    public enum LogType
    {
        Error,
        Business,
        File,
        StandardRprise
    }
}
