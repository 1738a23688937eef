namespace C1.PdfFont.OpenType
{
    /// <summary>The 'loca' table: where each glyph starts in the 'glyf' table.</summary>
    internal class LocaTable : TableMember
    {
        /// <summary>Number of glyphs, from 'maxp'. Set before <see cref="Parser"/>.</summary>
        public ushort NumGlyphs { get; set; }

        /// <summary>Offset format, from 'head' (0 short, 1 long). Set before <see cref="Parser"/>.</summary>
        public short IndexToLocFormat { get; set; }

        /// <summary>
        /// NumGlyphs + 1 byte offsets from the start of 'glyf'. Glyph i spans Offsets[i] to
        /// Offsets[i + 1].
        /// </summary>
        public uint[] Offsets { get; private set; }

        /// <summary>Reads the offsets at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            Offsets = new uint[NumGlyphs + 1];
            for (int i = 0; i < Offsets.Length; i++)
            {
                // The short format stores the offset divided by two.
                Offsets[i] = IndexToLocFormat == 0 ? reader.GetUShort() * 2u : reader.GetULong();
            }
        }
    }
}
