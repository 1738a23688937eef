/*
 * Glyph variant whose identity comes from a CharIndex. The character ID and the space test are
 * read from CharId instead of the base class's stored values.
 */
using System.Drawing.Text;

namespace C1.PdfImport
{
    class CharObjectF : CharObject
    {
        public CharIndex CharId { get; set; }
        public bool GlyphIndexFromCmap { get; set; }
        public string Name { get; set; }

        public override bool IsSpaceChar
        {
            get
            {
                // With no code bytes, the glyph is never a space.
                if (CharId.Bytes == null)
                    return false;
                // Only a one-byte code equal to 32 counts; multi-byte codes never do.
                return CharId.Bytes.Length == 1 && CharId.Bytes[0] == 32;
            }
        }

        public override int CharID
        {
            get
            {
                return CharId.ID;
            }
        }

        public override string UnicodeString
        {
            get
            {
                return base.UnicodeString;
            }
            set
            {
                base.UnicodeString = value;
            }
        }
    }
}
