using System;

namespace com.drarono.db
{
	/// <summary>
	/// DB実行処理（DBExe）のファクトリクラスである。
	/// </summary>
	public class DBExeFactory
	{
		/// <summary>
		/// 指定コネクションプールのDB実行処理を取得する。
		/// </summary>
		/// <param name="connectionPoolName">コネクションプール名称（設定ファイルの ConnectionPoolName）</param>
		/// <returns>DB実行処理</returns>
		public static DBExe getDBExe(string connectionPoolName)
		{
			return new DBExeImpl(connectionPoolName);
		}
	}
}
