/*
 * Picks the CID font handler for a PDF font object from its /Subtype, taking the subtype from the
 * first entry of the object's list content when the object has none itself. The chosen subclass
 * later sets glyph indices on character objects and supplies its font source parser, which it
 * builds on first access.
 */
using System.Collections.Generic;
using System.Text;

namespace C1.PdfImport
{
    internal abstract class CIDFont
    {
        private const string CIDFontType0 = "/CIDFontType0";
        private const string CIDFontType2 = "/CIDFontType2";
        
        public static CIDFont CreateCIDFont(PdfObject fontObject, PdfFont font)
        {
            string sSubtype = fontObject.GetString("/Subtype");
            List<object> list;
            if (sSubtype == null)
            {
                list = fontObject.Content as List<object>;
                if (list != null)
                {
                    // Only the first list entry is checked for a subtype.
                    if (list[0] is PdfObject)
                    {
                        sSubtype = (list[0] as PdfObject).GetString("/Subtype");
                    }
                }
            }
            switch (sSubtype)
            {
                case CIDFontType0:
                    return new CIDFontType0(fontObject, font);
                case CIDFontType2:
                    return new CIDFontType2(fontObject, font);
                // Any other or missing subtype gives null, so callers must handle a null result.
                default:
                    return null;
            }
        }

        public abstract IEnumerable<CharObjectF> InitializeCharObjects(IEnumerable<CharObjectF> charObjects);
        public abstract C1.PdfFont.FontSourceParser FontSourceParser { get; }

    }
}
