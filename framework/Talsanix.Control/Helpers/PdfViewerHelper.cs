using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPdfViewer;
using Talsanix.Control;
using Talsanix.Data;

namespace Talsanix.Util
{
    /// <summary>
    /// PDF 预览窗口：同一文件编号只开一个窗口，再次打开时重新载入
    /// </summary>
    public static class PdfViewerHelper
    {
        private static readonly Dictionary<int, Form> _forms = new Dictionary<int, Form>();

        /// <summary>
        /// 打开 PDF 预览
        /// </summary>
        public static void CreateNewPdf(int fileNo, string fileName, string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    MessageUtil.Show(ResourceKeys.FileNotFound);
                    return;
                }
                Form form;
                if (!_forms.TryGetValue(fileNo, out form) || form.IsDisposed)
                {
                    form = new Form { Size = new Size(900, 700), StartPosition = FormStartPosition.CenterScreen };
                    PdfViewer viewer = new PdfViewer { Dock = DockStyle.Fill, ZoomMode = PdfZoomMode.FitToWidth };
                    form.Controls.Add(viewer);
                    form.Tag = viewer;
                    int key = fileNo;
                    form.FormClosed += delegate { _forms.Remove(key); };
                    _forms[fileNo] = form;
                }
                form.Text = string.IsNullOrEmpty(fileName) ? Path.GetFileName(filePath) : fileName;
                (form.Tag as PdfViewer).LoadDocument(filePath);
                form.Show();
                form.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
    }
}
