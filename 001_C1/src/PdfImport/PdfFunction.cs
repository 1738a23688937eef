using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.PdfImport
{
    internal delegate void FunctionDelegate(double[] inputs, int inputOffset, double[] outputs, int outputOffset);

    /// <summary>
    /// A PDF Function object
    /// shades, color spaces and colors in a PDF use functions to calculate transformations based on input parameters See 
    /// Section 3.9 for more information
    /// </summary>
    internal abstract class PdfFunction
    {
        /// The TYPE_0 function type.
        /// 
        public const int TYPE_0 = 0;

        /// The TYPE_2 function type.
        /// 
        public const int TYPE_2 = 2;

        /// The TYPE_3 function type.
        /// 
        public const int TYPE_3 = 3;

        /// The TYPE_4 function type.
        /// 
        public const int TYPE_4 = 4;

        /// The function type.
        /// 
        private int type;

        /// The domain values.
        /// /
        private float[] domain;

        /// The range values.
        /// /
        private float[] range;

        /// <summary>
        /// Number of output components
        /// </summary>
        private int numOutputs;

        /// <summary>
        /// deal with each function
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="inputOffset"></param>
        /// <param name="outputs"></param>
        /// <param name="outputOffset"></param>
        protected internal abstract void doFunction(double[] inputs, int inputOffset, double[] outputs, int outputOffset);

        /// <summary>
        /// parse the PdfObject
        /// </summary>
        /// <param name="obj"></param>
        protected internal abstract void parse(Dictionary<string, object> obj);

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        protected internal PdfFunction(int type)
        {
            this.type = type;
        }

        /// Create a function from a PDF Object.
        /// @param dic the dictionary form of the function.
        /// @return a function that implements the function description
        /// contained in <i>dic</i>
        /// 
        public static PdfFunction getFunction(Dictionary<string, object> dic)
        {
            PdfFunction function = null;

            int functionType;
            float[] domain = null;
            float[] range = null;

            object functionTypeObj = null;
            if (dic.TryGetValue("/FunctionType", out functionTypeObj))
            {
                functionType = int.Parse(functionTypeObj.ToString());
            }
            else 
            {                
                throw new PdfParserException("No FunctionType specified in function!");                
            }

            // load domain values
            object domainObj = null;
            if (dic.TryGetValue("/Domain", out domainObj) && domainObj is List<object>)
            {
                List<object> arr = domainObj as List<object>;
                domain = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    domain[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                throw new PdfParserException("No Domain specified in function!");
            }

            object rangeObj = null;
            if (dic.TryGetValue("/Range", out rangeObj) && rangeObj is List<object>)
            {
                List<object> arr = rangeObj as List<object>;
                range = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    range[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            switch (functionType)
            {
                case TYPE_0:
                    if (rangeObj == null)
                    {
                        throw new PdfParserException("No Range specified in Type 0 Function!");
                    }
                    function = new FunctionType0();
                    break;

                case TYPE_2:
                    function = new FunctionType2();
                    break;

                case TYPE_3:
                    function = new FunctionType3();
                    break;
                
                default:
                    throw new PdfParserException("Unsupported function type: " + functionType);
            }
            function.Domain = domain;

            if (range != null)
            {
                function.Range = range;
            }
            function.parse(dic);
            return function;
        }

        /// Get the function type.
        /// 
        public virtual int Type
        {
            get { return type; }
        }        

        /// Get the number of function arguments.
        /// 
        public virtual int NumInputs
        {
            get { return domain.Length / 2; }
        }

        /// Get the number of output values.
        /// 
        public virtual int NumOutputs
        {
            get
            {
                if (range == null)
                {
                    return numOutputs;
                }
                return range.Length / 2;
            }
            set
            {
                numOutputs = value;
            }
        }

        /// Get the specified domain value.
        /// 
        protected internal virtual float getDomain(int i) 
        {
            return domain[i];
        }
        protected internal virtual float[] Domain
        {
            set
            {
                domain = value;
            }
        }
        
        /// Get the specified range value.
        /// 
        protected internal virtual float getRange(int i)
        {
            if (range == null)
            {
                // The specification says that this is defaulted by the colorspace,
                // But there's not really a way to be sure the colorspace is going
                // to default to, so we'll guess it is a valid input for the conversion
            
                // Output number doesn't nec. correspond to range number
                if (i % 2 == 0)
                {
                    return float.Epsilon;
                }
                return float.MaxValue;
            }
            return range[i];
        }
        protected internal virtual float[] Range
        {
            set
            {
                range = value;
            }
        }

        /// <summary>
        /// Executes this function by passing an input array or float values and returning an array of float values.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual double[] calculate(double[] inputs)
        {
            double[] d = new double[NumOutputs];
            calculate(inputs, 0, d, 0);
            return d;
        }

        public virtual double[] calculate(double[] inputs, int inputOffset, double[] outputs, int outputOffset)
        {
            if ((inputs.Length - inputOffset) < NumInputs)
            {
                throw new ArgumentException("Wrong number of inputs to function!");
            }
            if (range != null && (outputs.Length - outputOffset) < NumOutputs)
            {
                throw new ArgumentException("Wrong number of outputs for function!");
            }

            // Clip
            for (int i = 0; i < NumInputs; i++)
            {
                inputs[inputOffset + i] = Math.Max(inputs[inputOffset + i], getDomain(2 * i));
                inputs[inputOffset + i] = Math.Min(inputs[inputOffset + i], getDomain(2 * i + 1));
            }

            doFunction(inputs, inputOffset, outputs, outputOffset);

            // Clip
            for (int i = 0; range != null && i < NumOutputs; i++)
            {
                outputs[outputOffset + i] = Math.Max(outputs[outputOffset + i], getRange(2 * i));
                outputs[outputOffset + i] = Math.Min(outputs[outputOffset + i], getRange(2 * i + 1));
            }
            return outputs;
        }
    }
}
