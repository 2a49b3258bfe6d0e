namespace com.drarono.web.controls.fileupload
{
	/// <summary>
	/// ファイルサイズの単位
	/// </summary>
	public enum FileUnit
	{
		// U.S.SI
		K = 1000,
		/// <summary>
		/// Decimal units: M is 1,000,000 and G is 1,000,000,000, not powers of 1024; G still fits
		/// in an int.
		/// </summary>
		M = 1000 * 1000,
		G = 1000 * 1000 * 1000
	}
}
