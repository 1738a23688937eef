namespace C1.PdfFont.OpenType
{
    /// <summary>One entry of the table directory: a table's tag, checksum, place and size.</summary>
    internal class TableRecord : TableMember
    {
        /// <summary>Checksum of the table.</summary>
        public uint CheckSum { get; set; }

        /// <summary>Offset of the table from the start of the font file.</summary>
        public uint Offset { get; set; }

        /// <summary>Length of the table in bytes.</summary>
        public uint Length { get; set; }

        /// <summary>Reads the 16-byte record at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            TableName = Util.IntToString(reader.GetULong());
            CheckSum = reader.GetULong();
            Offset = reader.GetULong();
            Length = reader.GetULong();
        }
    }
}
