/*
 * Runs SQL text and stored procedures on one pooled connection held per instance. A caller opens
 * the connection, may set Transaction to Begin, queues parameters, runs commands, then commits or
 * rolls back and closes. createCommand ties each command to the current transaction and consumes
 * the queued parameters. Results come back as a filled DataSet, a provider reader, a wrapped
 * DataReader or an affected-row count, and the last command is kept so its parameter values can be
 * read afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

using com.drarono.db.sql;
using com.drarono.db.connpool;
using com.drarono.server;
using com.drarono.server.config;

namespace com.drarono.db
{
	/// <summary>
	/// コネクションプールを使うDB実行処理の実装クラスである。
	/// openConnection でプールからコネクションを借り、closeConnection でプールへ返す。
	/// </summary>
	internal class DBExeImpl : DBExe
	{
		/// <summary>
		/// コネクションプール名称
		/// </summary>
		private string mstrPoolName;

		/// <summary>
		/// 借りているコネクション
		/// </summary>
		private Connection moConnection = null;

		/// <summary>
		/// 実行中のトランザクション
		/// </summary>
		private DbTransaction moTransaction = null;

		/// <summary>
		/// 次に実行するコマンドのパラメータ
		/// </summary>
		private ArrayList moParameters = new ArrayList();

		/// <summary>
		/// 最後に実行したコマンド（出力パラメータ値の取得用）
		/// </summary>
		private DbCommand moLastCommand = null;

		/// <summary>
		/// コネクションプール名称で初期化する。
		/// </summary>
		/// <param name="connectionPoolName">コネクションプール名称</param>
		public DBExeImpl(string connectionPoolName)
		{
			mstrPoolName = connectionPoolName;
		}

		/// <summary>
		/// プールからコネクションを借りてオープンする。
		/// </summary>
		public void openConnection()
		{
			// Reuses a connection already held, so calling openConnection twice does not borrow a
			// second one.
			if (moConnection == null)
			{
				moConnection = ConnectionFactory.getConnectionInPool(mstrPoolName);
			}
			try
			{
				moConnection.openConnection();
			}
			catch
			{
				// On failure the connection is handed back and the field cleared, so a failed open
				// keeps nothing borrowed; throw; keeps the original stack trace.
				closeConnection();
				throw;
			}
		}

		/// <summary>
		/// コネクションをクローズしてプールに返す。
		/// </summary>
		public void closeConnection()
		{
			if (moConnection != null)
			{
				ConnectionFactory.releaseConnection(mstrPoolName, moConnection);
				moConnection = null;
			}
			// The transaction reference is cleared without commit or rollback, so finish it
			// through Transaction before closing.
			moTransaction = null;
		}

		/// <summary>
		/// コマンドを作成する（パラメータとトランザクションを付ける）。
		/// </summary>
		private DbCommand createCommand(string commandText, CommandType commandType)
		{
			// Commands need a borrowed connection; running anything before openConnection or after
			// closeConnection throws here.
			if (moConnection == null)
			{
				throw new Exception("コネクションがオープンされていません。");
			}
			DbCommand loCommand = ((DbConnection)moConnection.getConnection()).CreateCommand();
			loCommand.CommandText = commandText;
			loCommand.CommandType = commandType;
			loCommand.Transaction = moTransaction;
			// The timeout comes from the configuration entry with the same pool name; when there
			// is none, the provider default stays.
			ADONETConnectionPool loPool = (ADONETConnectionPool)ApplicationConfig.ConnectionPools[mstrPoolName];
			if (loPool != null)
			{
				loCommand.CommandTimeout = loPool.CommandTimeOut;
			}
			foreach (DbParameter loParameter in moParameters)
			{
				loCommand.Parameters.Add(loParameter);
			}
			// Parameters belong to one command only: the list is replaced once they are attached,
			// so addParameter must be called again before the next command.
			moParameters = new ArrayList();
			// Kept so getCommandParameterValue can read output values after this command runs.
			moLastCommand = loCommand;
			return loCommand;
		}

		/// <summary>
		/// リーダーの全結果をデータセットに読み込む。
		/// </summary>
		private DataSet fillDataSet(DbCommand command)
		{
			DataSet loDataSet = new DataSet();
			using (DbDataReader loReader = command.ExecuteReader())
			{
				int i = 0;
				do
				{
					// Tables are named Table, Table1, Table2 in result order; a batch with two
					// SELECTs yields Table and Table1. A result with no columns still adds an
					// empty table.
					DataTable loTable = new DataTable(i == 0 ? "Table" : "Table" + i);
					for (int j = 0; j < loReader.FieldCount; j++)
					{
						loTable.Columns.Add(loReader.GetName(j), loReader.GetFieldType(j));
					}
					// One array serves every row; Rows.Add copies the values into a new DataRow,
					// so the array can be refilled for the next row.
					object[] loValues = new object[loReader.FieldCount];
					while (loReader.Read())
					{
						loReader.GetValues(loValues);
						loTable.Rows.Add(loValues);
					}
					// Marks the loaded rows Unchanged so the DataSet does not report them as new
					// rows.
					loTable.AcceptChanges();
					loDataSet.Tables.Add(loTable);
					i++;
				} while (loReader.NextResult());
			}
			return loDataSet;
		}

		public MarshalByRefObject getDataReader(String sqlStr)
		{
			// The reader is returned open and occupies the connection until the caller closes it.
			return createCommand(sqlStr, CommandType.Text).ExecuteReader();
		}

		public DataSet getDataSet(String sqlStr)
		{
			return fillDataSet(createCommand(sqlStr, CommandType.Text));
		}

		public int executeUpdate(String sqlStr)
		{
			return createCommand(sqlStr, CommandType.Text).ExecuteNonQuery();
		}

		/// <summary>
		/// 次に実行するコマンドのパラメータ（プロバイダの DbParameter）を追加する。
		/// </summary>
		public void addParameter(MarshalByRefObject commandParameter)
		{
			// The object must be the provider's own DbParameter; anything else fails the cast here
			// rather than at execution.
			moParameters.Add((DbParameter)commandParameter);
		}

		public MarshalByRefObject getDataReaderSP(String storedProcedureName)
		{
			return createCommand(storedProcedureName, CommandType.StoredProcedure).ExecuteReader();
		}

		public DataSet getDataSetSP(String storedProcedureName)
		{
			return fillDataSet(createCommand(storedProcedureName, CommandType.StoredProcedure));
		}

		public int executeUpdateSP(String storedProcedureName)
		{
			return createCommand(storedProcedureName, CommandType.StoredProcedure).ExecuteNonQuery();
		}

		/// <summary>
		/// 最後に実行したコマンドのパラメータ値（出力パラメータ等）を取得する。
		/// </summary>
		public Object getCommandParameterValue(String parameterName)
		{
			if (moLastCommand == null)
			{
				return null;
			}
			// Looks the name up among the last command's parameters; null is returned only when no
			// command has been created yet.
			return moLastCommand.Parameters[parameterName].Value;
		}

		/// <summary>
		/// トランザクションを開始・コミット・ロールバックする。
		/// </summary>
		public TransactionFlag Transaction
		{
			set
			{
				// Begin asks the wrapped connection for a transaction at its configured isolation
				// level; Commit and RollBack end it and clear the field, so later commands run
				// outside a transaction.
				switch (value)
				{
					case TransactionFlag.Begin:
						moTransaction = (DbTransaction)moConnection.BeginTransaction();
						break;
					case TransactionFlag.Commit:
						moTransaction.Commit();
						moTransaction = null;
						break;
					case TransactionFlag.RollBack:
						moTransaction.Rollback();
						moTransaction = null;
						break;
				}
			}
		}

		public DataReader getStdDataReader(String sqlStr)
		{
			// Same command as getDataReader, but wrapped in DataReaderImpl so callers get the
			// framework's DataReader type instead of the provider's.
			return new DataReaderImpl(createCommand(sqlStr, CommandType.Text).ExecuteReader());
		}

		public DataReader getStdDataReaderSP(String storedProcedureName)
		{
			return new DataReaderImpl(createCommand(storedProcedureName, CommandType.StoredProcedure).ExecuteReader());
		}
	}
}
