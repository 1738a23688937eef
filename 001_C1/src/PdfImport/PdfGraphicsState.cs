using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Win.Interop;
using Point = C1.Win.Interop.Point;

namespace C1.PdfImport
{
    /// <summary>
    /// The graphics state of a content stream: the current transformation matrix, colours, pen
    /// and the path under construction. <c>q</c> saves a clone of it and <c>Q</c> restores that clone.
    /// </summary>
    internal class PdfGraphicsState
    {
        public PdfGraphicsState()
        {
            Matrix = Matrix.Identity;
            Fill = C1Colors.Black;
            Stroke = C1Colors.Black;
            FillColorSpace = ColorSpace.Gray;
            StrokeColorSpace = ColorSpace.Gray;
            StrokeThickness = 1;
            StrokeMiterLimit = 10;
            StrokeDashArray = new List<double>();
            StrokeLineCap = PdfPenLineCap.Flat;
            StrokeLineJoin = PdfPenLineJoin.Miter;
            Path = new List<Point>();
            TextToPathForClipping = new List<CharObjectF>();
        }

        /// <summary>
        /// The current transformation matrix (user space to the container's space).
        /// </summary>
        public Matrix Matrix { get; set; }

        /// <summary>
        /// The non-stroking colour.
        /// </summary>
        public Color Fill { get; set; }

        /// <summary>
        /// The stroking colour.
        /// </summary>
        public Color Stroke { get; set; }

        /// <summary>
        /// The colour space of <see cref="Fill"/>.
        /// </summary>
        public ColorSpace FillColorSpace { get; set; }

        /// <summary>
        /// The colour space of <see cref="Stroke"/>.
        /// </summary>
        public ColorSpace StrokeColorSpace { get; set; }

        /// <summary>
        /// The line width.
        /// </summary>
        public double StrokeThickness { get; set; }

        /// <summary>
        /// The dash phase.
        /// </summary>
        public double StrokeDashOffset { get; set; }

        /// <summary>
        /// The dash array; empty for a solid line.
        /// </summary>
        public List<double> StrokeDashArray { get; set; }

        /// <summary>
        /// The line cap style.
        /// </summary>
        public PdfPenLineCap StrokeLineCap { get; set; }

        /// <summary>
        /// The line join style.
        /// </summary>
        public PdfPenLineJoin StrokeLineJoin { get; set; }

        /// <summary>
        /// The miter limit.
        /// </summary>
        public double StrokeMiterLimit { get; set; }

        /// <summary>
        /// The points of the current path; a point with NaN coordinates separates two subpaths.
        /// </summary>
        public List<Point> Path { get; set; }

        /// <summary>
        /// Glyphs shown in a clipping text rendering mode, kept to clip with later.
        /// </summary>
        public List<CharObjectF> TextToPathForClipping { get; set; }

        /// <summary>
        /// Returns a copy of this state whose lists are copies too, so that changing one state leaves the other alone.
        /// </summary>
        public PdfGraphicsState Clone()
        {
            var clone = (PdfGraphicsState)MemberwiseClone();
            clone.StrokeDashArray = new List<double>(StrokeDashArray);
            clone.Path = new List<Point>(Path);
            clone.TextToPathForClipping = new List<CharObjectF>(TextToPathForClipping);
            return clone;
        }

        /// <summary>
        /// Returns the smallest rectangle holding all the given points; NaN points are skipped.
        /// </summary>
        public Rect GetPointsRect(List<Point> points)
        {
            double minX = double.MaxValue, minY = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue;
            foreach (var p in points)
            {
                if (double.IsNaN(p.X) || double.IsNaN(p.Y))
                {
                    continue;
                }
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            if (minX > maxX)
            {
                return Rect.Empty;
            }
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }
    }
}
