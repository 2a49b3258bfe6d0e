/*
 * Abstract base for reading database schema. The constructor binds a DBExe for the named pool into
 * the inherited moDBExe, which DBMethodAction's openConnection, getDataReader and closeConnection
 * use. The three query methods return null here and are overridden by database-specific
 * subclasses.
 */
using com.drarono.db;
using System.Collections;
using com.drarono.framework.action;
using com.drarono.util;
using com.drarono.exception;

namespace com.drarono.db.meta
{
	/// <summary>
	///	DBメタ情報クラスである。
	/// </summary>	
	public abstract class DBMeta:DBMethodAction
	{

		#region --変数--
		/// <summary>
		///	共通異常処理クラス。
		/// </summary>	
		protected LZException mobjLZException;

		#endregion

		#region --コンストラクタ--

		/// <summary>
		/// デフォルトコンストラクタである。
		/// </summary>
		/// <param name="connectionPoolName">対象プール名</param>
		public DBMeta(string connectionPoolName)
		{
			moDBExe=DBExeFactory.getDBExe(connectionPoolName);
		}

		#endregion

		#region --ファイナライズ(デストラクタ)--
			
		/// <summary>
		/// 終了機能です。
		/// </summary>
		~DBMeta()
		{
			// Dropping the reference does not close the connection; DBMethodAction.Dispose does
			// that.
			moDBExe=null;
		}

		#endregion

		#region --全ビジネスのテーブル名称を取得するインターフェースメソッド--
			
		/// <summary>
		///	全ビジネスのテーブル名称を取得する
		/// </summary>
		/// <returns>全ビジネスのテーブル名称情報</returns>
		public virtual ArrayList getAllTables()
		{
			// A subclass that does not override this gives callers null, not an empty list.
			return null;
		}

		#endregion
		#region --指定テーブルのメタ情報を取得するインターフェースメソッド--

		/// <summary>
		///	指定テーブルのメタ情報を取得する
		/// </summary>
		/// <returns>指定テーブルのメタ情報</returns>
		public virtual ArrayList getTableMeta(string tableName)
		{
			return null;
		}

		#endregion

		#region --テーブル属性を取得するインターフェースメソッド--
		/// <summary>
		///	テーブル属性を取得する
		/// </summary>
		/// <returns>テーブル属性</returns>
		public virtual ArrayList getTablePrimaryKeyMeta(string tableName)
		{
			return null;
		}

		#endregion
	}
}
