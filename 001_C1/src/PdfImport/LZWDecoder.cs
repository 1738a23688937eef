using System;
using System.IO;

namespace C1.PdfImport
{
    /// <summary>
    /// Decodes data compressed with the LZWDecode filter (PDF 1.7, 7.4.4): variable-length codes of
    /// 9 to 12 bits, most significant bit first, 256 clears the table, 257 ends the data, and the code
    /// width grows one code early (EarlyChange 1).
    /// </summary>
    internal class LZWDecoder
    {
        const int ClearTable = 256;
        const int EndOfData = 257;
        const int FirstFreeCode = 258;
        const int MaxCodeLength = 12;

        readonly Action<object, ParsingErrorEventArgs> _errorAction;

        /// <summary>
        /// Creates a decoder that reports damaged data through <paramref name="errorAction"/>.
        /// </summary>
        public LZWDecoder(Action<object, ParsingErrorEventArgs> errorAction)
        {
            _errorAction = errorAction;
        }

        /// <summary>
        /// Decodes <paramref name="data"/> into <paramref name="output"/>. Decoding stops at the end-of-data
        /// code or the end of the input; an invalid code is reported and ends the data decoded so far.
        /// </summary>
        public void Decode(byte[] data, Stream output)
        {
            // the table holds each string as its last byte, a link to its prefix and its length
            var suffix = new byte[1 << MaxCodeLength];
            var prefix = new int[1 << MaxCodeLength];
            var length = new int[1 << MaxCodeLength];
            for (int i = 0; i < 256; i++)
            {
                suffix[i] = (byte)i;
                prefix[i] = -1;
                length[i] = 1;
            }
            var buffer = new byte[1 << MaxCodeLength];

            int nextCode = FirstFreeCode;
            int codeLength = 9;
            int previous = -1;
            int bitBuffer = 0, bitCount = 0, position = 0;

            while (true)
            {
                while (bitCount < codeLength && position < data.Length)
                {
                    bitBuffer = (bitBuffer << 8) | data[position++];
                    bitCount += 8;
                }
                if (bitCount < codeLength)
                {
                    break; // input ended without an end-of-data code
                }
                int code = (bitBuffer >> (bitCount - codeLength)) & ((1 << codeLength) - 1);
                bitCount -= codeLength;

                if (code == ClearTable)
                {
                    nextCode = FirstFreeCode;
                    codeLength = 9;
                    previous = -1;
                    continue;
                }
                if (code == EndOfData)
                {
                    break;
                }
                if (code > nextCode || (code == nextCode && previous < 0))
                {
                    Report(string.Format("Invalid LZW code {0} at byte {1}", code, position));
                    break;
                }

                // a code not yet in the table stands for the previous string followed by its own first byte
                int stringCode = code == nextCode ? previous : code;
                int count = length[stringCode];
                for (int c = stringCode, i = count - 1; i >= 0; c = prefix[c], i--)
                {
                    buffer[i] = suffix[c];
                }
                byte first = buffer[0];
                output.Write(buffer, 0, count);
                if (code == nextCode)
                {
                    output.WriteByte(first);
                }

                if (previous >= 0 && nextCode < (1 << MaxCodeLength))
                {
                    suffix[nextCode] = first;
                    prefix[nextCode] = previous;
                    length[nextCode] = length[previous] + 1;
                    nextCode++;
                    if (nextCode + 1 >= (1 << codeLength) && codeLength < MaxCodeLength)
                    {
                        codeLength++;
                    }
                }
                previous = code;
            }
        }

        void Report(string message)
        {
            if (_errorAction != null)
            {
                _errorAction(this, new ParsingErrorEventArgs(new PdfParserException(message)));
            }
        }
    }
}
