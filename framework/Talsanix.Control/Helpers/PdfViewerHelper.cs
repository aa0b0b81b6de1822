/*
 * Copies an attachment from the attachment root to a local cache path, overwriting any earlier
 * copy. If the source is missing, a not-found message is shown. Other errors are logged and shown,
 * and the caller gets no result either way.
 */
using System;
using System.IO;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Data;

namespace Talsanix.Util
{
    /// <summary>
    /// 附件的本地缓存文件(预览时打开的临时文件)
    /// </summary>
    public static class PdfViewerHelper
    {
        /// <summary>
        /// 生成缓存文件：把附件服务器上的文件(有文件名时按文件名，否则按文件编号取其存放路径)复制到 filePath
        /// </summary>
        public static void CreateNewPdf(int fileNo, string fileName, string filePath)
        {
            try
            {
                // A given file name is taken relative to AttachRoot. Without one, the stored path
                // for fileNo is used instead.
                string serverFile = Path.Combine(AttachHelper.AttachRoot, string.IsNullOrEmpty(fileName) ? BaseModuleImpl.GetFileServerPath(fileNo) : fileName);
                if (!File.Exists(serverFile))
                {
                    MessageUtil.Show(ResourceKeys.FileNotFound);
                    return;
                }
                // The cache folder is created first because File.Copy does not create missing
                // directories.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.Copy(serverFile, filePath, true);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
    }
}
