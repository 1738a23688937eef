/*
 * Parses a CFF dictionary. The given number of bytes at the reader's current position are copied
 * into a separate reader and split into operators, each owning the operands that came before it.
 * GetInt lets subclasses read an operator's last operand or fall back to its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.PdfFont.OpenType
{
    class Dict : CFF
    {
        int length;

        public LinkedList<Operator> Operators { get; private set; }

        public Dict(long startOffset, int length)
            : base(startOffset)
        {
            this.length = length;
        }

        public override void Parser(FontSourceReader reader)
        {
            Operands operands = new Operands();
            // Parsing through a separate reader keeps the loop inside the dict's length, while the
            // outer reader advances past the bytes once.
            byte[] value = reader.GetByteArray(length);
            FontSourceReader newReader = new FontSourceReader(value);
            Operators = new LinkedList<Operator>();
            while (!newReader.IsEnd)
            {
                byte b = newReader.GetByte();
                // Byte values 0 to 21 are operators, and 12 introduces a two-byte one; any other
                // byte starts an operand, whose size GetOperand works out from b.
                if (IsOperator(b))
                {
                    Operator op;
                    if (IsTwoByteOperator(b))
                    {
                        byte operatorValue = newReader.GetByte();
                        op = new Operator(new byte[] { b, operatorValue });
                    }
                    else
                    {
                        op = new Operator(new byte[] { b });
                    }
                    op.Operands = operands;
                    Operators.AddLast(op);
                    // A fresh Operands list after each operator means every operator keeps only
                    // its own values.
                    operands = new Operands();
                }
                else
                {
                    operands.AddLast(newReader.GetOperand(b, true));
                }
            }
        }

        protected int GetInt(OperatorType operatorType)
        {
            // If a name repeats, the first match wins. When the operator is absent, the default's
            // string form is parsed, so only numeric defaults suit this method.
            Operator op = Operators.FirstOrDefault(p => p.Name.Equals(operatorType));
            if (op == null)
            {
                return int.Parse(Operator.GetDefaultValue(operatorType).ToString());
            }
            return int.Parse(op.Operands.Last().ToString());
        }

        private static bool IsOperator(byte b)
        {
            return (0 <= b && b <= 21);
        }

        private static bool IsTwoByteOperator(byte b)
        {
            return b == 12;
        }
    }

}
