using System;

namespace C1.Win.Interop
{
    /// <summary>
    /// Represents the location and size of a rectangle.
    /// </summary>
    public struct Rect
    {
        /// <summary>
        /// Initializes a rectangle from its location and size.
        /// </summary>
        public Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Initializes a rectangle that spans two opposite corners.
        /// </summary>
        public Rect(Point point1, Point point2)
            : this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y),
                  Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
        {
        }

        /// <summary>
        /// Initializes a rectangle from its location and size.
        /// </summary>
        public Rect(Point location, Size size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the left side.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y-coordinate of the top side.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets the x-coordinate of the left side.
        /// </summary>
        public double Left { get { return X; } }

        /// <summary>
        /// Gets the x-coordinate of the right side.
        /// </summary>
        public double Right { get { return X + Width; } }

        /// <summary>
        /// Gets the position of the top-left corner.
        /// </summary>
        public Point Location { get { return new Point(X, Y); } }

        /// <summary>
        /// Gets whether the rectangle has no area.
        /// </summary>
        public bool IsEmpty { get { return !(Width > 0 && Height > 0); } }

        /// <summary>
        /// The rectangle with no location and no area.
        /// </summary>
        public static readonly Rect Empty = new Rect();
    }
}
