/*
 * A PdfFont whose FontSourceParser is always null, leaving all behaviour to the PdfFont base.
 */
namespace C1.PdfImport
{    
    internal class DefaultFont : PdfFont
    {
        public DefaultFont(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
        }

        protected override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get { return null; }
        }
    }
}
