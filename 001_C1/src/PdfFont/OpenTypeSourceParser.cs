/*
 * Parses an OpenType or TrueType font held in a byte array through one shared reader. The
 * constructor reads the offset table and then the table directory. Each table is parsed only when
 * its property is first read: GotoTableOffset moves the shared reader to the table's start, and
 * the table then parses from there. Because the reader position is shared, every Read method seeks
 * again before it parses. Tables that depend on others (hmtx on hhea and maxp, loca on maxp and
 * head, glyf on loca) get their prerequisites through the properties first. CFF data is copied
 * into a separate CFFTypeSourceParser that has its own reader.
 */
using C1.PdfFont.OpenType;
using System.Collections.Generic;
using System.Linq;
using C1.PdfFont.Shape;

namespace C1.PdfFont
{
    ///<summary>parse out data by the OpenType as a font type</summary>
    internal class OpenTypeSourceParser : FontSourceParser
    {

        #region Fields
        /// <summary>
        /// Data on the table of font
        /// </summary>
        private TableRecord[] TableRecords;

        /// <summary>
        /// Offset table of font
        /// </summary>
        private OffsetTable OffsetTable { get; set; }

        /// <summary>On checks that CFF3 is managed in the font data</summary>
        public bool HasCFFData { get; private set; }

        /// <summary>
        /// Set by ReadCFF. It stays null while no "CFF " table record exists.
        /// </summary>
        private CFFTypeSourceParser cffTypeSourceParser;

        internal CFFTypeSourceParser CFFTypeSourceParser
        {
            // Returns null when the offset table did not report CFF data. Otherwise it reads the
            // CFF table on first use. If no record is found, the field stays null and each later
            // access repeats the search.
            get { if (HasCFFData) { if (cffTypeSourceParser == null) { ReadCFF(); } } else { return null; } return cffTypeSourceParser; }
        }

        private void ReadCFF()
        {
            var rec = GotoTableOffset(Constant.CFF);
            if (rec != null)
            {
                // The reader already sits at the table start, so exactly rec.Length bytes are
                // copied. Offsets inside the new parser are relative to the start of the CFF
                // table. GetByteArray throws ArgumentOutOfRangeException if the length runs past
                // the end of the data.
                var cffData = _reader.GetByteArray((int)rec.Length);
                cffTypeSourceParser = new CFFTypeSourceParser(cffData);
            }
        }

        #endregion

        #region Tables
        /// <summary>
        /// Each table field below is filled by its Read method on first access of its property.
        /// When the font has no record for the table, the field stays null, the property returns
        /// null, and each later access searches again.
        /// </summary>
        private C1.PdfFont.OpenType.HeadTable head;
        internal C1.PdfFont.OpenType.HeadTable Head
        {
            get
            {
                if (head == null)
                {
                    ReadHead();
                }

                return head;
            }
        }

        private C1.PdfFont.OpenType.CMapTable cmap;
        internal C1.PdfFont.OpenType.CMapTable Cmap
        {
            get
            {
                if (cmap == null)
                {
                    ReadCMap();
                }

                return cmap;
            }
        }

        private C1.PdfFont.OpenType.HheaTable hhea;
        internal C1.PdfFont.OpenType.HheaTable Hhea
        {
            get
            {
                if (hhea == null)
                {
                    ReadHhea();
                }

                return hhea;
            }
        }

        private C1.PdfFont.OpenType.MaxpTable maxp;
        internal C1.PdfFont.OpenType.MaxpTable Maxp
        {
            get
            {
                if (maxp == null)
                {
                    ReadMaxp();
                }

                return maxp;
            }
        }

        private C1.PdfFont.OpenType.HmtxTable hmtx;
        internal C1.PdfFont.OpenType.HmtxTable Hmtx
        {
            get
            {
                if (hmtx == null)
                {
                    ReadHmtx();
                }

                return hmtx;
            }
        }

        private C1.PdfFont.OpenType.NameTable name;
        internal C1.PdfFont.OpenType.NameTable Name
        {
            get
            {
                if (name == null)
                {
                    ReadName();
                }

                return name;
            }
        }

        private C1.PdfFont.OpenType.PostTable post;
        internal C1.PdfFont.OpenType.PostTable Post
        {
            get
            {
                if (post == null)
                {
                    ReadPost();
                }

                return post;
            }
        }

        private C1.PdfFont.OpenType.GlyfTable glyfTable;
        internal C1.PdfFont.OpenType.GlyfTable GlyfTable
        {
            get
            {
                if (glyfTable == null)
                {
                    ReadGlyf();
                }

                return glyfTable;
            }
        }

        private C1.PdfFont.OpenType.LocaTable loca;
        internal C1.PdfFont.OpenType.LocaTable Loca
        {
            get
            {
                if (loca == null)
                {
                    ReadLoca();
                }

                return loca;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get data of the other tables.
        /// </summary>
        /// <param name="data">Data of the subject</param>
        public OpenTypeSourceParser(byte[] data)
            : base(data)
        {
            // The reader starts at position 0. OffsetTable.Parser looks at the first four bytes
            // for the "OTTO" tag, rewinds, and then reads six ushorts (12 bytes).
            this.OffsetTable = new OffsetTable();
            this.OffsetTable.Parser(_reader);
            HasCFFData = OffsetTable.HasCFFData;
            // The table records follow the offset table directly, so they must be parsed right
            // after it with the reader left where the offset table stopped. A NumTables of 0 gives
            // an empty array, and every lookup then returns null.
            TableRecords = new TableRecord[OffsetTable.NumTables];
            for (int i = 0; i < OffsetTable.NumTables; i++)
            {
                TableRecords[i] = new TableRecord();
                TableRecords[i].Parser(_reader);
            }
        }

        /// <summary>
        /// displacement to glyf by the suitability of identifier
        /// </summary>
        /// <param name="tableTag">identifier to use as standard</param>
        private TableRecord GotoTableOffset(string tableTag)
        {
            // Tags are compared exactly, so the CFF tag needs its trailing space. If tags are
            // duplicated, the first record wins.
            var table = TableRecords.FirstOrDefault(x => x.TableName == tableTag);
            if (table != null)
            {
                // Record offsets are absolute positions in the font data.
                _reader.Offset = table.Offset;
                return table;
            }

            return null;
        }

        /// <summary>Get head tables.</summary>
        public void ReadHead()
        {
            if (GotoTableOffset(Constant.HEAD) != null)
            {
                head = new C1.PdfFont.OpenType.HeadTable();
                head.Parser(_reader);
            }
        }

        /// <summary>Get cmap tables.</summary>
        public void ReadCMap()
        {
            if (GotoTableOffset(Constant.CMAP) != null)
            {
                // This looks up the same record again so it can be passed to the CMapTable
                // constructor. The reader is already at the table start.
                var tableRecord = TableRecords.FirstOrDefault(x => x.TableName == Constant.CMAP);
                cmap = new C1.PdfFont.OpenType.CMapTable(tableRecord);
                cmap.Parser(_reader);
            }
        }

        /// <summary>Get hhea tables.</summary>
        public void ReadHhea()
        {
            if (GotoTableOffset(Constant.HHEA) != null)
            {
                hhea = new C1.PdfFont.OpenType.HheaTable();
                hhea.Parser(_reader);
            }
        }

        /// <summary>Get maxp tables.</summary>
        public void ReadMaxp()
        {
            if (GotoTableOffset(Constant.MAXP) != null)
            {
                maxp = new C1.PdfFont.OpenType.MaxpTable();
                maxp.Parser(_reader);
            }
        }

        /// <summary>Get hmtx tables.</summary>
        public void ReadHmtx()
        {
            // The prerequisite properties come before GotoTableOffset in this chain because
            // reading them may parse hhea or maxp and move the shared reader. Seeking last keeps
            // the reader at the hmtx table.
            if (Hhea != null && Maxp != null && GotoTableOffset(Constant.HMTX) != null)
            {
                hmtx = new C1.PdfFont.OpenType.HmtxTable();
                // The hhea and maxp fields are known to be non-null here because the property
                // checks above succeeded.
                hmtx.NumberOfHMetrics = hhea.NumberOfHMetrics;
                hmtx.NumGlyphs = maxp.NumGlyphs;
                hmtx.Parser(_reader);
            }
        }

        /// <summary>Get name tables.</summary>
        public void ReadName()
        {
            if (GotoTableOffset(Constant.NAME) != null)
            {
                name = OpenType.NameTable.CreateInstance(_reader);
                // A null result leaves the field null, so Name returns null and a later access
                // tries again.
                if (name != null)
                {
                    name.Parser(_reader);
                }
            }
        }
        /// <summary>Get post tables.</summary>
        public void ReadPost()
        {
            if (GotoTableOffset(Constant.POST) != null)
            {
                post = OpenType.PostTable.CreateInstance(_reader);
                if (post != null)
                {
                    post.Parser(_reader);
                }
            }
        }

        /// <summary>Get loca tables.</summary>
        public void ReadLoca()
        {
            // As in ReadHmtx, Maxp and Head are checked before the seek so that any table they
            // parse cannot move the reader away from loca.
            if (Maxp != null && Head != null && GotoTableOffset(Constant.LOCA) != null)
            {
                loca = new C1.PdfFont.OpenType.LocaTable();
                loca.NumGlyphs = maxp.NumGlyphs;
                loca.IndexToLocFormat = head.IndexToLocFormat;
                loca.Parser(_reader);
            }
        }

        /// <summary>Get glyf tables.</summary>
        public void ReadGlyf()
        {
            // Loca is read before seeking to glyf because reading it may parse loca, maxp and head
            // and move the reader.
            if (Loca != null && GotoTableOffset(Constant.GLYF) != null)
            {
                var table = TableRecords.FirstOrDefault(x => x.TableName == Constant.GLYF);
                glyfTable = new GlyfTable(Loca, table, _reader);
            }
        }

        internal override C1PathGeometry GetGlyphOutlines(ushort glyphIndex, double fontsize)
        {
            var glyf = GlyfTable.GetGlyf(glyphIndex);
            if (glyf != null)
            {
                // The head field is filled at this point, because a glyf table can only exist
                // after Loca, which in turn needs Head. Outlines are scaled by fontsize against
                // UnitsPerEm using the nonzero fill rule.
                return glyf.GetGlyphOutlines(fontsize, head.UnitsPerEm, C1FillRule.Nonzero);
            }

            // A glyph that GetGlyf returns as null yields an empty geometry rather than null.
            return new C1PathGeometry();
        }

        /// <summary>
        /// Builds a new GlyfTable on each call, replacing the cached one, and draws every glyph at
        /// the fixed size 50. Glyphs that GetGlyf returns as null are skipped, so list positions do
        /// not always match glyph indices.
        /// </summary>
        internal List<C1PathGeometry> ReadAllGlyf()
        {
            List<C1PathGeometry> allGlyph = new List<C1PathGeometry>();
            if (Loca != null && Head != null && GotoTableOffset(Constant.GLYF) != null)
            {
                var table = TableRecords.FirstOrDefault(x => x.TableName == Constant.GLYF);
                glyfTable = new GlyfTable(loca, table, _reader);

                // The loop stops one short of Offsets.Length. With n + 1 offsets, it visits glyph
                // indices 0 to n - 1.
                for (int i = 0; i < Loca.Offsets.Length - 1; i++)
                {
                    var glyf = glyfTable.GetGlyf((ushort)i);
                    if (glyf != null)
                    {
                        allGlyph.Add(glyf.GetGlyphOutlines(50d, head.UnitsPerEm, C1FillRule.Nonzero));
                    }
                }
            }

            return allGlyph;
        }

        internal override double GetAdvancedWidth(ushort glyphIndex)
        {
            // The Hmtx and Head properties load their tables if needed. A size of 1 gives the
            // advance relative to a one-unit font size, just as the CFF parser divides by 1000.
            return PathHelper.FUnitsToPixels(Hmtx.GetAdvanceWidth(glyphIndex), 1d, Head.UnitsPerEm);
        }

        #endregion

    }
}
