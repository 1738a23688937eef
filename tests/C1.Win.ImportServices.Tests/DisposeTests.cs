using System.IO;
using C1.PdfImport;
using Xunit;

// Data/Damage/objstm.pdf: Data/hello.pdf rewritten by qpdf --object-streams=generate (catalog, pages, page and
// font in an object stream; the content stream and an xref stream outside); endobj-line.pdf (see DamageTests:
// the same objects in an object stream, found by scanning the file since its xref can't be read).
public class DisposeTests
{
    static string Data(string name) => Path.Combine("Data", "Damage", name);

    [Fact]
    public void DisposeFreesTheDocument()
    {
        var parser = new PdfParser();
        parser.Parse(Data("objstm.pdf"));
        Assert.Equal("Hello World", parser.Pages[0].PageText);
        parser.Dispose();
        Assert.Empty(parser.Pages);
        Assert.Empty(parser.Objects);
        Assert.Null(parser.DocumentStream);
    }

    [Theory]
    [InlineData("objstm.pdf")]
    [InlineData("endobj-line.pdf")]
    public void AClosedPageLoadsAgainFromItsObjectStream(string file)
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Data(file));
            var page = parser.Pages[0];
            page.Close();
            Assert.Equal("Hello World", page.PageText);
        }
    }
}
