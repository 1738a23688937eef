// Stand-in for org.jpedal.jbig2.JBIG2Decoder, an outside JBIG2 decoder that cannot be had. It hands the
// work to package PdfPig.Filters.Jbig2.PdfboxJbig2, whose JBIG2Decode filter delivers what PDF 1.7, 7.4.7
// asks of it: one bit a pixel, rows padded to whole bytes, 0 = black, 1 = white.
using System.Collections.Generic;
using UglyToad.PdfPig.Filters.Jbig2.PdfboxJbig2;
using UglyToad.PdfPig.Tokens;

namespace org.jpedal.jbig2
{
    /// <summary>
    /// Decodes the first page of a JBIG2 stream embedded in a PDF.
    /// </summary>
    public class JBIG2Decoder
    {
        /// <summary>
        /// The segments of the <c>/JBIG2Globals</c> stream, shared by the images of a document.
        /// </summary>
        public byte[] GlobalData { private get; set; }

        /// <summary>
        /// Decodes the page and returns its packed 1-bit rows, 0 for black.
        /// </summary>
        public byte[] decodeJBIG2(byte[] data)
        {
            var parameters = new Dictionary<NameToken, IToken>();
            if (GlobalData != null)
            {
                parameters[NameToken.Jbig2Globals] = new StreamToken(DictionaryToken.Empty, GlobalData);
            }
            var dictionary = new DictionaryToken(new Dictionary<NameToken, IToken>
            {
                { NameToken.DecodeParms, new DictionaryToken(parameters) },
            });
            return new PdfboxJbig2DecodeFilter().Decode(data, dictionary, null, 0).ToArray();
        }
    }
}
