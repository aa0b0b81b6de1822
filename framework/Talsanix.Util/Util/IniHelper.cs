/*
 * Reads and writes key=value lines in a text settings file in the program's base directory. Each
 * call reads the whole file, and a write rewrites it entirely. Both operations take the same lock,
 * so calls within one process never interleave. Section headers never scope keys; [Config] is only
 * added when a file has no header. Errors are logged and swallowed, and Read then returns empty
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Talsanix.Util
{
    /// <summary>
    /// 程序目录下的 ini 配置文件（键=值，写在 [Config] 节下）
    /// </summary>
    public static class IniHelper
    {
        /// <summary>
        /// 默认配置文件
        /// </summary>
        public const string DefaultFile = "Config.ini";

        private const string Section = "[Config]";
        /// <summary>
        /// Static lock shared by Read and Write, so a read never overlaps a write made in this
        /// process; other processes are not covered.
        /// </summary>
        private static readonly object _lock = new object();

        #region 读取

        public static string Read(string key)
        {
            return Read(DefaultFile, key);
        }

        /// <summary>
        /// 读取 fileName（程序目录下）中 key 的值，没有时为空串
        /// </summary>
        public static string Read(string fileName, string key)
        {
            try
            {
                lock (_lock)
                {
                    string path = GetPath(fileName);
                    // A missing file gives empty text, the same as a missing key.
                    if (!File.Exists(path))
                    {
                        return string.Empty;
                    }
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        // Lines without '=' or starting with '=' are skipped, which includes
                        // section headers. Keys are trimmed and compared ignoring case, and the
                        // first match wins, so " server = db1 " read as "Server" gives "db1".
                        int index = line.IndexOf('=');
                        if (index > 0 && string.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            return line.Substring(index + 1).Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "读取配置文件", LogType.Error);
            }
            return string.Empty;
        }

        #endregion

        #region 写入

        public static void Write(string key, string value)
        {
            Write(DefaultFile, key, value);
        }

        /// <summary>
        /// 写入 fileName（程序目录下）中 key 的值，文件不存在时创建
        /// </summary>
        public static void Write(string fileName, string key, string value)
        {
            try
            {
                lock (_lock)
                {
                    string path = GetPath(fileName);
                    List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
                    // Line breaks in the value become spaces so the entry stays on one line and
                    // Read can find it again; a null value is written as key=.
                    string text = key + "=" + (value ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
                    int found = lines.FindIndex(line =>
                    {
                        int index = line.IndexOf('=');
                        return index > 0 && string.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase);
                    });
                    // The first matching line is replaced in place, keeping the order of the other
                    // lines.
                    if (found >= 0)
                    {
                        lines[found] = text;
                    }
                    else
                    {
                        // [Config] is prepended only when no line looks like a section header, so
                        // writing Server=a to a new file gives [Config] then Server=a. Otherwise
                        // new keys go to the end, under whichever section comes last.
                        if (!lines.Exists(line => line.Trim().StartsWith("[")))
                        {
                            lines.Insert(0, Section);
                        }
                        lines.Add(text);
                    }
                    // The file is written as UTF-8 without a byte order mark.
                    File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "写入配置文件", LogType.Error);
            }
        }

        #endregion

        private static string GetPath(string fileName)
        {
            // Relative names resolve under the application base directory; Path.Combine returns an
            // absolute fileName unchanged.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
    }
}
