using C1.Win.Interop;
using System.Drawing;

namespace C1.PdfImport
{
	/// <summary>
	/// Provides the ability to draw data from the PDF document to the render page.
	/// </summary>
	/// <remarks>
	/// 
	/// <para>Implementing this interface, a specific drawing is created allowing the user 
	/// to use or customize an existing rendering of the PDF documents.</para>
	/// 
	/// <para>C# example:</para>
	/// 
	/// <code>
	/// PdfFile mypdf = new PdfFile();
	/// mypdf.Open("file.pdf");
	/// 
	/// IPdfPageRender pr = new PdfPageRenderPanel();
	/// mypdf.Render(0, pr);
	/// </code>
	/// 
	/// </remarks>
	public interface IPdfPageRender
	{
        /// <summary>
        /// Draws a text according to an appropriate location and size.
        /// </summary>
        /// <param name="text">The text to be drawn.</param>
        /// <param name="point">The coordinate of the placement of the text.</param>
        /// <param name="fontName">The name of the font to be used.</param>
        /// <param name="fontSize">The font size.</param>
        /// <param name="bold">True if the font is bold.</param>
        /// <param name="italic">True if the font is italic.</param>
        /// <param name="fontColor">The color of the font.</param>
        /// <remarks>The method is automatically called when the drawing of the text occurs.</remarks>
        void DrawText(string text, C1.Win.Interop.Point point, string fontName, double fontSize, bool bold, bool italic, Color fontColor);

        /// <summary>
        /// Draw rectangle.
        /// </summary>
        /// <param name="rect">Rect object defining the rectangle's position.</param>
        /// <param name="color">Outline color for the rectangle.</param>
        /// <param name="thickness">Outline thickness for the rectangle.</param>
		/// <remarks>The method is automatically called when the drawing of a rectangle occurs.</remarks>
		void DrawRectangle(Rect rect, Color color, double thickness);

        /// <summary>
        /// Fill rectangle.
        /// </summary>
        /// <param name="rect">Rect object defining the position the rectangle.</param>
        /// <param name="color">Fill color for the rectangle.</param>
		/// <remarks>The method is automatically called when the filling of a rectangle occurs.</remarks>
		void FillRectangle(Rect rect, Color color);

        /// <summary>
        /// Creates the images based on the specified size.
        /// </summary>
        /// <param name="width">The width of the image will be created.</param>
        /// <param name="height">The height of the image will be created.</param>
		/// <remarks>The method is automatically called when the creation of an image occurs.</remarks>
		IPdfImage CreateImage(int width, int height);

        /// <summary>
        /// Draw image.
        /// </summary>
        /// <param name="rect">Rect object defining the position of the image.</param>
        /// <param name="image">The image to be drawn.</param>
		/// <remarks>The method is automatically called when the drawing of an image occurs.</remarks>
		void DrawImage(IPdfImage image, Rect rect);

		/// <summary>
		/// Pushs clipping path
		/// </summary>
		/// <param name="rect">A defines the new clipping path's position on the page.</param>
		void PushClippingPath(Rect rect);

		/// <summary>
        /// Pops clipping path.
        /// </summary>
        void PopClippingPath();

        /// <summary>
        /// Gets the actual text width.
        /// </summary>
        /// <param name="text">The string presents the text to be measured for the width.</param>
        /// <param name="fontName">The name of the font to be used to measure the text.</param>
        /// <param name="fontSize">The font size to be used to measure the text.</param>
        /// <param name="bold">True if using the bold fonts.</param>
        /// <param name="italic">True if using the italic fonts.</param>
        /// <returns>The width of the text.</returns>
		/// <remarks>The method is automatically called when an action occurs 
		/// related to determining the actual width of the text.</remarks>
		int GetActualTextWidth(string text, string fontName, double fontSize, bool bold, bool italic);

        /// <summary>
        /// Gets or sets the transform matrix.
        /// </summary>
		/// <remarks>A transform matrix is automatically generated to transform the 
		/// coordinates of the render page to be consistency with the PDF page.</remarks>
		Matrix Transform { get; set; }

        /// <summary>
        /// Gets the X offset is difference between the start position of the clipping rect and actual content area.
        /// </summary>
		/// <remarks>The X offset is automatically calculated to process the event of rendering 
		/// in a specific region.</remarks>
		double XOffset { get; }

        /// <summary>
        /// Gets the Y offset is difference between the start position of the clipping rect and actual content area.
        /// </summary>
		/// <remarks>The Y offset value is automatically calculated to handle the 
		/// rendering when using a specific area.</remarks>
		double YOffset { get; }
	}
}
