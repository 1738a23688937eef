using System;
using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// Decodes CCITT facsimile data (the CCITTFaxDecode filter, PDF 1.7, 7.4.6): ITU-T T.4 one-dimensional
    /// (Group 3, K = 0), T.4 mixed one- and two-dimensional (Group 3, K &gt; 0) and T.6 (Group 4, K &lt; 0).
    /// End-of-line codes and fill bits are skipped where present. The result has one bit a pixel, the first
    /// pixel in the most significant bit, rows padded to whole bytes, 1 for black.
    /// </summary>
    internal class CCITTFaxDecoder
    {
        // ITU-T T.4 code tables: the code of run length i (terminating codes), then of 64 * (i + 1) (make-up codes)
        static readonly string[] WhiteTerminating =
        {
            "00110101", "000111", "0111", "1000", "1011", "1100", "1110", "1111",
            "10011", "10100", "00111", "01000", "001000", "000011", "110100", "110101",
            "101010", "101011", "0100111", "0001100", "0001000", "0010111", "0000011", "0000100",
            "0101000", "0101011", "0010011", "0100100", "0011000", "00000010", "00000011", "00011010",
            "00011011", "00010010", "00010011", "00010100", "00010101", "00010110", "00010111", "00101000",
            "00101001", "00101010", "00101011", "00101100", "00101101", "00000100", "00000101", "00001010",
            "00001011", "01010010", "01010011", "01010100", "01010101", "00100100", "00100101", "01011000",
            "01011001", "01011010", "01011011", "01001010", "01001011", "00110010", "00110011", "00110100"
        };
        static readonly string[] WhiteMakeUp =
        {
            "11011", "10010", "010111", "0110111", "00110110", "00110111", "01100100", "01100101",
            "01101000", "01100111", "011001100", "011001101", "011010010", "011010011", "011010100", "011010101",
            "011010110", "011010111", "011011000", "011011001", "011011010", "011011011", "010011000", "010011001",
            "010011010", "011000", "010011011"
        };
        static readonly string[] BlackTerminating =
        {
            "0000110111", "010", "11", "10", "011", "0011", "0010", "00011",
            "000101", "000100", "0000100", "0000101", "0000111", "00000100", "00000111", "000011000",
            "0000010111", "0000011000", "0000001000", "00001100111", "00001101000", "00001101100", "00000110111", "00000101000",
            "00000010111", "00000011000", "000011001010", "000011001011", "000011001100", "000011001101", "000001101000", "000001101001",
            "000001101010", "000001101011", "000011010010", "000011010011", "000011010100", "000011010101", "000011010110", "000011010111",
            "000001101100", "000001101101", "000011011010", "000011011011", "000001010100", "000001010101", "000001010110", "000001010111",
            "000001100100", "000001100101", "000001010010", "000001010011", "000000100100", "000000110111", "000000111000", "000000100111",
            "000000101000", "000001011000", "000001011001", "000000101011", "000000101100", "000001011010", "000001100110", "000001100111"
        };
        static readonly string[] BlackMakeUp =
        {
            "0000001111", "000011001000", "000011001001", "000001011011", "000000110011", "000000110100", "000000110101", "0000001101100",
            "0000001101101", "0000001001010", "0000001001011", "0000001001100", "0000001001101", "0000001110010", "0000001110011", "0000001110100",
            "0000001110101", "0000001110110", "0000001110111", "0000001010010", "0000001010011", "0000001010100", "0000001010101", "0000001011010",
            "0000001011011", "0000001100100", "0000001100101"
        };
        // make-up codes of 1792 to 2560, the same for both colours
        static readonly string[] ExtendedMakeUp =
        {
            "00000001000", "00000001100", "00000001101", "000000010010", "000000010011", "000000010100", "000000010101",
            "000000010110", "000000010111", "000000011100", "000000011101", "000000011110", "000000011111"
        };

        // two-dimensional coding modes
        const int Pass = 10, Horizontal = 11, Extension = 12;
        static readonly Dictionary<int, int> Modes = new Dictionary<int, int>
        {
            { Key("0001"), Pass }, { Key("001"), Horizontal }, { Key("0000001"), Extension },
            { Key("1"), 0 }, { Key("011"), 1 }, { Key("000011"), 2 }, { Key("0000011"), 3 },
            { Key("010"), -1 }, { Key("000010"), -2 }, { Key("0000010"), -3 }
        };
        static readonly Dictionary<int, int> WhiteRuns = CreateRunTable(WhiteTerminating, WhiteMakeUp);
        static readonly Dictionary<int, int> BlackRuns = CreateRunTable(BlackTerminating, BlackMakeUp);

        const int EndOfLine = 1; // the 12-bit code 000000000001

        readonly int _fillOrder;
        readonly int _width;
        readonly int _height;
        bool _align;

        // the input bits
        byte[] _data;
        int _bitPosition;

        /// <summary>
        /// Creates a decoder for images <paramref name="width"/> pixels wide.
        /// </summary>
        /// <param name="fillOrder">1 when the first bit of the data is the most significant bit of a byte, 2 when it is the least.</param>
        /// <param name="width">The columns of the image.</param>
        /// <param name="height">The rows of the image.</param>
        public CCITTFaxDecoder(int fillOrder, int width, int height)
        {
            _fillOrder = fillOrder;
            _width = width;
            _height = height;
        }

        /// <summary>
        /// Sets whether each encoded row starts on a byte boundary (the EncodedByteAlign parameter).
        /// </summary>
        public void setAlign(bool align)
        {
            _align = align;
        }

        /// <summary>
        /// Decodes one-dimensional T.4 data (K = 0) into <paramref name="outBuf"/>.
        /// </summary>
        /// <param name="outBuf">Receives the packed rows.</param>
        /// <param name="data">The encoded data.</param>
        /// <param name="startX">The byte of <paramref name="data"/> at which the encoded data starts.</param>
        /// <param name="height">The rows to decode.</param>
        public void decodeT41D(byte[] outBuf, byte[] data, int startX, int height)
        {
            Decode(outBuf, data, startX, height, 0);
        }

        /// <summary>
        /// Decodes mixed one- and two-dimensional T.4 data (K &gt; 0) into <paramref name="outBuf"/>.
        /// </summary>
        public void decodeT42D(byte[] outBuf, byte[] data, int startX, int height)
        {
            Decode(outBuf, data, startX, height, 1);
        }

        /// <summary>
        /// Decodes T.6 data (K &lt; 0) into <paramref name="outBuf"/>.
        /// </summary>
        public void decodeT6(byte[] outBuf, byte[] data, int startX, int height)
        {
            Decode(outBuf, data, startX, height, -1);
        }

        /// <summary>
        /// Decodes rows until <paramref name="height"/> rows are done, the data ends or an end-of-block comes;
        /// rows already decoded stay in <paramref name="outBuf"/> when invalid data throws.
        /// </summary>
        void Decode(byte[] outBuf, byte[] data, int offset, int height, int k)
        {
            _data = data;
            _bitPosition = offset * 8;
            int stride = (_width + 7) / 8;
            if (height <= 0)
            {
                height = _height;
            }

            // changing elements: the positions where the colour changes, the first one to black;
            // each list ends with the width repeated so that b1 and b2 always exist
            var reference = new int[_width + 8];
            var coding = new int[_width + 8];
            reference[0] = reference[1] = reference[2] = _width;

            for (int row = 0; row < height && row * stride < outBuf.Length; row++)
            {
                // fill bits before an end-of-line make it end on a byte boundary; without one, an aligned row
                // starts on the next byte boundary
                bool endOfLine = SkipEndOfLine();
                if (!endOfLine && _align)
                {
                    _bitPosition = (_bitPosition + 7) & ~7;
                }
                if (endOfLine && (PeekBits(12) == EndOfLine || SkipEndOfLine()))
                {
                    break; // two end-of-lines end the block
                }
                // in mixed coding a tag bit tells a 1-D row (1) from a 2-D row (0)
                bool twoDimensional = k < 0 || (k > 0 && ReadBits(1) == 0);
                if (_bitPosition >= _data.Length * 8)
                {
                    break;
                }

                int count = twoDimensional ? DecodeRow2D(reference, coding) : DecodeRow1D(coding);
                FillRow(outBuf, row * stride, coding, count);

                var swap = reference;
                reference = coding;
                coding = swap;
            }
        }

        /// <summary>
        /// Decodes a row of alternating white and black runs; returns the number of changing elements.
        /// </summary>
        int DecodeRow1D(int[] coding)
        {
            int count = 0;
            int a0 = 0;
            bool black = false;
            while (a0 < _width)
            {
                a0 = Math.Min(a0 + ReadRun(black), _width);
                coding[count++] = a0;
                black = !black;
            }
            coding[count] = coding[count + 1] = coding[count + 2] = _width;
            return count;
        }

        /// <summary>
        /// Decodes a row coded against the reference row (T.4, 4.2.1.3); returns the number of changing elements.
        /// </summary>
        int DecodeRow2D(int[] reference, int[] coding)
        {
            int count = 0;
            int a0 = -1; // the imaginary white element before the first pixel
            bool black = false;
            int i = 0; // the changing element of the reference row at which b1 is searched
            while (a0 < _width)
            {
                // b1: the first change on the reference row right of a0 to the colour opposite a0's;
                // changes at even indexes turn to black
                i = black ? (i | 1) : (i & ~1);
                while (reference[i] <= a0 && reference[i] < _width)
                {
                    i += 2;
                }
                int b1 = reference[i];
                int b2 = reference[i + 1];

                int mode = ReadCode(Modes, 7);
                switch (mode)
                {
                    case Pass:
                        a0 = b2;
                        break;
                    case Horizontal:
                        int start = Math.Max(a0, 0);
                        int a1 = Math.Min(start + ReadRun(black), _width);
                        int a2 = Math.Min(a1 + ReadRun(!black), _width);
                        coding[count++] = a1;
                        coding[count++] = a2;
                        a0 = a2;
                        break;
                    case Extension:
                        throw new PdfParserException("Uncompressed CCITT mode is not supported");
                    default:
                        int a = Math.Min(Math.Max(b1 + mode, Math.Max(a0, 0)), _width);
                        coding[count++] = a;
                        a0 = a;
                        black = !black;
                        if (mode < 0 && i > 1)
                        {
                            i -= 2; // a1 left of b1 may lie before earlier reference changes
                        }
                        break;
                }
            }
            coding[count] = coding[count + 1] = coding[count + 2] = _width;
            return count;
        }

        /// <summary>
        /// Sets the black pixels of a row: those from each even changing element up to the next one.
        /// </summary>
        void FillRow(byte[] outBuf, int rowStart, int[] coding, int count)
        {
            for (int c = 0; c < count; c += 2)
            {
                int end = c + 1 < count ? coding[c + 1] : _width;
                for (int x = coding[c]; x < end; x++)
                {
                    outBuf[rowStart + (x >> 3)] |= (byte)(0x80 >> (x & 7));
                }
            }
        }

        /// <summary>
        /// Reads make-up codes and the terminating code of one run.
        /// </summary>
        int ReadRun(bool black)
        {
            var table = black ? BlackRuns : WhiteRuns;
            int run = 0;
            while (true)
            {
                int length = ReadCode(table, 13);
                run += length;
                if (length < 64)
                {
                    return run;
                }
            }
        }

        /// <summary>
        /// Reads bits until they form a code of the table.
        /// </summary>
        int ReadCode(Dictionary<int, int> table, int maxLength)
        {
            int code = 0;
            for (int length = 1; length <= maxLength; length++)
            {
                if (_bitPosition >= _data.Length * 8)
                {
                    throw new PdfParserException("CCITT data ends within a row");
                }
                code = (code << 1) | ReadBits(1);
                int value;
                if (table.TryGetValue((length << 16) | code, out value))
                {
                    return value;
                }
            }
            throw new PdfParserException("Invalid CCITT code at bit " + (_bitPosition - maxLength));
        }

        /// <summary>
        /// Skips the fill bits and the end-of-line code before a T.4 row, where the data has them;
        /// returns whether it found an end-of-line.
        /// </summary>
        bool SkipEndOfLine()
        {
            int start = _bitPosition;
            if (_align)
            {
                // aligned data: fill bits make the end-of-line end on a byte boundary, so whole bytes
                // 00 ... 00 01 follow the boundary
                _bitPosition = (start + 7) & ~7;
                int value;
                while ((value = ReadBits(8)) == 0 && _bitPosition < _data.Length * 8)
                {
                }
                if (value == 1 && _bitPosition - start >= 12)
                {
                    return true;
                }
                _bitPosition = start;
                return false;
            }
            while (PeekBits(12) == 0 && _bitPosition < _data.Length * 8)
            {
                _bitPosition++;
            }
            if (PeekBits(12) == EndOfLine)
            {
                _bitPosition += 12;
                return true;
            }
            _bitPosition = start;
            return false;
        }

        int PeekBits(int count)
        {
            int position = _bitPosition;
            int value = ReadBits(count);
            _bitPosition = position;
            return value;
        }

        /// <summary>
        /// Reads bits, most significant first; bits past the end of the data read as 0.
        /// </summary>
        int ReadBits(int count)
        {
            int value = 0;
            for (int n = 0; n < count; n++)
            {
                int bit = 0;
                int index = _bitPosition >> 3;
                if (index < _data.Length)
                {
                    int shift = _fillOrder == 2 ? _bitPosition & 7 : 7 - (_bitPosition & 7);
                    bit = (_data[index] >> shift) & 1;
                }
                value = (value << 1) | bit;
                _bitPosition++;
            }
            return value;
        }

        static int Key(string code)
        {
            return (code.Length << 16) | Convert.ToInt32(code, 2);
        }

        static Dictionary<int, int> CreateRunTable(string[] terminating, string[] makeUp)
        {
            var table = new Dictionary<int, int>();
            for (int i = 0; i < terminating.Length; i++)
            {
                table.Add(Key(terminating[i]), i);
            }
            for (int i = 0; i < makeUp.Length; i++)
            {
                table.Add(Key(makeUp[i]), 64 * (i + 1));
            }
            for (int i = 0; i < ExtendedMakeUp.Length; i++)
            {
                table.Add(Key(ExtendedMakeUp[i]), 1792 + 64 * i);
            }
            return table;
        }
    }
}
