using System;

namespace com.drarono.exception
{
	/// <summary>
	/// フレームワーク共通の例外クラスである。
	/// 内部例外を包み、プログラムID・関数名・SQL文・説明を保持して Logger に渡す。
	/// </summary>
	public class LZException : Exception
	{
		private string mstrPgID = "";
		private string mstrFuncName = "";
		private DateTime mdtErrDate = DateTime.Now;
		private string mstrSqlString = "";
		private string mstrDescription = "";
		private string mstrLogFilePre = "";

		/// <summary>
		/// 生成インスタンスを初期化する。
		/// </summary>
		public LZException() : base()
		{
		}

		/// <summary>
		/// 内部例外を包んで初期化する。
		/// </summary>
		/// <param name="innerException">内部例外</param>
		public LZException(Exception innerException) : base(innerException == null ? "" : innerException.Message, innerException)
		{
		}

		/// <summary>
		/// 関数名と内部例外で初期化する。
		/// </summary>
		/// <param name="funcName">関数名</param>
		/// <param name="innerException">内部例外</param>
		public LZException(string funcName, Exception innerException) : this(innerException)
		{
			mstrFuncName = funcName;
		}

		/// <summary>
		/// 関数名、SQL文と内部例外で初期化する。
		/// </summary>
		/// <param name="funcName">関数名</param>
		/// <param name="sqlString">SQL文</param>
		/// <param name="innerException">内部例外</param>
		public LZException(string funcName, string sqlString, Exception innerException) : this(funcName, innerException)
		{
			mstrSqlString = sqlString;
		}

		/// <summary>
		/// プログラムID
		/// </summary>
		public string PgID
		{
			get { return mstrPgID; }
			set { mstrPgID = value; }
		}

		/// <summary>
		/// 関数名
		/// </summary>
		public string FuncName
		{
			get { return mstrFuncName; }
			set { mstrFuncName = value; }
		}

		/// <summary>
		/// 発生日時（既定は生成時刻）
		/// </summary>
		public DateTime ErrDate
		{
			get { return mdtErrDate; }
			set { mdtErrDate = value; }
		}

		/// <summary>
		/// 実行したSQL文
		/// </summary>
		public string SqlString
		{
			get { return mstrSqlString; }
			set { mstrSqlString = value; }
		}

		/// <summary>
		/// 説明
		/// </summary>
		public string Description
		{
			get { return mstrDescription; }
			set { mstrDescription = value; }
		}

		/// <summary>
		/// 原因の例外（内部例外がなければ自身）。null にはならない。
		/// </summary>
		public Exception ExceptionObj
		{
			get { return InnerException != null ? InnerException : this; }
		}

		/// <summary>
		/// トレース（スタックトレース）
		/// </summary>
		public string TrackPath
		{
			get
			{
				string lstrTrace = StackTrace;
				if (InnerException != null && InnerException.StackTrace != null)
				{
					lstrTrace = InnerException.StackTrace + (lstrTrace == null ? "" : "\r\n" + lstrTrace);
				}
				return lstrTrace == null ? "" : lstrTrace;
			}
		}

		/// <summary>
		/// ログファイル名の接頭辞（空ならば Logger.Com_Log_Pre）
		/// </summary>
		public string LogFilePre
		{
			get { return mstrLogFilePre; }
			set { mstrLogFilePre = value; }
		}
	}
}
