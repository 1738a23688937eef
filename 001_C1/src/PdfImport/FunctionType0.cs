using System;
using System.Collections.Generic;

namespace C1.PdfImport
{
    /// <summary>
    /// This is the representation of a sampled PDF function.  The stream
    /// contains metadata and a buffer full of samples that define the
    /// transformation that the function is describing.
    /// </summary>
    internal class FunctionType0 : PdfFunction 
    {
        /// Define a linear interpolation function
        /// </summary>
        protected internal const int LINEAR_INTERPOLATION = 1;

        /// <summary>
        /// define a cubic interpolation function
        /// </summary>
        protected internal const int CUBIC_INTERPOLATION = 3;

        /// <summary>
        /// values between 0 and size-1 that determine how many interpolatory input dimensions will have.
        /// </summary>
        private int[] size;

        /// <summary>
        /// the number of bits for each interpolatory input dimension
        /// </summary>
        private int bitsPerSample;

        /// size(2 * inputs)the input dimensions.
        /// </summary>
        private float[] encode;

        /// <summary>
        /// size(2 * outputs) the output decode dimensions
        /// </summary>
        private float[] decode;

        /// <summary>
        /// if specified then we will use cubic or linear interpolation for input values, else we use linear.
        /// </summary>
        private int order = FunctionType0.LINEAR_INTERPOLATION;

        /// <summary>
        /// all the discrete sample data
        /// </summary>
        private int[][] samples;

        /// Function type 0 constructor.
        protected internal FunctionType0() : base(TYPE_0)
        {
        }

        /// Parse a function from the stream.
        /// </summary>
        protected internal override void parse(Dictionary<string, object> dic)
        {
            object sizeObj = null;
            if (dic.TryGetValue("/Size", out sizeObj) && sizeObj is List<object>)
            {
                List<object> arr = sizeObj as List<object>;
                int[] sizes = new int[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    sizes[i] = int.Parse(arr[i].ToString());
                }
                Size = sizes;
            }
            else
            {
                throw new PdfParserException("No Domain specified in size!");
            }

            object bitsPerSampleObj = null;
            if (dic.TryGetValue("/BitsPerSample", out bitsPerSampleObj))
            {
                BitsPerSample = int.Parse(bitsPerSampleObj.ToString());
            }
            else
            {
                throw new PdfParserException("BitsPerSample required for function type 0!");
            }

            object orderObj = null;
            if (dic.TryGetValue("/Order", out orderObj))
            {
                Order = int.Parse(orderObj.ToString());
            }

            object encodeObj = null;
            if (dic.TryGetValue("/Encode", out encodeObj) && encodeObj is List<object>)
            {
                List<object> arr = encodeObj as List<object>;
                float[] e = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    e[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
                Encode = e;
            }

            object decodeObj = null;
            if (dic.TryGetValue("/Decode", out decodeObj) && decodeObj is List<object>)
            {
                List<object> arr = decodeObj as List<object>;
                float[] d = new float[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    d[i] = float.Parse(arr[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
                Decode = d;
            }
        }

        protected internal override void doFunction(double[] inputs, int inputOffset, double[] outputs, int outputOffset)
        {
            double[] encoded = new double[NumInputs];
            for (int i = 0; i < NumInputs; i++)
            {
                encoded[i] = interpolate(inputs[i + inputOffset], getDomain(2 * i), getDomain(2 * i + 1), getEncode(2 * i), getEncode(2 * i + 1));
                encoded[i] = Math.Max(encoded[i], 0); // clip to min 0
                encoded[i] = Math.Min(encoded[i], size[i] - 1); // clip to max getSize
            }
            for (int i = 0; i < NumOutputs; i++)
            {
                if (Order == FunctionType0.LINEAR_INTERPOLATION)
                {
                    outputs[i + outputOffset] = multilinearInterpolate(encoded, i);
                }
                else
                {
                    outputs[i + outputOffset] = multicubicInterpolate(encoded, i);
                }
            }
            for (int i = 0; i < NumOutputs; i++)
            {
                outputs[i + outputOffset] = interpolate(outputs[i + outputOffset], 0, (float)Math.Pow(2, BitsPerSample) - 1, getDecode(2 * i), getDecode(2 * i + 1));
            }
        }

        /// Get an array dimension.
        /// </summary>
        protected internal virtual int getSize(int dimension)
        {
            return size[dimension];
        }
        protected internal virtual int[] Size
        {
            set
            {
                size = value;
            }
        }

        /// Get number of bits per input value.
        /// </summary>
        protected internal virtual int BitsPerSample
        {
            get
            {
                return bitsPerSample;
            }
            set
            {
                bitsPerSample = value;
            }
        }

        /// Get the interpolation order.
        /// <return> the interpolation order (either 1 or 3).
        /// </summary>
        protected internal virtual int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        /// Get the specified encode array value.
        /// </summary>
        protected internal virtual float getEncode(int i)
        {
            if (encode != null)
            {
                return encode[i];
            }
            else if (i % 2 == 0)
            {
                return 0;
            }
            else
            {
                // inner getSize(index) is specified size of the coordinate, outer getSize() is for the whole getSize
                return getSize(i / 2) - 1;
            }
        }
        protected internal virtual float[] Encode
        {
            set
            {
                encode = value;
            }
        }

        /// Get the specified decode array value.
        /// </summary>
        protected internal virtual float getDecode(int i)
        {
            if (decode != null)
            {
                return decode[i];
            }
            else
            {
                return getRange(i);
            }
        }
        protected internal virtual float[] Decode
        {
            set
            {
                decode = value;
            }
        }

        /// <summary>
        /// Return the specified sample.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="od"></param>
        /// <returns></returns>
        protected internal virtual int getSample(int[] values, int od)
        {
            int N = 1;
            int p = 0;
            for (int i = 0; i < values.Length; ++i)
            {
                p += N * values[i];
                N *= getSize(i);
            }
            return samples[p][od];
        }
        protected internal virtual int[][] Samples
        {
            set
            {
                samples = value;
            }
        } 

        /// <summary>
        /// read sample data, converting from an array of bytes into the array of samples
        /// </summary>
        /// <param name="buf"></param>
        public void readSamples(byte[] buf)
        {
            int total = 1, index = 0;
            int datum = 0, sampleIndex = 0;
            
            // find the size of the getSize
            long count = 1;
            for (int i = 0; i < NumInputs; i++)
            {
                int s = getSize(i);
                if (s < 0)
                {
                    throw new PdfParserException("Invalid Size for function type 0!");
                }
                count *= s;
                if (count > int.MaxValue)
                {
                    throw new PdfParserException("Invalid Size for function type 0!");
                }
            }
            total = (int)count;

            // the sample data has to hold every sample of the table
            if (NumOutputs < 0 || BitsPerSample <= 0 || (long)total * NumOutputs > (long)buf.Length * 8 / BitsPerSample)
            {
                throw new PdfParserException("Sample data too short for function type 0!");
            }

            // setup the 2d array
            int[][] tmp = RectangularArrays.ReturnRectangularIntArray(total, NumOutputs);
            
            // now read in the samples
            for (int j = 0; j < total; j++)
            {
                for (int k = 0; k < NumOutputs; k++)
                {
                    int val = 0;
                    int b = BitsPerSample;
                    if (index >= buf.Length || sampleIndex >= total)
                    {
                        throw new PdfParserException("Sample data too short for function type 0!");
                    }
                    byte d = buf[index];
                    while (b > 0)
                    {
                        int n = (d >> 7 - datum) & 0x01;
                        
                        val |= (n << (b - 1));
                        
                        // inc the datum to read
                        if (++datum == 8)
                        {
                            datum = 0;
                            index++;
                            if (b > 1)
                            {
                                if (index >= buf.Length)
                                {
                                    throw new PdfParserException("Sample data too short for function type 0!");
                                }
                                d = buf[index];
                            }
                        }
                        b--;
                    }
                    tmp[sampleIndex][k] = val;
                }
                sampleIndex++;
            }
            Samples = tmp;
        }

        /// <summary>
        /// Using values in encoded as indexes, work out the MultiLinear interpolation value to produce to a value that is as close as 
        /// possible the original value, based on values in encoded
        /// </summary>
        /// <param name="encoded"></param>
        /// <returns></returns>
        private double multilinearInterpolate(double[] encoded, int od)
        {
            float[] expfrac = new float[encoded.Length];
            for (int i = 0; i < expfrac.Length; i++)
            {
                expfrac[i] = (float)(encoded[i] - Math.Floor(encoded[i]));
            }
            //--This array specifies which of the the values in encoded using a bit vector getSize index number
            int svectormap = 0;
            double output = getSample(encoded, svectormap, od);
            double lasto = output;
            for (int i = 0; i < expfrac.Length; i++)
            {
                // -- first find the s vector with the greatest valued remainder
                int bestbit = 0;
                float best = -1;
                for (int j = 0; j < expfrac.Length; j++)
                {
                    if (expfrac[j] > best)
                    {
                        best = expfrac[j];
                        bestbit = j;
                    }
                }

                // -- add this to the svector
                svectormap += (1 << bestbit);
                
                // -- get the value using this svector, subtract off the previous o, times the weighting, add to output
                double current = getSample(encoded, svectormap, od);
                output = output + (expfrac[bestbit] * (current - lasto));
                lasto = current;
                
                // -- clear the value, so we dont use it again
                expfrac[bestbit] = -1;
            
            }
            return output;
        }

        /// <summary>
        /// Cubic interpolation falls back to multilinear interpolation
        /// </summary>
        /// <param name="encoded"></param>
        /// <returns></returns>
        private double multicubicInterpolate(double[] encoded, int od)
        {
            return multilinearInterpolate(encoded, od);
        }

        public static double interpolate(double x, double xmin, double xmax, double ymin, double ymax)
        {
            double invRange = (ymax - ymin) / (xmax - xmin);
            invRange *= (x - xmin);
            invRange += ymin;
            return invRange;
        }

                /// Get a sample from the array, combining bytes to produce a sample size.
        /// </summary>
        /// <param name="encoded"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        private double getSample(double[] encoded, int map, int od)
        {
            int[] sample = new int[encoded.Length];
            for (int i = 0; i < sample.Length; i++)
            {
                if ((map & (1 << i)) == 0)
                {
                    sample[i] = (int)Math.Floor(encoded[i]);
                }
                else
                {
                    sample[i] = (int)Math.Ceiling(encoded[i]);
                }
            }
            return getSample(sample, od);
        }
    }
}
