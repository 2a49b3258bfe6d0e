using System;

namespace com.drarono.web.controls.dialog
{
	/// <summary>
	/// ダイアログの戻り値を渡すイベント引数
	/// </summary>
	public class DialogResultEventArgs : EventArgs
	{
		private string mstrResult;

		/// <summary>
		/// ダイアログの戻り値で初期化する。
		/// </summary>
		/// <param name="result">ダイアログの戻り値</param>
		public DialogResultEventArgs(string result)
		{
			mstrResult = result;
		}

		/// <summary>
		/// ダイアログの戻り値
		/// </summary>
		public string Result
		{
			get { return mstrResult; }
		}
	}
}
