using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using com.drarono.util;

namespace component.dbrun
{
	/// <summary>
	/// .NET Framework データ プロバイダである SQL Server の SQL Server データベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplSQLServer:DBRunImpl 
	{
				
		protected SqlConnection		mobjConnection = null;
		protected SqlDataAdapter		mobjDataAdapter = null;
		protected SqlCommand			mobjCommand = null;
		protected SqlCommandBuilder	mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// SqlServerのデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplSQLServer(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new SqlConnection(this.ConnectionString);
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

			// Update writes through this adapter, so it must run after GetDataSet.
			mobjDataAdapter = new  SqlDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);

			mobjCommandBuilder = new SqlCommandBuilder(this.mobjDataAdapter);
			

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
				// A missing key is detected by the localised message text and reported as
				// NoPKeyException.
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
				// One retry is made and any error from it is passed on to the caller.
				mobjDataAdapter.Update(pobjDataSet);
			}

		}
		#endregion
	}
}
