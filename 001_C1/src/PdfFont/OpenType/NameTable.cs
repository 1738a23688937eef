namespace C1.PdfFont.OpenType
{
    /// <summary>The 'name' table: the naming records of the font.</summary>
    internal class NameTable : TableMember
    {
        /// <summary>0, or 1 when language-tag records follow the name records.</summary>
        public ushort Format { get; private set; }

        /// <summary>Offset of the string storage from the start of the table.</summary>
        public ushort StringOffset { get; private set; }

        /// <summary>The name records: platform, encoding, language, name id, length, offset.</summary>
        public ushort[][] NameRecords { get; private set; }

        /// <summary>
        /// Creates a name table for the reader's position, or null when its format is neither 0
        /// nor 1. The reader is left where it was.
        /// </summary>
        public static NameTable CreateInstance(FontSourceReader reader)
        {
            long offset = reader.Offset;
            ushort format = reader.GetUShort();
            reader.Offset = offset;
            return format <= 1 ? new NameTable() : null;
        }

        /// <summary>Reads the table header and its name records.</summary>
        public override void Parser(FontSourceReader reader)
        {
            Format = reader.GetUShort();
            ushort count = reader.GetUShort();
            StringOffset = reader.GetUShort();
            NameRecords = new ushort[count][];
            for (int i = 0; i < count; i++)
            {
                NameRecords[i] = new ushort[6];
                for (int j = 0; j < 6; j++)
                {
                    NameRecords[i][j] = reader.GetUShort();
                }
            }
        }
    }
}
