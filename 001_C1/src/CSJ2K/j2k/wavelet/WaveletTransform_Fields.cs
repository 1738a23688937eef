namespace CSJ2K.j2k.wavelet
{
	/// <summary> This struct defines the identifiers of the wavelet transform
	/// implementation types.
	/// 
	/// </summary>
	public struct WaveletTransform_Fields
	{
		/// <summary>ID for line based implementations of wavelet transform </summary>
		public static readonly int WT_IMPL_LINE = 0;
		
		/// <summary>ID for full-page based implementations of wavelet transform </summary>
		public static readonly int WT_IMPL_FULL = 2;
	}
}
