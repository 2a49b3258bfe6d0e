using System;

namespace com.drarono.db.oo
{
	/// <summary>
	/// テーブルを操作できるのインスタンス（永続化オブジェクト）の基底クラスである。
	/// インスタンス毎に一意のハッシュIDを持ち、ZOPool はこのIDで登録を管理する。
	/// </summary>
	public class DBZOAction
	{
		private string mstrHashCodeID_Unique = Guid.NewGuid().ToString("N");

		/// <summary>
		/// インスタンス毎に一意のハッシュID
		/// </summary>
		public string HashCodeID_Unique
		{
			get { return mstrHashCodeID_Unique; }
		}
	}
}
