using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// A Compact Font Format font (Adobe Technical Note #5176), such as an OpenType 'CFF ' table
    /// or a PDF FontFile3 of subtype Type1C or CIDFontType0C: the first font of its FontSet.
    /// </summary>
    internal class CFFTable : CFF
    {
        private FontSourceReader reader;
        private NameIndex stringIndex;
        // The SID of each glyph's name; for a CID font, each glyph's CID.
        private ushort[] charset;
        // The glyph name of each code of the font's own encoding.
        private string[] encoding = new string[256];
        private Dictionary<string, ushort> glyphIds;
        private Dictionary<ushort, double> widths = new Dictionary<ushort, double>();

        /// <summary>Creates the table; the CFF data starts at offset 0 of the reader.</summary>
        public CFFTable()
            : base(0)
        {
        }

        /// <summary>The Top DICT.</summary>
        public TopDict Top { get; private set; }

        /// <summary>Whether this is a CID font (its Top DICT begins with ROS).</summary>
        public bool UsesCIDFontOperators { get { return Top.ROS; } }

        /// <summary>
        /// Reads the header, Name INDEX, Top DICT INDEX, String INDEX and Global Subr INDEX that
        /// follow each other, then the CharStrings, Private DICTs (through the FDArray and
        /// FDSelect of a CID font), charset and encoding that the Top DICT points to.
        /// </summary>
        public override void Parser(FontSourceReader reader)
        {
            this.reader = reader;
            Header header = new Header();
            reader.ReadCFFTable(header);
            NameIndex nameIndex = new NameIndex(header.HeaderSize);
            reader.ReadCFFTable(nameIndex);
            Index topDictIndex = new Index(nameIndex.EndOffset);
            reader.ReadCFFTable(topDictIndex);
            Top = new TopDict(topDictIndex.StartOffset + topDictIndex.Offsets[0], topDictIndex.GetDataLength(0));
            reader.ReadCFFTable(Top);
            stringIndex = new NameIndex(topDictIndex.EndOffset);
            reader.ReadCFFTable(stringIndex);
            int charstringType = Top.CharstringType;
            SubrsIndex globalSubrs = new SubrsIndex(stringIndex.EndOffset, charstringType);
            reader.ReadCFFTable(globalSubrs);

            CharStringsIndex charStrings = new CharStringsIndex(Top.CharStrings, globalSubrs);
            reader.ReadCFFTable(charStrings);
            Top.CharStringIndex = charStrings;
            if (UsesCIDFontOperators)
            {
                Index fdArray = new Index(Top.FDArray);
                reader.ReadCFFTable(fdArray);
                charStrings.Privates = new Private[fdArray.Count];
                for (ushort i = 0; i < fdArray.Count; i++)
                {
                    TopDict fontDict = new TopDict(fdArray.StartOffset + fdArray.Offsets[i], fdArray.GetDataLength(i));
                    reader.ReadCFFTable(fontDict);
                    charStrings.Privates[i] = ReadPrivate(fontDict, charstringType);
                }

                charStrings.FDSelect = ReadFDSelect(Top.FDSelect, charStrings.Count);
            }
            else
            {
                charStrings.Privates = new Private[] { ReadPrivate(Top, charstringType) };
            }

            ReadCharset(Top.Charset, charStrings.Count);
            if (!UsesCIDFontOperators)
            {
                ReadEncoding(Top.Encoding);
            }
        }

        private Private ReadPrivate(TopDict dict, int charstringType)
        {
            Private privateDict = dict.CreatePrivate(charstringType);
            if (privateDict != null)
            {
                reader.ReadCFFTable(privateDict);
            }

            return privateDict;
        }

        /// <summary>Reads FDSelect format 0 (a Font DICT per glyph) or 3 (ranges of glyphs).</summary>
        private byte[] ReadFDSelect(int offset, int numGlyphs)
        {
            byte[] fds = new byte[numGlyphs];
            reader.Offset = offset;
            byte format = reader.GetCard8();
            if (format == 0)
            {
                for (int gid = 0; gid < numGlyphs; gid++)
                {
                    fds[gid] = reader.GetCard8();
                }
            }
            else if (format == 3)
            {
                ushort nRanges = reader.GetCard16();
                ushort first = reader.GetCard16();
                for (int i = 0; i < nRanges; i++)
                {
                    byte fd = reader.GetCard8();
                    // The next range's first glyph, or after the last range the sentinel.
                    ushort next = reader.GetCard16();
                    for (int gid = first; gid < next && gid < numGlyphs; gid++)
                    {
                        fds[gid] = fd;
                    }

                    first = next;
                }
            }

            return fds;
        }

        /// <summary>
        /// Reads the charset: predefined (0 ISOAdobe, 1 Expert, 2 ExpertSubset) or format 0 (a SID
        /// per glyph), 1 or 2 (ranges with an 8- or 16-bit count). Glyph 0 is always .notdef.
        /// </summary>
        private void ReadCharset(int offset, int numGlyphs)
        {
            charset = new ushort[numGlyphs];
            if (offset <= 2)
            {
                for (int gid = 1; gid < numGlyphs; gid++)
                {
                    if (offset == 0 && gid < 229)
                    {
                        charset[gid] = (ushort)gid;
                    }
                    else if (offset == 1 && gid <= CFFStandardData.ExpertCharset.Length)
                    {
                        charset[gid] = CFFStandardData.ExpertCharset[gid - 1];
                    }
                    else if (offset == 2 && gid <= CFFStandardData.ExpertSubsetCharset.Length)
                    {
                        charset[gid] = CFFStandardData.ExpertSubsetCharset[gid - 1];
                    }
                }

                return;
            }

            reader.Offset = offset;
            byte format = reader.GetCard8();
            for (int gid = 1; gid < numGlyphs;)
            {
                if (format == 0)
                {
                    charset[gid++] = reader.GetSID();
                    continue;
                }

                ushort first = reader.GetSID();
                int nLeft = format == 1 ? reader.GetCard8() : reader.GetCard16();
                for (int i = 0; i <= nLeft && gid < numGlyphs; i++)
                {
                    charset[gid++] = (ushort)(first + i);
                }
            }
        }

        /// <summary>
        /// Reads the encoding: predefined (0 Standard, 1 Expert: a SID per code) or format 0 (a
        /// code per glyph from glyph 1) or 1 (ranges of codes for consecutive glyphs), where the
        /// high bit of the format adds supplements (a code and a SID each).
        /// </summary>
        private void ReadEncoding(int offset)
        {
            ushort[] sids = new ushort[256];
            if (offset == 0 || offset == 1)
            {
                sids = offset == 0 ? CFFStandardData.StandardEncoding : CFFStandardData.ExpertEncoding;
            }
            else
            {
                reader.Offset = offset;
                byte format = reader.GetCard8();
                int gid = 1;
                if ((format & 0x7F) == 0)
                {
                    byte nCodes = reader.GetCard8();
                    for (int i = 0; i < nCodes; i++, gid++)
                    {
                        byte code = reader.GetCard8();
                        sids[code] = gid < charset.Length ? charset[gid] : (ushort)0;
                    }
                }
                else if ((format & 0x7F) == 1)
                {
                    byte nRanges = reader.GetCard8();
                    for (int i = 0; i < nRanges; i++)
                    {
                        byte first = reader.GetCard8();
                        byte nLeft = reader.GetCard8();
                        for (int code = first; code <= first + nLeft && code < sids.Length; code++, gid++)
                        {
                            sids[code] = gid < charset.Length ? charset[gid] : (ushort)0;
                        }
                    }
                }

                if ((format & 0x80) != 0)
                {
                    byte nSups = reader.GetCard8();
                    for (int i = 0; i < nSups; i++)
                    {
                        byte code = reader.GetCard8();
                        sids[code] = reader.GetSID();
                    }
                }
            }

            // Reading a string moves the reader, so the names come after all the codes.
            for (int code = 0; code < sids.Length; code++)
            {
                if (sids[code] != 0)
                {
                    encoding[code] = GetString(sids[code]);
                }
            }
        }

        /// <summary>Gets a string by SID: a standard string below 391, else from the String INDEX.</summary>
        private string GetString(ushort sid)
        {
            if (sid < CFFStandardData.Strings.Length)
            {
                return CFFStandardData.Strings[sid];
            }

            int index = sid - CFFStandardData.Strings.Length;
            return index < stringIndex.Count ? stringIndex.GetName(reader, (ushort)index) : null;
        }

        /// <summary>Gets the glyph with the given name, or 0 (.notdef) when there is none.</summary>
        public ushort GetGlyphId(string name)
        {
            if (glyphIds == null)
            {
                glyphIds = new Dictionary<string, ushort>();
                for (int gid = charset.Length - 1; gid >= 0 && !UsesCIDFontOperators; gid--)
                {
                    string glyphName = GetString(charset[gid]);
                    if (glyphName != null)
                    {
                        // Going backwards, the lowest glyph of a name wins.
                        glyphIds[glyphName] = (ushort)gid;
                    }
                }
            }

            ushort glyphId;
            return name != null && glyphIds.TryGetValue(name, out glyphId) ? glyphId : (ushort)0;
        }

        /// <summary>
        /// Gets the name of the glyph that the font's own encoding gives a character code, or null
        /// when the code is not encoded.
        /// </summary>
        public string GetGlyphName(ushort code)
        {
            return code < encoding.Length ? encoding[code] : null;
        }

        /// <summary>
        /// Gets the advance width of a glyph in font units: nominalWidthX plus the charstring's
        /// width, or defaultWidthX when the charstring gives none.
        /// </summary>
        public double GetAdvancedWidth(ushort gid)
        {
            double width;
            if (!widths.TryGetValue(gid, out width))
            {
                CharString charString = Top.CharStringIndex.GetGlyphOutlines(reader, gid);
                Private privateDict = Top.CharStringIndex.GetPrivate(gid);
                width = charString.Width == null
                    ? GetNumber(privateDict, OperatorType.DefaultWidthX)
                    : GetNumber(privateDict, OperatorType.NominalWidthX) + charString.Width.Value;
                widths[gid] = width;
            }

            return width;
        }

        /// <summary>Gets the number of a DICT entry, 0 when it is missing.</summary>
        private static double GetNumber(Dict dict, OperatorType operatorType)
        {
            Operator op = dict == null ? null : dict.Operators.FirstOrDefault(p => p.Name == operatorType);
            return op == null || op.Operands.Count == 0 ? 0 : Convert.ToDouble(op.Operands.Last());
        }
    }
}
