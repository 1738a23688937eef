using System;
namespace CSJ2K.j2k.wavelet
{
	
    /// <summary>
    /// Base class to store filter data used in a wavelet transform.
    /// 
    /// <p>We need this class to send filter specifcation around. At times we
    /// don't know which filter we are handling because we are talking to a pluggable
    /// object, so all we have is an <code>Object</code> and we need to know what to cast
    /// it to. With this class we now that we are talking to something that's
    /// related to wavelet filter parameters.</p>
    /// </summary>
    public abstract class WTFilterSpec
	{
		/// <summary>
        /// Specification value type for the filter to use for the whole image
		/// </summary>
		public const byte FILTER_SPEC_MAIN_DEF = 0;
		
		/// <summary>
        /// Specification value type for the filter to use for a component
		/// </summary>
		public const byte FILTER_SPEC_COMP_DEF = 1;
		
		/// <summary>
        /// Specification value type for the filter to use for a tile
		/// </summary>
		public const byte FILTER_SPEC_TILE_DEF = 2;
		
		/// <summary>
        /// Specification value type for the filter to use for a component of a tile
		/// </summary>
		public const byte FILTER_SPEC_TILE_COMP = 3;
		
		/// <summary> Mapping between components or tiles and values or lists of values
		/// for the parameter type represented by the class implementing this
		/// interface. There is one element in the array for component-based
		/// specifications (global, component or tile specification). There are nc*nt
		/// elements in the array for component/tile-specification (nc*nt specific
		/// mechanism). If there is an element at an index i this means that the
		/// specified mechanism is associted to the object(s) having index i (i
		/// belonging to [0,nc-1]).
		/// 
		/// </summary>
		protected internal byte[] specValType;

        /// <summary>
        /// Returns the WT data type used by this WaveletTransform. Valid data types
        /// are integer or floating point.
        /// </summary>
        /// <value>One of the constants for the different data types supported.</value>
		public abstract int WTDataType { get; }

		/// <summary>
		/// nc is the number of components, one entry each. A new byte array is zero-filled, so
		/// every component starts as FILTER_SPEC_MAIN_DEF until a caller overwrites its entry.
		/// </summary>
		protected internal WTFilterSpec(int nc)
		{
			specValType = new byte[nc];
		}
		
		/// <summary> Returns the type of the specification type. It can be tile-component
		/// specification (TILE_COMP), component-based specification
		/// (COMP, TILE or MAIN)
		/// 
		/// The argument specifies the index of the component for which the
		/// specification is queried.
		/// 
		/// </summary>
		/// <param name="n">The index of the component for which the specification type is
		/// queried.
		/// 
		/// </param>
		/// <returns>The specification value type of the component.
		/// 
		/// </returns>
		public virtual byte getKerSpecType(int n)
		{
			// n must lie in [0, nc-1]; any other index throws IndexOutOfRangeException. The result
			// is one of the FILTER_SPEC_* constants above.
			return this.specValType[n];
		}
	}
}
