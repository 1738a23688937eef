namespace C1.Win.Interop
{
    /// <summary>
    /// Represents an x- and y-coordinate pair in two-dimensional space.
    /// </summary>
    public struct Point
    {
        /// <summary>
        /// Initializes a new point.
        /// </summary>
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets or sets the x-coordinate.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y-coordinate.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// The point (0, 0).
        /// </summary>
        public static readonly Point Empty = new Point(0, 0);

        /// <summary>
        /// Compares two points for equality.
        /// </summary>
        public static bool operator ==(Point p1, Point p2)
        {
            return p1.X == p2.X && p1.Y == p2.Y;
        }

        /// <summary>
        /// Compares two points for inequality.
        /// </summary>
        public static bool operator !=(Point p1, Point p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// Tells whether the object is a point with the same coordinates.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Point && this == (Point)obj;
        }

        /// <summary>
        /// Gets the hash code of the point.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        /// <summary>
        /// Returns the coordinates as text.
        /// </summary>
        public override string ToString()
        {
            return X + "," + Y;
        }
    }
}
