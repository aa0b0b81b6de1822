/*
 * Copies attachment files between the local disk and the attachment root and keeps P_AttachFileTab
 * in step, one row per stored file. The handle-taking methods are the UI entry points: they show a
 * dialog or message, call a worker (UpLoadFiles, DownLoadFiles, DeleteFiles or the single-file
 * copy), log and show any exception, and on success call Notify. Notify wraps the handle in a
 * Message and runs DefWndProc, which raises the static event for that message kind. Download and
 * delete find rows through GetFiles from comma-separated fileId lists, and each stored FilePath is
 * resolved against AttachRoot when used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;

namespace Talsanix.Util
{
    /// <summary>
    /// 附件上传、下载、删除。文件存放在附件服务器目录(SystemInfo.ServerAttachPath，未设置时为程序目录下 Attach)，
    /// 记录在 P_AttachFileTab。完成后给调用窗体发消息：窗体的 DefWndProc 转给 AttachHelper.DefWndProc，由它触发对应的成功事件(sender 为该消息)
    /// </summary>
    public static class AttachHelper
    {
        #region 消息与事件
        /// <summary>
        /// These codes sit above WM_USER (0x0400), where application-defined messages start.
        /// IsDefWndProc and DefWndProc recognise exactly these three.
        /// </summary>
        public const int WM_ATTACH_UPLOAD = 0x0400 + 0x501;
        public const int WM_ATTACH_DOWNLOAD = 0x0400 + 0x502;
        public const int WM_ATTACH_DELETE = 0x0400 + 0x503;
        public static event EventHandler OnUploadSuccess;
        public static event EventHandler OnDownLoadSuccess;
        public static event EventHandler OnDeleteSuccess;

        /// <summary>
        /// 消息是否发给该窗体的附件消息
        /// </summary>
        public static bool IsDefWndProc(IntPtr handle, Message m)
        {
            return m.HWnd == handle && (m.Msg == WM_ATTACH_UPLOAD || m.Msg == WM_ATTACH_DOWNLOAD || m.Msg == WM_ATTACH_DELETE);
        }

        /// <summary>
        /// 窗体收到消息后调用：按消息触发成功事件
        /// </summary>
        public static void DefWndProc(Message m)
        {
            // Maps the code to one event; any other code yields null and nothing is raised. Every
            // subscriber is called, not only the form in m.HWnd, so a handler can check its own
            // handle with IsDefWndProc.
            EventHandler handler = m.Msg == WM_ATTACH_UPLOAD ? OnUploadSuccess : m.Msg == WM_ATTACH_DOWNLOAD ? OnDownLoadSuccess : m.Msg == WM_ATTACH_DELETE ? OnDeleteSuccess : null;
            if (handler == null) return;
            // 已关闭的窗体仍挂着事件(窗体只加不减)，跳过它们
            foreach (EventHandler h in handler.GetInvocationList())
            {
                System.Windows.Forms.Control target = h.Target as System.Windows.Forms.Control;
                // Handlers on static methods or on non-Control targets have no disposal state and
                // are always called. The Message itself is passed as sender.
                if (target == null || !target.IsDisposed) h(m, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 通知窗体(在窗体线程上投递)
        /// </summary>
        private static void Notify(IntPtr handle, int msg)
        {
            Message m = Message.Create(handle, msg, IntPtr.Zero, IntPtr.Zero);
            // When the handle maps to no control here, or its handle is not yet created, the event
            // is raised synchronously on the calling thread.
            System.Windows.Forms.Control owner = System.Windows.Forms.Control.FromHandle(handle);
            // BeginInvoke queues the event on the owner's UI thread and returns at once, so
            // subscribers run after the current operation has returned.
            if (owner != null && owner.IsHandleCreated) owner.BeginInvoke(new Action(() => DefWndProc(m)));
            else DefWndProc(m);
        }
        #endregion

        #region 路径
        /// <summary>
        /// 附件根目录
        /// </summary>
        public static string AttachRoot
        {
            get
            {
                string root = SystemInfo.Instance.ServerAttachPath;
                // Read on every access, so a changed ServerAttachPath applies to the next call. An
                // empty or blank setting falls back to an Attach folder beside the program.
                if (string.IsNullOrWhiteSpace(root)) root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Attach");
                return root;
            }
        }

        /// <summary>
        /// 本地下载临时目录
        /// </summary>
        private static string TempRoot
        {
            get
            {
                string temp = PubUtil.FileDownLoadTempPath;
                if (string.IsNullOrWhiteSpace(temp)) temp = Path.Combine(Path.GetTempPath(), "TalsanixDownLoad");
                return temp;
            }
        }
        #endregion

        #region 上传
        /// <summary>
        /// 选择文件上传到目录 directoryId 的类别 speciesNo 下
        /// </summary>
        public static void UpLoadFile(IntPtr handle, string directoryId, string speciesNo, string fileNo)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "选择上传文件";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() != DialogResult.OK) return;
            try
            {
                // All selected files go in one call. If a later file throws, the earlier ones stay
                // copied and registered, and no upload message is sent.
                UpLoadFiles(directoryId, speciesNo, ofd.FileNames);
                Notify(handle, WM_ATTACH_UPLOAD);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 上传文件：复制到附件目录并登记，返回文件编号
        /// </summary>
        public static List<int> UpLoadFiles(string directoryId, string speciesNo, IEnumerable<string> files)
        {
            List<int> ids = new List<int>();
            // The always-false filter returns only the table's schema. Column names are
            // lower-cased so the optional-column checks below match regardless of case.
            List<string> columns = SqlHelper.ExecuteDataTable("select * from P_AttachFileTab where 1=0").Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToLower()).ToList();
            foreach (string file in files)
            {
                // 服务器上以文件名存放(预览按临时目录+文件名取)，重名时加序号，如 a.jpg、a(1).jpg
                string relative = Path.GetFileName(file);
                // Each try starts from the original name: with a.jpg and a(1).jpg present, n=1 is
                // taken, so n=2 gives a(2).jpg.
                for (int n = 1; File.Exists(Path.Combine(AttachRoot, relative)); n++)
                    relative = Path.GetFileNameWithoutExtension(file) + "(" + n + ")" + Path.GetExtension(file);
                string target = Path.Combine(AttachRoot, relative);
                Directory.CreateDirectory(AttachRoot);
                File.Copy(file, target, true);
                Dictionary<string, object> values = new Dictionary<string, object>
                {
                    { "parentId", string.IsNullOrEmpty(directoryId) ? "0" : directoryId },
                    { "SpeciesNo", speciesNo ?? "" },
                    { "sName", relative },
                    { "FilePath", relative.Replace('\\', '/') },
                    { "LockFlag", 0 }
                };
                if (columns.Contains("uploaduser")) values["UploadUser"] = ERPInfo.Instance.UserId + "";
                if (columns.Contains("uploaddate")) values["UploadDate"] = DateTime.Now;
                if (columns.Contains("filesize")) values["FileSize"] = new FileInfo(file).Length;
                // Any key the table lacks is dropped, base keys included. Parameters follow key
                // order, so three kept keys become @p0,@p1,@p2.
                List<string> keys = values.Keys.Where(k => columns.Contains(k.ToLower())).ToList();
                string sql = string.Format("insert into P_AttachFileTab({0}) values ({1}); select scope_identity()",
                    string.Join(",", keys.ToArray()), string.Join(",", keys.Select((k, i) => "@p" + i).ToArray()));
                // scope_identity() returns the identity this insert created, as a decimal; the
                // text round-trip lets int.TryParse read it.
                object id = SqlHelper.ExecuteScalar(CommandType.Text, sql, keys.Select((k, i) => new SqlParameter("@p" + i, values[k])).ToArray());
                int fileId;
                // A row that yields no id adds nothing, so the result can be shorter than files
                // and need not match it by index.
                if (id != null && int.TryParse(id + "", out fileId)) ids.Add(fileId);
            }
            return ids;
        }
        #endregion

        #region 下载
        /// <summary>
        /// 下载一个附件(附件目录下的完整路径)到本地临时目录(临时目录+文件名)，用于预览
        /// </summary>
        public static void DownLoadFile(IntPtr handle, string serverFile)
        {
            DownLoadFileTo(handle, serverFile, null);
        }

        /// <summary>
        /// 下载一个附件到本地 localFile(为空时为临时目录+文件名)，用于预览
        /// </summary>
        public static void DownLoadFileTo(IntPtr handle, string serverFile, string localFile)
        {
            try
            {
                string root = AttachRoot;
                string relative;
                // Relative paths, as stored in FilePath, are resolved under AttachRoot. For
                // example, "/a.jpg" becomes AttachRoot\a.jpg with relative "a.jpg".
                if (!Path.IsPathRooted(serverFile))
                {
                    relative = serverFile.TrimStart('/', '\\');
                    serverFile = Path.Combine(root, relative);
                }
                else
                {
                    // A rooted path under the root keeps its part below it: root D:\Attach and
                    // D:\Attach\sub\a.jpg give sub\a.jpg. Any other rooted path keeps only its
                    // file name.
                    relative = serverFile.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? serverFile.Substring(root.Length).TrimStart('/', '\\') : Path.GetFileName(serverFile);
                }
                // Only the file name reaches the default target, so sub\a.jpg lands at
                // TempRoot\a.jpg, replacing any earlier file of that name.
                string target = localFile ?? TempRoot.TrimEnd('/', '\\') + Path.DirectorySeparatorChar + Path.GetFileName(relative);
                // A missing server file shows a message and returns without raising
                // OnDownLoadSuccess.
                if (!File.Exists(serverFile))
                {
                    MessageUtil.Show(ResourceKeys.FileNotFound);
                    return;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(serverFile, target, true);
                Notify(handle, WM_ATTACH_DOWNLOAD);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 下载选中附件(文件编号逗号分隔)到选择的文件夹
        /// </summary>
        public static void DownLoadFile(IntPtr handle, string fileKeys, string directoryId)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "选择下载目录";
            if (fbd.ShowDialog() != DialogResult.OK) return;
            try
            {
                // 下载成功消息只用于预览下载(窗体收到后预览该文件)，下载到目录不发
                if (DownLoadFiles(fileKeys, fbd.SelectedPath) == 0) MessageUtil.Show(ResourceKeys.NotFindMatchFile);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 按文件编号复制附件到目录，返回复制数量
        /// </summary>
        public static int DownLoadFiles(string fileKeys, string folder)
        {
            int count = 0;
            foreach (DataRow row in GetFiles(fileKeys).Rows)
            {
                string source = Path.Combine(AttachRoot, row["FilePath"] + "");
                // Rows whose file is gone are skipped and not counted. The folder is created only
                // once a source file exists.
                if (!File.Exists(source)) continue;
                Directory.CreateDirectory(folder);
                // Named by sName and overwriting, so two records with the same sName leave one
                // file in the folder.
                File.Copy(source, Path.Combine(folder, row["sName"] + ""), true);
                count++;
            }
            return count;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除附件(文件编号逗号分隔)
        /// </summary>
        public static void DeleteFile(IntPtr handle, string fileKeys)
        {
            try
            {
                // Success means at least one deleted row. An empty or non-numeric key list also
                // shows the not-found message.
                if (DeleteFiles(fileKeys) > 0) Notify(handle, WM_ATTACH_DELETE);
                else MessageUtil.Show(ResourceKeys.NotFindDeleteFile);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 删除附件记录和文件，返回删除数量
        /// </summary>
        public static int DeleteFiles(string fileKeys)
        {
            int count = 0;
            foreach (DataRow row in GetFiles(fileKeys).Rows)
            {
                // The row is deleted before its file, and a file already missing on disk does not
                // stop the row from being counted.
                count += SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from P_AttachFileTab where fileId=@id", new SqlParameter("@id", row["fileId"]));
                string file = Path.Combine(AttachRoot, row["FilePath"] + "");
                if (File.Exists(file)) File.Delete(file);
            }
            return count;
        }

        /// <summary>
        /// 文件记录
        /// </summary>
        private static DataTable GetFiles(string fileKeys)
        {
            // Unparsable entries become -1 and are filtered out with negatives, so "3, x, 7"
            // yields [3, 7].
            List<int> ids = (fileKeys ?? "").Split(',').Select(k => { int id; return int.TryParse(k.Trim(), out id) ? id : -1; }).Where(id => id >= 0).ToList();
            // An empty table has no rows, so callers return 0 without querying.
            if (ids.Count == 0) return new DataTable();
            // Each id gets its own parameter; two ids give in (@k0,@k1).
            string sql = "select fileId,sName,FilePath from P_AttachFileTab where fileId in (" + string.Join(",", ids.Select((id, i) => "@k" + i).ToArray()) + ")";
            return SqlHelper.ExecuteDataTable(sql, ids.Select((id, i) => new SqlParameter("@k" + i, id)).ToArray());
        }
        #endregion
    }
}
