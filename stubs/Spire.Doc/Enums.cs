// Stand-in for Spire.Doc: the enums that 027 and 030 use (file formats, field types, built-in styles, alignments, borders, lists, row heights).
namespace Spire.Doc
{
    public enum FileFormat { Auto, Doc, Docx, Docx2010, Docx2013, Rtf, Txt, Html, PDF }

    /// <summary>
    /// Holds only five field types; Spire.Doc's FieldType also has others, such as FieldMergeField
    /// and FieldIf.
    /// </summary>
    public enum FieldType { FieldNone, FieldPage, FieldNumPages, FieldDate, FieldTOC }
}

namespace Spire.Doc.Documents
{
    public enum BuiltinStyle
    {
        Normal, Heading1, Heading2, Heading3, Heading4, Heading5, Heading6, Heading7, Heading8, Heading9,
        Title, Subtitle, Quote, IntenseQuote, Header, Footer, Emphasis, Strong, IntenseEmphasis, IntenseReference,
        Toc1, Toc2, Toc3, User
    }

    public enum HorizontalAlignment { Left, Center, Right, Justify }

    public enum VerticalAlignment { Top, Middle, Bottom }

    public enum BorderStyle { None, Single, Thick, Double, Dot, DotDash, Dash, Hairline, Cleared }

    public enum ListType { NoList, Bulleted, Numbered }

    public enum TableRowHeightType { Auto, AtLeast, Exactly }

    public enum CellMerge { None, Start, Continue }
}
