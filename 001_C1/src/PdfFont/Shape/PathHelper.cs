namespace C1.PdfFont.Shape
{
    /// <summary>
    /// Conversions between font design units and drawing units.
    /// </summary>
    internal static class PathHelper
    {
        /// <summary>
        /// Scales a value in font units to a font of the given size: value * fontSize / unitsPerEm.
        /// </summary>
        /// <param name="value">value in font design units</param>
        /// <param name="fontSize">size of the font (the em square)</param>
        /// <param name="unitsPerEm">font design units in one em</param>
        public static double FUnitsToPixels(double value, double fontSize, ushort unitsPerEm)
        {
            return value * fontSize / unitsPerEm;
        }
    }
}
