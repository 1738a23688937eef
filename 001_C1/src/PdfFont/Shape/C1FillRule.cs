/*
 * Enum selecting the even-odd or nonzero winding fill rule for shapes.
 */
namespace C1.PdfFont.Shape
{
    internal enum C1FillRule
    {
        EvenOdd,
        Nonzero
    }
}
