using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// A predefined single-byte encoding of simple fonts (PDF Appendix D): glyph names by code, and
    /// codes by glyph name.
    /// </summary>
    internal class PredefinedEncoding
    {
        /// <summary>
        /// The Mac OS Roman character set by code, as the (1,0) cmap of a TrueType font reads it. PDF's
        /// MacRomanEncoding names 0xCA "space" and 0xDB "currency"; the Mac OS glyphs outside it (notequal,
        /// infinity, ..., apple) are kept.
        /// </summary>
        internal static readonly PredefinedEncoding StandardMacEncoding = new PredefinedEncoding(new string[]
        {
            ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", // 0x00
            ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", // 0x08
            ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", // 0x10
            ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", ".notdef", // 0x18
            "space", "exclam", "quotedbl", "numbersign", "dollar", "percent", "ampersand", "quotesingle", // 0x20
            "parenleft", "parenright", "asterisk", "plus", "comma", "hyphen", "period", "slash", // 0x28
            "zero", "one", "two", "three", "four", "five", "six", "seven", // 0x30
            "eight", "nine", "colon", "semicolon", "less", "equal", "greater", "question", // 0x38
            "at", "A", "B", "C", "D", "E", "F", "G", // 0x40
            "H", "I", "J", "K", "L", "M", "N", "O", // 0x48
            "P", "Q", "R", "S", "T", "U", "V", "W", // 0x50
            "X", "Y", "Z", "bracketleft", "backslash", "bracketright", "asciicircum", "underscore", // 0x58
            "grave", "a", "b", "c", "d", "e", "f", "g", // 0x60
            "h", "i", "j", "k", "l", "m", "n", "o", // 0x68
            "p", "q", "r", "s", "t", "u", "v", "w", // 0x70
            "x", "y", "z", "braceleft", "bar", "braceright", "asciitilde", ".notdef", // 0x78
            "Adieresis", "Aring", "Ccedilla", "Eacute", "Ntilde", "Odieresis", "Udieresis", "aacute", // 0x80
            "agrave", "acircumflex", "adieresis", "atilde", "aring", "ccedilla", "eacute", "egrave", // 0x88
            "ecircumflex", "edieresis", "iacute", "igrave", "icircumflex", "idieresis", "ntilde", "oacute", // 0x90
            "ograve", "ocircumflex", "odieresis", "otilde", "uacute", "ugrave", "ucircumflex", "udieresis", // 0x98
            "dagger", "degree", "cent", "sterling", "section", "bullet", "paragraph", "germandbls", // 0xA0
            "registered", "copyright", "trademark", "acute", "dieresis", "notequal", "AE", "Oslash", // 0xA8
            "infinity", "plusminus", "lessequal", "greaterequal", "yen", "mu", "partialdiff", "summation", // 0xB0
            "product", "pi", "integral", "ordfeminine", "ordmasculine", "Omega", "ae", "oslash", // 0xB8
            "questiondown", "exclamdown", "logicalnot", "radical", "florin", "approxequal", "Delta", "guillemotleft", // 0xC0
            "guillemotright", "ellipsis", "space", "Agrave", "Atilde", "Otilde", "OE", "oe", // 0xC8
            "endash", "emdash", "quotedblleft", "quotedblright", "quoteleft", "quoteright", "divide", "lozenge", // 0xD0
            "ydieresis", "Ydieresis", "fraction", "currency", "guilsinglleft", "guilsinglright", "fi", "fl", // 0xD8
            "daggerdbl", "periodcentered", "quotesinglbase", "quotedblbase", "perthousand", "Acircumflex", "Ecircumflex", "Aacute", // 0xE0
            "Edieresis", "Egrave", "Iacute", "Icircumflex", "Idieresis", "Igrave", "Oacute", "Ocircumflex", // 0xE8
            "apple", "Ograve", "Uacute", "Ucircumflex", "Ugrave", "dotlessi", "circumflex", "tilde", // 0xF0
            "macron", "breve", "dotaccent", "ring", "cedilla", "hungarumlaut", "ogonek", "caron", // 0xF8
        });

        /// <summary>
        /// Glyph names by code; null where a derived class fills no table (MacExpertEncoding).
        /// </summary>
        protected internal string[] names;

        private Dictionary<string, byte> codes;

        protected PredefinedEncoding()
        {
        }

        private PredefinedEncoding(string[] table)
        {
            this.Init();
            table.CopyTo(this.names, 0);
            this.InitMapping();
        }

        /// <summary>
        /// Allocates the 256 code slots, each ".notdef" until a derived class names it.
        /// </summary>
        protected void Init()
        {
            this.names = new string[256];
            for (int i = 0; i < this.names.Length; i++)
            {
                this.names[i] = ".notdef";
            }
        }

        /// <summary>
        /// Builds the name-to-code lookup from names. Where two codes share a name (32 and 160 "space",
        /// 45 and 173 "hyphen") the lower code is kept.
        /// </summary>
        protected void InitMapping()
        {
            this.codes = new Dictionary<string, byte>();
            for (int i = this.names.Length - 1; i >= 0; i--)
            {
                if (this.names[i] != null && this.names[i] != ".notdef")
                {
                    this.codes[this.names[i]] = (byte)i;
                }
            }
        }

        /// <summary>
        /// Gets the code of a glyph name, or 0 when this encoding has no such glyph.
        /// </summary>
        internal byte GetCharId(string name)
        {
            byte code;
            if (name != null && this.codes != null && this.codes.TryGetValue(name, out code))
            {
                return code;
            }
            return 0;
        }
    }
}
