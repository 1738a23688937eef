using System;
using System.Linq;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// The Top DICT of a CFF font, or a Font DICT of a CID font's FDArray, with the entries that
    /// locate the font's other structures.
    /// </summary>
    internal class TopDict : Dict
    {
        /// <summary>Creates the DICT of the given length at the given offset.</summary>
        public TopDict(long startOffset, int length)
            : base(startOffset, length)
        {
        }

        /// <summary>The font's charstrings, set once they have been read.</summary>
        public CharStringsIndex CharStringIndex { get; set; }

        /// <summary>Offset of the CharStrings INDEX.</summary>
        public int CharStrings { get { return GetInt(OperatorType.CharStrings); } }

        /// <summary>Offset of the charset, or 0, 1, 2 for ISOAdobe, Expert, ExpertSubset.</summary>
        public int Charset { get { return GetInt(OperatorType.Charset); } }

        /// <summary>Offset of the encoding, or 0, 1 for Standard, Expert.</summary>
        public int Encoding { get { return GetInt(OperatorType.Encoding); } }

        /// <summary>Charstring type: 2, or 1 for Type 1 charstrings.</summary>
        public int CharstringType { get { return GetInt(OperatorType.CharstringType); } }

        /// <summary>Offset of the FDArray INDEX of a CID font.</summary>
        public int FDArray { get { return GetInt(OperatorType.FDArray); } }

        /// <summary>Offset of the FDSelect of a CID font.</summary>
        public int FDSelect { get { return GetInt(OperatorType.FDSelect); } }

        /// <summary>Whether the DICT has the ROS entry, which makes the font a CID font.</summary>
        public bool ROS { get { return Operators.Any(p => p.Name == OperatorType.ROS); } }

        /// <summary>
        /// Creates the Private DICT named by the Private entry (size and offset), or null when
        /// there is none. It is not read yet.
        /// </summary>
        public Private CreatePrivate(int charstringType)
        {
            Operator op = Operators.FirstOrDefault(p => p.Name == OperatorType.Private);
            if (op == null || op.Operands.Count < 2)
            {
                return null;
            }

            int size = Convert.ToInt32(op.Operands.ElementAt(0));
            int offset = Convert.ToInt32(op.Operands.ElementAt(1));
            return new Private(offset, size, charstringType);
        }
    }
}
