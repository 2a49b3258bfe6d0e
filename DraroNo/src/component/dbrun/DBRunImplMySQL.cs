using System;
using System.Windows.Forms;
using System.Data;

using MySql.Data.MySqlClient;
using com.drarono.util;

namespace component.dbrun
{
	/// <summary>
	/// MySQL データベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplMySQL:DBRunImpl 
	{
				
		protected MySqlConnection		mobjConnection = null;
		protected MySqlDataAdapter		mobjDataAdapter = null;
		protected MySqlCommand			mobjCommand = null;
		protected MySqlCommandBuilder	mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// MySQLのデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplMySQL(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new MySqlConnection(this.ConnectionString);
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

			mobjDataAdapter = new  MySqlDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);
		
			mobjCommandBuilder = new MySqlCommandBuilder(this.mobjDataAdapter);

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
				// Only this engine opens the connection itself before Update and closes it in
				// finally; the other implementations leave that to the adapter.
				if(this.mobjConnection.State == ConnectionState.Closed)
				this.mobjConnection.Open();

				mobjDataAdapter.Update(pobjDataSet);
			}
			catch (InvalidOperationException e)
			{
				// Both the Japanese and the English driver messages are checked for a table
				// without a key, and the English one of the .NET command builder (Mono).
				if ((e.Message.IndexOf("キーである列情報を返さない") > 0) ||
					(e.Message.IndexOf("cannot operate on tables with no unique or key columns") > 0) ||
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
				mobjDataAdapter.Update(pobjDataSet);
			}
			finally 
			{
				// Close errors are swallowed so that they do not hide the result of the update.
				try{
					this.mobjConnection.Close();
				}
				catch(Exception)
				{}
			}

		}
		#endregion
	}
}
