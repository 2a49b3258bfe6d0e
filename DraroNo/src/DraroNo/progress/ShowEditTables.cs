/*
 * Runs as a progress task that builds one frmShowEditTablesInfo per row of AllTables' first
 * DataTable, reporting progress on a 0–100 scale with each table name as the message. When
 * AllAnalysisFlg is set, it also fetches each table's column count and record count through the
 * DBMeta from DBMetaFactory and tracks the largest count in MaxCount. If the task is cancelled,
 * the remaining tables are still listed, by name only.
 */
using System.Data;
using System.Windows.Forms;
using System.Collections;

using DraroNo.common;
using com.drarono.util;
using component.dbmeta;

namespace DraroNo.progress
{
	/// <summary>
	/// 編集テーブルデータ表示用のスレッド。
	/// </summary>
	internal class ShowEditTables : IProgressImpl
	{
		public DataSet AllTables = new DataSet();
		public ArrayList ShowTableSArray = new ArrayList();
		/// <summary>
		/// MaxCount is only ever raised, so it never drops below 100. Run does not reset it, so a
		/// later run keeps an earlier maximum.
		/// </summary>
		public int MaxCount = 100;
		public bool AllAnalysisFlg = false;

		public ShowEditTables()
		{

		}

		protected override void Run()
		{
			base.Run();

			DataSet GetRecordCountDS;

			frmShowEditTablesInfo wTableInfo;

			DBMeta wObjDBMeta = DBMetaFactory.GetDBMeta();

			int wIntAllCount = 100;
			double wDblTempCount=1;
			double wDblCount = AllTables.Tables[0].Rows.Count;

			this.SetProgressMaxValue(wIntAllCount);
			// A fresh list on each run, so results never mix with a previous run.
			ShowTableSArray = new ArrayList();
			for (int i = 0; i < wDblCount; i ++)
			{
				// Double division keeps the fraction from truncating to 0. With 4 tables, i=0
				// gives 25 and the last table gives 100.
				wDblTempCount = ((i + 1) / wDblCount) * wIntAllCount;

                SetProgressEventValue((int)wDblTempCount);
                string tablename = AllTables.Tables[0].Rows[i]["TABLE_NAME"].ToString();
                SetProgressMessageValue(StringUtil.rightSpace(tablename, 30)); // 改变进度文本

				wTableInfo=new frmShowEditTablesInfo();
                wTableInfo.TABLENAME = tablename;
				if(this.AllAnalysisFlg)
				{
					GetRecordCountDS = GCom.GetDataSet(wObjDBMeta.GETSCHEMA_COLUMNS(AllTables.Tables[0].Rows[i]["TABLE_NAME"].ToString()));
					if(!DBUtil.IsDataSetNull(GetRecordCountDS))
					{
						wTableInfo.COLUMNCOUNT = GetRecordCountDS.Tables[0].Rows.Count.ToString();
					}
					else
					{
						wTableInfo.COLUMNCOUNT = "";
					}

					GetRecordCountDS = GCom.GetDataSet(wObjDBMeta.GetRecordCount(AllTables.Tables[0].Rows[i]["TABLE_NAME"].ToString()));
					if(!DBUtil.IsDataSetNull(GetRecordCountDS))
					{
						wTableInfo.RECORDCOUNT = GetRecordCountDS.Tables[0].Rows[0][0].ToString();
						if(int.Parse(wTableInfo.RECORDCOUNT) > MaxCount)
						{
							MaxCount = int.Parse(wTableInfo.RECORDCOUNT);
						}
					}
					else
					{
						wTableInfo.RECORDCOUNT = "";
					}
				}
				else
				{
					wTableInfo.COLUMNCOUNT = "";
					wTableInfo.RECORDCOUNT = "";
				}

				ShowTableSArray.Add(wTableInfo);

				// After cancellation, every later table is added with only TABLENAME set, so the
				// list still covers all tables, and the loop then ends.
				if(!this.isContinue)
				{
					for(int j = i + 1; j < wDblCount; j ++)
					{
						wTableInfo = new frmShowEditTablesInfo();
						wTableInfo.TABLENAME = AllTables.Tables[0].Rows[j]["TABLE_NAME"].ToString();

						ShowTableSArray.Add(wTableInfo);
					}
					break;
				}

				// Lets pending UI messages run between tables.
				Application.DoEvents();
			}
            // Sets the bar to its maximum at the end, including after a cancel.
            SetProgressEventValue(wIntAllCount);

		}


	}
}
