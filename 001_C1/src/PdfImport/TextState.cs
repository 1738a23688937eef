/*
 * Carries a text object's text-state values and current font, and connects PDF font dictionaries
 * to rendering. GetFontProperties maps /BaseFont to an installed family and to bold and italic
 * flags through GetFontFamily. CreateFontWidths turns a simple font's /Widths, or the first
 * descendant font's /W, into one list of start codes and width lists. It builds a code-to-width
 * map from that list and stores it on the parser's FontObjects entry. The two UpdateTm overloads
 * advance the text matrix after a glyph or an offset. EmbeddedFont writes embedded font data into
 * a per-user cache folder keyed by its SHA1 hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security;
using System.IO;
using C1.Win.Interop;
using C1.C1Zip.ZLib;

namespace C1.PdfImport
{
    internal class TextState
    {
        /// <summary>
        /// Glyph widths are in thousandths of text space, so dividing by this turns 500 into 0.5.
        /// </summary>
        public const double FontFactor = 1000.0;

        public TextState()
        {
            // Th is a percentage and UpdateTm divides it by 100, so 100 leaves advances unscaled;
            // a Th of zero would make every advance zero.
            Th = 100;
        }

        public double Tc
        {
            get;
            set;
        }

        public double Tw
        {
            get;
            set;
        }

        public double Th
        {
            get;
            set;
        }

        public double Tl
        {
            get;
            set;
        }

        public double Tfs
        {
            get;
            set;
        }

        public int Tr
        {
            get;
            set;
        }

        public double Trise
        {
            get;
            set;
        }

        public Matrix Tm
        {
            get;
            set;
        }

        public Matrix Tlm
        {
            get;
            set;
        }
        public double Offset
        {
            get;
            set;
        }

        /// <summary>
        /// CurrentWidth, CurrentPdfFont, InitialPdfFont and CreateFontWidths read FontObject.Parser
        /// without a null check, so FontObject must be set before they are called. GetString,
        /// GetFontProperties and IsVerticalEncoding treat null as no font.
        /// </summary>
        public PdfObject FontObject
        {
            get;
            set;
        }
        /// <summary>
        /// Without a font the bytes go through PdfEncoding; with a font, the font is passed to its
        /// parser's DecodeString.
        /// </summary>
        public string GetString(byte[] bytes)
        {
            if (FontObject == null)
            {
                return PdfEncoding.GetString(bytes);
            }
            return FontObject.Parser.DecodeString(bytes, FontObject);
        }

        #region font properties

        /// <summary>
        /// Defaults are Arial, Tfs and no style. For /ABCDEF+Foo-BoldItalic,Bold both flags are
        /// set, and the subset tag and the part after the comma are dropped. GetFontFamily then
        /// receives Foo-BoldItalic and reduces it to Foo before its lookup.
        /// </summary>
        public void GetFontProperties(out string family, out double size, out bool bold, out bool italic)
        {
            family = "Arial";
            size = Tfs;
            bold = false;
            italic = false;

            var fontObject = FontObject;

            if (fontObject == null) return;
            var name = fontObject.GetString("/BaseFont");
            if (name == null) return;
            // Substring(1) drops the leading slash of the name, and #20 is the escaped form of a
            // space; a name that is only a slash becomes empty.
            name = name.Substring(1).Replace("#20", " ");
            // These are case-sensitive substring tests anywhere in the name, so -It also catches
            // -Italic, and any name merely containing Bold is marked bold.
            if (name.Contains("Bold") || name.Contains("-Bd") || name.Contains("Gras")) bold = true;
            if (name.Contains("Italic") || name.Contains("-It") || name.Contains("Oblique")
                || name.Contains("-Ob") || name.Contains("Italique"))
            {
                italic = true;
            }
            int index = name.IndexOf('+');
            if (index > -1)
            {
                name = name.Substring(index + 1);
            }
            var items = name.Split(',');
            var fname = items[0].Trim();
            // A null result keeps the Arial default.
            var fontFamily = GetFontFamily(fname);
            if (fontFamily != null)
            {
                family = fontFamily;
            }
        }

        /// <summary>
        /// Takes the first entry of a /DescendantFonts array and wraps an inline dictionary in a
        /// new PdfObject. If the value is not an array, it returns the value itself when that is a
        /// PdfObject. An empty array, any other entry type or a missing key gives null.
        /// </summary>
        internal static PdfObject GetDescendantFonts(PdfObject FontObject)
        {
            PdfObject descendantFonts = null;
            var descendantFontsValue = FontObject.GetValue("/DescendantFonts") as List<object>;
            if (descendantFontsValue != null && descendantFontsValue.Count > 0)
            {
                descendantFonts = descendantFontsValue[0] as PdfObject;
                if (descendantFonts == null)
                {
                    if (descendantFontsValue[0] is Dictionary<string, object>)
                    {
                        descendantFonts = new PdfObject { Content = descendantFontsValue[0] };
                    }
                }
            }
            else
            {
                descendantFonts = FontObject.GetValue("/DescendantFonts") as PdfObject;
            }
            return descendantFonts;
        }

        /// <summary>
        /// Uses the font's own /FontDescriptor when present. Otherwise it scans the dereferenced
        /// /DescendantFonts array and stops at the first item that yields a value. Only a PdfObject
        /// is returned; any other value found gives null.
        /// </summary>
        internal static PdfObject GetFontDescriptor(PdfObject FontObject)
        {
            object fontDescriptor = FontObject.GetPdfObject("/FontDescriptor");
            if (fontDescriptor == null)
            {
                var descendantFonts = PdfObject.Dereference(FontObject.GetValue("/DescendantFonts")) as List<object>;
                if (descendantFonts != null)
                {
                    Dictionary<string, object> dic;
                    foreach (var item in descendantFonts)
                    {
                        if (item is PdfObject)
                        {
                            fontDescriptor = ((PdfObject)item).GetPdfObject("/FontDescriptor");
                        }
                        else if (item is Dictionary<string, object>)
                        {
                            dic = item as Dictionary<string, object>;
                            dic.TryGetValue("/FontDescriptor", out fontDescriptor);
                        }
                        if (fontDescriptor != null)
                        {
                            break;
                        }
                    }
                }
            }
            return fontDescriptor as PdfObject;
        }

        internal static Dictionary<string, object> GetCIDSystemInfo(PdfObject FontObject)
        {
            var cidSystemInfo = FontObject.GetValue("/CIDSystemInfo") as Dictionary<string, object>;
            // Falls back to the first element of a list Content, and reads its /CIDSystemInfo only
            // when that value is a PdfObject whose Content is a dictionary.
            if (cidSystemInfo == null && FontObject.Content is List<object> && (FontObject.Content as List<object>)[0] is PdfObject)
            {
                var descendant = ((FontObject.Content as List<object>)[0] as PdfObject).GetValue("/CIDSystemInfo");
                if (descendant != null && descendant is PdfObject)
                {
                    cidSystemInfo = (descendant as PdfObject).Content as Dictionary<string, object>;
                }
            }
            return cidSystemInfo;
        }

        public FontObject CurrentFontObject { get; set; }

        /// <summary>
        /// Null when the parser has no FontObjects entry for the current font, or when
        /// CreateFontWidths has not yet stored widths on that entry.
        /// </summary>
        public FontWidths CurrentWidth
        {
            get
            {
                FontObject fontObj = null;
                FontObject.Parser.FontObjects.TryGetValue(FontObject, out fontObj);
                return fontObj != null ? fontObj.Widths : null;
            }
        }

        public PdfFont CurrentPdfFont
        {
            get
            {
                PdfFont pdfFont = null;
                FontObject.Parser.PdfFonts.TryGetValue(FontObject, out pdfFont);
                return pdfFont;
            }
        }

        /// <summary>
        /// The parameter shadows the property: the cache belongs to the current font's parser but
        /// is keyed by the given font, and a font already present is never rebuilt.
        /// </summary>
        internal void InitialPdfFont(PdfObject FontObject, PdfParser parser)
        {
            if (!this.FontObject.Parser.PdfFonts.ContainsKey(FontObject))
            {
                this.FontObject.Parser.PdfFonts[FontObject] = PdfFont.CreatePdfFont(FontObject, parser);
            }
        }

        /// <summary>
        /// Returns widths already stored on the parser's entry for this font, if there are any.
        /// Otherwise it builds them from /Widths, /FirstChar and /MissingWidth, or from the first
        /// descendant font's /W and /DW. DefaultWidth is 1000 when no default is given. A font with
        /// neither /Widths nor descendant fonts gives null. The result is stored only on an
        /// existing entry; no entry is created here.
        /// </summary>
        internal FontWidths CreateFontWidths(PdfObject FontObject)
        {
            FontObject fontObj = null;
            if (this.FontObject.Parser.FontObjects.TryGetValue(FontObject, out fontObj))
            {
                if (fontObj.Widths != null)
                    return fontObj.Widths;
            }
            var firstIndex = -1;
            var DefaultWidth = 1000;
            Dictionary<int, double> dicWidths = null;
            // /Widths may be an inline array or an object whose Content is the array.
            var Widths = FontObject.GetValue("/Widths") as List<object>;
            if (Widths == null)
            {
                var valueList = FontObject.GetValue("/Widths") as PdfObject;
                if (valueList != null)
                {
                    Widths = valueList.Content as List<object>;
                }
            }

            if (Widths == null)
            {
                var descendantFonts = GetDescendantFonts(FontObject);
                if (descendantFonts == null)
                {
                    return null;
                }

                List<object> widthList = null;
                object value = null;
                if (descendantFonts.Content is List<object>)
                {
                    var fonts = descendantFonts.Content as List<object>;
                    if (fonts.Count > 0)
                    {
                        // consider only 1st CID child 
                        var font = fonts[0] as PdfObject;
                        widthList = font.GetList("/W");
                        if (widthList == null)
                        {
                            var valueList2 = font.GetValue("/W") as PdfObject;
                            if (valueList2 != null)
                            {
                                widthList = valueList2.Content as List<object>;
                            }
                        }
                        value = font.GetValue("/DW");
                    }
                }
                else
                {
                    var valueList = descendantFonts.GetValue("/W");
                    if (valueList != null)
                    {
                        if (valueList is List<object>)
                        {
                            widthList = descendantFonts.GetValue("/W") as List<object>;
                        }
                        else if (valueList is PdfObject)
                        {
                            widthList = (valueList as PdfObject).Content as List<object>;
                        }
                    }

                    value = descendantFonts.GetValue("/DW");
                }
                // /DW goes through int.Parse, so it must be an integer; a value such as 500.5
                // throws FormatException.
                if (value != null)
                {
                    DefaultWidth = int.Parse(value.ToString());
                }

                if (widthList != null && widthList.Count > 0)
                {
                    // Numbers arrive as strings, so the first /W entry is parsed as the starting
                    // code.
                    firstIndex = int.Parse(widthList[0].ToString());

                    // A /W that is exactly one start-end-width triple is expanded, so 10 12 500
                    // becomes 10 followed by a list of three 500s.
                    if (widthList.Count == 3 && widthList[0] is string && widthList[1] is string && widthList[2] is string)
                    {
                        var i = firstIndex;
                        var range = int.Parse(widthList[1].ToString());
                        var list = new List<object>();
                        list.Add(i.ToString());
                        var innerList = new List<object>();
                        list.Add(innerList);
                        for (var j = i; j <= range; j++)
                        {
                            innerList.Add(widthList[2].ToString());
                        }

                        Widths = list;
                    }
                    else
                    {
                        // A code followed by a list is copied as a pair. Three strings in a row
                        // become the start code plus a list repeating the width end-start+1 times,
                        // so 1 [250 300] 5 7 400 becomes 1 [250 300] 5 [400 400 400]. Entries
                        // matching neither shape are skipped one at a time.
                        var widths = new List<object>();
                        for (int j = 0; j < widthList.Count; j++)
                        {
                            if (j + 1 < widthList.Count)
                            {
                                if (widthList[j] is string && widthList[j + 1] is List<object>)
                                {
                                    widths.Add(widthList[j]);
                                    widths.Add(widthList[j + 1]);
                                    j++;
                                    continue;
                                }
                            }
                            if (j + 2 < widthList.Count)
                            {
                                if (widthList[j] is string && widthList[j + 1] is string && widthList[j + 2] is string)
                                {
                                    var innerList = new List<object>();
                                    widths.Add(widthList[j]);
                                    var begin = int.Parse(widthList[j].ToString());
                                    var last = int.Parse(widthList[j + 1].ToString());
                                    for (var k = begin; k <= last; k++)
                                    {
                                        innerList.Add(widthList[j + 2]);
                                    }
                                    widths.Add(innerList);
                                    j += 2;
                                    continue;
                                }
                            }
                        }
                        Widths = widths;
                    }
                }
            }
            else
            {
                // A simple font's array is wrapped with /FirstChar as a string so it takes the
                // same shape; FirstChar 32 with [278 …] maps code 32 to 278.
                firstIndex = int.Parse(FontObject.GetValue("/FirstChar").ToString());
                Widths = new List<object> { firstIndex.ToString(), Widths };
                var missingWidth = FontObject.GetValue("/MissingWidth");
                if (missingWidth != null)
                {
                    DefaultWidth = int.Parse(missingWidth.ToString());
                }
            }

            if (Widths != null)
            {
                dicWidths = GetDicWidth(Widths);
            }
            var fontWidths = new FontWidths();
            fontWidths.DicCharIndexWidth = dicWidths;
            fontWidths.Widths = Widths;
            fontWidths.FirstIndex = firstIndex;
            fontWidths.DefaultWidth = DefaultWidth;
            // Storing the widths on the cache entry makes the early return above succeed on the
            // next call.
            if (fontObj != null)
                fontObj.Widths = fontWidths;
            return fontWidths;
        }

        /// <summary>
        /// Walks the alternating list: a string sets the current code, and each width in the list
        /// that follows goes to consecutive codes. For 5 [400 400 400], codes 5, 6 and 7 all get
        /// 400. A code already present keeps its first width, and widths before any string start at
        /// code -1.
        /// </summary>
        private Dictionary<int, double> GetDicWidth(List<object> widths)
        {
            var dicWidths = new Dictionary<int, double>();
            var firstIndex = -1;
            for (int i = 0; i < widths.Count; i++)
            {
                var item = widths[i];
                if (item is string)
                {
                    firstIndex = int.Parse(item.ToString());
                }
                else if (item is List<object>)
                {
                    var values = item as List<object>;
                    foreach (var j in values)
                    {
                        double width = Util.ParseDouble(j.ToString());
                        if (!dicWidths.ContainsKey(firstIndex))
                        {
                            dicWidths.Add(firstIndex, width);
                        }
                        firstIndex++;
                    }
                }
            }
            return dicWidths;
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies each field once, so both states share the same FontObject
        /// instance.
        /// </summary>
        public TextState Clone()
        {
            var state = (TextState)MemberwiseClone();
            return state;
        }

        /// <summary>
        /// True only when /Encoding is a name string ending in V, as in /Identity-V; a missing
        /// value or any non-string encoding gives false.
        /// </summary>
        internal bool IsVerticalEncoding()
        {
            if (FontObject == null)
            {
                return false;
            }
            var value = FontObject.GetValue("/Encoding");
            if (value == null)
            {
                return false;
            }
            var s = value as string;
            if (s == null)
            {
                return false;
            }
            return s.EndsWith("V");
        }

        /// <summary>
        /// The offset is in thousandths of text space, scaled by font size and Th. Tm moves by the
        /// transformed start point minus the transformed end point. With an identity Tm, offset
        /// 1000, Tfs 12 and Th 100 give d = 12 and a shift of -12 in x.
        /// </summary>
        public void UpdateTm(double offset)
        {
            var d = offset / FontFactor * Tfs * Th / 100;
            var p1 = Tm.Transform(new Point(0, 0));
            var p2 = Tm.Transform(new Point(d, 0));
            var x = p1.X - p2.X;
            var y = p1.Y - p2.Y;
            Tm = MatrixTranslate(Tm, x, y);
        }

        /// <summary>
        /// Changes only the translation and leaves the scale, rotation and skew terms as they are.
        /// </summary>
        internal static Matrix MatrixTranslate(Matrix m, double offsetX, double offsetY)
        {
            return new Matrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX + offsetX, m.OffsetY + offsetY);
        }

        /// <summary>
        /// A negative width, such as the -1 that GetWidthByChar returns when nothing is known,
        /// leaves Tm unchanged. The advance uses the character's own size, spacing and scaling:
        /// width 0.5, size 12, Tc 1, Tw 0 and Th 100 give 7.
        /// </summary>
        public void UpdateTm(CharObject charObject)
        {
            if (charObject.Width < 0)
            {
                return;
            }
            double width = charObject.Width;
            var d = (width * charObject.FontSize + charObject.Tc + charObject.Tw) * (charObject.Th / 100.0);
            // Unlike MatrixTranslate, the advance is applied through a matrix product with Tm
            // rather than added to its offsets.
            Tm = new Matrix(1, 0, 0, 1, d, 0).Multiply(Tm);
        }

        #region font family 

        static string[] _excludeForDefaultFont =
        {
            "PalatinoLinotype",
            "Calibri",
            "STXihei",
        };

        /// <summary>
        /// Only hyphenated names lose style suffixes, and longer suffixes go first so -BoldItalic
        /// is not left as Italic and -Italic not as alic. Remaining hyphens become spaces. Names
        /// containing Times map to one fixed family, and Helvetica is renamed in place. After that,
        /// DefaultFonts is searched by key, then by exact value, then by substring in either
        /// direction, and the first key found is returned, or null if none is.
        /// </summary>
        private string GetFontFamily(string ff)
        {
            if (ff.IndexOf('-') > -1)
            {
                ff = ff.Replace("-BoldItalic", string.Empty);
                ff = ff.Replace("-BoldOblique", string.Empty);
                ff = ff.Replace("-Bold", string.Empty);
                ff = ff.Replace("-Bd", string.Empty);
                ff = ff.Replace("-Gras", string.Empty);
                ff = ff.Replace("-Demi", string.Empty);
                ff = ff.Replace("-Italic", string.Empty);
                ff = ff.Replace("-Italique", string.Empty);
                ff = ff.Replace("-It", string.Empty);
                ff = ff.Replace("-Oblique", string.Empty);
                ff = ff.Replace("-Ob", string.Empty);
                ff = ff.Replace('-', ' ');
            }

            if (ff.Contains("Times"))
            {
                return "Times New Roman";
            }

            if (ff.Contains("Helvetica"))
            {
                return ff.Replace("Helvetica", "Arial");
            }

            var allFonts = DefaultFonts.GetFonts();
            if (allFonts.ContainsKey(ff))
            {
                return ff;
            }

            foreach (var fontName in allFonts.Keys)
            {
                if (allFonts[fontName] == ff)
                {
                    return fontName;
                }
            }

            // An empty ff, as from a name with nothing after the subset tag, matches any value
            // here, because every string contains the empty string.
            foreach (var fontName in allFonts.Keys)
            {
                if (ff.Contains(allFonts[fontName]) || allFonts[fontName].Contains(ff))
                {
                    return fontName;
                }
            }

            return null;
        }

        #endregion

        #region Embedded Font methods

        /// <summary>
        /// Big-endian unsigned 16-bit read: bytes 01 02 give 258.
        /// </summary>
        private static int Read16(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        /// <summary>
        /// Combines two 16-bit reads, high half first; a top byte of 0x80 or more gives a negative
        /// int.
        /// </summary>
        private static int Read32(byte[] data, int offset)
        {
            return (Read16(data, offset) << 16) | Read16(data, offset + 2);
        }

        private static string ReadTag(byte[] data, int offset, int count)
        {
            var sb = new StringBuilder(count);
            for (var i = 0; i < count; i++)
            {
                sb.Append((char)data[offset + i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the font's table directory, where table records are 16 bytes from offset 12, with
        /// the tag first and the table offset 8 bytes in. In the name table it scans 12-byte
        /// records after a 6-byte header for name ID 1 on platform 0 or 3 with language 1033. A
        /// match is decoded as big-endian UTF-16, trimmed of spaces and NULs, cut to its first
        /// line, and returned as family,fontName, such as Foo,ABC. Only the first name table is
        /// searched.
        /// </summary>
        public static string AddFontSourceName(string fontName, byte[] data)
        {
            // Data whose first four bytes do not read as 0x00010000 returns fontName unchanged.
            var version = Read32(data, 0);
            if (version != 0x00010000)
            {
                return fontName;
            }
            var tableCount = Read16(data, 4);
            for (var i = 0; i < tableCount; i++)
            {
                var tag = ReadTag(data, 16 * i + 12, 4);
                if (!tag.Equals("name"))
                {
                    continue;
                }
                var tableOffset = Read32(data, 16 * i + 20);
                var recordCount = Read16(data, tableOffset + 2);
                var storageOffset = Read16(data, tableOffset + 4);
                for (var j = 0; j < recordCount; j++)
                {
                    var recordOffset = tableOffset + 12 * j + 6;
                    var platformId = Read16(data, recordOffset);
                    var languageId = Read16(data, recordOffset + 4);
                    var nameId = Read16(data, recordOffset + 6);
                    var length = Read16(data, recordOffset + 8);
                    var stringOffset = Read16(data, recordOffset + 10);
                    if (nameId == 1 && (platformId == 0 || platformId == 3) && languageId == 1033)
                    {
                        var familyName = Encoding.BigEndianUnicode.GetString(data, tableOffset + storageOffset + stringOffset, length);
                        return familyName.Trim(' ', '\0').Split('\n', '\r')[0] + "," + fontName;
                    }
                }
                break;
            }
            return fontName;
        }

        /// <summary>
        /// Finds the descriptor as GetFontDescriptor does, but looks only at PdfObject items. It
        /// uses the first of /FontFile, /FontFile2 and /FontFile3 that exists; without one, the
        /// EmbeddedFont gets null and holds no data.
        /// </summary>
        private EmbeddedFont GetEmbeddedFont(string fontName, int fontID)
        {
            var fontDescriptor = FontObject.GetPdfObject("/FontDescriptor");
            if (fontDescriptor == null)
            {
                var descendantFonts = PdfObject.Dereference(FontObject.GetValue("/DescendantFonts")) as List<object>;
                if (descendantFonts != null)
                {
                    foreach (var item in descendantFonts)
                    {
                        if (item is PdfObject)
                        {
                            fontDescriptor = ((PdfObject)item).GetPdfObject("/FontDescriptor");
                            if (fontDescriptor != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            PdfObject fontFile = null;
            if (fontDescriptor != null)
            {
                fontFile = fontDescriptor.GetPdfObject("/FontFile") ?? fontDescriptor.GetPdfObject("/FontFile2") ?? fontDescriptor.GetPdfObject("/FontFile3");
            }
            return new EmbeddedFont(fontName, fontID, fontFile);
        }

        /// <summary>
        /// Hashes the font stream with SHA1, written as BitConverter's dash-separated hex. If the
        /// name-plus-hash .ttf file is not in the cache folder under ApplicationData, it writes the
        /// data to font.ttf in a subfolder named by the hash, unless that file already exists. A
        /// SecurityException or ZStreamException goes to the parser's ParsingErrorAction when one
        /// is set and is dropped otherwise; other exceptions propagate.
        /// </summary>
        internal class EmbeddedFont
        {
            public byte[] FontData { get; set; }

            public EmbeddedFont(string fontName, int fontID, PdfObject fontFile)
            {
                if (fontFile == null)
                    return;

                try
                {
                    var fontCacheFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    fontCacheFolder = Path.Combine(fontCacheFolder, "C1Fonts");

                    var data = fontFile.GetStreamData();
                    var sha1 = new SHA1CryptoServiceProvider().ComputeHash(data);
                    var hashValue = BitConverter.ToString(sha1);

                    fontName = AddFontSourceName(fontName, data);

                    // Any '?' in the name becomes '_' in the file name.
                    string fullFontPath = Path.Combine(fontCacheFolder, fontName.Replace('?', '_') + hashValue + ".ttf");
                    string fontFolder = "";
                    if (!File.Exists(fullFontPath))
                    {
                        if (!Directory.Exists(fontCacheFolder))
                        {
                            Directory.CreateDirectory(fontCacheFolder);
                        }
                        fontFolder = Path.Combine(fontCacheFolder, hashValue);
                        if (!Directory.Exists(fontFolder))
                        {
                            Directory.CreateDirectory(fontFolder);
                        }
                        fullFontPath = Path.Combine(fontFolder, "font.ttf");
                        if (!File.Exists(fullFontPath))
                        {
                            File.WriteAllBytes(fullFontPath, data);
                        }
                    }

                    string.Format(
                        "file:///{0}/#{1}",
                        fontFolder,
                        fontName);
                }
                catch (SecurityException e)
                {
                    // The error is reported with this partly built EmbeddedFont as the sender.
                    if (fontFile != null && fontFile.Parser != null && fontFile.Parser.ParsingErrorAction != null)
                    {
                        fontFile.Parser.ParsingErrorAction(this, new ParsingErrorEventArgs(e));
                    }
                }
                catch(ZStreamException e)
                {
                    if (fontFile != null && fontFile.Parser != null && fontFile.Parser.ParsingErrorAction != null)
                    {
                        fontFile.Parser.ParsingErrorAction(this, new ParsingErrorEventArgs(e));
                    }
                }
            }
        }
        #endregion Embedded Font methods
    }
}
