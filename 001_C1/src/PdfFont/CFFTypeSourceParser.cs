using C1.PdfFont.OpenType;
using C1.PdfFont.Shape;

namespace C1.PdfFont
{
    ///<summary>Reads the out data according to CFF scheme that is font type</summary>
    internal class CFFTypeSourceParser : FontSourceParser
    {

        /// <summary>
        /// Parsed once in the constructor. All later glyph lookups go through this table.
        /// </summary>
        private CFFTable cffTable;

        private void ReadCFF()
        {

        }

        ///<summary>construction</summary>
        ///<param name="data">data to appoint</param>
        public CFFTypeSourceParser(byte[] data)
            : base(data)
        {
            // The reader covers only the bytes passed in, so offsets inside the CFF data are taken
            // from their start.
            cffTable = new CFFTable();
            cffTable.Parser(_reader);
        }

        ///<summary>Get the GlyphId corresponding to the font PostScript name</summary>
        ///<param name="name">font PostScript name</param>
        ///<returns>GlyphId</returns>
        public ushort GetGlyphId(string name)
        {
            return cffTable.GetGlyphId(name);
        }

        ///<summary>A font of PostScript name to get corresponding to GlyphId</summary>
        ///<param name="code">character code</param>
        ///<returns>PostScript name</returns>
        public string GetGlyphName(ushort code)
        {
            return cffTable.GetGlyphName(code);
        }

        internal override C1PathGeometry GetGlyphOutlines(ushort glyphIndex, double fontsize)
        {
            // fontsize is not used here. The outline comes straight from the charstring index
            // through the same reader.
            return cffTable.Top.CharStringIndex.GetGlyphOutlines(_reader, glyphIndex).Data;
        }

        ///<summary>Whether or not the font uses the CIDFont operator</summary>
        public bool UsesCIDFontOperators { get { return cffTable.UsesCIDFontOperators; } }

        internal override double GetAdvancedWidth(ushort glyphIndex)
        {
            // Divides by 1000 for a 1000-unit em, so a width of 556 becomes 0.556.
            return (cffTable.GetAdvancedWidth(glyphIndex) / 1000d);
        }
    }
}
