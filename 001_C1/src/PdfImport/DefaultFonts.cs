using System;
using System.Collections.Generic;
using System.Drawing.Text;

namespace C1.PdfImport
{
    /// <summary>
    /// The font families installed on this machine, by which a PDF font name is matched to a font to draw with.
    /// </summary>
    internal static class DefaultFonts
    {
        static Dictionary<string, string> _fonts;
        static readonly object _lock = new object();

        /// <summary>
        /// Returns the installed family names, each mapped to the same name without spaces
        /// ("Times New Roman" to "TimesNewRoman"), the form PDF font names take. Read once, then cached.
        /// </summary>
        public static Dictionary<string, string> GetFonts()
        {
            lock (_lock)
            {
                if (_fonts == null)
                {
                    var fonts = new Dictionary<string, string>();
                    try
                    {
                        using (var collection = new InstalledFontCollection())
                        {
                            foreach (var family in collection.Families)
                            {
                                fonts[family.Name] = family.Name.Replace(" ", string.Empty);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // no font system (GDI+ missing): no installed fonts to match
                    }
                    _fonts = fonts;
                }
                return _fonts;
            }
        }
    }
}
