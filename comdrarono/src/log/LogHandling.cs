namespace com.drarono.log
{
	/// <summary>
	/// LZException処理のデリゲート
	/// </summary>
	public delegate void LogHandling(com.drarono.exception.LZException lzex);
}
