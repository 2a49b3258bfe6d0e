using System;
using System.Windows.Forms;
using System.Data;
using Oracle.DataAccess.Client;
using com.drarono.util;


namespace component.dbrun
{
	/// <summary>
	/// Oracle データベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplOracle:DBRunImpl 
	{
				
		protected OracleConnection		mobjConnection = null;
		protected OracleDataAdapter		mobjDataAdapter = null;
		protected OracleCommand			mobjCommand = null;
		protected OracleCommandBuilder	mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// OracleDBのデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplOracle(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new OracleConnection(this.ConnectionString);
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

			// The adapter of the latest query is the one Update will use.
			mobjDataAdapter = new  OracleDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);

			mobjCommandBuilder = new OracleCommandBuilder(this.mobjDataAdapter);
			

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
				// A table with no key is found by message text and reported as NoPKeyException
				// after one retry.
				if (e.Message.IndexOf("キーである列情報を返さない") > 0)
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
				// Concurrency conflicts are retried once and surfaced to the caller if the retry fails.
				mobjDataAdapter.Update(pobjDataSet);
			}
		}
		#endregion
	}
}
