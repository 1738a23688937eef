namespace C1.PdfImport
{
    /// <summary>
    /// Creates jagged arrays with rows of equal length.
    /// </summary>
    internal static class RectangularArrays
    {
        /// <summary>
        /// Returns <paramref name="rows"/> arrays of <paramref name="columns"/> zeros each.
        /// </summary>
        public static int[][] ReturnRectangularIntArray(int rows, int columns)
        {
            var array = new int[rows][];
            for (int i = 0; i < rows; i++)
            {
                array[i] = new int[columns];
            }
            return array;
        }
    }
}
