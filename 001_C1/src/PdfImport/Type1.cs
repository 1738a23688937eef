/*
 * Handles simple Type 1 fonts by choosing a font source parser from the font descriptor's embedded
 * data. CFF data in fontFile3 comes first, then a Type 1 program in fontFile, and otherwise a
 * parser built from the base font name alone. The choice is made once and cached. Character
 * decoding takes the CFF path only after FontSourceParser has chosen CFF and so created that
 * parser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace C1.PdfImport
{
    internal class Type1 : PdfFont
    {
        C1.PdfFont.CFFTypeSourceParser cffTypeSourceParser;
        Type1FontSourceParser type1FontSourceParser;
        C1.PdfFont.FontSourceParser fontSourceParser;

        public Type1(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
        }

        internal C1.PdfFont.CFFTypeSourceParser CFFTypeSourceParser
        {
            get
            {
                if (cffTypeSourceParser == null)
                {
                    cffTypeSourceParser = CreateCFFFontSourceParser();
                }
                return cffTypeSourceParser;
            }
        }

        internal Type1FontSourceParser Type1FontSourceParser
        {
            get
            {
                return type1FontSourceParser;
            }
        }

        protected override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get
            {
                // Because the parser is cached, later changes to the descriptor or font files do
                // not change it.
                if (fontSourceParser == null)
                {
                    if (FontDescriptor != null)
                    {
                        // A CFF stream is chosen even when a Type 1 stream is also present.
                        if (fontFile3 != null)
                        {
                            fontSourceParser = CFFTypeSourceParser;
                            return fontSourceParser;
                        }
                        if (fontFile != null)
                        {
                            byte[] data = fontFile.GetStreamData();
                            type1FontSourceParser = new Type1FontSourceParser(data);
                            fontSourceParser = type1FontSourceParser;
                            return type1FontSourceParser;
                        }
                        // With a descriptor but no embedded program, the parser has the font name
                        // and no data.
                        type1FontSourceParser = new Type1FontSourceParser(BaseFont, null);
                        fontSourceParser = type1FontSourceParser;
                        return type1FontSourceParser;
                    }
                    else
                    {
                        type1FontSourceParser = new Type1FontSourceParser(BaseFont, null);
                        fontSourceParser = type1FontSourceParser;
                        return type1FontSourceParser;
                    }

                }
                else
                {
                    return fontSourceParser;
                }
            }
        }

        public override IEnumerable<CharObject> GetCharObject(byte[] value)
        {
            // This checks the field, not the property, so it never creates the parser; the CFF
            // path is used only if FontSourceParser has already chosen CFF.
            if (cffTypeSourceParser != null)
            {
                return GetCharObjectFromCFF(value);
            }
            else
            {
                return base.GetCharObject(value);
            }
        }

        /// <summary>
        /// Each byte is one character code. Its glyph name comes from the PDF encoding when that
        /// has names, and otherwise from the CFF parser; the glyph index is then looked up by that
        /// name. The sequence is produced with yield, so each lookup happens as the caller
        /// enumerates.
        /// </summary>
        private IEnumerable<CharObjectF> GetCharObjectFromCFF(byte[] value)
        {
            byte charId = 0;
            String name = null;
            CharObjectF co = null;
            foreach (byte b in value)
            {
                charId = b;
                if (Encoding != null && Encoding.names != null)
                {
                    name = Encoding.GetName(charId);
                }
                else
                {
                    name = CFFTypeSourceParser.GetGlyphName(charId);
                }
                co = new CharObjectF();
                co.Name = name;
                co.GlyphIndex = CFFTypeSourceParser.GetGlyphId(name);
                co.CharId = new CharIndex(charId);
                yield return co;
            }
        }
    }
}
