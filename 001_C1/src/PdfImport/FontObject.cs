/*
 * Pairs an embedded font with its width table; reading FontData throws NullReferenceException
 * unless EmbeddedFont is set.
 */
using C1.Win.Interop;

namespace C1.PdfImport
{
    internal class FontObject
    {
        public TextState.EmbeddedFont EmbeddedFont { get; set; }

        public FontWidths Widths { get; set; }

        public byte[] FontData
        {
            get { return EmbeddedFont.FontData; }
        }

    }
}
