/*
 * Turns menu clicks and toolbar buttons into numbered commands for Gen_Act_Cmd, and implements a
 * group of those commands for the main MDI form. The largest, Action31, runs the selected or whole
 * SQL text of the active data sheet. A single statement is sorted by its leading keyword and
 * either loaded into the grid or executed with an affected-row count. Text holding several
 * statements is split on line-ending semicolons and run one statement at a time. Other actions
 * fill the editor with DDL skeletons, count characters, open helper dialogs, convert kanji text
 * and build the table-list popup. Resizing is deferred to the idle loop so a burst of resize
 * events is handled once, with a minimum height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Runtime.Remoting;
using ICSharpCode.TextEditor.Document;
using com.drarono.util;
using com.drarono.util.sql;
using component.dbmeta;

namespace DraroNo
{
    /// <summary>
    /// frmMain3 ではメインとはいえ、処理技術の寄り合っただけのふぉーむ
    /// </summary>
    public partial class  frmMain3 : Form ,MRU.IMRUClient
	{
        /// <summary>
        /// Sql実行
        /// </summary>
        private void Action31()
        {
            // Runs the SQL of the active data sheet and reports progress both in the sheet's
            // message area and in the status bar.
            DataSet dstResult = new DataSet();
            string strContent = "";

            frmDraroNoDataSheet2 frmSqlData = GetfrmDraroNoDataSheet2Obj();
            // When the editor has a selection, only the selected text is run; otherwise the whole
            // editor text is used.
            if (frmSqlData.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length
                                                                   > 0) {
                strContent = frmSqlData.Ctrl_txtSqlContent.SelectedText;
            }else{
                strContent = frmSqlData.Ctrl_txtSqlContent.Text;
            }

            // Without a valid connection nothing is run and DBConnectError reports it, but focus
            // still returns to the editor at the end.
            if (GVals.IsDBValid) {
                // Blank or whitespace-only input stops here, before the start marker is written,
                // so the message log gets no empty start/end pair.
                if (strContent.Trim().Length == 0) {
                    DraroNo2StatusBar.Text = "Sql文を入力してください。";
                    frmSqlData.Ctrl_txtSqlContent.Focus();
                    return;
                }

                #region Sql開始

                // A leading line break is added only when the message area already has text, so
                // the first marker never starts with an empty line.
                if (StringUtil.IsNullOrZeroLengthString(frmSqlData.Ctrl_txtMsg.Text)) {
                    frmSqlData.SetMsgByBackground("--- Sql実行開始：" + GetSqlRunTime() + " ---");
                }else{
                    frmSqlData.SetMsgByBackground("\r\n--- Sql実行開始：" + GetSqlRunTime() + " ---");
                }
                DraroNo2StatusBar.Text = "Sql実行開始しています…";
                #endregion
                // GCom.IsSingleSQL chooses between the single-statement path and the line-by-line
                // batch path below.
                if (GCom.IsSingleSQL(strContent)) {
                    // Only the last character is removed after trimming, so "SELECT * FROM T ;"
                    // becomes "SELECT * FROM T " with the inner space kept.
                    if (strContent.Trim().EndsWith(";")) {
                        string sql = strContent.Trim();
                        strContent = sql.Substring(0, sql.Length - 1);
                    }
                    dstResult = new DataSet();

                    // The statement is flattened to one line before it is logged. Every keyword
                    // test below uses Trim().ToUpper(), so a statement starting with " select"
                    // still takes the SELECT branch.
                    strContent = SQLUtil.SQLToSingleLine(strContent);
                    frmSqlData.SetMsgByBackground(strContent);
                    if (strContent.Trim().ToUpper().StartsWith("SELECT")) {
                        DBMeta dbm  = DBMetaFactory.GetDBMeta();

                        try {
                            // The row count comes first from a count query built by
                            // dbm.GetCountBySelect. If that throws, the full query is run and its
                            // row count is used instead.
                            mintSelectCount = GCom.GetRecordCountBySelectCountSql(dbm.GetCountBySelect(strContent));
                        } catch {
                            dstResult = GCom.GetDataSet(strContent);
                            mintSelectCount = dstResult.Tables[0].Rows.Count;
                        }
                        // SearchMaxCountCheck decides from the count whether the rows are loaded.
                        // When it passes, the query is run once more and shown on tab 1; otherwise
                        // tab 2 is activated and no new result set is bound.
                        if (this.SearchMaxCountCheck(mintSelectCount)) {
                            dstResult = GCom.GetDataSet(strContent);

                            frmSqlData.SetDataSetToDataGrid(dstResult);
                            SetColumnNameArray(dstResult);
                            frmSqlData.SetActiveTag(1);
                        } else {
                            frmSqlData.SetActiveTag(2);
                        }
                        // The status shows the counted number of rows even when the grid was not
                        // filled.
                        DraroNo2StatusBar.Text = "Sql影響結果数：" + mintSelectCount;
                    } else if (strContent.Trim().ToUpper().StartsWith("UPDATE") && GCom.IsSingleSQL(strContent)) {
                        bool blnRun = true;
                        // ExecuteSQL receives the checked state of chkKariRunSql along with the
                        // statement and returns the affected count used in the messages.
                        int intCount = GCom.ExecuteSQL(strContent, chkKariRunSql.Checked);
                        frmSqlData.SetMsg("「" + intCount + "」件を更新しました。");
                        DraroNo2StatusBar.Text = "「" + intCount + "」件を更新しました。";

                        #region DataGridMaxCount検索チェック

                        // A large update (more rows than GVals.MAX_KENSAKU_COUNT) asks before the
                        // follow-up query. Answering No skips only that display, because the
                        // update has already run.
                        if (intCount > GVals.MAX_KENSAKU_COUNT){
                            if (MessageBox.Show("更新件数は" + intCount + "件で、実行結果の検索時間がちょっとかかりそうです、" +
                                                      "まだ検索を実行しますか？",
                                                      "検索実行",
                                                      MessageBoxButtons.YesNo ,
                                                      MessageBoxIcon.Question) == DialogResult.No)
                            {
                                blnRun = false;
                            }
                        }

                        #endregion
                        if (blnRun) {
                            // GCom.ConvertUpdateToSelect turns the UPDATE into a query over the
                            // updated rows, so the changed records can be shown on tab 2.
                            string strViewSql = GCom.ConvertUpdateToSelect(strContent);
                            try
                            {
                                dstResult = GCom.GetDataSet(strViewSql);
                                mintSelectCount = dstResult.Tables[0].Rows.Count;
                                frmSqlData.SetDataSetToDataGrid(dstResult);
                                SetColumnNameArray(dstResult);
                                frmSqlData.SetActiveTag(2);
                                frmSqlData.SetMsg("それに、更新したレコードを検索しました。");
                                // Appended with += so the status keeps the update count in front
                                // of this sentence.
                                DraroNo2StatusBar.Text += "それに、更新したレコードを検索しました。";
                            }
                            catch (Exception ex)
                            {
                                // A failing follow-up query is only logged (query text, then
                                // exception). The user still sees the update count, and no error
                                // dialog appears.
                                GCom.WriteLog(strViewSql);
                                GCom.WriteLog(ex.ToString());
                            }
                        }
                    } else if (strContent.Trim().ToUpper().StartsWith("INSERT") && GCom.IsSingleSQL(strContent)) {
                        int intCount = GCom.ExecuteSQL(strContent, chkKariRunSql.Checked);
                        DraroNo2StatusBar.Text = "「" + intCount + "」件を挿入しました。";
                        frmSqlData.SetMsg("「" + intCount + "」件を挿入しました。");
                    } else if (strContent.Trim().ToUpper().StartsWith("DELETE") && GCom.IsSingleSQL(strContent)) {
                        int intCount = GCom.ExecuteSQL(strContent, chkKariRunSql.Checked);
                        DraroNo2StatusBar.Text = "「" + intCount + "」件を削除しました。";
                        frmSqlData.SetMsg("「" + intCount + "」件を削除しました。");
                    } else if (GVals.DataGridResultShow || strContent.Trim().ToUpper().StartsWith("SHOW")) {
                        dstResult = GCom.GetDataSet(strContent);

                        if (dstResult.Tables.Count > 0) {
                            frmSqlData.SetDataSetToDataGrid(dstResult);
                            SetColumnNameArray(dstResult);
                            frmSqlData.SetActiveTag(1);
                            DraroNo2StatusBar.Text = "Sql影響結果数：" + dstResult.Tables[0].Rows.Count;
                        } else {
                            frmSqlData.SetMsg("Sql発行成功しました。");
                            DraroNo2StatusBar.Text = "Sql発行成功しました。";
                        }
                    } else {
                        #region SQL文実行したなら
                        // Every statement not matched above is run as a non-query, and only its
                        // affected count is reported.
                        int intCount = GCom.ExecuteSQL(strContent, this.chkKariRunSql.Checked);
                        frmSqlData.SetMsg("Sql影響結果数：" + intCount.ToString());
                        DraroNo2StatusBar.Text = "Sql影響結果数：" + intCount;
                        #endregion
                    }
                } else {
                    #region Sqlバッチ

                    // Batch parsing reads line by line. A line whose trimmed text starts with "--"
                    // is dropped whole, a line not ending in ";" is appended with a trailing
                    // space, and a line ending in ";" closes the statement. Example: "UPDATE T"
                    // and "SET A=1;" become "UPDATE T SET A=1". A semicolon in the middle of a
                    // line does not split.
                    StringBuilder builSql = new StringBuilder();
                    StringReader sr = new StringReader(strContent);
                    String str = "";
                    // Counts the statements sent in the batch; the count appears in the closing
                    // message.
                    int intSqlBatchExecCnt = 0;
                    str = sr.ReadLine();
                    while (str != null){
                        if (!str.Trim().StartsWith("--")) {//２重「--」せつめいは削除する
                            if (str.Trim().EndsWith(";")) {
                                // TrimEnd runs before the last character is cut, so trailing
                                // blanks after the semicolon do not leave the ";" in the
                                // statement. Leading indentation is kept.
                                builSql.Append(str.TrimEnd().Substring(0, str.TrimEnd().Length - 1));
                                frmSqlData.SetMsgByBackground(builSql.ToString());
                                // INSERT, UPDATE and DELETE in any case run as non-queries in a
                                // batch. Other DML goes through GetDataSet, unlike the
                                // single-statement path.
                                if (builSql.ToString().Trim().ToUpper().StartsWith("INSERT") || builSql.ToString().Trim().ToUpper().StartsWith("UPDATE") || builSql.ToString().Trim().ToUpper().StartsWith("DELETE")) {
                                    // In a batch, results are discarded: nothing is bound to the
                                    // grid and affected counts are not reported.
                                    GCom.ExecuteSQL(builSql.ToString(), this.chkKariRunSql.Checked);
                                }else{
                                    GCom.GetDataSet(builSql.ToString());
                                }
                                intSqlBatchExecCnt++;

                                // A fresh builder starts the next statement, so text never carries
                                // over past a semicolon.
                                builSql = new StringBuilder();
                            } else {
                                builSql.Append(str + " ");
                            }
                        }

                        str = sr.ReadLine();
                    }
                    //最後一行に「；」がない場合もある
                    if (builSql.ToString().Trim().Length > 0) {
                                // Text left after the last line (a final statement without ";") is
                                // logged, run and counted the same way as a terminated one.
                                frmSqlData.SetMsgByBackground(builSql.ToString());
                                if (builSql.ToString().Trim().ToUpper().StartsWith("INSERT") || builSql.ToString().Trim().ToUpper().StartsWith("UPDATE") || builSql.ToString().Trim().ToUpper().StartsWith("DELETE")) {
                                    GCom.ExecuteSQL(builSql.ToString(), this.chkKariRunSql.Checked);
                                } else {
                                    GCom.GetDataSet(builSql.ToString());
                                }
                                intSqlBatchExecCnt++;
                    }

                    frmSqlData.SetMsg("Sqlバッチ実行処理は終わりました。（" + intSqlBatchExecCnt.ToString() + "件）");
                    DraroNo2StatusBar.Text = "Sqlバッチ実行処理は終わりました。（" + intSqlBatchExecCnt.ToString() + "件）";
                    #endregion
                }
                #region Sql終了

                // The end marker is written after either path, pairing with the start marker
                // above.
                frmSqlData.SetMsgByBackground("--- Sql実行終了：" + GetSqlRunTime() + " ---");
                #endregion
            } else {
                DBConnectError();
            }
            // Returns focus to the editor on every path that reaches the end, including the
            // no-connection case.
            frmSqlData.Ctrl_txtSqlContent.Focus();
        }
        /// <summary>
        /// Sends command 31, the same number the toolbar's Sql button sends.
        /// </summary>
        private void mnuRunSql_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(31); }

        /// <summary>
        /// Sql作成基本メソッド
        /// </summary>
        /// <param name="pintSqlTypeIndex"></param>
        private void MakeBaseSql(int pintSqlTypeIndex)
        {
            // Replaces the whole editor text with a CREATE skeleton supplied by the current
            // DBMeta. Indexes 1 to 6 select TABLE, VIEW, PROCEDURE, FUNCTION, SEQUENCE and
            // SYNONYM; any other index leaves the text unchanged.
            DBMeta dbm = DBMetaFactory.GetDBMeta();
            frmDraroNoDataSheet2 frmSqlData = GetfrmDraroNoDataSheet2Obj();
            switch (pintSqlTypeIndex) {
                case 1:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_TABLE();
                    break;
                case 2:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_VIEW();
                    break;
                case 3:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_PROCEDURE();
                    break;
                case 4:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_FUNCTION();
                    break;
                case 5:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_SEQUENCE();
                    break;
                case 6:
                    frmSqlData.Ctrl_txtSqlContent.Text = dbm.GetCREATE_SYNONYM();
                    break;
            }
        }

        /// <summary>
        /// Create Table Make
        /// </summary>
        private void Action32(){ MakeBaseSql(1); }
        /// <summary>
        /// Actions 32 to 37 each pass one fixed index to MakeBaseSql, and each menu handler sends
        /// the matching command number.
        /// </summary>
        private void mnuKCTable_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(32); }

        /// <summary>
        /// Create View Make
        /// </summary>
        private void Action33(){ MakeBaseSql(2); }
        private void mnuKCView_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(33); }


        /// <summary>
        /// Create Procedure Make
        /// </summary>
        private void Action34() { MakeBaseSql(3); }
        private void mnuKCProcedure_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(34); }

        /// <summary>
        /// Create Function Make
        /// </summary>
        private void Action35() { MakeBaseSql(4); }
        private void mnuKCFunction_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(35); }

        /// <summary>
        /// Create Sequence Make
        /// </summary>
        private void Action36() { MakeBaseSql(5); }
        private void mnuKCSequence_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(36); }

        /// <summary>
        /// Create Synonym Make
        /// </summary>
        private void Action37() { MakeBaseSql(6); }
        private void mnuKCSynonym_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(37); }

        /// <summary>
        /// 文字計算
        /// </summary>
        private void Action38()
        {
            // Builds two lines, one with the character count (string Length) and one with the byte
            // count from StringUtil.getByteCount. Labels are padded with width 10 and values with
            // width 20 by StringUtil.rightSpace.
            string strResult = "";
            frmDraroNoDataSheet2 frmSqlData =  GetfrmDraroNoDataSheet2Obj();
            strResult += StringUtil.rightSpace("文字数：" ,10) + StringUtil.rightSpace( frmSqlData.Ctrl_txtSqlContent.Text.Length.ToString() ,20) + "\r\n";
            strResult += StringUtil.rightSpace("Byte数：" , 10) + StringUtil.rightSpace( StringUtil.getByteCount(frmSqlData.Ctrl_txtSqlContent.Text).ToString() ,20) + "\r\n";
            // The box is shown with MessageBoxOptions.DefaultDesktopOnly, and the main form is
            // focused again afterwards.
            MessageBox.Show(strResult, "文字数計算" , MessageBoxButtons.OK ,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            this.Focus();
        }
        private void mnuWordCount_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(38); }

        /// <summary>
        /// 両側スペース削除
        /// </summary>
        private void Action39()
        {
            frmDraroNoDataSheet2 frmSqlData = GetfrmDraroNoDataSheet2Obj();
            // The whole editor text is replaced by the result of GCom.CutRyogawaSpace, not just a
            // selection.
            frmSqlData.Ctrl_txtSqlContent.Text = GCom.CutRyogawaSpace(frmSqlData.Ctrl_txtSqlContent.Text);
        }
        private void mnuSpaceCut_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(39); }

        /// <summary>
        /// ﾃﾝﾌﾟﾚｰﾄﾂｰﾙ
        /// </summary>
        private void Action40()
        {
            frmTemplateTool2 frm = new frmTemplateTool2();
            frm.ShowDialog();

            // The template menu is rebuilt after the modal tool closes, so changes made in the
            // tool show up in the menu.
            CreateTemplateMenu();
        }
        private void mnuTemplate_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(40); }

        /// <summary>
        /// ﾃﾞｰﾀ辞書
        /// </summary>
        private void Action41()
        {
            frmDataDicTool2 frm = new frmDataDicTool2();
            frm.ShowDialog();

				// Same pattern as the template tool: the data-dictionary menu is rebuilt once the
				// dialog is closed.
				CreateDataDicMenu();
			}
        private void mnuDataDic_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(41); }


        /// <summary>
        /// 列追加
        /// </summary>
        private void Action42()
        {
            frmDraroNoDataSheet2 frmSqlData = GetfrmDraroNoDataSheet2Obj();
            frmDataDicColumnAdd frm = new frmDataDicColumnAdd();
            frm.ShowDialog();

            // Text is appended only when the dialog returns non-empty content. IsKonmaAdd picks
            // "," or an empty string as the third argument to StringUtil.CombinString.
            if (!StringUtil.IsNullOrZeroLengthString(frm.InputtedContent)) {
                if (frm.IsKonmaAdd) {
                    frmSqlData.Ctrl_txtSqlContent.Text = StringUtil.CombinString(frmSqlData.Ctrl_txtSqlContent.Text ,
                                                                                    frm.InputtedContent ,","); 
                } else {
                    frmSqlData.Ctrl_txtSqlContent.Text = StringUtil.CombinString(frmSqlData.Ctrl_txtSqlContent.Text ,
                                                                                    frm.InputtedContent ,""); 
                }
            }

            frmSqlData.Ctrl_txtSqlContent.Focus();
        }
        private void mnuAddColumn_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(42); }

        /// <summary>
        /// Sql Option
        /// </summary>
        private void Action43()
        {
            frmOption frm = new frmOption();
            frm.ShowDialog();

            frmDraroNoDataSheet2 frmSqlData = GetfrmDraroNoDataSheet2Obj();
        }
        private void mnuOption_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(43); }

        /// <summary>
        /// Help
        /// </summary>
        private void Action44()
        {
            // Opens the help page through the shell, so the system's default handler for the
            // address is used.
            System.Diagnostics.Process.Start("http://www.product-help.example/main.php?pageid=11");
        }
        private void mnuHelp_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(44); }

        /// <summary>
        /// Update Check
        /// </summary>
        private void Action45()
        {
            DraroNo2StatusBar.Text = "";

            UpdCheck wbclUpdCheck = new UpdCheck();
            // UpdCheck.CheckNewVersionShowMsg performs the check and shows its own message; the
            // status bar is cleared beforehand.
            wbclUpdCheck.CheckNewVersionShowMsg();
        }
        private void mnuUpdateCheck_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(45); }


        /// <summary>
        /// EMail
        /// </summary>
        private void Action46()
        {
            try
            {
                // Starts a mailto address through the shell. If no program is registered for it,
                // the exception is caught and an information box is shown instead.
                System.Diagnostics.Process.Start("mailto:support@product-help.example?subject=To：DraroNo作者「改善、改良相談」&body=");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("電子メールに関連するプログラムは見つかりません。",
                                                                       "提示", 
                                                                       MessageBoxButtons.OK, 
                                                                       MessageBoxIcon.Information);
            }
        }
        private void mnuEMail_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(46); }


        /// <summary>
        /// ThanksTo
        /// </summary>
        private void Action47()
        {

            frmThanksTo frm = new frmThanksTo();
            frm.ShowDialog();
        }

        private void mnuThanksTo_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(47); }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void Action48()
        {
            DraroNo2StatusBar.Text = "";
            frmSplash frm = new frmSplash();
            // The splash form is shown modeless with Show, so the main form stays usable.
            frm.Show ();
        }
        private void mnuAbout_Click(object sender, System.EventArgs e)  { Gen_Act_Cmd(48); }


        /// <summary>
        /// データ編集
        /// </summary>
        private void Action49()
        {
            // Only one data editor is kept in mobjfrmDataEditor. A new one is created when none
            // exists or the last one was closed (disposed); otherwise the open one is brought
            // forward.
            if (GVals.IsDBValid) {
                if ((mobjfrmDataEditor == null) || mobjfrmDataEditor.IsDisposed) {
                    mobjfrmDataEditor = new frmDataEditor();
                    mobjfrmDataEditor.Show();
                } else {
                    mobjfrmDataEditor.Activate();
                }
            }else{
                DBConnectError();
            }
        }

        private void DraroNo2ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Toolbar buttons are identified by their ToolTipText, so changing a tooltip without
            // changing the matching case makes the default branch throw. Some cases send plain
            // numbers and others EActCmd values.
            string s = e.Button.ToolTipText.ToString();

            switch (s){
                case "新規":
                    Gen_Act_Cmd(1);
                    break;
                case "ファイルを開く":
                    Gen_Act_Cmd(2);
                    break;
                case "保存":
                    Gen_Act_Cmd(3);
                    break;
                case "ファイルリスト管理":
                    Gen_Act_Cmd(90);
                    break;
                case "印刷":
                    Gen_Act_Cmd(6);
                    break;
                case "DB接続":
                    Gen_Act_Cmd(21);
                    break;
                case "Sql実行":
                    Gen_Act_Cmd(31);
                    break;
                case "CSV出力":
                    Gen_Act_Cmd(20);
                    break;
                case "Excel書式コピー":
                    Gen_Act_Cmd(22);
                    break;
                case "データ出力":
                    Gen_Act_Cmd(23);
                    break;
                case "データ編集":
                    Gen_Act_Cmd(EActCmd.eTableEditor);
                    break;
                case "データブラウザー":
                    Gen_Act_Cmd(EActCmd.eDataBrowser);
                    break;
                case "単一テーブルSql設計":
                    Gen_Act_Cmd(24);
                    break;
                case "複数テーブルSql設計":
                    Gen_Act_Cmd(25);
                    break;
                case "処理前内容":
                    Gen_Act_Cmd(27);
                    break;
                case "Sql整形":
                    Gen_Act_Cmd(28);
                    break;
                case "Sql一行表示":
                    Gen_Act_Cmd(29);
                    break;
                case "クリア":
                    Gen_Act_Cmd(30);
                    break;
                case "VB.Netコード作成":
                     //vb.net
					ActionctxLanguageMenu_Click("VB.Net");
                    break;
                case "C#コード作成":
					//c#
					ActionctxLanguageMenu_Click("C#");
                    break;
                case "Javaコード作成":
					//java
                    ActionctxLanguageMenu_Click("Java");
                    break;
                case "自定義項目メニュー":
                    // The popup opens at the button's bottom-left corner (X, Y plus Height),
                    // directly under the clicked button.
                    ctxCustomPattern.Show(DraroNo2ToolBar, new Point(e.Button.Rectangle.X, e.Button.Rectangle.Y + e.Button.Rectangle.Height));
                    break;
                case "言語作成":
                    Gen_Act_Cmd(EActCmd.eLanguageSetup);
                    break;
                case "列追加":
                    Gen_Act_Cmd(42);
                    break;
                case "テンプレート利用":
                    Gen_Act_Cmd(40);
                    break;
                case "データ辞書利用":
                    Gen_Act_Cmd(41);
                    break;
                case "終了":
                    Gen_Act_Cmd(7);
                    break;
                case "保存せず終了":
                    Gen_Act_Cmd(EActCmd.eExitRightNow);
                    break;

                default:
                    // Any tooltip not listed raises an exception rather than being ignored.
                    throw new Exception("予想外なツールバーIDです。");
            }
        }

        private void DraroNo2ToolBar2_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Second toolbar, dispatched the same way by tooltip text. The tooltips with shortcut
            // hints must match exactly, including the "(Ctrl+B)" and "(Ctrl+/)" suffixes.
            string s = e.Button.ToolTipText.ToString();

            switch (s){
                case "ローマ字への変換":
                    Gen_Act_Cmd(51);
                    break;
                case "ひらがなへの変換":
                    Gen_Act_Cmd(52);
                    break;
                case "カタカナへの変換":
                    Gen_Act_Cmd(53);
                    break;
                case "全角への変換":
                    Gen_Act_Cmd(EActCmd.eToZenkaku);
                    break;
                case "半角への変換":
                    Gen_Act_Cmd(EActCmd.eToHankaku);
                    break;
                case "頭文字を大文字に変換":
                    Gen_Act_Cmd(EActCmd.eFirstToUpper);
                    break;
                case "文字数計算":
                    Gen_Act_Cmd(38);
                    break;
                case "両側スペース削除":
                    Gen_Act_Cmd(39);
                    break;
                case "文字列DISTINCT":
                    Gen_Act_Cmd(EActCmd.eStringDistinct);
                    break;
                case "マクロ編集":
                    Gen_Act_Cmd(EActCmd.eMacroSetup);
                    break;
                case "Sql切り出し":
                    Gen_Act_Cmd(EActCmd.eGetSqlFromCode);
                    break;
                case "手元機能":
                    // Menu buttons on this toolbar open their context menu under the button
                    // instead of sending a command.
                    ctxBenriFuncs.Show(DraroNo2ToolBar2, new Point(e.Button.Rectangle.X, e.Button.Rectangle.Y + e.Button.Rectangle.Height));
                    break;
                case "ブロック取得":
                    Gen_Act_Cmd(EActCmd.eBlockGet);
                    break;
                case "テスト文字列作成":
                    Gen_Act_Cmd(EActCmd.eMakeTestString);
                    break;
                case "ウィンドウ表示名称変更(Ctrl+B)":
                    Gen_Act_Cmd(EActCmd.eWindowLableUpdate);
                    break;
                case "コメント(Ctrl+/)":
                    Gen_Act_Cmd(EActCmd.eComment);
                    break;
                case "空行削除":
                    Gen_Act_Cmd(EActCmd.eKaraLineDelete);
                    break;
                case "文法ハイライト":
                    ctxHighLightItems.Show(DraroNo2ToolBar2, new Point(e.Button.Rectangle.X, e.Button.Rectangle.Y + e.Button.Rectangle.Height));
                    break;
                case "全画面モード":
                    Gen_Act_Cmd(EActCmd.eFullScreenMode);
                    break;
                case "全機能モード":
                    Gen_Act_Cmd(EActCmd.eFullFunctionMode);
                    break;
                case "Sqlデバッグモード":
                    Gen_Act_Cmd(EActCmd.eSqlDebugMode);
                    break;
                case "Excel内容整理貼付":
                    Gen_Act_Cmd(EActCmd.eExcelPaste);
                    break;
                case "ﾊﾞｯﾁ実行":
                    Gen_Act_Cmd(EActCmd.eBatchSqlScript);
                    break;
                case "テンプレートバックアップ":
                    Gen_Act_Cmd(EActCmd.eTemplateBackup);
                    break;
                case "内容保存":
                    ctxVarSave.Show(DraroNo2ToolBar2, new Point(e.Button.Rectangle.X, e.Button.Rectangle.Y + e.Button.Rectangle.Height));
                    break;
                case "内容表示":
                    ctxVarLoad.Show(DraroNo2ToolBar2, new Point(e.Button.Rectangle.X, e.Button.Rectangle.Y + e.Button.Rectangle.Height));
                    break;
                case "MelvoDorアマゾンショップ":
                    Gen_Act_Cmd(93);
                    break;

                default:
                    throw new Exception("予想外なツールバーIDです。");
            }
        }

        #region テーブル一覧
        private void Action50()
        {
            // The table list is built only while the popup is empty, so once filled it is reused
            // on later openings. ODBC connections get a message and no list.
            if (ctxDataBrowser.MenuItems.Count == 0) {
                if (GVals.DBType == "ODBC") {
                    MessageBox.Show("ODBCデータベースはサポートされていません。", "情報" ,MessageBoxButtons.OK ,MessageBoxIcon.Information );
                    return;
                }
                if (GVals.IsDBValid) {
                    CreateCtxDataBrowser();
                }else{
                    DBConnectError();
                }
            }
        }
        private void ctxDataBrowser_Popup(object sender, EventArgs e) {
            // Command 50 runs first. If the menu is still empty afterwards, on a valid non-ODBC
            // connection, the user is told the table filter left zero tables.
            Gen_Act_Cmd(50);
            if (ctxDataBrowser.MenuItems.Count == 0) {
                if (GVals.DBType == "ODBC") {
                    return;
                }
                if (GVals.IsDBValid) {
                    MessageBox.Show("表示できるテーブル件数は0件です、テーブルフィルターを再設定してください。", "警告", MessageBoxButtons.OK ,MessageBoxIcon.Information);
                }
            }

        }
        #endregion

        #region DragDrop
        /// <summary>
        /// Public entry so code outside this form can pass a drop event to the private handler.
        /// </summary>
        public void Call_frmMain3_DragDrop(object sender, DragEventArgs e) { frmMain3_DragDrop(sender, e); }
        private void frmMain3_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Each dropped path is opened in turn; only the FileDrop format is handled.
                string[] fname = (string[])e.Data.GetData(DataFormats.FileDrop);
                frmDraroNoDataSheet2 frm = GetfrmDraroNoDataSheet2Obj() ;
                foreach (string name in fname) {

                    #region 現在編集情報があれば、自動友に空ウィンドウを開く

                    // When the current sheet already holds text, Action1 is called before loading,
                    // so the file does not overwrite that text.
                    if (!StringUtil.IsNullOrZeroLengthString(frm.Ctrl_txtSqlContent.Text) ) {
                        Action1();
                    }
                    #endregion

                    // frm is reread from the active MDI child each pass, so the next file's
                    // emptiness check looks at the sheet just filled.
                    frm = (frmDraroNoDataSheet2) this.ActiveMdiChild ;
                    // Remembers the folder of the dropped file in mstrLastOpenedFolder and titles
                    // the sheet with the bare file name before loading.
                    mstrLastOpenedFolder =  Path.GetDirectoryName(name);
                    frm.Title = Path.GetFileName(name) ;

                    // Highlighting is chosen from the file name before OpenMRUFile loads the
                    // content.
                    SetIHighlightingStrategy(name);

                    OpenMRUFile( name);

                }
            }
        }
        /// <summary>
        /// Every drag over the form is accepted with all effects; filtering happens on drop.
        /// </summary>
        private void frmMain3_DragEnter(object sender, DragEventArgs e){ e.Effect = DragDropEffects.All;}
        #endregion

        #region 画面表示及び内容を整理

        protected override void OnResize(EventArgs e)
        {
            // Only the first resize stores its arguments and subscribes to Application.Idle. Later
            // resizes before the idle pass are absorbed, so the base handler runs once per burst.
            if( null == resizeEA ) {
                resizeEA = e;
                Application.Idle += new EventHandler(OnIdle);
            }
        }
        private void OnIdle(object s, EventArgs e)
        {
            if( resizeEA != null ) {
                // While not minimized, the height is raised to 300 if smaller. A minimized window
                // is left alone so its reduced size is not overridden.
                if (WindowState != FormWindowState.Minimized) {
                    if( Height < 300 ) {
                        Height = 300 ;
                    }
                }
                // The base resize runs with the stored arguments. The field is then cleared and
                // the handler unsubscribed, which lets the next resize start a new cycle.
                base.OnResize(resizeEA);
                resizeEA = null;
                Application.Idle -= new EventHandler(OnIdle);
            }
        }
        #endregion

        private void OSCheck()
        {
            // Does nothing when no MDI child is active. Otherwise it writes a note to that sheet's
            // message area when OSUtil reports Windows Vista.
            frmDraroNoDataSheet2 frmSqlData = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (frmSqlData == null) {
                return;
            }

            if (OSUtil.GetOSVersion() == OSVersion.WindowsVista) {
                frmSqlData.SetMsg("Vistaシステムで変換先名称は代替名を利用します。");
            }
        }

        #region 文字変換

        /// <summary>
        /// 日本語漢字をローマ字へ変換する
        /// </summary>
        private void Action51()
        {
            DraroNo2StatusBar.Text = "日本語漢字をローマ字へ変換する";
            frmDraroNoDataSheet2 frmSqlData = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (frmSqlData != null) {
                // The current text is copied into F1Content before the conversion replaces it.
                frmSqlData.F1Content = frmSqlData.Ctrl_txtSqlContent.Text;
                OSCheck();
                // The form's window handle is passed to the converter together with the text, and
                // the result replaces the whole editor content.
                frmSqlData.Ctrl_txtSqlContent.Text = com.drarono.util.StringConverter.Kanji2Roma(frmSqlData.Ctrl_txtSqlContent.Text, this.Handle);
            } else {
                // With no active data sheet, Action54 shows a message instead of converting.
                Action54();
            }
        }
        private void mnu2Roma_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(51); }

        /// <summary>
        /// 日本語漢字をひらがなへ変換する
        /// </summary>
        private void Action52()
        {
            DraroNo2StatusBar.Text = "日本語漢字をひらがなへ変換する";
            frmDraroNoDataSheet2 frmSqlData = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (frmSqlData != null) {
                frmSqlData.F1Content = frmSqlData.Ctrl_txtSqlContent.Text;
                OSCheck();
                // Same flow as the romaji conversion, but StringConverter.Kanji2Hiragana produces
                // the new text.
                frmSqlData.Ctrl_txtSqlContent.Text = com.drarono.util.StringConverter.Kanji2Hiragana(frmSqlData.Ctrl_txtSqlContent.Text,this.Handle);
            } else {
                Action54();
            }
        }
        private void mnu2Hiragana_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(52); }

        /// <summary>
        /// 日本語漢字をカタカナへ変換する
        /// </summary>
        private void Action53()
        {
            DraroNo2StatusBar.Text = "日本語漢字をカタカナへ変換する";
            frmDraroNoDataSheet2 frmSqlData = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (frmSqlData != null) {
                frmSqlData.F1Content = frmSqlData.Ctrl_txtSqlContent.Text;
                OSCheck();
                // Same flow again, with StringConverter.Kanji2Katakana producing the new text.
                frmSqlData.Ctrl_txtSqlContent.Text = com.drarono.util.StringConverter.Kanji2Katakana(frmSqlData.Ctrl_txtSqlContent.Text, this.Handle);
            } else {
                Action54();
            }
        }
        private void mnu2Katakana_Click(object sender, System.EventArgs e) { Gen_Act_Cmd(53); }

        /// <summary>
        /// Information box for conversions started with no active data sheet.
        /// </summary>
        private void Action54() { MessageBox.Show("変換内容はありません。", "文字変換", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        private void Action55() { MessageBox.Show("Sqlデータウィンドウが存在していません。", "DraroNo", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        #endregion
	}
}
