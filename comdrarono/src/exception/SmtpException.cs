using System;

namespace com.drarono.exception
{
	/// <summary>
	/// SMTPサーバーに接続できない時の例外である。
	/// </summary>
	public class SmtpException : Exception
	{
		/// <summary>
		/// メッセージと原因の例外で初期化する。
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="innerException">原因の例外</param>
		public SmtpException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
