namespace CSJ2K.j2k.wavelet
{
	/// <summary> This struct defines the identifiers of the wavelet filter
	/// implementation types.
	/// 
	/// </summary>
	public struct WaveletFilter_Fields
	{
		/// <summary>The ID for integer lifting steps implementations </summary>
		public static readonly int WT_FILTER_INT_LIFT = 0;
		
		/// <summary>The ID for floating-point lifting steps implementations </summary>
		public static readonly int WT_FILTER_FLOAT_LIFT = 1;
		
		/// <summary>The ID for floating-point convolution implementations </summary>
		public static readonly int WT_FILTER_FLOAT_CONVOL = 2;
	}
}
