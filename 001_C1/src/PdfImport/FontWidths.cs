/*
 * Holds one font's glyph widths in thousandths of a text unit and converts them to text-space
 * widths by dividing by TextState.FontFactor; TextState.CreateFontWidths fills it.
 */
using System.Collections.Generic;

namespace C1.PdfImport
{
    internal class FontWidths
    {
        public List<object> Widths { get; set; }
        public int FirstIndex { get; set; }
        public int DefaultWidth { get; set; }
        /// <summary>
        /// A width of 500 for the CharID gives 0.5. A missing entry or a null DicCharIndexWidth
        /// falls back to DefaultWidth, so 1000 gives 1.0.
        /// </summary>
        public void SetWidth(CharObject charObject)
        {
            var width = 0.0;
            if (DicCharIndexWidth != null && DicCharIndexWidth.TryGetValue(charObject.CharID, out width))
            {
                charObject.Width = width / TextState.FontFactor;
                return;
            }
            charObject.Width = DefaultWidth / TextState.FontFactor;
        }

        public Dictionary<int, double> DicCharIndexWidth = new Dictionary<int, double>();
        public Dictionary<int, CharObject> DicCharObjects = new Dictionary<int, CharObject>();
        /// <summary>
        /// Reads DicCharObjects, not DicCharIndexWidth. With no cached CharObject and DefaultWidth
        /// zero or less it returns -1, which UpdateTm(CharObject) treats as no advance.
        /// </summary>
        internal double GetWidthByChar(int cid)
        {
            CharObject cObj = null;
            DicCharObjects.TryGetValue(cid, out cObj);
            if (cObj != null)
                return cObj.Width;
            if (DefaultWidth > 0)
                return DefaultWidth / TextState.FontFactor;
            return -1;
        }
    }
}
