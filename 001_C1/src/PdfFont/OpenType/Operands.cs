using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.PdfFont.OpenType
{
    /// <summary>
    /// The operand stack of a DICT entry or of a charstring. Values are the boxed numbers that
    /// <see cref="FontSourceReader.GetOperand"/> gives (sbyte, short, int or double). The first
    /// value is the bottom of the stack, the last one its top; taking from an empty stack gives 0.
    /// </summary>
    internal class Operands : IEnumerable<object>
    {
        private LinkedList<object> values = new LinkedList<object>();

        /// <summary>Number of values on the stack.</summary>
        public int Count { get { return values.Count; } }

        /// <summary>Pushes a value on top of the stack.</summary>
        public void AddLast(object value)
        {
            values.AddLast(value);
        }

        /// <summary>Empties the stack.</summary>
        public void Clear()
        {
            values.Clear();
        }

        /// <summary>Takes the bottom value as an integer.</summary>
        public int GetFirstAsInt()
        {
            return Convert.ToInt32(TakeFirst());
        }

        /// <summary>Pops the top value as an integer.</summary>
        public int GetLastAsInt()
        {
            return Convert.ToInt32(TakeLast());
        }

        /// <summary>Takes the bottom value as a number.</summary>
        public double GetFirstAsDouble()
        {
            return Convert.ToDouble(TakeFirst());
        }

        /// <summary>Pops the top value as a number.</summary>
        public double GetLastAsDouble()
        {
            return Convert.ToDouble(TakeLast());
        }

        private object TakeFirst()
        {
            if (values.Count == 0)
            {
                return 0;
            }

            object value = values.First.Value;
            values.RemoveFirst();
            return value;
        }

        private object TakeLast()
        {
            if (values.Count == 0)
            {
                return 0;
            }

            object value = values.Last.Value;
            values.RemoveLast();
            return value;
        }

        /// <summary>Enumerates the values from the bottom of the stack to its top.</summary>
        public IEnumerator<object> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
