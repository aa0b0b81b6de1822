/*
 * Self-update of the program directory. The update address is resolved to a list URI and a base
 * URI, and the remote UpdateList.xml is downloaded and parsed strictly. Each entry's version is
 * compared with the locally saved copy of that list, and only newer, missing or changed files are
 * fetched. Every needed file is downloaded into memory before any file is written. Each file is
 * then installed by moving the old one into UpdateBackup and writing the new bytes, and the remote
 * list is installed last as the new local record. Install records every replaced and added path on
 * the instance, so RollBack on the same instance undoes the installs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Talsanix.AutoUpdate
{
    /// <summary>
    /// 自动升级：读取升级地址(http 地址，或本地/共享目录、列表文件)上的升级列表 UpdateList.xml，
    /// 把版本较新的文件取回程序目录，旧文件移到 UpdateBackup 目录保留；RollBack 放回旧文件。
    /// 列表格式：&lt;AutoUpdater&gt;&lt;Files&gt;&lt;File Name="a.dll" Version="1.0.0.2" /&gt;&lt;/Files&gt;&lt;/AutoUpdater&gt;
    /// 异常：取文件失败 WebException；列表不是合法 XML 为 XmlException；列表缺少名称/版本为 NotSupportedException；
    /// 地址为空或文件名越出程序目录为 ArgumentException。
    /// </summary>
    public class AutoUpdater : IAutoUpdater
    {
        #region 常量
        /// <summary>升级列表文件名(服务器端与本地已安装记录同名)</summary>
        public const string UpdateListName = "UpdateList.xml";
        /// <summary>旧文件备份目录</summary>
        public const string BackupFolder = "UpdateBackup";
        #endregion

        #region 字段
        /// <summary>
        /// Taken as given. It may be an address containing "://", a rooted path, or a path relative
        /// to the program directory. It can point at a folder or directly at an .xml list.
        /// </summary>
        private readonly string _updateAddress;
        /// <summary>
        /// Full path of the application base directory; every target path and backup path is built
        /// under it.
        /// </summary>
        private readonly string _programPath;
        /// <summary>被替换的文件：目标路径 → 备份路径</summary>
        private readonly List<KeyValuePair<string, string>> _replaced = new List<KeyValuePair<string, string>>();
        /// <summary>新增的文件</summary>
        private readonly List<string> _added = new List<string>();
        #endregion

        #region 构造
        public AutoUpdater(string updateAddress)
        {
            _updateAddress = updateAddress;
            _programPath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
        }
        #endregion

        #region 升级
        /// <summary>
        /// 取回版本较新的文件
        /// </summary>
        public void Update()
        {
            // Checked before any resolving, so a blank address fails without touching the network.
            if (string.IsNullOrWhiteSpace(_updateAddress)) throw new ArgumentException("升级地址为空", "updateAddress");
            Uri listUri;
            Uri baseUri;
            ResolveAddress(_updateAddress.Trim(), out listUri, out baseUri);

            // WebClient also accepts file URIs, so one client serves both http addresses and local
            // or shared paths.
            using (WebClient client = new WebClient())
            {
                // The raw list bytes are kept because they are written unchanged as the local
                // record at the end.
                byte[] listBytes = client.DownloadData(listUri);
                XmlDocument remote = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(listBytes))
                {
                    remote.Load(stream);
                }
                // Strict parsing means any bad entry aborts the run before a single file is
                // downloaded.
                List<KeyValuePair<string, string>> files = ReadList(remote, true);
                Dictionary<string, string> local = ReadLocalVersions();

                // 先全部取回，再逐个替换：取文件出错时程序目录不变
                List<KeyValuePair<string, byte[]>> downloads = new List<KeyValuePair<string, byte[]>>();
                foreach (KeyValuePair<string, string> file in files)
                {
                    string target = TargetPath(file.Key);
                    string localVersion;
                    bool recorded = local.TryGetValue(file.Key, out localVersion);
                    if (recorded && File.Exists(target) && CompareVersion(file.Value, localVersion) <= 0) continue;
                    byte[] data = client.DownloadData(new Uri(baseUri, EscapeName(file.Key)));
                    // An existing file with no local record is downloaded but replaced only when
                    // its bytes differ. This keeps a first run over an existing install from
                    // backing up identical files.
                    if (!recorded && File.Exists(target) && SameContent(target, data)) continue;
                    downloads.Add(new KeyValuePair<string, byte[]>(target, data));
                }
                foreach (KeyValuePair<string, byte[]> item in downloads)
                {
                    Install(item.Key, item.Value);
                }
                // The list is installed after all files. The local record is therefore written
                // only when every file was written, and the list is backed up and tracked for
                // rollback like any other file.
                Install(Path.Combine(_programPath, UpdateListName), listBytes);
            }
        }

        /// <summary>
        /// 地址 → 列表地址与文件基地址
        /// </summary>
        private void ResolveAddress(string address, out Uri listUri, out Uri baseUri)
        {
            Uri uri;
            // The presence of "://" alone decides between a URL and a file-system path.
            if (address.Contains("://"))
            {
                uri = new Uri(address);
            }
            else
            {
                string path = Path.IsPathRooted(address) ? address : Path.Combine(_programPath, address);
                // A relative path is taken from the program directory and turned into a file URI.
                uri = new Uri(Path.GetFullPath(path));
            }
            string text = uri.AbsoluteUri;
            if (text.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                // When the address names the list itself, new Uri(uri, ".") gives its containing
                // folder as the base for file names.
                listUri = uri;
                baseUri = new Uri(uri, ".");
            }
            else
            {
                // The trailing slash makes relative resolution append to the folder rather than
                // replace its last segment. Without it, a folder ending in "up" would resolve the
                // list next to "up" instead of inside it.
                baseUri = new Uri(text.EndsWith("/") ? text : text + "/");
                listUri = new Uri(baseUri, UpdateListName);
            }
        }

        /// <summary>
        /// 读取列表：文件名 → 版本
        /// </summary>
        private static List<KeyValuePair<string, string>> ReadList(XmlDocument document, bool strict)
        {
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            XmlNodeList nodes = document.SelectNodes("//File");
            // Strict mode (the remote list) rejects a document with no root element. Non-strict
            // mode (the local record) skips bad entries instead of throwing.
            if (strict && (document.DocumentElement == null || nodes == null)) throw new NotSupportedException("升级列表没有文件节点");
            foreach (XmlNode node in nodes)
            {
                string name = node.Attributes["Name"] != null ? node.Attributes["Name"].Value : null;
                string version = node.Attributes["Version"] != null ? node.Attributes["Version"].Value : null;
                if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(version))
                {
                    if (strict) throw new NotSupportedException("升级列表的文件节点缺少 Name 或 Version：" + node.OuterXml);
                    continue;
                }
                Version parsed;
                if (!Version.TryParse(version.Trim(), out parsed))
                {
                    if (strict) throw new NotSupportedException("升级列表的版本格式不正确：" + version);
                    continue;
                }
                // Backslashes become forward slashes so the same name serves as a URL path, as a
                // key into the local record, and, through TargetPath, as a disk path.
                files.Add(new KeyValuePair<string, string>(name.Trim().Replace('\\', '/'), version.Trim()));
            }
            return files;
        }

        /// <summary>
        /// 本地已安装的版本(上次升级保存的列表)
        /// </summary>
        private Dictionary<string, string> ReadLocalVersions()
        {
            // Keys are case-insensitive, so "A.dll" in the remote list matches "a.dll" in the
            // local record. For duplicate entries, the later one wins.
            Dictionary<string, string> versions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string path = Path.Combine(_programPath, UpdateListName);
            // With no local record, every existing file falls through to the content comparison.
            if (!File.Exists(path)) return versions;
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                foreach (KeyValuePair<string, string> file in ReadList(document, false)) versions[file.Key] = file.Value;
            }
            catch (XmlException)
            {
                // 本地记录损坏时按没有记录处理(逐个比较内容)
            }
            return versions;
        }

        private static int CompareVersion(string remote, string local)
        {
            Version r, l;
            // A local version that cannot be parsed counts as older, so the file is fetched. The
            // remote version has already passed strict parsing.
            if (!Version.TryParse(local ?? "", out l)) return 1;
            Version.TryParse(remote, out r);
            return r.CompareTo(l);
        }

        private static bool SameContent(string path, byte[] data)
        {
            FileInfo info = new FileInfo(path);
            // Comparing lengths first avoids reading the file when the sizes differ; the byte loop
            // runs only on equal lengths.
            if (info.Length != data.Length) return false;
            byte[] old = File.ReadAllBytes(path);
            for (int i = 0; i < old.Length; i++)
            {
                if (old[i] != data[i]) return false;
            }
            return true;
        }

        private static string EscapeName(string name)
        {
            // Each path segment is percent-encoded but the slashes are kept, so "sub dir/a b.dll"
            // becomes "sub%20dir/a%20b.dll".
            string[] parts = name.Split('/');
            for (int i = 0; i < parts.Length; i++) parts[i] = Uri.EscapeDataString(parts[i]);
            return string.Join("/", parts);
        }

        /// <summary>
        /// 文件名 → 程序目录中的路径(不允许越出程序目录)
        /// </summary>
        private string TargetPath(string name)
        {
            // GetFullPath resolves ".." segments before the prefix check. The root gets a trailing
            // separator so a sibling folder such as "App2" does not pass as being inside "App".
            string target = Path.GetFullPath(Path.Combine(_programPath, name.Replace('/', Path.DirectorySeparatorChar)));
            string root = _programPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? _programPath : _programPath + Path.DirectorySeparatorChar;
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase)) throw new ArgumentException("升级文件不在程序目录中：" + name, "name");
            return target;
        }

        /// <summary>
        /// 替换一个文件：旧文件移到备份目录(保留)，再写入新文件
        /// </summary>
        private void Install(string target, byte[] data)
        {
            string directory = Path.GetDirectoryName(target);
            // Needed for names with subfolders that do not exist yet.
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            if (File.Exists(target))
            {
                // This takes the path relative to the program directory. For example,
                // <program>\sub\a.dll gives "sub\a.dll", which is backed up to
                // <program>\UpdateBackup\sub\a.dll.
                string relative = target.Substring(_programPath.TrimEnd(Path.DirectorySeparatorChar).Length).TrimStart(Path.DirectorySeparatorChar);
                string backup = Path.Combine(Path.Combine(_programPath, BackupFolder), relative);
                string backupDirectory = Path.GetDirectoryName(backup);
                if (!Directory.Exists(backupDirectory)) Directory.CreateDirectory(backupDirectory);
                // An older backup is deleted so File.Move does not fail; only the most recently
                // replaced version is kept.
                if (File.Exists(backup)) File.Delete(backup);
                File.Move(target, backup);
                _replaced.Add(new KeyValuePair<string, string>(target, backup));
            }
            else
            {
                _added.Add(target);
            }
            // Runs after the move, so the bytes are written to a path that is now free.
            File.WriteAllBytes(target, data);
        }
        #endregion

        #region 回滚
        /// <summary>
        /// 删除新增的文件，放回被替换的旧文件
        /// </summary>
        public void RollBack()
        {
            // Added files are deleted first. Then backups are copied, not moved, over their
            // targets in reverse install order, so the copies in UpdateBackup remain.
            for (int i = _added.Count - 1; i >= 0; i--)
            {
                if (File.Exists(_added[i])) File.Delete(_added[i]);
            }
            for (int i = _replaced.Count - 1; i >= 0; i--)
            {
                KeyValuePair<string, string> item = _replaced[i];
                if (File.Exists(item.Value)) File.Copy(item.Value, item.Key, true);
            }
            // Clearing the lists makes a second RollBack do nothing. Without a RollBack, the lists
            // keep growing across Update calls on the same instance.
            _added.Clear();
            _replaced.Clear();
        }
        #endregion
    }
}
