namespace C1.PdfFont
{
    /// <summary>
    /// It defines the structure for the font PathObject shimennu there.
    /// </summary>
    internal class GlyphObject
    {
        /// <summary>
        /// Glyph index.
        /// </summary>
        /// <seealso cref="C1.PdfFont.GlyphObject"/>
        public ushort GlyphIndex { get; set; }

        /// <summary>
        /// Re-sizing of the contour information specified by the FontSize.
        /// </summary>
        /// <seealso cref="C1.PdfFont.GlyphObject"/>
        public Shape.C1PathGeometry Outlines { get; set; }

        /// <summary>
        /// Font size.
        /// </summary>
        /// <seealso cref="C1.PdfFont.GlyphObject"/>
        public double FontSize { get; set; }
    }
}
