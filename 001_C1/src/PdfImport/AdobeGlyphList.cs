using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// Provides dictionary glyph name - Unicode character.
    /// </summary>
    internal partial class AdobeGlyphList
    {
        private static Dictionary<string, char> nameCharMap;
    }
}
