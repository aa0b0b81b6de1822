// Stand-in for Spire.Doc's .docx input: reads sections, headers and footers, styles, paragraphs, runs, fields, pictures and tables back into the stand-in's model through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Doc.Formatting;
using A = DocumentFormat.OpenXml.Drawing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Spire.Doc
{
    internal static partial class DocxReader
    {
        public static void Read(Document doc, Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                copy.Position = 0;
                using (WordprocessingDocument pkg = WordprocessingDocument.Open(copy, false))
                {
                    MainDocumentPart main = pkg.MainDocumentPart;
                    if (main == null || main.Document == null || main.Document.Body == null) { doc.AddSection(); return; }
                    ReadStyles(doc, main);
                    Section section = doc.AddSection();
                    // Only paragraphs, tables and section properties at body level are read; any
                    // other body element, such as a content control, is skipped with everything
                    // inside it, while Spire.Doc keeps such content.
                    foreach (OpenXmlElement e in main.Document.Body.ChildElements)
                    {
                        if (e is W.Paragraph)
                        {
                            W.Paragraph wp = (W.Paragraph)e;
                            section.Paragraphs.Add(ReadParagraph(main, wp));
                            W.SectionProperties inner = wp.ParagraphProperties == null ? null : wp.ParagraphProperties.GetFirstChild<W.SectionProperties>();
                            if (inner != null)
                            {
                                ReadSectionProperties(main, inner, section);
                                section = doc.AddSection();
                            }
                        }
                        else if (e is W.Table)
                        {
                            ReadTable(main, (W.Table)e, section);
                        }
                        else if (e is W.SectionProperties)
                        {
                            ReadSectionProperties(main, (W.SectionProperties)e, section);
                        }
                    }
                }
            }
        }

        private static void ReadSectionProperties(MainDocumentPart main, W.SectionProperties sectPr, Section section)
        {
            foreach (W.HeaderReference r in sectPr.Elements<W.HeaderReference>())
            {
                // Only default headers and footers are read; first-page and even-page ones are
                // skipped, while Spire.Doc keeps them as separate headers and footers of the
                // section.
                if (r.Type != null && r.Type.Value != W.HeaderFooterValues.Default) continue;
                HeaderPart part = main.GetPartById(r.Id) as HeaderPart;
                if (part != null && part.Header != null) ReadBody(part, part.Header, section.HeadersFooters.Header);
            }
            foreach (W.FooterReference r in sectPr.Elements<W.FooterReference>())
            {
                if (r.Type != null && r.Type.Value != W.HeaderFooterValues.Default) continue;
                FooterPart part = main.GetPartById(r.Id) as FooterPart;
                if (part != null && part.Footer != null) ReadBody(part, part.Footer, section.HeadersFooters.Footer);
            }
            W.PageSize size = sectPr.GetFirstChild<W.PageSize>();
            if (size != null && size.Width != null && size.Height != null)
                section.PageSetup.PageSize = new SizeF(size.Width.Value / 20f, size.Height.Value / 20f);
            W.PageMargin m = sectPr.GetFirstChild<W.PageMargin>();
            if (m != null)
            {
                if (m.Top != null) section.PageSetup.TopMargin = Math.Abs(m.Top.Value) / 20f;
                if (m.Bottom != null) section.PageSetup.BottomMargin = Math.Abs(m.Bottom.Value) / 20f;
                if (m.Left != null) section.PageSetup.LeftMargin = m.Left.Value / 20f;
                if (m.Right != null) section.PageSetup.RightMargin = m.Right.Value / 20f;
                if (m.Header != null) section.PageSetup.HeaderDistance = m.Header.Value / 20f;
                if (m.Footer != null) section.PageSetup.FooterDistance = m.Footer.Value / 20f;
            }
        }

        private static void ReadBody(OpenXmlPart part, OpenXmlElement container, Body body)
        {
            foreach (OpenXmlElement e in container.ChildElements)
            {
                if (e is W.Paragraph) body.Paragraphs.Add(ReadParagraph(part, (W.Paragraph)e));
                else if (e is W.Table) ReadTable(part, (W.Table)e, body);
            }
        }

        private static void ReadTable(OpenXmlPart part, W.Table wt, Body body)
        {
            W.TableProperties tblPr = wt.GetFirstChild<W.TableProperties>();
            Table table = body.AddTable(tblPr == null || tblPr.GetFirstChild<W.TableBorders>() != null);
            W.TableIndentation ind = tblPr == null ? null : tblPr.GetFirstChild<W.TableIndentation>();
            if (ind != null && ind.Width != null) table.TableFormat.LeftIndent = ind.Width.Value / 20f;
            List<W.TableRow> rows = wt.Elements<W.TableRow>().ToList();
            int cols = 0;
            foreach (W.TableRow r in rows)
            {
                int n = 0;
                foreach (W.TableCell c in r.Elements<W.TableCell>()) n += Span(c);
                cols = Math.Max(cols, n);
            }
            table.ResetCells(rows.Count, cols);
            for (int ri = 0; ri < rows.Count; ri++)
            {
                TableRow row = table.Rows[ri];
                W.TableRowProperties trPr = rows[ri].TableRowProperties;
                if (trPr != null)
                {
                    W.TableRowHeight h = trPr.GetFirstChild<W.TableRowHeight>();
                    if (h != null && h.Val != null)
                    {
                        row.Height = h.Val.Value / 20f;
                        row.HeightType = h.HeightType != null && h.HeightType.Value == W.HeightRuleValues.Exact ? TableRowHeightType.Exactly : TableRowHeightType.AtLeast;
                    }
                    row.IsHeader = trPr.GetFirstChild<W.TableHeader>() != null;
                }
                int ci = 0;
                foreach (W.TableCell wc in rows[ri].Elements<W.TableCell>())
                {
                    if (ci >= cols) break;
                    TableCell cell = row.Cells[ci];
                    int span = Span(wc);
                    W.TableCellProperties tcPr = wc.TableCellProperties;
                    if (tcPr != null)
                    {
                        W.TableCellWidth w = tcPr.GetFirstChild<W.TableCellWidth>();
                        float width;
                        if (w != null && w.Width != null && (w.Type == null || w.Type.Value == W.TableWidthUnitValues.Dxa) && float.TryParse(w.Width.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out width))
                            cell.Width = width / 20f / span;
                        W.VerticalMerge vm = tcPr.GetFirstChild<W.VerticalMerge>();
                        if (vm != null) cell.CellFormat.VerticalMerge = vm.Val != null && vm.Val.Value == W.MergedCellValues.Restart ? CellMerge.Start : CellMerge.Continue;
                        W.TableCellVerticalAlignment va = tcPr.GetFirstChild<W.TableCellVerticalAlignment>();
                        if (va != null && va.Val != null)
                            cell.CellFormat.VerticalAlignment = va.Val.Value == W.TableVerticalAlignmentValues.Center ? VerticalAlignment.Middle : va.Val.Value == W.TableVerticalAlignmentValues.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Top;
                        W.Shading shd = tcPr.GetFirstChild<W.Shading>();
                        if (shd != null && shd.Fill != null) cell.CellFormat.BackColor = ParseColor(shd.Fill.Value);
                    }
                    ReadBody(part, wc, cell);
                    if (span > 1)
                    {
                        cell.CellFormat.HorizontalMerge = CellMerge.Start;
                        for (int k = 1; k < span && ci + k < cols; k++)
                        {
                            row.Cells[ci + k].CellFormat.HorizontalMerge = CellMerge.Continue;
                            row.Cells[ci + k].CellFormat.VerticalMerge = cell.CellFormat.VerticalMerge;
                        }
                    }
                    ci += span;
                }
            }
        }

        private static int Span(W.TableCell c)
        {
            W.GridSpan g = c.TableCellProperties == null ? null : c.TableCellProperties.GetFirstChild<W.GridSpan>();
            return g != null && g.Val != null ? Math.Max(1, g.Val.Value) : 1;
        }

        private static Paragraph ReadParagraph(OpenXmlPart part, W.Paragraph wp)
        {
            Paragraph p = new Paragraph();
            W.ParagraphProperties ppr = wp.ParagraphProperties;
            if (ppr != null)
            {
                BuiltinStyle s;
                // A style id that is not a BuiltinStyle name is dropped here, so a paragraph in a
                // custom style loses its style, while Spire.Doc keeps custom styles by name.
                if (ppr.ParagraphStyleId != null && TryBuiltin(ppr.ParagraphStyleId.Val, out s)) p.StyleBuiltin = s;
                if (ppr.Justification != null && ppr.Justification.Val != null) p.Format.HorizontalAlignment = Alignment(ppr.Justification.Val.Value);
                ReadBorders(ppr.ParagraphBorders, p.Format.Borders);
            }
            foreach (OpenXmlElement e in wp.Descendants())
            {
                // Only simple fields become fields in this stub. In a complex field built from
                // field characters, the instruction text is neither a W.Text nor a W.SimpleField,
                // so it is dropped, and its result runs come in as plain text. Spire.Doc reads
                // both kinds as fields.
                W.SimpleField sf = e as W.SimpleField;
                if (sf != null)
                {
                    string instr = (sf.Instruction == null ? "" : sf.Instruction.Value).Trim().ToUpperInvariant();
                    FieldType type = instr.StartsWith("NUMPAGES") ? FieldType.FieldNumPages : instr.StartsWith("PAGE") ? FieldType.FieldPage : FieldType.FieldNone;
                    p.AppendField(instr, type);
                    continue;
                }
                W.Run run = e as W.Run;
                if (run == null || run.Ancestors<W.SimpleField>().Any()) continue;
                foreach (OpenXmlElement c in run.ChildElements)
                {
                    if (c is W.Text) ReadFormat(run.RunProperties, p.AppendText(((W.Text)c).Text).CharacterFormat);
                    else if (c is W.Break || c is W.CarriageReturn) p.AppendText("\n");
                    else if (c is W.TabChar) p.AppendText("\t");
                    else if (c is W.Drawing) ReadPicture(part, (W.Drawing)c, p);
                }
            }
            return p;
        }

        private static void ReadPicture(OpenXmlPart part, W.Drawing drawing, Paragraph p)
        {
            A.Blip blip = drawing.Descendants<A.Blip>().FirstOrDefault();
            if (blip == null || blip.Embed == null) return;
            ImagePart image = part.GetPartById(blip.Embed.Value) as ImagePart;
            if (image == null) return;
            byte[] png;
            try
            {
                using (Stream s = image.GetStream())
                using (Image img = Image.FromStream(s))
                using (MemoryStream ms = new MemoryStream())
                {
                    img.Save(ms, ImageFormat.Png);
                    png = ms.ToArray();
                }
            }
            catch (Exception)
            {
                return;
            }
            float w = 72, h = 72;
            DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent extent = drawing.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent>().FirstOrDefault();
            if (extent != null && extent.Cx != null && extent.Cy != null) { w = extent.Cx.Value / 12700f; h = extent.Cy.Value / 12700f; }
            DocPicture pic = new DocPicture(png, w, h);
            p.Add(pic);
        }

        private static void ReadFormat(OpenXmlCompositeElement rpr, CharacterFormat f)
        {
            // Only the font name, bold, italic, colour and size are read here; underline,
            // strikethrough and other run properties are ignored, while Spire.Doc reads them into
            // the character format.
            if (rpr == null) return;
            W.RunFonts fonts = rpr.GetFirstChild<W.RunFonts>();
            if (fonts != null) f.FontName = fonts.EastAsia != null ? fonts.EastAsia.Value : fonts.Ascii != null ? fonts.Ascii.Value : null;
            W.Bold b = rpr.GetFirstChild<W.Bold>();
            if (b != null) f.Bold = b.Val == null || b.Val.Value;
            W.Italic i = rpr.GetFirstChild<W.Italic>();
            if (i != null) f.Italic = i.Val == null || i.Val.Value;
            W.Color c = rpr.GetFirstChild<W.Color>();
            if (c != null && c.Val != null) f.TextColor = ParseColor(c.Val.Value);
            W.FontSize sz = rpr.GetFirstChild<W.FontSize>();
            float size;
            if (sz != null && sz.Val != null && float.TryParse(sz.Val.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out size)) f.FontSize = size / 2f;
        }

        private static void ReadBorders(W.ParagraphBorders pb, Borders borders)
        {
            if (pb == null) return;
            // Only the top and bottom paragraph borders are read; left and right borders are
            // ignored here, while Spire.Doc's Borders also carries them.
            if (pb.TopBorder != null) ReadBorder(pb.TopBorder, borders.Top);
            if (pb.BottomBorder != null) ReadBorder(pb.BottomBorder, borders.Bottom);
        }

        private static void ReadBorder(W.BorderType b, Border border)
        {
            border.BorderType = b.Val != null && b.Val.Value == W.BorderValues.Double ? BorderStyle.Double : b.Val != null && b.Val.Value == W.BorderValues.Nil ? BorderStyle.None : BorderStyle.Single;
            if (b.Color != null) border.Color = ParseColor(b.Color.Value);
            if (b.Size != null) border.LineWidth = b.Size.Value / 8f;
        }

        private static void ReadStyles(Document doc, MainDocumentPart main)
        {
            if (main.StyleDefinitionsPart == null || main.StyleDefinitionsPart.Styles == null) return;
            foreach (W.Style ws in main.StyleDefinitionsPart.Styles.Elements<W.Style>())
            {
                BuiltinStyle s;
                if (ws.StyleId == null || !TryBuiltin(ws.StyleId.Value, out s)) continue;
                Style style = doc.AddStyle(s);
                ReadFormat(ws.StyleRunProperties, style.CharacterFormat);
                ParagraphStyle ps = style as ParagraphStyle;
                if (ps != null && ws.StyleParagraphProperties != null)
                {
                    if (ws.StyleParagraphProperties.Justification != null && ws.StyleParagraphProperties.Justification.Val != null)
                        ps.ParagraphFormat.HorizontalAlignment = Alignment(ws.StyleParagraphProperties.Justification.Val.Value);
                    ReadBorders(ws.StyleParagraphProperties.ParagraphBorders, ps.ParagraphFormat.Borders);
                }
            }
        }

        private static bool TryBuiltin(string id, out BuiltinStyle style)
        {
            style = BuiltinStyle.Normal;
            if (string.IsNullOrEmpty(id) || id == "User") return false;
            return Enum.TryParse(id, true, out style) && Enum.IsDefined(typeof(BuiltinStyle), style);
        }

        private static HorizontalAlignment Alignment(W.JustificationValues v)
        {
            if (v == W.JustificationValues.Center) return HorizontalAlignment.Center;
            if (v == W.JustificationValues.Right) return HorizontalAlignment.Right;
            if (v == W.JustificationValues.Both) return HorizontalAlignment.Justify;
            return HorizontalAlignment.Left;
        }

        private static Color ParseColor(string hex)
        {
            int v;
            if (string.IsNullOrEmpty(hex) || hex == "auto" || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return Color.Empty;
            return Color.FromArgb(255, (v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF);
        }
    }
}
