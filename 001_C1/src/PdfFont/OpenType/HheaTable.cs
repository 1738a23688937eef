namespace C1.PdfFont.OpenType
{
    /// <summary>The 'hhea' table: the horizontal header.</summary>
    internal class HheaTable : TableMember
    {
        /// <summary>Number of advance widths in the 'hmtx' table.</summary>
        public ushort NumberOfHMetrics { get; set; }

        /// <summary>Reads the table at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            // version, ascender, descender, lineGap, advanceWidthMax, minLeftSideBearing,
            // minRightSideBearing, xMaxExtent, caretSlopeRise, caretSlopeRun, caretOffset,
            // four reserved values, metricDataFormat
            reader.Offset += 34;
            NumberOfHMetrics = reader.GetUShort();
        }
    }
}
