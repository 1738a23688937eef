using System.Drawing;
using System.Resources;

namespace C1.PdfImport
{
	/// <summary>
	/// Provides properties for handling images.
	/// </summary>
	/// <remarks>
	/// <para>An images renders the objects and content of a PDF file.</para>
	/// </remarks>
	public interface IPdfImage
	{
		/// <summary>
		/// Gets the width of an image.
		/// </summary>
		int Width { get; }
		/// <summary>
		/// Gets the height of an image.
		/// </summary>
		int Height { get; }

		/// <summary>
		/// Sets the pixel.
		/// </summary>
		/// <param name="col">The column index of the pixel.</param>
		/// <param name="row">The row index of the pixel.</param>
		/// <param name="color">Specifies the color for the pixel at the specified index.</param>
		void SetPixel(int col, int row, Color color);

		/// <summary>
		/// Loads the image from a given binary data.
		/// </summary>
		/// <param name="bytes">The raw binary data.</param>
		/// <returns>Return <b>true</b> if succeed, otherwise returns <b>false</b>.</returns>
		bool Load(byte[] bytes);

		/// <summary>
		/// Sets a mask image.
		/// </summary>
		/// <param name="image">The image to be used as mask.</param>
		void SetMask(IPdfImage image);
	}
}
