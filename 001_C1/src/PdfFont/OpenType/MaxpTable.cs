namespace C1.PdfFont.OpenType
{
    /// <summary>The 'maxp' table: the number of glyphs.</summary>
    internal class MaxpTable : TableMember
    {
        /// <summary>Number of glyphs in the font.</summary>
        public ushort NumGlyphs { get; set; }

        /// <summary>Reads the table at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            // version (0.5 for CFF outlines, 1.0 for TrueType ones)
            reader.Offset += 4;
            NumGlyphs = reader.GetUShort();
        }
    }
}
