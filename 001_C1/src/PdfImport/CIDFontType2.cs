/*
 * Handles CID fonts with TrueType or OpenType outlines, mapping each CID to a glyph index through
 * the /CIDToGIDMap entry read at construction. GetGlyphId accepts the map as a stream object or a
 * raw byte array. It falls back to the identity mapping when the map is absent, unreadable or too
 * short. InitializeCharObjects applies the mapping only to character objects whose index did not
 * come from a cmap.
 */
using System.Collections.Generic;

namespace C1.PdfImport
{
    internal class CIDFontType2 : CIDFont
    {
        C1.PdfFont.OpenTypeSourceParser openTypeSourceParser;
        PdfFont font;
        PdfObject fontObject;

        /// <summary>
        /// This constructor leaves CIDToGIDMap null, so GetGlyphId returns each CID unchanged.
        /// </summary>
        public CIDFontType2(PdfFont font)
        {
            this.font = font;
        }

        public CIDFontType2(PdfObject fontObject, PdfFont font)
        {
            this.fontObject = fontObject;
            this.font = font;

            // A value that is neither a stream object nor a byte array fails both casts in
            // GetGlyphId and gives the identity mapping.
            CIDToGIDMap = fontObject.GetValue("/CIDToGIDMap");
        }
        internal C1.PdfFont.OpenTypeSourceParser OpenTypeSourceParser
        {
            get
            {
                if (openTypeSourceParser == null)
                {
                    openTypeSourceParser = font.CreateOpenTypeFontSourceParser();
                }
                return openTypeSourceParser;
            }
        }

        public override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get { return OpenTypeSourceParser; }
        }

        public ushort GetGlyphId(int cid)
        {
            if (this.CIDToGIDMap == null)
                return (ushort)cid;

            // introduce byte array as buffer
            byte[] map = null;

            // get byte data whether PdfObject or byte array from CIDTOGIDMap value
            PdfObject pdfObj = this.CIDToGIDMap as PdfObject;
            if (pdfObj != null)
            {
                map = pdfObj.GetStreamData();
            }
            if (map == null)
            {
                map = this.CIDToGIDMap as byte[];
            }
            if (map == null)
            {
                return (ushort)cid;
            }

            // return itselfs cid if CIDToGIDMap value is not proper
            if (2 * cid + 1 > map.Length - 1)
            {
                return (ushort)cid;
            }

            // get gid
            byte[] buffer = new byte[] { map[2 * cid], map[2 * cid + 1] };
            // Util.GetInt combines the two bytes, and the result is cut to a ushort glyph index.
            return (ushort)Util.GetInt(buffer);
        }

        public object CIDToGIDMap
        {
            get;
            set;
        }

        public override IEnumerable<CharObjectF> InitializeCharObjects(IEnumerable<CharObjectF> charObjects)
        {
            if (OpenTypeSourceParser != null)
            {
                foreach (CharObjectF co in charObjects)
                {
                    if (!co.GlyphIndexFromCmap)
                    {
                        co.GlyphIndex = GetGlyphId(co.CharID);
                    }
                }
                return charObjects;
            }
            return charObjects;
        }
    }
}
