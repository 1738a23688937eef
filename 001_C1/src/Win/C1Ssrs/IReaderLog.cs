namespace C1.Win.C1Ssrs
{
    /// <summary>
    /// Interface to receive logging information of SSRS Report Reader.
    /// </summary>
    public interface IReaderLog
    {
        /// <summary>
        /// Write a message to the output.
        /// </summary>
        /// <param name="message">The message to print.</param>
        void Log(string message);

        /// <summary>
        /// Write a formatted message to the output.
        /// </summary>
        /// <param name="format">The format of the output.</param>
        /// <param name="args">Any formatting arguments.</param>
        void Log(string format, params object[] args);

        /// <summary>
        /// The indent level of the output.
        /// </summary>
        int Indent { get; set; }
    }
}
