using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using C1.PdfImport;
using Xunit;

public class RenderTests
{
    internal static string Data(string name) => Path.Combine("Data", "Render", name);

    // page.pdf, 400 x 300 points (533 x 400 pixels): bold blue text, italic text, a red filled and a blue stroked
    // rectangle, a yellow fill inside two nested clips, a cyan fill inside the outer one, a form XObject moved by cm,
    // an image XObject, an inline RGB and an inline CMYK image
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
        "DrawImage 400,320 53x53",
        "DrawImage 467,320 53x53",
        "DrawImage 400,253 53x53",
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

    static string[] Calls(string file, int page)
    {
        return RenderRecorder.Render(Data(file), page).Calls.Select(c => c.ToString()).ToArray();
    }

    // annots.pdf, 300 x 200 points: a /Square annotation, a text-field /Widget and a /Text note, each drawn by
    // an /AP /N form filling its /Rect (green, blue, red) after the page's own text
    [Fact]
    public void DrawsTheAppearanceOfEachAnnotation()
    {
        Assert.Equal(new[]
        {
            "FillRectangle 27,160 80x80 FF00CC00",
            "FillRectangle 147,160 80x80 FF0000FF",
            "FillRectangle 267,160 80x80 FFFF0000",
        }, Calls("annots.pdf", 0).Skip(1));
    }

    // turned-text.pdf, 300 x 300 points: Helvetica 16 runs whose text matrices turn them by 0, 90, 180 and 270 degrees;
    // each drawn at 16 points from the top-left corner of its own glyph box
    [Fact]
    public void DrawsATurnedRunAtItsSizeAndCorner()
    {
        Assert.Equal(new[]
        {
            "DrawText Right 0 Arial 16 53,179 FF000000",
            "DrawText Up 90 Arial 16 179,187 FF000000",
            "DrawText Left 180 Arial 16 347,221 FF000000",
            "DrawText Down 270 Arial 16 221,213 FF000000",
        }, Calls("turned-text.pdf", 0));
    }

    [Fact]
    public void ColourSpacesAndFunctionsGiveTheColours()
    {
        Assert.Equal(new[]
        {
            "FillRectangle 13,13 27x27 FF7F7F7F",       // 0.5 g
            "FillRectangle 53,13 27x27 FFFF0000",       // 1 0 0 rg
            "FillRectangle 93,13 27x27 FFFF2D16",       // 0 1 1 0 k
            "FillRectangle 133,13 27x27 FFFF0000",      // Separation over DeviceCMYK, type 2 function (C1 = 0 1 1 0), tint 1
            "FillRectangle 173,13 27x27 FFFF7F7F",      // the same, tint 0.5
            "FillRectangle 213,13 27x27 FF0000FF",      // CalRGB 0 0 1
            "FillRectangle 253,13 27x27 FFFF0000",      // Separation, sampled (type 0) function, tint 1
            "DrawRectangle 293,13 27x27 FFFF0000 w4",   // stroked in the type 2 Separation
        }, Calls("rules.pdf", 0));
    }

    static Dictionary<string, object> Dict(params object[] pairs)
    {
        var dict = new Dictionary<string, object>();
        for (int i = 0; i < pairs.Length; i += 2)
        {
            dict[(string)pairs[i]] = pairs[i + 1];
        }
        return dict;
    }

    static List<object> List(params object[] items) => items.ToList();

    // Functions as the parser hands them over, numbers as tokens
    [Fact]
    public void FunctionsGiveTheirOutputs()
    {
        // sampled, two inputs over a 3 x 2 table of 50 x + 100 y: every sample of the table is read, and each
        // step of the interpolation weights the difference between two neighbouring samples
        var sampled = (FunctionType0)PdfFunction.getFunction(Dict("/FunctionType", "0", "/Domain", List("0", "1", "0", "1"),
            "/Range", List("0", "255"), "/Size", List("3", "2"), "/BitsPerSample", "8"));
        sampled.readSamples(new byte[] { 0, 50, 100, 100, 150, 200 });
        Assert.Equal(200, sampled.calculate(new double[] { 1, 1 })[0], 6);
        Assert.Equal(125, sampled.calculate(new double[] { 0.75, 0.5 })[0], 6);

        // stitching, with its functions written inline
        var stitched = PdfFunction.getFunction(Dict("/FunctionType", "3", "/Domain", List("0", "1"), "/Range", List("0", "1"),
            "/Bounds", List("0.5"), "/Encode", List("0", "1", "0", "1"), "/Functions", List(
                Dict("/FunctionType", "2", "/Domain", List("0", "1"), "/C0", List("0.2"), "/C1", List("0.4"), "/N", "1"),
                Dict("/FunctionType", "2", "/Domain", List("0", "1"), "/C0", List("1"), "/C1", List("0"), "/N", "1"))));
        Assert.Equal(0.3, stitched.calculate(new double[] { 0.25 })[0], 6);
        Assert.Equal(0.25, stitched.calculate(new double[] { 0.875 })[0], 6);

        // inputs and outputs at an offset in longer buffers: only the function's own entries are clipped
        var exponential = PdfFunction.getFunction(Dict("/FunctionType", "2", "/Domain", List("0", "1"), "/Range", List("0", "1"),
            "/C0", List("0"), "/C1", List("1"), "/N", "1"));
        var outputs = new double[] { 7, 0, 7 };
        exponential.calculate(new double[] { 9, 0.25 }, 1, outputs, 1);
        Assert.Equal(new double[] { 7, 0.25, 7 }, outputs);
    }

    [Fact]
    public void RestoresTheGraphicsStateAtQAndAfterAForm()
    {
        Assert.Equal(new[]
        {
            // q 5 w, green, scaled by 2 ... Q
            "DrawRectangle 13,53 27x27 FF00FF00 w5", "FillRectangle 13,53 27x27 FF00FF00",
            // back to 2 w, red fill, blue stroke
            "DrawRectangle 13,13 27x27 FF0000FF w2", "FillRectangle 13,13 27x27 FFFF0000",
            // q /GS1 gs (/LW 7 /ca 0.5) ... Q, then back
            "DrawRectangle 53,13 27x27 FF0000FF w7", "FillRectangle 53,13 27x27 7FFF0000",
            "DrawRectangle 93,13 27x27 FF0000FF w2", "FillRectangle 93,13 27x27 FFFF0000",
            // q blue q yellow Q fill Q fill
            "FillRectangle 133,13 27x27 FF0000FF", "FillRectangle 173,13 27x27 FFFF0000",
            // a form that sets blue, then the page's red again
            "FillRectangle 213,13 27x27 FF0000FF", "FillRectangle 253,13 27x27 FFFF0000",
        }, Calls("rules.pdf", 1));
    }

    [Fact]
    public void PopsEachClipWhereItsStateEnds()
    {
        Assert.Equal(new[]
        {
            // two clips in one q ... Q: both popped at Q
            "PushClippingPath 13,13 133x133", "PushClippingPath 27,27 107x107", "FillRectangle 0,-107 267x267 FF0000FF",
            "PopClippingPath", "PopClippingPath",
            // a clip, then a form (moved by its /Matrix) that clips again: the form's clip is popped when the form ends
            "PushClippingPath 0,93 67x67", "PushClippingPath 40,67 53x53", "FillRectangle 27,53 80x80 FF00FF00", "PopClippingPath",
            "FillRectangle 0,-107 267x267 FF00FF00", "PopClippingPath",
        }, Calls("rules.pdf", 2));
    }
}
