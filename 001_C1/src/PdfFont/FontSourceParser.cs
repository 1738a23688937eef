using C1.PdfFont.Shape;

namespace C1.PdfFont
{

    /// <summary>
    /// function to read out information from the data structure of the font with saving
    /// The abstract class that has.And there is the class which inherits this abstract class
    /// </summary>
    ///
    internal abstract class FontSourceParser
    {

        /// <summary>
        /// Data of the read subject
        /// </summary>
        protected FontSourceReader _reader;

        /// <summary>
        /// Don't use default constructor
        /// </summary>
        private FontSourceParser() { }

        /// <summary>
        /// Store data in field
        /// </summary>
        /// <param name="data">Data of font file</param>
        public FontSourceParser(byte[] data)
        {
            // Every subclass reads through this one reader. Its Offset is shared state, so each
            // table read first moves it to where that read must start.
            _reader = new FontSourceReader(data);
        }

        ///<summary>Get the glyph information for the specified glyph indices.</summary>
        internal abstract C1PathGeometry GetGlyphOutlines(ushort glyphIndex, double fontsize);

        ///<summary>Gets the advance width for the specified glyph index.</summary>
        internal abstract double GetAdvancedWidth(ushort glyphIndex);

    }
}
