namespace C1.PdfFont
{

    /// <summary>OffsetTable is Scaler Type and has information on the number of tables, to identify the structure as TableDirectory to refer to Table externally.</summary>
    internal class OffsetTable : FontSourceMember
    {

        ///<summary>Create an instance of OffsetTable</summary>
        public OffsetTable() { }

        ///<summary>Version Number (Type)</summary>
        public ushort MajorVersion { get; set; }

        ///<summary>Sub Version Number (Type)</summary>
        public ushort MinorVersion { get; set; }

        ///<summary>表数</summary>
        public ushort NumTables { get; set; }

        ///<summary>Includes (as a power of 2) the highest bit power less than or equal to numTables, multiply the sum by 16 (TableRecord size).</summary>
        public ushort SearchRange { get; set; }

        ///<summary>Finding show how many times (log 2 of the number of prominent)numTables.</summary>
        public ushort EntrySelector { get; set; }

        ///<summary>numTables x 16 - (16 * searchRange), is the searchRange is known that is a simple subtraction.</summary>
        public ushort RangeShift { get; set; }

        ///<summary>If YES CFF table within the OpenType font / F ones.</summary>
        public bool HasCFFData { get; set; }

        public override void Parser(FontSourceReader reader)
        {
            // The first four bytes are read twice. First they are read as a tag, compared as text
            // with "OTTO" to detect CFF outlines. After rewinding, they are read again as the two
            // version fields.
            long offset = reader.Offset;
            HasCFFData = Util.IntToString(reader.GetULong()) == "OTTO";
            reader.Offset = offset;
            MajorVersion = reader.GetUShort();
            MinorVersion = reader.GetUShort();
            NumTables = reader.GetUShort();
            SearchRange = reader.GetUShort();
            EntrySelector = reader.GetUShort();
            // Six ushorts, 12 bytes in all, leave the reader at the first table record.
            RangeShift = reader.GetUShort();
        }

    }

}
