using System;
using com.drarono.db;
using com.drarono.db.oo;
using com.drarono.util;
using com.drarono.db.sql;
using com.drarono.exception;

namespace com.drarono.framework.action
{
	/// <summary>
	/// データベースアクセスを必要とするクラスが継承されるクラスである
	/// </summary>
	public abstract class DBAction : Action , IDisposable
	{
		/// <summary>
		/// DBアクセスユーティリティクラスインスタンス
		/// </summary>
		protected DBExe moDBExe = null;

		/// <summary>
		/// インスタンスを解放する
		/// </summary>
		public virtual void Dispose(){}
		
	}
}
