using System;
using System.IO;
using System.Linq;
using C1.PdfImport;
using Xunit;

public class RenderTests
{
    internal static string Data(string name) => Path.Combine("Data", "Render", name);

    // page.pdf, 400 x 300 points (533 x 400 pixels): bold blue text, italic text, a red filled and a blue stroked
    // rectangle, a yellow fill inside two nested clips, a cyan fill inside the outer one, and a form XObject moved by cm
    static readonly string[] PageCalls =
    {
        "FillRectangle 27,80 107x53 FFFF0000",
        "DrawRectangle 160,80 107x53 FF0000FF w3",
        "DrawText Bold Arial bold 18 27,29 FF0000FF",
        "DrawText Italic Times New Roman italic 14 160,35 FF0000FF",
        "PushClippingPath 293,80 213x160",
        "PushClippingPath 347,133 107x53",
        "FillRectangle 267,53 267x213 FFFFFF00",
        "PopClippingPath",
        "FillRectangle 293,200 40x40 FF00FFFF",
        "PopClippingPath",
        "FillRectangle 27,267 80x80 FFFF00FF",
        "DrawRectangle 120,267 80x80 FF000000 w2",
        "DrawText Form Arial bold 10 27,240 FF000000",
    };

    [Fact]
    public void RendersAPageThroughTheCallersRenderer()
    {
        var recorder = RenderRecorder.Render(Data("page.pdf"));
        Assert.Equal(PageCalls, recorder.Calls.Select(c => c.ToString()));
    }

    [Fact]
    public void RendersAPageInSlicesUntilFullyLoaded()
    {
        var recorder = new RenderRecorder();
        int slices = 0;
        using (var parser = new PdfParser())
        {
            parser.Parse(Data("page.pdf"));
            var element = new PdfPageElement(parser.Pages[0], recorder);
            while (!element.IsFullyLoaded)
            {
                element.ContinueLoadingCommands(TimeSpan.FromTicks(1));
                Assert.True(++slices < 1000);
            }
        }
        Assert.True(slices > 1);
        Assert.Equal(PageCalls, recorder.Calls.Select(c => c.ToString()));
    }
}
