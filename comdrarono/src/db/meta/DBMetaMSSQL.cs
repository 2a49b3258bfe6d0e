/*
 * Reads SQL Server schema information through the pool bound by DBMeta: the list of base tables,
 * each table's columns with their descriptions, and a table's primary-key columns. Each query
 * method builds SQL text, opens the connection, reads rows through a SqlDataReader and maps each
 * row into a new DBMetaMSSQLVO. It then closes the reader and the connection and returns an
 * ArrayList, which is empty when nothing matches. Table names go into the SQL as quoted literals
 * after escapeLiteral doubles their single quotes. Any failure closes the connection and is
 * rethrown as an LZException carrying the method name and the SQL text.
 */
using System;
using com.drarono.db;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using com.drarono.db.sql;

using com.drarono.util;
using com.drarono.exception;

namespace com.drarono.db.meta
{
	/// <summary>
	///	DBメタ情報クラスである。
	/// </summary>	
	public class DBMetaMSSQL:DBMeta
	{
		#region --コンストラクタ--

		/// <summary>
		/// デフォルトコンストラクタである。
		/// </summary>
		/// <param name="connectionPoolName">対象プール名</param>
		public DBMetaMSSQL(string connectionPoolName):base(connectionPoolName)
		{
		}

		#endregion

		#region --転送メソッド--
			
		/// <summary>
		///	抽出したデータをVOに転送する(SQLServer Primary Key情報）
		/// </summary>
		/// <param name="pobjReader">SqlDataReaderのインスタンス</param>
		/// <returns>類型インスタンス</returns>
		protected DBMetaMSSQLVO mov_TtoVSQLServer_PrimaryKey(SqlDataReader pobjReader)
		{
			// Only COLUMN_NAME is filled; every other field keeps its declared default.
			string lsMethodName="com.drarono.db.meta.DBMetaMSSQL.mov_TtoVSQLServer_PrimaryKey(SqlDataReader pobjReader)";
			DBMetaMSSQLVO lovVO=new DBMetaMSSQLVO();

			try 
			{
				lovVO.COLUMN_NAME=(String)DBUtil.convertNull(pobjReader["COLUMN_NAME"],"STRING");
				return lovVO;
			}
			catch(Exception ex) 
			{
				mobjLZException = new LZException(lsMethodName,ex);
				throw mobjLZException;
			}
		}

		/// <summary>
		///	抽出したデータをVOに転送する(SQLServer）
		/// </summary>
		/// <param name="pobjReader">SqlDataReaderのインスタンス</param>
		/// <returns>類型インスタンス</returns>
		protected DBMetaMSSQLVO mov_TtoV(SqlDataReader pobjReader)
		{
			string lsMethodName="com.drarono.db.meta.DBMetaMSSQL.mov_TtoV(SqlDataReader pobjReader)";
			DBMetaMSSQLVO lovVO=new DBMetaMSSQLVO();
			try 
			{
				lovVO.TABLE_CATALOG=(String)DBUtil.convertNull(pobjReader["TABLE_CATALOG"],"STRING");
				lovVO.TABLE_SCHEMA=(String)DBUtil.convertNull(pobjReader["TABLE_SCHEMA"],"STRING");
				lovVO.TABLE_NAME=(String)DBUtil.convertNull(pobjReader["TABLE_NAME"],"STRING");
				lovVO.COLUMN_NAME=(String)DBUtil.convertNull(pobjReader["COLUMN_NAME"],"STRING");
				// Each numeric column goes through convertNull with the INTEGER tag, then ToString
				// and int.Parse. Text that does not parse as an int raises FormatException, which
				// the catch below wraps.
				lovVO.ORDINAL_POSITION=int.Parse(DBUtil.convertNull(pobjReader["ORDINAL_POSITION"],"INTEGER").ToString());
				lovVO.COLUMN_DEFAULT=(String)DBUtil.convertNull(pobjReader["COLUMN_DEFAULT"],"STRING");
				lovVO.IS_NULLABLE=(String)DBUtil.convertNull(pobjReader["IS_NULLABLE"],"STRING");
				lovVO.DATA_TYPE=(String)DBUtil.convertNull(pobjReader["DATA_TYPE"],"STRING");
				lovVO.CHARACTER_MAXIMUM_LENGTH=int.Parse(DBUtil.convertNull(pobjReader["CHARACTER_MAXIMUM_LENGTH"],"INTEGER").ToString());
				lovVO.CHARACTER_OCTET_LENGTH=int.Parse(DBUtil.convertNull(pobjReader["CHARACTER_OCTET_LENGTH"],"INTEGER").ToString());
				lovVO.NUMERIC_PRECISION=int.Parse(DBUtil.convertNull(pobjReader["NUMERIC_PRECISION"],"INTEGER").ToString());
				lovVO.NUMERIC_PRECISION_RADIX=int.Parse(DBUtil.convertNull(pobjReader["NUMERIC_PRECISION_RADIX"],"INTEGER").ToString());
				lovVO.NUMERIC_SCALE=int.Parse(DBUtil.convertNull(pobjReader["NUMERIC_SCALE"],"INTEGER").ToString());
				lovVO.DATETIME_PRECISION=int.Parse(DBUtil.convertNull(pobjReader["DATETIME_PRECISION"],"INTEGER").ToString());
				lovVO.CHARACTER_SET_CATALOG=(String)DBUtil.convertNull(pobjReader["CHARACTER_SET_CATALOG"],"STRING");
				lovVO.CHARACTER_SET_SCHEMA=(String)DBUtil.convertNull(pobjReader["CHARACTER_SET_SCHEMA"],"STRING");
				lovVO.CHARACTER_SET_NAME=(String)DBUtil.convertNull(pobjReader["CHARACTER_SET_NAME"],"STRING");
				lovVO.COLLATION_CATALOG=(String)DBUtil.convertNull(pobjReader["COLLATION_CATALOG"],"STRING");
				lovVO.COLLATION_SCHEMA=(String)DBUtil.convertNull(pobjReader["COLLATION_SCHEMA"],"STRING");
				lovVO.COLLATION_NAME=(String)DBUtil.convertNull(pobjReader["COLLATION_NAME"],"STRING");
				lovVO.DOMAIN_CATALOG=(String)DBUtil.convertNull(pobjReader["DOMAIN_CATALOG"],"STRING");
				lovVO.DOMAIN_SCHEMA=(String)DBUtil.convertNull(pobjReader["DOMAIN_SCHEMA"],"STRING");
				lovVO.DOMAIN_NAME=(String)DBUtil.convertNull(pobjReader["DOMAIN_NAME"],"STRING");
				// COMMENTS and TABLECOMMENT are the aliases set in getTableMeta's SELECT, and the
				// other names come from INFORMATION_SCHEMA.COLUMNS through I.*, so the reader must
				// come from that query.
				lovVO.COMMENTS=(String)DBUtil.convertNull(pobjReader["COMMENTS"],"STRING");
				lovVO.TABLECOMMENT=(String)DBUtil.convertNull(pobjReader["TABLECOMMENT"],"STRING");
				return lovVO;
			}
			catch(Exception ex) 
			{
				mobjLZException = new LZException(lsMethodName,ex);
				throw mobjLZException;
			}
		}					

		#endregion

		/// <summary>
		///	SQL文字列リテラル用に単一引用符をエスケープする
		/// </summary>
		/// <param name="value">対象文字列</param>
		/// <returns>エスケープ後の文字列</returns>
		private static string escapeLiteral(string value)
		{
			// Doubling each quote keeps the value inside one literal: O'Brien becomes O''Brien,
			// giving TABLE_NAME='O''Brien'. A null stays null, and concatenating it yields
			// TABLE_NAME='' in the query.
			return value==null ? null : value.Replace("'","''");
		}

		#region --指定テーブルのテーブル属性を取得--
			
		/// <summary>
		///	指定テーブルのテーブル属性を取得する
		/// </summary>
		/// <returns>指定テーブルのメタ情報</returns>
		public override ArrayList getTablePrimaryKeyMeta(string tableName)
		{
			string lsMethodName="com.drarono.db.meta.DBMetaMSSQL.getTablePrimaryKeyMeta(string tableName)";
			ArrayList larrResult=new ArrayList();
			// This initial instance is replaced by the row mapper on each row, so every list entry
			// is a separate object.
			DBMetaMSSQLVO lovDBMetaMSSQLVO=new DBMetaMSSQLVO();
			System.Text.StringBuilder lsSqlString=new System.Text.StringBuilder();
			try
			{
				
				lsSqlString.Append(" SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE ");
				lsSqlString.Append(" WHERE ");
				lsSqlString.Append("     TABLE_NAME='"+escapeLiteral(tableName)+"'");
				lsSqlString.Append(" AND CONSTRAINT_NAME IN (SELECT CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS");
				// The subquery keeps only PRIMARY KEY constraints on the same table, so
				// KEY_COLUMN_USAGE rows for foreign or unique keys are excluded.
				lsSqlString.Append("     WHERE CONSTRAINT_TYPE='PRIMARY KEY' AND TABLE_NAME=KEY_COLUMN_USAGE.TABLE_NAME)");
				// Sorting by ORDINAL_POSITION returns a composite key's columns in key order; for
				// a key (ORDER_ID, LINE_NO) that is ORDER_ID, then LINE_NO.
				lsSqlString.Append(" ORDER BY ORDINAL_POSITION ASC");
				lsSqlString.Append(" ");
				
				openConnection();
				// The cast assumes the executor returns a SqlDataReader. Any other reader type
				// raises InvalidCastException, which the catch wraps.
				SqlDataReader lobjReader=(SqlDataReader)getDataReader(lsSqlString.ToString());
				// A null reader skips the loop, and the method returns an empty list rather than
				// null.
				while(lobjReader!=null && lobjReader.Read())
				{
					lovDBMetaMSSQLVO=mov_TtoVSQLServer_PrimaryKey(lobjReader);
					larrResult.Add(lovDBMetaMSSQLVO);
				}
				if(lobjReader!=null)
				{
					// The reader is closed before closeConnection because an open reader keeps the
					// connection busy.
					lobjReader.Close();
				}
				
				closeConnection();
				return larrResult;
			}
			catch(Exception ex)
			{
				// Closing here keeps a failed query from leaving the connection open. The built
				// SQL text goes into the exception.
				closeConnection();
				mobjLZException = new LZException(lsMethodName,lsSqlString.ToString(),ex);
				throw mobjLZException;
			}
		}

		#endregion

		#region --指定テーブルのメタ情報を取得--
			
		/// <summary>
		///	指定テーブルのメタ情報を取得する
		/// </summary>
		/// <returns>指定テーブルのメタ情報</returns>
		public override ArrayList getTableMeta(string tableName)
		{
			string lsMethodName="com.drarono.db.meta.DBMetaMSSQL.getTableMeta(string tableName)";
			ArrayList larrResult=new ArrayList();
			DBMetaMSSQLVO lovDBMetaMSSQLVO=new DBMetaMSSQLVO();
			System.Text.StringBuilder lsSqlString=new System.Text.StringBuilder();
			try
			{
				
				lsSqlString.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
				lsSqlString.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
				// sysobjects is matched by name only, to get the object id that both sysproperties
				// joins use.
				lsSqlString.Append(" \tleft join sysobjects as O on I.TABLE_NAME = O.NAME");
				// Joins each column to its description: sysproperties rows whose smallid equals
				// the column's ORDINAL_POSITION supply the COMMENTS text.
				lsSqlString.Append(" \tleft join sysproperties as P on I.ORDINAL_POSITION = P.smallid and P.id = O.id");
				// The row with smallid 0 on the same object supplies the table description as
				// TABLECOMMENT. The LEFT JOINs keep columns that have no description.
				lsSqlString.Append("  left join sysproperties as P1 on P1.smallid = 0 and P1.id = O.id");
				lsSqlString.Append(" WHERE I.TABLE_NAME='"+escapeLiteral(tableName)+"'");
				lsSqlString.Append(" ORDER BY ORDINAL_POSITION ASC");
				lsSqlString.Append(" ");
				
				openConnection();
				SqlDataReader lobjReader=(SqlDataReader)getDataReader(lsSqlString.ToString());
				while(lobjReader!=null && lobjReader.Read())
				{
					lovDBMetaMSSQLVO=mov_TtoV(lobjReader);
					larrResult.Add(lovDBMetaMSSQLVO);
				}
				if(lobjReader!=null)
				{
					lobjReader.Close();
				}
				
				closeConnection();
				return larrResult;
			}
			catch(Exception ex)
			{
				closeConnection();
				mobjLZException = new LZException(lsMethodName,lsSqlString.ToString(),ex);
				throw mobjLZException;
			}

		}

		#endregion
		#region --全ビジネスのテーブル名称を取得するインターフェースメソッド--
			
		/// <summary>
		///	全ビジネスのテーブル名称を取得する
		/// </summary>
		/// <returns>全ビジネスのテーブル名称情報</returns>
		public override ArrayList getAllTables()
		{
			string lsMethodName="com.drarono.db.meta.DBMetaMSSQL.getAllTables()";
			ArrayList larrResult=new ArrayList();
			DBMetaMSSQLVO lovDBMetaMSSQLVO=new DBMetaMSSQLVO();
			System.Text.StringBuilder lsSqlString=new System.Text.StringBuilder();
			try
			{
				
				lsSqlString.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES");
				lsSqlString.Append(" WHERE ");
				// Only BASE TABLE rows are returned, so views are excluded, and dtproperties is
				// also left out by name.
				lsSqlString.Append("     TABLE_TYPE='BASE TABLE' ");
				lsSqlString.Append(" AND TABLE_NAME<>'dtproperties'");
				lsSqlString.Append(" ");
				
				openConnection();
				SqlDataReader lobjReader=(SqlDataReader)getDataReader(lsSqlString.ToString());
				while(lobjReader!=null && lobjReader.Read())
				{
					// A new VO is needed for each row, because reusing one instance would make
					// every list entry the same object holding the last row.
					lovDBMetaMSSQLVO=new DBMetaMSSQLVO();
					// Only the four table-level fields are filled here; the column fields keep
					// their defaults.
					lovDBMetaMSSQLVO.TABLE_CATALOG=(String)DBUtil.convertNull(lobjReader["TABLE_CATALOG"],"STRING");
					lovDBMetaMSSQLVO.TABLE_SCHEMA=(String)DBUtil.convertNull(lobjReader["TABLE_SCHEMA"],"STRING");
					lovDBMetaMSSQLVO.TABLE_NAME=(String)DBUtil.convertNull(lobjReader["TABLE_NAME"],"STRING");
					lovDBMetaMSSQLVO.TABLE_TYPE=(String)DBUtil.convertNull(lobjReader["TABLE_TYPE"],"STRING");
					
					larrResult.Add(lovDBMetaMSSQLVO);
				}
				if(lobjReader!=null)
				{
					lobjReader.Close();
				}
				
				closeConnection();
				return larrResult;
			}
			catch(Exception ex)
			{
				closeConnection();
				mobjLZException = new LZException(lsMethodName,lsSqlString.ToString(),ex);
				throw mobjLZException;
			}
		}

		#endregion

		
		
	}
}
