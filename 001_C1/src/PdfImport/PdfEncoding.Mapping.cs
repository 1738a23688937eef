using System;
using System.Collections.Generic;
using System.Text;

namespace C1.PdfImport
{
    /// <summary>
    /// The character encoding of one font dictionary: how its string bytes split into codes, the CID and
    /// the glyph name of each code, and the Unicode text of each code (PDF 1.7 sections 9.6.6, 9.7.5, 9.10).
    /// </summary>
    internal partial class PdfEncoding
    {
        // PDFDocEncoding (PDF 1.7 Appendix D) where it differs from ISO Latin-1: 0x18-0x1F and 0x80-0xA0.
        private const string PdfDocEncoding18 = "\u02D8\u02C7\u02C6\u02D9\u02DD\u02DB\u02DA\u02DC";
        private const string PdfDocEncoding80 = "\u2022\u2020\u2021\u2026\u2014\u2013\u0192\u2044\u2039\u203A\u2212\u2030\u201E\u201C\u201D\u2018"
            + "\u2019\u201A\u2122\uFB01\uFB02\u0141\u0152\u0160\u0178\u017D\u0131\u0142\u0153\u0161\u017E\u009F\u20AC";

        private static readonly PredefinedEncoding standardEncoding = new StandardEncoding();

        private bool isType0;
        private ToUnicode encodingCMap;

        /// <summary>
        /// Reads the encoding of a font dictionary: /Encoding (a predefined encoding or CMap name; a
        /// dictionary with /BaseEncoding and /Differences; or an embedded CMap stream), /ToUnicode,
        /// /BaseFont and, for a Type0 font, the /CIDSystemInfo of its descendant font.
        /// </summary>
        internal PdfEncoding(PdfObject font)
        {
            this.isType0 = font.GetString("/Subtype") == "/Type0";
            this._baseFont = font.GetString("/BaseFont");
            this.encodingObject = font.GetValue("/Encoding");
            var encoding = PdfObject.Dereference(this.encodingObject);
            var stream = this.encodingObject as PdfObject;
            if (encoding is string)
            {
                SetBaseEncoding((string)encoding, font);
            }
            else if (stream != null && (stream.GetValue("/CMapName") != null || stream.GetString("/Type") == "/CMap"))
            {
                this.encodingCMap = ReadCMap(stream);
                // its codes are read by no code page: a code without /ToUnicode gives its CID, as with Identity
                this._encoding = null;
                // a predefined CMap it builds on (usecmap) gives what its own ranges leave open
                var parent = this.encodingCMap != null && this.encodingCMap.UseCMap != null ? "/" + this.encodingCMap.UseCMap : stream.GetValue("/UseCMap") as string;
                if (parent != null)
                {
                    SetBaseEncoding(parent, font);
                }
                var name = stream.GetString("/CMapName");
                if (name != null && parent == null)
                {
                    this.nameFontEncoding = name;
                    this.fontEncoding = name.TrimStart('/');
                }
            }
            else if (encoding is Dictionary<string, object>)
            {
                var dictionary = (Dictionary<string, object>)encoding;
                object value;
                if (dictionary.TryGetValue("/BaseEncoding", out value) && PdfObject.Dereference(value) is string)
                {
                    SetBaseEncoding((string)PdfObject.Dereference(value), font);
                }
                if (dictionary.TryGetValue("/Differences", out value) && PdfObject.AsList(value) != null)
                {
                    this._differences = ReadDifferences(PdfObject.AsList(value));
                }
            }
            else if (encoding == null && !this.isType0 && (font.GetString("/Subtype") == "/Type1" || font.GetString("/Subtype") == "/MMType1"))
            {
                // An embedded CFF program with no /Encoding keeps its built-in encoding (read from the program).
                var descriptor = TextState.GetFontDescriptor(font);
                if (descriptor != null && descriptor.GetPdfObject("/FontFile3") != null)
                {
                    this.names = null;
                }
            }

            var toUnicode = font.GetValue("/ToUnicode");
            var toUnicodeName = PdfObject.Dereference(toUnicode) as string;
            if (toUnicodeName == "/Identity-H" || toUnicodeName == "/Identity-V")
            {
                this._toUnicodes = new List<ToUnicode> { new ToUnicode(true) };
            }
            else if (toUnicode is PdfObject)
            {
                // a CMap extending another stream through /UseCMap looks there after itself
                this._toUnicodes = new List<ToUnicode>();
                for (var cmap = (PdfObject)toUnicode; cmap != null && this._toUnicodes.Count < 8; cmap = cmap.GetPdfObject("/UseCMap"))
                {
                    var parsed = ReadCMap(cmap);
                    if (parsed != null)
                    {
                        this._toUnicodes.Add(parsed);
                    }
                }
            }
        }

        private void SetBaseEncoding(string name, PdfObject font)
        {
            this.nameFontEncoding = name;
            this.fontEncoding = name.TrimStart('/');
            switch (name)
            {
                case "/WinAnsiEncoding":
                    this.names = CharUnicode.CharNames;
                    return;
                case "/StandardEncoding":
                    this.names = standardEncoding.names;
                    return;
                case "/MacRomanEncoding":
                    this.names = PredefinedEncoding.StandardMacEncoding.names;
                    return;
                case "/MacExpertEncoding":
                    this.names = new MacExpertEncoding().names;
                    return;
                case PdfParser.Identity_H:
                case PdfParser.Identity_V:
                    this.IsIdentity = true;
                    return;
            }
            if (this.isType0)
            {
                this._encoding = GetCMapEncoding(this.fontEncoding, GetOrdering(font));
            }
        }

        /// <summary>
        /// The .NET encoding that decodes the codes of a predefined CMap to Unicode (the CMap's "-UCS2"
        /// counterpart): UTF-16BE for the Uni...-UCS2/-UTF16 CMaps, UTF-8 for -UTF8, Shift-JIS for RKSJ
        /// (90ms-RKSJ...), and by the character collection's ordering the EUC, GBK, Big Five and UHC code
        /// pages. Null when none fits or the code page is not installed.
        /// </summary>
        private static Encoding GetCMapEncoding(string cmapName, string ordering)
        {
            try
            {
                if (cmapName.Contains("UCS2") || cmapName.Contains("UTF16"))
                    return Encoding.BigEndianUnicode;
                if (cmapName.Contains("UTF8"))
                    return Encoding.UTF8;
                if (cmapName.Contains("RKSJ"))
                    return Encoding.GetEncoding(932);
                if (cmapName == "H" || cmapName == "V" || cmapName.StartsWith("Uni", StringComparison.Ordinal))
                    return null;
                switch (ordering)
                {
                    case "Japan1":
                        return cmapName.Contains("EUC") ? Encoding.GetEncoding(51932) : null;
                    case "GB1":
                        return Encoding.GetEncoding(936);
                    case "CNS1":
                        return Encoding.GetEncoding(950);
                    case "Korea1":
                        return Encoding.GetEncoding(949);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static string GetOrdering(PdfObject font)
        {
            var descendant = TextState.GetDescendantFonts(font);
            if (descendant == null)
            {
                return null;
            }
            var info = TextState.GetCIDSystemInfo(descendant) ?? PdfObject.AsDict(descendant.GetValue(PdfParser.CIDSystemInfo));
            object registry, ordering;
            // the orderings that name a code page are Adobe's character collections
            if (info == null || !info.TryGetValue(PdfParser.Registry, out registry) || !info.TryGetValue(PdfParser.Ordering, out ordering)
                || AsText(registry) != "Adobe")
            {
                return null;
            }
            return AsText(ordering);
        }

        private static string AsText(object value)
        {
            value = PdfObject.Dereference(value);
            return value is byte[] ? GetString((byte[])value) : PdfParser.UnquoteString(value as string);
        }

        private static ToUnicode ReadCMap(PdfObject stream)
        {
            try
            {
                return new ToUnicode(stream.GetStreamData());
            }
            catch (Exception e)
            {
                if (stream.Parser != null && stream.Parser.ParsingErrorAction != null)
                {
                    stream.Parser.ParsingErrorAction(stream, new ParsingErrorEventArgs(e));
                }
                return null;
            }
        }

        /// <summary>
        /// Reads a /Differences array: a code, then the glyph names of that code and the codes after it.
        /// </summary>
        private static Dictionary<int, string> ReadDifferences(List<object> items)
        {
            var differences = new Dictionary<int, string>();
            int code = 0;
            foreach (var item in items)
            {
                var s = PdfObject.Dereference(item) as string;
                if (s == null)
                {
                    continue;
                }
                if (s.StartsWith("/", StringComparison.Ordinal))
                {
                    differences[code++] = DecodeName(s.Substring(1));
                }
                else
                {
                    int.TryParse(s, out code);
                }
            }
            return differences;
        }

        /// <summary>
        /// Undoes the #xx escapes of a PDF name.
        /// </summary>
        private static string DecodeName(string name)
        {
            if (name.IndexOf('#') < 0)
            {
                return name;
            }
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                int value;
                if (name[i] == '#' && i + 2 < name.Length && int.TryParse(name.Substring(i + 1, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
                {
                    sb.Append((char)value);
                    i += 2;
                }
                else
                {
                    sb.Append(name[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decodes a PDF text string: UTF-16BE after a FE FF byte order mark, else PDFDocEncoding.
        /// </summary>
        /// <returns>The text, or null for null bytes.</returns>
        internal static string GetString(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode.GetString(bytes, 2, (bytes.Length - 2) & ~1);
            }
            var chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i];
                if (b >= 0x18 && b <= 0x1F)
                    chars[i] = PdfDocEncoding18[b - 0x18];
                else if (b >= 0x80 && b <= 0xA0)
                    chars[i] = PdfDocEncoding80[b - 0x80];
                else
                    chars[i] = (char)b;
            }
            return new string(chars);
        }

        /// <summary>
        /// Decodes the bytes of a shown string to text, one character per code (codes of two bytes for
        /// Identity encodings; a code the /ToUnicode map gives more text keeps it all).
        /// </summary>
        /// <param name="bytes">The string's bytes.</param>
        /// <param name="useToUnicode">Whether the /ToUnicode map comes first.</param>
        internal string ToString(byte[] bytes, bool useToUnicode)
        {
            var sb = new StringBuilder();
            foreach (var code in SplitCodes(bytes))
            {
                string text = useToUnicode ? LookupToUnicode(code) : null;
                bool found;
                if (text == null)
                {
                    // keeps one character a code: a ligature name such as "f_i" gives its first letter
                    text = DecodeCode(code, out found);
                    if (text.Length > 1 && !char.IsSurrogatePair(text, 0))
                    {
                        text = text.Substring(0, 1);
                    }
                }
                sb.Append(text);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the glyph name of a single-byte code: /Differences first, then the base encoding;
        /// ".notdef" when neither names it.
        /// </summary>
        internal string GetName(int code)
        {
            string name;
            if (this._differences != null && this._differences.TryGetValue(code, out name))
            {
                return name;
            }
            if (this.names != null && code >= 0 && code < this.names.Length && this.names[code] != null)
            {
                return this.names[code];
            }
            return ".notdef";
        }

        internal bool HasToUnicode()
        {
            return this._toUnicodes != null && this._toUnicodes.Count > 0;
        }

        /// <summary>
        /// Tells whether the font's encoding is the given predefined Adobe CMap (or one whose name starts
        /// with it, such as "90ms-RKSJ" for 90ms-RKSJ-H).
        /// </summary>
        internal bool IsAdobeEncoding(string cmapName)
        {
            return this.isType0 && this.fontEncoding != null && this.fontEncoding.StartsWith(cmapName, StringComparison.Ordinal);
        }

        /// <summary>
        /// Text objects of a font whose codes are CIDs or CMap codes.
        /// </summary>
        /// <param name="bytes">The string's bytes.</param>
        /// <param name="useToUnicode">true: the /ToUnicode map gives the text; false: each code is a UCS-2 value
        /// itself (UniJIS-UCS2-HW-H).</param>
        internal List<CharObjectT> ParseUnicodefromCID(byte[] bytes, bool useToUnicode = true)
        {
            var result = new List<CharObjectT>();
            foreach (var code in SplitCodes(bytes))
            {
                if (useToUnicode)
                {
                    result.Add(CreateCharObject(GetCid(code), code));
                }
                else
                {
                    int value = ToInt(code);
                    result.Add(new CharObjectT(GetCid(code), new ushort[] { (ushort)value }, false));
                }
            }
            return result;
        }

        /// <summary>
        /// Text objects of an Identity-H/V font: two-byte codes, each its own CID.
        /// </summary>
        internal List<CharObjectT> ParseIdentityObject(byte[] bytes)
        {
            var result = new List<CharObjectT>();
            for (int i = 0; i < bytes.Length; i += 2)
            {
                var code = new byte[Math.Min(2, bytes.Length - i)];
                Array.Copy(bytes, i, code, 0, code.Length);
                result.Add(CreateCharObject(ToInt(code), code));
            }
            return result;
        }

        /// <summary>
        /// Text objects of a simple font with no /Encoding.
        /// </summary>
        internal List<CharObjectT> ParseUnicodefromCIDSinglebyte(byte[] bytes)
        {
            return ParseSingleBytes(bytes);
        }

        /// <summary>
        /// Text objects of a WinAnsiEncoding font without /Differences.
        /// </summary>
        internal List<CharObjectT> ParseUnicodefromWin1252(byte[] bytes)
        {
            return ParseSingleBytes(bytes);
        }

        /// <summary>
        /// Text objects of a simple font with /Differences: codes the /ToUnicode map misses are read through
        /// their glyph names. Never null here.
        /// </summary>
        internal List<CharObjectT> ParseDifference(byte[] bytes)
        {
            return ParseSingleBytes(bytes);
        }

        /// <summary>
        /// Splits the bytes of a Type0 font's string into codes by the code space, each with its CID
        /// (CharId) and, where the /ToUnicode map has it, its text. A list: the CID font changes the items.
        /// </summary>
        internal List<CharObjectF> GetCharObjects(byte[] bytes)
        {
            var result = new List<CharObjectF>();
            foreach (var code in SplitCodes(bytes))
            {
                var charObject = new CharObjectF();
                int cid = GetCid(code);
                charObject.CharId = cid == ToInt(code) ? new CharIndex(code) : new CharIndex((ushort)cid);
                charObject.GlyphIndexFromCmap = false;
                charObject.UnicodeString = LookupToUnicode(code);
                result.Add(charObject);
            }
            return result;
        }

        /// <summary>
        /// Sets the text of a character: from the /ToUnicode map, else from its glyph name through the
        /// Adobe Glyph List, else from the base encoding. Text set already (by GetCharObjects) is kept.
        /// </summary>
        internal void ToUnicode(CharObjectF charObject)
        {
            if (charObject == null || charObject.UnicodeString != null)
            {
                return;
            }
            var code = charObject.CharId != null ? charObject.CharId.Bytes : null;
            var text = code != null ? LookupToUnicode(code) : null;
            if (text == null)
            {
                var name = charObject.Name;
                if (name == null && code != null && code.Length == 1 && !this.isType0)
                {
                    name = GetName(code[0]);
                }
                text = GlyphNameToText(name);
            }
            if (text == null && code != null)
            {
                bool found;
                text = DecodeCode(code, out found);
            }
            charObject.UnicodeString = text;
        }

        /// <summary>
        /// Drops the parsed maps.
        /// </summary>
        internal void Clear()
        {
            if (this._toUnicodes != null)
            {
                this._toUnicodes.Clear();
            }
            this.encodingCMap = null;
            this.encodingObject = null;
        }

        #region helpers

        private List<CharObjectT> ParseSingleBytes(byte[] bytes)
        {
            var result = new List<CharObjectT>();
            foreach (var b in bytes)
            {
                result.Add(CreateCharObject(b, new byte[] { b }));
            }
            return result;
        }

        /// <summary>
        /// A text object for a code: its text from /ToUnicode, else decoded by the encoding; a code neither
        /// maps keeps its CID as text and is marked as a parse error.
        /// </summary>
        private CharObjectT CreateCharObject(int cid, byte[] code)
        {
            bool found = true;
            var text = LookupToUnicode(code) ?? DecodeCode(code, out found);
            var unicodes = new ushort[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                unicodes[i] = text[i];
            }
            return new CharObjectT(cid, unicodes, !found);
        }

        private string LookupToUnicode(byte[] code)
        {
            if (this._toUnicodes == null)
            {
                return null;
            }
            foreach (var map in this._toUnicodes)
            {
                var text = map.GetUnicode(code);
                if (text != null)
                {
                    return text;
                }
            }
            return null;
        }

        /// <summary>
        /// The text of a code without /ToUnicode: a simple font's glyph name through the Adobe Glyph List;
        /// a CMap font's code through the CMap's code page. Otherwise the code's CID (found = false).
        /// </summary>
        private string DecodeCode(byte[] code, out bool found)
        {
            found = true;
            if (!this.isType0 && code.Length == 1)
            {
                var name = GetName(code[0]);
                if (name == ".notdef" && this.names == null)
                {
                    name = CharUnicode.CharNames[code[0]];
                }
                var text = GlyphNameToText(name);
                if (text != null)
                {
                    return text;
                }
            }
            else if (this.isType0 && !this.IsIdentity && this._encoding != null)
            {
                var text = this._encoding.GetString(code);
                if (text.Length > 0 && text.IndexOf('\uFFFD') < 0)
                {
                    return text;
                }
            }
            found = false;
            return ((char)GetCid(code)).ToString();
        }

        /// <summary>
        /// The text of a glyph name: the Adobe Glyph List or uniXXXX/uXXXX for each part of a ligature name
        /// such as "f_i"; null if a part is unknown.
        /// </summary>
        private static string GlyphNameToText(string name)
        {
            if (name == null)
            {
                return null;
            }
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                name = name.Substring(0, dot);
            }
            var sb = new StringBuilder();
            foreach (var part in name.Split('_'))
            {
                char ch;
                if (!AdobeGlyphList.TryGetCharByName(part, out ch))
                {
                    return null;
                }
                sb.Append(ch);
            }
            return sb.ToString();
        }

        private List<byte[]> SplitCodes(byte[] bytes)
        {
            var codes = new List<byte[]>();
            for (int i = 0; i < bytes.Length;)
            {
                var code = new byte[Math.Max(1, Math.Min(GetCodeLength(bytes, i), bytes.Length - i))];
                Array.Copy(bytes, i, code, 0, code.Length);
                codes.Add(code);
                i += code.Length;
            }
            return codes;
        }

        /// <summary>
        /// The length of the code at offset: one byte for simple fonts; for Type0 fonts the code space of the
        /// embedded CMap, else two for Identity, else the code space of the predefined CMap or of the
        /// /ToUnicode map, else two.
        /// </summary>
        private int GetCodeLength(byte[] bytes, int offset)
        {
            if (!this.isType0)
            {
                return 1;
            }
            int length = this.encodingCMap != null ? this.encodingCMap.GetCodeLength(bytes, offset) : 0;
            if (length == 0 && this.IsIdentity)
            {
                return 2;
            }
            if (length == 0 && this.fontEncoding != null)
            {
                byte b = bytes[offset];
                if (this.fontEncoding.Contains("UCS2"))
                    length = 2;
                else if (this.fontEncoding.Contains("UTF16"))
                    length = b >= 0xD8 && b <= 0xDB ? 4 : 2;
                else if (this.fontEncoding.Contains("UTF8"))
                    length = b < 0x80 ? 1 : b < 0xE0 ? 2 : b < 0xF0 ? 3 : 4;
                else if (this.fontEncoding.Contains("RKSJ"))
                    length = b <= 0x80 || (b >= 0xA0 && b <= 0xDF) ? 1 : 2;
                else if (this._encoding != null)
                    length = b <= 0x80 ? 1 : 2;
            }
            if (length == 0 && HasToUnicode())
            {
                length = this._toUnicodes[0].GetCodeLength(bytes, offset);
            }
            return length == 0 ? 2 : length;
        }

        private int GetCid(byte[] code)
        {
            int cid;
            if (this.encodingCMap != null && this.encodingCMap.TryGetCid(code, out cid))
            {
                return cid;
            }
            return ToInt(code);
        }

        private static int ToInt(byte[] code)
        {
            int value = 0;
            foreach (var b in code)
            {
                value = (value << 8) | b;
            }
            return value;
        }

        #endregion
    }
}
