using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using C1.PdfImport;
using Xunit;

// Data/Damage, written by a script from Data/hello.pdf's objects: shifted.pdf (a comment line after the header
// puts startxref and every xref offset 40 bytes short; qpdf reconstructs it), corrupt-content.pdf (page 1's
// Flate content stream is garbage, page 2 says "Hello World"), no-catalog.pdf (no /Root, no catalog object),
// endobj-line.pdf (startxref past the end; catalog, pages, page and font in one object stream; the object stream's
// "endobj" and the content stream's header share a line), no-mediabox.pdf (a page with no /MediaBox, none inherited).
public class DamageTests
{
    static string Data(string name) => Path.Combine("Data", "Damage", name);

    [Fact]
    public void WrongXrefOffsetsAreRebuiltByScanningTheObjects()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Data("shifted.pdf"));
            Assert.Equal("Hello World", Assert.Single(parser.Pages).PageText);
        }
    }

    [Fact]
    public void ObjectsAreFoundWhereAnObjectEndsOnTheLineOfTheNextOne()
    {
        var parse = Task.Run(() =>
        {
            using (var parser = new PdfParser())
            {
                parser.Parse(Data("endobj-line.pdf"));
                return Assert.Single(parser.Pages).PageText;
            }
        });
        Assert.True(parse.Wait(TimeSpan.FromSeconds(30)), "the scan for objects does not end");
        Assert.Equal("Hello World", parse.Result);
    }

    [Fact]
    public void APageWithoutAMediaBoxIsA4()
    {
        using (var parser = new PdfParser())
        {
            parser.Parse(Data("no-mediabox.pdf"));
            var page = Assert.Single(parser.Pages);
            Assert.Equal(595.3, page.PageRectangle.Width);
            Assert.Equal(841.9, page.PageRectangle.Height);
            Assert.Equal("Hello World", page.PageText);
        }
    }

    [Fact]
    public void ACorruptContentStreamIsReportedAndTheParseGoesOn()
    {
        var errors = new List<ParsingErrorEventArgs>();
        using (var parser = new PdfParser(null, (sender, e) => errors.Add(e)))
        {
            using (var stream = File.OpenRead(Data("corrupt-content.pdf")))
            {
                parser.Parse(stream);
            }
            Assert.Equal(2, parser.Pages.Count);
            Assert.Equal("", parser.Pages[0].PageText);
            Assert.NotNull(Assert.Single(errors).ParsingException);
            Assert.Equal("Hello World", parser.Pages[1].PageText);
        }
    }

    [Fact]
    public void AFileWithNoCatalogThrows()
    {
        using (var parser = new PdfParser())
        {
            Assert.Throws<PdfParserException>(() => parser.Parse(Data("no-catalog.pdf")));
        }
    }
}
