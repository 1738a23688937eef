/*
 * Interprets a PDF page's content stream as a stack machine, sending shapes, clips, images and
 * text to an IPdfPageRender and adding the character objects it produces to the page's
 * PdfTextPage. RunLoop pulls tokens from the page parser: operands go onto _stack, and operator
 * names are dispatched through ExecuteCommand, whose handlers pop their operands in reverse order.
 * Graphics state, text state and the clip count live in _gState, _tState and _clipCount; q/Q, form
 * XObjects and annotation appearances save and restore all three together through parallel stacks.
 * LoadHeader must build _renderTransform before any drawing command runs, since every drawing call
 * composes the graphics matrix with it. Form XObjects and annotation appearances feed their own
 * content back into the same loop, with _page.PdfObject temporarily swapped so that resource
 * lookups resolve against the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using C1.Win.Interop;

namespace C1.PdfImport
{
    /// <summary>
    /// One instance interprets one page. Rendering and text extraction both run through the same
    /// command loop, so the operand stack, graphics and text state, and clip count carry over from
    /// the page content into the annotations processed after it.
    /// </summary>
    public class PdfPageElement
    {
        private static string[] _ligatures = { "ff", "fi", "fj", "fl", "fr", "ft", "fy", "tf", "ti", "tj", "tl", "tr", "tt", "ty","Fi","Ff","tu" };

        #region Fields
        /// <summary>
        /// Operand stack. Every token that is not an operator is pushed here, and handlers pop in
        /// reverse of the written argument order, so the last operand in the source comes off
        /// first.
        /// </summary>
        private Stack<object> _stack = new Stack<object>();
        /// <summary>
        /// Pattern names taken by PopColor in the Pattern color space pile up here.
        /// </summary>
        private Stack<string> _patterns = new Stack<string>();
        /// <summary>
        /// Tint functions for Separation and DeviceN spaces, keyed by the colorant name that
        /// GetColorSpace extracts. An entry is built once per key and then reused by later
        /// color-space selections with the same name.
        /// </summary>
        private Dictionary<string, PdfFunction> _functionDic = new Dictionary<string, PdfFunction>();
        /// <summary>
        /// Degenerate rectangle at (0,0). Its Location is the text origin handed to DrawText, and
        /// the real placement comes from the renderer Transform set just before the call.
        /// </summary>
        private static C1.Win.Interop.Rect ZeroRect = new C1.Win.Interop.Rect(new C1.Win.Interop.Point(0, 0), new C1.Win.Interop.Point(0, 0));
        private TextState _tState = new TextState();
        private PdfPage _page;
        private IPdfPageRender _pageRender;
        /// <summary>
        /// Maps user space, after _gState.Matrix has been applied, to device pixels with y running
        /// downward. It is rebuilt by each LoadHeader call.
        /// </summary>
        private Matrix _renderTransform;
        /// <summary>
        /// Page size multiplied by PlatformIndependent.DPI, fixed in the constructor and used for
        /// the y flip and the rotation shifts.
        /// </summary>
        private double _height, _width;
        /// <summary>
        /// Key into _functionDic for the current Separation or DeviceN space. PopColorSpace clears
        /// it, and GetColorSpace sets it only when a tint function is cached or built.
        /// </summary>
        private string _currentFunctionKey;
        /// <summary>
        /// Copy of the text state taken at each ET.
        /// </summary>
        private TextState _lastTextState;
        private PdfGraphicsState _gState = new PdfGraphicsState();
        /// <summary>
        /// Saved text and graphics states. SaveGraphicsState and RestoreGraphicsState push and pop
        /// both stacks together with _savedClipCounts, so the three stay the same depth.
        /// </summary>
        Stack<TextState> _tsStack = new Stack<TextState>();
        Stack<PdfGraphicsState> _gsStack = new Stack<PdfGraphicsState>();
        /// <summary>
        /// Font resource looked up from the name operand at Tf or TL. It is pushed on q only when
        /// it is set, and Q pops it whenever the stack holds one.
        /// </summary>
        private PdfObject fontObject;
        private Stack<PdfObject> fontObjects = new Stack<PdfObject>();
        /// <summary>
        /// Font and operand of the most recent show operator inside the current text object; ET
        /// clears both.
        /// </summary>
        private PdfObject _prePdfObject;
        private object _preToken;
        /// <summary>
        /// The two most recent tokens of either kind. For "/F1 12 Tf", when Tf executes, preToken
        /// is 12 and prePreToken is /F1, which is how the font name is found.
        /// </summary>
        private object prePreToken;
        private object preToken;
        /// <summary>
        /// Number of clips currently pushed on the renderer. _savedClipCounts records its value at
        /// each save, so a restore pops exactly the clips added since then.
        /// </summary>
        private int _clipCount;
        private List<int> _savedClipCounts = new List<int>();
        /// <summary>
        /// Forms and appearance streams currently executing. A form that invokes itself, directly
        /// or through others, is skipped instead of recursing without end.
        /// </summary>
        private HashSet<PdfObject> _activeForms = new HashSet<PdfObject>();
        /// <summary>
        /// Reader over the page content. While it is null or empty, IsEmpty reports true and the
        /// next ContinueLoadingCommands does the first-time setup again.
        /// </summary>
        private BinaryReader _binReader;
        #endregion

        /// <summary>
        /// Only records the page, the renderer and the device-unit size; the render transform is
        /// built later by LoadHeader.
        /// </summary>
        public PdfPageElement(PdfPage page, IPdfPageRender render)
        {
            _page = page;
            _pageRender = render;
            var pageRect = page.PageRectangle;
            _width = pageRect.Width * PlatformIndependent.DPI;
            _height = pageRect.Height * PlatformIndependent.DPI;
        }
        internal void LoadHeader()
        {
            // Coordinate transform: put everything in a coordinate system with:
            //    (0,0) at top-left of displayed page
            //    x increasing to the right
            //    y increasing downward
            //    one unit = one pixel
            // then we handle zooming at a higher level

            // Make this the current render transform
            _renderTransform = Matrix.Identity;
            // flip y axis
            _renderTransform.M11 = PlatformIndependent.DPI;
            // Negating M22 turns the upward PDF y axis downward. With scale d, a point at y=0 maps
            // to _height and a point at the top, y=PageRectangle.Height, maps to 0, because the
            // offset set below starts at _height.
            _renderTransform.M22 = -PlatformIndependent.DPI;
            var p = new C1.Win.Interop.Point(0, _height);
            // When the content box is shorter than the page, the vertical origin moves by half the
            // height difference minus the space below the content box. Example: page height 800,
            // content height 700, both Y at 0, gives 50 - 100 = -50, so everything moves up by
            // 50*DPI.
            if (_page.PageRectangle.Height != _page.PageContentRectangle.Height)
            {
                p.Y += ((_page.PageRectangle.Height - _page.PageContentRectangle.Height) / 2 -
                                   (_page.PageRectangle.Height - _page.PageContentRectangle.Height -
                                    _page.PageContentRectangle.Y - _page.PageRectangle.Y)) * PlatformIndependent.DPI;
            }
            // Horizontal counterpart, which replaces the 0 start value: half the width difference
            // minus the content box's left inset. Example: width 600 with content width 500
            // starting at X=50 gives 50 - 50 = 0.
            if (_page.PageRectangle.Width != _page.PageContentRectangle.Width)
            {
                p.X = ((_page.PageRectangle.Width - _page.PageContentRectangle.Width) / 2 -
                                   (_page.PageContentRectangle.X - _page.PageRectangle.X)) * PlatformIndependent.DPI;
            }

            _renderTransform.OffsetX = p.X;
            _renderTransform.OffsetY = p.Y;

            // Rotation is composed after the flip and offset (A.Multiply(B) applies A first, as in
            // the cm handler), and a translation then moves the turned page back into positive
            // coordinates.
            if (_page.Rotate != 0)
            {
                double angle = _page.Rotate * Math.PI / 180.0;
                float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
                var rotationTransform = Matrix.Identity;
                rotationTransform.M11 = c;
                rotationTransform.M12 = s;
                rotationTransform.M21 = -s;
                rotationTransform.M22 = c;
                _renderTransform = _renderTransform.Multiply(rotationTransform);

                var tempTransform = Matrix.Identity;
                switch ((int)_page.Rotate)
                {
                    // Any Rotate value other than 90, 180 or 270 lands here and gets the rotation
                    // without a compensating shift.
                    default:
                    case 0:
                        break;
                    case 90:
                        // A 90-degree turn maps (x, y) to (-y, x), so x now spans -_height..0 and
                        // is moved right by _height.
                        tempTransform.OffsetX = _height;
                        break;
                    case 180:
                        // A 180-degree turn negates both axes, so both are shifted back by the
                        // full page size.
                        tempTransform.OffsetX = _width;
                        tempTransform.OffsetY = _height;
                        break;
                    case 270:
                        tempTransform.OffsetX = _width - _height;
                        tempTransform.OffsetY = _height;
                        break;
                }
                _renderTransform = _renderTransform.Multiply(tempTransform);
            }
        }
        /// <summary>
        /// Also serves as the "not started" signal for ContinueLoadingCommands. A content stream of
        /// zero length keeps this true, so every call repeats the setup.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return _binReader == null || _binReader.BaseStream == null || _binReader.BaseStream.Length == 0;
            }
        }

        /// <summary>
        /// Resumable loading. The first call builds the transform and fetches the content reader,
        /// and each call then parses from where the reader stopped for up to timeOut, with
        /// TimeSpan.Zero meaning no limit. It returns true once the parser reaches the end of the
        /// stream.
        /// </summary>
        public bool ContinueLoadingCommands(TimeSpan timeOut)
        {
            if (IsEmpty)
            {
                LoadHeader();
                _binReader = _page.GetContent();
            }
            return IsFullyLoaded = RunLoop(_binReader, timeOut);
        }
        public void LoadAnnotations()
        {
            // /Annots may be absent or not an array, in which case there is nothing to draw;
            // entries that are not dictionaries are filtered out.
            var annots = PdfObject.AsList(_page.PdfObject.GetValue("/Annots"));
            if (annots == null)
                return;
            foreach (var annot in annots.Select(PdfObject.AsDict).Where(a => a != null))
            {
                ProcessAnnotation(annot);
            }
        }
        /// <summary>
        /// Token pump shared by the page, forms and annotation appearances. The time check comes
        /// after each token, so at least one token is always handled and the reader is left at a
        /// token boundary for the next call. onExecutingCommand can veto an operator, in which case
        /// it is neither run nor pushed and its operands stay on the stack.
        /// </summary>
        private bool RunLoop(BinaryReader reader, TimeSpan timeOut, Func<string, bool> onExecutingCommand = null)
        {
            var start = DateTime.Now;
            do
            {
                // A null token means the end of the stream; the previous-token trackers are reset
                // so that a later stream cannot take a stale name as its font operand.
                var token = _page.Parser.GetObject(reader);
                if (token == null)
                {
                    preToken = null;
                    prePreToken = null;
                    return true;
                }
                // Only strings registered in PdfParser.Operators run; names, numbers, byte strings
                // and arrays all become operands.
                if (token is string && PdfParser.Operators.ContainsKey(token.ToString()))
                {
                    if (onExecutingCommand == null || onExecutingCommand(token as string))
                    {
                        ExecuteCommand(token.ToString(), reader);
                    }
                }
                else
                {
                    _stack.Push(token);
                }
                // Operators are tracked too, so for "/F1 12 Tf" the name is two tokens back when
                // Tf executes.
                prePreToken = preToken;
                preToken = token;
            } while (timeOut == TimeSpan.Zero || DateTime.Now - start <= timeOut);
            return false;
        }
        /// <summary>
        /// Runs the whole pipeline synchronously. On repeated access the header, annotations and
        /// Finish run again, while the content stream advances only if the reader still has data.
        /// </summary>
        internal PdfTextPage TextPage
        {
            get
            {
                LoadHeader();
                ContinueLoadingCommands(TimeSpan.Zero);
                LoadAnnotations();
                FinishTextPage();
                return _page.PdfTextPage;
            }
        }
        internal void FinishTextPage()
        {
            _page.PdfTextPage.Finish();
        }

        public bool IsFullyLoaded { get; set; }

        /// <summary>
        /// Same sequence as TextPage, plus one final RestoreGraphicsState that unwinds a saved
        /// level, together with its clips, if the content left one open.
        /// </summary>
        public void Render()
        {
            LoadHeader();
            ContinueLoadingCommands(TimeSpan.Zero);
            LoadAnnotations();
            FinishTextPage();
            RestoreGraphicsState();
        }

        /// <summary>
        /// Only the listed subtypes have their appearance drawn; any other subtype, or a missing
        /// one, is skipped.
        /// </summary>
        private void ProcessAnnotation(Dictionary<string, object> annot)
        {
            object subtype = null;
            annot.TryGetValue("/Subtype", out subtype);
            switch ((subtype as string))
            {
                case "/Widget":
                case "/Square":
                case "/Circle":
                case "/Line":
                case "/Polygon":
                case "/PolyLine":
                case "/Highlight":
                case "/Caret":
                case "/Text":
                case "/FreeText":
                case "/Ink":
                    AddWidget(annot);
                    break;
            }
        }
        /// <summary>
        /// Draws an annotation's normal appearance (/AP /N) at the lower-left corner of its /Rect.
        /// When /N is a dictionary of states, the first value in its enumeration order is drawn.
        /// </summary>
        private void AddWidget(Dictionary<string, object> annot)
        {
            object value;
            annot.TryGetValue("/Rect", out value);
            var ary = value as List<object>;
            if (ary == null || ary.Count < 4)
            {
                return;
            }
            // Only the lower-left corner (x, y) positions the appearance.
            double x = Util.ParseDouble(ary[0]);
            double y = Util.ParseDouble(ary[1]);
            Util.ParseDouble(ary[2]);
            Util.ParseDouble(ary[3]);
            annot.TryGetValue("/AP", out value);
            var dic = (value as Dictionary<string, object>);
            if (dic == null)
            {
                return;
            }
            dic.TryGetValue("/N", out value);
            var pdfObject = value as PdfObject;
            if (pdfObject == null)
            {
                var appearanceStates = value as Dictionary<string, object>;
                if (appearanceStates != null && appearanceStates.Count > 0)
                {
                    pdfObject = appearanceStates.Values.ToArray()[0] as PdfObject;
                }
            }
            if (pdfObject == null)
            {
                return;
            }
            // The translation is composed before the current matrix, so coordinates in the
            // appearance stream are relative to the rect corner; the save and restore keep the
            // shift from leaking into later annotations.
            SaveGraphicsState();
            var translateMatrix = new Matrix(1, 0, 0, 1, x, y);
            _gState.Matrix = translateMatrix.Multiply(_gState.Matrix);
            AddInset(pdfObject, annot);
            RestoreGraphicsState();
        }

        /// <summary>
        /// Dispatches one operator. Handlers pop their operands in reverse source order. An
        /// operator that PdfParser.Operators knows but this switch does not handle does nothing,
        /// and its operands remain on the stack.
        /// </summary>
        private void ExecuteCommand(string command, BinaryReader br)
        {
            switch (command)
            {
                case "w":     // StrokeThickness 
                    _gState.StrokeThickness = PopDouble();
                    break;

                case "J":     // PenCap 
                    SetPenCap(PopInt());
                    break;

                case "j":     // PenJoin 
                    SetPenJoin(PopInt());
                    break;

                case "M":     // MiterLimit 
                    SetMiterLimit(PopDouble());
                    break;

                case "gs":    // Graphics state 
                    SetGraphicsState();
                    break;

                // The source order is "[array] phase d", so the phase is on top of the stack and
                // is popped before the array.
                case "d":     // StrokeDashArray: The dash array 
                    _gState.StrokeDashOffset = PopDouble();
                    _gState.StrokeDashArray = new List<double>();
                    foreach (var f in ((List<object>)_stack.Pop()))
                    {
                        _gState.StrokeDashArray.Add(Util.ParseDouble(f));
                    }
                    break;

                case "ri":    // StrokeIntent: Skip. 
                    break;

                case "i":     // Flatness: Skip. 
                    break;

                // The current font is stacked separately from the state clones, so Q can bring
                // back the font chosen before the matching q.
                case "q":      // Push graphics state. 
                    if (fontObject != null)
                    {
                        fontObjects.Push(fontObject);
                    }
                    SaveGraphicsState();
                    break;

                case "Q":     // Pop graphics state 
                    if (fontObjects.Count > 0)
                    {
                        fontObject = fontObjects.Pop();
                    }
                    RestoreGraphicsState();
                    break;

                case "cm":    // Concatenate transform 
                    ConcatenateTransform();
                    break;

                // Starts a new subpath: a NaN separator goes in first when points already exist,
                // then the target point.
                case "m":     // MoveTo 
                    AddSubPath();
                    AddPoints(1);
                    break;

                case "l":     // AppendPath / LineTo 
                    AddPoints(1);
                    break;

                case "c":     // CurveTo 
                    {
                        var p3 = PopPoint();
                        var p2 = PopPoint();
                        var p1 = PopPoint();
                        AddBezier(p1, p2, p3);
                        break;
                    }

                // The first control point is the current point, so this needs a non-empty path.
                case "v":     // CurveToLastPoint 
                    {
                        var p3 = PopPoint();
                        var p2 = PopPoint();
                        var p1 = _gState.Path[_gState.Path.Count - 1];
                        AddBezier(p1, p2, p3);
                        break;
                    }

                // The second control point coincides with the end point, so the popped control
                // point and end point are passed as (p2, p3, p3).
                case "y":     // CurveToFirstPoint 
                    {
                        var p3 = PopPoint();
                        var p2 = PopPoint();
                        AddBezier(p2, p3, p3);
                        break;
                    }

                case "h":     // ClosePath 
                    ClosePath();
                    break;

                // For a rectangle on an empty path, this yields exactly the five-point shape that
                // FillStrokePath and SetClippingPath recognize.
                case "re":      // AppendRectangle 
                    AddRectangle();
                    break;

                case "S":     // StrokePath 
                    FillStrokePath(false, true, PdfFillRule.EvenOdd);
                    break;

                case "s":     // StrokePath 
                    ClosePath();
                    FillStrokePath(false, true, PdfFillRule.EvenOdd);
                    break;

                case "f":     // FillPath 
                case "F":
                    FillStrokePath(true, false, PdfFillRule.Nonzero);
                    break;

                case "f*":    // EoFillPath 
                    FillStrokePath(true, false, PdfFillRule.EvenOdd);
                    break;

                case "B":     // FillStrokePath 
                    FillStrokePath(true, true, PdfFillRule.Nonzero);
                    break;

                case "B*":    // EoFillStrokePath 
                    FillStrokePath(true, true, PdfFillRule.EvenOdd);
                    break;

                case "b":     // CloseFillStrokePath 
                    ClosePath();
                    FillStrokePath(true, true, PdfFillRule.Nonzero);
                    break;

                case "b*":    // CloseEoFillStrokePath 
                    ClosePath();
                    FillStrokePath(true, true, PdfFillRule.EvenOdd);
                    break;

                // Also the usual terminator after W or W*: the clip was already taken from the
                // path when W ran, so clearing it here loses nothing.
                case "n":     // EndPath 
                    _gState.Path.Clear();
                    break;

                case "W":     // Clip 
                    SetClippingPath(PdfFillRule.Nonzero);
                    break;

                case "W*":    // EoClip 
                    SetClippingPath(PdfFillRule.EvenOdd);
                    break;

                // Resets both the text matrix and the line matrix to identity at the start of each
                // text object.
                case "BT":    // BeginText 
                    SetTextMatrix(Matrix.Identity);
                    break;

                case "ET":    // EndText 
                    _lastTextState = _tState.Clone();
                    _prePdfObject = null;
                    _preToken = null;
                    break;

                case "Tc":    // SetCharSpacing 
                    SetCharSpacing();
                    break;

                case "Tw":    // SetWordSpacing 
                    SetWordSpacing();
                    break;

                case "Tz":    // SetHorizontalTextScaling 
                    SetHorizontalTextScaling();
                    break;

                // Besides the leading, this takes the token two back as a font name and keeps the
                // current font unless that name resolves.
                case "TL":    // SetTextLeading 
                    if (prePreToken != null)
                    {
                        var font = _page.GetFont(prePreToken.ToString());
                        if (font != null)
                            fontObject = font;
                    }

                    SetTextLeading();
                    break;

                // For "/F1 12 Tf", prePreToken is /F1 here. The result is assigned even when the
                // lookup returns null.
                case "Tf":    // SetTextFontAndSize 
                    if (prePreToken != null)
                    {
                        fontObject = _page.GetFont(prePreToken.ToString());
                    }
                    SetTextFontAndSize();
                    break;

                case "Tr":    // SetTextRenderingMode 
                    SetTextRenderingMode();
                    break;

                case "Ts":    // SetTextRise 
                    SetTextRise();
                    break;

                case "Td":    // MoveTextPosition 
                    MoveTextPosition(false);
                    break;

                case "TD":    // MoveTextPositionSetLeading 
                    MoveTextPosition(true);
                    break;

                case "Tm":    // SetTextMatrix 
                    SetTextMatrix();
                    break;

                case "T*":    // MoveTextPositionToNextLine 
                    MoveTextPositionToNextLine();
                    break;

                // Remembers the font and the string operand of the last show operator until ET
                // clears them.
                case "Tj":    // ShowText 
                    ShowTj();
                    _prePdfObject = fontObject;
                    _preToken = preToken;
                    break;

                case "TJ":    // ShowTextArray 
                    ShowTJ();
                    _prePdfObject = fontObject;
                    _preToken = preToken;
                    break;

                case "'":     // MoveToNextLineAndShowText 
                    MoveTextPositionToNextLine();
                    ShowTj();
                    _prePdfObject = fontObject;
                    _preToken = preToken;
                    break;

                // Operands are "aw ac string", so the string is on top, then ac (character
                // spacing), then aw (word spacing). The string is popped and pushed back so that
                // ShowTj still finds it after the spacing values are taken.
                case "\"":    // SetSpacingMoveToNextLineAndShowText 
                    {
                        var text = _stack.Pop();
                        _tState.Tc = PopDouble();
                        _tState.Tw = PopDouble();
                        _stack.Push(text);
                        MoveTextPositionToNextLine();
                        ShowTj();
                        _prePdfObject = fontObject;
                        _preToken = preToken;
                        break;
                    }

                case "d0":    // SetCharWidth: Specifies horizontal and vertical displacement and width 
                    break;

                case "d1":    // SetCacheDevice: Specifies horizontal and vertical displacement, width and bounding box 
                    break;

                // Choosing a stroke color space resets the stroke color: opaque black for the
                // device, Separation and DeviceN spaces, and fully transparent for Pattern and
                // Unsupported. Any alpha set earlier through /CA is dropped.
                case "CS":    // StrokeColorSpace 
                    _gState.StrokeColorSpace = PopColorSpace();
                    switch (_gState.StrokeColorSpace)
                    {
                        case ColorSpace.Gray:
                        case ColorSpace.RGB:
                        case ColorSpace.CMYK:
                        case ColorSpace.Separation:
                        case ColorSpace.DeviceN:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Stroke = C1.Win.Interop.C1Colors.FromArgb(255, 0, 0, 0);
                            break;
                        case ColorSpace.Pattern:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Stroke = C1.Win.Interop.C1Colors.FromArgb(0, 0, 0, 0);
                            break;
                        case ColorSpace.Unsupported:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Stroke = C1.Win.Interop.C1Colors.FromArgb(0, 0, 0, 0);
                            break;
                    }
                    break;

                case "cs":    // FillColorSpace 
                    _gState.FillColorSpace = PopColorSpace();
                    switch (_gState.FillColorSpace)
                    {
                        case ColorSpace.Gray:
                        case ColorSpace.RGB:
                        case ColorSpace.CMYK:
                        case ColorSpace.Separation:
                        case ColorSpace.DeviceN:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Fill = C1.Win.Interop.C1Colors.FromArgb(255, 0, 0, 0);
                            break;
                        // Unlike the stroke case, a Pattern fill space resets to opaque black
                        // rather than transparent.
                        case ColorSpace.Pattern:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Fill = C1.Win.Interop.C1Colors.FromArgb(255, 0, 0, 0);
                            break;
                        case ColorSpace.Unsupported:
                            // specifes that color values need to be sent with the next scn/sc/g/rg/k command 
                            _gState.Fill = C1.Win.Interop.C1Colors.FromArgb(0, 0, 0, 0);
                            break;
                    }
                    break;

                // The current alpha is carried over, and the number of components popped depends
                // on the space chosen by the last CS.
                case "SC":    // StrokeColor 
                case "SCN":
                    _gState.Stroke = PopColor(_gState.Stroke.A, _gState.StrokeColorSpace);
                    break;
                case "sc":    // FillColor 
                case "scn":
                    _gState.Fill = PopColor(_gState.Fill.A, _gState.FillColorSpace);
                    break;

                // These operators set the space and the color in one step, without the reset that
                // CS or cs performs.
                case "G":     // StrokeColorSpaceGray 
                    _gState.StrokeColorSpace = ColorSpace.Gray;
                    _gState.Stroke = PopColor(_gState.Stroke.A, ColorSpace.Gray);
                    break;

                case "g":     // FillColorSpaceGray 
                    _gState.FillColorSpace = ColorSpace.Gray;
                    _gState.Fill = PopColor(_gState.Fill.A, ColorSpace.Gray);
                    break;

                case "RG":    // StrokeColorSpaceRGB 
                    _gState.StrokeColorSpace = ColorSpace.RGB;
                    _gState.Stroke = PopColor(_gState.Stroke.A, ColorSpace.RGB);
                    break;

                case "rg":    // FillColorSpaceRGB 
                    _gState.FillColorSpace = ColorSpace.RGB;
                    _gState.Fill = PopColor(_gState.Fill.A, ColorSpace.RGB);
                    break;
                case "K":     // StrokeColorSpaceCMYK 
                    _gState.StrokeColorSpace = ColorSpace.CMYK;
                    _gState.Stroke = PopColor(_gState.Stroke.A, ColorSpace.CMYK);
                    break;
                case "k":     // FillColorSpaceCMYK 
                    _gState.FillColorSpace = ColorSpace.CMYK;
                    _gState.Fill = PopColor(_gState.Fill.A, ColorSpace.CMYK);
                    break;
                // Looks up the named shading in the /Shading resources and passes it on. If the
                // resource dictionary is missing, the name is never popped.
                case "sh":
                    {
                        Dictionary<string, object> shadingDic;
                        object shading;
                        if (_stack.Count <= 0)
                        {
                            break;
                        }
                        shadingDic = _page.PdfObject.GetResource("/Shading");
                        if (shadingDic == null || shadingDic == null)
                        {
                            break;
                        }
                        shading = null;
                        // The name is popped only here, after the resource dictionary has been
                        // found.
                        if (!shadingDic.TryGetValue(_stack.Pop().ToString(), out shading) ||
                            !(shading is PdfObject))
                        {
                            break;
                        }
                        AddShadingPatterns(shading as PdfObject);
                    }
                    break;
                // The inline image is read from the same content reader, which is why the reader
                // is passed into ExecuteCommand; parsing continues from where ReadInlineImage
                // leaves it.
                case "BI":    // ImageData 
                    {
                        var imgDict = _page.ReadInlineImage(br);
                        if (imgDict == null)
                            break;
                        AddImage(imgDict);
                    }
                    break;

                case "Do":   // InvokeXObject 
                    InvokeXObject();
                    break;

                // Marked-content and compatibility operators are ignored, and any operands they
                // had are not popped.
                case "MP":    // DesignatedMarkedContentPoint 
                case "DP":    // DesignatedMarkedContentPointWithProperty 
                case "BMC":   // BeginMarkedContentPoint 
                case "BDC":   // BeginMarkedContentPointWithProperty 
                case "EMC":   // EndMarkedContentPoint 
                    break;
                case "BX":    // Skip 
                case "EX":    // Skip 
                    break;
            }
        }
        /// <summary>
        /// Values 0, 1 and 2 select a cap; any other value keeps the current one. SetPenJoin below
        /// follows the same rule for joins.
        /// </summary>
        private void SetPenCap(int value)
        {
            var cap = _gState.StrokeLineCap;
            switch (value)
            {
                case 0:
                    cap = PdfPenLineCap.Flat;
                    break;
                case 1:
                    cap = PdfPenLineCap.Round;
                    break;
                case 2:
                    cap = PdfPenLineCap.ProjectingSquare;
                    break;
            }
            _gState.StrokeLineCap = cap;
        }
        private void SetPenJoin(int value)
        {
            var join = _gState.StrokeLineJoin;
            switch (value)
            {
                case 0:
                    join = PdfPenLineJoin.Miter;
                    break;
                case 1:
                    join = PdfPenLineJoin.Round;
                    break;
                case 2:
                    join = PdfPenLineJoin.Bevel;
                    break;
            }
            _gState.StrokeLineJoin = join;
        }
        private void SetMiterLimit(double value)
        {
            _gState.StrokeMiterLimit = value;
        }
        /// <summary>
        /// Applies an ExtGState resource by name. Every entry of /ExtGState is visited: the
        /// matching one has each of its key/value pairs applied, and an inline dictionary is
        /// preferred over a PdfObject's Dictionary.
        /// </summary>
        private void SetGraphicsState()
        {
            if (_stack.Count > 0)
            {
                var gsName = _stack.Pop() as string;
                var extGState = _page.PdfObject.GetResource("/ExtGState");
                if (extGState != null)
                {
                    foreach (var key in extGState.Keys)
                    {
                        if (key.Equals(gsName))
                        {
                            var extGStateDic = extGState[gsName] as Dictionary<string, object>;
                            if (extGStateDic == null)
                            {
                                var temp = extGState[gsName] as PdfObject;
                                extGStateDic = temp.Dictionary;
                            }
                            if (extGStateDic != null)
                            {
                                foreach (var extGStateDicItem in extGStateDic)
                                {
                                    SetGraphicsState(extGStateDicItem.Key, extGStateDicItem.Value);
                                }
                            }
                        }
                        else
                        {
                            // Other resource names reach the key/value overload as keys; they
                            // match no case there and change nothing.
                            SetGraphicsState(key, extGState[key]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The value is parsed once with the invariant culture. Every handled key except /SA needs
        /// a number and is skipped when parsing fails.
        /// </summary>
        private void SetGraphicsState(string key, object value)
        {
            double d;
            var success = double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, 
                System.Globalization.CultureInfo.InvariantCulture, out d);
            switch (key)
            {
                case "/SA":     // AutoStrokeAdjust 
                    break;

                case "/CA":     // StrokingAlphaComponent 
                    if (!success)
                        break;
                    var strokeColor = _gState.Stroke;
                    // Alpha is scaled and truncated, so 0.5 gives (byte)127.5 = 127. The RGB
                    // components of the stroke are kept.
                    var alpha = (byte)(d * 255);
                    _gState.Stroke = C1.Win.Interop.C1Colors.FromArgb(alpha, strokeColor.R, strokeColor.G, strokeColor.B);
                    break;

                case "/ca":     // AlphaComponent 
                    if (!success)
                        break;
                    var c = _gState.Fill;
                    var a = (byte)(d * 255);
                    _gState.Fill = C1.Win.Interop.C1Colors.FromArgb(a, c.R, c.G, c.B);
                    break;

                case "/LW":     // StrokeThickness 
                    if (!success)
                        break;
                    _gState.StrokeThickness = d;
                    break;

                case "/LC":     // PenCap 
                    if (!success)
                        break;
                    SetPenCap((int)d);
                    break;

                case "/LJ":     // PenJoin 
                    if (!success)
                        break;
                    SetPenJoin((int)d);
                    break;

                case "/ML":     // MiterLimit 
                    if (!success)
                        break;
                    SetMiterLimit(d);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Clones both states and records the clip depth, keeping the three stacks in step for
        /// RestoreGraphicsState.
        /// </summary>
        private void SaveGraphicsState()
        {
            _gsStack.Push(_gState.Clone());
            _tsStack.Push(_tState.Clone());
            _savedClipCounts.Add(_clipCount);
        }
        /// <summary>
        /// Each stack is popped only if it holds something, so a surplus Q leaves the current state
        /// in place. The clip stack is then unwound to its recorded depth.
        /// </summary>
        private void RestoreGraphicsState()
        {
            if (_gsStack.Count > 0)
            {
                _gState = _gsStack.Pop();
            }
            if (_tsStack.Count > 0)
            {
                _tState = _tsStack.Pop();
            }
            var cnt = _savedClipCounts.Count();
            if (cnt > 0)
            {
                var savedCount = _savedClipCounts[cnt - 1];
                // Example: saved at depth 2, then two rectangle clips raise _clipCount to 4;
                // restoring pops two clips from the renderer and the count returns to 2.
                while (_clipCount > savedCount)
                {
                    _pageRender.PopClippingPath();
                    _clipCount--;
                }
                _savedClipCounts.RemoveAt(cnt - 1);
            }
        }
        /// <summary>
        /// New CTM = operand × current, so the operand acts in the current user space, as cm
        /// requires.
        /// </summary>
        private void ConcatenateTransform()
        {
            var m = PopMatrix();
            m = m.Multiply(_gState.Matrix);
            _gState.Matrix = m;
        }
        /// <summary>
        /// Closes the current subpath by appending its first point unless it is already the last
        /// point, then ends the subpath with a separator. It does nothing on an empty path.
        /// </summary>
        private void ClosePath()
        {
            var path = _gState.Path;
            if (path.Count > 0)
            {
                var first = GetFirstPoint();
                if (first != path[path.Count - 1])
                {
                    AddPoints(first);
                }
                AddSubPath();
            }
        }
        /// <summary>
        /// Returns the first point of the last subpath, that is, the point after the last NaN
        /// separator. Example: [A, B, NaN, C, D] gives C; with no separator it gives path[0]. The
        /// loop stops one short of the end so that i + 1 stays in range.
        /// </summary>
        private C1.Win.Interop.Point GetFirstPoint()
        {
            var path = _gState.Path;
            var first = path[0];
            for (int i = 1; i < path.Count - 1; i++)
            {
                if (double.IsNaN(path[i].X))
                {
                    first = path[i + 1];
                }
            }
            return first;
        }
        /// <summary>
        /// A (NaN, NaN) point marks a subpath boundary. It is never added to an empty path, so a
        /// path never starts with one.
        /// </summary>
        private void AddSubPath()
        {
            if (_gState.Path.Count > 0)
            {
                _gState.Path.Add(new C1.Win.Interop.Point(double.NaN, double.NaN));
            }
        }
        private void AddPoints(params C1.Win.Interop.Point[] points)
        {
            foreach (var p in points)
            {
                _gState.Path.Add(p);
            }
        }
        /// <summary>
        /// Pops cnt points and inserts each at the original end. Because points come off the stack
        /// last-first, inserting at a fixed index restores source order: for cnt=2, P2 goes in,
        /// then P1 goes in front of it.
        /// </summary>
        private void AddPoints(int cnt)
        {
            var len = _gState.Path.Count;
            for (int i = 0; i < cnt; i++)
            {
                var p = PopPoint();
                _gState.Path.Insert(len, p);
            }
        }
        /// <summary>
        /// Flattens a cubic Bezier from the current point into line points, evaluated with the
        /// Bernstein form. It does nothing on an empty path because there is no start point.
        /// </summary>
        private void AddBezier(C1.Win.Interop.Point p1, C1.Win.Interop.Point p2, C1.Win.Interop.Point p3)
        {
            if (_gState.Path.Count > 0)
            {
                // Each curve becomes 40 straight segments. i starts at 1 so the start point is not
                // repeated, and i = 40 gives t = 1, s = 0, which lands exactly on p3.
                var n = 40;
                var p0 = _gState.Path[_gState.Path.Count - 1];
                for (int i = 1; i <= n; i++)
                {
                    var t = (double)i / n;
                    var s = 1 - t;
                    double x = s * s * s * p0.X + 3 * t * s * s * p1.X + 3 * t * t * s * p2.X + t * t * t * p3.X;
                    double y = s * s * s * p0.Y + 3 * t * s * s * p1.Y + 3 * t * t * s * p2.Y + t * t * t * p3.Y;
                    _gState.Path.Add(new C1.Win.Interop.Point(x, y));
                }
            }
        }
        /// <summary>
        /// Operands are "x y w h re", popped in reverse. Example: "10 20 30 40 re" gives (10,20),
        /// (40,20), (40,60), (10,60), and ClosePath then adds (10,20) and a separator.
        /// </summary>
        private void AddRectangle()
        {
            var h = PopDouble();
            var w = PopDouble();
            var y = PopDouble();
            var x = PopDouble();
            AddSubPath();
            _gState.Path.Add(new C1.Win.Interop.Point(x, y));
            _gState.Path.Add(new C1.Win.Interop.Point(x + w, y));
            _gState.Path.Add(new C1.Win.Interop.Point(x + w, y + h));
            _gState.Path.Add(new C1.Win.Interop.Point(x, y + h));
            ClosePath();
        }
        /// <summary>
        /// Only an axis-aligned rectangle at the start of the path is painted: points 0 to 4 must
        /// go right, down, left and back up to point 0, with positive width and height, which is
        /// what re produces for positive w and h. Any other path, including a rectangle with a
        /// negative height such as "0 0 10 -5 re", is cleared without output.
        /// </summary>
        private void FillStrokePath(bool fill, bool stroke, PdfFillRule fillRule)
        {
            var path = _gState.Path;
            if (path.Count >= 5 &&
                    path[0].Equals(path[4]) &&
                    path[0].Y == path[1].Y &&
                    path[1].X == path[2].X &&
                    path[2].Y == path[3].Y &&
                    path[3].X == path[4].X &&
                    path[1].X > path[0].X &&
                    path[2].Y > path[1].Y)
            {
                // draw rectangle separately
                var transform = _gState.Matrix.Multiply(_renderTransform);
                // The rectangle is handed over in user space, and the renderer receives CTM ×
                // render transform plus its own X and Y offsets.
                if (!transform.IsIdentity)
                {
                    _pageRender.Transform = new Matrix(transform.M11, transform.M12, transform.M21, transform.M22, 
                        transform.OffsetX + _pageRender.XOffset, transform.OffsetY + _pageRender.YOffset);
                }

                Rect rect;
                rect = new Rect(path[0].X, path[0].Y, path[1].X - path[0].X, path[2].Y - path[1].Y);
                try
                {
                    if (stroke)
                    {
                        _pageRender.DrawRectangle(rect, _gState.Stroke, _gState.StrokeThickness);
                    }
                    if (fill)
                    {
                        _pageRender.FillRectangle(rect, _gState.Fill);
                    }
                }
                finally
                {
                    // Resets the renderer transform so that later direct draws are not affected.
                    if (!_renderTransform.IsIdentity)
                    {
                        _pageRender.Transform = Matrix.Identity;
                    }
                }
            }
            // The path is consumed by every painting operator, whether or not anything was drawn.
            _gState.Path.Clear();
        }

        private void SetCharSpacing()
        {
            _tState.Tc = PopDouble();
        }
        private void SetWordSpacing()
        {
            _tState.Tw = PopDouble();
        }
        private void SetHorizontalTextScaling()
        {
            _tState.Th = PopDouble();
        }
        private void SetTextLeading()
        {
            _tState.Tl = PopDouble();
        }

        
        /// <summary>
        /// Operands are "/name size Tf", so the size is on top. The font is resolved by name first;
        /// otherwise the page's font dictionary is matched by reference against the parser's cached
        /// font objects, and failing that it is wrapped in a detached PdfObject (-1, -1).
        /// </summary>
        private void SetTextFontAndSize()
        {
            _tState.Tfs = PopDouble();
            var fontName = _stack.Pop().ToString();
            _tState.FontObject = _page.GetFont(fontName);
            if (_tState.FontObject == null)
            {
                Dictionary<string, object> dicFont = _page.GetDictionaryFont(fontName);
                // Dictionary == compares references, so only the very same dictionary instance
                // matches.
                PdfObject objectFont = _page.Parser.FontObjects.Keys.FirstOrDefault(x => x.Dictionary == dicFont);
                if (objectFont == null)
                {
                    objectFont = new PdfObject(_page.Parser, -1, -1);
                    objectFont.Content = dicFont;
                }
                _tState.FontObject = objectFont;
            }
            FontObject firstFontObject = null;
            // Each font object gets one FontObject in the parser-wide map, so repeated Tf calls
            // for the same font share it.
            if (!_tState.FontObject.Parser.FontObjects.ContainsKey(_tState.FontObject))
            {
                firstFontObject = new FontObject();

                _tState.FontObject.Parser.FontObjects.Add(_tState.FontObject, firstFontObject);
            }
            else
            {
                firstFontObject = _tState.FontObject.Parser.FontObjects[_tState.FontObject];
            }
            _tState.CurrentFontObject = firstFontObject;
            // Widths and the font implementation are set up again on every Tf, after
            // CurrentFontObject has been set.
            _tState.CreateFontWidths(_tState.FontObject);
            _tState.InitialPdfFont(_tState.FontObject, _page.Parser);
        }
        private void SetTextRenderingMode()
        {
            _tState.Tr = (int)PopDouble();
        }
        private void SetTextRise()
        {
            _tState.Trise = PopDouble();
        }
        /// <summary>
        /// Operands are "tx ty Td". The line matrix becomes translate(tx, ty) × Tlm, and both Tm
        /// and Tlm take the result, so each line move is relative to the start of the previous
        /// line, not to the end of the shown text.
        /// </summary>
        private void MoveTextPosition(bool setLeading)
        {
            var y = PopDouble();
            var x = PopDouble();
            if (setLeading)
            {
                // TD also sets the leading to -ty, so "0 -14 TD" gives Tl = 14.
                _tState.Tl = -y;
            }
            var move =  Matrix.Identity;
            move.OffsetX = x;
            move.OffsetY = y;
            move = move.Multiply(_tState.Tlm);
            SetTextMatrix(move);
        }
        /// <summary>
        /// Implemented as "0 -Tl Td" by pushing the operands. With Tl = 14, this moves 14 units
        /// down from the start of the current line.
        /// </summary>
        private void MoveTextPositionToNextLine()
        {
            _stack.Push(0);
            _stack.Push(-_tState.Tl);
            MoveTextPosition(false);
        }
        private void SetTextMatrix()
        {
            SetTextMatrix(PopMatrix());
        }
        /// <summary>
        /// Sets the text matrix and the line matrix to the same value and resets the state's
        /// Offset.
        /// </summary>
        private void SetTextMatrix(Matrix m)
        {
            _tState.Tlm = _tState.Tm = m;
            _tState.Offset = 0;
        }
        /// <summary>
        /// The operand must be a string, delivered as a byte array; an empty string draws nothing
        /// and adds nothing to the text page.
        /// </summary>
        private void ShowTj()
        {
            var bytes = _stack.Pop() as byte[];
            if (bytes.Length < 1)
            {
                return;
            }
            _page.PdfTextPage.Add(RenderText(bytes));
        }
       
        /// <summary>
        /// The current font decodes the bytes into character objects, and each one goes through
        /// RenderCharObject with both states and the renderer. The text is then drawn either as
        /// grouped runs through ShowCharObjects or, for fonts without text-block rendering, only
        /// for characters that have outlines. Every character object is returned for the text page.
        /// </summary>
        private List<CharObject> RenderText(byte[] bytes)
        {
            var pdfFont = _tState.CurrentPdfFont;
            var charObjects = pdfFont.GetCharObjects(bytes, _tState, _page.Parser);
            var renderedCharObjects = new List<CharObject>();
            var textBlockCharObjects = new List<CharObject>();
            foreach (var charObject in charObjects)
            {
                pdfFont.RenderCharObject(charObject, _tState, _gState, _renderTransform, _pageRender);
                renderedCharObjects.Add(charObject);
                // This list is filled only in the non-text-block mode and is drawn only in that
                // mode.
                if (pdfFont.RenderTextWithTextBlock == false && charObject.Outlines != null)
                {
                    textBlockCharObjects.Add(charObject);
                }
            }
            if (pdfFont.RenderTextWithTextBlock)
            {
                ShowCharObjects(charObjects.ToArray());
            }
            else
            {
                DrawText(textBlockCharObjects.ToArray());
            }
            return renderedCharObjects;
        }
        
        /// <summary>
        /// Walks a TJ array such as [(A) -120 (B)]: byte strings are rendered, and numbers adjust
        /// the text matrix through UpdateTm. All characters are added to the text page in one call
        /// at the end.
        /// </summary>
        private void ShowTJ()
        {
            var tmp = _stack.Pop() as List<object>;
            List<CharObject> charObjects = new List<CharObject>();
            for (int i = 0; i < tmp.Count; i++)
            {
                var obj = tmp[i];
                if (obj is byte[])
                {
                    charObjects.AddRange(RenderText(obj as byte[]));
                }
                else
                {
                    var temp = Util.ParseDouble(obj.ToString());
                    _tState.UpdateTm(temp);
                }
            }
            // RenderText does not add to the text page itself, so this is the only place TJ
            // characters are recorded.
            _page.PdfTextPage.Add(charObjects);
        }
        /// <summary>
        /// Splits the characters into runs separated by spaces and draws each non-space run as one
        /// string. Type3 fonts, and cases that ValidateNeedSplitChars flags, are split one
        /// character per call, so each character is drawn on its own.
        /// </summary>
        private void ShowCharObjects(CharObject[] charObjects, double totalDis = 0)
        {
            // Called for each run that SplitCharObjects produces; only runs flagged as characters
            // lead to a DrawText call, while space runs draw nothing.
            Action<bool, CharObject[]> onSplitGroup = (isChars, charObjs) =>
            {
                var Tch = _tState.Tc / _tState.Tfs; // character spacing
                var Tws = _tState.Tw / _tState.Tfs; // word spacing
                var Tch_all = charObjs.Length * Tch;
                var spaceCnt = charObjs.Where(x => x.IsSpaceChar).Count();
                var disDelta = 0.0;
                if (totalDis != 0)
                {
                    disDelta = totalDis / charObjs.Length;
                }
                var objectsWidth = GetCharObjectsWidth(charObjs);
                var synthesized_width = objectsWidth - charObjs.Length * disDelta;
                if (_tState.FontObject.GetValue("/Subtype").ToString() == "/Type3")
                {
                    var FontMatrix = PdfObject.AsMatrix(_tState.FontObject.GetValue("/FontMatrix"));
                    synthesized_width = objectsWidth * FontMatrix.M11;
                }
                if (isChars)
                {
                    DrawText(charObjs);
                }
            };
            // By default it takes two or more spaces in a row to break a run; when word spacing
            // exceeds 0.01, a single space breaks it too.
            var mergeSpaceCount = 2;
            if (_tState.Tw > 0.01)
            {
                mergeSpaceCount = 1;
            }
            if (_tState.FontObject.GetValue("/Subtype").ToString() == "/Type3")
            {
                for (int j = 0; j < charObjects.Length; j++)
                {
                    SplitCharObjects(new CharObject[] { charObjects[j] }, onSplitGroup, mergeSpaceCount);
                }
            }
            else if (ValidateNeedSplitChars(charObjects))
            {
                for (int j = 0; j < charObjects.Length; j++)
                {
                    SplitCharObjects(new CharObject[] { charObjects[j] }, onSplitGroup, mergeSpaceCount);
                }
            }
            else
            {
                SplitCharObjects(charObjects, onSplitGroup, mergeSpaceCount);
            }
        }

        /// <summary>
        /// Requests per-character drawing when any character is right-to-left, when |Tc| &gt; 0.01,
        /// when a smaller nonzero Tc comes with nonzero Tw, or when any character is "_" or a short
        /// string starting with a code below 32. Every element is expected to be a CharObjectT.
        /// </summary>
        private bool ValidateNeedSplitChars(CharObject[] charObjects)
        {
            var rightToLeftObj = charObjects.FirstOrDefault(x=> (x as CharObjectT).IsRightToLeft);
            if (rightToLeftObj != null)
            {
                return true;
            }
            var Tch = Math.Abs(_tState.Tc);
            var Tws = Math.Abs(_tState.Tw);
            if (Tch > 0.01)
            {
                return true;
            }
            if (Tch > 0 && Tws > 0)
            {
                return true;
            }
            // Only strings shorter than five characters are checked for a leading control code.
            var hasControlChars = charObjects.Any(x => (x.UnicodeString.Length < 5 && x.UnicodeString[0] < 32) || x.UnicodeString == "_");
            if (hasControlChars)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Example with mergeSpaceCount 2 and chars [a, ' ', b, ' ', ' ', c]: the single space
        /// joins the group [a, ' ', b]; the double space flushes that group, is emitted as a space
        /// run, and is skipped over; finally [c] is flushed at the end.
        /// </summary>
        private void SplitCharObjects(CharObject[] charObjects, Action<bool, CharObject[]> onSplitGroup, int mergeSpaceCount)
        {
            List<CharObject> charGroup = new List<CharObject>();
            List<CharObject> spaceRun = new List<CharObject>();
            for (int j = 0; j < charObjects.Length; j++)
            {
                var temp = charObjects[j];
                var conSpaces = GetSpaceCharCount(charObjects, j, spaceRun);
                // GetSpaceCharCount has already appended the run to spaceRun, so both branches
                // clear it before the next index.
                if (conSpaces >= mergeSpaceCount)
                {
                    if (charGroup.Count > 0)
                    {
                        onSplitGroup(true, charGroup.ToArray());
                        charGroup.Clear();
                    }
                    // Moves j to the last space of the run; the loop increment then steps past it.
                    j = j + conSpaces - 1;
                    onSplitGroup(false, spaceRun.ToArray());
                    spaceRun.Clear();
                    continue;
                }
                else if (conSpaces > 0)
                {
                    charGroup.AddRange(spaceRun);
                    spaceRun.Clear();
                    continue;
                }
                charGroup.Add(temp);
            }
            if (charGroup.Count > 0)
            {
                onSplitGroup(true, charGroup.ToArray());
            }
        }
        /// <summary>
        /// Counts consecutive space characters from startIndex, appending each to outSpaceObjects.
        /// It returns 0 without touching the list when the first character is not a space.
        /// </summary>
        private int GetSpaceCharCount(CharObject[] charObjects, int startIndex, List<CharObject> outSpaceObjects)
        {
            var result = 0;
            for (int j = startIndex; j < charObjects.Length; j++)
            {
                if (charObjects[j].IsSpaceChar == false)
                {
                    break;
                }
                result++;
                outSpaceObjects.Add(charObjects[j]);
            }
            return result;
        }
        /// <summary>
        /// Draws a run as one string, using the first character's fill color and transform for the
        /// whole run. The transform is composed with the render transform, its linear part is
        /// divided by PlatformIndependent.DPI while the offset stays in device units, and it is
        /// reset in finally.
        /// </summary>
        private void DrawText(CharObject[] charObjects)
        {
            if (charObjects.Length == 0)
            {
                return;
            }
            StringBuilder textStr = new StringBuilder();
            foreach (var charObj in charObjects)
            {
                textStr.Append(charObj.ToString());
            }

            string fontName;
            double fontSize;
            bool boldFont, italicFont;
            _tState.GetFontProperties(out fontName, out fontSize, out boldFont, out italicFont);
            // The size reported by the text state is discarded and 1.0 is passed, so the glyph
            // size comes entirely from the Transform set below.
            fontSize = 1.0;
            var penColor = charObjects[0].Fill;
            var tmpMatrix = charObjects[0].TransformMatrix.Multiply(_renderTransform);
            _pageRender.Transform = new Matrix(tmpMatrix.M11 / PlatformIndependent.DPI, tmpMatrix.M12 / PlatformIndependent.DPI,
                tmpMatrix.M21 / PlatformIndependent.DPI, tmpMatrix.M22 / PlatformIndependent.DPI,
                tmpMatrix.OffsetX + _pageRender.XOffset, tmpMatrix.OffsetY + _pageRender.YOffset);
            try
            {
                _pageRender.DrawText(textStr.ToString(), ZeroRect.Location, fontName, fontSize, boldFont, italicFont, penColor);
            }
            finally
            {
                _pageRender.Transform = Matrix.Identity;
            }
        }
        private double GetCharObjectsWidth(CharObject[] charObjects)
        {
            double result = 0;
            for (int i = 0; i < charObjects.Length; i++)
            {
                result = result + charObjects[i].Width;
            }
            return result;
        }

        /// <summary>
        /// Clears the tint-function key first so that a previous Separation's function is not
        /// applied to the new space. Device names map directly; any other name is looked up in the
        /// /ColorSpace resources.
        /// </summary>
        private ColorSpace PopColorSpace()
        {
            _currentFunctionKey = null;
            var name = (string)_stack.Pop();
            switch (name)
            {
                case "/Pattern":
                    return ColorSpace.Pattern;
                case "/DeviceGray":
                    return ColorSpace.Gray;
                case "/DeviceRGB":
                    return ColorSpace.RGB;
                case "/DeviceCMYK":
                    return ColorSpace.CMYK;
            }
            // A name missing from the resources, or a missing /ColorSpace dictionary, gives
            // Unsupported.
            var colorSpaceDic = _page.PdfObject.GetResource("/ColorSpace");
            if (colorSpaceDic == null)
            {                
                return ColorSpace.Unsupported;
            }
            object obj;
            if (!colorSpaceDic.TryGetValue(name, out obj))
            {                
                return ColorSpace.Unsupported;
            }
            // A resource value is either an array whose first element names the family or a bare
            // family name; Dereference resolves an indirect array.
            var ary = PdfObject.Dereference(obj) as List<object>;
            string kind = null;
            if (ary != null)
            {
                kind = (string)ary[0];
            }
            else if (obj is string)
            {
                kind = obj as string;
            }
            switch (kind)
            {
                case "/CalGray":
                    return ColorSpace.Gray;
                case "/CalRGB":
                case "/DeviceRGB":
                case "/Lab":
                    return ColorSpace.RGB;
                // ICCBased is classified by the component count /N of its stream: 1 gives Gray, 3
                // gives RGB, 4 gives CMYK, and anything else gives Unsupported.
                case "/ICCBased":
                    if (ary != null && ary.Count > 1)
                    {
                        var pdfObject = (PdfObject)ary[1];
                        switch (pdfObject.GetString("/N"))
                        {
                            case "1":
                                return ColorSpace.Gray;
                            case "3":
                                return ColorSpace.RGB;
                            case "4":
                                return ColorSpace.CMYK;
                        }
                    }
                    break;
                case "/Separation":
                    return GetColorSpace(ary, ColorSpace.Separation);
                case "/Pattern":
                    return ColorSpace.Pattern;
                case "/DeviceN":
                    return GetColorSpace(ary, ColorSpace.DeviceN);
            }
            return ColorSpace.Unsupported;
        }
        /// <summary>
        /// For a four-element array [family, name, /DeviceCMYK, function], caches the tint function
        /// under the colorant name and makes it current. The result is CMYK whenever the current
        /// page or form object resolves a /DeviceCMYK entry; otherwise the caller's Separation or
        /// DeviceN is returned.
        /// </summary>
        private ColorSpace GetColorSpace(List<object> colorSpaceArray, ColorSpace originalSpace)
        {
            var deviceCMYK = _page.PdfObject.GetPdfObject("/DeviceCMYK");
            if (colorSpaceArray.Count == 4)
            {
                if (colorSpaceArray[2] is string && (string)colorSpaceArray[2] == "/DeviceCMYK")
                {
                    // The key is the colorant name, or the first name of a DeviceN name array. Any
                    // other form yields the empty string, so all such spaces share one cache
                    // entry.
                    var hashKey = "";
                    if (colorSpaceArray[1] is string)
                    {
                        hashKey = colorSpaceArray[1].ToString();
                    }
                    else if (colorSpaceArray[1] is List<object>)
                    {
                        var x = (List<object>)colorSpaceArray[1];
                        if (x.Count > 0)
                        {
                            hashKey = x[0].ToString();
                        }
                    }
                    // A cached function is reused without rebuilding; the key is set only when a
                    // function for it exists.
                    if (_functionDic.ContainsKey(hashKey))
                    {
                        _currentFunctionKey = hashKey;
                    }
                    else
                    {
                        var functionItem = colorSpaceArray[3];
                        Dictionary<string, object> dicFunType = null;
                        if (functionItem is PdfObject)
                        {
                            dicFunType = (functionItem as PdfObject).Content as Dictionary<string, object>;
                        }
                        else if (functionItem is Dictionary<string, object>)
                        {
                            dicFunType = functionItem as Dictionary<string, object>;
                        }
                        if (dicFunType != null)
                        {
                            try
                            {
                                // A Type 0 function defined in a stream needs its sample data read
                                // before use. A PdfParserException leaves nothing cached and the
                                // key unset, so PopColor falls back to plain tint shading.
                                var function = PdfFunction.getFunction(dicFunType);
                                if (function is FunctionType0 && functionItem is PdfObject)
                                {
                                    var funType0 = function as FunctionType0;
                                    funType0.readSamples((functionItem as PdfObject).GetStreamData());
                                    _currentFunctionKey = hashKey;
                                    _functionDic.Add(hashKey, funType0);
                                }
                                else
                                {
                                    _currentFunctionKey = hashKey;
                                    _functionDic.Add(hashKey, function);
                                }
                            }
                            catch (PdfParserException)
                            {
                            }
                        }
                    }
                }
            }
            // This check runs for every array, not only the four-element form.
            if (deviceCMYK != null)
            {
                return ColorSpace.CMYK;
            }
            return originalSpace;
        }
        /// <summary>
        /// Pops the components for the given space (last component first) and builds an ARGB color
        /// with the supplied alpha. A component that is missing or unparsable leaves its channel at
        /// 0; in the RGB and CMYK cases the values already popped stay consumed.
        /// </summary>
        private System.Drawing.Color PopColor(byte alpha, ColorSpace colorSpace)
        {
            byte r = 0, g = 0, b = 0;
            switch (colorSpace)
            {
                // Example: "0.5 g" gives (byte)127.5 = 127 in all three channels.
                case ColorSpace.Gray:
                    double gray;
                    if (TryPopDouble(out gray))
                    {
                        var c1 = (byte)(gray * 255);
                        b = c1;
                        g = c1;
                        r = c1;
                    }
                    break;
                case ColorSpace.RGB:
                    double colorR, colorG, colorB;
                    // Popped in reverse: for "1 0 0 rg", blue comes off first, and the result is r
                    // = 255, g = 0, b = 0.
                    if (TryPopDouble(out colorB) && TryPopDouble(out colorG) && TryPopDouble(out colorR))
                    {
                        r = (byte)(colorR * 255);
                        g = (byte)(colorG * 255);
                        b = (byte)(colorB * 255);
                    }
                    break;

                // CMYK is converted with a fixed polynomial in c, m, y and k. With all four at 0,
                // every term vanishes and the result is white (255, 255, 255); with k = 1 and the
                // rest 0, it gives (43, 46, 52) after truncation.
                case ColorSpace.CMYK:
                    double c, m, y, k;
                    if (TryPopDouble(out k) &&
                        TryPopDouble(out y) &&
                        TryPopDouble(out m) &&
                        TryPopDouble(out c))
                    {
                        double rp, bp, gp;
                        rp = c * (-4.387332384609988 * c + 54.48615194189176 * m + 18.82290502165302 * y + 212.25662451639585 * k - 285.2331026137004)
                            + m * (1.7149763477362134 * m - 5.6096736904047315 * y - 17.873870861415444 * k - 5.497006427196366)
                            + y * (-2.5217340131683033 * y - 21.248923337353073 * k + 17.5119270841813)
                            + k * (-21.86122147463605 * k - 189.48180835922747) + 255;
                        gp = c * (8.841041422036149 * c + 60.118027045597366 * m + 6.871425592049007 * y + 31.159100130055922 * k - 79.2970844816548)
                            + m * (-15.310361306967817 * m + 17.575251261109482 * y + 131.35250912493976 * k - 190.9453302588951)
                            + y * (4.444339102852739 * y + 9.8632861493405 * k - 24.86741582555878)
                            + k * (-20.737325471181034 * k - 187.80453709719578) + 255;
                        bp = c * (0.8842522430003296 * c + 8.078677503112928 * m + 30.89978309703729 * y - 0.23883238689178934 * k - 14.183576799673286)
                            + m * (10.49593273432072 * m + 63.02378494754052 * y + 50.606957656360734 * k - 112.23884253719248)
                            + y * (0.03296041114873217 * y + 115.60384449646641 * k - 193.58209356861505)
                            + k * (-22.33816807309886 * k - 180.12613974708367) + 255;
                        // Each channel is clamped to 0..255 before the byte cast, so values
                        // outside that range cannot wrap around.
                        r = (byte)((rp > 255) ? 255 : ((rp < 0) ? 0 : rp));
                        g = (byte)((gp > 255) ? 255 : ((gp < 0) ? 0 : gp));
                        b = (byte)((bp > 255) ? 255 : ((bp < 0) ? 0 : bp));
                    }
                    break;

                // One tint value is popped. It is mapped through the current tint function when
                // one is cached, and otherwise shaded as gray (1 - tint) * 255.
                case ColorSpace.Separation:
                case ColorSpace.DeviceN:
                    double intent;
                    if (TryPopDouble(out intent))
                    {
                        if (_currentFunctionKey != null && _functionDic.ContainsKey(_currentFunctionKey))
                        {
                            var f = _functionDic[_currentFunctionKey];
                            try
                            {
                                // Starts at white so that an exception from calculate, which the
                                // empty catch swallows, leaves a white color.
                                r = g = b = byte.MaxValue;
                                
                                switch (f.Type)
                                {
                                    case PdfFunction.TYPE_2:
                                    case PdfFunction.TYPE_0:
                                        var input = new[] { intent };
                                        var output = new double[4];
                                        f.calculate(input, 0, output, 0);
                                        var k1 = output[3];
                                        var y1 = output[2];
                                        var m1 = output[1];
                                        var c1 = output[0];
                                        // The function's four outputs are treated as CMYK, and
                                        // (c(k-1) + 1 - k) equals (1-c)(1-k). So c = 1 or k = 1
                                        // gives 0 in that channel, and c = k = 0 gives 255.
                                        r = (byte)((((c1 * (k1 - 1)) + 1) - k1) * 255);
                                        g = (byte)((((m1 * (k1 - 1)) + 1) - k1) * 255);
                                        b = (byte)((((y1 * (k1 - 1)) + 1) - k1) * 255);
                                        break;
                                    case 1:
                                    default:
                                        // Other function types ignore the function: tint 1 gives
                                        // black and tint 0 gives white.
                                        r = g = b = (byte)((1 - intent) * 255);
                                        break;
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            // No cached function: the same gray ramp, so "1 scn" gives black.
                            r = g = b = (byte)((1 - intent) * 255);
                        }
                    }
                    break;

                // The pattern name is recorded in _patterns, while the returned color is black
                // with the given alpha.
                case ColorSpace.Pattern:
                    if (_stack.Count > 0)
                    {
                        var patternName = _stack.Pop().ToString();
                        _patterns.Push(patternName);
                    }
                    break;
            }
            return C1.Win.Interop.C1Colors.FromArgb(alpha, r, g, b);
        }
       
        /// <summary>
        /// Executes a form XObject or an annotation appearance stream inside a saved state. It
        /// composes /Matrix onto the CTM and then swaps _page.PdfObject to the form, so that fonts,
        /// XObjects, ExtGState and color spaces resolve from the form's resources. Annotations are
        /// routed by type, and everything is put back afterwards in reverse order.
        /// </summary>
        private void AddInset(PdfObject xObject, Dictionary<string, object> annot = null)
        {
            // a form that is already being drawn further up is not entered again
            if (!_activeForms.Add(xObject))
            {
                // Already executing higher up the call chain: nothing is drawn, and no state is
                // saved, so there is nothing to restore.
                return;
            }
            SaveGraphicsState();

            double d;
            // Tiling type 3 starts the form from the identity matrix instead of the caller's CTM.
            var tilingTypeValue = xObject.GetValue("/TilingType");
            if (tilingTypeValue != null && Util.TryParseDouble(tilingTypeValue, out d))
            {
                var tilingType = (int)d;
                if (tilingType == 3)
                {
                    _gState.Matrix = Matrix.Identity;
                }
            }

            // The form matrix is composed before the CTM, so it acts in the form's own space.
            var xformMatrixValue = xObject.GetValue("/Matrix") as List<object>;
            if (xformMatrixValue != null)
            {
                _gState.Matrix = new Matrix(
                    Util.ParseDouble(xformMatrixValue[0]),
                    Util.ParseDouble(xformMatrixValue[1]),
                    Util.ParseDouble(xformMatrixValue[2]),
                    Util.ParseDouble(xformMatrixValue[3]),
                    Util.ParseDouble(xformMatrixValue[4]),
                    Util.ParseDouble(xformMatrixValue[5])).Multiply(_gState.Matrix);
            }

            // For widget annotations, a bounding box with a zero maximum is replaced by the size
            // of the annotation's /Rect. Any path the caller had built is discarded before the
            // form runs.
            var xformBBoxValue = xObject.GetValue("/BBox") as List<object>;
            if (xformBBoxValue != null)
            {
                var xMin = Util.ParseDouble(xformBBoxValue[0]);
                var yMin = Util.ParseDouble(xformBBoxValue[1]);
                var xMax = Util.ParseDouble(xformBBoxValue[2]);
                var yMax = Util.ParseDouble(xformBBoxValue[3]);
                if (annot != null && AnnotationHelper.IsWidget(annot))
                {
                    if (xMax == 0 || yMax == 0)
                    {
                        var size = GetSize(annot);
                        xMax = size.Width;
                        yMax = size.Height;
                    }
                }
                _gState.Path.Clear();
            }

            // exec
            var containerPage = _page.PdfObject;
            var prePageParentForXObject = xObject.PageParentForXObject;
            // Resource lookups in every handler go through _page.PdfObject, so the form's
            // resources take effect here; PageParentForXObject links the form to the object that
            // invoked it.
            _page.PdfObject = xObject;

            xObject.PageParentForXObject = containerPage;
            var contentData = PdfPage.GetContentData(xObject);
            using (MemoryStream ms = new MemoryStream(contentData))
            using (var br = new BinaryReader(ms, Encoding.Default))
            {
                // Plain forms run directly. Widgets other than signatures, highlights and text
                // notes each take their own route, and every route ends in RunLoop over this
                // reader.
                if (annot == null)
                {
                    RunLoop(br, TimeSpan.Zero);
                }
                else if (AnnotationHelper.IsWidget(annot) && AnnotationHelper.GetFieldType(annot) != "/Sig")
                {
                    InitialAcroForm(br, annot);
                }
                else if (AnnotationHelper.IsHighlight(annot))
                {
                    AddHighlightStickyNote(br, annot);
                }
                else if (AnnotationHelper.IsText(annot))
                {
                    AddTextStickyNote(br, annot);
                }
                else
                {
                    RunLoop(br, TimeSpan.Zero);
                }
            }
            // Restored in the reverse order of the swap, before the state is restored and the form
            // leaves the active set.
            _page.PdfObject = containerPage;
            xObject.PageParentForXObject = prePageParentForXObject;

            RestoreGraphicsState();
            _activeForms.Remove(xObject);
        }

        private void AddShadingPatterns(PdfObject xObject)
        {

        }
        private void InitialAcroForm(BinaryReader br, Dictionary<string, object> annot)
        {
            RunLoop(br, TimeSpan.Zero);
        }

        /// <summary>
        /// Width and height of the annotation's /Rect, used for widget boxes whose maximum is 0.
        /// </summary>
        private C1.Win.Interop.Size GetSize(Dictionary<string, object> annot)
        {
            var rect = AnnotationHelper.GetRect(annot);
            return new C1.Win.Interop.Size(rect.Width, rect.Height);
        }
        /// <summary>
        /// Builds the four corners from eight quad-point numbers, shifted by startPoint, and asks
        /// the graphics state for the rectangle covering them. quadPointsGroup needs at least eight
        /// entries.
        /// </summary>
        private Rect GetInnerRect(C1.Win.Interop.Point startPoint, double[] quadPointsGroup)
        {
            var points = new Win.Interop.Point[4];
            points[0] = new Win.Interop.Point(quadPointsGroup[0] - startPoint.X, quadPointsGroup[1] - startPoint.Y);
            points[1] = new Win.Interop.Point(quadPointsGroup[2] - startPoint.X, quadPointsGroup[3] - startPoint.Y);
            points[2] = new Win.Interop.Point(quadPointsGroup[4] - startPoint.X, quadPointsGroup[5] - startPoint.Y);
            points[3] = new Win.Interop.Point(quadPointsGroup[6] - startPoint.X, quadPointsGroup[7] - startPoint.Y);

            return _gState.GetPointsRect(points.ToList());
        }
        private void AddTextStickyNote(BinaryReader br, Dictionary<string, object> annot)
        {
            RunLoop(br, TimeSpan.Zero);
        }
        private void AddHighlightStickyNote(BinaryReader br, Dictionary<string, object> annot)
        {
            RunLoop(br, TimeSpan.Zero);
        }
        /// <summary>
        /// Looks up the name operand in the /XObject resources of the current page or form, then
        /// draws an image or runs a form. Other subtypes, unknown names and a missing /XObject
        /// dictionary draw nothing.
        /// </summary>
        private void InvokeXObject()
        {
            var xObjectDic = _page.PdfObject.GetResource("/XObject");
            if (xObjectDic == null)
                return;
            // The name is popped only once /XObject is known to exist, so an early return leaves
            // it on the stack.
            if (_stack.Count < 1)
                return;
            PdfObject xObject = null;
            var name = _stack.Pop() as string;
            object obj = null;
            if (xObjectDic.TryGetValue(name, out obj))
            {
                xObject = obj as PdfObject;
            }
            if (xObject == null)
                return;
            if (object.Equals(xObject.GetValue("/Subtype"), "/Image"))
            {
                AddImage(xObject);
                return;
            }
            if (object.Equals(xObject.GetValue("/Subtype"), "/Form"))
            {
                AddInset(xObject);
            }
        }
        /// <summary>
        /// Decodes the image at its pixel size, taken from /Width and /Height or the abbreviated /W
        /// and /H, and maps it through flip × CTM × render transform.
        /// </summary>
        private void AddImage(PdfObject xObject)
        {
            var width = int.Parse(xObject.GetString("/Width") ?? xObject.GetString("/W"));
            var height = int.Parse(xObject.GetString("/Height") ?? xObject.GetString("/H"));
            var image = _pageRender.CreateImage(width, height);
            if (RenderImage(image, xObject) == true)
            {
                // Image space is the unit square with rows top-down, so (x, y) becomes (x, 1 - y)
                // before the CTM applies: the corner (0,0) goes to (0,1).
                var m = new Matrix(1, 0, 0, -1, 0, 1);
                m = m.Multiply(_gState.Matrix);
                m = m.Multiply(_renderTransform);
                // Any of these conditions sends the full matrix to the renderer and draws into the
                // unit square; otherwise the image goes into a device-space rectangle.
                var needsTransform = m.M11 < 0 || m.M12 < 0 || m.M21 != 0 || m.M22 != 0 || m.OffsetX < 0 || m.OffsetY < 0;
                Rect r;
                if (needsTransform == true)
                {
                    r = new Rect(0, 0, 1, 1);
                    _pageRender.Transform = new Matrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX + _pageRender.XOffset, m.OffsetY + _pageRender.YOffset);
                }
                else
                {
                    // Direct placement: the offset, shifted by the renderer's own offsets, gives
                    // the position, and M11 and M22 give the width and height.
                    r = new Rect(m.OffsetX + _pageRender.XOffset, m.OffsetY + _pageRender.YOffset, m.M11, m.M22);
                }

                _pageRender.DrawImage(image, r);
                if (needsTransform == true)
                {
                    _pageRender.Transform = Matrix.Identity;
                }
            }
        }
        /// <summary>
        /// Returns false only when the base image fails to decode. A /SMask image is turned into a
        /// mask through GetImageMask, and a /Mask stream is decoded like an ordinary image; when
        /// both are present, SetMask is called twice, with /Mask last.
        /// </summary>
        private bool RenderImage(IPdfImage image, PdfObject xObject)
        {
            if (PdfImageDecoder.GetImage(image, _page.PdfObject.GetResource("/ColorSpace"), xObject) == false)
            {
                return false;
            }
            var smaskXObject = xObject.GetPdfObject("/SMask"); // the xObject SMask
            if (smaskXObject != null)
            {
                var maskImg = GetBitmapImageMask(smaskXObject);
                if (maskImg != null)
                {
                    image.SetMask(maskImg);
                }
            }
            var maskObject = xObject.GetPdfObject("/Mask"); // the xObject Mask
            if (maskObject != null)
            {
                var width = int.Parse(maskObject.GetString("/Width") ?? maskObject.GetString("/W"));
                var height = int.Parse(maskObject.GetString("/Height") ?? maskObject.GetString("/H"));
                var maskBitmap = _pageRender.CreateImage(width, height);
                if (PdfImageDecoder.GetImage(maskBitmap, _page.PdfObject.GetResource("/ColorSpace"), maskObject))
                {
                    image.SetMask(maskBitmap);
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same five-point rectangle test as FillStrokePath. Only a matching rectangle is
        /// pushed as a clip and counted in _clipCount so that RestoreGraphicsState can pop it;
        /// other paths add no clip. The path is left in place for the following n or painting
        /// operator.
        /// </summary>
        private void SetClippingPath(PdfFillRule rule)
        {
            var path = _gState.Path;
            if (path.Count >= 5 &&
                    path[0].Equals(path[4]) &&
                    path[0].Y == path[1].Y &&
                    path[1].X == path[2].X &&
                    path[2].Y == path[3].Y &&
                    path[3].X == path[4].X &&
                    path[1].X > path[0].X &&
                    path[2].Y > path[1].Y)
            {
                var transform = _gState.Matrix.Multiply(_renderTransform);
                if (!transform.IsIdentity)
                {
                    _pageRender.Transform = new Matrix(transform.M11, transform.M12, transform.M21, transform.M22, 
                        transform.OffsetX + _pageRender.XOffset, transform.OffsetY + _pageRender.YOffset);
                }
                Rect rect = new Rect(path[0].X, path[0].Y, path[1].X - path[0].X, path[2].Y - path[1].Y);
                try
                {
                    _pageRender.PushClippingPath(rect);
                    _clipCount++;
                }
                finally
                {
                    if (!_renderTransform.IsIdentity)
                    {
                        _pageRender.Transform = Matrix.Identity;
                    }
                }
            }
        }

        /// <summary>
        /// A boxed int is returned directly; any other token is parsed from its text.
        /// </summary>
        private int PopInt()
        {
            var o = _stack.Pop();
            if (o is int)
                return (int)o;
            else
                return int.Parse(o.ToString());
        }
        private double PopDouble()
        {
            var o = _stack.Pop();
            return Util.ParseDouble(o);
        }
        /// <summary>
        /// Returns false on an empty stack without throwing. Once an operand is present, it is
        /// popped even if parsing fails.
        /// </summary>
        private bool TryPopDouble(out double d)
        {
            d = 0.0;
            if (_stack.Count <= 0) return false;
            return Util.TryParseDouble(_stack.Pop(), out d);
        }
        /// <summary>
        /// y is popped before x because x was written first; the page's X and Y offsets are added
        /// to both coordinates.
        /// </summary>
        private C1.Win.Interop.Point PopPoint()
        {
            double y = _page.YOffset + PopDouble();
            double x = _page.XOffset + PopDouble();
            return new C1.Win.Interop.Point(x, y);
        }
        /// <summary>
        /// Operands are "a b c d e f", so f is on top. The page offsets are added only to the
        /// translation parts e and f.
        /// </summary>
        private Matrix PopMatrix()
        {
            var f = PopDouble();
            var e = PopDouble();
            var d = PopDouble();
            var c = PopDouble();
            var b = PopDouble();
            var a = PopDouble();
            var m = new Matrix(a, b, c, d, _page.XOffset + e, _page.YOffset + f);
            return m;
        }
        /// <summary>
        /// Builds a mask only from an object whose /Subtype is /Image; anything else, or a failed
        /// decode, gives null.
        /// </summary>
        private IPdfImage GetBitmapImageMask(PdfObject maskObject)
        {
            if (maskObject != null && object.Equals(maskObject.GetValue("/Subtype"),
                                                      "/Image"))
            {
                var maskImage = PdfImageDecoder.GetImageMask(_pageRender, maskObject);
                if (maskImage != null)
                {
                    return maskImage;
                }
            }
            return null;
        }
        /// <summary>
        /// Disposes the content stream and drops the reader, so IsEmpty turns true again and a
        /// later ContinueLoadingCommands refetches the content and starts over.
        /// </summary>
        internal void Close()
        {
            if (_binReader != null)
            {
                _binReader.BaseStream.Dispose();
                _binReader = null;
            }
        }
    }
}
