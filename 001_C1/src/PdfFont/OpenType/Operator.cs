/*
 * Holds one dict operator: its raw code bytes, a name derived from them and the operands parsed
 * before it. GetDefaultValue supplies the value used when a dict omits that operator.
 */
using System.Text;
using C1.Win.Interop;

namespace C1.PdfFont.OpenType
{
    class Operator
    {
        public byte[] Value { get; private set; }

        public object DefaultValue { get; private set; }

        public OperatorType Name { get; private set; }

        public Operands Operands { get; set; }

        public Operator(byte[] value)
        {
            Value = value;
            string operatorType = null;
            for (int i = 0; i < value.Length; i++)
            {
                operatorType += value[i].ToString();
            }
            // The name comes from joining decimal byte values, so {12, 7} gives "127". The same
            // scheme decodes charstring operators.
            Name = (OperatorType)int.Parse(operatorType);
        }

        public static object GetDefaultValue(OperatorType Name)
        {
            // Defaults are boxed as object: null where there is none, a bool, an int, a Matrix or
            // a Rect. Dict.GetInt parses their string form, which works only for the integer
            // cases.
            switch (Name)
            {
                case OperatorType.Unkonwn:
                case OperatorType.Notice:
                case OperatorType.FullName:
                case OperatorType.FamilyName:
                case OperatorType.Weight:
                case OperatorType.Copyright:
                case OperatorType.PostScript:
                case OperatorType.BaseFontName:
                case OperatorType.FontName: return null;
                case OperatorType.IsFixedPitch: return false;
                case OperatorType.Charset:
                case OperatorType.Encoding:
                case OperatorType.DefaultWidthX:
                case OperatorType.NominalWidthX:
                case OperatorType.ItalicAngle:
                case OperatorType.PaintType:
                case OperatorType.StrokeWidth:
                case OperatorType.CIDFontVersion:
                case OperatorType.CIDFontRevision:
                case OperatorType.CIDFontType: return 0;
                case OperatorType.UnderlinePosition: return -100;
                case OperatorType.UnderlineThickness: return 50;
                case OperatorType.CharstringType: return 2;
                case OperatorType.UniqueID:
                case OperatorType.CharStrings:
                case OperatorType.SyntheticBase:
                case OperatorType.UIDBase:
                case OperatorType.FDArray:
                case OperatorType.FDSelect:
                    return null;
                // Scales both axes by 0.001, so 1000 font units map to one unit.
                case OperatorType.FontMatrix: return new Matrix(0.001, 0, 0, 0.001, 0.0, 0.0);
                case OperatorType.FontBBox: return new Rect(0, 0, 0, 0);
                case OperatorType.XUID: return null;
                case OperatorType.Private: return null;
                case OperatorType.BaseFontBlend: return null;
                case OperatorType.ROS: return null;
                case OperatorType.CIDCount: return 8720;
                default: return null;
            }
        }
    }
}
