using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using C1.PdfImport;
using C1.Win.Interop;
using Matrix = C1.Win.Interop.Matrix;
using Point = C1.Win.Interop.Point;

/// <summary>
/// A test renderer: keeps every call the library makes, with the <see cref="Transform"/> in force at the time.
/// </summary>
class RenderRecorder : IPdfPageRender
{
    public readonly List<RenderCall> Calls = new List<RenderCall>();

    public Matrix Transform { get; set; }

    public double XOffset { get { return 0; } }

    public double YOffset { get { return 0; } }

    /// <summary>
    /// Parses the file and renders its page (0-based) into a new recorder.
    /// </summary>
    public static RenderRecorder Render(string file, int page = 0)
    {
        var recorder = new RenderRecorder();
        using (var parser = new PdfParser())
        {
            parser.Parse(file);
            new PdfPageElement(parser.Pages[page], recorder).Render();
        }
        return recorder;
    }

    public void DrawText(string text, Point point, string fontName, double fontSize, bool bold, bool italic, Color fontColor)
    {
        Add("DrawText", new RenderCall { Text = text, Rect = new Rect(point.X, point.Y, 0, 0), FontName = fontName, FontSize = fontSize, Bold = bold, Italic = italic, Color = fontColor });
    }

    public void DrawRectangle(Rect rect, Color color, double thickness)
    {
        Add("DrawRectangle", new RenderCall { Rect = rect, Color = color, Thickness = thickness });
    }

    public void FillRectangle(Rect rect, Color color)
    {
        Add("FillRectangle", new RenderCall { Rect = rect, Color = color });
    }

    public IPdfImage CreateImage(int width, int height)
    {
        return new RecordedImage(width, height);
    }

    public void DrawImage(IPdfImage image, Rect rect)
    {
        Add("DrawImage", new RenderCall { Rect = rect, Image = (RecordedImage)image });
    }

    public void PushClippingPath(Rect rect)
    {
        Add("PushClippingPath", new RenderCall { Rect = rect });
    }

    public void PopClippingPath()
    {
        Add("PopClippingPath", new RenderCall());
    }

    public int GetActualTextWidth(string text, string fontName, double fontSize, bool bold, bool italic)
    {
        return 500 * text.Length;
    }

    void Add(string name, RenderCall call)
    {
        call.Name = name;
        call.Transform = Transform;
        Calls.Add(call);
    }
}

/// <summary>
/// One call to the renderer.
/// </summary>
class RenderCall
{
    public string Name;
    public Matrix Transform;
    public string Text;
    public Rect Rect;
    public string FontName;
    public double FontSize;
    public bool Bold, Italic;
    public Color Color;
    public double Thickness;
    public RecordedImage Image;

    /// <summary>
    /// The call's rectangle on the page, in pixels: its corners through <see cref="Transform"/>.
    /// </summary>
    public Rect Device
    {
        get
        {
            var a = Transform.Transform(new Point(Rect.X, Rect.Y));
            var b = Transform.Transform(new Point(Rect.X + Rect.Width, Rect.Y + Rect.Height));
            return new Rect(a, b);
        }
    }

    /// <summary>
    /// The call in short, in page pixels rounded: name, text and font, rectangle, colour (ARGB hex), line width.
    /// </summary>
    public override string ToString()
    {
        var d = Device;
        var s = Name;
        if (Name == "DrawText")
        {
            // the text is drawn at the font size times the transform's vertical scale, in whichever direction it runs
            s += string.Format(" {0} {1}{2}{3} {4:0.#}", Text, FontName, Bold ? " bold" : "", Italic ? " italic" : "",
                FontSize * Math.Sqrt(Transform.M21 * Transform.M21 + Transform.M22 * Transform.M22));
        }
        if (Name != "PopClippingPath")
        {
            s += string.Format(" {0:0},{1:0}", d.X, d.Y);
        }
        if (Name != "DrawText" && Name != "PopClippingPath")
        {
            s += string.Format(" {0:0}x{1:0}", d.Width, d.Height);
        }
        if (Color.A != 0)
        {
            s += " " + Color.ToArgb().ToString("X8");
        }
        if (Name == "DrawRectangle")
        {
            s += " w" + Thickness;
        }
        return s;
    }
}

/// <summary>
/// An image the library fills: its pixels, the encoded data handed to <see cref="Load"/>, and its mask.
/// </summary>
class RecordedImage : IPdfImage
{
    public Color[,] Pixels;
    public byte[] Loaded;
    public RecordedImage Mask;

    public RecordedImage(int width, int height)
    {
        Pixels = new Color[width, height];
    }

    public int Width { get { return Pixels.GetLength(0); } }

    public int Height { get { return Pixels.GetLength(1); } }

    public Color this[int col, int row] { get { return Pixels[col, row]; } }

    public void SetPixel(int col, int row, Color color)
    {
        Pixels[col, row] = color;
    }

    // encoded data the library leaves to the renderer (JPEG): decoded here through System.Drawing
    public bool Load(byte[] bytes)
    {
        Loaded = bytes;
        try
        {
            using (var bitmap = new Bitmap(new MemoryStream(bytes)))
            {
                Pixels = new Color[bitmap.Width, bitmap.Height];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Pixels[x, y] = bitmap.GetPixel(x, y);
                    }
                }
            }
            return true;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    public void SetMask(IPdfImage image)
    {
        Mask = (RecordedImage)image;
    }
}
