/*
 * Keeps one process-wide table of named connection pools and sends each get, release, count and
 * empty call to the pool registered under the given name. initConnectionPool builds the table from
 * ApplicationConfig.ConnectionPools, creating and initializing a ConnectionPoolImpl for each
 * configured ADONETConnectionPool, so it has to run before any lookup. Every other method reads
 * the shared static Hashtable. An unknown name gives null from the Hashtable indexer, and the call
 * that follows then throws NullReferenceException. Every catch block rethrows the caught exception
 * unchanged.
 */
using System;
using System.Runtime;
using System.Collections;

using com.drarono.db.sql;
using com.drarono.db.sql.impl;
using com.drarono.server.config;
using com.drarono.server;

using com.drarono.exception;

namespace com.drarono.db.connpool
{
	/// <summary>
	/// DBコンネクションプールのファクトリクラスである。
	/// </summary>
	internal class ConnectionFactory
	{
		#region -- constructor -- 
		#endregion
		/// <summary>
		/// Calling this a second time without emptying first makes Hashtable.Add throw
		/// ArgumentException for a pool name already present.
		/// </summary>
		public static void initConnectionPool()
		{
			try
			{
				//コネクションプールリスト：ハッシュ格納（key：プールの名称
				ADONETConnectionPool loADONETConnectionPool;
				ConnectionPool lConnectionPool;

				System.Collections.ICollection loConnectionPools=ApplicationConfig.ConnectionPools.Keys;
				foreach(string lpoConnetionPoolName in loConnectionPools)
				{
					loADONETConnectionPool = (ADONETConnectionPool)ApplicationConfig.ConnectionPools[lpoConnetionPoolName];
					lConnectionPool = new ConnectionPoolImpl();
					lConnectionPool.adonetConnectionPool =loADONETConnectionPool;
					lConnectionPool.initializePool();
					// The pool is registered under its own ConnectionPoolName, not under the
					// configuration key it was read from.
					soConnectionPool.Add(loADONETConnectionPool.ConnectionPoolName,lConnectionPool);
				}
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}

		/// <summary>
		/// コネクションプールからコネクションを解放する
		/// </summary>
		/// <param name="ptConnectionPoolName">コネクションプール名称</param>
		/// <param name="poConnection">コネクション情報</param>
		public static void releaseConnection(string ptConnectionPoolName,Connection poConnection)
		{
			try
			{
				ConnectionPool lConnectionPool;
				lConnectionPool = (ConnectionPool)soConnectionPool[ptConnectionPoolName];
				lConnectionPool.releaseConnection(poConnection);
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}

		/// <summary>
		/// 指定されたコネクションプールの全てのコネクションを削除する
		/// </summary>
		/// <param name="ptConnectionPoolName">コネクションプール名称</param>
		public static void emptyPool(string ptConnectionPoolName)
		{
			try
			{
				ConnectionPool lConnectionPool;
				lConnectionPool = (ConnectionPool)soConnectionPool[ptConnectionPoolName];
				lConnectionPool.emptyPool();
				// After the entry is removed, later lookups of this name get null until
				// initConnectionPool adds it again.
				soConnectionPool.Remove(ptConnectionPoolName);
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}

		/// <summary>
		/// 全てのコネクションプールの全てのコネクションを削除する
		/// </summary>
		public static void emptyPool()
		{
			try
			{
					ConnectionPool lConnectionPool;
					System.Collections.ICollection loConnectionPools=ApplicationConfig.ConnectionPools.Keys;
					if(loConnectionPools!=null)
					{
						foreach(string lpoConnetionPoolName in loConnectionPools)
						{
							// The lookup uses the configuration key. A key with no registered
							// pool, such as one already removed by emptyPool(name), returns null
							// and is skipped by the check below.
							lConnectionPool = (ConnectionPool)soConnectionPool[lpoConnetionPoolName];
							if(lConnectionPool!=null)
							{
								lConnectionPool.emptyPool();
							}
						}
					}
					// A fresh table drops every registration, including any pool the loop above
					// did not reach.
					soConnectionPool=new Hashtable();

				
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}
		/// <summary>
		/// コネクションプールからコネクションを取得する
		/// </summary>
		/// <param name="ptConnectionPoolName">コネクションプール名称</param>
		public static Connection getConnectionInPool(string ptConnectionPoolName)
		{
			try
			{
				ConnectionPool lConnectionPool;
				lConnectionPool = (ConnectionPool)soConnectionPool[ptConnectionPoolName];
				// The connection comes from the selected pool and is handed back through
				// releaseConnection under the same pool name.
				return lConnectionPool.getConnection();
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}

		/// <summary>
		/// 使用中のコネクション数を取得する
		/// </summary>
		/// <param name="ptConnectionPoolName">コネクションプール名称</param>
		/// <returns>使用中のコネクション数</returns>
		public static int getConnectionInUseCount(string ptConnectionPoolName)
		{
			try
			{
				ConnectionPool lConnectionPool;
				lConnectionPool = (ConnectionPool)soConnectionPool[ptConnectionPoolName];
				return lConnectionPool.getConnectionInUseCount();
			}
			catch(System.Exception lpoException)
			{
				throw lpoException;
			}
		}
		//コネクションプールリスト：ハッシュ格納（key：プールの名称
		private static Hashtable soConnectionPool = new Hashtable();
	}
}
