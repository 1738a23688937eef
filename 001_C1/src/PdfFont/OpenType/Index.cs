namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// A CFF INDEX: a count, an offset size, count + 1 offsets and the data of each element.
    /// </summary>
    internal class Index : CFF
    {
        /// <summary>Creates the INDEX that starts at the given offset of the CFF data.</summary>
        public Index(long startOffset)
            : base(startOffset)
        {
        }

        /// <summary>Number of elements.</summary>
        public int Count { get; private set; }

        /// <summary>
        /// Count + 1 offsets of the elements' data from <see cref="CFF.StartOffset"/>; element i
        /// spans Offsets[i] to Offsets[i + 1].
        /// </summary>
        public long[] Offsets { get; private set; }

        /// <summary>Offset of the first byte after the INDEX, where the next structure starts.</summary>
        public long EndOffset { get; private set; }

        /// <summary>Reads the INDEX at the reader's position (its StartOffset).</summary>
        public override void Parser(FontSourceReader reader)
        {
            Count = reader.GetCard16();
            Offsets = new long[Count + 1];
            if (Count == 0)
            {
                // An empty INDEX is the count alone.
                EndOffset = StartOffset + 2;
                return;
            }

            byte offSize = reader.GetOffSize();
            // The stored offsets count from 1 at the byte before the data, which follows the
            // offset array.
            long dataStart = 3 + (Count + 1) * offSize - 1;
            for (int i = 0; i <= Count; i++)
            {
                Offsets[i] = dataStart + reader.GetOffset(offSize);
            }

            EndOffset = StartOffset + Offsets[Count];
        }

        /// <summary>Gets the length in bytes of an element.</summary>
        public int GetDataLength(ushort index)
        {
            return (int)(Offsets[index + 1] - Offsets[index]);
        }

        /// <summary>Reads the bytes of an element.</summary>
        public byte[] GetData(FontSourceReader reader, ushort index)
        {
            reader.Offset = StartOffset + Offsets[index];
            return reader.GetByteArray(GetDataLength(index));
        }
    }
}
