/*
 * DPI holds 96/72, about 1.333 pixels per point at 96 dots per inch; it is a writable static.
 */
namespace C1
{
    internal static class PlatformIndependent
    {
        public static double DPI = 96.0 / 72; 
    }
}
