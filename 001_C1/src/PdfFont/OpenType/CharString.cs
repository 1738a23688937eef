using C1.PdfFont.Shape;
using C1.Win.Interop;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// Runs a Type 2 charstring (Adobe Technical Note #5177): numbers go on the operand stack and
    /// each operator, through <see cref="CharStringOperator"/>, takes them to build the outline.
    /// </summary>
    internal class CharString
    {
        // Type 2 charstrings allow subroutines to nest 10 deep.
        private const int MaxSubrDepth = 10;

        private FontSourceReader cffReader;
        private Private privateDict;
        private SubrsIndex globalSubrs;
        private int depth;
        private bool ended;

        /// <summary>Creates the interpreter for one glyph.</summary>
        /// <param name="cffReader">reader of the CFF data, for the subroutines</param>
        /// <param name="privateDict">the glyph's Private DICT, with the local subroutines</param>
        /// <param name="globalSubrs">the global subroutines</param>
        public CharString(FontSourceReader cffReader, Private privateDict, SubrsIndex globalSubrs)
        {
            this.cffReader = cffReader;
            this.privateDict = privateDict;
            this.globalSubrs = globalSubrs;
            Operands = new Operands();
            PathGeometry = new C1PathGeometry();
            PathGeometry.FillRule = C1FillRule.Nonzero;
        }

        /// <summary>The operand stack.</summary>
        public Operands Operands { get; private set; }

        /// <summary>The width operand, less nominalWidthX; null when the charstring gives none.</summary>
        public int? Width { get; set; }

        /// <summary>Number of stem hints so far, which sizes the hintmask bytes.</summary>
        public int Hints { get; set; }

        /// <summary>The current point in font units, y up.</summary>
        public Point CurrentPoint { get; set; }

        /// <summary>The figure that lines and curves are added to.</summary>
        public C1PathFigure CurrentPathFigure { get; set; }

        /// <summary>The outline built so far.</summary>
        public C1PathGeometry PathGeometry { get; private set; }

        /// <summary>The outline.</summary>
        public C1PathGeometry Data { get { return PathGeometry; } }

        /// <summary>Runs a glyph's charstring.</summary>
        public void Parser(byte[] data)
        {
            Execute(data);
        }

        /// <summary>Runs a local subroutine (callsubr).</summary>
        public void ReadSubr(int index)
        {
            if (privateDict != null)
            {
                Execute(privateDict.GetSubrs(cffReader, (ushort)index));
            }
        }

        /// <summary>Runs a global subroutine (callgsubr).</summary>
        public void ReadGlobalSubr(int index)
        {
            if (globalSubrs != null)
            {
                Execute(globalSubrs.GetSubrs(cffReader, (ushort)index));
            }
        }

        /// <summary>
        /// Runs charstring bytes until their end, return or endchar. Byte 28 and bytes from 32
        /// start a number; the others are operators, 12 starting a two-byte one.
        /// </summary>
        private void Execute(byte[] data)
        {
            if (data == null || depth > MaxSubrDepth)
            {
                return;
            }

            depth++;
            FontSourceReader reader = new FontSourceReader(data);
            while (!reader.IsEnd && !ended)
            {
                byte b = reader.GetByte();
                if (b == 28 || b >= 32)
                {
                    Operands.AddLast(reader.GetOperand(b));
                    continue;
                }

                byte[] value = (b == 12 && !reader.IsEnd) ? new byte[] { b, reader.GetByte() } : new byte[] { b };
                CharStringOperatorType type = CharStringOperator.Read(value, this, reader);
                if (type == CharStringOperatorType.EndChar)
                {
                    ended = true;
                }
                else if (type == CharStringOperatorType.Return)
                {
                    break;
                }
            }

            depth--;
        }
    }
}
