using System.Collections.Generic;

namespace C1.PdfFont.OpenType
{
    /// <summary>The 'post' table: here, the PostScript names of the glyphs.</summary>
    internal class PostTable : TableMember
    {
        /// <summary>The 258 glyphs of the standard Macintosh glyph order, by index.</summary>
        private static readonly string[] MacGlyphNames = new string[]
        {
            ".notdef", ".null", "nonmarkingreturn", "space", "exclam", "quotedbl", "numbersign", "dollar",
            "percent", "ampersand", "quotesingle", "parenleft", "parenright", "asterisk", "plus", "comma",
            "hyphen", "period", "slash", "zero", "one", "two", "three", "four",
            "five", "six", "seven", "eight", "nine", "colon", "semicolon", "less",
            "equal", "greater", "question", "at", "A", "B", "C", "D",
            "E", "F", "G", "H", "I", "J", "K", "L",
            "M", "N", "O", "P", "Q", "R", "S", "T",
            "U", "V", "W", "X", "Y", "Z", "bracketleft", "backslash",
            "bracketright", "asciicircum", "underscore", "grave", "a", "b", "c", "d",
            "e", "f", "g", "h", "i", "j", "k", "l",
            "m", "n", "o", "p", "q", "r", "s", "t",
            "u", "v", "w", "x", "y", "z", "braceleft", "bar",
            "braceright", "asciitilde", "Adieresis", "Aring", "Ccedilla", "Eacute", "Ntilde", "Odieresis",
            "Udieresis", "aacute", "agrave", "acircumflex", "adieresis", "atilde", "aring", "ccedilla",
            "eacute", "egrave", "ecircumflex", "edieresis", "iacute", "igrave", "icircumflex", "idieresis",
            "ntilde", "oacute", "ograve", "ocircumflex", "odieresis", "otilde", "uacute", "ugrave",
            "ucircumflex", "udieresis", "dagger", "degree", "cent", "sterling", "section", "bullet",
            "paragraph", "germandbls", "registered", "copyright", "trademark", "acute", "dieresis", "notequal",
            "AE", "Oslash", "infinity", "plusminus", "lessequal", "greaterequal", "yen", "mu",
            "partialdiff", "summation", "product", "pi", "integral", "ordfeminine", "ordmasculine", "Omega",
            "ae", "oslash", "questiondown", "exclamdown", "logicalnot", "radical", "florin", "approxequal",
            "Delta", "guillemotleft", "guillemotright", "ellipsis", "nonbreakingspace", "Agrave", "Atilde", "Otilde",
            "OE", "oe", "endash", "emdash", "quotedblleft", "quotedblright", "quoteleft", "quoteright",
            "divide", "lozenge", "ydieresis", "Ydieresis", "fraction", "currency", "guilsinglleft", "guilsinglright",
            "fi", "fl", "daggerdbl", "periodcentered", "quotesinglbase", "quotedblbase", "perthousand", "Acircumflex",
            "Ecircumflex", "Aacute", "Edieresis", "Egrave", "Iacute", "Icircumflex", "Idieresis", "Igrave",
            "Oacute", "Ocircumflex", "apple", "Ograve", "Uacute", "Ucircumflex", "Ugrave", "dotlessi",
            "circumflex", "tilde", "macron", "breve", "dotaccent", "ring", "cedilla", "hungarumlaut",
            "ogonek", "caron", "Lslash", "lslash", "Scaron", "scaron", "Zcaron", "zcaron",
            "brokenbar", "Eth", "eth", "Yacute", "yacute", "Thorn", "thorn", "minus",
            "multiply", "onesuperior", "twosuperior", "threesuperior", "onehalf", "onequarter", "threequarters", "franc",
            "Gbreve", "gbreve", "Idotaccent", "Scedilla", "scedilla", "Cacute", "cacute", "Ccaron",
            "ccaron", "dcroat"
        };

        private Dictionary<string, int> glyphIds = new Dictionary<string, int>();

        private PostTable(string version)
        {
            Version = version;
        }

        /// <summary>The table version: "1.0", "2.0", "2.5" or "3.0".</summary>
        public string Version { get; private set; }

        /// <summary>
        /// Creates a post table for the reader's position, or null when its version is none of
        /// 1.0, 2.0, 2.5 and 3.0. The reader is left where it was.
        /// </summary>
        public static PostTable CreateInstance(FontSourceReader reader)
        {
            long offset = reader.Offset;
            // The version is a 16.16 number written in hexadecimal digits: 0x00025000 is 2.5.
            ushort major = reader.GetUShort();
            ushort minor = reader.GetUShort();
            reader.Offset = offset;
            string version = major + "." + (minor >> 12);
            switch (version)
            {
            case Constant.VERSIONONEZERO:
            case Constant.VERSIONTWOZERO:
            case Constant.VERSIONTWOFIVE:
            case Constant.VERSIONTHREEZERO:
                return new PostTable(version);
            default:
                return null;
            }
        }

        /// <summary>Reads the glyph names at the reader's position.</summary>
        public override void Parser(FontSourceReader reader)
        {
            // version, italicAngle, underlinePosition, underlineThickness, isFixedPitch and the
            // four memory usage values
            reader.Offset += 32;
            switch (Version)
            {
            case Constant.VERSIONONEZERO:
                // The font has exactly the standard Macintosh glyphs, in their order.
                for (int i = 0; i < MacGlyphNames.Length; i++)
                {
                    AddName(MacGlyphNames[i], i);
                }
                break;
            case Constant.VERSIONTWOZERO:
                {
                    // An index per glyph: below 258 a standard Macintosh name, else a name of the
                    // Pascal strings that follow, in their order.
                    ushort numGlyphs = reader.GetUShort();
                    ushort[] indexes = new ushort[numGlyphs];
                    int names = 0;
                    for (int i = 0; i < numGlyphs; i++)
                    {
                        indexes[i] = reader.GetUShort();
                        if (indexes[i] >= MacGlyphNames.Length)
                        {
                            names = System.Math.Max(names, indexes[i] - MacGlyphNames.Length + 1);
                        }
                    }

                    string[] strings = new string[names];
                    for (int i = 0; i < names && !reader.IsEnd; i++)
                    {
                        strings[i] = reader.GetString();
                    }

                    for (int i = 0; i < numGlyphs; i++)
                    {
                        AddName(indexes[i] < MacGlyphNames.Length ? MacGlyphNames[indexes[i]] : strings[indexes[i] - MacGlyphNames.Length], i);
                    }
                }
                break;
            case Constant.VERSIONTWOFIVE:
                {
                    // Glyph i has the standard Macintosh name at i + offset[i].
                    ushort numGlyphs = reader.GetUShort();
                    for (int i = 0; i < numGlyphs; i++)
                    {
                        int index = i + (sbyte)reader.GetByte();
                        if (index >= 0 && index < MacGlyphNames.Length)
                        {
                            AddName(MacGlyphNames[index], i);
                        }
                    }
                }
                break;
            }
        }

        private void AddName(string name, int gid)
        {
            if (name != null && !glyphIds.ContainsKey(name))
            {
                glyphIds[name] = gid;
            }
        }

        /// <summary>
        /// Gets the glyph with the given PostScript name, or 0 (.notdef) when there is none; a
        /// version 3.0 table names no glyphs.
        /// </summary>
        public int GetGlyphIdByName(string name)
        {
            int gid;
            if (name != null && glyphIds.TryGetValue(name, out gid))
            {
                return gid;
            }

            return 0;
        }
    }
}
