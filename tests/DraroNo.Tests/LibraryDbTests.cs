// ライブラリ comdrarono の DB の仕事：プール（server.xml の ADONETConnectionPool）、DBExe / DataReader、トランザクション、
// DBMethodAction と ZOPool、VO からの SQL 文（SQLUtil）、SQL Server のメタ情報（DBMetaMSSQL、問い合わせまで）
using System;
using System.Data;
using System.Data.SqlClient;
using com.drarono.db;
using com.drarono.db.meta;
using com.drarono.db.oo;
using com.drarono.db.sql;
using com.drarono.exception;
using com.drarono.framework.action;
using com.drarono.server.monitor;
using com.drarono.util;
using com.drarono.util.sql;
using MySql.Data.MySqlClient;
using Npgsql;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>プールを使う業務クラス（DBMethodAction の呼び手）</summary>
	public class LibItemAction : DBMethodAction
	{
		/// <summary>
		/// moDBExe is inherited from the base action; setting it here binds every helper call of
		/// this action to the named pool from the server.xml that LibEnv writes.
		/// </summary>
		public LibItemAction(string pool) { moDBExe = DBExeFactory.getDBExe(pool); }

		/// <summary>ストアドプロシージャで pmin 以上の件数（出力パラメータ）と行を得る。</summary>
		public int CountFrom(int min, out DataSet rows)
		{
			// The finally block returns the connection to the pool even when the procedure call
			// throws; the test checks afterwards that nothing is left in use.
			openConnection();
			try
			{
				// MySQL names carry the @ prefix and must match the IN pmin and OUT pcnt of
				// lib_count; the output value can only be read after getDataSetSP has run the
				// procedure. With ids 1, 2 and 3 in the table and min 2, pcnt is 2 and the rows
				// are 2 and 3.
				addCommandParameter(new MySqlParameter("@pmin", min));
				MySqlParameter cnt = new MySqlParameter("@pcnt", MySqlDbType.Int32);
				cnt.Direction = ParameterDirection.Output;
				addCommandParameter(cnt);
				rows = getDataSetSP("lib_count");
				return Convert.ToInt32(getCommandParameterValue("@pcnt"));
			}
			finally
			{
				closeConnection();
			}
		}

		/// <summary>
		/// The test expects the same object back, now marked as persistent.
		/// </summary>
		public DBZOAction Persist(DBZOAction zo) { return ZOPoolPersist(zo); }
	}

	/// <summary>SQLUtil の VO（クラス名がテーブル名、先頭のプロパティがキー）</summary>
	public class lib_vo
	{
		/// <summary>
		/// As the first property, id is the key: it goes into every WHERE clause and is left out of
		/// the UPDATE SET list.
		/// </summary>
		public int id { get; set; }
		public string name { get; set; }
		public DateTime created { get; set; }
	}

	public class LibraryDbTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test; LibEnv writes
		/// and loads the configuration only the first time.
		/// </summary>
		public LibraryDbTests() { LibEnv.Init(); }

		/// <summary>
		/// Counts the connections of the pool that are checked out, which shows whether
		/// openConnection and closeConnection took and returned them.
		/// </summary>
		private static int InUse(string pool) { return new ApplicationMonitor().getConnectionInUseCount(pool); }

		private static MarshalByRefObject Param(string pool, string name, object value)
		{
			if (pool == "lib_mysql") return new MySqlParameter("@" + name, value);
			return new NpgsqlParameter(name, value);
		}

		private static int Count(DBExe db, string table)
		{
			// COUNT(*) comes back as a 64-bit or decimal value depending on the server, so it is
			// converted rather than cast.
			return Convert.ToInt32(db.getDataSet("SELECT COUNT(*) FROM " + table).Tables[0].Rows[0][0]);
		}

		[Theory]
		[InlineData("lib_mysql")]
		[InlineData("lib_pg")]
		public void PooledConnectionRunsSqlWithParameters(string pool)
		{
			DBExe db = DBExeFactory.getDBExe(pool);
			db.openConnection();
			try
			{
				Assert.Equal(1, InUse(pool));
				db.executeUpdate("DROP TABLE IF EXISTS lib_item");
				db.executeUpdate("CREATE TABLE lib_item (id INT PRIMARY KEY, name VARCHAR(20))");
				// The apostrophe in O'Brien goes through a parameter unescaped and must come back
				// unchanged.
				string[] names = { "apple", "O'Brien", "cherry" };
				for (int i = 0; i < names.Length; i++)
				{
					// A fresh pair of parameters is added before each INSERT, giving ids 1 to 3.
					db.addParameter(Param(pool, "id", i + 1));
					db.addParameter(Param(pool, "name", names[i]));
					Assert.Equal(1, db.executeUpdate("INSERT INTO lib_item (id, name) VALUES (@id, @name)"));
				}
				// With min 2 the query returns ids 2 and 3 in order, so the first row is O'Brien.
				db.addParameter(Param(pool, "min", 2));
				DataTable t = db.getDataSet("SELECT id, name FROM lib_item WHERE id >= @min ORDER BY id").Tables[0];
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal("O'Brien", t.Rows[0]["name"]);
				// The library's own DataReader wrapper; with DESC order the first row is id 3,
				// cherry, and it can also be read by column name.
				DataReader r = db.getStdDataReader("SELECT id, name FROM lib_item ORDER BY id DESC");
				Assert.True(r.Read());
				Assert.Equal(3, r.GetInt32(0));
				Assert.Equal("cherry", r["name"]);
				r.Close();
				// getDataReader returns the provider's reader as an object, so it is cast to
				// IDataReader.
				IDataReader pr = (IDataReader)db.getDataReader("SELECT name FROM lib_item WHERE id = 1");
				Assert.True(pr.Read());
				Assert.Equal("apple", pr.GetString(0));
				pr.Close();
			}
			finally
			{
				db.closeConnection();
			}
			// Checked after the finally block, so the connection must have gone back to the pool.
			Assert.Equal(0, InUse(pool));
		}

		[Theory]
		[InlineData("lib_mysql")]
		[InlineData("lib_pg")]
		public void RollbackUndoesAndCommitKeeps(string pool)
		{
			DBExe db = DBExeFactory.getDBExe(pool);
			// A second DBExe gets its own connection, so it sees only what the first one has
			// committed.
			DBExe other = DBExeFactory.getDBExe(pool);
			db.openConnection();
			try
			{
				db.executeUpdate("DROP TABLE IF EXISTS lib_tx");
				db.executeUpdate("CREATE TABLE lib_tx (id INT PRIMARY KEY)");
				db.Transaction = TransactionFlag.Begin;
				db.executeUpdate("INSERT INTO lib_tx VALUES (1)");
				// Inside the transaction the same connection already sees its uncommitted row; the
				// rollback takes the count back to 0.
				Assert.Equal(1, Count(db, "lib_tx"));
				db.Transaction = TransactionFlag.RollBack;
				Assert.Equal(0, Count(db, "lib_tx"));
				db.Transaction = TransactionFlag.Begin;
				db.executeUpdate("INSERT INTO lib_tx VALUES (2)");
				db.Transaction = TransactionFlag.Commit;
				// With both DBExe open the pool is at its maximum of 2, and other counts 1 because
				// only row 2 was committed.
				other.openConnection();
				Assert.Equal(2, InUse(pool));
				Assert.Equal(1, Count(other, "lib_tx"));
			}
			finally
			{
				other.closeConnection();
				db.closeConnection();
			}
		}

		[Fact]
		public void PoolIsExhaustedAtMaxCapacitAndFreedOnRelease()
		{
			DBExe a = DBExeFactory.getDBExe("lib_pg");
			DBExe b = DBExeFactory.getDBExe("lib_pg");
			DBExe c = DBExeFactory.getDBExe("lib_pg");
			try
			{
				a.openConnection();
				b.openConnection();
				Exception e = Assert.Throws<Exception>(() => c.openConnection());
				Assert.Equal("最大コネクション接続数「2」を超えました。", e.Message);
				// Releasing a frees one slot, which c then takes, bringing the count back to 2.
				a.closeConnection();
				Assert.Equal(1, InUse("lib_pg"));
				c.openConnection();
				Assert.Equal(2, InUse("lib_pg"));
				Assert.Equal(1, Convert.ToInt32(c.getDataSet("SELECT 1").Tables[0].Rows[0][0]));
			}
			finally
			{
				// a was already closed above, and c may never have opened, so the test needs
				// closeConnection to be harmless on a DBExe with no open connection.
				a.closeConnection();
				b.closeConnection();
				c.closeConnection();
			}
			Assert.Equal(0, InUse("lib_pg"));
		}

		[Fact]
		public void DBMethodActionCallsAStoredProcedureAndPersistsObjects()
		{
			// Table and procedure are set up on a plain DBExe whose connection is closed again
			// before the action takes its own from the pool.
			DBExe db = DBExeFactory.getDBExe("lib_mysql");
			db.openConnection();
			db.executeUpdate("DROP TABLE IF EXISTS lib_sp");
			db.executeUpdate("CREATE TABLE lib_sp (id INT PRIMARY KEY)");
			db.executeUpdate("INSERT INTO lib_sp VALUES (1), (2), (3)");
			db.executeUpdate("DROP PROCEDURE IF EXISTS lib_count");
			// lib_count both stores the count in its OUT parameter and returns the matching ids as
			// a result set, so CountFrom gets two results from one call.
			db.executeUpdate("CREATE PROCEDURE lib_count(IN pmin INT, OUT pcnt INT) BEGIN "
				+ "SELECT COUNT(*) INTO pcnt FROM lib_sp WHERE id >= pmin; SELECT id FROM lib_sp WHERE id >= pmin ORDER BY id; END");
			db.closeConnection();

			using (LibItemAction action = new LibItemAction("lib_mysql"))
			{
				DataSet rows;
				// min 2 matches ids 2 and 3, so the count is 2 and the second row holds 3.
				Assert.Equal(2, action.CountFrom(2, out rows));
				Assert.Equal(2, rows.Tables[0].Rows.Count);
				Assert.Equal(3, Convert.ToInt32(rows.Tables[0].Rows[1]["id"]));
				DBZOAction zo = new DBZOAction();
				// A new DBZOAction is not persistent until Persist; a second new object stays
				// unmarked, so the mark belongs to each object, not to the class.
				Assert.False(DBUtil.IsPersistObject(zo));
				Assert.Same(zo, action.Persist(zo));
				Assert.True(DBUtil.IsPersistObject(zo));
				Assert.False(DBUtil.IsPersistObject(new DBZOAction()));
			}
			// Checked after Dispose; CountFrom has already closed its connection in its finally
			// block.
			Assert.Equal(0, InUse("lib_mysql"));
		}

		[Fact]
		public void SqlTextFromAValueObjectForSQLServerAndOracle()
		{
			lib_vo vo = new lib_vo();
			vo.id = 1;
			vo.name = "O'Brien";
			vo.created = new DateTime(2024, 1, 2, 3, 4, 5);
			// In the generated text single quotes are doubled and dates are written as yyyy/MM/dd
			// HH:mm:ss; the Oracle forms only differ in wrapping dates in TO_DATE with the
			// matching format mask.
			Assert.Equal("SELECT id, name, created FROM lib_vo WHERE id = 1", SQLUtil.SQLServerSelect(vo));
			Assert.Equal("INSERT INTO lib_vo (id, name, created) VALUES (1, 'O''Brien', '2024/01/02 03:04:05')", SQLUtil.SQLServerInsert(vo));
			Assert.Equal("UPDATE lib_vo SET name = 'O''Brien', created = '2024/01/02 03:04:05' WHERE id = 1", SQLUtil.SQLServerUpdate(vo));
			Assert.Equal("DELETE FROM lib_vo WHERE id = 1", SQLUtil.SQLServerDelete(vo));
			Assert.Equal("SELECT id, name, created FROM lib_vo WHERE id = 1", SQLUtil.OracleSelect(vo));
			Assert.Equal("INSERT INTO lib_vo (id, name, created) VALUES (1, 'O''Brien', TO_DATE('2024/01/02 03:04:05', 'yyyy/mm/dd hh24:mi:ss'))", SQLUtil.OracleInsert(vo));
			Assert.Equal("UPDATE lib_vo SET name = 'O''Brien', created = TO_DATE('2024/01/02 03:04:05', 'yyyy/mm/dd hh24:mi:ss') WHERE id = 1", SQLUtil.OracleUpdate(vo));
			Assert.Equal("DELETE FROM lib_vo WHERE id = 1", SQLUtil.OracleDelete(vo));

			// SQLServer の文は MariaDB でもそのまま通るので、行で確かめる。
			DBExe db = DBExeFactory.getDBExe("lib_mysql");
			db.openConnection();
			try
			{
				db.executeUpdate("DROP TABLE IF EXISTS lib_vo");
				db.executeUpdate("CREATE TABLE lib_vo (id INT PRIMARY KEY, name VARCHAR(20), created DATETIME)");
				Assert.Equal(1, db.executeUpdate(SQLUtil.SQLServerInsert(vo)));
				vo.name = "renamed";
				Assert.Equal(1, db.executeUpdate(SQLUtil.SQLServerUpdate(vo)));
				DataRow row = db.getDataSet(SQLUtil.SQLServerSelect(vo)).Tables[0].Rows[0];
				Assert.Equal("renamed", row["name"]);
				// The DATETIME column keeps the seconds, so the value read back equals the
				// original DateTime.
				Assert.Equal(vo.created, row["created"]);
				Assert.Equal(1, db.executeUpdate(SQLUtil.SQLServerDelete(vo)));
			}
			finally
			{
				db.closeConnection();
			}
		}

		[Fact]
		public void SqlServerMetaIsFollowedToItsQuery()
		{
			// SQL Server はここにないので、接続で失敗した問い合わせが LZException（関数名・SQL 文つき）になる。
			LZException e = Assert.Throws<LZException>(() => new DBMetaMSSQL("lib_mssql").getAllTables());
			// FuncName holds the full namespace, class and method name of the failing call.
			Assert.Equal("com.drarono.db.meta.DBMetaMSSQL.getAllTables()", e.FuncName);
			Assert.Contains("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE", e.SqlString);
			Assert.IsType<SqlException>(e.InnerException);
			// The pool must not count the failed connection as in use.
			Assert.Equal(0, InUse("lib_mssql"));
		}
	}
}
