/*
 * Writes primitive values to a stream in the byte order chosen at construction. In big-endian mode
 * each numeric Write gets the value's bytes from BitConverter, reverses them and emits the raw
 * array. Otherwise it calls the little-endian BinaryWriter overload. It mirrors
 * EndianBinaryReader, so integer and floating values written with one flag read back with the same
 * flag.
 */
using System.Text;
using System.IO;
using System;

namespace CSJ2K.Util
{
    internal class EndianBinaryWriter : BinaryWriter
    {
        #region Fields

        /// <summary>
        /// Set only by the two flagged constructors. Otherwise it is false, giving little-endian
        /// output.
        /// </summary>
        private bool _bigEndian;

        #endregion Fields

        #region Constructors

        public EndianBinaryWriter(Stream input)
            : base(input)
        {
        }

        public EndianBinaryWriter(Stream input, Encoding encoding)
            : base(input, encoding)
        {
        }

        public EndianBinaryWriter(Stream input, Encoding encoding, bool bigEndian)
            : base(input, encoding)
        {
            _bigEndian = bigEndian;
        }

        /// <summary>
        /// Big-endian selects BigEndianUnicode for inherited string and char writes, and
        /// little-endian selects UTF-8.
        /// </summary>
        public EndianBinaryWriter(Stream input, bool bigEndian)
            : base(input, bigEndian ? Encoding.BigEndianUnicode : Encoding.UTF8)
        {
            _bigEndian = bigEndian;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Hides rather than overrides BinaryWriter.Write(decimal), so calls through a
        /// BinaryWriter-typed reference bypass the byte-order check.
        /// </summary>
        public void Write(decimal value)
        {
            if (_bigEndian)
            {
                // Big-endian decimal output is not available: callers in that mode get
                // NotImplementedException before anything is written.
                throw new System.NotImplementedException();
            }

            base.Write(value);
        
        }

        public override void Write(double value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                // Write(byte[]) emits the bytes with no length prefix, so the output is exactly
                // the value's size, here 8 bytes.
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(float value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(int value)
        {
            if (_bigEndian)
            {
                // Example: 258 gives 02 01 00 00 on a little-endian host, which is reversed to 00
                // 00 01 02 in the stream.
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(long value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(short value)
        {
            if (_bigEndian)
            {
                // A short takes two bytes, and the same reversal puts the most significant byte
                // first.
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(uint value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(ulong value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        public override void Write(ushort value)
        {
            if (_bigEndian)
            {
                byte[] data = BitConverter.GetBytes(value);
                System.Array.Reverse(data);
                base.Write(data);
            }
            else
            {
                base.Write(value);
            }
        }

        #endregion Methods
    }
}
