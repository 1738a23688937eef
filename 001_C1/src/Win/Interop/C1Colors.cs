using System.Drawing;

namespace C1.Win.Interop
{
    /// <summary>
    /// Creates the colors the PDF renderer hands to <see cref="C1.PdfImport.IPdfPageRender"/>.
    /// </summary>
    public static class C1Colors
    {
        /// <summary>
        /// Creates a color from its alpha, red, green and blue components.
        /// </summary>
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Opaque black.
        /// </summary>
        public static Color Black { get { return Color.Black; } }

        /// <summary>
        /// Opaque white.
        /// </summary>
        public static Color White { get { return Color.White; } }

        /// <summary>
        /// Fully transparent.
        /// </summary>
        public static Color Transparent { get { return Color.Transparent; } }
    }
}
