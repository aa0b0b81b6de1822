// Stand-in for Spire.Doc's .docx output: writes the stand-in's document model as a real WordprocessingML package through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Doc.Formatting;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Spire.Doc
{
    internal static partial class DocxWriter
    {
        private class Context
        {
            public Document Doc;
            public MainDocumentPart Main;
            public uint DrawingId;
            public Func<byte[], string> AddImage;
            public float ClientWidth;
        }

        public static void Write(Document doc, Stream stream)
        {
            using (WordprocessingDocument pkg = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = pkg.AddMainDocumentPart();
                Context ctx = new Context { Doc = doc, Main = main };
                WriteStyles(ctx);
                bool hasToc = false;
                foreach (Paragraph p in doc.AllParagraphs())
                    foreach (ParagraphItem item in p.Items) if (item is TableOfContent) hasToc = true;
                if (hasToc)
                {
                    DocumentSettingsPart settings = main.AddNewPart<DocumentSettingsPart>();
                    settings.Settings = new W.Settings(new W.UpdateFieldsOnOpen { Val = true });
                    settings.Settings.Save();
                }

                W.Body body = new W.Body();
                if (doc.Sections.Count == 0) doc.AddSection();
                for (int i = 0; i < doc.Sections.Count; i++)
                {
                    Section section = doc.Sections[i];
                    ctx.ClientWidth = section.PageSetup.ClientWidth;
                    ctx.AddImage = bytes => AddImage(main, bytes);
                    List<OpenXmlElement> elements = WriteBody(ctx, section);
                    W.SectionProperties sectPr = WriteSectionProperties(ctx, section);
                    if (i < doc.Sections.Count - 1)
                    {
                        // A section that is not the last ends with a paragraph carrying its properties.
                        W.Paragraph last = elements.Count > 0 ? elements[elements.Count - 1] as W.Paragraph : null;
                        if (last == null) { last = new W.Paragraph(); elements.Add(last); }
                        W.ParagraphProperties ppr = last.GetFirstChild<W.ParagraphProperties>();
                        if (ppr == null) { ppr = new W.ParagraphProperties(); last.PrependChild(ppr); }
                        ppr.Append(sectPr);
                    }
                    else
                    {
                        elements.Add(sectPr);
                    }
                    foreach (OpenXmlElement e in elements) body.Append(e);
                }
                main.Document = new W.Document(body);
                main.Document.AddNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                main.Document.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                main.Document.AddNamespaceDeclaration("pic", "http://schemas.openxmlformats.org/drawingml/2006/picture");
                main.Document.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                main.Document.Save();
            }
        }

        private static string AddImage(OpenXmlPart part, byte[] png)
        {
            ImagePart image;
            if (part is HeaderPart) image = ((HeaderPart)part).AddImagePart(ImagePartType.Png);
            else if (part is FooterPart) image = ((FooterPart)part).AddImagePart(ImagePartType.Png);
            else image = ((MainDocumentPart)part).AddImagePart(ImagePartType.Png);
            using (MemoryStream ms = new MemoryStream(png)) image.FeedData(ms);
            return part.GetIdOfPart(image);
        }

        #region 节
        private static W.SectionProperties WriteSectionProperties(Context ctx, Section section)
        {
            W.SectionProperties sectPr = new W.SectionProperties();
            // Only the default header and footer are written, so every page of the section gets
            // the same ones. Spire.Doc also writes the first-page and even-page headers and
            // footers when a section sets them.
            if (section.HeadersFooters.Header.Children.Count > 0)
            {
                HeaderPart part = ctx.Main.AddNewPart<HeaderPart>();
                Func<byte[], string> previous = ctx.AddImage;
                ctx.AddImage = bytes => AddImage(part, bytes);
                W.Header header = new W.Header();
                foreach (OpenXmlElement e in WriteBody(ctx, section.HeadersFooters.Header)) header.Append(e);
                EnsureEndsWithParagraph(header);
                part.Header = header;
                part.Header.Save();
                ctx.AddImage = previous;
                sectPr.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = ctx.Main.GetIdOfPart(part) });
            }
            if (section.HeadersFooters.Footer.Children.Count > 0)
            {
                FooterPart part = ctx.Main.AddNewPart<FooterPart>();
                Func<byte[], string> previous = ctx.AddImage;
                ctx.AddImage = bytes => AddImage(part, bytes);
                W.Footer footer = new W.Footer();
                foreach (OpenXmlElement e in WriteBody(ctx, section.HeadersFooters.Footer)) footer.Append(e);
                EnsureEndsWithParagraph(footer);
                part.Footer = footer;
                part.Footer.Save();
                ctx.AddImage = previous;
                sectPr.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = ctx.Main.GetIdOfPart(part) });
            }
            PageSetup ps = section.PageSetup;
            // Every section is marked as starting on a new page, whatever break the section asks
            // for. Spire.Doc writes the break type the section holds in its BreakCode.
            sectPr.Append(new W.SectionType { Val = W.SectionMarkValues.NextPage });
            sectPr.Append(new W.PageSize { Width = (UInt32Value)(uint)Math.Round(ps.PageSize.Width * 20), Height = (UInt32Value)(uint)Math.Round(ps.PageSize.Height * 20) });
            sectPr.Append(new W.PageMargin
            {
                Top = (int)Math.Round(ps.TopMargin * 20),
                Bottom = (int)Math.Round(ps.BottomMargin * 20),
                Left = (UInt32Value)(uint)Math.Round(ps.LeftMargin * 20),
                Right = (UInt32Value)(uint)Math.Round(ps.RightMargin * 20),
                Header = (UInt32Value)(uint)Math.Round(ps.HeaderDistance * 20),
                Footer = (UInt32Value)(uint)Math.Round(ps.FooterDistance * 20),
                Gutter = 0U
            });
            return sectPr;
        }

        private static void EnsureEndsWithParagraph(OpenXmlCompositeElement container)
        {
            if (!(container.LastChild is W.Paragraph)) container.Append(new W.Paragraph());
        }

        /// <summary>
        /// Only paragraphs and tables reach the output, and any other body child is silently
        /// dropped. Spire.Doc saves every kind of body content it models, such as structured
        /// document tags, when it writes a .docx.
        /// </summary>
        private static List<OpenXmlElement> WriteBody(Context ctx, Body body)
        {
            List<OpenXmlElement> list = new List<OpenXmlElement>();
            foreach (DocumentObject o in body.Children)
            {
                if (o is Paragraph) list.AddRange(WriteParagraph(ctx, (Paragraph)o));
                else if (o is Table) list.Add(WriteTable(ctx, (Table)o));
            }
            return list;
        }
        #endregion

        #region 段落
        private static IEnumerable<OpenXmlElement> WriteParagraph(Context ctx, Paragraph p)
        {
            List<OpenXmlElement> result = new List<OpenXmlElement>();
            W.Paragraph current = NewParagraph(p, true);
            bool hasContent = false;
            foreach (ParagraphItem item in p.Items)
            {
                TableOfContent toc = item as TableOfContent;
                if (toc == null)
                {
                    foreach (OpenXmlElement e in WriteItem(ctx, p, item)) current.Append(e);
                    hasContent = true;
                    continue;
                }
                // A table of contents is a field over paragraphs of its own.
                if (hasContent) result.Add(current);
                result.AddRange(WriteToc(toc));
                current = NewParagraph(p, false);
                hasContent = false;
            }
            if (hasContent || result.Count == 0) result.Add(current);
            return result;
        }

        private static W.Paragraph NewParagraph(Paragraph p, bool withStyle)
        {
            W.Paragraph wp = new W.Paragraph();
            W.ParagraphProperties ppr = new W.ParagraphProperties();
            if (withStyle && p.StyleBuiltin != null) ppr.Append(new W.ParagraphStyleId { Val = StyleId(p.StyleBuiltin.Value) });
            W.ParagraphBorders borders = Borders(p.Format.Borders);
            if (borders != null) ppr.Append(borders);
            if (p.Format.AlignmentValue != null) ppr.Append(new W.Justification { Val = Justification(p.Format.AlignmentValue.Value) });
            if (ppr.HasChildren) wp.Append(ppr);
            return wp;
        }

        /// <summary>
        /// Items that are not fields, text ranges or pictures yield nothing, so bookmarks,
        /// hyperlinks and other inline objects vanish from the saved file. Spire.Doc writes those
        /// items as well.
        /// </summary>
        private static IEnumerable<OpenXmlElement> WriteItem(Context ctx, Paragraph p, ParagraphItem item)
        {
            Field field = item as Field;
            if (field != null)
            {
                W.SimpleField f = new W.SimpleField { Instruction = " " + field.Code + " " };
                f.Append(NewRun(p, field.CharacterFormat, new W.Text(field.Text ?? "") { Space = SpaceProcessingModeValues.Preserve }));
                yield return f;
                yield break;
            }
            TextRange range = item as TextRange;
            if (range != null)
            {
                W.Run run = NewRun(p, range.CharacterFormat);
                string[] lines = (range.Text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0) run.Append(new W.Break());
                    if (lines[i].Length > 0) run.Append(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
                }
                yield return run;
                yield break;
            }
            DocPicture pic = item as DocPicture;
            if (pic != null)
            {
                string relId = ctx.AddImage(pic.ImageBytes);
                yield return NewRun(p, null, Drawing(relId, pic, ++ctx.DrawingId));
            }
        }

        private static W.Run NewRun(Paragraph p, CharacterFormat format, params OpenXmlElement[] content)
        {
            W.Run run = new W.Run();
            W.RunProperties rpr = RunProperties(format, p.CharacterStyleBuiltin);
            if (rpr != null) run.Append(rpr);
            foreach (OpenXmlElement e in content) run.Append(e);
            return run;
        }

        private static IEnumerable<OpenXmlElement> WriteToc(TableOfContent toc)
        {
            List<KeyValuePair<int, string>> entries = new List<KeyValuePair<int, string>>(toc.Entries);
            if (entries.Count == 0) entries.Add(new KeyValuePair<int, string>(1, "目录：打开文件后更新域即可生成"));
            for (int i = 0; i < entries.Count; i++)
            {
                W.Paragraph wp = new W.Paragraph();
                wp.Append(new W.ParagraphProperties(
                    new W.ParagraphStyleId { Val = "TOC" + entries[i].Key },
                    new W.Tabs(new W.TabStop { Val = W.TabStopValues.Right, Leader = W.TabStopLeaderCharValues.Dot, Position = 8300 })));
                if (i == 0)
                {
                    wp.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }));
                    wp.Append(new W.Run(new W.FieldCode(" " + toc.Code + " ") { Space = SpaceProcessingModeValues.Preserve }));
                    wp.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }));
                }
                wp.Append(new W.Run(new W.Text(entries[i].Value) { Space = SpaceProcessingModeValues.Preserve }));
                if (i == entries.Count - 1) wp.Append(new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.End }));
                yield return wp;
            }
        }

        private static OpenXmlElement Drawing(string relId, DocPicture pic, uint id)
        {
            long cx = (long)Math.Round(Math.Max(1f, pic.Width) * 12700);
            long cy = (long)Math.Round(Math.Max(1f, pic.Height) * 12700);
            return new W.Drawing(
                new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                    new DW.DocProperties { Id = (UInt32Value)id, Name = "Picture " + id },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                    new A.Graphic(
                        new A.GraphicData(
                            new PIC.Picture(
                                new PIC.NonVisualPictureProperties(
                                    new PIC.NonVisualDrawingProperties { Id = (UInt32Value)0U, Name = "image" + id + ".png" },
                                    new PIC.NonVisualPictureDrawingProperties()),
                                new PIC.BlipFill(
                                    new A.Blip { Embed = relId },
                                    new A.Stretch(new A.FillRectangle())),
                                new PIC.ShapeProperties(
                                    new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }),
                                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }))
                        ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                ) { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }
        #endregion

        #region 表格
        private static W.Table WriteTable(Context ctx, Table t)
        {
            int cols = 0;
            foreach (TableRow row in t.Rows) cols = Math.Max(cols, row.Cells.Count);
            cols = Math.Max(1, cols);
            float[] widths = new float[cols];
            float avail = Math.Max(72f, ctx.ClientWidth - t.TableFormat.LeftIndent);
            for (int c = 0; c < cols; c++)
                foreach (TableRow row in t.Rows)
                    if (c < row.Cells.Count && row.Cells[c].Width > 0) { widths[c] = row.Cells[c].Width; break; }
            float given = 0; int unset = 0;
            foreach (float w in widths) { if (w > 0) given += w; else unset++; }
            for (int c = 0; c < cols; c++) if (widths[c] <= 0) widths[c] = Math.Max(20f, (avail - given) / Math.Max(1, unset));

            W.Table table = new W.Table();
            W.TableProperties tblPr = new W.TableProperties();
            tblPr.Append(new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto });
            tblPr.Append(new W.TableIndentation { Width = (int)Math.Round(t.TableFormat.LeftIndent * 20), Type = W.TableWidthUnitValues.Dxa });
            if (t.ShowBorder)
            {
                tblPr.Append(new W.TableBorders(
                    new W.TopBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" },
                    new W.LeftBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" },
                    new W.BottomBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" },
                    new W.RightBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" },
                    new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" },
                    new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4U, Space = 0U, Color = "000000" }));
            }
            table.Append(tblPr);
            W.TableGrid grid = new W.TableGrid();
            foreach (float w in widths) grid.Append(new W.GridColumn { Width = ((int)Math.Round(w * 20)).ToString() });
            table.Append(grid);

            foreach (TableRow row in t.Rows)
            {
                W.TableRow tr = new W.TableRow();
                W.TableRowProperties trPr = new W.TableRowProperties();
                if (row.Height > 0 && row.HeightType != TableRowHeightType.Auto)
                    trPr.Append(new W.TableRowHeight { Val = (UInt32Value)(uint)Math.Round(row.Height * 20), HeightType = row.HeightType == TableRowHeightType.Exactly ? W.HeightRuleValues.Exact : W.HeightRuleValues.AtLeast });
                if (row.IsHeader) trPr.Append(new W.TableHeader());
                if (trPr.HasChildren) tr.Append(trPr);
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    TableCell cell = row.Cells[c];
                    if (cell.CellFormat.HorizontalMerge == CellMerge.Continue) continue;
                    int span = 1;
                    if (cell.CellFormat.HorizontalMerge == CellMerge.Start)
                        while (c + span < row.Cells.Count && row.Cells[c + span].CellFormat.HorizontalMerge == CellMerge.Continue) span++;
                    float width = 0;
                    for (int k = c; k < c + span && k < cols; k++) width += widths[k];
                    W.TableCell tc = new W.TableCell();
                    W.TableCellProperties tcPr = new W.TableCellProperties();
                    tcPr.Append(new W.TableCellWidth { Width = ((int)Math.Round(width * 20)).ToString(), Type = W.TableWidthUnitValues.Dxa });
                    if (span > 1) tcPr.Append(new W.GridSpan { Val = span });
                    if (cell.CellFormat.VerticalMerge == CellMerge.Start) tcPr.Append(new W.VerticalMerge { Val = W.MergedCellValues.Restart });
                    else if (cell.CellFormat.VerticalMerge == CellMerge.Continue) tcPr.Append(new W.VerticalMerge());
                    Color back = !cell.CellFormat.BackColor.IsEmpty ? cell.CellFormat.BackColor : row.RowFormat.BackColor;
                    if (!back.IsEmpty && back.A > 0) tcPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(back) });
                    tcPr.Append(new W.TableCellVerticalAlignment { Val = cell.CellFormat.VerticalAlignment == VerticalAlignment.Middle ? W.TableVerticalAlignmentValues.Center : cell.CellFormat.VerticalAlignment == VerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : W.TableVerticalAlignmentValues.Top });
                    tc.Append(tcPr);
                    // A merged-away (continued) cell shows nothing of its own.
                    if (cell.CellFormat.VerticalMerge != CellMerge.Continue)
                        foreach (OpenXmlElement e in WriteBody(ctx, cell)) tc.Append(e);
                    if (!(tc.LastChild is W.Paragraph)) tc.Append(new W.Paragraph());
                    tr.Append(tc);
                }
                table.Append(tr);
            }
            return table;
        }
        #endregion

        #region 样式
        internal static string StyleId(BuiltinStyle s)
        {
            switch (s)
            {
                case BuiltinStyle.Toc1: return "TOC1";
                case BuiltinStyle.Toc2: return "TOC2";
                case BuiltinStyle.Toc3: return "TOC3";
                default: return s.ToString();
            }
        }

        private static string StyleName(BuiltinStyle s)
        {
            if (s >= BuiltinStyle.Heading1 && s <= BuiltinStyle.Heading9) return "heading " + (s - BuiltinStyle.Heading1 + 1);
            switch (s)
            {
                case BuiltinStyle.Header: return "header";
                case BuiltinStyle.Footer: return "footer";
                case BuiltinStyle.IntenseReference: return "Intense Reference";
                case BuiltinStyle.IntenseEmphasis: return "Intense Emphasis";
                case BuiltinStyle.IntenseQuote: return "Intense Quote";
                case BuiltinStyle.Toc1: return "toc 1";
                case BuiltinStyle.Toc2: return "toc 2";
                case BuiltinStyle.Toc3: return "toc 3";
                default: return s.ToString();
            }
        }

        /// <summary>The look a built-in style has before the document changes it.</summary>
        private static void Defaults(BuiltinStyle s, out float size, out bool bold, out bool italic, out Color color)
        {
            size = 0; bold = false; italic = false; color = Color.Empty;
            switch (s)
            {
                case BuiltinStyle.Title: size = 26; bold = true; break;
                case BuiltinStyle.Subtitle: size = 15; color = Color.FromArgb(89, 89, 89); break;
                case BuiltinStyle.Heading1: size = 16; bold = true; break;
                case BuiltinStyle.Heading2: size = 14; bold = true; break;
                case BuiltinStyle.Heading3: size = 13; bold = true; break;
                case BuiltinStyle.Quote: italic = true; break;
                case BuiltinStyle.Emphasis: italic = true; break;
                case BuiltinStyle.Strong: bold = true; break;
                case BuiltinStyle.IntenseReference: bold = true; color = Color.FromArgb(68, 114, 196); break;
                case BuiltinStyle.Header:
                case BuiltinStyle.Footer: size = 9; break;
            }
        }

        private static void WriteStyles(Context ctx)
        {
            StyleDefinitionsPart part = ctx.Main.AddNewPart<StyleDefinitionsPart>();
            W.Styles styles = new W.Styles();
            styles.Append(new W.DocDefaults(
                new W.RunPropertiesDefault(new W.RunPropertiesBaseStyle(
                    new W.RunFonts { Ascii = "Times New Roman", HighAnsi = "Times New Roman", EastAsia = "宋体", ComplexScript = "Times New Roman" },
                    new W.FontSize { Val = "21" },
                    new W.FontSizeComplexScript { Val = "21" })),
                new W.ParagraphPropertiesDefault()));

            // Every built-in style the document defines or uses, Normal first.
            List<BuiltinStyle> used = new List<BuiltinStyle> { BuiltinStyle.Normal };
            foreach (BuiltinStyle s in ctx.Doc.StyleMap.Keys) if (!used.Contains(s) && s != BuiltinStyle.User) used.Add(s);
            foreach (Paragraph p in ctx.Doc.AllParagraphs())
            {
                if (p.StyleBuiltin != null && !used.Contains(p.StyleBuiltin.Value)) used.Add(p.StyleBuiltin.Value);
                if (p.CharacterStyleBuiltin != null && !used.Contains(p.CharacterStyleBuiltin.Value)) used.Add(p.CharacterStyleBuiltin.Value);
            }
            foreach (BuiltinStyle s in used)
            {
                bool character = Style.IsCharacterStyle(s);
                W.Style style = new W.Style { Type = character ? W.StyleValues.Character : W.StyleValues.Paragraph, StyleId = StyleId(s) };
                if (s == BuiltinStyle.Normal) style.Default = true;
                style.Append(new W.StyleName { Val = StyleName(s) });
                if (s != BuiltinStyle.Normal && !character) style.Append(new W.BasedOn { Val = "Normal" });
                if (!character && s != BuiltinStyle.Normal) style.Append(new W.NextParagraphStyle { Val = "Normal" });
                style.Append(new W.PrimaryStyle());

                Style defined;
                ctx.Doc.StyleMap.TryGetValue(s, out defined);
                if (!character)
                {
                    W.StyleParagraphProperties ppr = new W.StyleParagraphProperties();
                    ParagraphStyle ps = defined as ParagraphStyle;
                    if (ps != null)
                    {
                        W.ParagraphBorders borders = Borders(ps.ParagraphFormat.Borders);
                        if (borders != null) ppr.Append(borders);
                    }
                    if (s >= BuiltinStyle.Heading1 && s <= BuiltinStyle.Heading9 || s == BuiltinStyle.Title)
                        ppr.Append(new W.SpacingBetweenLines { Before = "240", After = "120" });
                    if (ps != null && ps.ParagraphFormat.AlignmentValue != null)
                        ppr.Append(new W.Justification { Val = Justification(ps.ParagraphFormat.AlignmentValue.Value) });
                    else if (s == BuiltinStyle.Title || s == BuiltinStyle.Subtitle)
                        ppr.Append(new W.Justification { Val = W.JustificationValues.Center });
                    if (s >= BuiltinStyle.Heading1 && s <= BuiltinStyle.Heading9)
                        ppr.Append(new W.OutlineLevel { Val = s - BuiltinStyle.Heading1 });
                    if (ppr.HasChildren) style.Append(ppr);
                }
                float size; bool bold, italic; Color color;
                Defaults(s, out size, out bold, out italic, out color);
                CharacterFormat f = defined == null ? null : defined.CharacterFormat;
                if (f != null)
                {
                    if (f.FontSize > 0) size = f.FontSize;
                    if (f.BoldValue != null) bold = f.BoldValue.Value;
                    if (f.ItalicValue != null) italic = f.ItalicValue.Value;
                    if (!f.TextColor.IsEmpty && f.TextColor.A > 0) color = f.TextColor;
                }
                W.StyleRunProperties rpr = new W.StyleRunProperties();
                if (f != null && !string.IsNullOrEmpty(f.FontName))
                    rpr.Append(new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName, EastAsia = f.FontName, ComplexScript = f.FontName });
                if (bold) rpr.Append(new W.Bold());
                if (italic) rpr.Append(new W.Italic());
                if (!color.IsEmpty) rpr.Append(new W.Color { Val = Hex(color) });
                if (size > 0)
                {
                    rpr.Append(new W.FontSize { Val = ((int)Math.Round(size * 2)).ToString() });
                    rpr.Append(new W.FontSizeComplexScript { Val = ((int)Math.Round(size * 2)).ToString() });
                }
                if (rpr.HasChildren) style.Append(rpr);
                styles.Append(style);
            }
            for (int level = 1; level <= 9; level++)
            {
                styles.Append(new W.Style(
                    new W.StyleName { Val = "toc " + level },
                    new W.BasedOn { Val = "Normal" },
                    new W.NextParagraphStyle { Val = "Normal" },
                    new W.StyleParagraphProperties(new W.Indentation { Left = ((level - 1) * 420).ToString() }))
                { Type = W.StyleValues.Paragraph, StyleId = "TOC" + level });
            }
            part.Styles = styles;
            part.Styles.Save();
        }
        #endregion

        #region 格式
        private static W.RunProperties RunProperties(CharacterFormat f, BuiltinStyle? characterStyle)
        {
            W.RunProperties rpr = new W.RunProperties();
            if (characterStyle != null) rpr.Append(new W.RunStyle { Val = StyleId(characterStyle.Value) });
            if (f != null)
            {
                if (!string.IsNullOrEmpty(f.FontName))
                    rpr.Append(new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName, EastAsia = f.FontName, ComplexScript = f.FontName });
                if (f.BoldValue != null) rpr.Append(new W.Bold { Val = f.BoldValue.Value });
                if (f.ItalicValue != null) rpr.Append(new W.Italic { Val = f.ItalicValue.Value });
                if (!f.TextColor.IsEmpty && f.TextColor.A > 0) rpr.Append(new W.Color { Val = Hex(f.TextColor) });
                if (f.FontSize > 0)
                {
                    rpr.Append(new W.FontSize { Val = ((int)Math.Round(f.FontSize * 2)).ToString() });
                    rpr.Append(new W.FontSizeComplexScript { Val = ((int)Math.Round(f.FontSize * 2)).ToString() });
                }
            }
            return rpr.HasChildren ? rpr : null;
        }

        private static W.ParagraphBorders Borders(Borders b)
        {
            if (b.Top.BorderType == BorderStyle.None && b.Bottom.BorderType == BorderStyle.None) return null;
            W.ParagraphBorders borders = new W.ParagraphBorders();
            if (b.Top.BorderType != BorderStyle.None)
                borders.Append(new W.TopBorder { Val = BorderValue(b.Top.BorderType), Size = (UInt32Value)(uint)Math.Max(2, Math.Round(b.Top.LineWidth * 8)), Space = 1U, Color = Hex(b.Top.Color) });
            if (b.Bottom.BorderType != BorderStyle.None)
                borders.Append(new W.BottomBorder { Val = BorderValue(b.Bottom.BorderType), Size = (UInt32Value)(uint)Math.Max(2, Math.Round(b.Bottom.LineWidth * 8)), Space = 1U, Color = Hex(b.Bottom.Color) });
            return borders;
        }

        private static W.BorderValues BorderValue(BorderStyle s)
        {
            switch (s)
            {
                case BorderStyle.Double: return W.BorderValues.Double;
                case BorderStyle.Thick: return W.BorderValues.Thick;
                case BorderStyle.Dot: return W.BorderValues.Dotted;
                case BorderStyle.Dash: return W.BorderValues.Dashed;
                case BorderStyle.DotDash: return W.BorderValues.DotDash;
                default: return W.BorderValues.Single;
            }
        }

        private static W.JustificationValues Justification(HorizontalAlignment a)
        {
            switch (a)
            {
                case HorizontalAlignment.Center: return W.JustificationValues.Center;
                case HorizontalAlignment.Right: return W.JustificationValues.Right;
                case HorizontalAlignment.Justify: return W.JustificationValues.Both;
                default: return W.JustificationValues.Left;
            }
        }

        internal static string Hex(Color c)
        {
            if (c.IsEmpty || c.A == 0) return "auto";
            return c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
        #endregion
    }
}
