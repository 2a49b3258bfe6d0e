/*
 * Drives the application server's lifecycle through the shared state flag in ApplicationConfig.
 * startInit sets the state to Starting, reads the top-level XML file and the server, page, log and
 * custom files it names, creates the log handler, sets up the connection pools and sets the state
 * to Success. Any exception during startup sets the state to Failure, is written to the event log
 * and is rethrown. destroy sets the state to Suspend, empties the pools and resets the application
 * name list. checkApplicationServerState turns each listed state other than Success into a
 * StartUpException, so callers can gate work on a finished startup.
 */
using System;
using com.drarono.server.config;
using com.drarono.server.xml;
using com.drarono.db.connpool;
using com.drarono.util;
using com.drarono.exception;

namespace com.drarono.server
{
	/// <summary>
	/// アプリケーション操作クラス
	/// </summary>
	/// <remarks>
	/// アプリケーション開始メソッド startInit()
	/// アプリケーション終了メソッド destroy()
	/// </remarks>
	public class Application
	{
		/// <summary>
		/// Log folder in its unconverted form. The two-argument startInit replaces it before
		/// startup when given a non-empty path, and getAppServerLogPath converts it and appends the
		/// file name.
		/// </summary>
		internal static System.String AppServerLogPath = "/log/";
		const System.String AppServerLogFileName = "appserver.log";
		
		/// <summary>
		/// Assigned only inside startInit, after the XML files have parsed, so it stays null until
		/// startup gets that far.
		/// </summary>
		public static com.drarono.log.LogHandling moLogHandling;
		
		/// <summary>
		/// アプリケーション開始 
		/// </summary>
		/// <param name="configFile">アプリケーションの設定ファイル</param>
		/// <param name="appserverLogPath">アプリケーションのLOGフォルダー</param>
		/// <remarks>アプリケーション初期化処理,設定ファイルから設定情報を読み込む</remarks>
		public static void  startInit(System.String configFile, System.String appserverLogPath)
		{
			// A null or empty argument keeps the current folder, which is "/log/" unless it was
			// set earlier.
			if (!StringUtil.IsNullOrZeroLengthString(appserverLogPath))
			{
				AppServerLogPath = appserverLogPath;
			}
			startInit(configFile);
		}
		
		/// <summary>
		/// アプリケーション開始 
		/// </summary>
		/// <param name="configFile">アプリケーションの設定ファイル</param>
		/// <remarks>アプリケーション初期化処理,設定ファイルから設定情報を読み込む</remarks>
		public static void startInit(System.String configFile)
		{
			// The steps run in a fixed order: pool definitions are registered in ApplicationConfig
			// while xmlInit parses the server file, and the pool setup call comes after that.
			try
			{
				//アプリケーション起動中にします。
				ApplicationConfig.AppServerState = AppServerStateEnum.Starting;
				
				ApplicationLog("アプリケーションサーバーは起動しています。");
				
				//xml定義ファイルを読み込み
				xmlInit(configFile);
				
				ApplicationLog("XML起動ファイル初期化は成功しました。");
				
				moLogHandling = new com.drarono.log.LogHandling(com.drarono.log.Logger.writeLogger);
				
				//コネクションのセットアップ
				ConnectionFactory.initConnectionPool();
				
				ApplicationLog("アプリケーションサーバーは起動しました。");
				
				//アプリケーション起動成功
				ApplicationConfig.AppServerState = AppServerStateEnum.Success;
			}
			catch (LZException e)
			{
				//アプリケーション起動失敗
				ApplicationConfig.AppServerState = AppServerStateEnum.Failure;
				//EventLog
				EventLogUtil.AddEvent("アプリケーションサーバー起動失敗しました。\r\n" + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
				
				// Both catch blocks do the same work. The Failure state stays in place until a
				// later startInit changes it, so checkApplicationServerState keeps reporting the
				// failure.
				throw e;
			}
			catch (System.Exception e)
			{
				//アプリケーション起動失敗
				ApplicationConfig.AppServerState = AppServerStateEnum.Failure;
				//EventLog
				EventLogUtil.AddEvent("アプリケーションサーバー起動失敗しました。\r\n" + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
				throw e;
			}
		}
		
		/// <summary>
		/// アプリケーション終了
		/// </summary>
		/// <remarks>アプリケーション終了</remarks>
		public static void  destroy()
		{
			// The state becomes Suspend before the pool is emptied, so it stays Suspend even when
			// a later step throws.
			try
			{
				//アプリケーション起動を停止します。
				ApplicationConfig.AppServerState = AppServerStateEnum.Suspend;
				
				//コネクションプルーをクリア
				ConnectionFactory.emptyPool();
				
				//アプリケーションブロック 応用名称集合を削除
				com.drarono.framework.app.AppEnv.Names = new System.Collections.ArrayList();
			}
			catch (System.Exception e)
			{
				//Log
				EventLogUtil.AddEvent("アプリケーション終了\r\n" + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
				
				throw e;
			}
		}
		
		/// <summary>
		/// アプリケーションログバス取得
		/// </summary>
		/// <remarks>アプリケーションログバス取得</remarks>
		/// <returns>アプリケーションログバス</returns>
		private static System.String getAppServerLogPath()
		{
			// Creates the folder when it does not exist. With the default "/log/", the result is
			// the converted folder path followed by "appserver.log".
			System.String AppServerLogPathREAL = com.drarono.util.FileUtil.convertFilePath(AppServerLogPath);
			if (!com.drarono.util.FileUtil.IsDirExist(AppServerLogPathREAL))
			{
				com.drarono.util.FileUtil.createDirectory(AppServerLogPathREAL);
			}
			return AppServerLogPathREAL + AppServerLogFileName;
		}
		
		/// <summary>
		/// アプリケーション定義ファイルを読み取る
		/// </summary>
		/// <remarks>アプリケーション定義ファイルを読み取る</remarks>
		/// <param name="configFile">アプリケーションの設定ファイル</param>
		private static void  xmlInit(System.String configFile)
		{
			try
			{
				//総合ファイルを読み込み
				DraroNoXMLParser SEpsXMLParser = new DraroNoXMLParser();
				// The top-level parse fills the DraroNoConfig paths. Each later parser runs only
				// when its path is non-null and not blank, and the server file is parsed before
				// the page, log and custom files.
				SEpsXMLParser.parseXML(configFile);
				
				if ((DraroNoConfig.Server.Path != null) && (DraroNoConfig.Server.Path.ToString().Trim().Length != 0))
				{
					ServerXMLParser SpsXMLParser = new ServerXMLParser();
					SpsXMLParser.parseXML(DraroNoConfig.Server.Path);
				}
				
				if ((DraroNoConfig.Page.Path != null) && (DraroNoConfig.Page.Path.ToString().Trim().Length != 0))
				{
					PageXMLParser ppXMLParser = new PageXMLParser();
					ppXMLParser.parseXML(DraroNoConfig.Page.Path);
				}
				
				if ((DraroNoConfig.Log.Path != null) && (DraroNoConfig.Log.Path.ToString().Trim().Length != 0))
				{
					LogXMLParser lpXMLParser = new LogXMLParser();
					lpXMLParser.parseXML(DraroNoConfig.Log.Path);
				}
				
				if ((DraroNoConfig.CustomXML.Path != null) && (DraroNoConfig.CustomXML.Path.ToString().Trim().Length != 0))
				{
					CustomXMLParser cpXMLParser = new CustomXMLParser();
					cpXMLParser.parseXML(DraroNoConfig.CustomXML.Path);
				}
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		/// <summary>
		/// アプリケーションログ
		/// </summary>
		/// <remarks>アプリケーションログ</remarks>
		private static void  ApplicationLog(System.String msg)
		{
		}
		
		/// <summary>
		/// アプリケーション状態
		/// </summary>
		/// <remarks>アプリケーション起動失敗時ERRORHTMLを表示する</remarks>
		public static void  checkApplicationServerState()
		{
			// A state value outside the five cases falls through and returns the same way as
			// Success.
			switch (ApplicationConfig.AppServerState)
			{
				
				case com.drarono.server.AppServerStateEnum.Success: 
					return ;
				
				case com.drarono.server.AppServerStateEnum.Failure: 
					throw new com.drarono.exception.StartUpException("アプリケーションサーバー起動は失敗しました、IIS再起動してください。");
				
				case com.drarono.server.AppServerStateEnum.Starting: 
					throw new com.drarono.exception.StartUpException("アプリケーションサーバーは起動しています、少々お待ちください…");
				
				case com.drarono.server.AppServerStateEnum.Suspend: 
					throw new com.drarono.exception.StartUpException("アプリケーションサーバーはサスペンドしています。");
				
				case com.drarono.server.AppServerStateEnum.Stop: 
					throw new com.drarono.exception.StartUpException("アプリケーションサーバーは停止状態になっています、Application.startInit(configFile)を呼び出して起動してください。");
				}
			
			return ;
		}
	}
}
