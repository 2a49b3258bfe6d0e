/*
 * Builds an HTML table from the current result grid and puts it on the clipboard in the HTML
 * clipboard format, with a header of byte offsets computed to match the body. The other menu
 * handlers only pass an action number to Gen_Act_Cmd, and the numbered Action methods check the
 * connection, open dialogs and rewrite the SQL text box of the sheet returned by
 * GetfrmDraroNoDataSheet2Obj. Before Action28, Action29 and Action30 rewrite that text, they save
 * it in F1Content, and Action27 copies F1Content back. Two helpers at the end check a search count
 * against a limit and format a run timestamp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Text;

using com.drarono;
using com.drarono.util;
using com.drarono.util.sql;

using MRU;

namespace DraroNo {
	public partial class frmMain3 : System.Windows.Forms.Form, MRU.IMRUClient // System.Windows.Forms.Form 
	{
		/// <summary>
		/// 複数列・データコピー処理
		/// </summary>
		/// <param name="objfrmDraroNoDataSheet2"></param>
		/// <param name="IsAllCopy"></param>
		protected void CopyColumnAndData(frmDraroNoDataSheet2 objfrmDraroNoDataSheet2, bool IsAllCopy) {
            // When IsAllCopy is true, every column and row goes out and the sheet's copy flags and
            // CheckedColumnNames are ignored; when false, both the header and the body are
            // filtered by them.
            StringBuilder sbClip       = new StringBuilder();
            StringBuilder sbClipHeader = new StringBuilder();
            string        strColumn    = "";

			// ■ヘッダー作成
			sbClip.Append("<!--StartFragment--><HTML>\r\n");
			sbClip.Append("<HEAD>\r\n");
			sbClip.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html;charset=UTF-8\">\r\n");
			sbClip.Append("<TITLE></TITLE>\r\n");
			sbClip.Append("</HEAD>\r\n");
			sbClip.Append("<BODY>\r\n");
			sbClip.Append("<TABLE BORDER=1 BGCOLOR='"+ GVals.EXCELOUTFORMATTABLEBGCOLOR +"' CELLSPACING=0>\r\n");

			sbClip.Append("\r\n");

			// The header row appears only for a full copy or when column-name copy is on; in a
			// filtered copy a column is kept only if its name is a key in CheckedColumnNames, and
			// columns keep the table's order.
			if (IsAllCopy || objfrmDraroNoDataSheet2.IsColumnNameCopy) {
				sbClip.Append("<THEAD>\r\n");
				sbClip.Append("<TR>\r\n");

				for (int j = 0; j < objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns.Count; j++) {
					strColumn = objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns[j].ColumnName;
					if (IsAllCopy) {
						sbClip.Append("<TD BGCOLOR='" + GVals.EXCELOUTFORMATHEADERBGCOLOR + "' BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "' ALIGN=CENTER>" 
							+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATHEADERCOLOR + "'>" + strColumn + "</FONT></TD>\r\n");
					}
					else {
						if (objfrmDraroNoDataSheet2.CheckedColumnNames.ContainsKey(strColumn)) {
							sbClip.Append("<TD BGCOLOR='" + GVals.EXCELOUTFORMATHEADERBGCOLOR + "' BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "' ALIGN=CENTER>"
								+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATHEADERCOLOR + "'>" + strColumn + "</FONT></TD>\r\n");
						}
					}
				}

				sbClip.Append("</TR>\r\n");
				sbClip.Append("</THEAD>\r\n");
				sbClip.Append("\r\n");
			}

			// With neither a full copy nor data copy on, the table has no TBODY and only the
			// header row, if any, is pasted.
			if (IsAllCopy || objfrmDraroNoDataSheet2.IsDataContentCopy) {
				sbClip.Append("<TBODY>\r\n");

				// The row count comes from the grid's binding manager for its DataSource and
				// DataMember, and each index i is then used on the table's DefaultView, so the two
				// must list rows in the same order.
				int intRowCount = objfrmDraroNoDataSheet2.Ctrl_dgdGrid.BindingContext[objfrmDraroNoDataSheet2.Ctrl_dgdGrid.DataSource, objfrmDraroNoDataSheet2.Ctrl_dgdGrid.DataMember].Count;
				string strCellValue = "";
				bool blnIsSelected = false;
				// The first pass emits only rows selected in the grid, and blnIsSelected records
				// whether any were found.
				for (int i = 0; i < intRowCount; i++) {
					if (objfrmDraroNoDataSheet2.Ctrl_dgdGrid.IsSelected(i)) { // 行が選択された場合
						blnIsSelected = true;
						sbClip.Append("<TR VALIGN=TOP>\r\n");
						for (int j = 0; j < objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].DefaultView[i].Row.ItemArray.Length; j++) {
							// Spaces become &nbsp; so the paste keeps runs of spaces. "&", "<" and
							// ">" are also escaped so the cell text cannot break the table markup.
							strCellValue = objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].DefaultView[i].Row.ItemArray[j].ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace(" ", "&nbsp;");
							// 先頭が"0"の場合(String）、Excel側で数値に変換されないよう"&nbsp;"を付加する
							if (objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns[j].DataType.Name == "String" && strCellValue.Trim().StartsWith("0")) {
								// Spaces were already turned into &nbsp; above, so Trim here only
								// strips other whitespace; "0123" becomes "0123&nbsp;", while "
								// 012" is already "&nbsp;012" and does not start with "0".
								strCellValue = strCellValue + "&nbsp;";
							}
							if (IsAllCopy) {
								sbClip.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'>"
									+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strCellValue + "</FONT></TD>\r\n");
							}
							else {
								strColumn = objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns[j].ColumnName;
								if (objfrmDraroNoDataSheet2.CheckedColumnNames.ContainsKey(strColumn)) {
									sbClip.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'>"
										+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strCellValue + "</FONT></TD>\r\n");
								}
							}
						}
						sbClip.Append("</TR>\r\n");
					}
				}

				// With no selected row, every row is copied; this loop repeats the cell logic of
				// the first one, so a change to escaping or filtering must be made in both.
				if (!blnIsSelected) {
					for (int i = 0; i < intRowCount; i++) {
						sbClip.Append("<TR VALIGN=TOP>\r\n");
						for (int j = 0; j < objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].DefaultView[i].Row.ItemArray.Length; j++) {
							strCellValue = objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].DefaultView[i].Row.ItemArray[j].ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace(" ", "&nbsp;");
							// 先頭が"0"の場合(String）、Excel側で数値に変換されないよう"&nbsp;"を付加する
							if (objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns[j].DataType.Name == "String" && strCellValue.Trim().StartsWith("0")) {
								strCellValue = strCellValue + "&nbsp;";
							}
							if (IsAllCopy) {
								sbClip.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'>"
									+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strCellValue + "</FONT></TD>\r\n");
							}
							else {
								strColumn = objfrmDraroNoDataSheet2.ShowDataSet.Tables[0].Columns[j].ColumnName;
								if (objfrmDraroNoDataSheet2.CheckedColumnNames.ContainsKey(strColumn)) {
									sbClip.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'>"
										+ "<FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strCellValue + "</FONT></TD>\r\n");
								}
							}
						}
						sbClip.Append("</TR>\r\n");
					}
				}
				sbClip.Append("</TBODY>\r\n");
			}

			sbClip.Append("<TFOOT></TFOOT>\r\n");
			sbClip.Append("</TABLE>\r\n");
			sbClip.Append("\r\n");
			sbClip.Append("</BODY>\r\n");
			sbClip.Append("</HTML><!--EndFragment-->\r\n");

            // The clipboard HTML format needs byte offsets for the start and end of the HTML and
            // of the fragment, counted from the very start of the header.
            int lngStartTable     = 0;
            int lngEndTable       = 0;
            int lngStartFragment  = 0;
            int lngEndFragment    = 0;
            string strStartTable    = "";
            string strEndTable      = "";
            string strStartFragment = "";
            string strEndFragment   = "";

			// This is the byte length of the finished body; the offsets are byte positions, so
			// this count has to match how the clipboard encodes the text.
			lngEndTable    = StringUtil.getByteCount(sbClip.ToString());
			// Formatting as "0" plus eight digits fixes the digit width, e.g. 1234 becomes
			// "000001234"; intCountTableLength is 9 for any body under 100,000,000 bytes.
			strEndTable    = "0" + lngEndTable.ToString("00000000");
			int intCountTableLength = strEndTable.Length;
			// ■ヘッダー情報作成
			sbClipHeader.Append("Version:1.0\r\n");
			sbClipHeader.Append("StartHTML:\r\n");
			sbClipHeader.Append("EndHTML:\r\n");
			sbClipHeader.Append("StartFragment:\r\n");
			sbClipHeader.Append("EndFragment:\r\n");
			// Each of the four numbers adds intCountTableLength digit bytes, so the finished
			// header size is the empty header plus four widths: 65 bytes for the labels at one
			// byte per ASCII character, plus 4 × 9, gives 101, where the HTML starts.
			lngStartTable  = StringUtil.getByteCount(sbClipHeader.ToString()) + intCountTableLength * 4;
			// 20 is the length of "<!--StartFragment-->", so the fragment starts at the "<HTML>"
			// right after that marker.
			lngStartFragment = lngStartTable + 20;
			// 18 is the character count of "<!--EndFragment-->", subtracted from the absolute end
			// of the body.
			lngEndFragment   = lngStartTable + lngEndTable - 18;
			// EndHTML becomes an absolute offset, e.g. a 2000-byte body after a 101-byte header
			// ends at 2101.
			lngEndTable      = lngStartTable + lngEndTable;

			strStartTable  = "";
			string strTemp = "";
			// A format string of that many zeros pads all four numbers to the same width assumed
			// when lngStartTable was computed; e.g. 2101 becomes "000002101".
			for (int i = 0; i < intCountTableLength; i++) {
				strTemp = strTemp + "0";
			}
			strStartTable    = lngStartTable.ToString(strTemp);
			strEndTable      = lngEndTable.ToString(strTemp);
			strStartFragment = lngStartFragment.ToString(strTemp);
			strEndFragment   = lngEndFragment.ToString(strTemp);

			// Because each padded number has exactly the assumed width, the rebuilt header's byte
			// length equals lngStartTable and the offsets point into the body correctly.
			sbClipHeader = new StringBuilder();
			sbClipHeader.Append("Version:1.0\r\n");
			sbClipHeader.Append("StartHTML:" + strStartTable + "\r\n");
			sbClipHeader.Append("EndHTML:" + strEndTable + "\r\n");
			sbClipHeader.Append("StartFragment:" + strStartFragment + "\r\n");
			sbClipHeader.Append("EndFragment:" + strEndFragment + "\r\n");
			// The header and HTML go on the clipboard as one string in the HTML format. Passing false
			// means the data is not kept on the clipboard after this process exits.
			System.Windows.Forms.Clipboard.SetDataObject(new DataObject(DataFormats.Html, sbClipHeader.ToString() + sbClip.ToString()), false);
		}

		/// <summary>
		/// Copies the current result set to the clipboard for pasting into Excel, after letting the
		/// user choose columns and what to copy.
		/// </summary>
		private void Action22() {
            // ステータスバー表示
            DraroNo2StatusBar.Text = "Excelへの貼付のため、検索したデータをクリップボードにコピーする機能です。";
            if (GVals.IsDBValid) {
            	frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
				// A result set must exist, so a SELECT has to have run on this sheet first.
				if (objfrmDraroNoDataSheet2.ShowDataSet == null || objfrmDraroNoDataSheet2.ShowDataSet.Tables.Count == 0) {
					MessageBox.Show("まずSELECT文を実行してみてください。", "Sql実行", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// The dialog starts from the sheet's stored choices, so a new copy starts from the
				// previous selection.
				frmTableColumnsSelect frmTableColumnsSelect = new frmTableColumnsSelect();				
				frmTableColumnsSelect.ShowColumnNames = objfrmDraroNoDataSheet2.ColumnNames;
				frmTableColumnsSelect.CheckedColumnNames = objfrmDraroNoDataSheet2.CheckedColumnNames;
				frmTableColumnsSelect.IsColumnNameCopy = objfrmDraroNoDataSheet2.IsColumnNameCopy;
				frmTableColumnsSelect.IsDataContentCopy = objfrmDraroNoDataSheet2.IsDataContentCopy;

				// The dialog is skipped when the flag is off and the sheet already has both column
				// names and checked columns; OKFlg is then forced so the stored choices are
				// reused.
				if (this.Action22_DialogShowFlg || objfrmDraroNoDataSheet2.ColumnNames.Count == 0 || objfrmDraroNoDataSheet2.CheckedColumnNames.Count == 0) {
					frmTableColumnsSelect.ShowDialog();
				}
				else {
					frmTableColumnsSelect.OKFlg = true;
				}
				// The choices are written back to the sheet only on OK, so a cancelled dialog
				// leaves the previous ones and copies nothing.
				if (frmTableColumnsSelect.OKFlg) {
					objfrmDraroNoDataSheet2.IsColumnNameCopy = frmTableColumnsSelect.IsColumnNameCopy;
					objfrmDraroNoDataSheet2.IsDataContentCopy = frmTableColumnsSelect.IsDataContentCopy;
					objfrmDraroNoDataSheet2.CheckedColumnNames = frmTableColumnsSelect.CheckedColumnNames;
					
					// false makes the copy follow the checked columns and the two copy flags.
					this.CopyColumnAndData(objfrmDraroNoDataSheet2, false);

					//******************************************************************
					// ステータスバー表示
					//******************************************************************
					DraroNo2StatusBar.Text = "選択された内容をクリップボードにコピーしました、Excelファイルに貼り付けてください。";
				}
            }
			else {
				DBConnectError();
			}


		}

		/// <summary>
		/// Excelファイルへ出力ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuExcelOutput_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(22);
		}

		private void Action23() {
			if (GVals.IsDBValid) {
				// The type is trimmed and upper-cased before comparing, so " odbc " is refused
				// too.
				if (GVals.DBType.Trim().ToUpper() != "ODBC") {
					Form arrangement = new frmSingleMultiTable();
					arrangement.ShowDialog();
				} else {
					MessageBox.Show("ODBCアクセスにはデータ出力できません。", "DBアクセス情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			} else {
				DBConnectError();
			}
		}
		/// <summary>
		/// ファイル出力処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuDataOutput_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(23);
		}

		private void Action24() {
			// Unlike Action23, an ODBC connection lands in DBConnectError here instead of getting
			// its own message.
			if (GVals.IsDBValid && GVals.DBType.Trim().ToUpper() != "ODBC") {
				Form arrangement = new frmSingleTableSQL();
				arrangement.ShowDialog();
				// The designer dialog hands back its SQL through GVals.SingleSQL; an empty value
				// means nothing was built.
				if (!StringUtil.IsNullOrZeroLengthString(GVals.SingleSQL)) {
                    frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
					objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = GVals.SingleSQL;
					// Formatting through Action28 runs only when GVals.IsComment is false.
					if (!GVals.IsComment) {
						Action28();
					}
					// The shared value is cleared so a later cancelled dialog does not reinsert
					// this SQL.
					GVals.SingleSQL = "";
				}
			} else {
				DBConnectError();
			}
		}
		/// <summary>
		/// 単一テーブル検索作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuSingleTableDesign_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(24);
		}

		private void Action25() {
			if (GVals.IsDBValid && GVals.DBType.Trim().ToUpper() != "ODBC") {
				Form arrangement = new frmJoinSelect();
				arrangement.ShowDialog();
				// The join dialog returns its SQL through GVals.MultiSQL, which is always
				// formatted and then cleared.
				if (!StringUtil.IsNullOrZeroLengthString(GVals.MultiSQL)) {
                    frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
					objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = GVals.MultiSQL;
					this.Action28();
					GVals.MultiSQL = "";
				}
			}
			else {
				this.DBConnectError();
			}
		}
		/// <summary>
		/// 複数テーブル検索作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuMultiTableDesign_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(25);
		}


		private void Action26() {
			if (GVals.IsDBValid) {
				Form arrangement = new frmDBInfo();
				arrangement.ShowDialog();				
			}
			else {
	            DBConnectError();
	        }
	    }
		/// <summary>
		/// データベースの情報表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuDBInfo_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(26);
		}


		private void Action27() {
            // Restores the text saved in F1Content by the formatting and clear actions; with
            // nothing saved the text box is left unchanged.
            frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();			
			if (!StringUtil.IsNullOrZeroLengthString(objfrmDraroNoDataSheet2.F1Content)) { // F1の内容を記録した場合
				DraroNo2StatusBar.Text = "処理前内容に戻ります。";
				objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = objfrmDraroNoDataSheet2.F1Content;
			}
		}
		/// <summary>
		/// 処理前内容に戻る。（F1キー）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuFormattedSql_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(27);
		}

		protected int GetIndentSpaceCount() {
			// The up-down value is cast to int and used as the indent width for multi-line
			// formatting.
			return (int)this.txtIndentCountUpDown.Value;
		}

		private void Action28() { // Sql文書式を読みやすく整理する。("Sqlの整形化(_R)")
            // ステータスバー表示
            DraroNo2StatusBar.Text = "Sql文書式を読みやすく整理する。";
            bool blnComma = true;
			if (chkCommaPosition.Checked) {
				blnComma = true;
			}
			else {
				blnComma = false;
			}
            frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
			// The text is saved for Action27 only when it is non-empty, so formatting an empty box
			// keeps the earlier saved text.
			if (!StringUtil.IsNullOrZeroLengthString(objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text)) {
				objfrmDraroNoDataSheet2.F1Content = objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text;
			}

			// For an INSERT with the comment option on, the statement is formatted and then each
			// value line gets a trailing " -- column" comment taken from the column list.
			if (objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text.ToString().Trim().ToUpper().StartsWith("INSERT") && chkInsertComment.Checked) { // INSERT処理を行う
				string strSQLFormat = com.drarono.util.sql.SQLUtil.SQLToMultiLine(objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text, blnComma, GetIndentSpaceCount());
				StringReader sr = new StringReader(strSQLFormat);
				StringBuilder sbWin1 = new System.Text.StringBuilder();
				bool blnStart1 = false;
				bool blnEnd1 = false;
				
				ArrayList al = new ArrayList();
				int intCount = 0;
				int intMaxLength = 0;
				
				// Every branch below reads the next line, and the loop ends when ReadLine returns
				// null.
				string strLine = sr.ReadLine();
				while (strLine != null) {
					// Each INSERT line clears the column list and the counter, so several INSERT
					// statements in one text are annotated separately.
					if (strLine.Trim().ToUpper().StartsWith("INSERT")) {
						al.Clear();
						intCount = 0;
					}
					// A lone "(" while no columns are collected opens the column list.
					if (strLine.ToString().Trim() == "(" && !blnStart1 && al.Count == 0) { // 開始
						blnStart1 = true;
					}
					
					// A lone ")" or a line ending in ");" closes the column list.
					if (strLine.ToString().Trim() == ")" || strLine.ToString().Trim().EndsWith(");")) {
						if (blnStart1) {
							blnStart1 = false;
						}
					}
					
					// Column-list lines are copied unchanged and also kept in al as the names for
					// the comments.
					if (blnStart1 && strLine.ToString().Trim() != "(") {
						al.Add(strLine);
						sbWin1.Append(strLine + "\r\n");
						strLine = sr.ReadLine();
					}
					else {
						// A lone "(" after columns were collected opens the values list.
						if (strLine.ToString().Trim() == "(" && !blnEnd1 && al.Count > 0) { // 開始
							blnEnd1 = true;
						}
						// Once every collected column has been used for a comment, the values
						// section ends and later lines are copied as is.
						if (intCount == al.Count) {
							if (blnEnd1) {
								blnEnd1 = false;
							}
						}
						if (blnEnd1 && strLine.ToString().Trim() != "(") {
							if (intCount < al.Count) {
								if (chkCommaPosition.Checked) {
									// In comma-first layout the first value has no leading comma,
									// so it is written plain; when the next line starting with ","
									// arrives, the previous line receives the first column's
									// comment.
									if (intCount == 0) {
										if (strLine.Trim().StartsWith(",")) {
											// The whole buffer is trimmed and rebuilt, and padding
											// is added from the previous line's length, e.g. a
											// width of 40 and a 12-character line give 28 spaces
											// before " -- ".
											string lineBeforeStr = sbWin1.ToString().Trim();
											sbWin1 = new StringBuilder();
											if (GetSpaceCount() - intMaxLength > 0) {
												sbWin1.Append(lineBeforeStr + StringUtil.rightSpace("", Math.Abs(GetSpaceCount() - intMaxLength)) +
												" -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");	
											}
											else {
												sbWin1.Append(lineBeforeStr + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");	
											}
											// A line is annotated only when it looks like a whole
											// value: a comma and no quote, no comma and ending in
											// a quote, or a comma with an even number of quotes;
											// ",'a,b'" qualifies but ",'a" does not.
											if ((strLine.IndexOf(",") > -1 && strLine.IndexOf("'") == -1) || (strLine.IndexOf(",") == -1 && strLine.Trim().EndsWith("'")) ||
												(strLine.IndexOf(",") > -1 && StringUtil.GetCountStringInString(strLine, "'") % 2 == 0)) {
												sbWin1.Append(StringUtil.rightSpace(strLine, GetSpaceCount()) + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");
											}
											else {
												sbWin1.Append(strLine + "\r\n");
											}
										}
										else {
											sbWin1.Append(strLine + "\r\n");
										}
										// This length is the padding base when the previous line
										// is annotated later.
										intMaxLength = strLine.Length;
									}
									else {
										if ((strLine.IndexOf(",") > -1 && strLine.IndexOf("'") == -1) || 
											(strLine.IndexOf(",") == -1 && strLine.Trim().EndsWith("'")) || 
											(strLine.IndexOf(",") > -1 && StringUtil.GetCountStringInString(strLine, "'") % 2 == 0)) {
											sbWin1.Append(StringUtil.rightSpace(strLine, GetSpaceCount()) + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");
										}
										else {
											sbWin1.Append(strLine + "\r\n");
										}
									}

								}
								else {
									// With trailing commas the last value has no comma, so when
									// the closing ")" line comes, the previous line receives the
									// last column's comment.
									if (intCount == al.Count - 1) {
										if (strLine.Trim().StartsWith(")")) {
											string lineBeforeStr = sbWin1.ToString().Trim();
											sbWin1 = new StringBuilder();
											if (GetSpaceCount() - intMaxLength > 0) {
												sbWin1.Append(lineBeforeStr + StringUtil.rightSpace("", Math.Abs(GetSpaceCount() - intMaxLength)) +
													" -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");	
											}
											else {
												sbWin1.Append(lineBeforeStr + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");	
											}
											if ((strLine.IndexOf(",") > -1 && strLine.IndexOf("'") == -1) || (strLine.IndexOf(",") == -1 && strLine.Trim().EndsWith("'")) ||
												(strLine.IndexOf(",") > -1 && StringUtil.GetCountStringInString(strLine, "'") % 2 == 0)) {
												sbWin1.Append(StringUtil.rightSpace(strLine, GetSpaceCount()) + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");
											}
											else {
												sbWin1.Append(strLine + "\r\n");
											}
										}
										else {
											sbWin1.Append(strLine + "\r\n");
										}
										intMaxLength = strLine.Length;
									}
									else {
										// Other trailing-comma lines are annotated only when they
										// end with a comma, so a value split over lines is
										// commented on its last line.
										if (strLine.IndexOf(",") > -1 && strLine.Trim().EndsWith(",")) {
											sbWin1.Append(StringUtil.rightSpace(strLine, GetSpaceCount()) + " -- " + al[intCount++].ToString().Trim().Replace(",", "") + "\r\n");
										}
										else {
											sbWin1.Append(strLine + "\r\n");
										}
									}
								}
							}
							strLine = sr.ReadLine();
						}
						else {
							// Lines outside both lists, such as the INSERT line itself, pass
							// through untouched.
							sbWin1.Append(strLine + "\r\n");
							strLine = sr.ReadLine();
						}
					}
				}
				objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = sbWin1.ToString();
			}
			else {
				// Any other statement, or an INSERT with the option off, only gets multi-line
				// formatting with the comma style and indent.
				objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = com.drarono.util.sql.SQLUtil.SQLToMultiLine(objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text, blnComma, GetIndentSpaceCount());
			}
		}

		/// <summary>
		/// Sqlの整形化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuFormatSql_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(28);
		}


		private void Action29() { // Sql文書式を一行に整理する。("Sql一行で表示(_L)")
            // ステータスバー表示
            DraroNo2StatusBar.Text = "Sql文書式を一行に整理する。";
            frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();	
			// Unlike Action28, the text is saved for Action27 even when it is empty.
			objfrmDraroNoDataSheet2.F1Content = objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text;
			string strtmp = com.drarono.util.sql.SQLUtil.SQLToSingleLine(objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text);
			// 三回実行
			strtmp = com.drarono.util.sql.SQLUtil.SQLToSingleLine(strtmp);
			strtmp = com.drarono.util.sql.SQLUtil.SQLToSingleLine(strtmp);
			objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = GCom.SetStringInFrontBackOfChar(strtmp, ";", "\r\n");
		}
		/// <summary>
		/// Sqlの一行表示化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuOneLineSql_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(29);
		}


		private void Action30() {
            frmDraroNoDataSheet2 objfrmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
			if (!StringUtil.IsNullOrZeroLengthString(objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text)) {
				// The dialog is seeded with the options kept on this form from the last clear.
				frmClearOption frmClearOption = new frmClearOption();
				frmClearOption.RdoAllClear = RdoAllClear;
				frmClearOption.RdoClearOption = RdoClearOption;
				frmClearOption.ChkSpace = ChkSpace;
				frmClearOption.ChkTab = ChkTab;
				frmClearOption.ChkCustomize = ChkCustomize;
				frmClearOption.TxtCustomizeText = TxtCustomizeText;
				// During a macro run in option mode the dialog is skipped and the stored options
				// are applied.
				if (this.mblnMacroRunFlg && RdoClearOption) {
					frmClearOption.OKFlg = true;
				}
				else {
					frmClearOption.ShowDialog();
				}
				// On OK the text is saved for Action27 and the chosen options are kept for the
				// next clear.
				if (frmClearOption.OKFlg) {
					objfrmDraroNoDataSheet2.F1Content = objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text;
					RdoAllClear = frmClearOption.RdoAllClear;
					RdoClearOption = frmClearOption.RdoClearOption;
					ChkSpace = frmClearOption.ChkSpace;
					ChkTab = frmClearOption.ChkTab;
					ChkCustomize = frmClearOption.ChkCustomize;
					TxtCustomizeText = frmClearOption.TxtCustomizeText;
					if (RdoAllClear) {
						objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = ""; // 全てクリアする
					}
					else { // オプションをクリアする
						string strSQL = objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text;
						if (ChkSpace) {
							// Both the ASCII space and the full-width space are removed.
							strSQL = strSQL.Replace(" ", "");
							strSQL = strSQL.Replace("　", "");
						}
						if (ChkTab) {
							strSQL = strSQL.Replace("\t", "");
						}
						if (ChkCustomize) {
							// The custom text is treated as a set of single characters: "ab"
							// removes every "a" and every "b", not only the pair "ab".
							for (int i = 0; i < TxtCustomizeText.Length; i++) {
								strSQL = strSQL.Replace(TxtCustomizeText.Substring(i, 1), "");
							}
						}
						objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = strSQL;
					}
				}
				// Focus returns to the text box whether the dialog was confirmed or cancelled.
				objfrmDraroNoDataSheet2.Ctrl_txtSqlContent.Focus();
			}
			else {
	            DraroNo2StatusBar.Text = "クリア内容はありません。";
	        }
	    }
		/// <summary>
		/// Sqlのクリア
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuClearSql_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(30);
		}

		// ④ Function
		#region Function

		/// <summary>
		/// 検索件数の最大オーバーのチェック
		/// </summary>
		/// <returns></returns>
		protected bool SearchMaxCountCheck(int pintSearchCount) {
			// Returns false only when the count exceeds the limit and the user answers No; with a
			// limit of 1000, a count of 1000 passes without a prompt and 1001 prompts.
			if (pintSearchCount > GVals.MAX_KENSAKU_COUNT) { // 設定値を超えられた場合
				if (MessageBox.Show("検索した件数は" + GVals.MAX_KENSAKU_COUNT.ToString() + "件以上になりまして、検索結果の表示時間がかかりますので、表示しますか？", 
						"検索結果件数「" +pintSearchCount + "件」", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					return false;
				}
				return true;
			}
			return true;
		}

		protected string GetSqlRunTime() {
			DateTime dttm = DateTime.Now;
			// DateTime.ToString follows the current culture and shows no milliseconds, so they are
			// appended as three digits, e.g. 7 ms becomes ".007".
			return dttm.ToString() + "." + dttm.Millisecond.ToString("000");
		}

		#endregion

	}
}
