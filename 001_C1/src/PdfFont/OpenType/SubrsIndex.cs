namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// A local (Private DICT) or global subroutine INDEX of charstrings.
    /// </summary>
    internal class SubrsIndex : Index
    {
        private int charstringType;

        /// <summary>Creates the INDEX at the given offset for charstrings of the given type (1 or 2).</summary>
        public SubrsIndex(long startOffset, int charstringType)
            : base(startOffset)
        {
            this.charstringType = charstringType;
        }

        /// <summary>
        /// Gets the subroutine that callsubr or callgsubr names by the given number, or null when
        /// there is none. Type 2 charstrings give the number less a bias of 107, 1131 or 32768,
        /// by the number of subroutines (a negative number arrives wrapped round as a ushort).
        /// </summary>
        public byte[] GetSubrs(FontSourceReader reader, ushort index)
        {
            int bias = charstringType == 1 ? 0 : Count < 1240 ? 107 : Count < 33900 ? 1131 : 32768;
            ushort number = (ushort)(index + bias);
            if (number >= Count)
            {
                return null;
            }

            return GetData(reader, number);
        }
    }
}
