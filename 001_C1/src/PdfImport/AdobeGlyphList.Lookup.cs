using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace C1.PdfImport
{
    internal partial class AdobeGlyphList
    {
        /// <summary>
        /// Name of the embedded resource holding the Adobe Glyph List 2.0 (glyphlist.txt, published by
        /// Adobe under a BSD licence): lines "name;XXXX[ XXXX...]", '#' starts a comment.
        /// </summary>
        private const string ResourceName = "C1.PdfImport.glyphlist.txt";

        static AdobeGlyphList()
        {
            nameCharMap = new Dictionary<string, char>(4400, StringComparer.Ordinal);
            using (var stream = typeof(AdobeGlyphList).Assembly.GetManifestResourceStream(ResourceName))
            {
                if (stream == null)
                {
                    return;
                }
                using (var reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length == 0 || line[0] == '#')
                        {
                            continue;
                        }
                        var fields = line.Split(';');
                        int value;
                        // A few names map to a sequence (a Hebrew letter and its point): keep the first value.
                        if (fields.Length == 2 && TryParseHex(fields[1].Split(' ')[0], out value))
                        {
                            nameCharMap[fields[0]] = (char)value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Unicode character of a glyph name: a name of the Adobe Glyph List, or "uniXXXX" (four hex
        /// digits), or "uXXXX" to "uXXXXXX" (four to six hex digits, BMP only). A suffix starting with '.'
        /// (as in "a.sc") is dropped first.
        /// </summary>
        /// <param name="name">The glyph name, without the leading '/'.</param>
        /// <param name="ch">The character found, or '\0'.</param>
        /// <returns>true if the name maps to a character.</returns>
        internal static bool TryGetCharByName(string name, out char ch)
        {
            ch = '\0';
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            int dot = name.IndexOf('.');
            if (dot == 0)
            {
                return false;
            }
            if (dot > 0)
            {
                name = name.Substring(0, dot);
            }
            if (nameCharMap.TryGetValue(name, out ch))
            {
                return true;
            }
            int value;
            if ((name.Length == 7 && name.StartsWith("uni", StringComparison.Ordinal) && TryParseHex(name.Substring(3), out value))
                || (name.Length >= 5 && name.Length <= 7 && name[0] == 'u' && TryParseHex(name.Substring(1), out value)))
            {
                if (value <= 0xFFFF && (value < 0xD800 || value > 0xDFFF))
                {
                    ch = (char)value;
                    return true;
                }
            }
            return false;
        }

        private static bool TryParseHex(string s, out int value)
        {
            value = 0;
            foreach (char c in s)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            return s.Length > 0 && int.TryParse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }
    }
}
