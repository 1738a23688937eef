using System;

namespace C1.PdfImport
{
    /// <summary>
    /// The exception that is thrown when an error has occurred while parsing a PDF file.
    /// </summary>
    public class PdfParserException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the PdfParserException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PdfParserException(string message) : base(message) { }
    }
}
