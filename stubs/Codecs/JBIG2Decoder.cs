// Stand-in for org.jpedal.jbig2.JBIG2Decoder, an outside JBIG2 decoder that cannot be had. It hands the
// work to package JBig2Decoder.NETStandard and packs its result the way the JBIG2Decode filter delivers
// it (PDF 1.7, 7.4.7): one bit a pixel, rows padded to whole bytes, 0 = black, 1 = white.
// Known limit of the package: it does not skip to the end of a segment of known length, so an MMR-coded region
// whose data goes on after the last row's codes (an EOFB, padding) fails; arithmetic-coded regions decode.
using JBig2Decoder.NETStandard;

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
            var decoder = new JBIG2StreamDecoder();
            if (GlobalData != null)
            {
                decoder.SetGlobalData(GlobalData);
            }
            int width, height;
            var rgb = decoder.DecodeJBIG2(data, out width, out height);
            int stride = (width + 7) / 8;
            var packed = new byte[stride * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // an RGB pixel: black (0, 0, 0) or white (255, 255, 255)
                    if (rgb[(y * width + x) * 3] >= 128)
                    {
                        packed[y * stride + (x >> 3)] |= (byte)(0x80 >> (x & 7));
                    }
                }
            }
            return packed;
        }
    }
}
