// Stand-in for C1.C1Zip.ZLib.ZStreamException of the vendor's zip library, which cannot be had:
// the error that C1ZStreamReader throws for corrupt compressed data.
using System;

namespace C1.C1Zip.ZLib
{
    /// <summary>
    /// The compressed data is corrupt.
    /// </summary>
    public class ZStreamException : Exception
    {
        public ZStreamException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
