/*
 * Enum of numeric platform identifiers, Unicode through Custom, valued 0–4.
 */
using System;

namespace C1.PdfFont.OpenType
{
    internal enum PlatformID
    {
        Unicode = 0,
        Macintosh = 1,
        ISO = 2,
        Windows = 3,
        Custom = 4,
    }
}
