namespace C1.Win.Interop
{
    /// <summary>
    /// Represents a width and a height.
    /// </summary>
    public struct Size
    {
        /// <summary>
        /// Initializes a new size.
        /// </summary>
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }
    }
}
