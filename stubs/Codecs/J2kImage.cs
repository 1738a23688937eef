// Stand-in for CSJ2K.J2kImage, an outside JPEG 2000 decoder that cannot be had. It hands the work to the
// OpenJpeg namespace of package PdfPig.Filters.Jpx.OpenJpeg and lays the pixels out as the JPXDecode
// caller reads them: per row, 3 bytes a pixel (blue, green, red) for one or three colour components,
// else 4 bytes a pixel (alpha, blue, green, red).
using System;
using System.IO;
using OpenJpeg;

namespace CSJ2K
{
    /// <summary>
    /// Decodes JPEG 2000 images (a JP2 file or a bare codestream).
    /// </summary>
    public static class J2kImage
    {
        /// <summary>
        /// Decodes the image and returns one byte array per row.
        /// </summary>
        /// <param name="data">The JP2 file or J2K codestream.</param>
        /// <param name="cl">Receives the number of components the rows were laid out for.</param>
        public static byte[][] FromBytes(byte[] data, out int cl)
        {
            bool isJp2 = data.Length >= 12 && data[4] == 'j' && data[5] == 'P' && data[6] == ' ' && data[7] == ' ';
            var cinfo = new CompressionInfo(true, isJp2 ? CodecFormat.Jpeg2P : CodecFormat.Jpeg2K);
            JPXImage img;
            using (var stream = new MemoryStream(data))
            {
                var cio = cinfo.OpenCIO(stream, true);
                if (!cinfo.SetupDecoder(cio, new DecompressionParameters()) || !cinfo.ReadHeader(out img) ||
                    !cinfo.Decode(img) || !cinfo.EndDecompress())
                {
                    throw new InvalidDataException("Invalid JPEG 2000 data");
                }
            }
            if (img.IsIndexed)
            {
                img.ApplyIndex();
            }
            switch (img.ColorSpace)
            {
                case COLOR_SPACE.CMYK:
                    img.CMYKtoRGB(cinfo);
                    break;
                case COLOR_SPACE.sYCC:
                    img.SyccToRGB(cinfo);
                    break;
                case COLOR_SPACE.eYCC:
                    img.ESyccToRGB(cinfo);
                    break;
            }
            img.MakeUniformBPC();

            int width = img.Width, height = img.Height, n = img.NumberOfComponents;
            var samples = img.ToArray();
            // ToArray packs MaxBPC bits a sample, most significant first, each row padded to whole bytes
            int bits = img.MaxBPC, stride = (width * n * bits + 7) / 8;
            bool hasAlpha = n == 2 || n >= 4;
            int pixelSize = hasAlpha ? 4 : 3;
            cl = hasAlpha ? 4 : 3;

            var rows = new byte[height][];
            for (int y = 0; y < height; y++)
            {
                var row = new byte[width * pixelSize];
                int rowStart = y * stride;
                for (int x = 0; x < width; x++)
                {
                    int s = x * n;
                    byte r, g, b, a = 255;
                    if (n < 3)
                    {
                        r = g = b = Sample(samples, rowStart, s, bits);
                    }
                    else
                    {
                        r = Sample(samples, rowStart, s, bits);
                        g = Sample(samples, rowStart, s + 1, bits);
                        b = Sample(samples, rowStart, s + 2, bits);
                    }
                    if (hasAlpha)
                    {
                        a = Sample(samples, rowStart, s + n - 1, bits);
                        row[x * 4] = a;
                        row[x * 4 + 1] = b;
                        row[x * 4 + 2] = g;
                        row[x * 4 + 3] = r;
                    }
                    else
                    {
                        row[x * 3] = b;
                        row[x * 3 + 1] = g;
                        row[x * 3 + 2] = r;
                    }
                }
                rows[y] = row;
            }
            return rows;
        }

        static byte Sample(byte[] samples, int rowStart, int index, int bits)
        {
            int value = 0;
            for (int bit = index * bits, end = bit + bits; bit < end; bit++)
            {
                value = (value << 1) | ((samples[rowStart + (bit >> 3)] >> (7 - (bit & 7))) & 1);
            }
            // scaled to 8 bits: narrower samples stretched over 0..255, wider ones taken by their top 8 bits
            return (byte)(bits > 8 ? value >> (bits - 8) : value * 255 / ((1 << bits) - 1));
        }
    }
}
