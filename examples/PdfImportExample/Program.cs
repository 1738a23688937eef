using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using C1.PdfImport;

namespace PdfImportExample
{
    /// <summary>
    /// Parses a PDF, prints its pages' sizes and text, and renders each page to a PNG.
    /// Usage: PdfImportExample.exe file.pdf [password] [outdir]
    /// </summary>
    static class Program
    {
        // PdfPageElement draws at 96 pixels per inch; a PDF unit is 1/72 inch
        const double PixelsPerPoint = 96.0 / 72;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PdfImportExample file.pdf [password] [outdir]");
                return 2;
            }
            var password = args.Length > 1 ? args[1] : null;
            var outDir = args.Length > 2 ? args[2] : ".";
            Directory.CreateDirectory(outDir);

            using (var parser = new PdfParser(password, (sender, e) =>
                Console.Error.WriteLine("parsing error: " + e.ParsingException.Message)))
            {
                parser.Parse(args[0]);
                Console.WriteLine("pages: " + parser.Pages.Count);
                for (int i = 0; i < parser.Pages.Count; i++)
                {
                    var page = parser.Pages[i];
                    var box = page.PageRectangle;
                    Console.WriteLine("page {0}: PageRectangle {1} {2} {3} {4} (size {3} x {4}), rotate {5}",
                        i + 1, box.X, box.Y, box.Width, box.Height, page.Rotate);
                    Console.WriteLine(page.PageText);

                    // PageRectangle is already turned by Rotate
                    int width = (int)Math.Ceiling(box.Width * PixelsPerPoint);
                    int height = (int)Math.Ceiling(box.Height * PixelsPerPoint);
                    using (var render = new BitmapPageRender(width, height))
                    {
                        new PdfPageElement(page, render).Render();
                        var file = Path.Combine(outDir, "page-" + (i + 1) + ".png");
                        render.Bitmap.Save(file, ImageFormat.Png);
                        Console.WriteLine("rendered " + file);
                    }
                    page.Close();
                }
            }
            return 0;
        }
    }
}
