namespace C1.Win.Interop
{
    /// <summary>
    /// Represents a 3x3 affine transformation matrix in the row-vector convention of PDF:
    /// a point (x, y) maps to (x·M11 + y·M21 + OffsetX, x·M12 + y·M22 + OffsetY).
    /// </summary>
    public struct Matrix
    {
        // M11 and M22 are kept as their difference from 1, so that default(Matrix) is the identity.
        double _m11Delta, _m22Delta;

        /// <summary>
        /// Initializes a matrix from its six coefficients.
        /// </summary>
        public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
        {
            _m11Delta = m11 - 1;
            _m22Delta = m22 - 1;
            M12 = m12;
            M21 = m21;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        /// <summary>
        /// Gets the identity matrix.
        /// </summary>
        public static Matrix Identity { get { return new Matrix(1, 0, 0, 1, 0, 0); } }

        /// <summary>
        /// Gets or sets the value of the first row and first column.
        /// </summary>
        public double M11 { get { return _m11Delta + 1; } set { _m11Delta = value - 1; } }

        /// <summary>
        /// Gets or sets the value of the first row and second column.
        /// </summary>
        public double M12 { get; set; }

        /// <summary>
        /// Gets or sets the value of the second row and first column.
        /// </summary>
        public double M21 { get; set; }

        /// <summary>
        /// Gets or sets the value of the second row and second column.
        /// </summary>
        public double M22 { get { return _m22Delta + 1; } set { _m22Delta = value - 1; } }

        /// <summary>
        /// Gets or sets the x translation.
        /// </summary>
        public double OffsetX { get; set; }

        /// <summary>
        /// Gets or sets the y translation.
        /// </summary>
        public double OffsetY { get; set; }

        /// <summary>
        /// Gets whether this is the identity matrix.
        /// </summary>
        public bool IsIdentity
        {
            get { return M11 == 1 && M12 == 0 && M21 == 0 && M22 == 1 && OffsetX == 0 && OffsetY == 0; }
        }

        /// <summary>
        /// Returns this matrix multiplied by another (this first, then <paramref name="other"/>); this matrix is not changed.
        /// </summary>
        public Matrix Multiply(Matrix other)
        {
            return new Matrix(
                M11 * other.M11 + M12 * other.M21,
                M11 * other.M12 + M12 * other.M22,
                M21 * other.M11 + M22 * other.M21,
                M21 * other.M12 + M22 * other.M22,
                OffsetX * other.M11 + OffsetY * other.M21 + other.OffsetX,
                OffsetX * other.M12 + OffsetY * other.M22 + other.OffsetY);
        }

        /// <summary>
        /// Transforms a point by this matrix.
        /// </summary>
        public Point Transform(Point point)
        {
            return new Point(point.X * M11 + point.Y * M21 + OffsetX, point.X * M12 + point.Y * M22 + OffsetY);
        }
    }
}
