/*
 * Turns PDF font dictionaries into font objects that split shown text bytes into char objects and
 * prepare each char for drawing. CreatePdfFont picks a subclass by /Subtype, and the base
 * constructor reads the font descriptor, the embedded font streams and the encoding.
 * GetCharObjects then either hands the bytes to the parser for block text or lets a subclass map
 * codes to glyph indices through the embedded font program. RenderCharObject afterwards fills in
 * metrics, paint, transforms, outlines, width and bounds for each char, and advances the text
 * matrix held by the TextState. Font program parsers and glyph outlines are created lazily and
 * cached per instance, and Close releases the encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



using C1.PdfImport;
using C1.PdfFont;
using C1.Win;
using C1.Win.Interop;
using System.Drawing;

namespace C1.PdfImport
{
    /// <summary>
    /// Subclasses supply FontSourceParser, which is null when no usable embedded font program
    /// exists; several members below fall back to other sources when it is.
    /// </summary>
    internal abstract class PdfFont
    {
        private const string TrueType = @"/TrueType";
        private const string Type0 = @"/Type0";
        private const string Type1 = @"/Type1";
        private const string Type3 = @"/Type3";
        private const string MMType1 = @"/MMType1";
        private const string FontFile = @"/FontFile";
        private const string FontFile2 = @"/FontFile2";
        private const string FontFile3 = @"/FontFile3";

        #region Properties
        /// <summary>
        /// True when a char cannot be drawn from glyph outlines: a default font, no embedded font
        /// file, a Type1 program, a Type0 CFF program using CID operators, or a Type3 or MMType1
        /// font. It chooses between the text-block path and the outline path throughout this class.
        /// It is recomputed on every read, so for TrueType and Type0 a read may trigger lazy parser
        /// creation.
        /// </summary>
        internal bool RenderTextWithTextBlock
        {
            get
            {
                bool renderTextWithTextBlock = (this is DefaultFont)
                    || (fontFile == null && fontFile2 == null && fontFile3 == null)
                    || (this.FontSourceParser is Type1FontSourceParser)
                    || ((this is Type0) && (((Type0)this).CIDFont is CIDFontType0) && (FontSourceParser is CFFTypeSourceParser) && (((CFFTypeSourceParser)this.FontSourceParser).UsesCIDFontOperators))
                    || (this is Type3)
                    || (this is MMType1);
                return renderTextWithTextBlock;
            }
        }
        protected PdfObject FontDescriptor { get; set; }
        protected PdfObject DescendantFonts { get; set; }
        protected PdfEncoding Encoding { get; set; }
        protected bool IsSymbolic { get; set; }
        protected bool IsNonsymbolic { get; set; }

        internal PdfObject FontObject { get; set; }
        protected PdfParser PdfParser { get; set; }
        protected string BaseFont { get; set; }
        protected string Subtype { get; set; }
        /// <summary>
        /// Embedded font streams from the descriptor's /FontFile, /FontFile2 and /FontFile3
        /// entries; all three stay null when there is no descriptor.
        /// </summary>
        internal PdfObject fontFile { get; set; }
        internal PdfObject fontFile2 { get; set; }
        internal PdfObject fontFile3 { get; set; }
        protected abstract FontSourceParser FontSourceParser { get; }

        #endregion 

        /// <summary>
        /// Cache of glyph outlines keyed by CharID, filled by GetOutlines so that each char code's
        /// outline is built only once per font instance.
        /// </summary>
        private Dictionary<int, C1.PdfFont.Shape.C1PathGeometry> Outlines = new Dictionary<int, C1.PdfFont.Shape.C1PathGeometry>();

        /// <summary>
        /// Without a descriptor the symbolic flags stay false and all font-file streams stay null,
        /// which makes RenderTextWithTextBlock true for this font.
        /// </summary>
        public PdfFont(PdfObject fontObject, PdfParser parser)
        {
            FontDescriptor = TextState.GetFontDescriptor(fontObject);
            if (FontDescriptor != null)
            {
                var flags = FontDescriptor.GetValue("/Flags");
                var flag = int.Parse(flags.ToString());
                // Bit 3 (mask 4) is Symbolic and bit 6 (mask 32) is Nonsymbolic; for example,
                // flags 32 gives IsSymbolic false and IsNonsymbolic true.
                IsSymbolic = ((flag >> 2) & 1) == 1;
                IsNonsymbolic = ((flag >> 5) & 1) == 1;
                fontFile = FontDescriptor.GetPdfObject(FontFile);
                fontFile2 = FontDescriptor.GetPdfObject(FontFile2);
                fontFile3 = FontDescriptor.GetPdfObject(FontFile3);
            }

            DescendantFonts = TextState.GetDescendantFonts(fontObject);
            this.FontObject = fontObject;
            Subtype = fontObject.GetString("/Subtype");
            BaseFont = fontObject.GetString("/BaseFont");

            this.Encoding = parser.GetPdfEncoding(fontObject);
            this.PdfParser = parser;
        }
        /// <summary>
        /// Default split of shown bytes into char objects, delegated to the parser with this font's
        /// dictionary. TrueType and Type0 override it to map codes through the embedded program or
        /// the encoding.
        /// </summary>
        public virtual IEnumerable<CharObject> GetCharObject(byte[] value)
        {
            return PdfParser.ParseCharObjects(value, FontObject);
        }

        /// <summary>
        /// Entry point for a text-showing operand. Block-text fonts go through AddToCharIndex,
        /// while outline fonts use the virtual GetCharObject.
        /// </summary>
        public IEnumerable<CharObject> GetCharObjects(byte[] value, TextState textState, PdfParser parser)
        {
            if (RenderTextWithTextBlock)
            {
                return AddToCharIndex(value, textState, parser);
            }
            return GetCharObject(value);
        }
        /// <summary>
        /// Prepares one char for drawing in an order the later steps rely on: metrics, Unicode
        /// text, text-state parameters, paint, transform, outline, width, text-matrix advance, then
        /// bounds. When preparePageText has a value, the paint and outline steps are skipped and
        /// only geometry is computed.
        /// </summary>
        public virtual void RenderCharObject(CharObject charObject, TextState textState, PdfGraphicsState graphicsState, C1.Win.Interop.Matrix containerTransform, IPdfPageRender pageRender, bool? preparePageText = null)
        {
            object ascent, descent;

            if (FontDescriptor != null)
            {
                ascent = FontDescriptor.GetValue("/Ascent");
                descent = FontDescriptor.GetValue("/Descent");
                if (ascent != null)
                {
                    charObject.Ascent = Util.ParseDouble(ascent.ToString());
                }
                if (descent != null)
                {
                    charObject.Descent = Util.ParseDouble(descent.ToString());
                }
            }

            // Unicode mapping is done here only for outline chars, which are handled as
            // CharObjectF; block-text chars are left as parsed.
            if (!RenderTextWithTextBlock)
            {
                SetCharObjectToUnicode(charObject as CharObjectF, Encoding);
            }

            charObject.FontSize = textState.Tfs;
            charObject.Tc = textState.Tc;
            // Word spacing applies only to space chars; all other chars get 0.
            charObject.Tw = charObject.IsSpaceChar ? textState.Tw : 0;
            charObject.Trise = textState.Trise;
            charObject.Th = textState.Th;

            // Tr is the text rendering mode: 0 fill, 1 stroke, 2 both, 4 to 6 the same three plus
            // adding to the clip, and 7 clip only. Mode 3 and any other value set neither fill nor
            // stroke. Type3 glyphs skip this block entirely.
            var renderModel = textState.Tr;
            if (!(this is Type3) && !preparePageText.HasValue)
            {
                switch (renderModel)
                {
                    case 0:
                        SetFill(charObject, graphicsState);
                        break;
                    case 1:
                        SetStroke(charObject, graphicsState);
                        break;
                    case 2:
                        SetFill(charObject, graphicsState);
                        SetStroke(charObject, graphicsState);
                        break;
                    case 4:
                        SetFill(charObject, graphicsState);
                        SetTextToPathForClipping(charObject, graphicsState);
                        break;
                    case 5:
                        SetStroke(charObject, graphicsState);
                        SetTextToPathForClipping(charObject, graphicsState);
                        break;
                    case 6:
                        SetFill(charObject, graphicsState);
                        SetStroke(charObject, graphicsState);
                        SetTextToPathForClipping(charObject, graphicsState);
                        break;
                    case 7:
                        SetTextToPathForClipping(charObject, graphicsState);
                        break;
                    default:
                        break;
                }
            }

            // The outline matrix is always computed; block-text chars also get a second matrix
            // scaled by 1/1000 for text-block rendering.
            charObject.TransformMatrix = GetTextRenderMatrix(textState, graphicsState, this, false);

            if (RenderTextWithTextBlock)
            {
                ((CharObjectT)charObject).TransformMatrixForTextBlock = GetTextRenderMatrix(textState, graphicsState, this, true);
            }

            // Outlines are fetched only for outline chars that are being drawn, not when only page
            // text is prepared.
            if (!RenderTextWithTextBlock && !preparePageText.HasValue)
            {
                GetOutlines(charObject);
            }

            // Width must be set before UpdateTm, which receives this char object to advance the
            // text matrix.
            SetCharObjectWidth(charObject, textState, pageRender);
            textState.UpdateTm(charObject);

            // Bounds map a box of the char's width by its height through the render matrix and
            // then the container transform. Height is (Ascent - 2*Descent)/1000, at least 1:
            // Ascent 800 and Descent -200 give (800 + 400)/1000 = 1.2, and both at zero give 1.
            var boundingMatrix = charObject.TransformMatrix;
            boundingMatrix = boundingMatrix.Multiply(containerTransform);
            charObject.BoundingRect = Util.GetBoundingRect(new C1.Win.Interop.Rect(new C1.Win.Interop.Point(0, 0), new C1.Win.Interop.Size(charObject.Width, Math.Max(1, (charObject.Ascent - 2 * charObject.Descent)/1000))), boundingMatrix);
        }
        /// <summary>
        /// Marks the char as filled. A fill color with alpha 0 in an unsupported color space is
        /// drawn with the same RGB at full opacity instead of fully transparent; otherwise the
        /// state's color is used unchanged.
        /// </summary>
        private void SetFill(CharObject charObject, PdfGraphicsState graphicsState)
        {
            charObject.IsFilled = true;
            if (graphicsState.Fill.A == 0 && graphicsState.FillColorSpace == ColorSpace.Unsupported)
            {
                System.Drawing.Color color = graphicsState.Fill;
                charObject.Fill = C1Colors.FromArgb(255, color.R, color.G, color.B);
            }
            else
            {
                charObject.Fill = graphicsState.Fill;
            }
        }
        /// <summary>
        /// Same alpha rule as SetFill, applied to the stroke color; the line width is also copied
        /// from the graphics state.
        /// </summary>
        private void SetStroke(CharObject charObject, PdfGraphicsState graphicsState)
        {
            charObject.IsStroked = true;
            if (graphicsState.Stroke.A == 0 && graphicsState.StrokeColorSpace == ColorSpace.Unsupported)
            {
                System.Drawing.Color color = graphicsState.Stroke;
                charObject.Stroke = C1Colors.FromArgb(255, color.R, color.G, color.B);
            }
            else
            {
                charObject.Stroke = graphicsState.Stroke;
            }

            charObject.StrokeThickness = graphicsState.StrokeThickness;
        }
        /// <summary>
        /// Queues the char on the graphics state for clipping; block-text chars have no outline, so
        /// they are not added.
        /// </summary>
        private void SetTextToPathForClipping(CharObject charObject, PdfGraphicsState graphicsState)
        {
            if (RenderTextWithTextBlock)
            {
                return;
            }
            graphicsState.TextToPathForClipping.Add(charObject as CharObjectF);
        }

        /// <summary>
        /// Scales X by font size times horizontal scaling (Th is a percentage) and Y by the negated
        /// font size, which flips Y. It shifts by size plus rise, then multiplies by Tm and the
        /// graphics-state matrix. Type3 glyphs, outside the text-block variant, keep a positive Y
        /// scale and shift by rise only. For Tfs 12, Th 100 and Trise 0 this gives M11 12, M22 -12
        /// and OffsetY 12; the text-block variant gives 0.012 and -0.012 with OffsetY still 12.
        /// </summary>
        internal static C1.Win.Interop.Matrix GetTextRenderMatrix(TextState textState, PdfGraphicsState graphicsState, PdfFont pdfFont, bool isTextBlock)
        {
            var isTypeThree = (pdfFont is Type3) && !isTextBlock;

            var Tm = C1.Win.Interop.Matrix.Identity;
            Tm.M11 = textState.Tfs * (textState.Th / 100);
            Tm.M22 = isTypeThree ? textState.Tfs : -textState.Tfs;
            if (isTextBlock)
            {
                Tm.M11 /= 1000;
                Tm.M22 /= 1000;
            }
            Tm.OffsetY = isTypeThree ? textState.Trise : textState.Tfs + textState.Trise;

            return Tm.Multiply(textState.Tm).Multiply(graphicsState.Matrix);
        }

        /// <summary>
        /// Without an encoding, which includes any time after Close, the Unicode string is cleared;
        /// otherwise the encoding maps the char's code.
        /// </summary>
        internal virtual void SetCharObjectToUnicode(CharObjectF charObject, PdfEncoding pdfEncoding)
        {
            if (pdfEncoding == null)
            {
                charObject.UnicodeString = null;
                return;
            }

            pdfEncoding.ToUnicode(charObject);
        }
        /// <summary>
        /// Width comes from the TextState's width table, which is built from the font dictionary if
        /// none is current. If that table has no widths array, the program's advance width is used.
        /// A zero width on a block-text char, or no table at all, falls back to measuring through
        /// the page renderer.
        /// </summary>
        internal virtual void SetCharObjectWidth(CharObject charObject, TextState textState, IPdfPageRender pageRender)
        {
            FontWidths fontWidths = textState.CurrentWidth;
            if(fontWidths == null)
            {
                fontWidths = textState.CreateFontWidths(textState.FontObject);
            }
           

            if (fontWidths != null)
            {
                fontWidths.SetWidth(charObject);

                if (fontWidths.Widths == null)
                {
                    charObject.Width = GetAdvancedWidth(charObject);
                }
                if((charObject.Width == 0) && RenderTextWithTextBlock)
                {
                    GetCharObjectActualWidth(charObject, textState, pageRender);
                }
            }
            else
            {
                GetCharObjectActualWidth(charObject, textState, pageRender);
            }
        }

        /// <summary>
        /// Measures the char's string with the font properties from the TextState and divides by
        /// 1000, so a measured 500 becomes 0.5. With no renderer the width is 0.
        /// </summary>
        private static void GetCharObjectActualWidth(CharObject charObject, TextState textState, IPdfPageRender pageRender)
        {
            if (pageRender == null)
            {
                charObject.Width = 0.0;
                return;
            }

            string baseFont;
            double fontSize;
            bool bold, italic;
            textState.GetFontProperties(out baseFont, out fontSize, out bold, out italic);

            var actualWidth = pageRender.GetActualTextWidth(charObject.ToString(), baseFont, fontSize, bold, italic);
            charObject.Width = actualWidth/1000d;
        }

        /// <summary>
        /// Reuses the cached outline for this CharID, or else asks the program for the outline of
        /// the glyph index at size 1000 and caches it. With no program the char gets no outline.
        /// </summary>
        private void GetOutlines(CharObject charObject)
        {
            if (FontSourceParser == null)
            {
                return;
            }

            C1.PdfFont.Shape.C1PathGeometry outlines;
            if(Outlines.TryGetValue(charObject.CharID, out outlines))
            {
                charObject.Outlines = outlines;
                return;
            }

            charObject.Outlines = FontSourceParser.GetGlyphOutlines(charObject.GlyphIndex, 1000d);
            Outlines[charObject.CharID] = charObject.Outlines;
        }

        #region Create
        /// <summary>
        /// Any other or missing /Subtype value yields DefaultFont, for which
        /// RenderTextWithTextBlock is always true.
        /// </summary>
        public static PdfFont CreatePdfFont(PdfObject fontObject, PdfParser parser)
        {
            var subtype = fontObject.GetString("/Subtype");
            switch (subtype)
            {
                case TrueType:
                    return new TrueType(fontObject, parser);
                case Type0:
                    return new Type0(fontObject, parser);
                case Type1:
                    return new Type1(fontObject, parser);
                case Type3:
                    return new Type3(fontObject, parser);
                case MMType1:
                    return new MMType1(fontObject, parser);
                default:
                    return new DefaultFont(fontObject, parser);
            }
        }
        #endregion

        #region FontSourceParser for Embedded Font Program
        /// <summary>
        /// Builds a CFF parser for a /FontFile3 stream of subtype /CIDFontType0C or /Type1C, or
        /// takes the CFF part of an /OpenType stream when it has one. Returns null in all other
        /// cases and whenever reading or parsing throws.
        /// </summary>
        public CFFTypeSourceParser CreateCFFFontSourceParser()
        {
            try
            {
                if (this.fontFile3 != null)
                {
                    string subType = this.fontFile3.GetString("/Subtype");
                    if (subType == "/CIDFontType0C" || subType == "/Type1C")
                    {
                        var buffer = this.fontFile3.GetStreamData();
                        return new CFFTypeSourceParser(buffer);
                    }
                    else if (subType == "/OpenType")
                    {
                        var buffer = this.fontFile3.GetStreamData();
                        var openTypeParser = new OpenTypeSourceParser(buffer);
                        if (openTypeParser.HasCFFData)
                        {
                            return openTypeParser.CFFTypeSourceParser;
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Prefers /FontFile2, and otherwise uses /FontFile3 only when its subtype is /OpenType.
        /// Returns null when neither applies or when reading or parsing throws.
        /// </summary>
        public OpenTypeSourceParser CreateOpenTypeFontSourceParser()
        {
            try
            {
                if (this.fontFile2 != null)
                {
                    var buffer = this.fontFile2.GetStreamData();
                    return new OpenTypeSourceParser(buffer);
                }
                if (this.fontFile3 != null && this.fontFile3.GetString("/Subtype") == "/OpenType")
                {
                    var buffer = this.fontFile3.GetStreamData();
                    return new OpenTypeSourceParser(buffer);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        #endregion



        #region CharObjectWidth


        /// <summary>
        /// Stores the advance width of the char's glyph from the font program on the char and
        /// returns it; the width is 1 when there is no program.
        /// </summary>
        public virtual double GetAdvancedWidth(CharObject charObject)
        {
            if (FontSourceParser != null)
            {
                charObject.AdvancedWidth = FontSourceParser.GetAdvancedWidth(charObject.GlyphIndex);
            }
            else
            {
                charObject.AdvancedWidth = 1;
            }
            return charObject.AdvancedWidth;
        }
        #endregion


        /// <summary>
        /// Parses with the TextState's current font dictionary rather than this font's own
        /// FontObject.
        /// </summary>
        private List<CharObjectT> AddToCharIndex(byte[] textArray, TextState textState, PdfParser parser)
        {
            List<CharObjectT> charList = parser.ParseCharObjects(textArray, textState.FontObject);

            return charList;
        }
        /// <summary>
        /// Clears and drops the encoding; after this, SetCharObjectToUnicode leaves chars without a
        /// Unicode string.
        /// </summary>
        public void Close()
        {
            if (this.Encoding != null)
            {
                this.Encoding.Clear();
            }
            this.Encoding = null;
        }
    }

    internal class TrueType : PdfFont
    {
        /// <summary>
        /// Supplies the first byte for codes in the (3,0) cmap path; it is set once from that
        /// cmap's first code and left empty when that code cannot be read.
        /// </summary>
        private CharIndex firstCode = null;
        private OpenTypeSourceParser openTypeSourceParser = null;
        #region Properties
        /// <summary>
        /// Created on first access and cached. While no embedded program is usable it stays null,
        /// so creation is tried again on every access.
        /// </summary>
        internal OpenTypeSourceParser OpenTypeSourceParser
        {
            get
            {
                if (this.openTypeSourceParser == null)
                {
                    this.openTypeSourceParser = CreateOpenTypeFontSourceParser();
                }
                return this.openTypeSourceParser;
            }
        }
        protected override FontSourceParser FontSourceParser
        {
            get
            {
                return this.OpenTypeSourceParser;
            }
        }

        #endregion
        public TrueType(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
        }
        /// <summary>
        /// A nonsymbolic font, or a MacRoman or WinAnsi encoding with no Differences, maps codes
        /// through glyph names to the (3,1) cmap, or else to the (1,0) cmap. A symbolic font, or
        /// one with no encoding, uses the (3,0) cmap, or else the (1,0) cmap with raw codes. With
        /// no program or no matching subtable, the parser handles the bytes.
        /// </summary>
        public override IEnumerable<CharObject> GetCharObject(byte[] value)
        {
            if (this.FontSourceParser == null)
                return base.GetCharObject(value);

            if ((this.FontDescriptor != null && this.IsNonsymbolic)
                || ((this.Encoding != null)
                && ((this.Encoding.nameFontEncoding == "/MacRomanEncoding"
                    || this.Encoding.nameFontEncoding == "/WinAnsiEncoding"))
                    && this.Encoding.Differences == null))
            {
                C1.PdfFont.OpenType.CMap unicode = null;
                if ((unicode = this.OpenTypeSourceParser.Cmap.GetCMap(C1.PdfFont.OpenType.PlatformID.Windows, 1)) != null)
                {
                    return GetCharObjectsFromWinAnsiEncoding(unicode, value);
                }
                if ((unicode = this.OpenTypeSourceParser.Cmap.GetCMap(C1.PdfFont.OpenType.PlatformID.Macintosh, 0)) != null)
                {
                    return GetCharObjectsFromMacRomanEncoding(unicode, value);
                }
            }
            else if ((this.FontDescriptor != null && this.IsSymbolic)
                || (this.Encoding == null))
            {
                C1.PdfFont.OpenType.CMap unicode = null;

                if ((unicode = this.OpenTypeSourceParser.Cmap.GetCMap(C1.PdfFont.OpenType.PlatformID.Windows, 0)) != null)
                {
                    return GetCharObjectsFromWinAnsiEncodingWithoutEncoding(unicode, value);
                }
                if ((unicode = this.OpenTypeSourceParser.Cmap.GetCMap(C1.PdfFont.OpenType.PlatformID.Macintosh, 0)) != null)
                {
                    return GetCharObjectsFromMacintoshWithoutEncoding(unicode, value);
                }
            }

            return base.GetCharObject(value);
        }

        /// <summary>
        /// Uses each byte directly as a code in the (1,0) cmap, producing one char per byte. Like
        /// the other helpers it is an iterator, so lookups run only when the result is enumerated.
        /// </summary>
        private IEnumerable<CharObjectF> GetCharObjectsFromMacintoshWithoutEncoding(C1.PdfFont.OpenType.CMap cmap, byte[] value)
        {
            foreach (var v in value)
            {
                var charObject = new CharObjectF();
                charObject.CharId = new CharIndex(v);
                
                charObject.GlyphIndex = cmap.GetGlyphId(v);
                yield return charObject;
            }
        }
        /// <summary>
        /// Each byte's encoding name is turned into its standard Mac code and looked up in the
        /// (1,0) cmap.
        /// </summary>
        private IEnumerable<CharObjectF> GetCharObjectsFromMacRomanEncoding(C1.PdfFont.OpenType.CMap cmap, byte[] value)
        {
            foreach (var v in value)
            {
                var charObject = new CharObjectF();
                charObject.CharId = new CharIndex(v);
                var name = this.Encoding.GetName(v);
                //https://developer.apple.com/fonts/TrueType-Reference-Manual/RM06/Chap6cmap.html
                //If the font has a mapping table according to which a given standard name maps to a Unicode value that does not exist within the font's cmap table.
                //In this case, the glyph should be treated as indexed to .notdef.
                charObject.Name = name;
                // The .notdef name has no code there, so its glyph is taken from the post table
                // instead.
                if (name == ".notdef")
                {
                    charObject.GlyphIndex = GetGlyphIdFromPostTable(name);
                }
                else
                {
                    byte charId = PredefinedEncoding.StandardMacEncoding.GetCharId(name);
                    charObject.GlyphIndex = cmap.GetGlyphId(charId);
                }
                yield return charObject;
            }
        }

        /// <summary>
        /// Runs only once per font. When FirstCode throws NotSupportedException, an empty index is
        /// stored, so every later TryGetCIFromFC call fails.
        /// </summary>
        private void SetFirstCode(C1.PdfFont.OpenType.CMap unicode)
        {
            if (this.firstCode != null)
                return;
            try
            {
                this.firstCode = new CharIndex(unicode.FirstCode);
            }
            catch (NotSupportedException )
            {
                this.firstCode = new CharIndex();
            }
        }
        /// <summary>
        /// Combines the first byte of firstCode with b into a two-byte index and returns its ID.
        /// Returns false when firstCode is missing or empty, or when the index cannot be built.
        /// </summary>
        private bool TryGetCIFromFC(byte b, out ushort res)
        {
            res = 0;
            if (this.firstCode == null || this.firstCode.IsEmpty)
                return false;

            try
            {
                var ci = new CharIndex(new[] { firstCode.Bytes[0], b });
                res = (ushort)ci.ID;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Bytes rejected by TryGetCIFromFC produce no char object, so the result can be shorter
        /// than the input. Because this is an iterator, SetFirstCode runs only on the first
        /// enumeration.
        /// </summary>
        private IEnumerable<CharObjectF> GetCharObjectsFromWinAnsiEncodingWithoutEncoding(C1.PdfFont.OpenType.CMap cmap, byte[] value)
        {
            SetFirstCode(cmap);

            for (int i = 0; i < value.Length; i++)
            {
                ushort ch;
                if (TryGetCIFromFC(value[i], out ch))
                {
                    var charObject = new CharObjectF();
                    charObject.CharId = new CharIndex(value[i]);
                    charObject.GlyphIndex = cmap.GetGlyphId(ch);
                    yield return charObject;
                }

            }
        }
        /// <summary>
        /// Each byte's encoding name is mapped to a Unicode char through the Adobe Glyph List and
        /// then to a glyph in the (3,1) cmap; names outside the list are looked up in the post
        /// table.
        /// </summary>
        private IEnumerable<CharObjectF> GetCharObjectsFromWinAnsiEncoding(C1.PdfFont.OpenType.CMap cmap, byte[] value)
        {
            foreach (var v in value)
            {
                var charObject = new CharObjectF();
                charObject.CharId = new CharIndex(v);
                var name = this.Encoding.GetName(v);
                charObject.Name = name;
                char ch;
                if (AdobeGlyphList.TryGetCharByName(name, out ch))
                {
                    charObject.GlyphIndex = cmap.GetGlyphId(ch);
                }
                else
                {
                    charObject.GlyphIndex = GetGlyphIdFromPostTable(name);
                }
                yield return charObject;
            }
        }

        /// <summary>
        /// Returns glyph 0 when the font has no post table.
        /// </summary>
        private ushort GetGlyphIdFromPostTable(string name)
        {
            if (this.OpenTypeSourceParser.Post == null)
                return 0;
            return (ushort)this.OpenTypeSourceParser.Post.GetGlyphIdByName(name);
        }
    }

    internal class Type0 : PdfFont
    {
        private CIDFont cidFont;
        private FontSourceParser fontSourceParser;

        #region Properties
        /// <summary>
        /// The descendant CIDFont, built from /DescendantFonts on first access and cached.
        /// </summary>
        internal CIDFont CIDFont
        {
            get
            {
                if (this.cidFont == null)
                {
                    this.cidFont = CIDFont.CreateCIDFont(this.DescendantFonts, this);
                }

                return this.cidFont;
            }
        }
        /// <summary>
        /// Taken from the CIDFont once and cached; a null result is fetched again on the next
        /// access.
        /// </summary>
        protected override C1.PdfFont.FontSourceParser FontSourceParser
        {
            get 
            {
                if (this.fontSourceParser == null)
                {
                    this.fontSourceParser = CIDFont.FontSourceParser;
                }
                return this.fontSourceParser; 
            }
        }
        #endregion

        public Type0(PdfObject fontObject, PdfParser parser)
            : base(fontObject, parser)
        {
        }

        /// <summary>
        /// With an encoding, the encoding splits the bytes into char objects and the CIDFont
        /// initializes them; otherwise the parser handles the bytes.
        /// </summary>
        public override IEnumerable<CharObject> GetCharObject(byte[] value)
        {
            if (this.Encoding != null)
            {
                var charObjects = this.Encoding.GetCharObjects(value);
                return this.CIDFont.InitializeCharObjects(charObjects);
            }
            return base.GetCharObject(value);
        }
    }
}
