/*
 * Holds per-font encoding state for PDF import: glyph names, a text encoding, an identity flag,
 * ToUnicode maps and a code-to-name differences table, with WinAnsiEncoding as the default.
 */
using System.Collections.Generic;
using System.Text;
namespace C1.PdfImport
{
    internal partial class PdfEncoding
    {
        internal string[] names = CharUnicode.CharNames;
        private Encoding _encoding = Encoding.Unicode;
        private object encodingObject;
        private string _baseFont;
        internal bool IsIdentity = false;
        private List<ToUnicode> _toUnicodes;
        private Dictionary<int, string> _differences = null;
        /// <summary>
        /// Returns the field itself, which is null by default, so callers must check for null.
        /// </summary>
        internal Dictionary<int, string> Differences
        {
            get { return this._differences; }
        }
        internal string fontEncoding = "WinAnsiEncoding";
        internal string nameFontEncoding = "WinAnsiEncoding";
    }
}
