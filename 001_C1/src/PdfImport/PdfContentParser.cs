using C1.Win.Interop;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace C1.PdfImport
{
	/// <summary>
	/// Specifies constants that define the fill rule of a Pdf path.
	/// </summary>
	public enum PdfFillRule
	{
		/// <summary>
		/// Specifies the even-odd fill rule.
		/// </summary>
		EvenOdd = 0,

		/// <summary>
		/// Specifies the nonzero winding fill rule.
		/// </summary>
		Nonzero = 1
	}

	/// <summary>
	/// Specifies constants that define cap types Pdf pen.
	/// </summary>
	public enum PdfPenLineCap
	{
		/// <summary>
		/// Specifies a flat cap.
		/// </summary>
		Flat = 0,

		/// <summary>
		/// Specifies a round cap.
		/// </summary>
		Round = 1,

		/// <summary>
		/// Specifies a Miter cap.
		/// </summary>
		Miter = 2,

		/// <summary>
		/// Specifies a bevel cap.
		/// </summary>
		Bevel = 3,

		/// <summary>
		/// Specifies a projecting square cap.
		/// </summary>
		ProjectingSquare = 4
	}

	/// <summary>
	/// Specifies constants that define join types Pdf pen.
	/// </summary>
	public enum PdfPenLineJoin
	{
		/// <summary>
		/// Specifies a Miter join.
		/// </summary>
		Miter = 0,

		/// <summary>
		/// Specifies a bevel join.
		/// </summary>
		Bevel = 1,

		/// <summary>
		/// Specifies a round join.
		/// </summary>
		Round = 2
	}

    /// <summary>
    /// Specifies constants that define view mode.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// Specifies continuous view.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Specifies single page view.
        /// </summary>
        OnePage = 1,
        /// <summary>
        /// Specifies fit width to document width view.
        /// </summary>
        FitWidth = 2,

        /// <summary>
        /// Specifies dual pages view.
        /// </summary>
        TwoPages = 3
    }
}
