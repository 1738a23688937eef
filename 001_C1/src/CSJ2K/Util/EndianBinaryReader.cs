/*
 * Reads primitive values from a stream in either byte order, chosen once at construction and held
 * in _bigEndian. In big-endian mode each numeric read takes the exact byte count with ReadBytes,
 * reverses the array and converts it with BitConverter. Otherwise it falls through to the
 * little-endian BinaryReader implementation. Strings and chars still go through the base class,
 * using either the encoding passed in or the one the bool constructor picks.
 */
using System;
using System.Text;
using System.IO;

namespace CSJ2K.Util
{
    internal class EndianBinaryReader : BinaryReader
    {
        #region Fields

        /// <summary>
        /// Fixed for the reader's lifetime. The two constructors that take no flag leave it false,
        /// so they read little-endian.
        /// </summary>
        private bool _bigEndian;

        #endregion Fields

        #region Constructors

        public EndianBinaryReader(Stream input)
            : base(input)
        {
        }

        public EndianBinaryReader(Stream input, Encoding encoding)
            : base(input, encoding)
        {
        }

        public EndianBinaryReader(Stream input, Encoding encoding, bool bigEndian)
            : base(input, encoding)
        {
            _bigEndian = bigEndian;
        }

        /// <summary>
        /// Pairs the byte order with a text encoding: BigEndianUnicode for big-endian streams and
        /// UTF-8 otherwise. That encoding governs the inherited ReadString and ReadChar.
        /// </summary>
        public EndianBinaryReader(Stream input, bool bigEndian)
            : base(input, bigEndian ? Encoding.BigEndianUnicode : Encoding.UTF8)
        {
            _bigEndian = bigEndian;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Declared without override, so it hides BinaryReader.ReadDecimal rather than overriding
        /// it. A call through a BinaryReader-typed reference runs the base version and ignores the
        /// byte order.
        /// </summary>
        public decimal ReadDecimal()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(16);
                // Reverses the whole 16-byte block, so the four ints come out in reverse order as
                // well as byte-swapped. The last four bytes in the stream become the first element
                // of the decimal's bits array.
                System.Array.Reverse(buffer);
                return new decimal(new int[] {
	            BitConverter.ToInt32(buffer, 0),
	            BitConverter.ToInt32(buffer, 4),
	            BitConverter.ToInt32(buffer, 8),
	            BitConverter.ToInt32(buffer, 12)});
            }

            byte[] data = base.ReadBytes(16);
            return new decimal(new int[] {
	            BitConverter.ToInt32(data, 0),
	            BitConverter.ToInt32(data, 4),
	            BitConverter.ToInt32(data, 8),
	            BitConverter.ToInt32(data, 12)});
        }

        public override double ReadDouble()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(8);
                // Same reverse-then-convert pattern as the integer reads. The reversal relies on
                // BitConverter using the host's little-endian layout.
                System.Array.Reverse(buffer);
                return BitConverter.ToDouble(buffer, 0);
            }

            return base.ReadDouble();
        }

        public override short ReadInt16()
        {
            if (_bigEndian)
            {
                // Example: stream bytes 01 02 are reversed to 02 01, which BitConverter on a
                // little-endian machine reads as 0x0102 = 258.
                byte[] buffer = base.ReadBytes(2);
                System.Array.Reverse(buffer);
                return BitConverter.ToInt16(buffer, 0);
            }

            return base.ReadInt16();
        }

        public override int ReadInt32()
        {
            if (_bigEndian)
            {
                // If the stream ends early, ReadBytes returns a shorter array and BitConverter
                // throws an ArgumentException or a subclass of it. The base path throws
                // EndOfStreamException in that case.
                byte[] buffer = base.ReadBytes(4);
                System.Array.Reverse(buffer);
                return BitConverter.ToInt32(buffer, 0);
            }

            return base.ReadInt32();
        }

        public override long ReadInt64()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(8);
                System.Array.Reverse(buffer);
                return BitConverter.ToInt64(buffer, 0);
            }

            return base.ReadInt64();
        }

        public override float ReadSingle()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(4);
                System.Array.Reverse(buffer);
                return BitConverter.ToSingle(buffer, 0);
            }

            return base.ReadSingle();
        }

        public override ushort ReadUInt16()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(2);
                System.Array.Reverse(buffer);
                return BitConverter.ToUInt16(buffer, 0);
            }

            return base.ReadUInt16();
        }

        public override uint ReadUInt32()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(4);
                System.Array.Reverse(buffer);
                return BitConverter.ToUInt32(buffer, 0);
            }

            return base.ReadUInt32();
        }

        public override ulong ReadUInt64()
        {
            if (_bigEndian)
            {
                byte[] buffer = base.ReadBytes(8);
                System.Array.Reverse(buffer);
                return BitConverter.ToUInt64(buffer, 0);
            }

            return base.ReadUInt64();
        }

        #endregion Methods
    }
}
