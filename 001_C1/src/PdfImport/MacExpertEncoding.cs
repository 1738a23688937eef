/*
 * Declares an internal PredefinedEncoding subtype; its constructor fills in no glyph names.
 */
namespace C1.PdfImport
{
	internal class MacExpertEncoding : PredefinedEncoding
	{
		public MacExpertEncoding()
		{
		}
	}
}
