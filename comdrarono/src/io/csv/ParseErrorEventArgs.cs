using System;

namespace com.drarono.io.csv
{
	/// <summary>
	/// 解析エラーを通知するイベント引数。Action を変えて回復方法を指示できる。
	/// </summary>
	public class ParseErrorEventArgs : EventArgs
	{
		private Exception mobjError;
		private ParseErrorAction menmAction;

		/// <summary>
		/// 解析エラーと既定の回復方法で初期化する。
		/// </summary>
		/// <param name="error">解析エラー</param>
		/// <param name="defaultAction">既定の回復方法</param>
		public ParseErrorEventArgs(Exception error, ParseErrorAction defaultAction)
		{
			mobjError = error;
			menmAction = defaultAction;
		}

		/// <summary>
		/// 解析エラー
		/// </summary>
		public Exception Error
		{
			get { return mobjError; }
		}

		/// <summary>
		/// 回復方法
		/// </summary>
		public ParseErrorAction Action
		{
			get { return menmAction; }
			set { menmAction = value; }
		}
	}
}
