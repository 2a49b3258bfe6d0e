/*
 * Wraps one provider DbConnection together with a stored isolation level and the InUse flag the
 * pool uses to lend it out. Subclasses only choose the provider connection class for a connection
 * string; every operation is shared here. The wrapper is created closed, closed again when
 * returned to the pool, and disposed only when the pool is emptied.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace com.drarono.db.sql.impl
{
	/// <summary>
	/// ADO.NETコネクションを一つ包むDBコネクションの共通実装である。
	/// プールはクローズ状態のコネクションを渡し、利用側がオープンする。
	/// </summary>
	internal abstract class ConnectionImpl : Connection
	{
		/// <summary>
		/// プロバイダのコネクション
		/// </summary>
		protected DbConnection moConnection;

		/// <summary>
		/// トランザクション密度
		/// </summary>
		protected TransactionIsolationLevel moIsolationLevel;

		/// <summary>
		/// Plain field with no locking of its own; the pool's getConnection reads and sets it
		/// inside a lock on this object.
		/// </summary>
		private bool mbInUse = false;

		/// <summary>
		/// プロバイダのコネクションを受けて初期化する（接続はしない）。
		/// </summary>
		/// <param name="connection">プロバイダのコネクション</param>
		/// <param name="isolationLevel">トランザクション密度</param>
		protected ConnectionImpl(DbConnection connection, TransactionIsolationLevel isolationLevel)
		{
			// The provider connection comes from the subclass and is not opened here, so
			// constructing the wrapper does not contact the database.
			moConnection = connection;
			moIsolationLevel = isolationLevel;
		}

		/// <summary>
		/// 使用中フラグ
		/// </summary>
		public bool InUse
		{
			get { return mbInUse; }
			set { mbInUse = value; }
		}

		/// <summary>
		/// プロバイダのコネクションを取得する。
		/// </summary>
		public Component getConnection()
		{
			// Returned as Component, so callers cast it to the provider type; DBExeImpl casts it
			// to DbConnection to create commands.
			return moConnection;
		}

		/// <summary>
		/// コネクション状態を取得する。
		/// </summary>
		public ConnectionState getConnectionState()
		{
			return moConnection.State;
		}

		/// <summary>
		/// コネクションをオープンする。
		/// </summary>
		public void openConnection()
		{
			// Skips Open when the connection is already open, so repeated calls add nothing; any
			// other state, Broken included, reaches Open.
			if (moConnection.State != ConnectionState.Open)
			{
				moConnection.Open();
			}
		}

		/// <summary>
		/// コネクションをクローズする。
		/// </summary>
		public void closeConnection()
		{
			// ADO.NET allows Close on a closed connection, so callers need not check the state
			// first.
			moConnection.Close();
		}

		/// <summary>
		/// コネクションを破棄する。
		/// </summary>
		public void emptyConnection()
		{
			// Closes before disposing so an open session is ended before the provider object is
			// released.
			moConnection.Close();
			moConnection.Dispose();
		}

		/// <summary>
		/// トランザクションを開始する（DBDefault はプロバイダの既定密度）。
		/// </summary>
		public MarshalByRefObject BeginTransaction()
		{
			// Maps the framework's isolation setting to ADO.NET's IsolationLevel, so ReadCommitted
			// calls BeginTransaction(IsolationLevel.ReadCommitted); any value not listed falls
			// through to the parameterless call. The DbTransaction is returned as
			// MarshalByRefObject and cast back by DBExeImpl.
			switch (moIsolationLevel)
			{
				case TransactionIsolationLevel.ReadCommitted:
					return moConnection.BeginTransaction(IsolationLevel.ReadCommitted);
				case TransactionIsolationLevel.ReadUncommitted:
					return moConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
				case TransactionIsolationLevel.RepeatableRead:
					return moConnection.BeginTransaction(IsolationLevel.RepeatableRead);
				case TransactionIsolationLevel.Serializable:
					return moConnection.BeginTransaction(IsolationLevel.Serializable);
				default:
					return moConnection.BeginTransaction();
			}
		}
	}

	/// <summary>
	/// コネクションクラスである。(SQLServer)
	/// </summary>
	internal class ConnectionSQLServer : ConnectionImpl { public ConnectionSQLServer(string connectionString, TransactionIsolationLevel isolationLevel) : base(new System.Data.SqlClient.SqlConnection(connectionString), isolationLevel) {} }

	/// <summary>
	/// コネクションクラスである。(Oracle)
	/// </summary>
	internal class ConnectionOracle : ConnectionImpl { public ConnectionOracle(string connectionString, TransactionIsolationLevel isolationLevel) : base(new System.Data.OracleClient.OracleConnection(connectionString), isolationLevel) {} }

	/// <summary>
	/// コネクションクラスである。(OleDB)
	/// </summary>
	internal class ConnectionOleDB : ConnectionImpl { public ConnectionOleDB(string connectionString, TransactionIsolationLevel isolationLevel) : base(new System.Data.OleDb.OleDbConnection(connectionString), isolationLevel) {} }

	/// <summary>
	/// コネクションクラスである。(MySQL)
	/// </summary>
	internal class ConnectionMySQL : ConnectionImpl { public ConnectionMySQL(string connectionString, TransactionIsolationLevel isolationLevel) : base(new MySql.Data.MySqlClient.MySqlConnection(connectionString), isolationLevel) {} }

	/// <summary>
	/// コネクションクラスである。(PostgreSQL)
	/// </summary>
	internal class ConnectionPostgreSQL : ConnectionImpl { public ConnectionPostgreSQL(string connectionString, TransactionIsolationLevel isolationLevel) : base(new Npgsql.NpgsqlConnection(connectionString), isolationLevel) {} }

	/// <summary>
	/// コネクションクラスである。(ODBC)
	/// </summary>
	internal class ConnectionODBC : ConnectionImpl { public ConnectionODBC(string connectionString, TransactionIsolationLevel isolationLevel) : base(new System.Data.Odbc.OdbcConnection(connectionString), isolationLevel) {} }
}
