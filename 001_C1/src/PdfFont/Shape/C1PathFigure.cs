using System.Collections.Generic;
using C1.Win.Interop;

namespace C1.PdfFont.Shape
{
    /// <summary>
    /// One contour of a glyph: a start point followed by line and curve segments.
    /// </summary>
    internal class C1PathFigure
    {
        /// <summary>Creates an empty figure.</summary>
        public C1PathFigure()
        {
            Segments = new List<C1PathSegment>();
        }

        /// <summary>Whether the last segment is joined back to the start point.</summary>
        public bool IsClosed { get; set; }

        /// <summary>Whether the inside of the figure is painted.</summary>
        public bool IsFilled { get; set; }

        /// <summary>Where the figure starts.</summary>
        public Point StartPoint { get; set; }

        /// <summary>The segments in drawing order.</summary>
        public List<C1PathSegment> Segments { get; private set; }
    }
}
