namespace C1.PdfFont.OpenType
{
    /// <summary>The 'hmtx' table: the advance width of each glyph.</summary>
    internal class HmtxTable : TableMember
    {
        private ushort[] advanceWidths;

        /// <summary>Number of advance widths, from 'hhea'. Set before <see cref="Parser"/>.</summary>
        public ushort NumberOfHMetrics { get; set; }

        /// <summary>Number of glyphs, from 'maxp'. Set before <see cref="Parser"/>.</summary>
        public ushort NumGlyphs { get; set; }

        /// <summary>Reads the advance widths at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            // Each longHorMetric is an advance width and a left side bearing. The bearings of
            // the glyphs past NumberOfHMetrics follow; they are not needed.
            advanceWidths = new ushort[NumberOfHMetrics];
            for (int i = 0; i < NumberOfHMetrics; i++)
            {
                advanceWidths[i] = reader.GetUShort();
                reader.GetShort();
            }
        }

        /// <summary>
        /// Gets the advance width of a glyph in font units. Glyphs past the last metric share its
        /// width.
        /// </summary>
        public ushort GetAdvanceWidth(ushort gid)
        {
            if (advanceWidths == null || advanceWidths.Length == 0)
            {
                return 0;
            }

            return gid < advanceWidths.Length ? advanceWidths[gid] : advanceWidths[advanceWidths.Length - 1];
        }
    }
}
