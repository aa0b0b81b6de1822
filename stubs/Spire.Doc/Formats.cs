// Stand-in for Spire.Doc's formatting objects: character, paragraph, border, table, row and cell formats (what 027 and 030 set, kept for the .docx writer).
using System.Drawing;
using Spire.Doc.Documents;

namespace Spire.Doc.Formatting
{
    public partial class CharacterFormat
    {
        private Font _font;
        internal bool? BoldValue;
        internal bool? ItalicValue;

        /// <summary>Setting the font sets FontName and FontSize.</summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; if (value != null) { FontName = value.Name; FontSize = value.SizeInPoints; } }
        }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public bool Bold { get { return BoldValue ?? false; } set { BoldValue = value; } }
        public bool Italic { get { return ItalicValue ?? false; } set { ItalicValue = value; } }

        internal bool IsEmpty { get { return FontName == null && FontSize <= 0 && TextColor.IsEmpty && BoldValue == null && ItalicValue == null; } }
    }

    public partial class Border
    {
        public BorderStyle BorderType { get; set; } = BorderStyle.None;
        public Color Color { get; set; } = Color.Black;
        public float LineWidth { get; set; } = 0.75f;
        public float Space { get; set; } = 1f;
    }

    public partial class Borders
    {
        /// <summary>
        /// Only the four outer sides exist here, while the Spire.Doc Borders also has Horizontal
        /// and Vertical for the inner lines.
        /// </summary>
        public Border Top { get; } = new Border();
        public Border Bottom { get; } = new Border();
        public Border Left { get; } = new Border();
        public Border Right { get; } = new Border();
    }

    public partial class ParagraphFormat
    {
        internal HorizontalAlignment? AlignmentValue;
        public HorizontalAlignment HorizontalAlignment { get { return AlignmentValue ?? HorizontalAlignment.Left; } set { AlignmentValue = value; } }
        public Borders Borders { get; } = new Borders();
        public float BeforeSpacing { get; set; }
        public float AfterSpacing { get; set; }
    }

    public partial class RowFormat
    {
        public Color BackColor { get; set; } = Color.Empty;
    }

    public partial class TableFormat
    {
        /// <summary>Indent from the left margin, in points.</summary>
        public float LeftIndent { get; set; }
        public Borders Borders { get; } = new Borders();
    }

    public partial class CellFormat
    {
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Top;
        public Color BackColor { get; set; } = Color.Empty;
        public CellMerge HorizontalMerge { get; set; }
        public CellMerge VerticalMerge { get; set; }
    }
}
