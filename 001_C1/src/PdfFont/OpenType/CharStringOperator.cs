/*
 * Turns CFF charstring operators into path geometry on a CharString. The static Read decodes an
 * operator code and fetches a cached, shared operator object. It handles hint operators itself and
 * otherwise lets the operator's Read consume the pending operands. Operands are pushed onto
 * charString.Operands before their operator arrives: path operators take them from the front with
 * GetFirstAsInt, while Div, the subroutine calls and Sbw take them from the back. Drawing goes
 * through MoveTo, LineTo and CurveTo, which advance charString.CurrentPoint cumulatively; lines
 * and curves are appended to the figure the latest MoveTo started.
 */
using System;
using System.Collections.Generic;

namespace C1.PdfFont.OpenType
{
    #region CharString Operator

    abstract class CharStringOperator
    {
        /// <summary>
        /// Shared cache of operator objects keyed by type, filled lazily under a lock in Read.
        /// Operators work only on the CharString passed to them, so one instance serves every
        /// charstring.
        /// </summary>
        public static Dictionary<CharStringOperatorType, CharStringOperator> charStringOperators = new Dictionary<CharStringOperatorType, CharStringOperator>();

        /// <summary>
        /// Separate HintOperator used only before a hintmask or cntrmask. It counts the stem pairs
        /// still waiting on the operand stack and takes any width among them.
        /// </summary>
        private static HintOperator vStem = new HintOperator();

        private CharStringOperatorType charStringOperatorType;

        /// <summary>
        /// Applies the operator to charString, taking its operands from charString.Operands. Most
        /// implementations clear the stack afterwards so leftovers never reach the next operator.
        /// </summary>
        public abstract void Read(CharString charString);

        /// <summary>
        /// Decodes one operator from its 1 or 2 code bytes, applies it and returns its type so the
        /// caller can tell which operator was read. The reader is used only to step past hint mask
        /// bytes.
        /// </summary>
        public static CharStringOperatorType Read(byte[] value, CharString charString, FontSourceReader reader)
        {
            string strCharStringOperatorType = null;
            //charString operator use 1 or 2 bytes.
            for (int i = 0; i < value.Length; i++)
            {
                // Appending to a null string starts from empty, so the code is the decimal byte
                // values joined in order, e.g. {12, 35} gives "1235" and {21} gives "21".
                strCharStringOperatorType += value[i].ToString();
            }
            // The joined digits are parsed and cast straight to the enum, so
            // CharStringOperatorType values must follow this joined-digit scheme.
            CharStringOperatorType charStringOperatorType = (CharStringOperatorType)int.Parse(strCharStringOperatorType);
            CharStringOperator charStringOperator;
            // Lookup and insert happen together under the lock, so concurrent callers never see a
            // half-filled entry. A type with no operator class leaves charStringOperator null and
            // is not cached, so it is looked up again on the next call.
            lock (charStringOperators)
            {
                if (!charStringOperators.TryGetValue(charStringOperatorType, out charStringOperator))
                {
                    charStringOperator = CreateInstance(charStringOperatorType);

                    if (charStringOperator != null)
                    {
                        charStringOperators[charStringOperatorType] = charStringOperator;
                    }
                }
            }
            int count;
            // HintMaskOperator derives from HintOperator, so this test must come before the
            // HintOperator one or masks would be handled as plain stems.
            if (charStringOperator is HintMaskOperator)
            {
                //hintMask
                vStem.Read(charString, out count);
                // Stem pairs still on the stack before the mask count as implicit stems, so they
                // are added to the running hint total before the mask size is worked out.
                charString.Hints += count;
                // The mask holds one bit per hint, rounded up to whole bytes: 10 hints give 10 / 8
                // = 1 with remainder 2, so 2 bytes.
                int byteCount = charString.Hints / 8;
                if (charString.Hints % 8 != 0)
                {
                    byteCount++;
                }
                // The mask bytes follow the operator in the charstring; they are read here only to
                // move past them, and their content is not used.
                reader.GetByteArray(byteCount);
                // vStem.Read has already cleared the operands, so this call finds an empty stack
                // and sets nothing.
                charStringOperator.Read(charString);
            }
            else if (charStringOperator is HintOperator)
            {
                //Hints
                ((HintOperator)charStringOperator).Read(charString, out count);
                // The stack has been cleared by Read(out); the running total is what later hint
                // masks use to size themselves.
                charString.Hints += count;
            }
            else
            {
                // Return is passed back to the caller without applying any operator object.
                // Unknown types, which have no cached object, are skipped as well and leave their
                // operands on the stack.
                if (charStringOperatorType != CharStringOperatorType.Return)
                {
                    if (charStringOperator != null)
                    {
                        charStringOperator.Read(charString);
                    }
                }
            }
            return charStringOperatorType;
        }

        /// <summary>
        /// Create a instance(charString Operator) base on CharStringOperatorType
        /// </summary>
        /// <param name="charStringOperatorType"></param>
        /// <returns></returns>
        private static CharStringOperator CreateInstance(CharStringOperatorType charStringOperatorType)
        {
            // Several types share one class: the four stem types share HintOperator, and hintmask
            // and cntrmask share HintMaskOperator. Any other type returns null.
            switch (charStringOperatorType)
            {
                case CharStringOperatorType.Hstem:
                case CharStringOperatorType.Vstem:
                case CharStringOperatorType.Hstemhm:
                case CharStringOperatorType.Vstemhm: return new HintOperator();
                case CharStringOperatorType.VMoveTo: return new VMoveTo();
                case CharStringOperatorType.RLineTo: return new RLineTo();
                case CharStringOperatorType.HLineTo: return new HLineTo();
                case CharStringOperatorType.VLineTo: return new VLineTo();
                case CharStringOperatorType.RRCurveTo: return new RRCurveTo();
                case CharStringOperatorType.CallSubr: return new CallSubr();
                case CharStringOperatorType.Sbw: return new Sbw();
                case CharStringOperatorType.EndChar: return new EndChar();
                case CharStringOperatorType.HintMask:
                case CharStringOperatorType.CntrMask: return new HintMaskOperator();
                case CharStringOperatorType.RMoveTo: return new RMoveTo();
                case CharStringOperatorType.HMoveTo: return new HMoveTo();
                case CharStringOperatorType.RCurveLine: return new RCurveLine();
                case CharStringOperatorType.RLineCurve: return new RLineCurve();
                case CharStringOperatorType.VVCurveTo: return new VVCurveTo();
                case CharStringOperatorType.HHCurveTo: return new HHCurveTo();
                case CharStringOperatorType.CallGSubr: return new CallGSubr();
                case CharStringOperatorType.VHCurveTo: return new VHCurveTo();
                case CharStringOperatorType.HVCurveTo: return new HVCurveTo();
                case CharStringOperatorType.Div: return new Div();
                case CharStringOperatorType.Hflex: return new HFlex();
                case CharStringOperatorType.Flex: return new Flex();
                case CharStringOperatorType.Hflex1: return new HFlex1();
                case CharStringOperatorType.Flex1: return new Flex1();
                    
                default: return null;
            }
        }

        /// <summary>
        /// Read charstring width
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="operands"></param>
        internal void ReadWidth(CharString charString, int operands)
        {
            // Only the first width found counts; later calls never overwrite it.
            if (charString.Width != null)
            {
                return;
            }

            // An operator expecting n operands that finds n + 1 takes the extra first one as the
            // width. For example, rmoveto with 3 operands reads the first as width; GetFirstAsInt
            // removes it, leaving 2 for dx and dy.
            if (charString.Operands.Count == operands + 1)
            {
                //width
                charString.Width = charString.Operands.GetFirstAsInt();

            }
        }

        /// <summary>
        /// Translate cff point to path point
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <returns></returns>
        internal C1.Win.Interop.Point TranslatePoint(CharString charString, int dx, int dy)
        {
            // CurrentPoint accumulates the relative offsets and keeps its unflipped value so later
            // deltas still add up; only the returned copy has y negated. For example, current (10,
            // 20) with dx 5 and dy -3 becomes (15, 17), and (15, -17) is returned.
            charString.CurrentPoint = new C1.Win.Interop.Point(charString.CurrentPoint.X + dx,
                               charString.CurrentPoint.Y + dy);
            return new C1.Win.Interop.Point(charString.CurrentPoint.X,
                                 -charString.CurrentPoint.Y);
        }

        /// <summary>
        /// Append a curve to PathGeometry
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dxa"></param>
        /// <param name="dya"></param>
        /// <param name="dxb"></param>
        /// <param name="dyb"></param>
        /// <param name="dxc"></param>
        /// <param name="dyc"></param>
        internal void CurveTo(CharString charString, int dxa, int dya, int dxb, int dyb, int dxc, int dyc)
        {
            C1.PdfFont.Shape.C1BezierSegment bezierSegment = new Shape.C1BezierSegment();
            // Each control point is relative to the one before, because every TranslatePoint call
            // moves CurrentPoint. The order of these three calls therefore matters, and the curve
            // ends at the third point.
            bezierSegment.Point1 = TranslatePoint(charString, dxa, dya);
            bezierSegment.Point2 = TranslatePoint(charString, dxb, dyb);
            bezierSegment.Point3 = TranslatePoint(charString, dxc, dyc);
            charString.CurrentPathFigure.Segments.Add(bezierSegment);
        }

        /// <summary>
        /// Append a line to PathGeometry
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        internal void LineTo(CharString charString, int dx, int dy)
        {
            C1.PdfFont.Shape.C1LineSegment lineSegment = new Shape.C1LineSegment();
            lineSegment.Point = TranslatePoint(charString, dx, dy);
            charString.CurrentPathFigure.Segments.Add(lineSegment);
        }

        /// <summary>
        /// Append a horization line to PathGeometry
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dx"></param>
        internal void HLineTo(CharString charString, int dx)
        {
            LineTo(charString, dx, 0);
        }

        /// <summary>
        /// Append a vertical line to PathGeometry
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dy"></param>
        internal void VLineTo(CharString charString, int dy)
        {
            LineTo(charString, 0, dy);
        }

        /// <summary>
        /// Append a new PathFigure to PathGeometry
        /// </summary>
        /// <param name="charString"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        internal void MoveTo(CharString charString, int dx, int dy)
        {
            // Each moveto starts a new figure marked closed and filled. The previous figure stays
            // in PathGeometry.
            charString.CurrentPathFigure = new C1.PdfFont.Shape.C1PathFigure();
            charString.CurrentPathFigure.IsClosed = true;
            charString.CurrentPathFigure.IsFilled = true;
            // The start point is relative to the current point, which carries on from the last
            // point of the previous figure rather than resetting.
            charString.CurrentPathFigure.StartPoint = TranslatePoint(charString, dx, dy);
            charString.PathGeometry.Figures.Add(charString.CurrentPathFigure);
        }

    }
    #endregion

    #region ArithmeticOperator

    /// <summary>
    /// +,-,*,/
    /// </summary>
    abstract class ArithmeticOperator : CharStringOperator
    {

    }

    /// <summary>
    /// /(div) operator
    /// </summary>
    class Div : ArithmeticOperator
    {
        public override void Read(CharString charString)
        {
            // The stack top is the divisor: with operands [10, 4], a = 4 and b = 10, and 2.5 is
            // pushed back for the next operator.
            double a = charString.Operands.GetLastAsDouble();
            double b = charString.Operands.GetLastAsDouble();
            charString.Operands.AddLast(b / a);
        }
    }

    #endregion

    #region ChangeFlow Operator

    class CallGSubr : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // The subroutine index is taken from the top of the stack and handed to
            // charString.ReadGlobalSubr; the operands below it stay on the stack.
            charString.ReadGlobalSubr(charString.Operands.GetLastAsInt());
        }
    }

    class CallSubr : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Same as CallGSubr, but the index is handed to charString.ReadSubr.
            charString.ReadSubr(charString.Operands.GetLastAsInt());
        }
    }

    #endregion ChangeFlow Operator

    #region Path Operator

    class RRCurveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Each pass needs at least six operands and draws one curve; a remainder of fewer than
            // six is dropped by Clear. For example, 13 operands give two curves and one dropped
            // value.
            while (charString.Operands.Count / 6 > 0)
            {
                int dxa = charString.Operands.GetFirstAsInt();
                int dya = charString.Operands.GetFirstAsInt();
                int dxb = charString.Operands.GetFirstAsInt();
                int dyb = charString.Operands.GetFirstAsInt();
                int dxc = charString.Operands.GetFirstAsInt();
                int dyc = charString.Operands.GetFirstAsInt();
                CurveTo(charString, dxa, dya, dxb, dyb, dxc, dyc);
            }
            charString.Operands.Clear();
        }
    }

    class HHCurveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // An odd count means a leading dy1 that only the first curve uses; it is reset to 0
            // after one pass. For example, [5, 10, 20, 30, 40] gives dy1 = 5 and one curve with
            // deltas (10, 5), (20, 30), (40, 0), ending horizontal.
            int dy1 = 0;
            if (charString.Operands.Count % 2 != 0)
            {
                dy1 = charString.Operands.GetFirstAsInt();
            }
            while (charString.Operands.Count / 4 > 0)
            {
                int dxa = charString.Operands.GetFirstAsInt();
                int dxb = charString.Operands.GetFirstAsInt();
                int dyb = charString.Operands.GetFirstAsInt();
                int dxc = charString.Operands.GetFirstAsInt();
                CurveTo(charString, dxa, dy1, dxb, dyb, dxc, 0);
                dy1 = 0;
            }
            charString.Operands.Clear();
        }
    }

    class HVCurveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {

            // Counts of 8k or 8k + 1 mean pairs of curves: the first starts horizontal and ends
            // vertical, the second starts vertical and ends horizontal. Other counts (8k + 4 or 8k
            // + 5) begin with one lone curve that starts horizontal.
            if (charString.Operands.Count % 8 == 0
                || charString.Operands.Count % 8 == 1)
            {
                while (charString.Operands.Count / 8 > 0)
                {

                    int dxa = charString.Operands.GetFirstAsInt();
                    int dxb = charString.Operands.GetFirstAsInt();
                    int dyb = charString.Operands.GetFirstAsInt();
                    int dyc = charString.Operands.GetFirstAsInt();
                    int dyd = charString.Operands.GetFirstAsInt();
                    int dxe = charString.Operands.GetFirstAsInt();
                    int dye = charString.Operands.GetFirstAsInt();
                    int dxf = charString.Operands.GetFirstAsInt();
                    // A value is read here only when exactly one operand remains after this group
                    // of eight; it becomes the last curve's final dy. For example, with 17
                    // operands the first group sees 9 left and uses 0, and the second sees 1 and
                    // reads it.
                    int dyf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                    CurveTo(charString, dxa, 0, dxb, dyb, 0, dyc);
                    CurveTo(charString, 0, dyd, dxe, dye, dxf, dyf);
                }
            }
            else
            {
                // This is the lone first curve of the 8k + 4 or 8k + 5 case. With 5 operands the
                // fifth becomes dxf; with 13 this curve gets 0 and the final dxf is read in the
                // loop.
                int dx1 = charString.Operands.GetFirstAsInt();
                int dx2 = charString.Operands.GetFirstAsInt();
                int dy2 = charString.Operands.GetFirstAsInt();
                int dy3 = charString.Operands.GetFirstAsInt();
                int dxf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                CurveTo(charString, dx1, 0, dx2, dy2, dxf, dy3);

                // After the lone curve the direction has flipped, so each group of eight starts
                // vertical, and a single leftover operand is the final curve's dx.
                while (charString.Operands.Count / 8 > 0)
                {
                    int dya = charString.Operands.GetFirstAsInt();
                    int dxb = charString.Operands.GetFirstAsInt();
                    int dyb = charString.Operands.GetFirstAsInt();
                    int dxc = charString.Operands.GetFirstAsInt();
                    int dxd = charString.Operands.GetFirstAsInt();
                    int dxe = charString.Operands.GetFirstAsInt();
                    int dye = charString.Operands.GetFirstAsInt();
                    int dyf = charString.Operands.GetFirstAsInt();
                    dxf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                    CurveTo(charString, 0, dya, dxb, dyb, dxc, 0);
                    CurveTo(charString, dxd, 0, dxe, dye, dxf, dyf);
                }
            }
            charString.Operands.Clear();
        }
    }

    class VHCurveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Mirrors HVCurveTo with the axes swapped: the first curve of each pair starts
            // vertical, and a trailing single operand is the last curve's dx.
            if (charString.Operands.Count % 8 == 0 || charString.Operands.Count % 8 == 1)
            {
                while (charString.Operands.Count / 8 > 0)
                {

                    int dya = charString.Operands.GetFirstAsInt();
                    int dxb = charString.Operands.GetFirstAsInt();
                    int dyb = charString.Operands.GetFirstAsInt();
                    int dxc = charString.Operands.GetFirstAsInt();
                    int dxd = charString.Operands.GetFirstAsInt();
                    int dxe = charString.Operands.GetFirstAsInt();
                    int dye = charString.Operands.GetFirstAsInt();
                    int dyf = charString.Operands.GetFirstAsInt();
                    int dxf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                    CurveTo(charString, 0, dya, dxb, dyb, dxc, 0);
                    CurveTo(charString, dxd, 0, dxe, dye, dxf, dyf);
                }
            }
            else
            {
                // With 8k + 4 or 8k + 5 operands, one lone curve starts vertical and ends
                // horizontal. Its final dy is read only if it is the very last operand.
                int dy1 = charString.Operands.GetFirstAsInt();
                int dx2 = charString.Operands.GetFirstAsInt();
                int dy2 = charString.Operands.GetFirstAsInt();
                int dx3 = charString.Operands.GetFirstAsInt();
                int dyf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                CurveTo(charString, 0, dy1, dx2, dy2, dx3, dyf);

                // The groups now start horizontal, and a single leftover operand is the last
                // curve's final dy.
                while (charString.Operands.Count / 8 > 0)
                {
                    int dxa = charString.Operands.GetFirstAsInt();
                    int dxb = charString.Operands.GetFirstAsInt();
                    int dyb = charString.Operands.GetFirstAsInt();
                    int dyc = charString.Operands.GetFirstAsInt();
                    int dyd = charString.Operands.GetFirstAsInt();
                    int dxe = charString.Operands.GetFirstAsInt();
                    int dye = charString.Operands.GetFirstAsInt();
                    int dxf = charString.Operands.GetFirstAsInt();
                    dyf = charString.Operands.Count == 1 ? charString.Operands.GetFirstAsInt() : 0;
                    CurveTo(charString, dxa, 0, dxb, dyb, 0, dyc);
                    CurveTo(charString, 0, dyd, dxe, dye, dxf, dyf);
                }
            }
            charString.Operands.Clear();
        }
    }

    class VVCurveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Like HHCurveTo with the axes swapped: an odd count gives a dx1 for the first curve
            // only, and each group of four draws a curve that starts and ends vertical, e.g. [5,
            // 10, 20, 30, 40] gives (5, 10), (20, 30), (0, 40).
            int dx1 = 0;
            if (charString.Operands.Count % 2 != 0)
            {
                dx1 = charString.Operands.GetFirstAsInt();
            }
            while (charString.Operands.Count / 4 > 0)
            {
                int dya = charString.Operands.GetFirstAsInt();
                int dxb = charString.Operands.GetFirstAsInt();
                int dyb = charString.Operands.GetFirstAsInt();
                int dyc = charString.Operands.GetFirstAsInt();
                CurveTo(charString, dx1, dya, dxb, dyb, 0, dyc);
                dx1 = 0;
            }
            charString.Operands.Clear();
        }
    }

    class EndChar : CharStringOperator
    {
        /// <summary>
        /// A single operand left before endchar is the width (0 expected plus 1 extra). The stack
        /// is then emptied; no figure is added or changed here.
        /// </summary>
        public override void Read(CharString charString)
        {
            //base read width
            ReadWidth(charString, 0);

            charString.Operands.Clear();
        }
    }

    class Flex : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Twelve operands are read before Clear, which drops anything after the twelfth. They
            // give two curves, the second starting where the first ends.
            int dxa = charString.Operands.GetFirstAsInt();
            int dya = charString.Operands.GetFirstAsInt();
            int dxb = charString.Operands.GetFirstAsInt();
            int dyb = charString.Operands.GetFirstAsInt();
            int dxc = charString.Operands.GetFirstAsInt();
            int dyc = charString.Operands.GetFirstAsInt();
            int dxd = charString.Operands.GetFirstAsInt();
            int dyd = charString.Operands.GetFirstAsInt();
            int dxe = charString.Operands.GetFirstAsInt();
            int dye = charString.Operands.GetFirstAsInt();
            int dxf = charString.Operands.GetFirstAsInt();
            int dyf = charString.Operands.GetFirstAsInt();
            charString.Operands.Clear();
            CurveTo(charString, dxa, dya, dxb, dyb, dxc, dyc);
            CurveTo(charString, dxd, dyd, dxe, dye, dxf, dyf);
        }
    }

    class Flex1 : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Eleven operands: five relative points, then a last value d6 that sets only one axis
            // of the end point.
            int dxa = charString.Operands.GetFirstAsInt();
            int dya = charString.Operands.GetFirstAsInt();
            int dxb = charString.Operands.GetFirstAsInt();
            int dyb = charString.Operands.GetFirstAsInt();
            int dxc = charString.Operands.GetFirstAsInt();
            int dyc = charString.Operands.GetFirstAsInt();
            int dxd = charString.Operands.GetFirstAsInt();
            int dyd = charString.Operands.GetFirstAsInt();
            int dxe = charString.Operands.GetFirstAsInt();
            int dye = charString.Operands.GetFirstAsInt();
            int d6 = charString.Operands.GetFirstAsInt();

            // The larger of the summed x and y movement decides which axis d6 sets; the other axis
            // returns to its starting value. For example, dx = 100 and dy = 10 give an end delta
            // of (d6, -10), so the total y offset is 0.
            int dx = dxa + dxb + dxc + dxd + dxe;
            int dy = dya + dyb + dyc + dyd + dye;
            int dyy = -dy;
            int dxx = -dx;
            if (Math.Abs(dx) > Math.Abs(dy))
            {
                dxx = d6;
            }
            else
            {
                dyy = d6;
            }
            charString.Operands.Clear();
            CurveTo(charString, dxa, dya, dxb, dyb, dxc, dyc);
            CurveTo(charString, dxd, dyd, dxe, dye, dxx, dyy);
        }
    }

    class HFlex : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Seven operands. The first curve rises by dyb at its second control point and the
            // second falls by dyb, so the pair ends at its starting height.
            int dxa = charString.Operands.GetFirstAsInt();
            int dxb = charString.Operands.GetFirstAsInt();
            int dyb = charString.Operands.GetFirstAsInt();
            int dxc = charString.Operands.GetFirstAsInt();
            int dxd = charString.Operands.GetFirstAsInt();
            int dxe = charString.Operands.GetFirstAsInt();
            int dxf = charString.Operands.GetFirstAsInt();
            charString.Operands.Clear();
            CurveTo(charString, dxa, 0, dxb, dyb, dxc, 0);
            CurveTo(charString, dxd, 0, dxe, -dyb, dxf, 0);

        }
    }

    class HFlex1 : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Nine operands. The last delta, -(dya + dyb + dye), makes the y offsets sum to zero:
            // dya 2, dyb 3 and dye -1 give a final dy of -4.
            int dxa = charString.Operands.GetFirstAsInt();
            int dya = charString.Operands.GetFirstAsInt();
            int dxb = charString.Operands.GetFirstAsInt();
            int dyb = charString.Operands.GetFirstAsInt();
            int dxc = charString.Operands.GetFirstAsInt();
            int dxd = charString.Operands.GetFirstAsInt();
            int dxe = charString.Operands.GetFirstAsInt();
            int dye = charString.Operands.GetFirstAsInt();
            int dxf = charString.Operands.GetFirstAsInt();
            charString.Operands.Clear();
            CurveTo(charString, dxa, dya, dxb, dyb, dxc, 0);
            CurveTo(charString, dxd, 0, dxe, dye, dxf, -(dya + dyb + dye));
        }
    }

    #endregion Path Operator

    #region Hint Operator

    /// <summary>
    /// hstem:hstem
    ///  vstem:vstem
    /// </summary>
    class HintOperator : CharStringOperator
    {
        /// <summary>
        /// Stems come in pairs, so an odd operand count means one extra leading value, which is
        /// taken as the width only while none is set.
        /// </summary>
        public override void Read(CharString charString)
        {
            if (charString.Width != null)
            {
                return;
            }
            if (charString.Operands.Count % 2 == 1)
            {
                //width
                charString.Width = charString.Operands.GetFirstAsInt();

            }
        }

        public void Read(CharString charString, out int count)
        {
            // Pairs are counted before the width is removed, and integer division drops the odd
            // operand: 5 operands give 2 stems and one width.
            count = charString.Operands.Count / 2;
            Read(charString);
            charString.Operands.Clear();
        }
    }

    /// <summary>
    /// Adds no behaviour; the static Read checks for this type so it can skip the mask bytes after
    /// counting stems.
    /// </summary>
    class HintMaskOperator : HintOperator
    {

    }

    #endregion Hint Operator

    #region MoveTo Operator

    class RLineTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Pairs of (dx, dy) draw one line each; an odd leftover value is dropped by Clear.
            while (charString.Operands.Count / 2 > 0)
            {
                int dxa = charString.Operands.GetFirstAsInt();
                int dya = charString.Operands.GetFirstAsInt();
                LineTo(charString, dxa, dya);
            }
            charString.Operands.Clear();
        }
    }

    class HLineTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Lines alternate horizontal and vertical, starting horizontal. With an even count,
            // [10, 20] draws h 10 then v 20. With an odd count, the first value is a lone
            // horizontal and then pairs go vertical then horizontal, so [10, 20, 30] draws h 10, v
            // 20, h 30.
            if (charString.Operands.Count % 2 == 0)
            {
                while (charString.Operands.Count > 0)
                {
                    int dxa = charString.Operands.GetFirstAsInt();
                    int dyb = charString.Operands.GetFirstAsInt();
                    HLineTo(charString, dxa);
                    VLineTo(charString, dyb);
                }
            }
            else
            {
                int dxa = charString.Operands.GetFirstAsInt();
                HLineTo(charString, dxa);
                while (charString.Operands.Count > 0)
                {
                    int dyb = charString.Operands.GetFirstAsInt();
                    int dxc = charString.Operands.GetFirstAsInt();
                    VLineTo(charString, dyb);
                    HLineTo(charString, dxc);
                }
            }
            charString.Operands.Clear();
        }
    }

    class VLineTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Same alternation as HLineTo, but starting vertical: [10, 20] draws v 10 then h 20.
            if (charString.Operands.Count % 2 == 0)
            {
                while (charString.Operands.Count > 0)
                {
                    int dya = charString.Operands.GetFirstAsInt();
                    int dxb = charString.Operands.GetFirstAsInt();
                    VLineTo(charString, dya);
                    HLineTo(charString, dxb);
                }
            }
            else
            {
                int dya = charString.Operands.GetFirstAsInt();
                VLineTo(charString, dya);
                while (charString.Operands.Count > 0)
                {
                    int dxb = charString.Operands.GetFirstAsInt();
                    int dyc = charString.Operands.GetFirstAsInt();
                    HLineTo(charString, dxb);
                    VLineTo(charString, dyc);
                }
            }
            charString.Operands.Clear();
        }
    }

    class HMoveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // ReadWidth must run before dx is read, because it removes a leading width from the
            // front. With 2 operands the first is the width and the second is dx.
            ReadWidth(charString, 1);
            int dxa = charString.Operands.GetFirstAsInt();
            MoveTo(charString, dxa, 0);

            charString.Operands.Clear();
        }
    }

    class RMoveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // With 3 operands the first is the width; the next two become dx and dy of the new
            // figure's start.
            ReadWidth(charString, 2);
            int dxa = charString.Operands.GetFirstAsInt();
            int dya = charString.Operands.GetFirstAsInt();
            MoveTo(charString, dxa, dya);
            charString.Operands.Clear();
        }
    }

    class VMoveTo : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // With 2 operands the first is the width and the second is dy; the move is purely
            // vertical.
            ReadWidth(charString, 1);
            int dya = charString.Operands.GetFirstAsInt();
            MoveTo(charString, 0, dya);
            charString.Operands.Clear();
        }
    }

    #endregion MoveTo Operator

    #region Mixed Operator

    class RCurveLine : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Every full group of six draws a curve, and the last two operands then form a line: 8
            // operands give one curve and one line. C# evaluates arguments left to right, so the
            // first of the two becomes dx.
            while (charString.Operands.Count / 6 > 0)
            {
                int dxa = charString.Operands.GetFirstAsInt();
                int dya = charString.Operands.GetFirstAsInt();
                int dxb = charString.Operands.GetFirstAsInt();
                int dyb = charString.Operands.GetFirstAsInt();
                int dxc = charString.Operands.GetFirstAsInt();
                int dyc = charString.Operands.GetFirstAsInt();
                CurveTo(charString, dxa, dya, dxb, dyb, dxc, dyc);
            }
            LineTo(charString, charString.Operands.GetFirstAsInt(), charString.Operands.GetFirstAsInt());
            charString.Operands.Clear();
        }
    }

    class RLineCurve : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Lines are drawn while more than six operands remain, leaving the last six for the
            // closing curve: 10 operands give two lines and then one curve.
            while (charString.Operands.Count > 6)
            {
                LineTo(charString, charString.Operands.GetFirstAsInt(), charString.Operands.GetFirstAsInt());
            }
            int dxa = charString.Operands.GetFirstAsInt();
            int dya = charString.Operands.GetFirstAsInt();
            int dxb = charString.Operands.GetFirstAsInt();
            int dyb = charString.Operands.GetFirstAsInt();
            int dxc = charString.Operands.GetFirstAsInt();
            int dyc = charString.Operands.GetFirstAsInt();
            CurveTo(charString, dxa, dya, dxb, dyb, dxc, dyc);
            charString.Operands.Clear();
        }
    }

    class Sbw : CharStringOperator
    {
        public override void Read(CharString charString)
        {
            // Values are popped from the top, so the stack holds sbx, sby, wx, wy in that order.
            // Width is set unconditionally, replacing any earlier value, and the current point
            // moves to (sbx, sby) without starting a figure.
            int wy = charString.Operands.GetLastAsInt();
            int wx = charString.Operands.GetLastAsInt();
            int sby = charString.Operands.GetLastAsInt();
            int sbx = charString.Operands.GetLastAsInt();
            charString.Operands.Clear();
            charString.Width = wx;
            charString.CurrentPoint = new C1.Win.Interop.Point(sbx, sby);
        }
    }
    #endregion Mixed Operator
}
