/*
 * Font source parser for Type 1 fonts that stores either the raw font bytes or the base font name;
 * it returns no glyph outlines and a zero advance width for every glyph.
 */
namespace C1.PdfImport
{
    internal class Type1FontSourceParser : C1.PdfFont.FontSourceParser
    {
        private byte[] data;
        private string BaseFont;

        internal Type1FontSourceParser(byte[] data)
            : base(data)
        {
            this.data = data;
        }

        internal Type1FontSourceParser(string BaseFont, byte[] data)
            : base(data)
        {
            this.BaseFont = BaseFont;
        }

        internal override C1.PdfFont.Shape.C1PathGeometry GetGlyphOutlines(ushort glyphIndex, double fontsize)
        {
            return null;
        }

        internal override double GetAdvancedWidth(ushort glyphIndex)
        {
            return 0;
        }
    }
}
