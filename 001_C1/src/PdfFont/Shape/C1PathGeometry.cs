using System.Collections.Generic;

namespace C1.PdfFont.Shape
{
    /// <summary>
    /// The outline of a glyph: a set of figures and the rule that tells their inside.
    /// </summary>
    internal class C1PathGeometry
    {
        /// <summary>Creates an empty geometry.</summary>
        public C1PathGeometry()
        {
            Figures = new List<C1PathFigure>();
        }

        /// <summary>The figures (contours) of the outline.</summary>
        public List<C1PathFigure> Figures { get; private set; }

        /// <summary>How overlapping figures are filled.</summary>
        public C1FillRule FillRule { get; set; }
    }
}
