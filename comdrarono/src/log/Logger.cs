/*
 * Formats log entries and appends them to a daily file under ApplicationConfig.LogPath through one
 * shared FileIO instance. Entries come from a LoggerVO in a fixed bracketed layout, from a
 * configured template whose %...% tokens are filled from an LZException, or from raw text. Every
 * write locks mobjFileIO and happens only when ServerLogSetup.Enable is exactly "TRUE". Any
 * failure is sent to the event log by EventLogOutput and then rethrown.
 */
using System;
using System.Text;
using com.drarono.io.file;
using com.drarono.server;

namespace com.drarono.log
{
	/// <summary>
	/// Create log file
	/// </summary>
	public class Logger
	{
		//ハンドリング名
		public  const string LogHandling_NAME = "LogHandling_NAME_21738940712653478127340283740173847020374";
		/// <summary>
		/// Shared writer for every method here. Locking on it serialises appends within the
		/// process, and FileIO's own lock on this same object is simply re-entered.
		/// </summary>
		public static com.drarono.io.file.FileIO mobjFileIO = new FileIO();
		/// <summary>
		/// Fallback file prefix for getLogPath; being static, one value applies to every caller and
		/// thread.
		/// </summary>
		private static string mstrCom_Log_Pre = "";
		public static string Com_Log_Pre{
			get{
				return mstrCom_Log_Pre;
			}
			set{
				mstrCom_Log_Pre = value;
			}
		}

		public Logger()
		{
		}

		/// <summary>
		/// ログPath取得
		/// </summary>
		internal static string getLogPath(string logFilePre)
		{
			// When the prefix is null or empty, Com_Log_Pre is used instead, so the name has no
			// prefix at all if that is empty too.
			if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(logFilePre))
			{
				logFilePre = Com_Log_Pre;
			}

			// The path is plain concatenation, so LogPath must end with a separator: LogPath
			// "logs/" and prefix "web" give "logs/web" plus the eight-digit date and ".log".
			if(com.drarono.util.FileUtil.IsDirExist(ApplicationConfig.LogPath))
			{
				return com.drarono.server.ApplicationConfig.LogPath + logFilePre + getLogFileName();
			}
			else
			{
				//ディレクトリ作成
				com.drarono.util.FileUtil.createDirectory(ApplicationConfig.LogPath);
				// Same result as above, but the missing directory is created first so the
				// following append does not fail on it.
				return com.drarono.server.ApplicationConfig.LogPath + logFilePre + getLogFileName();
			}


		}
		
		/// <summary>
		///ログファイルを取得する
		/// </summary>
		internal static string getLogFileName()
		{
			// The name follows the local date on each call, so entries roll into a new file at
			// midnight without any stored state.
			return com.drarono.util.DateTimeUtil.convertDateTime(System.DateTime.Now, "yyyyMMdd") + ".log";
		}

		
		/// <summary>
		/// LoggerVoWrapper の内容で、ログファイルに出力する
		/// </summary>
		internal static void outLogger(string logpath , LoggerVO poLoggerVO)
		{
			StringBuilder lstrBuf = new StringBuilder();

			// A null poLoggerVO fails at the first field access and goes through the catch below
			// like any write failure.
			try
			{
				// The entry is a header line, an exception line and a blank line. The header
				// starts with #### and the bracketed ErrDate, and each optional field is added
				// only when it is not blank after Trim.
				lstrBuf.Append("####");
				lstrBuf.Append("<" + poLoggerVO.ErrDate + "> ");

				if(poLoggerVO.PgID != null && poLoggerVO.PgID.Trim().Length != 0)
				{
					lstrBuf.Append("<" + poLoggerVO.PgID + "> ");
				}			

				if(poLoggerVO.FuncName != null && poLoggerVO.FuncName.Trim().Length != 0)
				{
					lstrBuf.Append("<" + poLoggerVO.FuncName + "> ");
				}

				if(poLoggerVO.Description != null && poLoggerVO.Description.Trim().Length != 0)
				{
					lstrBuf.Append("<" + poLoggerVO.Description + "> ");
				}
			
				if(poLoggerVO.SqlString != null && poLoggerVO.SqlString.Trim().Length != 0)
				{
					lstrBuf.Append("<" + poLoggerVO.SqlString + "> " + "\r\n");
				}
				else
				{
					lstrBuf.Append("\r\n");
				}

				// A LoggerVO's default ExceptionObj has an empty message, so this line is skipped
				// unless the caller set an exception. A bare line break is written in its place.
				if(poLoggerVO.ExceptionObj != null && poLoggerVO.ExceptionObj.Message.Trim().Length != 0 )
				{
					lstrBuf.Append("<" + poLoggerVO.ExceptionObj.ToString() + "> " + "\r\n");
				}
				else
				{
					lstrBuf.Append("\r\n");
				}

				lstrBuf.Append("\r\n");
				lstrBuf.Append("");

				lock(mobjFileIO)
				{
					// The comparison is exact and case-sensitive, so "true" turns writing off.
					// logpath is used as given, not built by getLogPath.
					if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
					{
						// Appends with Encoding.Default and retries sharing violations. If every
						// retry fails, the entry is printed to the console instead of throwing.
						mobjFileIO.OStringFileDefault(logpath, lstrBuf.ToString(), System.IO.FileMode.Append);
					}
				}			
			}
			catch(Exception ex)
			{
				//イベントログ記録
				EventLogOutput(ex);

				//例外再Throw
				throw;
			}
			finally
			{

			}

		}


		/// <summary>
		/// Loggerに書く
		/// </summary>
		/// <param name="logName">設定ファイルに定義したログハンドリング名</param>
		/// <param name="poLZException">LZException log object</param>
		public static void writeLogger(String logName, com.drarono.exception.LZException poLZException)
		{			
			String lstrSrcContent = "";
			try
			{
				// A null or blank logName writes nothing and raises nothing. A null poLZException
				// is not checked here and fails at the first field access.
				if(logName != null && logName.Trim().Length != 0)
				{
					//ログ設定設定ファイルから、読め込む
					lstrSrcContent = com.drarono.server.LogConfig.getLog(logName);
					//%PgID%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.PgID,LogCommand.PgID.ToUpper());
					// Each token is first turned into its all-caps form, so the case-sensitive
					// second Replace matches both spellings: "%PgID%" becomes "%PGID%", and then
					// the PgID value.
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.PgID.ToUpper(),poLZException.PgID);
					//%FuncName%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.FuncName,LogCommand.FuncName.ToUpper());
					// Replacements run in sequence over the growing string, so a value inserted
					// earlier that contains a later token is substituted too. For example, a PgID
					// holding "%Description%" ends up showing the description text.
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.FuncName.ToUpper(),poLZException.FuncName);
					//%ErrDate%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ErrDate,LogCommand.ErrDate.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ErrDate.ToUpper(),poLZException.ErrDate.ToString());
					//%SqlString%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.SqlString,LogCommand.SqlString.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.SqlString.ToUpper(),poLZException.SqlString);
					//%Description%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.Description,LogCommand.Description.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.Description.ToUpper(),poLZException.Description);
					//%Exception%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ExceptionObj,LogCommand.ExceptionObj.ToUpper());
					// If ExceptionObj is null, this ToString call throws and nothing is written.
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ExceptionObj.ToUpper(),poLZException.ExceptionObj.ToString());
				
					//最後改行
					lstrSrcContent = lstrSrcContent.Trim() + "\r\n";

					//トレーパース
					lstrSrcContent =  lstrSrcContent + poLZException.TrackPath + "\r\n";

					//内容を入ってログファイルに書く
					lock(mobjFileIO)
					{
						// Trim removes whitespace around the filled template before one CRLF is
						// added, and TrackPath follows on its own line.
						if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
						{
							// The file prefix comes from the exception's LogFilePre, with
							// Com_Log_Pre as the fallback inside getLogPath.
							mobjFileIO.OStringFileDefault(getLogPath(poLZException.LogFilePre), lstrSrcContent.ToString(), System.IO.FileMode.Append);
						}
					}
				}
			}
			catch(Exception ex)
			{
				//イベントログ記録
				EventLogOutput(ex);

				//例外Throw
				throw ex;
			}
			finally
			{

			}

		}

		/// <summary>
		/// Loggerに書く
		/// </summary>
		/// <param name="poLZException">LZException log object</param>
		public static void writeLogger(com.drarono.exception.LZException poLZException)
		{			
			String lstrSrcContent = "";
			try
			{
				// Fills the template the same way as the named overload, but uses LogConfig's
				// default template, and a null exception simply writes nothing.
				if(poLZException != null)
				{
					//ログ設定設定ファイルから、読め込む
					lstrSrcContent = com.drarono.server.LogConfig.getLog();
					//%PgID%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.PgID,LogCommand.PgID.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.PgID.ToUpper(),poLZException.PgID);
					//%FuncName%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.FuncName,LogCommand.FuncName.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.FuncName.ToUpper(),poLZException.FuncName);
					//%ErrDate%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ErrDate,LogCommand.ErrDate.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ErrDate.ToUpper(),poLZException.ErrDate.ToString());
					//%SqlString%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.SqlString,LogCommand.SqlString.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.SqlString.ToUpper(),poLZException.SqlString);
					//%Description%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.Description,LogCommand.Description.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.Description.ToUpper(),poLZException.Description);
					//%Exception%
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ExceptionObj,LogCommand.ExceptionObj.ToUpper());
					lstrSrcContent = lstrSrcContent.Replace(LogCommand.ExceptionObj.ToUpper(),poLZException.ExceptionObj.ToString());
				
					//最後改行
					lstrSrcContent = lstrSrcContent.Trim() + "\r\n";

					//トレーパース
					lstrSrcContent =  lstrSrcContent + poLZException.TrackPath + "\r\n";

					//内容を入ってログファイルに書く
					lock(mobjFileIO)
					{
						if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
						{
							mobjFileIO.OStringFileDefault(getLogPath(poLZException.LogFilePre), lstrSrcContent.ToString(), System.IO.FileMode.Append);
						}
					}
				}
			}
			catch(Exception ex)
			{
				//イベントログ記録
				EventLogOutput(ex);

				//例外Throw
				throw ex;
			}
			finally
			{

			}		
		}

		/// <summary>
		/// Loggerに書く
		/// </summary>
		/// <param name="logContent">ログ内容</param>
		/// <returns></returns>
		internal static void writeLogger(string logContent)
		{
			try
			{
				// Raw text is written only when Debug is "TRUE", unlike the template overloads,
				// and a null logContent is skipped.
				if(com.drarono.server.ApplicationConfig.Debug == "TRUE" && logContent != null)
				{
					//ログファイルを入る
					lock(mobjFileIO)
					{
						if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
						{
							mobjFileIO.OStringFileDefault(getLogPath(""), logContent, System.IO.FileMode.Append);
						}
					}
				}
			}
			catch(Exception ex)
			{
				//イベントログ記録
				EventLogOutput(ex);

				//例外との伝達
				throw ex;
			}
			finally
			{

			}
		}

		/// <summary>
		/// Loggerに書く
		/// </summary>
		/// <param name="logFilePre"></param>
		/// <param name="logContent">ログ内容</param>
		/// <returns></returns>
		public static void writeLogger(string logFilePre, string logContent)
		{
			try
			{
				// Same Debug and null gating as the one-argument overload, but the caller chooses
				// the file prefix.
				if(com.drarono.server.ApplicationConfig.Debug == "TRUE" && logContent != null)
				{
					//ログファイルを入る
					lock(mobjFileIO)
					{
						if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
						{
							mobjFileIO.OStringFileDefault(getLogPath(logFilePre), logContent, System.IO.FileMode.Append);
						}
					}
				}
			}
			catch(Exception ex)
			{
				//イベントログ記録
				EventLogOutput(ex);

				//例外との伝達
				throw ex;
			}
			finally
			{

			}
		}

		/// <summary>
		/// ログファイルを出力する
		/// </summary>
		/// <param name="logContent"></param>
		/// <returns></returns>
		internal static void outLogger(string logContent)
		{
			try
			{
				//ログファイルを入る
				lock(mobjFileIO)
				{
					// Unlike writeLogger(string), this checks neither Debug nor null, so it writes
					// whenever logging is enabled.
					if(com.drarono.server.ApplicationConfig.ServerLogSetup.Enable == "TRUE")
					{
						mobjFileIO.OStringFileDefault(getLogPath(""), logContent, System.IO.FileMode.Append);
					}
				}
			}
			catch(Exception ex)
			{

				//イベントログ記録
				EventLogOutput(ex);

				//例外との伝達
				throw ex;
			}
			finally
			{

			}
		}

		/// <summary>
		/// Output EventLog file
		/// </summary>
		/// <param name="ex"></param>
		internal static void EventLogOutput(System.Exception ex)
		{
			//イベントログ記録
					
			try
			{		
				// Any failure of the event-log write is swallowed, so the caller's original
				// exception is the one that propagates.
				com.drarono.util.EventLogUtil.AddEvent(ex.Message, ex.Source, "localhost", ex.StackTrace, System.Diagnostics.EventLogEntryType.Error);
			}
			catch
			{
			}
		}

	}

	/// <summary>
	/// WrapでLoggerに書く可変値のクラス
	/// </summary>
	public class LoggerVO
	{
		/// <summary>
		/// These defaults keep ToString and outLogger from meeting nulls when nothing is set: the
		/// strings start empty and the exception has an empty message.
		/// </summary>
		private string stPgID = "";
		private string stFuncName = "";
		/// <summary>
		/// The timestamp is the moment the object was created, unless ErrDate is set later.
		/// </summary>
		private DateTime soErrDate = System.DateTime.Now;
		private string stSqlString = "";
		private string stDescription = "";
		private Exception soExceptionObj = new System.Exception("");

		public LoggerVO()
		{
		}

		///<summary>
		/// StringBuilderに変換する
		///</summary>
		public override string ToString()
		{
			// Writes one labelled line per field in a fixed order and ends with a blank line.
			// Unlike outLogger, it prints every field even when the value is blank.
			StringBuilder lstrLoggerContent = new StringBuilder();
			string lstrValue_Confirm = "";

			try
			{
				//PgID
				if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(stPgID))
				{
					lstrValue_Confirm = "";
				}
				else
				{
					lstrValue_Confirm = stPgID;
				}

				lstrLoggerContent.Append("プログラムID(PgID):" + lstrValue_Confirm + "\r\n");

				//FuncName
				if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(stFuncName))
				{
					lstrValue_Confirm = "";
				}
				else
				{
					lstrValue_Confirm = stFuncName;
				}
				lstrLoggerContent.Append("関数、プロシージャ名(FuncName):" + lstrValue_Confirm + "\r\n");

				//ErrDate
				lstrLoggerContent.Append("エラー日時(ErrDate):" + soErrDate + "\r\n");

				//SqlString
				if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(stSqlString))
				{
					lstrValue_Confirm = "";
				}
				else
				{
					lstrValue_Confirm =	stSqlString;
				}
				lstrLoggerContent.Append("SQLスクリプト(SqlString):" + lstrValue_Confirm + "\r\n");

				//Description
				if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(stDescription))
				{
					lstrValue_Confirm = "";
				}
				else
				{
					lstrValue_Confirm =	stDescription;
				}
				lstrLoggerContent.Append("デスクリプション(Description):" + lstrValue_Confirm + "\r\n");

				//ExceptionObj
				if(soExceptionObj == null)
				{
					lstrValue_Confirm = "";
				}
				else
				{
					lstrValue_Confirm =	soExceptionObj.ToString();
				}
				lstrLoggerContent.Append("例外オブジェクト(Exception):" + lstrValue_Confirm + "\r\n");

				//Eのエンド行
				lstrLoggerContent.Append("\r\n");


				//出力
				return lstrLoggerContent.ToString();
			
			}
			catch(Exception ex)
			{
				//例外との伝達
				throw ex;
			}
			finally
			{

			}


		}


		/// <summary>
		/// Setters store values as given, so null is possible. Both ToString and outLogger treat a
		/// null string like an empty one.
		/// </summary>
		public string PgID
		{
			set
			{
				this.stPgID = value;
			}
			get
			{
				return this.stPgID;
			}
		}
		public string FuncName
		{
			set
			{
				this.stFuncName = value;
			}
			get
			{
				return this.stFuncName;
			}
		}
	
		public DateTime ErrDate
		{
			set
			{
				this.soErrDate = value;
			}
			get
			{
				return this.soErrDate;
			}
		}

		public string SqlString
		{
			set
			{
				this.stSqlString = value;
			}
			get
			{
				return this.stSqlString;
			}
		}
		public string Description
		{
			set
			{
				this.stDescription = value;
			}
			get
			{
				return this.stDescription;
			}
		}
		public Exception ExceptionObj
		{
			set
			{
				this.soExceptionObj = value;
			}
			get
			{
				return this.soExceptionObj;
			}
		}

	}
}
