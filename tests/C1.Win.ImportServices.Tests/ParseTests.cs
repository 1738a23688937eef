using System.IO;
using C1.PdfImport;
using Xunit;

public class ParseTests
{
    internal static string Data(string name) => Path.Combine("Data", name);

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
}
