using System;
using System.Collections;

namespace com.drarono.db.oo
{
	/// <summary>
	/// 永続化されたテーブルを操作できるのインスタンスのプールである（キー：HashCodeID_Unique）。
	/// </summary>
	public class ZOPool
	{
		private static Hashtable moPool = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// インスタンスをプールに格納する。
		/// </summary>
		/// <param name="pobjDBZOAction">テーブルを操作できるのインスタンス</param>
		public static void addZOPool(DBZOAction pobjDBZOAction)
		{
			moPool[pobjDBZOAction.HashCodeID_Unique] = pobjDBZOAction;
		}

		/// <summary>
		/// 永続化オブジェクトかどうかを判定する。
		/// </summary>
		/// <param name="hashCodeID_Unique">ハッシュID</param>
		/// <returns>プールに格納済みならば true</returns>
		public static bool IsPO(string hashCodeID_Unique)
		{
			return hashCodeID_Unique != null && moPool.ContainsKey(hashCodeID_Unique);
		}
	}
}
