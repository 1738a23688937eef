/*
 * Holds a character code as its raw bytes plus an integer ID; it can be built from a byte array, a
 * single byte or a 16-bit value, the last stored high byte first.
 */
namespace C1.PdfImport
{
    using System;
    using System.Linq;
    using System.Text;

    internal class CharIndex
    {
        public CharIndex()
        {

        }
        public CharIndex(byte[] bytes)
        {
            Bytes = bytes;
            ID = Util.GetInt(bytes);
        }

        public CharIndex(byte b)
        {
            Bytes = new byte[] { b };
            ID = b;
        }

        public CharIndex(UInt16 us)
        {
            // BitConverter returns host byte order, so little-endian machines reverse it; 0x0102
            // becomes {0x01, 0x02}.
            if (BitConverter.IsLittleEndian)
                Bytes = BitConverter.GetBytes(us).Reverse().ToArray();
            else
                Bytes = BitConverter.GetBytes(us);

            ID = us;
        }

        /// <summary>
        /// Gets the char bytes.
        /// </summary>
        public byte[] Bytes
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public int ID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether Bytes is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // True only when Bytes is null, as after the parameterless constructor; a
                // zero-length array counts as not empty.
                return Bytes == null;
            }
        }
    }
}
