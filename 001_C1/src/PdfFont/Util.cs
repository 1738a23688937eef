using System.Globalization;
using System.Text;

namespace C1.PdfFont
{
    /// <summary>
    /// Small conversions used while reading font data.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// Parses a number written with '.' as the decimal point and an optional exponent, such as
        /// "-1.5E-3".
        /// </summary>
        public static double ParseDouble(string value)
        {
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns a 4-byte tag read as a big-endian number back into its four characters, so
        /// 0x4F54544F gives "OTTO".
        /// </summary>
        public static string IntToString(uint value)
        {
            StringBuilder tag = new StringBuilder(4);
            for (int shift = 24; shift >= 0; shift -= 8)
            {
                tag.Append((char)((value >> shift) & 0xFF));
            }

            return tag.ToString();
        }
    }
}
