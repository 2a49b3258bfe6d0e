using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using com.drarono.util;

namespace component.dbrun
{
	/// <summary>
	/// OLE DB 経由で Access データベースへの
	/// 実行を行うクラスを定義します。
	/// </summary>
	internal class DBRunImplAccessDB:DBRunImpl
	{
				
		protected OleDbConnection		mobjConnection = null;
		protected OleDbDataAdapter		mobjDataAdapter = null;
		protected OleDbCommand			mobjCommand = null;
		protected OleDbCommandBuilder	mobjCommandBuilder = null;

		#region コンストラクタ
		/// <summary>
		/// Accessデータベース向けのＳＱＬ実行クラスを
		/// 新規に作成する
		/// </summary>
		/// <param name="connectionstring">接続文字列</param>
		public DBRunImplAccessDB(string connectionstring) : base(connectionstring)
		{
			mobjConnection = new OleDbConnection(this.ConnectionString);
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

			// A new adapter replaces the previous one on each call, so Update always writes back
			// through the adapter of the most recent query.
			mobjDataAdapter = new  OleDbDataAdapter(sql,  mobjConnection);
			mobjDataAdapter.Fill(objDataSet);

			// The command builder attaches to the adapter and generates its INSERT, UPDATE and
			// DELETE commands; dropping this line stops Update from working.
			mobjCommandBuilder = new OleDbCommandBuilder(mobjDataAdapter);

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
				// The driver message is matched by text, so this branch depends on the exact
				// wording of a localised message.
				if (e.Message.IndexOf("キーである列情報を返さない") > 0)
				{
					try
					{
						// Rows the retry can write are kept, but the missing key is still reported
						// afterwards.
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
				// A concurrency conflict gets one more attempt and any error from it is passed
				// on to the caller.
				mobjDataAdapter.Update(pobjDataSet);
			}

		}
		#endregion
	}
}
