/*
 * Handles CID fonts backed by CFF data. The CFF parser is created on first access through the
 * owning PdfFont and then cached. InitializeCharObjects uses that parser to decide how glyph
 * indices are filled in.
 */
using System.Collections.Generic;

namespace C1.PdfImport
{
    internal class CIDFontType0 : CIDFont
    {
        C1.PdfFont.CFFTypeSourceParser cffTypeSourceParser;
        PdfFont font;
        PdfObject fontObject;

        /// <summary>
        /// This constructor leaves fontObject null; only the font is needed to build the parser.
        /// </summary>
        public CIDFontType0(PdfFont font)
        {
            this.font = font;
        }

        public CIDFontType0(PdfObject fontObject, PdfFont font)
        {
            this.fontObject = fontObject;
            this.font = font;
        }
        internal C1.PdfFont.CFFTypeSourceParser CFFTypeSourceParser
        {
            get
            {
                if (cffTypeSourceParser == null)
                {
                    cffTypeSourceParser = font.CreateCFFFontSourceParser();
                }
                return cffTypeSourceParser;
            }
        }

        public override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get { return CFFTypeSourceParser; }
        }

        public override IEnumerable<CharObjectF> InitializeCharObjects(IEnumerable<CharObjectF> charObjects)
        {
            // With no parser, the character objects are returned untouched.
            if (CFFTypeSourceParser == null)
            {
                return charObjects;
            }
            // When the CFF data does not use CID font operators, each CID is used directly as the
            // glyph index, cut to 16 bits; objects whose index came from a cmap keep it. Example:
            // CharID 70000 becomes 4464.
            if (!CFFTypeSourceParser.UsesCIDFontOperators)
            {
                foreach (CharObjectF co in charObjects)
                {
                    if (!co.GlyphIndexFromCmap)
                    {
                        co.GlyphIndex = (ushort)co.CharID;
                    }
                }
            }
            return charObjects;
        }
    }
}
