/*
 * A private dictionary that also locates its local subroutines. The Subrs operand is an offset
 * from this dict's own start, and the subroutine index is parsed on first use and kept.
 */
namespace C1.PdfFont.OpenType
{
    class Private : Dict
    {
        int charstringType;
        SubrsIndex subrs;

        public Private(long startOffset, int length, int charstringType)
            : base(startOffset, length)
        {
            this.charstringType = charstringType;
        }

        public byte[] GetSubrs(FontSourceReader reader, ushort index)
        {
            if (subrs == null)
            {
                //get startOffset
                subrs = new SubrsIndex(this.StartOffset + GetInt(OperatorType.Subrs), charstringType);
                //read subrs
                reader.ReadCFFTable(subrs);
            }
            // Later calls reuse the cached index, reading the requested entry through the reader
            // passed in.
            return subrs.GetSubrs(reader, index);
        }
    }
}
