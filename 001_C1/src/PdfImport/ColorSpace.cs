/*
 * Enum of colour spaces, numbered in widely spaced groups rather than consecutively.
 */
namespace C1.PdfImport
{
	internal enum ColorSpace
	{
		Unknown = 0,
		YCbCr = 1,
		YCbCrK = 2,
		Gray = 10,
		RGB = 20,
		CMYK = 30,
		Undefined = 100,
		Separation = 101,
		Pattern = 102,
		DeviceN = 103,
		Unsupported = 104
	}
}
