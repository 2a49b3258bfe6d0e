// Oracle.DataAccess（ODP.NET）の代用品（スタンドイン）: 呼び出し側をコンパイルするための型だけを持つ。
// Oracle クライアントはここでは入手できないため、接続・実行はすべて「クライアント未インストール」の例外になる。
using System;
using System.Data;

namespace Oracle.DataAccess.Client
{
	internal class NoClient
	{
		internal static Exception Error()
		{
			return new InvalidOperationException("Oracle クライアントがインストールされていません。(Oracle client is not installed.)");
		}
	}

	public class OracleConnection
	{
		public string ConnectionString;
		public OracleConnection(string connectionString) { ConnectionString = connectionString; }
		/// <summary>
		/// Open always throws here, where ODP.NET opens a database connection; every other call
		/// that would need the server throws too, and only Close returns quietly.
		/// </summary>
		public void Open() { throw NoClient.Error(); }
		public void Close() { }
		public OracleTransaction BeginTransaction() { throw NoClient.Error(); }
	}

	public class OracleTransaction
	{
		public void Commit() { throw NoClient.Error(); }
		public void Rollback() { throw NoClient.Error(); }
	}

	public class OracleCommand
	{
		public OracleConnection Connection;
		public CommandType CommandType = CommandType.Text;
		public string CommandText;
		public int CommandTimeout = 30;
		public OracleCommand(string sql) { CommandText = sql; }
		public OracleDataReader ExecuteReader() { throw NoClient.Error(); }
		public int ExecuteNonQuery() { throw NoClient.Error(); }
	}

	public class OracleDataReader
	{
		public DataTable GetSchemaTable() { throw NoClient.Error(); }
	}

	public class OracleDataAdapter
	{
		public OracleCommand SelectCommand;
		public OracleDataAdapter() { }
		public OracleDataAdapter(string sql, OracleConnection conn) { SelectCommand = new OracleCommand(sql); SelectCommand.Connection = conn; }
		public int Fill(DataSet ds) { throw NoClient.Error(); }
		public int Update(DataSet ds) { throw NoClient.Error(); }
	}

	public class OracleCommandBuilder
	{
		public OracleCommandBuilder(OracleDataAdapter adapter) { }
	}
}
