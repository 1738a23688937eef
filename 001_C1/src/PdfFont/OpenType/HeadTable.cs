namespace C1.PdfFont.OpenType
{
    /// <summary>The 'head' table: global facts about the font.</summary>
    internal class HeadTable : TableMember
    {
        /// <summary>Font design units in one em (16 to 16384).</summary>
        public ushort UnitsPerEm { get; set; }

        /// <summary>0 for short (Offset16) 'loca' offsets, 1 for long (Offset32) ones.</summary>
        public short IndexToLocFormat { get; set; }

        /// <summary>Reads the table at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            // version, fontRevision, checksumAdjustment, magicNumber, flags
            reader.Offset += 18;
            UnitsPerEm = reader.GetUShort();
            // created, modified, xMin, yMin, xMax, yMax, macStyle, lowestRecPPEM, fontDirectionHint
            reader.Offset += 30;
            IndexToLocFormat = reader.GetShort();
        }
    }
}
