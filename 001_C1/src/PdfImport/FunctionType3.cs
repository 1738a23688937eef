/*
 * Implements a PDF stitching function. The single input is tested against the ascending /Bounds
 * values to choose one sub-function. The input is then remapped from that sub-interval onto the
 * chosen function's /Encode pair, and the sub-function writes its outputs straight into the
 * caller's array. parse relies on the domain being set first, because it checks that exactly one
 * input is defined. It builds each sub-function through PdfFunction.getFunction and loads sample
 * data for sampled (type 0) functions from their streams.
 */
using System;
using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// This function is roughly a type of switch statement that will delegate
    /// the input value to another function in the functions array.
    /// </summary>
    internal class FunctionType3 : PdfFunction
    {
        /// <summary>
        /// The list of functions.
        /// </summary>
        private PdfFunction[] functions;

        /// <summary>
        /// The bounds parameters.
        /// </summary>
        internal float[] bounds;

        /// <summary>
        /// The encode parameters.
        /// </summary>
        private float[] encode;

        /// The function type constructor.
        /// </summary>
        protected internal FunctionType3()
            : base(TYPE_3)
        {
        }

        protected internal override void parse(Dictionary<string, object> dic)
        {
            // NumInputs is the domain length divided by two, so the Domain must hold exactly two
            // numbers; getFunction stores the domain before it calls parse.
            if (NumInputs != 1)
            {
                throw new PdfParserException("Type 3 function only accepts a single input, so Domain should have just 2 elements");
            }

            object functionsObj = null;
            if (dic.TryGetValue("/Functions", out functionsObj))
            {
                // /Functions may be an array of indirect objects or inline dictionaries, or a
                // single object; array entries of any other kind stay null.
                List<object> functionsArr = functionsObj as List<object>;
                if (functionsArr != null)
                {
                    functions = new PdfFunction[functionsArr.Count];
                    for (int i = 0; i < functionsArr.Count; i++)
                    {
                        if (functionsArr[i] is PdfObject)
                        {
                            // Sampled functions need their stream bytes, which only an object
                            // entry carries, so readSamples runs right after the function is
                            // created.
                            functions[i] = PdfFunction.getFunction((functionsArr[i] as PdfObject).Content as Dictionary<string, object>);
                            if (functions[i] is FunctionType0)
                            {
                                FunctionType0 func = functions[i] as FunctionType0;
                                func.readSamples((functionsArr[i] as PdfObject).GetStreamData());
                            }
                        }
                        else if (functionsArr[i] is Dictionary<string, object>)
                        {
                            // Inline dictionaries carry no stream, so no samples are read for
                            // functions built from them.
                            functions[i] = PdfFunction.getFunction(functionsArr[i] as Dictionary<string, object>);
                        }
                    }
                }
                else if (functionsObj is PdfObject)
                {
                    functions = new PdfFunction[1];
                    PdfObject functionObj = functionsObj as PdfObject;
                    // sourceObj tracks which object actually holds the function dictionary, so the
                    // stream data below is read from that same object.
                    PdfObject sourceObj = functionObj;
                    if (functionObj.Content is Dictionary<string, object>)
                    {
                        functions[0] = PdfFunction.getFunction(functionObj.Content as Dictionary<string, object>);
                    }
                    else if (functionObj.Content is PdfObject && (functionObj.Content as PdfObject).Content is Dictionary<string, object>)
                    {
                        // The object may wrap another object whose content is the dictionary.
                        sourceObj = functionObj.Content as PdfObject;
                        functions[0] = PdfFunction.getFunction((functionObj.Content as PdfObject).Content as Dictionary<string, object>);
                    }
                    else if (functionObj.Content is List<object> && (functionObj.Content as List<object>)[0] is PdfObject && ((functionObj.Content as List<object>)[0] as PdfObject).Content is Dictionary<string, object>)
                    {
                        // Or the object may hold a list whose first entry is the dictionary
                        // object.
                        sourceObj = (functionObj.Content as List<object>)[0] as PdfObject;
                        functions[0] = PdfFunction.getFunction(((functionObj.Content as List<object>)[0] as PdfObject).Content as Dictionary<string, object>);
                    }
                    // If none of the shapes matched, functions[0] is null and this test is false.
                    if (functions[0] is FunctionType0)
                    {
                        FunctionType0 func = functions[0] as FunctionType0;
                        func.readSamples(sourceObj.GetStreamData());
                    }
                }
            }
            else
            {
                throw new PdfParserException("Functions required for function type 3!");
            }
            // The function count fixes how many bounds and encode pairs are expected.
            int numfunctions = functions.Length;

            object domainObj = null;
            // Here the domain is only checked for presence; getFunction already stored its values.
            if (!dic.TryGetValue("/Domain", out domainObj) || !(domainObj is List<object>))
            {
                throw new PdfParserException("domain required for function type 3!");
            }

            object boundsObj = null;
            if (dic.TryGetValue("/Bounds", out boundsObj) && boundsObj is List<object>)
            {
                List<object> arr = boundsObj as List<object>;
                // k functions need exactly k-1 bounds, which split the domain into k
                // sub-intervals; for example, 3 functions need 2 bounds.
                if (arr.Count != (numfunctions - 1))
                {
                    throw new PdfParserException("Bounds array length " + arr.Count + " should be " + (numfunctions - 1) + " with functions array length " + functions.Length);
                }
                bounds = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    bounds[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                throw new PdfParserException("Bounds required for function type 3!");
            }

            object encodeObj = null;
            if (dic.TryGetValue("/Encode", out encodeObj) && encodeObj is List<object>)
            {
                List<object> arr = encodeObj as List<object>;
                // Encode holds one pair per function; doFunction reads encode[2i] and encode[2i+1]
                // for function i.
                encode = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    encode[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                throw new PdfParserException("Encode required for function type 3!");
            }

        }

        protected internal override void doFunction(double[] inputs,
                int inputOffset,
                double[] outputs,
                int outputOffset)
        {
            double x = inputs[inputOffset];
            int functionNumber = 0;
            // Finds the first bound greater than x, so an x equal to a bound goes to the function
            // on its right. Example: with bounds [0.3, 0.7] and x = 0.5, the loop stops at
            // functionNumber 1.
            for (; functionNumber < bounds.Length && x >= bounds[functionNumber]; functionNumber++)
            {
                // just continue looping
            }

            // get domain values from bounds
            float domain1 = (functionNumber == 0) ? getDomain(0) : bounds[functionNumber - 1];
            // The sub-interval runs from the previous bound (or the domain start) to the next
            // bound (or the domain end); for functionNumber 1 above, that is [0.3, 0.7].
            float domain2 = (functionNumber == bounds.Length) ? getDomain(1) : bounds[functionNumber];

            // Example: x = 0.5 in [0.3, 0.7] with encode pair 0 and 1 maps to (1 - 0) / 0.4 * 0.2
            // = 0.5.
            double encoded = interpolate(x, domain1, domain2, encode[functionNumber * 2], encode[functionNumber * 2 + 1]);
            double[] inputValues = { encoded };
            // The sub-function is told to produce as many outputs as this function; that count is
            // what it uses when it has no /Range of its own.
            functions[functionNumber].NumOutputs = NumOutputs;
            // calculate clips the encoded input to the sub-function's domain and writes its
            // outputs at the caller's offset.
            functions[functionNumber].calculate(inputValues, 0, outputs, outputOffset);
        }

        /// <summary>
        /// Maps x linearly from [xmin, xmax] onto [ymin, ymax]. When xmin equals xmax, double
        /// division by zero gives an infinite or NaN result.
        /// </summary>
        public static double interpolate(double x,double xmin,double xmax,double ymin,double ymax)
        {
            double DeltaVal = (ymax - ymin) / (xmax - xmin);
            DeltaVal *= (x - xmin);
            DeltaVal += ymin;

            return DeltaVal;
        }
    
    }
}
