namespace C1.PdfImport
{
    /// <summary>
    /// The default single-byte glyph-name table.
    /// </summary>
    internal static class CharUnicode
    {
        /// <summary>
        /// Glyph names of the 256 codes of WinAnsiEncoding (PDF Appendix D), the encoding a simple font
        /// gets when it names none. Shared: copy it before changing an entry.
        /// </summary>
        internal static readonly string[] CharNames = new WinAnsiEncoding().names;
    }
}
