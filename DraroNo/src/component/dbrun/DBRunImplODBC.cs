using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using com.drarono.util;

namespace component.dbrun
{
	/// <summary>
	/// ODBC 経由でデータベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplODBC:DBRunImpl 
	{
				
		protected OdbcConnection		mobjConnection = null;
		protected OdbcDataAdapter		mobjDataAdapter = null;
		protected OdbcCommand			mobjCommand = null;
		protected OdbcCommandBuilder	mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// ODBCのデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplODBC(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new OdbcConnection(this.ConnectionString);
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

			// Each call replaces the adapter, so a later query changes which data set Update
			// writes to.
			mobjDataAdapter = new  OdbcDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);


			mobjCommandBuilder = new OdbcCommandBuilder(this.mobjDataAdapter);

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
				// Matching the message text ties this to the languages checked: the Japanese and the
				// English wording of the .NET command builder.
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
				// On a concurrency conflict a single retry runs and its failures are passed to the caller.
				mobjDataAdapter.Update(pobjDataSet);
			}

		}
		#endregion
	}
}
