using System.Linq;

namespace C1.PdfImport
{
    /// <summary>
    /// Represents base class for wrappers for PdfObject class.
    /// </summary>
    public abstract class PdfObjectWrapper
    {
        /// <summary>
        /// A PdfParser object from which the wrapper has been created.
        /// </summary>
        public PdfParser Parser
        {
            get
            {
                if (PdfObject != null)
                {
                    return PdfObject.Parser;
                }
                return null;
            }
        }

        internal PdfObject PdfObject { get; set; }
    }
}
