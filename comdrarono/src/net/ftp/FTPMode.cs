namespace com.drarono.net.ftp
{
	/// <summary>
	/// FTPモード
	/// </summary>
	public enum FTPMode
	{
		/// <summary>
		/// パッシブ接続を行う
		/// </summary>
		Passive = 1,

		/// <summary>
		/// アクティブ接続を行う
		/// </summary>
		Active
	}
}
