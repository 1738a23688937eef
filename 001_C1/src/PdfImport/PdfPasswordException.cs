namespace C1.PdfImport
{
    /// <summary>
    /// The exception that is thrown when an error has occurred while parsing a encrypted PDF file.
    /// </summary>
    public class PdfPasswordException : PdfParserException
    {
        /// <summary>
        ///  Initializes a new instance of the PdfPasswordException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PdfPasswordException(string message) : base(message) { }
    }
}
