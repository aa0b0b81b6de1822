// Stand-in for DevExpress XtraRichEdit's RichEditControl: a RichTextBox that loads the rtf and text files the code opens (html as text, .docx as its text, binary .doc as a notice).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            BorderStyle = BorderStyle.None;
            WordWrap = true;
            ScrollBars = RichTextBoxScrollBars.Both;
        }

        /// <summary>The file last loaded.</summary>
        public string FileName { get; private set; }

        /// <summary>Loads a document: RTF as formatted text; plain text, HTML (without tags) and .docx (its paragraphs) as text; a binary .doc only as a notice.</summary>
        public void LoadDocument(string fileName)
        {
            FileName = fileName;
            byte[] data = File.ReadAllBytes(fileName);
            string ext = (Path.GetExtension(fileName) ?? "").ToLowerInvariant();
            if (StartsWith(data, Encoding.ASCII.GetBytes("{\\rtf")))
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(data)) LoadFile(ms, RichTextBoxStreamType.RichText);
                    return;
                }
                catch (Exception)
                {
                    // Mono's reader does not take every RTF: the text is shown as it is instead.
                }
            }
            if (StartsWith(data, new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }))
            {
                Text = "此文件是二进制 Word 文档 (.doc)，预览只支持 RTF、文本、HTML 和 .docx 文件：\r\n" + fileName;
                return;
            }
            if (StartsWith(data, new byte[] { 0x50, 0x4B, 0x03, 0x04 }))
            {
                Text = DocxText(data) ?? ("无法读取此文件：" + fileName);
                return;
            }
            string text = Decode(data);
            if (ext == ".html" || ext == ".htm" || Regex.IsMatch(text, @"^\s*<(!DOCTYPE\s+html|html)", RegexOptions.IgnoreCase))
                text = HtmlText(text);
            Text = text;
        }

        private static bool StartsWith(byte[] data, byte[] prefix)
        {
            if (data.Length < prefix.Length) return false;
            for (int i = 0; i < prefix.Length; i++) if (data[i] != prefix[i]) return false;
            return true;
        }

        /// <summary>UTF-8 (with or without BOM) or UTF-16 when it is that, else the Chinese code page.</summary>
        private static string Decode(byte[] data)
        {
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) return Encoding.Unicode.GetString(data, 2, data.Length - 2);
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF) return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
            int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            try
            {
                return new UTF8Encoding(false, true).GetString(data, start, data.Length - start);
            }
            catch (DecoderFallbackException)
            {
                try { return Encoding.GetEncoding("GB18030").GetString(data); }
                catch (Exception) { return Encoding.Default.GetString(data); }
            }
        }

        private static string HtmlText(string html)
        {
            string s = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"<\s*(br|/p|/div|/tr|/h[1-6]|/li)\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            s = WebUtility.HtmlDecode(s);
            return Regex.Replace(s, @"(\r\n){3,}", "\r\n\r\n").Trim();
        }

        private static string DocxText(byte[] data)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                    if (entry == null) return null;
                    string xml;
                    using (StreamReader r = new StreamReader(entry.Open(), Encoding.UTF8)) xml = r.ReadToEnd();
                    xml = Regex.Replace(xml, @"</w:p>|<w:br\s*/>", "\r\n");
                    xml = Regex.Replace(xml, @"<w:tab\s*/>", "\t");
                    xml = Regex.Replace(xml, @"<w:instrText[^>]*>.*?</w:instrText>", "", RegexOptions.Singleline);
                    return WebUtility.HtmlDecode(Regex.Replace(xml, @"<[^>]+>", ""));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
