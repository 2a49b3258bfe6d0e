/*
 * Holds process-wide static settings shared by the XML parsers and the startup code. These are the
 * server state, the server name, the log and mail settings, a fallback connection string, and a
 * synchronized table of connection pool definitions keyed by pool name. ServerXMLParser fills
 * these settings while it parses, and Application reads and changes the state.
 */
using System;
using System.Collections;
using com.drarono.server.config;
namespace com.drarono.server
{
	/// <summary>
	/// アプリケーション情報保留バス
	/// </summary>
	class ApplicationConfig
	{
		/// <summary>
		/// アプリケーションサーバー状態
		/// </summary>
		internal static AppServerStateEnum AppServerState = AppServerStateEnum.Stop;
		/// <summary>
		/// Set from the Server element's Name attribute, and left empty when that attribute is
		/// absent.
		/// </summary>
		public static System.String ServerName = "";
		
		//アプリケーションのログバス
		private static ServerLog soServerLog = new ServerLog();
		
		//アプリケーションのコネクションプルー集合の属性集合
		public static System.Collections.Hashtable ConnectionPools
		{
			set
			{
				ApplicationConfig.soConnectionPool = value;
			}
			
			get
			{
				return ApplicationConfig.soConnectionPool;
			}
			
		}
		/// <summary>
		/// Hashtable.Synchronized serializes the individual Add, Remove and indexer calls made
		/// through this table.
		/// </summary>
		private static System.Collections.Hashtable soConnectionPool = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		
		private static Mail moMail = new Mail();
		
		internal static Mail MailSetup
		{
			get
			{
				return moMail;
			}
			
			set
			{
				moMail = value;
			}
			
		}
		
		//アプリケーションのログバス
		internal static ServerLog ServerLogSetup
		{
			get
			{
				return soServerLog;
			}
			
			set
			{
				soServerLog = value;
			}
			
		}
		/// <summary>
		/// LogPath, Debug and Sql pass through to whichever ServerLog is current, so replacing
		/// ServerLogSetup changes what they return.
		/// </summary>
		public static System.String LogPath
		{
			
			get
			{
				return soServerLog.LogPath;
			}
			
			set
			{
				soServerLog.LogPath = value;
			}
			
		}
		public static System.String Debug
		{
			
			get
			{
				return soServerLog.Debug;
			}
			
			set
			{
				// Stores the value upper-cased, so "true" becomes "TRUE". A null value throws a
				// NullReferenceException at this point.
				soServerLog.Debug = value.ToUpper();
			}
			
		}
		public static System.String Sql
		{
			
			get
			{
				return soServerLog.Sql;
			}
			
			set
			{
				soServerLog.Sql = value.ToUpper();
			}
			
		}

        /// <summary>
        /// Used by ServerXMLParser when a pool element has no ConnectionString attribute. While it
        /// is empty, such a pool element fails to parse.
        /// </summary>
        internal static string JustInConnectionString = "";

		public ApplicationConfig()
		{
		}
		
		/// <summary>
		/// ADONETコネクションプルーを追加
		/// </summary>
		public static void  addConnectionPool(ADONETConnectionPool poADONETConnectionPool)
		{
			// A pool is added only when the pool and the table are non-null and its name is not
			// already a key. A second pool with the same name is dropped without an error, and the
			// first definition stays.
			try
			{
				//コネクションと存在しない時コネクションプルー属性を保留バスに追加
				if (poADONETConnectionPool != null)
					if (soConnectionPool != null)
						if (!soConnectionPool.ContainsKey(poADONETConnectionPool.ConnectionPoolName))
						{
							soConnectionPool.Add(poADONETConnectionPool.ConnectionPoolName, poADONETConnectionPool);
						}
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		/// <summary>
		/// データーベースコネクションプルーを削除
		/// </summary>
		public static void  removeConnectionPool(System.String ptConnectionPoolName)
		{
			try
			{
				// Removing a name that is not in the table does nothing.
				soConnectionPool.Remove(ptConnectionPoolName);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		/// <summary>
		/// データーベースコネクションプルーを取得
		/// </summary>
		public static ADONETConnectionPool getConnectionPool(System.String ptConnectionPoolName)
		{
			try
			{
				// An unknown name returns null rather than throwing.
				return (ADONETConnectionPool) soConnectionPool[ptConnectionPoolName];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
