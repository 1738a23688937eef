namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// The CharStrings INDEX: a Type 2 charstring for each glyph, with what running one needs.
    /// </summary>
    internal class CharStringsIndex : Index
    {
        /// <summary>Creates the INDEX at the given offset.</summary>
        public CharStringsIndex(long startOffset, SubrsIndex globalSubrs)
            : base(startOffset)
        {
            GlobalSubrs = globalSubrs;
        }

        /// <summary>The global subroutines.</summary>
        public SubrsIndex GlobalSubrs { get; private set; }

        /// <summary>The Private DICTs: one, or one per Font DICT of a CID font.</summary>
        public Private[] Privates { get; set; }

        /// <summary>For a CID font, the Font DICT of each glyph; null otherwise.</summary>
        public byte[] FDSelect { get; set; }

        /// <summary>Gets the Private DICT that a glyph's charstring uses.</summary>
        public Private GetPrivate(ushort gid)
        {
            int fd = FDSelect != null && gid < FDSelect.Length ? FDSelect[gid] : 0;
            return fd < Privates.Length ? Privates[fd] : null;
        }

        /// <summary>
        /// Runs the charstring of a glyph. Its <see cref="CharString.Data"/> is the outline in
        /// font units with y pointing down, empty for a glyph out of range.
        /// </summary>
        /// <param name="reader">reader of the CFF data</param>
        /// <param name="gid">glyph index</param>
        public CharString GetGlyphOutlines(FontSourceReader reader, ushort gid)
        {
            CharString charString = new CharString(reader, GetPrivate(gid), GlobalSubrs);
            if (gid < Count)
            {
                charString.Parser(GetData(reader, gid));
            }

            return charString;
        }
    }
}
