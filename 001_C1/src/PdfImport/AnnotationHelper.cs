using System.Collections.Generic;
using C1.Win.Interop;

namespace C1.PdfImport
{
    /// <summary>
    /// Reads the entries of an annotation dictionary (PDF 1.7, 12.5 and 12.7).
    /// </summary>
    internal static class AnnotationHelper
    {
        /// <summary>
        /// Gets whether the annotation is a widget, the visible part of a form field.
        /// </summary>
        public static bool IsWidget(Dictionary<string, object> annot)
        {
            return IsSubtype(annot, PdfParser.WIDGET);
        }

        /// <summary>
        /// Gets whether the annotation is a highlight markup.
        /// </summary>
        public static bool IsHighlight(Dictionary<string, object> annot)
        {
            return IsSubtype(annot, PdfParser.HIGHLIGHT);
        }

        /// <summary>
        /// Gets whether the annotation is a text annotation (a sticky note).
        /// </summary>
        public static bool IsText(Dictionary<string, object> annot)
        {
            return IsSubtype(annot, PdfParser.TEXT);
        }

        /// <summary>
        /// Gets the field type of a widget (<c>/Btn</c>, <c>/Tx</c>, <c>/Ch</c> or <c>/Sig</c>), inherited from
        /// its parent fields where the widget has none; null when no field in the chain names one.
        /// </summary>
        public static string GetFieldType(Dictionary<string, object> annot)
        {
            var visited = new HashSet<Dictionary<string, object>>();
            var field = annot;
            while (field != null && visited.Add(field))
            {
                object value;
                if (field.TryGetValue("/FT", out value))
                {
                    return PdfObject.Dereference(value) as string;
                }
                field.TryGetValue(PdfParser.PARENT, out value);
                field = PdfObject.AsDict(value);
            }
            return null;
        }

        /// <summary>
        /// Gets the annotation's <c>/Rect</c>; empty when it has none.
        /// </summary>
        public static Rect GetRect(Dictionary<string, object> annot)
        {
            object value;
            annot.TryGetValue("/Rect", out value);
            var list = PdfObject.AsList(value);
            if (list == null || list.Count < 4)
            {
                return Rect.Empty;
            }
            return new Rect(new Point(Util.ParseDouble(list[0]), Util.ParseDouble(list[1])),
                new Point(Util.ParseDouble(list[2]), Util.ParseDouble(list[3])));
        }

        static bool IsSubtype(Dictionary<string, object> annot, string subtype)
        {
            object value;
            return annot != null && annot.TryGetValue(PdfParser.SUBTYPE, out value) &&
                object.Equals(PdfObject.Dereference(value), subtype);
        }
    }
}
