using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using C1.PdfImport;
using Xunit;

public class ImageTests
{
    static readonly Color Red = Color.FromArgb(255, 0, 0), Green = Color.FromArgb(0, 255, 0), Blue = Color.FromArgb(0, 0, 255),
        White = Color.FromArgb(255, 255, 255), Black = Color.FromArgb(0, 0, 0), Yellow = Color.FromArgb(255, 255, 0),
        Cyan = Color.FromArgb(0, 255, 255), Magenta = Color.FromArgb(255, 0, 255);

    static List<RecordedImage> Images(string file)
    {
        return RenderRecorder.Render(RenderTests.Data(file)).Calls.Where(c => c.Name == "DrawImage").Select(c => c.Image).ToList();
    }

    // the pixels in the middle of the image's four quadrants: top left, top right, bottom left, bottom right
    static void AssertQuadrants(RecordedImage image, int tolerance, params Color[] expected)
    {
        int w = image.Width, h = image.Height;
        var actual = new[] { image[w / 4, h / 4], image[3 * w / 4, h / 4], image[w / 4, 3 * h / 4], image[3 * w / 4, 3 * h / 4] };
        for (int i = 0; i < 4; i++)
        {
            var a = actual[i];
            var e = expected[i];
            Assert.True(Math.Abs(a.R - e.R) <= tolerance && Math.Abs(a.G - e.G) <= tolerance && Math.Abs(a.B - e.B) <= tolerance && a.A == 255,
                string.Format("quadrant {0}: expected {1}, got {2}", i, e, a));
        }
    }

    // 16 x 16: black top left and bottom right, with a 6 x 6 square in the middle the other way round;
    // 32 x 32: a black frame 8 wide around a white square
    static void AssertBlackAndWhite(RecordedImage image, int size)
    {
        Assert.Equal(size, image.Width);
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                bool black = size == 32 ? x < 8 || x >= 24 || y < 8 || y >= 24 : (x < 8) == (y < 8) != (x >= 5 && x < 11 && y >= 5 && y < 11);
                Assert.Equal(black ? Black.ToArgb() : White.ToArgb(), image[x, y].ToArgb());
            }
        }
    }

    [Fact]
    public void DecodesImagesThroughEveryFilter()
    {
        // LZW, ASCII85, ASCIIHex, RunLength and [ASCII85 Flate] of one 8 x 8 RGB picture
        var images = Images("filters.pdf");
        Assert.Equal(5, images.Count);
        foreach (var image in images)
        {
            AssertQuadrants(image, 0, Red, Green, Blue, White);
        }
    }

    [Fact]
    public void HandsJpegDataToTheRenderer()
    {
        // DCT images are decoded by the renderer's Load: an RGB and a gray JPEG
        var images = Images("dct.pdf");
        Assert.All(images, image => Assert.Equal(new byte[] { 0xFF, 0xD8 }, image.Loaded.Take(2)));
        AssertQuadrants(images[0], 8, Red, Green, Blue, White);
        AssertQuadrants(images[1], 8, Black, Color.FromArgb(85, 85, 85), Color.FromArgb(170, 170, 170), White);
    }

    [Fact]
    public void DecodesJpeg2000()
    {
        AssertQuadrants(Images("jpx.pdf").Single(), 0, Red, Green, Blue, White);
        // 12 bits a sample, packed across bytes: the top 8 bits of what opj_decompress gives
        AssertQuadrants(Images("jpx-rgb12.pdf").Single(), 0, Color.FromArgb(0x40, 0x3C, 0x3F), Color.FromArgb(0xC0, 0x3C, 0x87),
            Color.FromArgb(0x40, 0xB4, 0x75), Color.FromArgb(0xC0, 0xB4, 0xBD));
    }

    [Theory]
    [InlineData("ccitt.pdf", 16)]       // G4, from tiff2pdf
    [InlineData("jbig2.pdf", 16)]       // an embedded JBIG2 stream with an arithmetic-coded generic region
    [InlineData("jbig2-mmr.pdf", 32)]   // an MMR-coded generic region, its data padded to a whole byte
    [InlineData("ccitt-calgray.pdf", 16)] // the same G4 data, its bits turned over by /BlackIs1 false and /Decode [1 0], in /CalGray
    public void DecodesBilevelImages(string file, int size)
    {
        AssertBlackAndWhite(Images(file).Single(), size);
    }

    [Fact]
    public void DecodesColourSpaces()
    {
        // flate.pdf: RGB (PNG predictors of every type), gray 4 bits (Paeth), CMYK, Indexed 2 bits over RGB
        var images = Images("flate.pdf");
        AssertQuadrants(images[0], 0, Red, Green, Blue, White);
        AssertQuadrants(images[1], 0, Black, Color.FromArgb(85, 85, 85), Color.FromArgb(170, 170, 170), White);
        AssertQuadrants(images[2], 0, Cyan, Magenta, Yellow, Black);
        AssertQuadrants(images[3], 0, Red, Green, Blue, Yellow);

        // gray-icc.pdf: gray 8 bits with /Decode [1 0]; RGB in a colour space named in the resources, [/ICCBased]
        images = Images("gray-icc.pdf");
        AssertQuadrants(images[0], 0, White, Color.FromArgb(170, 170, 170), Color.FromArgb(85, 85, 85), Black);
        AssertQuadrants(images[1], 0, Red, Green, Blue, White);
    }

    [Fact]
    public void AppliesSoftMasksAndStencilMasks()
    {
        var images = Images("flate.pdf");
        // an RGB image with an /SMask whose gray gives the alpha: 255, 128, 0, 255
        var soft = images[4];
        AssertQuadrants(soft, 0, Red, Green, Blue, White);
        Assert.Equal(new byte[] { 255, 128, 0, 255 }, new[] { soft.Mask[2, 2].A, soft.Mask[6, 2].A, soft.Mask[2, 6].A, soft.Mask[6, 6].A });
        // an image mask: the 4 x 4 square in the middle is painted, the rest is left transparent
        var stencil = images[5];
        Assert.Equal(255, stencil[3, 3].A);
        Assert.Equal(0, stencil[1, 1].A);
        Assert.Equal(0, stencil[6, 6].A);
    }

    [Fact]
    public void UndoesTheTiffPredictor()
    {
        // two rows of two RGB pixels, each sample stored as the difference from the pixel to its left
        var parms = new Dictionary<string, object> { { "/Predictor", "2" }, { "/Colors", "3" }, { "/Columns", "2" } };
        var data = new byte[] { 10, 20, 30, 5, 5, 5, 200, 100, 0, 56, 156, 255 };
        Assert.Equal(new byte[] { 10, 20, 30, 15, 25, 35, 200, 100, 0, 0, 0, 255 }, PdfObject.DecodePredictor(data, parms));
    }
}
