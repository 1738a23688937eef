using System.IO;
using C1.PdfImport;
using Xunit;

// Data/Damage/objstm.pdf: Data/hello.pdf rewritten by qpdf --object-streams=generate (catalog, pages, page and
// font in an object stream; the content stream and an xref stream outside).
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

    [Fact]
    public void AClosedPageLoadsAgainFromItsObjectStream()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Data("objstm.pdf"));
            var page = parser.Pages[0];
            page.Close();
            Assert.Equal("Hello World", page.PageText);
        }
    }
}
