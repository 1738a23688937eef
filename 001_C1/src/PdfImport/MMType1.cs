/*
 * MMType1 fonts are handled exactly as Type1 and add no behaviour of their own.
 */
namespace C1.PdfImport
{
    internal class MMType1 : Type1
    {
        public MMType1(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
            
        }
    }
}
