namespace com.drarono.net.ftp
{
	/// <summary>
	/// FTPファイル転送手法
	/// </summary>
    public enum FTPFileTransferType
	{
		/// <summary>
		/// ファイルをアスキー移管する
		/// </summary>
		ASCII = 1,

		/// <summary>
		/// ファイルをバイナリ移管する
		/// </summary>
		Binary
	}
}
