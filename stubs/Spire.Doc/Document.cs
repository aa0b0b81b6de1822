// Stand-in for Spire.Doc's Document: sections, styles, lists, find, table of contents; saved as a real .docx (DocumentFormat.OpenXml), read back from .docx, and "saved as PDF" by a plain stand-in writer.
using System;
using System.Collections.Generic;
using System.IO;
using Spire.Doc.Documents;
using Spire.Doc.Fields;

namespace Spire.Doc
{
    public partial class Document : DocumentObject
    {
        internal readonly Dictionary<BuiltinStyle, Style> StyleMap = new Dictionary<BuiltinStyle, Style>();

        public Document()
        {
            Sections = new SectionCollection();
            ListStyles = new ListStyleCollection();
        }

        public Document(string fileName) : this() { LoadFromFile(fileName); }

        public SectionCollection Sections { get; private set; }
        public ListStyleCollection ListStyles { get; private set; }
        public IEnumerable<Style> Styles { get { return StyleMap.Values; } }
        public Section LastSection { get { return Sections.Count == 0 ? null : Sections[Sections.Count - 1]; } }

        public Section AddSection()
        {
            Section s = new Section();
            s.Owner = this;
            Sections.Add(s);
            return s;
        }

        /// <summary>The document's definition of a built-in style (one per style: changes made to it reach every paragraph that uses it).</summary>
        public Style AddStyle(BuiltinStyle builtinStyle)
        {
            Style style;
            if (!StyleMap.TryGetValue(builtinStyle, out style))
            {
                style = Style.Create(builtinStyle);
                StyleMap[builtinStyle] = style;
            }
            return style;
        }

        #region 查找与目录
        /// <summary>The first occurrence of the text in the document (headers, body, tables), or null.</summary>
        public TextSelection FindString(string given, bool caseSensitive, bool wholeWord)
        {
            if (string.IsNullOrEmpty(given)) return null;
            StringComparison cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // Matches are looked for inside one TextRange at a time, so text split over several
            // runs is never found in this stub, while Spire.Doc's FindString can return a
            // selection that spans several ranges.
            foreach (Paragraph p in AllParagraphs())
            {
                foreach (ParagraphItem item in p.Items)
                {
                    TextRange r = item as TextRange;
                    if (r == null || r is Field || string.IsNullOrEmpty(r.Text)) continue;
                    int from = 0;
                    while (from <= r.Text.Length - given.Length)
                    {
                        int at = r.Text.IndexOf(given, from, cmp);
                        if (at < 0) break;
                        if (!wholeWord || IsWholeWord(r.Text, at, given.Length)) return new TextSelection(r, at, given.Length);
                        from = at + 1;
                    }
                }
            }
            return null;
        }

        private static bool IsWholeWord(string text, int at, int length)
        {
            bool before = at == 0 || !char.IsLetterOrDigit(text[at - 1]);
            bool after = at + length >= text.Length || !char.IsLetterOrDigit(text[at + length]);
            return before && after;
        }

        /// <summary>Every paragraph in document order: each section's header, body (and table cells), footer.</summary>
        internal IEnumerable<Paragraph> AllParagraphs()
        {
            foreach (Section s in Sections)
            {
                foreach (Paragraph p in BodyParagraphs(s.HeadersFooters.Header)) yield return p;
                foreach (Paragraph p in BodyParagraphs(s)) yield return p;
                foreach (Paragraph p in BodyParagraphs(s.HeadersFooters.Footer)) yield return p;
            }
        }

        internal static IEnumerable<Paragraph> BodyParagraphs(Body body)
        {
            foreach (DocumentObject o in body.Children)
            {
                Paragraph p = o as Paragraph;
                if (p != null) { yield return p; continue; }
                Table t = o as Table;
                if (t == null) continue;
                foreach (TableRow row in t.Rows)
                    foreach (TableCell cell in row.Cells)
                        foreach (Paragraph cp in BodyParagraphs(cell)) yield return cp;
            }
        }

        /// <summary>Heading level (1-9) of a paragraph, 0 when it is no heading.</summary>
        internal static int HeadingLevel(Paragraph p)
        {
            if (p.StyleBuiltin == null) return 0;
            BuiltinStyle s = p.StyleBuiltin.Value;
            if (s >= BuiltinStyle.Heading1 && s <= BuiltinStyle.Heading9) return s - BuiltinStyle.Heading1 + 1;
            return 0;
        }

        /// <summary>Fills every table of contents with the headings of its levels (page numbers are filled by Word when the file opens).</summary>
        public void UpdateTableOfContents()
        {
            List<TableOfContent> tocs = new List<TableOfContent>();
            foreach (Paragraph p in AllParagraphs())
                foreach (ParagraphItem item in p.Items)
                    if (item is TableOfContent) tocs.Add((TableOfContent)item);
            foreach (TableOfContent toc in tocs)
            {
                toc.Entries.Clear();
                foreach (Section s in Sections)
                    foreach (Paragraph p in BodyParagraphs(s))
                    {
                        int level = HeadingLevel(p);
                        if (level >= toc.LowerLevel && level <= toc.UpperLevel && p.Text.Trim().Length > 0)
                            toc.Entries.Add(new KeyValuePair<int, string>(level, p.Text.Replace("\n", " ").Trim()));
                    }
            }
        }
        #endregion

        #region 保存与读取
        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                SaveToStream(fs, fileFormat == FileFormat.Auto ? FormatOf(fileName) : fileFormat);
        }

        public void SaveToFile(string fileName) { SaveToFile(fileName, FormatOf(fileName)); }

        public void SaveToStream(Stream stream, FileFormat fileFormat)
        {
            switch (fileFormat)
            {
                case FileFormat.PDF:
                    PdfWriter.Write(this, stream);
                    break;
                case FileFormat.Txt:
                    using (StreamWriter w = new StreamWriter(stream, System.Text.Encoding.UTF8, 4096, true))
                        foreach (Paragraph p in AllParagraphs()) w.WriteLine(p.Text);
                    break;
                case FileFormat.Docx:
                case FileFormat.Docx2010:
                case FileFormat.Docx2013:
                    DocxWriter.Write(this, stream);
                    break;
                default:
                    // Any other target format throws in this stub, while Spire.Doc also saves to
                    // formats such as binary .doc, RTF and HTML.
                    throw new NotSupportedException("Spire.Doc 替身只能保存 .docx、.txt 和 PDF，不能保存为 " + fileFormat);
            }
        }

        public void LoadFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                LoadFromStream(fs, FormatOf(fileName));
        }

        public void LoadFromFile(string fileName, FileFormat fileFormat)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                LoadFromStream(fs, fileFormat == FileFormat.Auto ? FormatOf(fileName) : fileFormat);
        }

        public void LoadFromStream(Stream stream, FileFormat fileFormat)
        {
            Sections.Clear();
            StyleMap.Clear();
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            byte[] head = new byte[Math.Min(8, (int)data.Length)];
            Array.Copy(data.GetBuffer(), head, head.Length);
            data.Position = 0;
            // The content decides, not the name: a .doc that is really a .docx is read as one.
            bool zip = head.Length >= 4 && head[0] == 0x50 && head[1] == 0x4B && head[2] == 0x03 && head[3] == 0x04;
            bool ole = head.Length >= 4 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0;
            bool rtf = head.Length >= 5 && head[0] == (byte)'{' && head[1] == (byte)'\\' && head[2] == (byte)'r' && head[3] == (byte)'t' && head[4] == (byte)'f';
            if (zip)
            {
                DocxReader.Read(this, data);
                return;
            }
            // Binary .doc and RTF input throws here, while Spire.Doc reads both formats.
            if (ole || rtf || fileFormat == FileFormat.Doc || fileFormat == FileFormat.Rtf)
                throw new NotSupportedException("Spire.Doc 替身只能读取 .docx 和文本文件，不能读取二进制 .doc 或 RTF 文件");
            Section s = AddSection();
            using (StreamReader r = new StreamReader(data, System.Text.Encoding.UTF8, true))
            {
                string line;
                while ((line = r.ReadLine()) != null) s.AddParagraph().AppendText(line);
            }
        }

        private static FileFormat FormatOf(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".pdf": return FileFormat.PDF;
                case ".txt": return FileFormat.Txt;
                case ".doc": return FileFormat.Doc;
                case ".rtf": return FileFormat.Rtf;
                default: return FileFormat.Docx;
            }
        }
        #endregion
    }
}
