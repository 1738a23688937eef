using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using C1.PdfImport;
using C1.Win.Interop;
using Matrix = C1.Win.Interop.Matrix;

namespace PdfImportExample
{
    /// <summary>
    /// Draws a page on a white System.Drawing bitmap. Every call draws through <see cref="Transform"/>;
    /// sizes of fonts are in points, the bitmap is 96 dpi.
    /// </summary>
    class BitmapPageRender : IPdfPageRender, IDisposable
    {
        readonly Graphics _graphics;
        readonly Stack<GraphicsState> _clips = new Stack<GraphicsState>();

        public BitmapPageRender(int width, int height)
        {
            Bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            Bitmap.SetResolution(96, 96);
            _graphics = Graphics.FromImage(Bitmap);
            _graphics.Clear(Color.White);
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            _graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            _graphics.PageUnit = GraphicsUnit.Pixel;
            Transform = Matrix.Identity;
        }

        public Bitmap Bitmap { get; private set; }

        public Matrix Transform { get; set; }

        // the whole page is drawn, so the drawn area starts at the page's corner
        public double XOffset { get { return 0; } }

        public double YOffset { get { return 0; } }

        public void DrawText(string text, C1.Win.Interop.Point point, string fontName, double fontSize, bool bold, bool italic, Color fontColor)
        {
            // drawn at 100 points and scaled down: Mono's GDI+ rounds the ascent of a small font to whole pixels
            var scale = (float)(fontSize / MeasureSize);
            using (var font = CreateFont(fontName, MeasureSize, bold, italic))
            using (var brush = new SolidBrush(fontColor))
            {
                ApplyTransform();
                _graphics.TranslateTransform((float)point.X, (float)point.Y);
                _graphics.ScaleTransform(scale, scale);
                // the library puts the baseline one em below the point; DrawString puts it the font's ascent below
                var family = font.FontFamily;
                var em = (float)(MeasureSize * PixelsPerPoint);
                var ascent = em * family.GetCellAscent(font.Style) / family.GetEmHeight(font.Style);
                _graphics.DrawString(text, font, brush, 0, em - ascent, StringFormat.GenericTypographic);
            }
        }

        public void DrawRectangle(Rect rect, Color color, double thickness)
        {
            using (var pen = new Pen(color, (float)thickness))
            {
                ApplyTransform();
                _graphics.DrawRectangle(pen, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
            }
        }

        public void FillRectangle(Rect rect, Color color)
        {
            using (var brush = new SolidBrush(color))
            {
                ApplyTransform();
                _graphics.FillRectangle(brush, ToRectangleF(rect));
            }
        }

        public IPdfImage CreateImage(int width, int height)
        {
            return new BitmapImage(width, height);
        }

        public void DrawImage(IPdfImage image, Rect rect)
        {
            ApplyTransform();
            var state = _graphics.Save();
            _graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            _graphics.PixelOffsetMode = PixelOffsetMode.Half;
            _graphics.DrawImage(((BitmapImage)image).Bitmap, ToRectangleF(rect));
            _graphics.Restore(state);
        }

        public void PushClippingPath(Rect rect)
        {
            _clips.Push(_graphics.Save());
            // set in page pixels: Mono's GDI+ loses a clip intersected with another under a flipping transform
            ApplyTransform();
            using (var path = new GraphicsPath())
            {
                path.AddRectangle(ToRectangleF(rect));
                path.Transform(_graphics.Transform);
                _graphics.ResetTransform();
                _graphics.SetClip(path, CombineMode.Intersect);
            }
        }

        public void PopClippingPath()
        {
            if (_clips.Count > 0)
            {
                _graphics.Restore(_clips.Pop());
            }
        }

        public int GetActualTextWidth(string text, string fontName, double fontSize, bool bold, bool italic)
        {
            // in thousandths of the font size, as glyph widths are given: measured at 100 points, times 10
            _graphics.ResetTransform();
            using (var font = CreateFont(fontName, MeasureSize, bold, italic))
            {
                var size = _graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
                return (int)Math.Round(size.Width / PixelsPerPoint * 10);
            }
        }

        public void Dispose()
        {
            _graphics.Dispose();
            Bitmap.Dispose();
        }

        const double PixelsPerPoint = 96.0 / 72;

        const float MeasureSize = 100;

        void ApplyTransform()
        {
            var m = Transform;
            _graphics.Transform = new System.Drawing.Drawing2D.Matrix((float)m.M11, (float)m.M12, (float)m.M21, (float)m.M22,
                (float)m.OffsetX, (float)m.OffsetY);
        }

        static Font CreateFont(string fontName, double fontSize, bool bold, bool italic)
        {
            var style = (bold ? FontStyle.Bold : FontStyle.Regular) | (italic ? FontStyle.Italic : FontStyle.Regular);
            return new Font(string.IsNullOrEmpty(fontName) ? "Arial" : fontName, (float)Math.Max(fontSize, 0.01), style, GraphicsUnit.Point);
        }

        static RectangleF ToRectangleF(Rect rect)
        {
            return new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }
    }

    /// <summary>
    /// An image decoded by the library, kept as a 32-bit bitmap.
    /// </summary>
    class BitmapImage : IPdfImage
    {
        public BitmapImage(int width, int height)
        {
            Bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
        }

        public Bitmap Bitmap { get; private set; }

        public int Width { get { return Bitmap.Width; } }

        public int Height { get { return Bitmap.Height; } }

        public void SetPixel(int col, int row, Color color)
        {
            if (col < Bitmap.Width && row < Bitmap.Height)
            {
                Bitmap.SetPixel(col, row, color);
            }
        }

        // encoded image data that the library leaves to the renderer (JPEG, for example)
        public bool Load(byte[] bytes)
        {
            try
            {
                using (var image = Image.FromStream(new MemoryStream(bytes)))
                {
                    Bitmap = new Bitmap(image);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // the mask's alpha, scaled to this image, becomes this image's alpha
        public void SetMask(IPdfImage image)
        {
            var mask = ((BitmapImage)image).Bitmap;
            for (int y = 0; y < Bitmap.Height; y++)
            {
                for (int x = 0; x < Bitmap.Width; x++)
                {
                    var alpha = mask.GetPixel(x * mask.Width / Bitmap.Width, y * mask.Height / Bitmap.Height).A;
                    var c = Bitmap.GetPixel(x, y);
                    Bitmap.SetPixel(x, y, Color.FromArgb(alpha * c.A / 255, c.R, c.G, c.B));
                }
            }
        }
    }
}
