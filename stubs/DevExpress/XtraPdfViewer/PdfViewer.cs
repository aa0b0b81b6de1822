// Stand-in for DevExpress XtraPdfViewer's PdfViewer: PDF rendering is not available here, so this plain control opens the document it is given and shows which file, page and zoom it holds.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraPdfViewer
{
    public enum PdfZoomMode { Custom, ActualSize, FitToWidth, FitToVisible, PageLevel }

    public partial class PdfViewer : UserControl
    {
        private PdfZoomMode _zoomMode = PdfZoomMode.ActualSize;
        private int _currentPage;
        private string _error;

        public PdfViewer()
        {
            BackColor = Color.FromArgb(128, 128, 128);
            DoubleBuffered = true;
            ResizeRedraw = true;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>The file (or address) of the document it holds.</summary>
        public string DocumentFilePath { get; private set; }
        /// <summary>Number of pages, 0 when unknown.</summary>
        public int PageCount { get; private set; }
        public bool IsDocumentOpened { get { return DocumentFilePath != null && _error == null; } }

        public int CurrentPageNumber
        {
            get { return _currentPage; }
            set { _currentPage = PageCount > 0 ? Math.Max(1, Math.Min(PageCount, value)) : Math.Max(1, value); Invalidate(); }
        }

        /// <summary>
        /// Only FitToWidth changes the drawn size here; every other mode draws the page at most 595
        /// pixels wide, while DevExpress applies each mode to the page it shows.
        /// </summary>
        public PdfZoomMode ZoomMode
        {
            get { return _zoomMode; }
            set { _zoomMode = value; Invalidate(); }
        }

        /// <summary>Opens (or reopens) a PDF file; an http(s) address is fetched first.</summary>
        public void LoadDocument(string path)
        {
            DocumentFilePath = path;
            PageCount = 0;
            _currentPage = 1;
            _error = null;
            try
            {
                byte[] data;
                Uri uri;
                if (Uri.TryCreate(path, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                    request.Timeout = 15000;
                    using (WebResponse response = request.GetResponse())
                    using (Stream s = response.GetResponseStream())
                    using (MemoryStream ms = new MemoryStream())
                    {
                        s.CopyTo(ms);
                        data = ms.ToArray();
                    }
                }
                else
                {
                    data = File.ReadAllBytes(path);
                }
                string text = Encoding.GetEncoding("ISO-8859-1").GetString(data);
                if (!text.StartsWith("%PDF")) { _error = "不是 PDF 文件"; }
                else PageCount = CountPages(text);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
            }
            Invalidate();
        }

        public void CloseDocument()
        {
            DocumentFilePath = null;
            PageCount = 0;
            _error = null;
            Invalidate();
        }

        /// <summary>
        /// Pages are counted by matching page objects in the raw text, falling back to the largest
        /// /Count entry, and the result is 0 when neither is found; the DevExpress viewer reads the
        /// page tree of the parsed document.
        /// </summary>
        private static int CountPages(string text)
        {
            int pages = Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            if (pages > 0) return pages;
            int count = 0;
            foreach (Match m in Regex.Matches(text, @"/Count\s+(\d+)"))
                count = Math.Max(count, int.Parse(m.Groups[1].Value));
            return count;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Down) CurrentPageNumber++;
            else if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Up) CurrentPageNumber--;
            else if (e.KeyCode == Keys.Home) CurrentPageNumber = 1;
            else if (e.KeyCode == Keys.End && PageCount > 0) CurrentPageNumber = PageCount;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CurrentPageNumber += e.Delta < 0 ? 1 : -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
        }

        /// <summary>
        /// Only a blank page of A4 proportions is drawn, holding the file name, page number, zoom
        /// mode or load error as text; the DevExpress viewer renders the page content itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // A page of A4 proportions: the control's width (FitToWidth) or 595 pixels (ActualSize).
            int width = _zoomMode == PdfZoomMode.FitToWidth ? Math.Max(100, ClientSize.Width - 40) : Math.Min(595, Math.Max(100, ClientSize.Width - 40));
            int height = (int)(width * 842 / 595.0);
            Rectangle page = new Rectangle((ClientSize.Width - width) / 2, 20, width, height);
            g.FillRectangle(Brushes.White, page);
            g.DrawRectangle(Pens.Black, page);
            StringBuilder sb = new StringBuilder();
            if (DocumentFilePath == null) sb.Append("(未打开文档)");
            else
            {
                sb.AppendLine("PDF 文档：" + Path.GetFileName(DocumentFilePath));
                sb.AppendLine(DocumentFilePath);
                if (_error != null) sb.AppendLine("无法打开：" + _error);
                else sb.AppendLine("第 " + _currentPage + " 页 / 共 " + (PageCount > 0 ? PageCount.ToString() : "?") + " 页");
                sb.AppendLine("缩放：" + _zoomMode);
                sb.AppendLine();
                sb.Append("(此处不绘制 PDF 页面内容)");
            }
            using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
                g.DrawString(sb.ToString(), Font, Brushes.Black, new Rectangle(page.X + 20, page.Y + 40, page.Width - 40, page.Height - 60), f);
        }
    }
}
