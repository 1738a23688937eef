using System;
using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// represents an exponential interpolation function.
    /// </summary>
    internal class FunctionType2 : PdfFunction 
    {
        /// the exponent.
        /// </summary>
        private float n;

        /// the c0 parameters (defaults to 0).
        /// </summary>
        private float[] c0 = { 0 };

        /// the c1 parameter (defaults to 1).
        /// </summary>
        private float[] c1 = { 1 };

        /// The function type 2 constructor.
        /// </summary>
        public FunctionType2() 
            : base(TYPE_2)
        {
        }

        protected internal override void parse(Dictionary<string, object> dic)
        {
            // Parse
            object nObj = null;
            if (dic.TryGetValue("/N", out nObj))
            {
                N = float.Parse(nObj.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                throw new PdfParserException("Exponent required for function type 2!");
            }

            object c0Obj = null;
            if (dic.TryGetValue("/C0", out c0Obj) && c0Obj is List<object>)
            {
                List<object> arr = c0Obj as List<object>;
                float[] c0 = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    c0[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
                C0 = c0;
            }

            object c1Obj = null;
            if (dic.TryGetValue("/C1", out c1Obj) && c1Obj is List<object>)
            {
                List<object> arr = c1Obj as List<object>;
                float[] c1 = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    c1[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
                this.C1 = c1;
            }
            // without /Range, one output for each value of C0
            NumOutputs = c0.Length;
        }

        /// <summary>
        /// calculate a function.
        /// </summary>
        /// <param name="inputs"></param>
        protected internal override void doFunction(double[] inputs, int inputOffset, double[] outputs, int outputOffset)
        {
            double x = inputs[inputOffset];
            for (int j = 0; j < NumOutputs; j++)
            {
                //evaulate the function
                outputs[j + outputOffset] = getC0(j) + (Math.Pow(x, N) * (getC1(j) - getC0(j)));
            }
        }
 
        /// <summary>
        /// Get the n parameter.
        /// </summary>
        public virtual float N
        {
            get { return n; }
            set
            {
                n = value;
            }
        }

        /// <summary>
        /// Gets a value at a given index
        /// </summary>
        /// <param name="index"></param>
        public virtual float getC0(int index)
        {
            return c0[index];
        }
        protected internal virtual float[] C0
        {
            set
            {
                c0 = value;
            }
        }

        /// <summary>
        /// Gets a value at a given index
        /// </summary>
        /// <param name="index"></param>
        public virtual float getC1(int index)
        {
            return c1[index];
        }
        protected internal virtual float[] C1
        {
            set
            {
                c1 = value;
            }
        }
    }
}
