namespace DraroNo.form.ifunc
{
	/// <summary>
	/// ObjectTypeEnum
	/// </summary>
	public enum ObjectTypeEnum
	{
		/// <summary>
		/// Error and None follow the six one-letter members, so their values are 6 and 7.
		/// </summary>
		N, T, F, P, M, E, Error, None
	}
}
