using System;
using System.IO;
using System.Text;
using C1.PdfImport;
using C1.Win.Interop;
using Xunit;

public class ParseTests
{
    internal static string Data(string name) => Path.Combine("Data", name);

    internal static string Text(string name) => Path.Combine("Data", "Text", name);

    [Fact]
    public void ParsesAPageAndReadsItsText()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Data("hello.pdf"));
            Assert.Single(parser.Pages);
            var page = parser.Pages[0];
            Assert.Equal(612, page.PageRectangle.Width);
            Assert.Equal(792, page.PageRectangle.Height);
            Assert.Equal("Hello World", page.PageText);
        }
    }

    // The same two pages behind a classic cross-reference table, an xref stream with object streams,
    // and an incremental update (/Prev) of each that gives page 1 new contents; page 2 is /Rotate 90
    // with a /CropBox of [36 48 576 756] in the inherited /MediaBox [0 0 612 792].
    [Theory]
    [InlineData("classic.pdf", "Two lines, with spaces")]
    [InlineData("objstm.pdf", "Two lines, with spaces")]
    [InlineData("incremental.pdf", "Updated first line")]
    [InlineData("incremental-xrefstream.pdf", "Updated first line")]
    public void ParsesPagesAndTheirBoxes(string file, string firstLine)
    {
        using (var parser = new PdfParser())
        using (var stream = File.OpenRead(Text(file)))
        {
            parser.Parse(stream);
            Assert.Equal(2, parser.Pages.Count);

            var page = parser.Pages[0];
            Assert.Equal(new double[] { 0, 0, 612, 792 }, Box(page.PageRectangle));
            Assert.Equal(Box(page.PageRectangle), Box(page.PageContentRectangle));
            Assert.Equal(0, page.Rotate);
            Assert.StartsWith(firstLine, page.PageText);

            // a quarter turn swaps the sides of both boxes
            var turned = parser.Pages[1];
            Assert.Equal(90, turned.Rotate);
            Assert.Equal(new double[] { 0, 0, 792, 612 }, Box(turned.PageRectangle));
            Assert.Equal(new double[] { 48, 36, 708, 540 }, Box(turned.PageContentRectangle));
        }
    }

    static double[] Box(Rect r) => new[] { r.X, r.Y, r.Width, r.Height };

    // Each font kind: a standard 14 font with WinAnsi, with /Differences over StandardEncoding, with
    // MacRoman; embedded TrueType, simple and Type0 Identity-H with /ToUnicode; embedded CFF, Type1C
    // with its own encoding and a CID-keyed Type0. The texts are what pdftotext reads.
    [Theory]
    [InlineData("classic.pdf", 0, "Two lines, with spaces\nand gaps between")]
    [InlineData("classic.pdf", 1, "Rotated page")]
    [InlineData("encodings.pdf", 0, "Déjà vu – “5 €” ‡ ˜\nﬁne ﬂower café – 5€, ‘quoted’ ‡\nMac: Ça été “fini” … ™")]
    [InlineData("truetype.pdf", 0, "TrueType: naïve café\nΓειά σου κόσμε fine")]
    [InlineData("cff.pdf", 0, "Type 1C: fluffy œuvre\n日本語のテキスト")]
    // signature.pdf: a /Sig widget's appearance on each page, read once with the page's own text, whether
    // the page draws no XObject (page 1) or two (page 2)
    [InlineData("signature.pdf", 0, "Page one\nSigned")]
    [InlineData("signature.pdf", 1, "Page two\nSigned")]
    public void ReadsPageText(string file, int page, string text)
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Text(file));
            Assert.Equal(text.Replace("\n", Environment.NewLine), parser.Pages[page].PageText);
        }
    }

    // outline.pdf: the outline item's /Dest names a destination of the /Dests name tree, written there as an array
    [Fact]
    public void AnOutlineItemFindsThePageOfItsNamedDestination()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Text("outline.pdf"));
            Assert.Same(parser.Pages[1], Assert.Single(parser.Outline).TargetPage);
        }
    }

    // white space may stand anywhere between the digits of a hex string
    [Fact]
    public void HexStringsSkipWhiteSpace()
    {
        using (var parser = new PdfParser())
        using (var reader = new BinaryReader(new MemoryStream(Encoding.ASCII.GetBytes("48 65 6C\r\n6C\t6F 2>"))))
        {
            Assert.Equal("Hello ", Encoding.ASCII.GetString(parser.GetHexString(reader)));
        }
    }
}
