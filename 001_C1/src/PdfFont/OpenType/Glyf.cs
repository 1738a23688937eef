using System.Collections.Generic;
using C1.PdfFont.Shape;
using C1.Win.Interop;

namespace C1.PdfFont.OpenType
{
    /// <summary>A point of a TrueType contour, in font units.</summary>
    internal struct GlyfPoint
    {
        /// <summary>Creates a point.</summary>
        public GlyfPoint(double x, double y, bool onCurve)
        {
            X = x;
            Y = y;
            OnCurve = onCurve;
        }

        /// <summary>x-coordinate.</summary>
        public double X;

        /// <summary>y-coordinate, pointing up.</summary>
        public double Y;

        /// <summary>Whether the outline passes through the point (else it is a control point).</summary>
        public bool OnCurve;
    }

    /// <summary>
    /// One glyph of the 'glyf' table: its contours of on- and off-curve points, with the
    /// components of a composite glyph already placed.
    /// </summary>
    internal class Glyf
    {
        /// <summary>Creates a glyph without contours.</summary>
        public Glyf()
        {
            Contours = new List<List<GlyfPoint>>();
        }

        /// <summary>The contours in font units.</summary>
        public List<List<GlyfPoint>> Contours { get; private set; }

        /// <summary>
        /// Adds the contours of a component, transformed by [a b c d] and moved by (arg1, arg2),
        /// or, when the arguments are point numbers, moved so that its point arg2 lies on point
        /// arg1 of what is already here.
        /// </summary>
        internal void AddComponent(Glyf component, double a, double b, double c, double d, int arg1, int arg2, bool argsAreXYValues)
        {
            List<List<GlyfPoint>> contours = new List<List<GlyfPoint>>();
            List<GlyfPoint> placed = new List<GlyfPoint>();
            foreach (List<GlyfPoint> contour in component.Contours)
            {
                List<GlyfPoint> moved = new List<GlyfPoint>();
                foreach (GlyfPoint p in contour)
                {
                    moved.Add(new GlyfPoint(a * p.X + c * p.Y, b * p.X + d * p.Y, p.OnCurve));
                }

                contours.Add(moved);
                placed.AddRange(moved);
            }

            double dx = arg1, dy = arg2;
            if (!argsAreXYValues)
            {
                List<GlyfPoint> parent = new List<GlyfPoint>();
                Contours.ForEach(parent.AddRange);
                dx = dy = 0;
                if (arg1 < parent.Count && arg2 < placed.Count)
                {
                    dx = parent[arg1].X - placed[arg2].X;
                    dy = parent[arg1].Y - placed[arg2].Y;
                }
            }

            foreach (List<GlyfPoint> contour in contours)
            {
                for (int i = 0; i < contour.Count; i++)
                {
                    contour[i] = new GlyfPoint(contour[i].X + dx, contour[i].Y + dy, contour[i].OnCurve);
                }

                Contours.Add(contour);
            }
        }

        /// <summary>
        /// Builds the outline for a font of the given size. Quadratic curves become cubic ones,
        /// two off-curve points in a row get the on-curve point midway between them, and y points
        /// down, as in the CFF outlines.
        /// </summary>
        /// <param name="fontSize">size of the em square</param>
        /// <param name="unitsPerEm">font units in one em, from 'head'</param>
        /// <param name="fillRule">fill rule of the outline</param>
        public C1PathGeometry GetGlyphOutlines(double fontSize, ushort unitsPerEm, C1FillRule fillRule)
        {
            C1PathGeometry geometry = new C1PathGeometry();
            geometry.FillRule = fillRule;
            foreach (List<GlyfPoint> contour in Contours)
            {
                int count = contour.Count;
                if (count == 0)
                {
                    continue;
                }

                // Start on the first on-curve point; with none, midway between the last and the
                // first point, and then every point follows.
                int first = contour.FindIndex(p => p.OnCurve);
                GlyfPoint start;
                int steps;
                if (first < 0)
                {
                    start = Middle(contour[count - 1], contour[0]);
                    first = -1;
                    steps = count;
                }
                else
                {
                    start = contour[first];
                    steps = count - 1;
                }

                C1PathFigure figure = new C1PathFigure();
                figure.IsClosed = true;
                figure.IsFilled = true;
                figure.StartPoint = Scale(start, fontSize, unitsPerEm);

                GlyfPoint current = start;
                GlyfPoint? control = null;
                for (int i = 1; i <= steps; i++)
                {
                    GlyfPoint p = contour[(first + i) % count];
                    if (p.OnCurve)
                    {
                        if (control == null)
                        {
                            C1LineSegment line = new C1LineSegment();
                            line.Point = Scale(p, fontSize, unitsPerEm);
                            figure.Segments.Add(line);
                        }
                        else
                        {
                            figure.Segments.Add(QuadraticTo(current, control.Value, p, fontSize, unitsPerEm));
                            control = null;
                        }

                        current = p;
                    }
                    else
                    {
                        if (control != null)
                        {
                            GlyfPoint middle = Middle(control.Value, p);
                            figure.Segments.Add(QuadraticTo(current, control.Value, middle, fontSize, unitsPerEm));
                            current = middle;
                        }

                        control = p;
                    }
                }

                if (control != null)
                {
                    figure.Segments.Add(QuadraticTo(current, control.Value, start, fontSize, unitsPerEm));
                }

                geometry.Figures.Add(figure);
            }

            return geometry;
        }

        private static GlyfPoint Middle(GlyfPoint p1, GlyfPoint p2)
        {
            return new GlyfPoint((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, true);
        }

        private static Point Scale(GlyfPoint p, double fontSize, ushort unitsPerEm)
        {
            return new Point(PathHelper.FUnitsToPixels(p.X, fontSize, unitsPerEm),
                -PathHelper.FUnitsToPixels(p.Y, fontSize, unitsPerEm));
        }

        /// <summary>The cubic curve equal to the quadratic one from p0 through control q to p2.</summary>
        private static C1BezierSegment QuadraticTo(GlyfPoint p0, GlyfPoint q, GlyfPoint p2, double fontSize, ushort unitsPerEm)
        {
            C1BezierSegment bezier = new C1BezierSegment();
            bezier.Point1 = Scale(new GlyfPoint(p0.X + 2 * (q.X - p0.X) / 3, p0.Y + 2 * (q.Y - p0.Y) / 3, false), fontSize, unitsPerEm);
            bezier.Point2 = Scale(new GlyfPoint(p2.X + 2 * (q.X - p2.X) / 3, p2.Y + 2 * (q.Y - p2.Y) / 3, false), fontSize, unitsPerEm);
            bezier.Point3 = Scale(p2, fontSize, unitsPerEm);
            return bezier;
        }
    }
}
