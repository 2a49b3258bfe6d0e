using com.drarono.server.config;
using com.drarono.db.sql;

namespace com.drarono.db.connpool
{
	/// <summary>
	/// コネクションプリーング
	/// </summary>
    interface ConnectionPool
	{

		// プロパティの一覧

		/// <summary>
		/// 設定項目を取る
		/// </summary>
		ADONETConnectionPool adonetConnectionPool {
			// Holds the pool settings the pool is built from.
			get;
			set;
		}




		// 関数メソッドの一覧

		/// <summary>
		/// コネクションプリーング初期化処理
		/// <remarks>プールを初期化します。</remarks>
		/// </summary>
		void initializePool();

		/// <summary>
		/// コネクションプリーングに戻ります。
		/// </summary>
		/// <param name="poConnection">未使用のコネクション。</param>
		/// <remarks>コネクションは使用中リストから未使用リストに伝達します</remarks>
		void releaseConnection(Connection poConnection);

		/// <summary>
		/// コネクションプリーングからコネクションを取る
		/// <remarks>未使用のコネクションは使用中リストにいて、
		///          使用中コネクションオブジェクトを返還して、
		///          コネクションプリーングから該当のコネクションがありません。</remarks>
		/// </summary>
		/// <returns>コネクション</returns>
		Connection getConnection();

		/// <summary>
		/// コネクションプリーングをリリース
		/// </summary>
		/// <remarks>プールをリリースします。すべての使用中のコネクションを開じます</remarks>
		void emptyPool();

		/// <summary>
		/// 使用中になっているコネクション数を返します。
		/// </summary>
		/// <remarks>使用中コネクション数を返却します。</remarks>
		/// <returns>使用中コネクション数</returns>
		int getConnectionInUseCount();

	}
}
