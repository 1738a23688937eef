using C1.Win.Interop;

namespace C1.PdfFont.Shape
{
    /// <summary>
    /// A piece of a figure that runs from the end of the previous piece (or the figure's start
    /// point) to its own last point.
    /// </summary>
    internal abstract class C1PathSegment
    {
    }

    /// <summary>
    /// A straight line to <see cref="Point"/>.
    /// </summary>
    internal class C1LineSegment : C1PathSegment
    {
        /// <summary>End point of the line.</summary>
        public Point Point { get; set; }
    }

    /// <summary>
    /// A cubic Bezier curve with two control points, ending at <see cref="Point3"/>.
    /// </summary>
    internal class C1BezierSegment : C1PathSegment
    {
        /// <summary>First control point.</summary>
        public Point Point1 { get; set; }

        /// <summary>Second control point.</summary>
        public Point Point2 { get; set; }

        /// <summary>End point of the curve.</summary>
        public Point Point3 { get; set; }
    }
}
