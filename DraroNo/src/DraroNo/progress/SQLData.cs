/*
 * Exports each table named in GVals.SelectedTables to its own SQL file of INSERT statements as a
 * progress job. Each table's rows are read with a SELECT *. The rows go to
 * SQLUtil.DataSetToInsertSQL with an InsertOption built from the three constructor flags and the
 * dialect that matches GVals.DBType. Progress and the current table name are shown before each
 * export, and a cancel stops the loop after a table succeeds. Tables that throw are collected and
 * reported together in one error box at the end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

using DraroNo.common;
using com.drarono.util;
using com.drarono.db;

using com.drarono.util.sql;
using component.dbmeta;
using component.dbrun;

namespace DraroNo.progress
{
	/// <summary>
	/// テーブルデータ出力用のスレッド。
	/// </summary>
	internal class SQLData : IProgressImpl
	{
		/// <summary>
		/// Used when outpath is null or empty. Each file name is appended straight after this
		/// prefix, so it must end with a separator.
		/// </summary>
		string mstrFilePath="/";
        bool mblnNULLOutput = false;
        bool mblnTruncateTable = false;
        bool mblnAllFieldNamesOutput = false;

        public SQLData(string outpath,bool pblnNULLOutput,bool pblnTruncateTable, bool pblnAllFieldNamesOutput)
        {
            if (!StringUtil.IsNullOrZeroLengthString(outpath))
            {
                // When outpath is given, its converted form replaces the default prefix, and table
                // names are appended to it as they are.
                mstrFilePath = FileUtil.convertFilePath(outpath);
            }

            mblnNULLOutput = pblnNULLOutput;
            mblnTruncateTable = pblnTruncateTable;
            mblnAllFieldNamesOutput = pblnAllFieldNamesOutput;
        }

		protected override void Run()
		{
			base.Run();

			// Progress runs on a fixed 0–100 scale rather than on the table count.
			int wIntAllCount = 100;
            double wDblTempCount = 1;
            string sql = "";

            this.SetProgressMaxValue(wIntAllCount);
            int j = 1;
            // This is held as a double so j / wDblCount divides in floating point. With 3 tables
            // the bar shows 33, 66 and 100 after the int cast. With no tables the loop never runs.
            double wDblCount = GVals.SelectedTables.Count;
            StringBuilder sb_err = new StringBuilder();
            foreach (string tablename in GVals.SelectedTables)
            {
                //绘制进度条
                wDblTempCount = (j / wDblCount) * (double)wIntAllCount;
                j++;

                // The value is set before the table is exported, so the bar reaches 100 as the
                // last table starts.
                SetProgressEventValue((int)wDblTempCount);
                SetProgressMessageValue(StringUtil.rightSpace(tablename, 30));

                try
                {
                    // 获取数据
                    sql = "SELECT * FROM " + tablename + " ";
                    // A null DataSet, a DataSet with no tables, or a table with zero rows writes
                    // no file, and that table is not listed as failed.
                    DataSet dataset = GCom.GetDataSet(sql);
                    // 保存为sql脚本
                    if ((dataset != null) && (dataset.Tables.Count > 0) && (dataset.Tables[0].Rows.Count > 0))
                    {
                        // Each table gets a new option object that carries the constructor flags.
                        InsertOption insertOption = new InsertOption();
                        insertOption.TruncateFlg = mblnTruncateTable;
                        insertOption.NullContentOutputFlg = mblnNULLOutput;
                        insertOption.AllFieldNamesOutputFlg = mblnAllFieldNamesOutput;

                        // When NULLs are not written, all field names are always written, whatever
                        // the caller passed.
                        if (!mblnNULLOutput)
                        {
                            insertOption.AllFieldNamesOutputFlg = true;
                        }
                        
                        // SQLServer and AccessDB share the MSSQL form. An unknown type throws; the
                        // catch below lists that table as failed and the loop goes on.
                        switch (GVals.DBType)
                        {
                            case "SQLServer":
                            case "AccessDB":
                                // The output file is named after the table with a .sql suffix
                                // under mstrFilePath.
                                SQLUtil.DataSetToInsertSQL(tablename, mstrFilePath + tablename + ".sql", dataset, DBType.SQLServer, insertOption);
                                break;
                            case "Oracle":
                                SQLUtil.DataSetToInsertSQL(tablename, mstrFilePath + tablename + ".sql", dataset, DBType.Oracle, insertOption);
                                break;
                            case "MySQL":
                                SQLUtil.DataSetToInsertSQL(tablename, mstrFilePath + tablename + ".sql", dataset, DBType.MySQL, insertOption);
                                break;
                            case "PostgreSQL":
                                SQLUtil.DataSetToInsertSQL(tablename, mstrFilePath + tablename + ".sql", dataset, DBType.PostgreSQL, insertOption);
                                break;
                            case "ODBC":
                                SQLUtil.DataSetToInsertSQL(tablename, mstrFilePath + tablename + ".sql", dataset, DBType.ODBC, insertOption);
                                break;
                            default:
                                throw new NotSupportedException("該当データベースタイプはサポートされていません。");
                        }
                    }

                    //中断時
                    if (!this.isContinue)
                    {
                        // Cancel is checked only after a table succeeds. If the export throws, the
                        // catch handles it and the loop moves on to the next table.
                        break;
                    }

                    // Pending window messages are handled here, once per successful table.
                    Application.DoEvents();
                }
                catch
                {
                    // Any exception is handled here. Only the table name is kept, followed by
                    // CRLF.
                    sb_err.Append(tablename + "\r\n");
                }
            }
            // Sets the bar to full even after a cancel.
            SetProgressEventValue(wIntAllCount);

            // Shown only when at least one table failed, with one name per line.
            if(!StringUtil.IsNullOrZeroLengthString(sb_err.ToString()))
            {
                // The failed names sit between the header line and the closing sentence.
                MessageBox.Show("テーブル:\r\n" + sb_err.ToString() + "はエクスポート失敗しました。", "エクスポート失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
	}

}
