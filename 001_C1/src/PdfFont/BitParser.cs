/*
 * Converts between a byte and arrays of its bits. ToBits and ToByte(byte[], offset, count) put the
 * least significant bit first, while ToByte(int[]) puts the most significant bit first.
 */
namespace C1.PdfFont
{
    internal class BitParser
    {
        public static byte[] ToBits(byte b)
        {
            int length = 8;
            // Entry i holds bit i. For example, 6 gives {0,1,1,0,0,0,0,0}.
            byte[] bits = new byte[length];

            for (int i = 0; i < length; i++)
            {
                bits[i] = (byte)((b >> i) & 1);
            }

            return bits;
        }

        public static byte ToByte(int[] bits)
        {
            byte b = 0;

            for (int i = 0; i < bits.Length; i++)
            {
                b |= (byte)(bits[i] << (bits.Length - i - 1));
            }

            return b;
        }

        internal static byte ToByte(byte[] bits, int offset, int count)
        {
            byte b = 0;
            int pow = 1;
            // Weights are 1, 2, 4 and so on from offset onward. For the bits of 6, offset 1 and
            // count 2 give 1*1 + 1*2 = 3.
            for (int i = 0; i < count; i++)
            {
                b += (byte)(bits[offset + i] * pow);
                pow *= 2;
            }

            return b;
        }

        internal static bool GetBit(int n, byte bit)
        {
            return (n & (1 << bit)) != 0;
        }
    }
}
