using System;

using com.drarono.util;
using com.drarono.exception;
using com.drarono.log;

namespace com.drarono
{	
	/// <summary>
	/// ベースクラスである
	/// </summary>
	public abstract class BaseObject
	{
		#region -- Constructor -- 
		/// <summary>
		/// クラスの生成インスタンスを初期化する。
		/// </summary>
		public BaseObject() { }
		#endregion
		#region -- ログ関係処理 --
		/// <summary>
		/// ロガー情報を書き込む(ログ名称は初期設定のもの）
		/// </summary>
		/// <param name="content">ログ内容</param>
		internal void writeLogger(String content)
		{
			// Each entry gets a local timestamp in yyyy-MM-dd HH:mm:ss form and a trailing CRLF,
			// so entries stay one per line. This overload writes to the default log.
			Logger.writeLogger("["+DateTimeUtil.convertDateTime(DateTime.Now,"yyyy-MM-dd HH:mm:ss")+"] "+content+"\r\n");
		}

		/// <summary>
		/// ロガー情報を書き込む
		/// </summary>
		/// <param name="logName">ログ名称</param>
		/// <param name="lzException">例外インスタンス</param>
		protected void writeLogger(string logName,LZException lzException)
		{
			Logger.writeLogger(logName,lzException);
		}

		/// <summary>
		/// ロガー情報を書き込む
		/// </summary>
		/// <param name="lzException">例外インスタンス</param>
		protected void writeLogger(LZException lzException)
		{
			Logger.writeLogger(lzException);
		}

		/// <summary>
		/// ロガー情報を書き込む
		/// </summary>
		/// <param name="logFilePre">ログ名称</param>
		/// <param name="content">ログ内容</param>
		protected void writeLogger(String logFilePre,String content)
		{
			// Same timestamp and CRLF format as the default-log overload, but written to the log
			// named by logFilePre.
			Logger.writeLogger(logFilePre,"["+DateTimeUtil.convertDateTime(DateTime.Now,"yyyy-MM-dd HH:mm:ss")+"] "+content+"\r\n");
		}
		#endregion
		
		
	}
	
}
