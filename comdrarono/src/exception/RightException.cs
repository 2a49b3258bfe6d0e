using System;

namespace com.drarono.exception
{
	/// <summary>
	/// 画面の権限チェック（WebPage.checkRight）で利用が拒否された時の例外である。
	/// </summary>
	public class RightException : Exception
	{
		/// <summary>
		/// 生成インスタンスを初期化する。
		/// </summary>
		public RightException() : base()
		{
		}
	}
}
