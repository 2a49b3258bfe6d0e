namespace com.drarono.web.controls.counter
{
	/// <summary>
	/// カウント処理の使い方
	/// </summary>
	public enum CounterEnum
	{
		/// <summary>
		/// Chooses where the count is kept: in application state, a database or a file.
		/// </summary>
		ByApplication,
		ByDatabase,
		ByFile
	}
}
