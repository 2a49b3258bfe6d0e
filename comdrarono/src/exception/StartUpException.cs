using System;

namespace com.drarono.exception
{
	/// <summary>
	/// アプリケーションサーバーが起動済み（Success）でない時の例外である。
	/// </summary>
	public class StartUpException : Exception
	{
		/// <summary>
		/// メッセージで初期化する。
		/// </summary>
		/// <param name="message">利用者に表示するメッセージ</param>
		public StartUpException(string message) : base(message)
		{
		}
	}
}
