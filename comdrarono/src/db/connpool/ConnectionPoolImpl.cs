/*
 * Keeps a growing list of Connection wrappers for one configured pool and lends them out through
 * their InUse flag. adonetConnectionPool must be set before initializePool or getConnection, which
 * read it directly. getConnection claims the first free entry under a lock on that entry; when
 * none is free it grows the list by CapacityIncrement up to MaxCapacity and searches again.
 * releaseConnection closes a returned connection and clears its flag, and emptyPool disposes the
 * underlying connections.
 */
using System.Data;
using System.Collections;
using System;

using com.drarono.db.sql;
using com.drarono.db.sql.impl;
using com.drarono.server.config;

using com.drarono.exception;


namespace com.drarono.db.connpool
{
	/// <summary>
	/// コネクションプールの実装クラスである。
	/// </summary>
	internal class ConnectionPoolImpl : ConnectionPool 
	{
		#region -- Constructor -- 
		/// <summary>
		/// 生成インスタンスを初期化する。
		/// </summary>
		public ConnectionPoolImpl()
		{
		}
		#endregion
		/// <summary>
		/// データベースコネクション情報
		/// </summary>
		protected ADONETConnectionPool soADONETConnectionPool;
		/// <summary>
		/// コネクションプール配列
		/// </summary>
		protected  System.Collections.ArrayList connPool = ArrayList.Synchronized(new ArrayList());


		/// <summary>
		/// コネクション内容を取得する。
		/// </summary>
		/// <returns>コネクション情報</returns>
		private Connection getIConnection(ADONETConnectionPool poADONETConnectionPool)
		{
			Connection loConnection;
			try 
			{
				// The configured DataBaseType picks the wrapper class; each gets the same
				// connection string and isolation level and is only constructed here, not opened.
				switch(poADONETConnectionPool.DataBaseType)
				{
					
					case(DBType.Oracle):
						loConnection =new ConnectionOracle(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					case(DBType.SQLServer):
						loConnection =new ConnectionSQLServer(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					case(DBType.OleDB):
						loConnection =new ConnectionOleDB(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					case(DBType.MySQL):
						loConnection =new ConnectionMySQL(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					case(DBType.PostgreSQL):
						loConnection =new ConnectionPostgreSQL(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					case(DBType.ODBC):
						loConnection =new ConnectionODBC(poADONETConnectionPool.ConnectionString,poADONETConnectionPool.DataBaseTransactionIsolationLevel);
						break;
					default:
						throw new Exception("データベースタイプをサポートできません。");
				}
				return loConnection;
			}
			catch(Exception e) 
			{ 
				// Every failure, an unsupported type included, is rethrown as an LZException whose
				// Description holds the connection string, so the configured string travels with
				// the error.
				LZException lpException = new LZException(e);
				lpException.Description=poADONETConnectionPool.ConnectionString;
				throw lpException;
			}	
		
		}
	
		public ADONETConnectionPool adonetConnectionPool
		{
			get{return this.soADONETConnectionPool;}
			set{this.soADONETConnectionPool=value;}
		}
		/// <summary>
		/// コネクションプール初期化処理を行う
		/// </summary>
		public void initializePool()
		{
			try
			{
				Connection lConnection;
				// Connections are created up front and added to the list.
				// With InitialCapacity 0, connPool stays empty.
				for(int i=0;i<soADONETConnectionPool.InitialCapacity;i++)
				{
					// Connections are only constructed here; none is opened until a borrower calls
					// openConnection.
					lConnection=this.getIConnection(this.soADONETConnectionPool);
					connPool.Add(lConnection);
				}
			}
			catch(System.Exception lpException)
			{
				throw lpException;
			}
		}

		/// <summary>
		/// コネクションプールからコネクションを解放する
		/// </summary>
		/// <param name="poConnection">対象DBコネクション</param>
		public void releaseConnection(Connection poConnection)
		{
			try
			{
				Connection lConnection;
				for(int i=0;i<connPool.Count;i++)
				{
					lConnection=(Connection)connPool[i];

					// Matches by Equals against the list entries; a connection that is not in this
					// pool's list is passed over without error.
					if(lConnection.Equals(poConnection))
					{
						// Closed before being marked free, so the next borrower starts from a
						// closed connection.
						if(lConnection.getConnectionState()!=ConnectionState.Closed)
						{
							lConnection.closeConnection();
						}
						lConnection.InUse=false;
						break;
					}
				}
			}
			catch(System.Exception lpException)
			{
				throw lpException;
			}
		}
		/// <summary>
		/// コネクションプールからコネクションを取得する
		/// </summary>
		public Connection getConnection()
		{
			Connection  loConnection;
			int  iEnd,i;
			bool lbreturn;
			try 
			{
				for(i=0;i<connPool.Count;i++)
				{
					loConnection=(Connection)connPool[i];
					lbreturn=false;
					// Locking the single entry makes the check of InUse and its setting one step
					// for concurrent getConnection calls, so two of them cannot claim the same
					// entry.
					lock(loConnection)
					{
						if(!loConnection.InUse)
						{
							loConnection.InUse=true;
							// A free entry may still be open, so it is closed before being handed
							// out.
							if(loConnection.getConnectionState()!=ConnectionState.Closed)
							{
								loConnection.closeConnection();
							}
							lbreturn=true;
						}
					}
					if(lbreturn)
					{
						return loConnection;
					}
				}
				// Growth runs under the list's lock so concurrent callers cannot both add entries
				// past MaxCapacity.
				lock(connPool.SyncRoot)
				{
					// When the list already holds MaxCapacity entries and the scan found none
					// free, the request fails at once instead of waiting.
					if(connPool.Count>=soADONETConnectionPool.MaxCapacity)
					{
						throw new Exception("最大コネクション接続数「"+soADONETConnectionPool.MaxCapacity+"」を超えました。");
					}
					//追加
					if((connPool.Count+soADONETConnectionPool.CapacityIncrement)>soADONETConnectionPool.MaxCapacity)
					{
						// Example: Count 8, CapacityIncrement 5 and MaxCapacity 10 give iEnd 10,
						// so two entries are added; with MaxCapacity 20, iEnd is 13 and five are
						// added.
						iEnd=soADONETConnectionPool.MaxCapacity;
					}
					else
					{
						iEnd=connPool.Count+soADONETConnectionPool.CapacityIncrement;
					}
					for(i=connPool.Count;i<iEnd;i++)
					{
						loConnection=getIConnection(this.soADONETConnectionPool);
						connPool.Add(loConnection);
					}
				}
				// The search restarts from the first entry; if other threads take the new entries
				// first, the call grows the list again until MaxCapacity ends it with the
				// exception above.
				return getConnection();
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}

		/// <summary>
		/// コネクションプールを削除する
		/// </summary>
		public void emptyPool()
		{
			
			try
			{
				Connection lConnection;
				for(int i=0;i<connPool.Count;i++)
				{
					lConnection=(Connection)connPool[i];
					// Disposes every wrapped connection but leaves the entries in the list with
					// their InUse flags unchanged.
					lConnection.emptyConnection();
				}
			}
			catch(System.Exception lpException)
			{
				throw lpException;
			}
		}
		
		/// <summary>
		/// 使用中のコネクション数を取得する
		/// </summary>
		/// <returns>使用中のコネクション数</returns>
		public int getConnectionInUseCount()
		{
			Connection  loConnection;
			int iConnectionInUseCount=0;
			try 
			{
				for(int i=0;i<connPool.Count;i++)
				{
					loConnection=(Connection)connPool[i];
					// Counts entries flagged in use at the moment of the scan; the count can
					// change while the scan runs.
					if(loConnection.InUse)
					{
						iConnectionInUseCount++;
					}
				}
				return iConnectionInUseCount;
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}
		
	}

	/// <summary>
	/// コネクションプールの実装クラスである。(MySQL)
	/// </summary>
	internal class ConnectionPoolMySQL : ConnectionPoolImpl {  public ConnectionPoolMySQL() {} }

	/// <summary>
	/// コネクションプールの実装クラスである。(ODBC)
	/// </summary>
	internal class ConnectionPoolODBC : ConnectionPoolImpl {  public ConnectionPoolODBC() {} }

	/// <summary>
	/// コネクションクラスである。(OleDB)
	/// </summary>
	internal class ConnectionPoolOleDB : ConnectionPoolImpl {  public ConnectionPoolOleDB() {} }

	/// <summary>
	/// コネクションクラスである。(Oracle)
	/// </summary>
	internal class ConnectionPoolOracle : ConnectionPoolImpl {  public ConnectionPoolOracle() {} }

	/// <summary>
	/// コネクションクラスである。(PostgreSQL)
	/// </summary>
	internal class ConnectionPoolPostgreSQL : ConnectionPoolImpl {  public ConnectionPoolPostgreSQL() {} }

	/// <summary>
	///コネクションクラスである。(SQLServer)
	/// </summary>
	internal class ConnectionPoolSQLServer : ConnectionPoolImpl { public ConnectionPoolSQLServer() {} }
}
