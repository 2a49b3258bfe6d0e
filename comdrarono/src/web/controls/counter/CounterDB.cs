/*
 * Reads and writes one long counter held in a database column over OleDb. Each call checks that
 * the connection string, table name and field name are not blank, then opens and closes its own
 * connection. Any error is rethrown to the caller.
 */
#region
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
#endregion

namespace com.drarono.web.controls.counter
{
	/// <summary>
	/// Summary description for CounterDB.
	/// </summary>
	public class CounterDB
	{
		public CounterDB()
		{
		}

		/// <summary>
		/// カウンターをデータベーステーブルに保存する
		/// </summary>
		/// <param name="connString"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldName"></param>
		/// <param name="count"></param>
		public void writeDB(string connString,string tableName,string fieldName,long count)
		{
			try
			{
				// Null, empty or whitespace-only arguments throw before any connection is opened.
				if(connString==null || connString.Trim().Length==0)
				{
					throw new Exception("データベースストリングは空値です。");
				}
				if(tableName==null || tableName.Trim().Length==0)
				{
					throw new Exception("テーブル名称は空値です。");
				}
				if(fieldName==null || fieldName.Trim().Length==0)
				{
					throw new Exception("フィールド名称は空値です。");
				}
				
				using(OleDbConnection cnt=new OleDbConnection(connString))
				{
				OleDbCommand aCmd = new OleDbCommand();
				cnt.Open();

				aCmd.Connection=cnt;
				// The statement has no WHERE clause, so the field is set in every row; for a count
				// of 42 it reads UPDATE T SET F = 42, with T and F being the given names.
				aCmd.CommandText="UPDATE "+ tableName +" SET "+ fieldName + " = "+count.ToString();
				aCmd.ExecuteNonQuery();

				cnt.Close();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// データベーステーブルからカウンターを読む
		/// </summary>
		/// <param name="connString"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public long readDB(string connString,string tableName,string fieldName)
		{
			try
			{
				long count=0;
				
				if(connString==null || connString.Trim().Length==0)
				{
					throw new Exception("データベースストリングは空値です。");
				}
				if(tableName==null || tableName.Trim().Length==0)
				{
					throw new Exception("テーブル名称は空値です。");
				}
				if(fieldName==null || fieldName.Trim().Length==0)
				{
					throw new Exception("フィールド名称は空値です。");
				}
				
				using(OleDbConnection cnt=new OleDbConnection(connString))
				{
				OleDbCommand aCmd = new OleDbCommand("SELECT "+fieldName +" FROM "+ tableName ,cnt);
				cnt.Open();

				using(OleDbDataReader dr = aCmd.ExecuteReader())
				{
				// Only the first row is read, and an empty result leaves count at 0.
				if (dr.Read())
				{
					// The value goes through its string form, so a non-numeric or null field makes
					// long.Parse throw.
					count=long.Parse(dr[fieldName].ToString());
				}
                
				dr.Close();
				}
				cnt.Close();
				}

				return count;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
