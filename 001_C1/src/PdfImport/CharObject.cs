/*
 * Holds one decoded text glyph from a PDF page: its text, metrics, text-state spacing values,
 * paint settings, transform and bounding box. Beyond storage, it keeps descent non-positive and
 * decides from bounding boxes whether the gap after the previous glyph counts as a space.
 */
using C1.Win.Interop;
using C1.PdfFont;
using System.Drawing;
namespace C1.PdfImport
{
    class CharObject : GlyphObject
    {
        #region public properties
        public virtual bool IsSpaceChar { get; set; }
        public virtual int CharID { get; set; }
        public virtual string UnicodeString { get; set; }
        public double Width { get; set; }
        public double Tc { get; set; }
        public double Tw { get; set; }
        public double Ascent { get; set; }
        private double descent;
        public double Descent
        {
            get
            {
                return descent;
            }
            set
            {
                // Descent is kept at or below zero whatever sign the caller uses: setting 200 or
                // -200 both store -200.
                if (value > 0)
                    descent = -value;
                else
                    descent = value;
            }
        }
        public bool IsFilled { get; set; }
        public bool IsStroked { get; set; }
        public Color Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public Color Fill { get; set; }
        public Matrix TransformMatrix { get; set; }
        public double Trise { get; set; }
        public double Th { get; set; }
        public double AdvancedWidth { get; set; }
        public Rect BoundingRect { get; set; }

        /// <summary>
        /// Character count of the text, or 0 when UnicodeString is null.
        /// </summary>
        public int Length
        {
            get
            {
                if (this.UnicodeString != null)
                    return this.UnicodeString.Length;
                return 0;
            }
        }
        #endregion public properties

        /// <summary>
        /// Returns null when no text was assigned.
        /// </summary>
        public override string ToString()
        {
            return UnicodeString;
        }

        public bool IsFarAwayFromLastChar(CharObject lastChar)
        {
            // With no previous glyph, no space is inferred.
            if (lastChar == null)
                return false;
            double spaceDist;
            bool spaceExist;
            // Gap between this glyph's left edge and the previous glyph's right edge, less the
            // previous glyph's Tc.
            spaceDist = BoundingRect.Left - lastChar.BoundingRect.Right;
            spaceDist -= lastChar.Tc;
            // A space is inferred when the gap exceeds 1 or the glyphs overlap by more than half
            // the previous width. Example: previous Right 100, Tc 0.5 and this Left 102 give 1.5,
            // so the result is true. Left 99.7 with previous width 8 gives -0.8, which is above
            // -4, so the result is false.
            spaceExist = spaceDist > 1 || spaceDist < -(lastChar.BoundingRect.Width / 2);
            return spaceExist;
        }
    }
}
