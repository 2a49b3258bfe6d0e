using System;
using System.Windows.Forms;
using System.Data;
using Npgsql;
using com.drarono.util;

namespace component.dbrun
{
	/// <summary>
	/// PostgreSQL データベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplPostgreSQL:DBRunImpl 
	{
				
		protected NpgsqlConnection	mobjConnection = null;
		protected NpgsqlDataAdapter    mobjDataAdapter = null;
		protected NpgsqlCommand		mobjCommand = null;
		protected NpgsqlCommandBuilder mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// PostgreSQLのデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplPostgreSQL(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new NpgsqlConnection(this.ConnectionString);
		}
		#endregion

		#region Public メソッド
		/// <summary>
		/// ＤａｔａＴａｂｌｅを作成します。
		/// </summary>
		/// <returns>作成されたＤａｔａＴａｂｌｅを返す</returns>
		public override DataSet GetDataSet(string sql ,string tablename)
		{
			//データテーブル情報
			DataSet objDataSet=new DataSet ();

			// The latest adapter replaces the earlier one, so Update applies to the latest result
			// only.
			mobjDataAdapter = new  NpgsqlDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);

			mobjCommandBuilder = new NpgsqlCommandBuilder(this.mobjDataAdapter);
			

			return objDataSet;
		}

		/// <summary>
		/// Updateを行う
		/// </summary>
		/// <param name="pobjDataSet"></param>
		public override void Update(DataSet pobjDataSet)
		{
			try
			{
				mobjDataAdapter.Update(pobjDataSet);
			}
			catch (InvalidOperationException e)
			{
				// The message comes from the .NET command builder in the runtime's language, so both
				// the Japanese and the English wording are checked; any other message is rethrown.
				if ((e.Message.IndexOf("キーである列情報を返さない") > 0) ||
					(e.Message.IndexOf("key column information") > 0))
				{
					try
					{
						mobjDataAdapter.Update(pobjDataSet);
					}
					catch
					{}
					throw new NoPKeyException ();
				}
				else
				{
					throw e;
				}
			}
			catch (DBConcurrencyException)
			{
				// One retry is made on a concurrency conflict and its errors are passed to the caller.
				mobjDataAdapter.Update(pobjDataSet);
			}

		}
		#endregion
	}
}
