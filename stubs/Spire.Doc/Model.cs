// Stand-in for Spire.Doc's document model: bodies, sections, headers and footers, tables, rows, cells, paragraphs, text ranges, fields, pictures, styles and lists, as 027 and 030 build them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Doc.Formatting;

namespace Spire.Doc
{
    /// <summary>Anything that sits in a document: it knows its owner.</summary>
    public abstract partial class DocumentObject
    {
        public DocumentObject Owner { get; internal set; }

        public virtual Document Document
        {
            get
            {
                DocumentObject o = this;
                while (o != null && !(o is Document)) o = o.Owner;
                return o as Document;
            }
        }
    }

    /// <summary>A container of paragraphs and tables, in order.</summary>
    public partial class Body : DocumentObject
    {
        internal readonly List<DocumentObject> Children = new List<DocumentObject>();

        public Body() { Paragraphs = new ParagraphCollection(this); }

        public ParagraphCollection Paragraphs { get; private set; }

        /// <summary>
        /// Each read builds a new read-only snapshot of the tables present at that moment, so
        /// tables added afterwards do not show up in a list already taken; Spire.Doc's Tables
        /// collection instead stays a live view of the body.
        /// </summary>
        public IList<Table> Tables
        {
            get
            {
                List<Table> list = new List<Table>();
                foreach (DocumentObject o in Children) if (o is Table) list.Add((Table)o);
                return list.AsReadOnly();
            }
        }

        public Paragraph AddParagraph()
        {
            Paragraph p = new Paragraph();
            Paragraphs.Add(p);
            return p;
        }

        public Table AddTable(bool showBorder)
        {
            Table t = new Table(showBorder);
            AddChild(t);
            return t;
        }

        internal void AddChild(DocumentObject o)
        {
            Detach(o);
            o.Owner = this;
            Children.Add(o);
        }

        internal static void Detach(DocumentObject o)
        {
            Body old = o.Owner as Body;
            if (old != null) old.Children.Remove(o);
            o.Owner = null;
        }
    }

    public partial class Section : Body
    {
        internal Section() { HeadersFooters = new HeadersFooters(this); PageSetup = new PageSetup(); }
        public PageSetup PageSetup { get; private set; }
        public HeadersFooters HeadersFooters { get; private set; }
        public Body Body { get { return this; } }
    }

    public partial class HeaderFooter : Body
    {
        internal HeaderFooter(Section section, bool isHeader) { Owner = section; IsHeader = isHeader; }
        public bool IsHeader { get; private set; }
    }

    public partial class HeadersFooters
    {
        internal HeadersFooters(Section section) { Header = new HeaderFooter(section, true); Footer = new HeaderFooter(section, false); }
        public HeaderFooter Header { get; private set; }
        public HeaderFooter Footer { get; private set; }
    }

    /// <summary>Page size and margins in points (A4, Word's default margins).</summary>
    public partial class PageSetup
    {
        public SizeF PageSize { get; set; } = new SizeF(595.3f, 841.9f);
        public float TopMargin { get; set; } = 72f;
        public float BottomMargin { get; set; } = 72f;
        public float LeftMargin { get; set; } = 90f;
        public float RightMargin { get; set; } = 90f;
        public float HeaderDistance { get; set; } = 36f;
        public float FooterDistance { get; set; } = 36f;
        public float ClientWidth { get { return PageSize.Width - LeftMargin - RightMargin; } }
    }

    public partial class SectionCollection : IEnumerable<Section>
    {
        private readonly List<Section> _list = new List<Section>();
        public int Count { get { return _list.Count; } }
        public Section this[int index] { get { return _list[index]; } }
        internal void Add(Section s) { _list.Add(s); }
        internal void Clear() { _list.Clear(); }
        public IEnumerator<Section> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    #region 表格
    public partial class Table : DocumentObject
    {
        internal Table(bool showBorder)
        {
            ShowBorder = showBorder;
            Rows = new TableRowCollection(this);
            TableFormat = new TableFormat();
        }

        public bool ShowBorder { get; set; }
        public TableRowCollection Rows { get; private set; }
        public TableFormat TableFormat { get; private set; }

        public TableCell this[int row, int column] { get { return Rows[row].Cells[column]; } }

        /// <summary>Makes the table rows × columns cells, each cell empty (without a paragraph).</summary>
        public void ResetCells(int rowsNum, int columnsNum)
        {
            Rows.Clear();
            for (int r = 0; r < rowsNum; r++)
            {
                TableRow row = new TableRow(this);
                for (int c = 0; c < columnsNum; c++) row.Cells.Add(new TableCell(row));
                Rows.Add(row);
            }
        }

        public TableRow AddRow()
        {
            int cols = Rows.Count > 0 ? Rows[Rows.Count - 1].Cells.Count : 1;
            TableRow row = new TableRow(this);
            for (int c = 0; c < cols; c++) row.Cells.Add(new TableCell(row));
            Rows.Add(row);
            return row;
        }

        /// <summary>Merges cells startCellIndex..endCellIndex of a row into one.</summary>
        public void ApplyHorizontalMerge(int rowIndex, int startCellIndex, int endCellIndex)
        {
            if (endCellIndex <= startCellIndex) return;
            TableRow row = Rows[rowIndex];
            row.Cells[startCellIndex].CellFormat.HorizontalMerge = CellMerge.Start;
            for (int c = startCellIndex + 1; c <= endCellIndex; c++) row.Cells[c].CellFormat.HorizontalMerge = CellMerge.Continue;
        }

        /// <summary>Merges rows startRowIndex..endRowIndex of a column into one.</summary>
        public void ApplyVerticalMerge(int columnIndex, int startRowIndex, int endRowIndex)
        {
            if (endRowIndex <= startRowIndex) return;
            Rows[startRowIndex].Cells[columnIndex].CellFormat.VerticalMerge = CellMerge.Start;
            for (int r = startRowIndex + 1; r <= endRowIndex; r++) Rows[r].Cells[columnIndex].CellFormat.VerticalMerge = CellMerge.Continue;
        }
    }

    public partial class TableRow : DocumentObject
    {
        internal TableRow(Table table) { Owner = table; Cells = new CellCollection(); RowFormat = new RowFormat(); }
        public CellCollection Cells { get; private set; }
        public RowFormat RowFormat { get; private set; }
        /// <summary>Row height in points.</summary>
        public float Height { get; set; }
        public TableRowHeightType HeightType { get; set; } = TableRowHeightType.AtLeast;
        public bool IsHeader { get; set; }
    }

    public partial class TableCell : Body
    {
        internal TableCell(TableRow row) { Owner = row; CellFormat = new CellFormat(); }
        public CellFormat CellFormat { get; private set; }
        /// <summary>Cell width in points (0: shared evenly).</summary>
        public float Width { get; set; }
        public TableRow OwnerRow { get { return Owner as TableRow; } }
    }

    public partial class TableRowCollection : IEnumerable<TableRow>
    {
        private readonly List<TableRow> _list = new List<TableRow>();
        internal TableRowCollection(Table table) { }
        public int Count { get { return _list.Count; } }
        public TableRow this[int index] { get { return _list[index]; } }
        internal void Add(TableRow row) { _list.Add(row); }
        internal void Clear() { _list.Clear(); }
        public IEnumerator<TableRow> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public partial class CellCollection : IEnumerable<TableCell>
    {
        private readonly List<TableCell> _list = new List<TableCell>();
        public int Count { get { return _list.Count; } }
        public TableCell this[int index] { get { return _list[index]; } }
        internal void Add(TableCell cell) { _list.Add(cell); }
        public IEnumerator<TableCell> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }
    #endregion
}

namespace Spire.Doc.Documents
{
    /// <summary>The paragraphs of a body (tables between them keep their places).</summary>
    public partial class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly Body _body;
        internal ParagraphCollection(Body body) { _body = body; }

        private List<Paragraph> List
        {
            get
            {
                List<Paragraph> list = new List<Paragraph>();
                foreach (DocumentObject o in _body.Children) if (o is Paragraph) list.Add((Paragraph)o);
                return list;
            }
        }

        public int Count { get { return List.Count; } }
        public Paragraph this[int index] { get { return List[index]; } }

        public int Add(Paragraph p)
        {
            _body.AddChild(p);
            return Count - 1;
        }

        /// <summary>Puts the paragraph before the index-th paragraph; a paragraph already in a body is moved, not copied.</summary>
        public void Insert(int index, Paragraph p)
        {
            Body.Detach(p);
            List<Paragraph> list = List;
            int at = index >= list.Count ? _body.Children.Count : _body.Children.IndexOf(list[index]);
            p.Owner = _body;
            _body.Children.Insert(at, p);
        }

        public void Remove(Paragraph p) { if (p.Owner == _body) Body.Detach(p); }

        public void RemoveAt(int index) { Remove(this[index]); }

        public void Clear()
        {
            foreach (Paragraph p in List) Body.Detach(p);
        }

        public IEnumerator<Paragraph> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public partial class Paragraph : DocumentObject
    {
        internal readonly List<ParagraphItem> Items = new List<ParagraphItem>();

        public Paragraph() { Format = new ParagraphFormat(); }
        /// <summary>
        /// The document argument is ignored, so until this paragraph is added to a body its
        /// Document is null; in Spire.Doc a paragraph made with a document belongs to that document
        /// from the start.
        /// </summary>
        public Paragraph(Document doc) : this() { }

        public ParagraphFormat Format { get; private set; }
        /// <summary>The built-in paragraph style applied (null: Normal).</summary>
        public BuiltinStyle? StyleBuiltin { get; internal set; }
        /// <summary>The built-in character style applied to all of the paragraph's text.</summary>
        public BuiltinStyle? CharacterStyleBuiltin { get; internal set; }

        public IList<ParagraphItem> ChildObjects { get { return Items.AsReadOnly(); } }

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (ParagraphItem item in Items) { TextRange r = item as TextRange; if (r != null) sb.Append(r.Text); }
                return sb.ToString();
            }
        }

        public TextRange AppendText(string text)
        {
            TextRange r = new TextRange { Text = text ?? "" };
            Add(r);
            return r;
        }

        public Field AppendField(string fieldName, FieldType type)
        {
            Field f = new Field(fieldName, type);
            Add(f);
            return f;
        }

        public DocPicture AppendPicture(Image image)
        {
            DocPicture pic = new DocPicture(image);
            Add(pic);
            return pic;
        }

        public TableOfContent AppendTOC(int lowerLevel, int upperLevel)
        {
            TableOfContent toc = new TableOfContent(lowerLevel, upperLevel);
            Add(toc);
            return toc;
        }

        /// <summary>A paragraph style sets the paragraph's style; a character style is applied to its text.</summary>
        public void ApplyStyle(BuiltinStyle style)
        {
            if (Style.IsCharacterStyle(style)) CharacterStyleBuiltin = style;
            else StyleBuiltin = style;
        }

        internal void Add(ParagraphItem item)
        {
            item.Owner = this;
            Items.Add(item);
        }

        internal void InsertAfter(ParagraphItem after, ParagraphItem item)
        {
            item.Owner = this;
            Items.Insert(Items.IndexOf(after) + 1, item);
        }
    }

    #region 样式
    public abstract partial class Style
    {
        internal Style(BuiltinStyle builtin) { BuiltinStyle = builtin; Name = builtin.ToString(); CharacterFormat = new CharacterFormat(); }
        public string Name { get; set; }
        public BuiltinStyle BuiltinStyle { get; private set; }
        public CharacterFormat CharacterFormat { get; private set; }

        internal static bool IsCharacterStyle(BuiltinStyle s)
        {
            // Only these four built-ins count as character styles here. Word also treats other
            // styles, such as Hyperlink, Subtle Emphasis and Book Title, as character styles, but
            // this stub files them as paragraph styles.
            return s == BuiltinStyle.Emphasis || s == BuiltinStyle.Strong || s == BuiltinStyle.IntenseEmphasis || s == BuiltinStyle.IntenseReference;
        }

        internal static Style Create(BuiltinStyle s)
        {
            return IsCharacterStyle(s) ? (Style)new CharacterStyle(s) : new ParagraphStyle(s);
        }
    }

    public partial class ParagraphStyle : Style
    {
        internal ParagraphStyle(BuiltinStyle builtin) : base(builtin) { ParagraphFormat = new ParagraphFormat(); }
        public ParagraphFormat ParagraphFormat { get; private set; }
    }

    public partial class CharacterStyle : Style
    {
        internal CharacterStyle(BuiltinStyle builtin) : base(builtin) { }
    }

    public partial class ListStyle : Style
    {
        public ListStyle(Document doc, ListType listType) : base(BuiltinStyle.User) { ListType = listType; Name = "List"; }
        public ListType ListType { get; private set; }
    }

    public partial class ListStyleCollection : IEnumerable<ListStyle>
    {
        private readonly List<ListStyle> _list = new List<ListStyle>();
        public int Count { get { return _list.Count; } }
        public ListStyle this[int index] { get { return _list[index]; } }
        public void Add(ListStyle style) { if (style != null && !_list.Contains(style)) _list.Add(style); }
        public IEnumerator<ListStyle> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }
    #endregion

    /// <summary>A found piece of text (inside one text range).</summary>
    public partial class TextSelection
    {
        private readonly TextRange _range;
        private readonly int _start, _length;

        internal TextSelection(TextRange range, int start, int length) { _range = range; _start = start; _length = length; }

        public string SelectedText { get { return _range.Text.Substring(_start, _length); } }

        /// <summary>The found text as one text range of its own (the range it sits in is split around it).</summary>
        public TextRange GetAsOneRange()
        {
            string text = _range.Text;
            if (_start == 0 && _length == text.Length) return _range;
            Paragraph p = _range.Owner as Paragraph;
            TextRange middle = _range.CloneFormat(text.Substring(_start, _length));
            TextRange after = _range.CloneFormat(text.Substring(_start + _length));
            _range.Text = text.Substring(0, _start);
            if (p != null)
            {
                p.InsertAfter(_range, middle);
                if (after.Text.Length > 0) p.InsertAfter(middle, after);
            }
            return middle;
        }
    }
}

namespace Spire.Doc.Fields
{
    public abstract partial class ParagraphItem : DocumentObject
    {
        public Paragraph OwnerParagraph { get { return Owner as Paragraph; } }
    }

    public partial class TextRange : ParagraphItem
    {
        public TextRange() { CharacterFormat = new CharacterFormat(); }
        public string Text { get; set; } = "";
        public CharacterFormat CharacterFormat { get; private set; }

        internal TextRange CloneFormat(string text)
        {
            TextRange r = new TextRange { Text = text };
            CharacterFormat f = CharacterFormat, c = r.CharacterFormat;
            if (f.FontName != null) c.FontName = f.FontName;
            c.FontSize = f.FontSize;
            c.TextColor = f.TextColor;
            c.BoldValue = f.BoldValue;
            c.ItalicValue = f.ItalicValue;
            return r;
        }
    }

    public partial class Field : TextRange
    {
        /// <summary>
        /// The page and page-count fields always show the fixed text "1" here. Spire.Doc works out
        /// their real values when it lays the document out into pages.
        /// </summary>
        internal Field(string name, FieldType type) { Text = type == FieldType.FieldNumPages || type == FieldType.FieldPage ? "1" : name; Name = name; Type = type; }
        public string Name { get; private set; }
        public FieldType Type { get; private set; }
        public string Code
        {
            get
            {
                switch (Type)
                {
                    case FieldType.FieldPage: return "PAGE";
                    case FieldType.FieldNumPages: return "NUMPAGES";
                    case FieldType.FieldDate: return "DATE";
                    default: return Name;
                }
            }
        }
    }

    /// <summary>A picture; Width and Height in points.</summary>
    public partial class DocPicture : ParagraphItem
    {
        public DocPicture(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                ImageBytes = ms.ToArray();
            }
            float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
            float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
            Width = image.Width * 72f / dpiX;
            Height = image.Height * 72f / dpiY;
        }

        internal DocPicture(byte[] png, float width, float height) { ImageBytes = png; Width = width; Height = height; }

        /// <summary>The picture as PNG bytes.</summary>
        public byte[] ImageBytes { get; private set; }
        public Image Image { get { return Image.FromStream(new MemoryStream(ImageBytes)); } }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    /// <summary>A table of contents over the headings of levels LowerLevel..UpperLevel (filled by UpdateTableOfContents).</summary>
    public partial class TableOfContent : ParagraphItem
    {
        internal TableOfContent(int lower, int upper) { LowerLevel = lower; UpperLevel = upper; Entries = new List<KeyValuePair<int, string>>(); }
        public int LowerLevel { get; private set; }
        public int UpperLevel { get; private set; }
        internal List<KeyValuePair<int, string>> Entries { get; private set; }
        public string Code { get { return "TOC \\o \"" + LowerLevel + "-" + UpperLevel + "\" \\h \\z \\u"; } }
    }
}
