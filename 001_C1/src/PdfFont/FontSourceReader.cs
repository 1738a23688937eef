using System;
using System.Text;

namespace C1.PdfFont
{

    /// <summary>
    /// Functions to read in various font data format
    /// </summary>
    ///
    internal class FontSourceReader
    {

        /// <summary>
        /// Storage array of font data
        /// </summary>
        private byte[] _data;

        /// <summary>
        /// The current position of the memory buffer
        /// </summary>
        private long _pos;

        /// <summary>The current position of the memory buffer.</summary>
        public long Offset { get { return _pos; } set { _pos = value; } }

        ///<summary>Data at the current position.</summary>
        public byte CurrentData { get { if (_data == null) { throw new Exception("has no data"); } return _data[Offset]; } }

        ///<summary>How many more data that can be read determined flag.</summary>
        public bool IsEnd { get { if (_data == null) { return true; } return Offset >= _data.Length; } }

        ///<summary>Reads the byte who does the array thing [[..]] in the stream.</summary>
        public byte[] GetByteArray(int length)
        {
            // Null data counts as zero bytes available. The length must also fit in what remains
            // after the current position.
            long available = _data == null ? 0 : _data.Length - _pos;
            if (length < 0 || _pos < 0 || length > available)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            byte[] tmp = new byte[length];
            Array.Copy(_data, _pos, tmp, 0, length);
            _pos += length;
            return tmp;
        }

        ///<summary>construction</summary>
        ///<param name="data">Storage array of data</param>
        public FontSourceReader(byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Fills from the last index backwards, turning the font's big-endian bytes into the order
        /// BitConverter reads on little-endian hardware. Bytes 0x01 0x02 become {0x02,0x01}, which
        /// reads as 258. A passed array is filled in place, and slots past len stay as given. If
        /// data runs out, the lower-order slots not yet written keep their prior contents.
        /// </summary>
        private byte[] GetData(int len, byte[] data = null)
        {
            byte[] retData = new byte[len];
            if (data != null)
            {
                retData = data;
            }

            for (int i = len - 1; i >= 0; i--)
            {
                if (IsEnd)
                {
                    return retData;
                }

                retData[i] = _data[_pos++];
            }

            return retData;
        }

        ///<summary>By the original format to read Apps.(8bit)</summary>
        ///<returns>app data read from current position</returns>
        public char GetChar()
        {
            // There is no bounds check here. Each byte value becomes the char with the same code.
            return (char)_data[_pos++];
        }

        ///<summary>By the original format to read Apps.(8bit)</summary>
        ///<returns>data byte read from the current position</returns>
        public byte GetByte()
        {
            return _data[_pos++];
        }

        ///<summary>"uint16" by the original format (16bit positive integer - from 0 to 65535)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public ushort GetUShort()
        {
            byte[] dataBytes = GetData(2, null);

            return BitConverter.ToUInt16(dataBytes, 0);
        }

        ///<summary>"int16" by the original format (16bit - from -32765 to + 32767) to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public short GetShort()
        {
            byte[] dataBytes = GetData(2, null);
            return BitConverter.ToInt16(dataBytes, 0);
        }

        ///<summary>"uint32" by the original format (32bit from 0 to 4294967295)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public uint GetULong()
        {
            byte[] dataBytes = GetData(4, null);
            return BitConverter.ToUInt32(dataBytes, 0);
        }
        ///<summary>"int32" by the original format (32bit from-2147483 465~+2147483647)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public int GetLong()
        {
            byte[] dataBytes = GetData(4, null);
            return BitConverter.ToInt32(dataBytes, 0);
        }

        ///<summary>"longDateTime" by the original format (64bit)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public long GetDateTime()
        {
            byte[] dataBytes = GetData(8, null);
            return BitConverter.ToInt64(dataBytes, 0);
        }

        ///<summary>"Fixed" by the original format to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public float GetFixed()
        {
            // This is 16.16 fixed point: a signed integer part plus an unsigned fraction over
            // 65536. 0x0001 0x8000 gives 1.5, and 0xFFFF 0x8000 gives -0.5.
            float x = this.GetShort();
            x += (this.GetUShort() / 65536f);
            return x;
        }

        ///<summary>"f2Dot14" by the original format to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public float GetF2Dot14()
        {
            // This is 2.14 fixed point, so 0x4000 gives 1.0 and 0xC000 gives -1.0.
            short rdata = this.GetShort();
            return rdata / 16384f;
        }

        ///<summary>Array of the bytes by the original format to read Apps. the length of the array of the header if the 1 byte data is the only thing that it shows</summary>
        ///<returns>app data read from current position</returns>
        public string GetString()
        {
            // A single length byte comes first, so the string holds at most 255 bytes, decoded as
            // UTF-8.
            byte length = GetByte();
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = GetByte();
            }

            return System.Text.Encoding.UTF8.GetString(bytes, 0, length);
        }

        ///<summary>"Card8" by the original format (8bit unsigned)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public byte GetCard8()
        {
            return GetByte();
        }

        ///<summary>"Card16" by the original format (16bit unsigned)to read Apps.</summary>
        ///<returns>app data read from current position</returns>
        public ushort GetCard16()
        {
            return GetUShort();
        }

        ///<summary>Header finding procedure in the CFF font(8,16,24,32bit) To read  app by the original format for a Byte [1..4]</summary>
        ///<param name="offsetSize">The length of the offset(1,2,3,4 byte)</param>
        ///<returns>app data read from current position</returns>
        public uint GetOffset(byte offsetSize)
        {
            // Reads a big-endian offset of 1 to 4 bytes. Any other size throws
            // NotSupportedException.
            switch (offsetSize)
            {
            case 1:
                return GetByte();
            case 2:
                return GetUShort();
            case 3:
                // GetData fills indexes 2 down to 0 and leaves index 3 zero. Bytes 0x01 0x02 0x03
                // therefore read as 0x010203.
                byte[] dataBytes = new byte[4];
                return BitConverter.ToUInt32(GetData(3, dataBytes), 0);
            case 4:
                return GetULong();
            default:
                throw new NotSupportedException();
            }
        }

        ///<summary>"Class 8" the blessed font format to read ap with the original a Byte</summary>
        ///<returns>app data read from current position</returns>
        public byte GetOffSize()
        {
            return GetByte();
        }

        ///<summary>"Class 16" the blessed font format to read ap with the original a Byte</summary>
        ///<returns>app data read from current position</returns>
        public ushort GetSID()
        {
            return GetUShort();
        }

        ///<summary>By the original format to read Apps.(Specify the length)</summary>
        ///<param name="length">Specify the header length</param>
        ///<returns>app data read from current position</returns>
        public string GetString(int length)
        {
            byte[] rdata = GetByteArray(length);
            return Encoding.UTF8.GetString(rdata, 0, rdata.Length);
        }

        ///<summary>In the nonstandard Latinized font Ap to read with the original.</summary>
        ///<param name="isDict">The flag determined data is DICTIONARY</param>
        ///<returns>app data read from current position</returns>
        public object GetOperand(byte b0, bool? isDict = null)
        {
            // b0 is the lead byte, already consumed by the caller. Its value picks the encoding
            // and how many more bytes are read.
            if (b0 == 28)
            {
                var b1 = GetByte();
                var b2 = GetByte();
                // Two bytes form a big-endian signed value, so 0xFF 0x9C gives -100.
                return BitConverter.ToInt16(new byte[] { b2, b1 }, 0);
            }
            else if (b0 == 29)
            {
                var b1 = GetByte();
                var b2 = GetByte();
                var b3 = GetByte();
                var b4 = GetByte();
                // Four bytes form a big-endian signed value.
                return BitConverter.ToInt32(new byte[] { b4, b3, b2, b1 }, 0);
            }
            else if (b0 == 30 && isDict == true)
            {
                bool End = false;
                StringBuilder retString = new StringBuilder();
                do
                {
                    var b1 = GetByte();
                    var bits = BitParser.ToBits(b1);
                    // Bits 4 to 7 are the high nibble, which comes first in the number.
                    var high = BitParser.ToByte(bits, 4, 4);
                    if (high == 15)
                    {
                        End = true;
                        break;
                    }

                    retString.Append(NibbleToString(high));
                    var low = BitParser.ToByte(bits, 0, 4);
                    if (low == 15)
                    {
                        End = true;
                        break;
                    }

                    retString.Append(NibbleToString(low));
                } while (!End);

                return Util.ParseDouble(retString.ToString());
            }
            else if (32 <= b0 && b0 <= 246)
            {
                // One byte covers -107 to 107, so 139 gives 0.
                return (sbyte)(b0 - 139);
            }
            else if (247 <= b0 && b0 <= 250)
            {
                var b1 = GetByte();
                // Two bytes cover 108 to 1131; for example, 247 followed by 0 gives 108.
                return (short)((b0 - 247) * 256 + b1 + 108);
            }
            else if (251 <= b0 && b0 <= 254)
            {
                var b1 = GetByte();
                // Two bytes cover -1131 to -108; for example, 251 followed by 0 gives -108.
                return (short)(-(b0 - 251) * 256 - b1 - 108);
            }
            else if (b0 == 255)
            {
                var b1 = GetByte();
                var b2 = GetByte();
                var b3 = GetByte();
                var b4 = GetByte();
                var d1 = (b1 << 8) | b2;
                var d2 = (b3 << 8) | b4;

                return ((short)d1 + d2 / 65536.0);
            }

            // Any other lead byte returns null without consuming more data. This includes 30 when
            // isDict is not true.
            return null;
        }

        /// <summary>
        /// Maps one nibble of a real number to its text. GetOperand stops at 15 before calling
        /// this, and any other unlisted value returns null.
        /// </summary>
        private string NibbleToString(byte nibble)
        {
            if (nibble == 0)
            {
                return "0";
            }
            else if (nibble == 1)
            {
                return "1";
            }
            else if (nibble == 2)
            {
                return "2";
            }
            else if (nibble == 3)
            {
                return "3";
            }
            else if (nibble == 4)
            {
                return "4";
            }
            else if (nibble == 5)
            {
                return "5";
            }
            else if (nibble == 6)
            {
                return "6";
            }
            else if (nibble == 7)
            {
                return "7";
            }
            else if (nibble == 8)
            {
                return "8";
            }
            else if (nibble == 9)
            {
                return "9";
            }
            else if (nibble == 10)
            {
                return ".";
            }
            else if (nibble == 11)
            {
                return "E";
            }
            else if (nibble == 12)
            {
                return "E-";
            }
            else if (nibble == 13)
            {
                return "Reserved";
            }
            else if (nibble == 14)
            {
                return "-";
            }

            return null;
        }

        /// <summary>
        /// To table to read from the specified position
        /// </summary>
        /// <param name="table">
        /// Class managed to read out from the address
        /// OpenType font and the font CFF type is subject to
        /// </param>
        internal void ReadCFFTable(OpenType.CFF table)
        {
            // Seeks to the table's own start first, so Parser need not care where the reader was
            // left.
            Offset = table.StartOffset;
            table.Parser(this);
        }
    }
}
