using System;
using System.Globalization;
using System.IO;
using C1.Win.Interop;

namespace C1.PdfImport
{
    /// <summary>
    /// Small helpers shared by the parser: numbers, streams and geometry.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// Reads the bytes as one big-endian unsigned number (a character code or a glyph index).
        /// </summary>
        public static int GetInt(byte[] bytes)
        {
            int value = 0;
            foreach (var b in bytes)
            {
                value = (value << 8) | b;
            }
            return value;
        }

        /// <summary>
        /// Converts a PDF number (a token, a boxed number or an indirect object holding one) to a double.
        /// </summary>
        /// <exception cref="FormatException">The value is not a number.</exception>
        public static double ParseDouble(object value)
        {
            double d;
            if (!TryParseDouble(value, out d))
            {
                throw new FormatException(string.Format("'{0}' is not a number", value));
            }
            return d;
        }

        /// <summary>
        /// Converts a PDF number (a token, a boxed number or an indirect object holding one) to a double;
        /// returns false when the value is not a number.
        /// </summary>
        public static bool TryParseDouble(object value, out double result)
        {
            value = PdfObject.Dereference(value);
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    result = 0;
                    return false;
                }
            }
            var s = value as string;
            if (s == null)
            {
                result = 0;
                return false;
            }
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Copies the rest of one stream into another.
        /// </summary>
        public static void CopyTo(Stream source, Stream destination)
        {
            var buffer = new byte[81920];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Returns the bounds of a rectangle after a transformation: the box around its four transformed corners.
        /// </summary>
        public static Rect GetBoundingRect(Rect rect, Matrix matrix)
        {
            var p1 = matrix.Transform(new Point(rect.X, rect.Y));
            var p2 = matrix.Transform(new Point(rect.X + rect.Width, rect.Y));
            var p3 = matrix.Transform(new Point(rect.X, rect.Y + rect.Height));
            var p4 = matrix.Transform(new Point(rect.X + rect.Width, rect.Y + rect.Height));
            var minX = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
            var minY = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
            var maxX = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
            var maxY = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }
    }
}
