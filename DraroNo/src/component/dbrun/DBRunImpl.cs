/*
 * Base for the database runners. It holds the connection string, and its GetDataSet and Update
 * throw NOT_SUPPORTED unless a subclass overrides them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using com.drarono.util;


namespace component.dbrun
{
	/// <summary>
	/// DBRunImpl の概要の説明です。
	/// </summary>
	internal class DBRunImpl:DBRun
	{
		internal const string NOT_SUPPORTED = "当機能はまだ提供されていません。";

		protected string ConnectionString
		{
			get
			{
				return this.mstrConnectionString;
			}
			set
			{
				this.mstrConnectionString = value;
			}
		}

		/// <summary>
		/// データベースの接続文字列
		/// </summary>
		private string mstrConnectionString = "";

		#region コンストラクタ
		/// <summary>
		/// DBRunImpl の インスタンスを初期化します。
		/// </summary>
		public DBRunImpl()
		{
			// Creating a runner without a connection string always fails, so subclasses must chain
			// to the string constructor.
			throw new Exception(NOT_SUPPORTED); 
		}

		/// <summary>
		/// DBRunImpl の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImpl(string connectionstring)
		{
			// The value is stored as given, without any check. Subclasses read it back through
			// ConnectionString to build their provider connection.
			this.mstrConnectionString = connectionstring;
		}
		#endregion

		public virtual DataSet GetDataSet(string sql ,string tablename)
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public virtual void Update(DataSet pobjDataSet)
		{
			//UpdateできないDBは呼ばれないはず・・・
			throw new Exception(NOT_SUPPORTED); 
		}
	}
}
