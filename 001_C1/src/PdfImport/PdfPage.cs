/*
 * Extracts the text of one PDF page by interpreting its content stream. The constructor reads the
 * page boxes and rotation. The first read of PageText builds a page-to-device transform, walks the
 * content operators, and collects positioned characters into a text page. Operand tokens are
 * pushed on a stack until an operator arrives; the operator then pops them and updates the text
 * state, the graphics state or their q/Q save stacks. String-showing operators pass their bytes to
 * the current font, which turns them into rendered CharObjects. Form XObjects and signature-widget
 * appearance streams are walked recursively with the same state, with PdfObject temporarily
 * swapped so that resource lookups resolve against them.
 */
using C1.Win.Interop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace C1.PdfImport
{
    /// <summary>
    /// <para>Represents a specified page of the C1Pdf document.</para>
    /// </summary>
    public class PdfPage : PdfObjectWrapper
    {
        /// <summary>
        /// Text page created in the constructor and given the page rotation; GetPageText returns
        /// its text directly when it is already finished and holds characters.
        /// </summary>
        internal PdfTextPage PdfTextPage;
        Rect _cropBox;
        Rect _mediaBox;
        double _rotate;
        PdfObject _prePdfObject;
        object _preToken;
        /// <summary>
        /// Cached result of PageText; stays null until the first read.
        /// </summary>
        string _pageText;
        /// <summary>
        /// Current graphics state, created on the first PreparePageText call and replaced by a
        /// popped clone on Q.
        /// </summary>
        PdfGraphicsState _gState;
        /// <summary>
        /// Page-to-device transform from LoadPageTransform; every character render uses it, so it
        /// has to be loaded before the content is walked.
        /// </summary>
        Matrix _pageTransform;
        /// <summary>
        /// Token read just before the current one, whether operand or operator; the string-showing
        /// operators take their string or array from here.
        /// </summary>
        object preToken;
        /// <summary>
        /// Token read two places back; for "/F1 12 Tf" it holds "/F1" when Tf arrives.
        /// </summary>
        object prePreToken;
        /// <summary>
        /// Font from the latest Tf, or from a TL whose token two back names a font; it is saved by
        /// q, restored by Q and passed to HandleStringToken.
        /// </summary>
        PdfObject fontObject;
        /// <summary>
        /// Receives the characters produced while walking the content; GetPageText finishes it,
        /// reads its text and then drops it.
        /// </summary>
        PdfTextPage _pdfTextPage = new PdfTextPage();
        /// <summary>
        /// Text state (matrices, spacing, leading, font and size) that the operators update and the
        /// font renderer reads.
        /// </summary>
        TextState _tState = new TextState();
        /// <summary>
        /// Per-page /MediaBox wins over the inherited defaultMediaBox, and a missing /CropBox falls
        /// back to the media box.
        /// </summary>
        internal PdfPage(PdfObject page, List<object> defaultMediaBox, int index)
        {
            PdfObject = page;
            _pageIndex = index;
            PdfTextPage = new PdfTextPage();
            var cropBox = page.GetList("/CropBox");
            var mediaBox = page.GetList("/MediaBox");
            if (mediaBox == null)
                mediaBox = defaultMediaBox;
            if (cropBox == null)
                cropBox = mediaBox;
            try
            {
                // Each box is read as two corner points from its four entries; a missing entry or
                // a value that fails to parse throws into the catch, which leaves both boxes
                // empty.
                _mediaBox = new Rect(new Point(Util.ParseDouble(mediaBox[0]), Util.ParseDouble(mediaBox[1])), new Point(Util.ParseDouble(mediaBox[2]), Util.ParseDouble(mediaBox[3])));
                _cropBox = new Rect(new Point(Util.ParseDouble(cropBox[0]), Util.ParseDouble(cropBox[1])), new Point(Util.ParseDouble(cropBox[2]), Util.ParseDouble(cropBox[3])));
            }
            catch
            {
                _mediaBox = Rect.Empty;
                _cropBox = Rect.Empty;
            }
            // When the boxes could not be read, a fixed 595.30 by 841.90 box is used. The negated
            // origin of the raw array, where its first entries parse, becomes XOffset/YOffset.
            // Example: an array starting 10 20 whose later entries are unreadable gives XOffset
            // -10 and YOffset -20.
            if (_mediaBox.IsEmpty)
            {
                _mediaBox = new Rect(0, 0, 595.30, 841.90);
                double x, y;
                XOffset = mediaBox != null && mediaBox.Count > 1 && Util.TryParseDouble(mediaBox[0], out x) ? -x : 0;
                YOffset = mediaBox != null && mediaBox.Count > 1 && Util.TryParseDouble(mediaBox[1], out y) ? -y : 0;
                _cropBox = _mediaBox;
            }
            // /Rotate is used only when it is a string token that parses as a double; otherwise
            // _rotate stays 0.
            var rtObj = page.GetValue("/Rotate");
            if (rtObj is string && double.TryParse((string)rtObj, out _rotate))
            {
                while (_rotate < 0) _rotate += 360;
                while (_rotate > 360) _rotate -= 360;
                // Quarter turns swap width and height so that the public rectangles match the
                // displayed orientation. 90 gives 1 and swaps, 180 gives 0 and does not, 270 gives
                // 1 and swaps. A 0 0 612 792 media box rotated 90 reports width 792 and height
                // 612.
                if (_rotate / 90 % 2 == 1)
                {
                    _mediaBox = new Rect(
                        new Point(_mediaBox.Y, _mediaBox.X),
                        new Size(_mediaBox.Height, _mediaBox.Width));
                    _cropBox = new Rect(
                        new Point(_cropBox.Y, _cropBox.X),
                        new Size(_cropBox.Height, _cropBox.Width));
                }
            }
            // Both text pages receive the normalized angle.
            PdfTextPage.Rotate = _pdfTextPage.Rotate = _rotate;
        }
        /// <summary>
        /// Save stacks for q and Q: each q pushes clones of the graphics and text states, so later
        /// changes do not reach the saved copies.
        /// </summary>
        Stack<PdfGraphicsState> _gsStack = new Stack<PdfGraphicsState>();
        Stack<TextState> _tsStack = new Stack<TextState>();
        /// <summary>
        /// Operand stack: every token that is not a known operator is pushed here, and operator
        /// handlers pop their operands in reverse order.
        /// </summary>
        Stack<object> _stack = new Stack<object>();
        /// <summary>
        /// Fonts saved by q; a font is pushed only when one has already been set.
        /// </summary>
        Stack<PdfObject> fontObjects = new Stack<PdfObject>();
        /// <summary>
        /// Forms and appearance streams that are currently being walked. Add returns false for one
        /// already in progress, so a form that invokes itself, directly or through other forms, is
        /// not entered again.
        /// </summary>
        HashSet<PdfObject> _activeForms = new HashSet<PdfObject>();
        #region ** object model
        /// <summary>
        /// Gets pages index on the current document.
        /// </summary>
        public int PageIndex { get { return _pageIndex; } }
        int _pageIndex;
        /// <summary>
        /// Gets the content display area of the page.
        /// </summary>
        public Rect PageContentRectangle { get { return _cropBox; } }
        /// <summary>
        /// Gets the rectangle defining the location and size of the physical medium on which the page is intended to be displayed or printed (PDF units).
        /// </summary>
        public Rect PageRectangle { get { return _mediaBox; } }
        /// <summary>
        /// Gets the rotation angle.
        /// </summary>
        public double Rotate { get { return _rotate; } }
        /// <summary>
        /// Gets the text string of the page.
        /// </summary>
        public string PageText
        {
            // Extraction runs once; later reads return the cached string.
            get
            {
                if (_pageText == null)
                    _pageText = GetPageText();
                return _pageText;
            }
        }
        /// <summary>
        /// Nonzero only after the constructor's fallback box. PopMatrix adds these to the
        /// translation of every cm and Tm matrix.
        /// </summary>
        internal double XOffset { get; private set; }
        internal double YOffset { get; private set; }

        /// <summary>
        /// Reads /Contents, a single stream or an array of streams joined by GetContentData. Any
        /// exception is reported through ParsingErrorAction when one is set and is then swallowed.
        /// The reader then covers no bytes, so the page yields no text instead of throwing.
        /// </summary>
        internal BinaryReader GetContent()
        {
            var obj = PdfObject.GetValue("/Contents");
            byte[] result;
            try
            {
                result = GetContentData(obj);
            }
            catch (Exception ex)
            {
                if (Parser != null && Parser.ParsingErrorAction != null)
                {
                    Parser.ParsingErrorAction(this, new ParsingErrorEventArgs(ex));
                }
                result = new byte[0];
            }
            var stream = new MemoryStream(result);
            return new BinaryReader(stream, Encoding.Default);
        }
        #endregion ** object model

        /// <summary>
        /// GetFont
        /// </summary>
        /// <param name="fontKey"></param>
        /// <returns></returns>
        internal PdfObject GetFont(string fontKey)
        {
            // Looks the key up in the /Font resources of the current PdfObject, which is a form
            // while that form is walked. Only indirect font objects are returned; inline
            // dictionaries go through GetDictionaryFont.
            var fonts = PdfObject.GetResource("/Font");
            if (fonts == null)
                return null;
            object obj;
            fonts.TryGetValue(fontKey, out obj);
            return obj as PdfObject;
        }

        /// <summary>
        /// Counterpart of GetFont that returns an inline font dictionary. It returns null when
        /// there are no /Font resources, when the key is missing, or when the entry is an indirect
        /// object.
        /// </summary>
        internal Dictionary<string, object> GetDictionaryFont(string fontKey)
        {
            var fonts = PdfObject.GetResource("/Font");
            if (fonts == null)
                return null;
            object obj;
            fonts.TryGetValue(fontKey, out obj);
            return obj as Dictionary<string, object>;
        }

        /// <summary>
        /// page text
        /// </summary>
        /// <returns></returns>
        string GetPageText()
        {
            // Shortcut when the constructor-created text page already holds finished characters.
            if (PdfTextPage.IsFinished && PdfTextPage.CharObjects.Count != 0)
                return PdfTextPage.Text;
            // The transform is loaded first because RenderText applies _pageTransform to every
            // glyph.
            LoadPageTransform();
            PreparePageText();
            // Finish must run before Text is read; the collector is then released.
            _pdfTextPage.Finish();
            var text = _pdfTextPage.Text;
            _pdfTextPage = null;
            return text;
        }
        /// <summary>
        /// call in all<br/>
        /// obtain all Tj under the page
        /// </summary>
        /// <param name="_xObjectBr"></param>
        void PreparePageText(BinaryReader _xObjectBr = null)
        {
            // Created once, so forms walked recursively share the page's graphics state.
            if (_gState == null)
                _gState = new PdfGraphicsState();
            #region read xobject and page content
            // Recursive calls for forms and appearance streams walk only the given reader;
            // annotations are visited on the top-level page pass alone.
            if (_xObjectBr != null)
            {
                PreparePageTextByBr(_xObjectBr);
                return;
            }
            using (var br = GetContent())
            {
                PreparePageTextByBr(br);
            }
            // /Annots may be an indirect reference. Its items are either resolved PdfObjects or
            // inline dictionaries, and items of any other type are ignored.
            List<object> annotationRefs = PdfObject.Dereference(PdfObject.GetValue("/Annots")) as List<object>;
            if (annotationRefs != null)
            {
                foreach (var annot in annotationRefs)
                {
                    PdfObject annotObj = annot as PdfObject;
                    if (annotObj != null)
                    {
                        TextFromAnnotation(annotObj.Dictionary);
                    }
                    Dictionary<string, object> item = annot as Dictionary<string, object>;
                    if (item != null)
                    {
                        TextFromAnnotation(item);
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Reads tokens until the stream ends. Operands accumulate on _stack, and each recognized
        /// operator consumes them and changes the text or graphics state. The two-token history in
        /// preToken and prePreToken is updated after every token.
        /// </summary>
        private void PreparePageTextByBr(BinaryReader br)
        {
            #region render objects
            while (true)
            {
                // GetObject returns null at end of stream, which ends the loop.
                var obj = Parser.GetObject(br); //读到/Contents 的第一个 token
                if (obj == null)
                    break;
                // Only names listed in PdfParser.Operators are dispatched; any other token, even a
                // bare string, is treated as an operand.
                if (obj is string && PdfParser.Operators.ContainsKey(obj.ToString()))
                {
                    switch (obj.ToString())
                    {
                        case "Tz":
                            SetHorizontalTextScaling();
                            break;
                        case "TL":
                            // If the token two back names a font resource, it becomes the current
                            // fontObject before the leading is set.
                            if (prePreToken != null)
                            {
                                var font = GetFont(prePreToken.ToString());
                                if (font != null)
                                    fontObject = font;
                            }
                            SetTextLeading();
                            break;
                        case "Tr":
                            SetTextRenderingMode();
                            break;
                        case "Ts":
                            SetTextRise();
                            break;
                        case "TD":
                            MoveTextPosition(true);
                            break;
                        case "Td":
                            MoveTextPosition(false);
                            break;
                        case "Tm":
                            SetTextMatrix();
                            break;
                        case "T*":
                            MoveTextPositionToNextLine();
                            break;
                        // Saves the font, graphics state and text state together so that a
                        // matching Q restores all three.
                        case "q":
                            #region GraphicState q
                            if (fontObject != null)
                                fontObjects.Push(fontObject);
                            _gsStack.Push(_gState.Clone());
                            _tsStack.Push(_tState.Clone());
                            #endregion
                            break;
                        case "Q":
                            #region GraphicState Q
                            // Each stack is popped only when it is non-empty, so an unmatched Q
                            // leaves the current state in place.
                            if (fontObjects.Count > 0)
                                fontObject = fontObjects.Pop();
                            if (_tsStack.Count > 0)
                                _tState = _tsStack.Pop();
                            if (_gsStack.Count > 0)
                                _gState = _gsStack.Pop();
                            #endregion
                            break;
                        case "cm":
                            ConcatenateTransform();
                            break;
                        case "Tf":
                            #region SetFontAndSize
                            // The font name two tokens back goes to fontObject; SetTextFontAndSize
                            // then pops the size and name from the stack into the text state.
                            if (prePreToken != null)
                                fontObject = GetFont(prePreToken.ToString());
                            SetTextFontAndSize();
                            #endregion
                            break;
                        case "BT":
                            // BT resets both the text matrix and the line matrix to identity.
                            SetTextMatrix(Matrix.Identity);
                            break;
                        case "ET":
                            _prePdfObject = null;
                            _preToken = null;
                            break;
                        case "Tc":
                            SetCharSpacing();
                            break;
                        case "Tw":
                            SetWordSpacing();
                            break;
                        // The operand is taken from preToken, the token read just before the
                        // operator, rather than popped from the stack.
                        case "Tj":
                        case "TJ":
                        case "'":
                        case "\"":
                            if (obj.ToString() == "'")
                            {
                                MoveTextPositionToNextLine();
                            }
                            // The operands of " are aw ac string. The string is set aside, ac (the
                            // top) becomes Tc and aw becomes Tw, and the string is pushed back.
                            // Example: 2 1 (Hi) " sets Tc 1 and Tw 2 and then moves to the next
                            // line.
                            if (obj.ToString() == "\"")
                            {
                                //aw ac '
                                var tempObj = _stack.Pop();
                                _tState.Tc = PopDouble();
                                _tState.Tw = PopDouble();
                                _stack.Push(tempObj);
                                MoveTextPositionToNextLine();
                            }
                            HandleStringToken(fontObject, preToken, _tState.Tw, _tState.Tc);
                            _prePdfObject = fontObject;
                            _preToken = preToken;
                            break;
                        // The returned image is discarded; reading it moves the reader past the
                        // binary image bytes so that they are not tokenized as operators.
                        case "BI":
                            ReadInlineImage(br);
                            break;
                        case "Do":
                            #region xObject
                            var xobjects = PdfObject.GetResource("/XObject");
                            // These continue statements skip the token-history update at the end
                            // of the loop.
                            if (xobjects == null)
                                continue;
                            if (_stack.Count < 1)
                                continue;
                            PdfObject xobject = null;
                            string name = _stack.Pop() as string;
                            object xobjectValue = null;
                            if (xobjects.TryGetValue(name, out xobjectValue))
                                xobject = xobjectValue as PdfObject;
                            if (xobject == null)
                                continue;
                            // Only /Form XObjects are walked, and Add fails for a form that is
                            // already active.
                            if (Equals(xobject.GetValue("/Subtype"), "/Form") && _activeForms.Add(xobject))
                            {
                                try
                                {
                                    var data = GetContentData(xobject);
                                    var xobjectStream = new MemoryStream(data);
                                    using (var xObjectBr = new BinaryReader(xobjectStream, Encoding.Default))
                                    {
                                        // PdfObject is swapped to the form so that resource
                                        // lookups resolve against it, and the form's
                                        // PageParentForXObject gets the object that was current.
                                        // Both are restored after the walk.
                                        var tempObj = PdfObject;
                                        var tempRef = xobject.PageParentForXObject;
                                        PdfObject = xobject;
                                        xobject.PageParentForXObject = tempObj;
                                        PreparePageText(xObjectBr);
                                        PdfObject = tempObj;
                                        xobject.PageParentForXObject = tempRef;
                                    }
                                }
                                finally
                                {
                                    // Runs even when reading the form throws, so the form can be
                                    // entered again later.
                                    _activeForms.Remove(xobject);
                                }
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                    // Operators also enter the token history, so after "Tf" preToken is the
                    // operator itself.
                    prePreToken = preToken;
                    preToken = obj;
                    continue;
                }
                _stack.Push(obj);
                prePreToken = preToken;
                preToken = obj;
            }//end render while
             #endregion
        }
        /// <summary>
        /// 计算页面变换矩阵
        /// </summary>
        internal void LoadPageTransform()
        {
            // Page size in device units, used below for the rotation offsets.
            double w = this.PageRectangle.Width * PlatformIndependent.DPI;
            double h = this.PageRectangle.Height * PlatformIndependent.DPI;
            Matrix transform;
            transform = Matrix.Identity;
            // Scales points to device units and flips Y; an offset of h moves PDF y=0 to the
            // bottom. For a 612 by 792 page, point (0,0) maps to (0, 792*DPI).
            transform.M11 = PlatformIndependent.DPI;
            transform.M22 = -PlatformIndependent.DPI;
            Point offset = Point.Empty;
            offset.Y = h;
            // Shifts for a crop box smaller than the page. Example: page height 800 and crop
            // height 780 at Y 0 with page Y 0 give (20/2 - 20)*DPI, which is -10*DPI. Width works
            // the same way: page width 600 and crop width 580 at X 20 give -10*DPI.
            if (this.PageRectangle.Height != this.PageContentRectangle.Height)
                offset.Y += ((this.PageRectangle.Height - this.PageContentRectangle.Height) / 2
                             - (this.PageRectangle.Height - this.PageContentRectangle.Height - this.PageContentRectangle.Y - this.PageRectangle.Y)) * PlatformIndependent.DPI;
            if (this.PageRectangle.Width != this.PageContentRectangle.Width)
                offset.X = ((this.PageRectangle.Width - this.PageContentRectangle.Width) / 2
                            - (this.PageContentRectangle.X - this.PageRectangle.X)) * PlatformIndependent.DPI;
            transform.OffsetX = offset.X;
            transform.OffsetY = offset.Y;
            // The transform is combined with a rotation matrix built from single-precision cos and
            // sin, then with a translation chosen by the angle.
            if (Rotate != 0)
            {
                double angle = Rotate * Math.PI / 180;
                float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                var rotate = Matrix.Identity;
                rotate.M11 = cos;
                rotate.M12 = sin;
                rotate.M21 = -sin;
                rotate.M22 = cos;
                transform = transform.Multiply(rotate);
                var adjust = Matrix.Identity;
                // Only exact 90, 180 and 270 get a translation; any other nonzero angle, 360
                // included, is rotated without one.
                switch ((int)this.Rotate)
                {
                    case 90:
                        adjust.OffsetX = h;
                        break;
                    case 180:
                        adjust.OffsetX = w;
                        adjust.OffsetY = h;
                        break;
                    case 270:
                        adjust.OffsetX = w - h;
                        adjust.OffsetY = h;
                        break;
                }
                transform = transform.Multiply(adjust);
            }
            _pageTransform = transform;
        }

        // Text state
        /// <summary>
        /// 设置文本渲染模式
        /// </summary>
        void SetTextRenderingMode()
        {
            // The value is truncated to an integer mode.
            _tState.Tr = (int)PopDouble();
        }
        /// <summary>
        /// 设置文本上升
        /// </summary>
        void SetTextRise()
        {
            _tState.Trise = PopDouble();
        }
        /// <summary>
        /// 设置字符间距
        /// </summary>
        void SetCharSpacing()
        {
            _tState.Tc = PopDouble();
        }
        /// <summary>
        /// 设置单词间距
        /// </summary>
        void SetWordSpacing()
        {
            _tState.Tw = PopDouble();
        }
        /// <summary>
        /// 设置水平文本缩放
        /// </summary>
        void SetHorizontalTextScaling()
        {
            _tState.Th = PopDouble();
        }
        /// <summary>
        /// 设置文本Leading
        /// </summary>
        void SetTextLeading()
        {
            _tState.Tl = PopDouble();
        }

        // Graphics State
        /// <summary>
        /// 变换当前矩阵
        /// </summary>
        void ConcatenateTransform()
        {
            var m = PopMatrix();
            // The operand matrix is multiplied onto the current transformation matrix instead of
            // replacing it.
            _gState.Matrix = m.Multiply(_gState.Matrix);
        }

        // Text Positioning Operators
        /// <summary>
        /// 设置给定的字体和大小为当前字体和大小
        /// </summary>
        void SetTextFontAndSize()
        {
            // The size is popped before the name because "/F1 12 Tf" pushes the name first.
            _tState.Tfs = PopDouble();
            string name = _stack.Pop().ToString();
            _tState.FontObject = GetFont(name);
            // When the key holds an inline dictionary, a PdfObject already registered for that
            // same dictionary instance is reused; otherwise a new wrapper with -1,-1 is created
            // around it.
            if (_tState.FontObject == null)
            {
                Dictionary<string, object> dicFont = this.GetDictionaryFont(name);
                var fontObj = Parser.FontObjects.Keys.FirstOrDefault(x => x.Dictionary == dicFont);
                if (fontObj == null)
                {
                    fontObj = new PdfObject(this.Parser, -1, -1);
                    fontObj.Content = dicFont;
                }
                _tState.FontObject = fontObj;
            }
            FontObject fObjFont = null;
            // The parser-wide FontObjects map keeps one FontObject per font PdfObject, so repeated
            // Tf of the same font reuse it.
            if (!_tState.FontObject.Parser.FontObjects.ContainsKey(_tState.FontObject))
            {
                fObjFont = new FontObject();
                _tState.FontObject.Parser.FontObjects.Add(_tState.FontObject, fObjFont);
            }
            else
            {
                fObjFont = _tState.FontObject.Parser.FontObjects[_tState.FontObject];
            }
            _tState.CurrentFontObject = fObjFont;
            // The widths are built first, then the font that RenderText later uses is initialized.
            _tState.CreateFontWidths(_tState.FontObject);
            _tState.InitialPdfFont(_tState.FontObject, Parser);
        }
        /// <summary>
        /// 设置文本矩阵
        /// </summary>
        void SetTextMatrix()
        {
            SetTextMatrix(PopMatrix());
        }
        void SetTextMatrix(Matrix m)
        {
            // Both the text matrix and the line matrix take m, and the pending horizontal offset
            // is reset.
            _tState.Tlm = _tState.Tm = m;
            _tState.Offset = 0;
        }
        /// <summary>
        /// 移动到下一行
        /// </summary>
        void MoveTextPositionToNextLine()
        {
            // T* is performed as "0 -Tl Td": x is pushed before y so that MoveTextPosition pops
            // them correctly.
            _stack.Push(0);
            _stack.Push(-_tState.Tl);
            MoveTextPosition(false);
        }

        /// <summary>
        /// Example: "0 -14 TD" sets leading 14 and translates by (0,-14) relative to the line
        /// matrix. The result becomes both the new text matrix and the new line matrix.
        /// </summary>
        void MoveTextPosition(bool setLeading)
        {
            double y = PopDouble();
            double x = PopDouble();
            if (setLeading)
                _tState.Tl = -y;
            var m = Matrix.Identity;
            m.OffsetX = x;
            m.OffsetY = y;
            m = m.Multiply(_tState.Tlm);
            SetTextMatrix(m);
        }

        private Matrix PopMatrix()
        {
            // Operands arrive as "a b c d e f", so f is on top and is popped first.
            double f = PopDouble();
            double e = PopDouble();
            double d = PopDouble();
            double c = PopDouble();
            double b = PopDouble();
            double a = PopDouble();
            var matrix = Matrix.Identity;
            matrix.M11 = a;
            matrix.M12 = b;
            matrix.M21 = c;
            matrix.M22 = d;
            // XOffset and YOffset carry the fallback box origin into every cm and Tm translation.
            matrix.OffsetX = XOffset + e;
            matrix.OffsetY = YOffset + f;
            return matrix;
        }

        double PopDouble()
        {
            // Pop on an empty stack throws InvalidOperationException, so an operator that lacks
            // operands stops the walk.
            var obj = _stack.Pop();
            return Util.ParseDouble(obj);
        }

        private void TextFromAnnotation(Dictionary<string, object> annot)
        {
            object obj = null;
            annot.TryGetValue("/Subtype", out obj);
            // Only /Widget annotations are examined; every other subtype is ignored.
            switch (obj as string)
            {
                case "/Widget":
                    GetTextFromAnnotation(annot);
                    break;
            }
        }
        /// <summary>
        /// 合并annot注释文本
        /// </summary>
        /// <param name="annot"></param>
        private void GetTextFromAnnotation(Dictionary<string, object> annot)
        {
            object obj = null;
            // The normal appearance stream /AP /N has to be an indirect PdfObject; an inline or
            // missing entry ends the method.
            annot.TryGetValue("/AP", out obj);
            var ap = obj as Dictionary<string, object>;
            if (ap == null)
                return;
            ap.TryGetValue("/N", out obj);
            var pdfObj = obj as PdfObject;
            if (pdfObj == null)
                return;
            // Only signature field appearances are walked. They are swapped in and guarded against
            // re-entry in the same way as form XObjects in PreparePageTextByBr.
            if (AnnotationHelper.IsWidget(annot) == true &&
                AnnotationHelper.GetFieldType(annot) == "/Sig" &&
                _activeForms.Add(pdfObj))
            {
                //签名
                try
                {
                    var data = GetContentData(pdfObj);
                    using (var stream = new MemoryStream(data))
                    {
                        using (var br = new BinaryReader(stream, Encoding.Default))
                        {
                            var tempObj = PdfObject;
                            var tempRef = pdfObj.PageParentForXObject;
                            PdfObject = pdfObj;
                            pdfObj.PageParentForXObject = tempObj;
                            PreparePageText(br);
                            PdfObject = tempObj;
                            pdfObj.PageParentForXObject = tempRef;
                        }
                    }
                }
                finally
                {
                    _activeForms.Remove(pdfObj);
                }
            }
        }

        /// <summary>
        /// 比较两个16进制字符串是否相同
        /// </summary>
        /// <param name="bytes1"></param>
        /// <param name="bytes2"></param>
        /// <returns></returns>
        internal bool IsEqualBytes(byte[] bytes1, byte[] bytes2)
        {
            if (bytes1 == null || bytes2 == null)
                return true;
            if (bytes1.Length != bytes2.Length)
                return false;
            for (int i = 0; i < bytes1.Length; i++)
            {
                if (bytes1[i] != bytes2[i])
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads inline image
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public PdfObject ReadInlineImage(BinaryReader br)
        {
            var dic = new Dictionary<string, object>();
            // Collects header key/value pairs until the first token that is not a name, which is
            // the ID that starts the data.
            for (var token = Parser.GetToken(br); token.StartsWith("/"); token = Parser.GetToken(br))
            {
                var val = Parser.GetObject(br);
                dic[token] = val;
            }
            byte[] data = null;
            object fList = null;
            // Without /Filter or /F the data is raw, and its length is computed from the image
            // header.
            if (!dic.TryGetValue("/Filter", out fList) && !dic.TryGetValue("/F", out fList))
            {
                #region object fList=null
                object width = null;
                if (!dic.TryGetValue("/Width", out width))
                    dic.TryGetValue("/W", out width);
                // Width and height are required; an absent or non-numeric value makes int.Parse
                // throw.
                var w = int.Parse((string)width);
                object height = null;
                if (!dic.TryGetValue("/Height", out height))
                    dic.TryGetValue("/H", out height);
                var h = int.Parse((string)height);
                // Defaults are 8 bits and one component; color spaces ending in RGB give 3
                // components and those ending in CMYK give 4.
                var bc = 8; //BitsPerComponent
                if (dic.TryGetValue("/BitsPerComponent", out height) ||
                    dic.TryGetValue("/BPC", out height))
                    bc = int.Parse((string)height);
                var comp = 1; //Components
                object cs;
                if (dic.TryGetValue("/ColorSpace", out cs) || dic.TryGetValue("/CS", out cs))
                {
                    if (((string)cs).EndsWith("RGB"))
                        comp = 3;
                    else if (((string)cs).EndsWith("CMYK"))
                        comp = 4;
                }
                if (w < 0 || h < 0 || bc < 0)
                    PdfParser.Throw("Invalid inline image size");
                long remaining = Math.Max(0L, br.BaseStream.Length - br.BaseStream.Position);
                // Row bytes are rounded up per component and then multiplied by the component
                // count. Example: width 10 at 1 bit gray gives (10+7)/8 = 2 bytes, so 5 rows read
                // 10 bytes. Width 4 RGB at 8 bits gives 4*3 = 12.
                long rowBytes = ((long)w * bc + 7) / 8 * comp;
                // When the header asks for more rows than the stream still holds, the rest of the
                // stream is read instead.
                long size = rowBytes <= 0 || h <= 0 ? 0 : (h > remaining / rowBytes ? remaining : rowBytes * h);
                data = new byte[size];
                br.BaseStream.Read(data, 0, data.Length);
                #endregion
            }
            else
            {
                // A single filter name is wrapped in an array so that one loop handles both forms.
                IEnumerable<object> filters = fList is string ? new string[] { fList as string } : (IEnumerable<object>)fList;
                // Filtered data is taken as the bytes before the EI token.
                data = Parser.GetBufferBeforeToken(br, "EI");
                Dictionary<string, object> decodeParams = null;
                if (dic.TryGetValue("/DecodeParms", out fList) ||
                    dic.TryGetValue("/DP", out fList))
                    decodeParams = fList as Dictionary<string, object>;
                // Filters run in listed order. Flate and LZW break out to apply the /DecodeParms
                // predictor; every other case continues and skips it.
                foreach (var item in filters)
                {
                    switch ((string)item)
                    {
                        case "/ASCIIHexDecode":
                        case "/AHx":
                            data = PdfObject.ASCIIHexDecode(data);
                            continue;
                        case "/RunLengthDecode":
                        case "/RL":
                            data = PdfObject.RunLengthDecode(data);
                            continue;
                        case "/FlateDecode":
                        case "/Fl":
                            #region Deflate
                            using (var ms = new MemoryStream(data))
                            {
                                using (var ds = new C1.C1Zip.C1ZStreamReader(ms))
                                {
                                    using (var output = new MemoryStream())
                                    {
                                        Util.CopyTo(ds, output);
                                        data = output.ToArray();
                                    }
                                }
                            }
                            #endregion
                            break;
                        case "/ASCII85Decode":
                        case "/A85":
                            using (var ms = new MemoryStream(data))
                            {
                                data = PdfObject.ASCII85Decode(ms);
                            }
                            continue;
                        case "/LZW":
                        case "/LZWDecode":
                            var lzw = new LZWDecoder(Parser.ParsingErrorAction);
                            using (var ms = new MemoryStream())
                            {
                                lzw.Decode(data, ms);
                                data = ms.ToArray();
                            }
                            break;
                        case "/CCF":
                            data = PdfObject.Decode((string)item, decodeParams, data, dic);
                            continue;
                        // DCT data stays compressed.
                        case "/DCT": //jpg
                        case "/DCTDecode":
                            continue;
                        default:
                            // Any other filter is reported through PdfParser.Throw.
                            PdfParser.Throw("Unsupported filter in inline image");
                            continue;
                    }
                    if (decodeParams != null)
                        data = PdfObject.DecodePredictor(data, decodeParams);
                }
            }
            if (data == null)
                return null;
            // Consumes the EI operator so that the content walk resumes after the image.
            Parser.GetToken(br); // skip EI
            var result = new PdfObject(Parser, -1, -1);
            // /Filter is dropped because the data is stored already decoded, and the object is
            // marked decrypted; an /F abbreviation stays in the dictionary.
            dic.Remove("/Filter");
            result.Decrypted = true;
            result.Content = dic;
            result._streamData = data;
            return result;
        }

        /// <summary>
        /// 将度量空间中的Tj解析为 和用户空间匹配的CharObject
        /// </summary>
        /// <param name="fontObject"></param>
        /// <param name="args"></param>
        /// <param name="tw"></param>
        /// <param name="tc"></param>
        private void HandleStringToken(PdfObject fontObject, object args, double tw, double tc)
        {
            // A byte array comes from Tj, ' or ", and a list comes from TJ.
            var bytes = args as byte[];
            if (bytes != null)
            {
                _pdfTextPage.Add(RenderText(bytes));
                return;
            }
            //TJ
            var objs = args as List<object>;
            var pdfCharObjs = new List<CharObject>();
            for (int i = 0; i < objs.Count; i++)
            {
                var obj = objs[i];
                var textBytes = obj as byte[];
                if (textBytes != null)
                    pdfCharObjs.AddRange(RenderText(textBytes));
                else
                {
                    //偏移
                    double offset = Util.ParseDouble(obj.ToString());
                    // Numbers inside a TJ array shift the text position between strings.
                    _tState.UpdateTm(offset);
                }
            }
            _pdfTextPage.Add(pdfCharObjs);
        }
        /// <summary>
        /// TJ, Tj operator need render
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        List<CharObject> RenderText(byte[] bytes)
        {
            PdfFont font = _tState.CurrentPdfFont;
            // The font splits the bytes into characters using the current text state.
            IEnumerable<CharObject> charObjs = font.GetCharObjects(bytes, _tState, Parser);
            var results = new List<CharObject>();
            foreach (var charObject in charObjs)
            {
                // Each character is positioned with the text state, the graphics state and the
                // page transform before being collected.
                font.RenderCharObject(charObject, _tState, _gState, _pageTransform, null, true);
                results.Add(charObject);
            }//end foreach
            return results;
        }
        /// <summary>
        /// read xObjects TextStream
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static byte[] GetContentData(object obj)
        {
            byte[] result;
            // A list of streams is joined. A PdfObject gives its own stream data, or, when it has
            // none, the list held in its Content. Anything else gives an empty array.
            var refs = obj as List<object>;
            if (refs != null)
                return GetContentDataFromList(refs);
            var pdfObj = obj as PdfObject;
            if (pdfObj != null)
            {
                var data = pdfObj.GetStreamData();
                if (data != null && data.Length > 0)
                    return data;
                if ((refs = pdfObj.Content as List<object>) != null)
                    return GetContentDataFromList(refs);
            }
            result = new byte[0];
            return result;
        }

        private static byte[] GetContentDataFromList(List<object> refs)
        {
            // A single space byte goes between non-empty joins so that a token ending one stream
            // does not run into the first token of the next. Example: streams "BT" and "ET" join
            // as "BT ET".
            byte[] newData = new byte[]{32};
            using (var ms = new MemoryStream())
            {
                // Every element must be a PdfObject; any other type throws InvalidCastException
                // from the foreach cast.
                foreach (PdfObject pdfObj in refs)
                {
                    var data = pdfObj.GetStreamData();
                    if (data != null)
                    {
                        if (ms.Position > 0)
                            ms.Write(newData, 0, newData.Length);
                        ms.Write(data, 0, data.Length);
                    }
                }
                return ms.ToArray();
            }
        }
        /// <summary>
        /// 清空构成本类信息
        /// </summary>
        public void Close()
        {
            // Clears the content held by the page's underlying object.
            if (PdfObject != null)
                PdfObject.ClearContent();
        }
    }
}
