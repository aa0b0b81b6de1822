// Stand-in for Spire.Doc's PDF output: no served package lays a Word document out on Mono, so this plain writer puts the document's text (paragraphs and table rows, no layout) on A4 pages and says so on the first line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Spire.Doc.Documents;

namespace Spire.Doc
{
    internal static partial class PdfWriter
    {
        private const float PageWidth = 595.3f, PageHeight = 841.9f, Margin = 56f, FontSize = 10.5f, Leading = 16f;

        public static void Write(Document doc, Stream stream)
        {
            List<string> lines = new List<string> { "（Spire.Doc 替身生成的 PDF：只有文字，没有版式、图片和表格线）", "" };
            foreach (Section s in doc.Sections)
            {
                // Only section bodies reach the PDF, so headers, footers, pictures and tables of
                // contents never appear. Lines are also broken by a fixed per-character width, not
                // by font metrics. Spire.Doc renders all of these parts and measures the real
                // glyphs when it lays out the page.
                foreach (DocumentObject o in s.Children)
                {
                    Paragraph p = o as Paragraph;
                    if (p != null) { foreach (string l in p.Text.Replace("\r", "").Split('\n')) Wrap(l, lines); continue; }
                    Table t = o as Table;
                    if (t == null) continue;
                    foreach (TableRow row in t.Rows)
                    {
                        List<string> cells = new List<string>();
                        foreach (TableCell cell in row.Cells)
                        {
                            if (cell.CellFormat.HorizontalMerge == CellMerge.Continue) continue;
                            List<string> texts = new List<string>();
                            foreach (Paragraph cp in cell.Paragraphs) texts.Add(cp.Text.Replace("\n", " "));
                            cells.Add(string.Join(" ", texts.ToArray()));
                        }
                        Wrap("| " + string.Join(" | ", cells.ToArray()) + " |", lines);
                    }
                }
                lines.Add("");
            }

            int perPage = (int)((PageHeight - 2 * Margin) / Leading);
            List<string> pages = new List<string>();
            for (int i = 0; i < lines.Count || pages.Count == 0; i += perPage)
            {
                StringBuilder content = new StringBuilder();
                content.Append("BT /F1 ").Append(Num(FontSize)).Append(" Tf ").Append(Num(Leading)).Append(" TL ");
                content.Append(Num(Margin)).Append(' ').Append(Num(PageHeight - Margin)).Append(" Td\n");
                for (int j = i; j < Math.Min(lines.Count, i + perPage); j++)
                    content.Append('<').Append(Ucs2Hex(lines[j])).Append("> Tj T*\n");
                content.Append("ET");
                pages.Add(content.ToString());
            }

            // Objects: 1 catalog, 2 pages, 3 Type0 font, 4 CID font, then page + content per page.
            List<string> objects = new List<string>();
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(5 + i * 2).Append(" 0 R ");
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type0 /BaseFont /STSong-Light /Encoding /UniGB-UCS2-H /DescendantFonts [4 0 R] >>");
            objects.Add("<< /Type /Font /Subtype /CIDFontType0 /BaseFont /STSong-Light /CIDSystemInfo << /Registry (Adobe) /Ordering (GB1) /Supplement 2 >> /DW 1000 /W [1 95 500] /FontDescriptor << /Type /FontDescriptor /FontName /STSong-Light /Flags 6 /FontBBox [-25 -254 1000 880] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >> >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(PageWidth) + " " + Num(PageHeight) + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (6 + i * 2) + " 0 R >>");
                byte[] data = Encoding.ASCII.GetBytes(pages[i]);
                objects.Add("<< /Length " + data.Length + " >>\nstream\n" + pages[i] + "\nendstream");
            }

            MemoryStream ms = new MemoryStream();
            Encoding ascii = Encoding.ASCII;
            Action<string> put = s => { byte[] b = ascii.GetBytes(s); ms.Write(b, 0, b.Length); };
            put("%PDF-1.4\n%\u00e2\u00e3\n");
            List<long> offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Position);
                put((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            StringBuilder x = new StringBuilder();
            x.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long off in offsets) x.Append(off.ToString("D10")).Append(" 00000 n \n");
            x.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            put(x.ToString());
            ms.Position = 0;
            ms.CopyTo(stream);
        }

        /// <summary>Breaks a line at about the text width (CJK characters count twice).</summary>
        private static void Wrap(string text, List<string> lines)
        {
            int max = (int)((PageWidth - 2 * Margin) / (FontSize / 2f));
            StringBuilder sb = new StringBuilder();
            int width = 0;
            foreach (char c in text ?? "")
            {
                int w = c < 0x80 ? 1 : 2;
                if (width + w > max) { lines.Add(sb.ToString()); sb.Clear(); width = 0; }
                sb.Append(c == '\t' ? ' ' : c);
                width += w;
            }
            lines.Add(sb.ToString());
        }

        private static string Ucs2Hex(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s) sb.Append(((int)c).ToString("X4"));
            return sb.ToString();
        }

        private static string Num(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
    }
}
