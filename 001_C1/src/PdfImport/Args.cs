using System;

namespace C1.PdfImport
{

    /// <summary>
    /// Provides data for the <see cref="C1.PdfImport.C1PdfImport.ParsingError"/> event.
    /// </summary>
    public class ParsingErrorEventArgs : EventArgs
    {

        /// <summary>
        /// Only this library creates these arguments. The exception that stopped parsing is kept so
        /// event handlers can inspect it.
        /// </summary>
        internal ParsingErrorEventArgs(Exception ex)
        {
            ParsingException = ex;
        }

        /// <summary>
        /// Gets the exception that was thrown during parsing.
        /// </summary>
        public Exception ParsingException { get; internal set; }
    }

    /// <summary>
    /// Provides data for the <see cref="C1.PdfImport.C1PdfImport.PreparedPage"/> event.
    /// </summary>
    public class PreparedPageEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data. The internal constructor means only this library raises the event.
        /// </summary>
        internal PreparedPageEventArgs()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="C1.PdfImport.C1PdfImport.PreparingPage"/> event.
    /// </summary>
    public class PreparingPageEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data. The internal constructor means only this library raises the event.
        /// </summary>
        internal PreparingPageEventArgs()
        {
        }
    }

    /// <summary>
    /// Provides data for the <see cref="C1.PdfImport.C1PdfImport.TextBlockAdded"/> event.
    /// </summary>
    public class TextBlockAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data. The internal constructor means only this library raises the event.
        /// </summary>
        internal TextBlockAddedEventArgs()
        {
        }
    }
}
