using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using com.drarono.util;
using com.drarono.exception;
using com.drarono.db.sql;
using com.drarono.db.oo;

namespace com.drarono.framework.action
{
	/// <summary>
	/// データベースアクセスを必要とするクラスが継承されるクラスである
	/// </summary>
	public class DBMethodAction : DBAction
	{
		#region -- Constructor -- 
		/// <summary>
		/// クラスの生成インスタンスを初期化する。
		/// </summary>
		public DBMethodAction(){}
		#endregion

		#region -- 処理ロジック -- 
		/// <summary>
		/// スコアリングパラメータを追加する。
		/// </summary>
		/// <param name="commandParameter">コマンドオプションインスタンス</param>
		protected void addCommandParameter(System.MarshalByRefObject commandParameter)
		{
			// addCommandParameter, openConnection and closeConnection do nothing while moDBExe is
			// null. The query helpers below dereference it without a check, so a subclass must set
			// moDBExe before using them.
			if (moDBExe != null) 
			{ 
				moDBExe.addParameter(commandParameter); 
			}
		}

		/// <summary>
		/// データベースコネクションをオープンする
		/// </summary>
		protected void openConnection()
		{
			if (moDBExe != null) moDBExe.openConnection();
		}

		/// <summary>
		/// データベースコネクションをクローズする
		/// </summary>
		protected  void closeConnection()
		{
			if (moDBExe != null) moDBExe.closeConnection();
		}

		/// <summary>
		/// 更新系SQLを実行する
		/// </summary>
		/// <param name="sqlString">SQL文</param>
		/// <returns>更新件数</returns>
		protected  int executeUpdate(string sqlString)
		{
			// Precondition: moDBExe is set.
			return moDBExe.executeUpdate(sqlString);
		}

		/// <summary>
		/// 一件のデータを取得する
		/// </summary>
		/// <param name="sqlString">SQL文</param>
		/// <returns>データベースの評価結果</returns>
		protected System.MarshalByRefObject getDataReader(string sqlString)
		{
			return moDBExe.getDataReader(sqlString);
		}
		/// <summary>
		/// スコアリングデータを取得する。
		/// </summary>
		/// <param name="sqlString">SQL文</param> 
		/// <returns>データベースの評価結果</returns>
		protected  DataSet getDataSet(string sqlString)
		{
			return moDBExe.getDataSet(sqlString);
		}

		/// <summary>
		/// ストアドプロシージャを利用して、スコアリングデータを取得する
		/// </summary>
		/// <param name="storedProcedureName">ストアドプロシージャ名</param>
		/// <returns>データベースの評価結果</returns>
		protected  System.MarshalByRefObject getDataReaderSP(string storedProcedureName)
		{
			return moDBExe.getDataReaderSP(storedProcedureName);
		}
		/// <summary>
		/// ストアドプロシージャを利用して、スコアリングデータを取得する
		/// </summary>
		/// <param name="storedProcedureName">ストアドプロシージャ名</param>
		/// <returns>データベースの評価結果</returns>
		protected  DataSet getDataSetSP(string storedProcedureName)
		{
			return moDBExe.getDataSetSP(storedProcedureName);
		}

		/// <summary>
		/// ストアドプロシージャを利用して、更新系処理を行う
		/// </summary>
		/// <param name="storedProcedureName">ストアドプロシージャ名</param>
		/// <returns>更新件数</returns>
		protected  int executeUpdateSP(string storedProcedureName)
		{
			return moDBExe.executeUpdateSP(storedProcedureName);
		}

		/// <summary>
		/// ストアドプロシージャパラメータ値を取得する
		/// </summary>
		/// <param name="parameterName">スコアリングプロシージャパラメータ名称</param>
		/// <returns>更新件数</returns>
		protected object getCommandParameterValue(string parameterName)
		{
			return moDBExe.getCommandParameterValue(parameterName);
		}

		/// <summary>
		/// テーブルを操作できるのインスタンスをZOPoolに格納する
		/// </summary>
		/// <param name="pobjDBZOAction">テーブルを操作できるのインスタンス</param>
		/// <returns>処理後のテーブルを操作できるのインスタンス</returns>
		protected  DBZOAction ZOPoolPersist(DBZOAction pobjDBZOAction)
		{
			// A null argument is returned as is and is never registered in ZOPool.
			if (pobjDBZOAction != null ) 
			{ 
				ZOPool.addZOPool(pobjDBZOAction); 
			}
			return pobjDBZOAction;
		}

		/// <summary>
		/// 標準データリーダーを取得する
		/// </summary>
		/// <param name="sqlString">SQL文</param>
		/// <returns>データベースの評価結果</returns>
		protected com.drarono.db.sql.DataReader getStdDataReader(string sqlString)
		{
			return moDBExe.getStdDataReader(sqlString);
		}
		/// <summary>
		/// ストアドプロシージャを利用して、標準データリーダーを取得する
		/// </summary>
		/// <param name="storedProcedureName">ストアドプロシージャ名</param>
		/// <returns>データベースの評価結果</returns>
		protected com.drarono.db.sql.DataReader getStdDataReaderSP(string storedProcedureName)
		{
			return moDBExe.getStdDataReaderSP(storedProcedureName);
		}		
		#endregion
		
		/// <summary>
		/// インスタンスを解放する
		/// </summary>
		public override void Dispose()
		{
			// closeConnection runs before moDBExe is cleared. Because closeConnection skips a null
			// moDBExe, a second Dispose does nothing further.
			base.Dispose();
			closeConnection();
			moDBExe = null;
		}
		
	}
}
