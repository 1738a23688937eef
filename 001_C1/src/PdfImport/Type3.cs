/*
 * Type 3 fonts have no font source parser: reading FontSourceParser always throws
 * NotSupportedException, so callers must not read it for these fonts.
 */
using System;

namespace C1.PdfImport
{
    internal class Type3 : PdfFont
    {
        public Type3(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
        }

        protected override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get
            {
                throw new NotSupportedException();
            }
        }
    }
}
