/*
 * Runs the main form's edit, search, export, database and shutdown commands against the SQL editor
 * of the data sheet returned by GetfrmDraroNoDataSheet2Obj. Each menu click handler passes a
 * number to Gen_Act_Cmd, and the matching numbered Action method does the work. Settings held in
 * GVals, form controls and fields are written under the Software\DraroNo registry key when the
 * program quits or the window closes. FindNext keeps LastSearchPostion between calls so that
 * repeated searches walk forward through the text and then start again from the top. Connecting to
 * a database rebuilds the table menu, whose items write a SELECT with commented-out conditions
 * into the editor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using com.drarono.util;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using MRU;
using System.Resources;
using System.Collections.Generic;

namespace DraroNo
{
	public partial class frmMain3 : System.Windows.Forms.Form,IMRUClient
	{
		//最後に選択したカスタムパターン保存用

        private void SaveCustomPattern()
        {
            // All writes share one try block, so the first write that throws is logged and every
            // key after it is skipped. The two comma keys are written from one checkbox, one as
            // its negation, so they are always opposite.
            try
            {
                #region ウィンドウ位置
                //ウィンドウ幅及びウィンドウ高さ
                if (this.WindowState != FormWindowState.Minimized && this.WindowState != FormWindowState.Maximized)
                {
                    // Bounds are written only in the normal window state, so the stored values
                    // never describe a minimized or maximized window.
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "left", this.Left);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "top", this.Top);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "width", this.Width);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "height", this.Height);
                }
                #endregion


                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "colorshow", GVals.ContentColorShow);
                //結果表表示かどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "datagridresultshow", GVals.DataGridResultShow);
                //毎回アップデートチェックを行うかどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "updatecheck", GVals.UpdateCheck);
                //検索されるデータの個数設定
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "maxsearchcount", GVals.MAX_KENSAKU_COUNT);
                //フォント設定
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "fontname", GVals.ContentFont.FontFamily.Name);
                // Only the family name and the size are stored, so other font attributes chosen in
                // the font dialog are not kept under these keys.
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "fontsize", GVals.ContentFont.Size);
                #region SQLフォーマットオプション
                //コンマ位置
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "inertkanmafront", chkCommaPosition.Checked);
                //コンマからスペース数
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "inertkanmaback", !chkCommaPosition.Checked);
                //コメント行を挿入するかどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "inertcomment", chkInsertComment.Checked);
                //コメント行数の出力位置
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "inertcommentspacecount", numInsertCommnt.Value);
                //SQLでの右寄せスペース数
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "indentspacecount", txtIndentCountUpDown.Value);

                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "highlightshow", chkHighlightShow.Checked);
                #endregion

                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "tabtospace", chkTabToSpace.Checked);
                // The pattern name and its menu index are written together, so reading them back
                // restores the same selection.
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "selectedcustompattern", mstrSelectedCustomPattern);
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "custompatternmenuitemindex", mintCustomPatternMenuItemIndex);
                //ツールバーを表示するかどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "se2tbvisible", DraroNo2ToolBar_Visible);
                //ツールバー２を表示するかどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "se2tb2visible", DraroNo2ToolBar2_Visible);
                //正常オプションを表示するかどうか
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "pnloptionvisible", pnlOption_Visible);
                //カスタマイズ語句
                RegistryUtil.CurrentUserWrite("Software\\DraroNo", "txtcustomizetext", TxtCustomizeText);
            }
            catch(Exception ex)
            {
                // A failure is only logged, so closing or quitting continues with whatever was
                // written before it.
                GCom.WriteLog(ex.ToString());
            }
    
        }

        /// <summary>
        /// ファイル保存するかどうかを判断する
        /// </summary>
        /// <returns></returns>
        private bool QuitSaveFunc()
        {
            // The flag is reset first so that a cancel from an earlier quit attempt cannot stop
            // this one. The loop ends only when the list is empty or the flag is set, so each
            // Action5 call must either shrink mobjSubWindowNameArrayList or set mblnSaveCancelFlg,
            // or the loop never ends.
            mblnSaveCancelFlg = false;
            while (mobjSubWindowNameArrayList.Count > 0)
            {
                Action5();
                if (mblnSaveCancelFlg)
                {
                    return false;
                }
            }
            return true;
        }

    
        
		/// <summary>
		/// 終了
		/// </summary>
        private void Action7()
        {
            // A cancel in any save prompt stops the quit before settings are saved or the MRU list
            // is told that the owner is closing.
            if (QuitSaveFunc() == false)
            {
                return;
            }

            SaveCustomPattern();
            // There is no closing event on this path, so null sender and event arguments are
            // passed.
            mruManager.OnOwnerClosing(null, null);
            System.Windows.Forms.Application.Exit();
        }

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(7);
		}

		/// <summary>
		/// Unlike Action7, this path does not call QuitSaveFunc and never sets e.Cancel, so
		/// settings and the MRU list are saved each time the window closes.
		/// </summary>
		private void frmMain3_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveCustomPattern();
			mruManager.OnOwnerClosing(sender,e);
		}

        /// <summary>
        /// 元に戻す
        /// </summary>
		private void Action8()
		{
           // Undo works on the editor of the data sheet that GetfrmDraroNoDataSheet2Obj returns,
           // not on a control of this form.
           frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj(); ;

            frmDraroNo2.Ctrl_txtSqlContent.Undo() ;
		}

		private void mnuUnDo_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(8);
		}

        /// <summary>
        /// やり直し
        /// </summary>
		private void Action9()
		{ 
            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();

            frmDraroNo2.Ctrl_txtSqlContent.Redo();
	
		}

		private void mnuReDo_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(9);
		}

        /// <summary>
        /// 切り取り
        /// </summary>
		private void Action10()
		{
            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
		
            // Cut runs only when text is selected, so with no selection both the editor and the
            // clipboard stay unchanged.
            if (frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0)
            {

                frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null, null);
            }		

		}

		private void mnuCut_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(10);
        }

        /// <summary>
        /// コピー
        /// </summary>
		private void Action11()
		{
			frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();

            if (frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0)
            {
                // Copy is skipped when nothing is selected, so the clipboard keeps its earlier
                // contents.
                frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null, null);
              
            }
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(11);
		}

        /// <summary>
        /// 貼り付け
        /// </summary>
		private void Action12()
		{
            // Paste runs only if the clipboard holds one of these text formats, including RTF. Any
            // other content, such as an image, is ignored.
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) ||
                System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.UnicodeText) ||
                System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.StringFormat) ||
                System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.OemText) ||
                System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.Rtf))
            {
                frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
                frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null, null);
            }
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(12);
		}

		/// <summary>
		/// Turns the character offsets into line and column positions, selects the range and puts
		/// the caret at its start. For example, startPos 10 and length 4 select offsets 10 to 14
		/// and leave the caret at 10, which is the value FindNext compares with LastSearchPostion.
		/// </summary>
		protected void SetSelection(TextArea textArea, int startPos, int length)
		{
			Point start = textArea.Document.OffsetToPosition(startPos);
			Point end = textArea.Document.OffsetToPosition(startPos + length);
			textArea.SelectionManager.SetSelection(new DefaultSelection(textArea.Document, start, end));
			
            textArea.Caret.Position = start;
			textArea.ScrollToCaret();
		}

		/// <summary>
		/// 文字列を検索
		/// </summary>
		protected void FindNext()
		{
			// The hit count is shown only in the status bar. Which match is selected depends on
			// LastSearchPostion and on the caret offset.
			int intHitCount = 0;
			frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
            if (StringUtil.IsNullOrZeroLengthString(GVals.FindContent) == false)
            {
                try
                {
                    // The count is worked out on the whole text, with the same case flag the
                    // search uses.
                    intHitCount = StringUtil.GetCountStringInString(frmDraroNo2.Ctrl_txtSqlContent.Text, GVals.FindContent, GVals.Find_DaisyoMoji_Flg);

                    if (intHitCount == 0)
                    {
                        DraroNo2StatusBar.Text = intHitCount.ToString() + "個検索されました。";
                    }
                    else
                    {
                        DraroNo2StatusBar.Text = intHitCount.ToString() + "個検索されました、「Ctrl＋F3」で次を検索します。";
                    }

                    // The search starts where it should continue. If the caret still sits where
                    // SetSelection left it on the last match, the search starts just past that
                    // match: last match 20 and "abc" give 23. If LastSearchPostion is 0 and the
                    // caret is at the end of the text, the search starts again at 0. Otherwise it
                    // starts at the caret.
                    int intStartIndex = 0;
                    if (LastSearchPostion == frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset)
                    {
                        intStartIndex = LastSearchPostion + GVals.FindContent.Length;
                    }
                    else if (LastSearchPostion == 0)
                    {
                        if (frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset == frmDraroNo2.Ctrl_txtSqlContent.Text.Length)
                        {
                            intStartIndex = LastSearchPostion;
                        }
                        else
                        {
                            intStartIndex = frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset;
                        }
                    }
                    else
                    {
                        intStartIndex = frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset;
                    }

                    int intResult = 0;
                    // When Find_DaisyoMoji_Flg is true the search is case-sensitive. Otherwise
                    // both the text and the search string are upper-cased before IndexOf.
                    if (GVals.Find_DaisyoMoji_Flg)
                    {
                        // If the text was shortened after the last match, the start index can pass
                        // the end of the text. IndexOf then throws, and the empty catch below
                        // drops the exception silently.
                        intResult = frmDraroNo2.Ctrl_txtSqlContent.Text.IndexOf(GVals.FindContent, intStartIndex);
                    }
                    else
                    {
                        intResult = frmDraroNo2.Ctrl_txtSqlContent.Text.ToUpper().IndexOf(GVals.FindContent.ToUpper(), intStartIndex);
                    }

                    if (intResult > -1)
                    {
                        // The match start is stored here, and SetSelection puts the caret at the
                        // same offset, so the next call takes the first branch and moves past this
                        // match.
                        LastSearchPostion = intResult;
                        SetSelection(frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea, intResult, GVals.FindContent.Length);
                    }
                    else
                    {
                        // After no match, the position is reset to 0 and the caret goes to the end
                        // of the text. The next call then takes the "caret at end" branch and
                        // starts again from offset 0.
                        LastSearchPostion = 0;
                        frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.ClearSelection();
                        Point position = frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Document.OffsetToPosition(frmDraroNo2.Ctrl_txtSqlContent.Text.Length);
                        frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Position = position;
                        frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.ScrollToCaret();
                        DraroNo2StatusBar.Text = "文末に着きました。";
                    }

                }
                catch
                {
                }
               
            }
            else
            {
                DraroNo2StatusBar.Text = "検索内容はありません。";
            }
		}

        /// <summary>
        /// 検索置換Action
        /// </summary>
		private void Action13()
		{
            // The dialog is modal, so GVals.FindCmdType and the find and replace strings are set
            // by the time it closes.
            frmFind frm = new frmFind();
            frm.ShowDialog();

			int intHitCount = 0;
			frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
			// FindCmdType 1 runs FindNext and 2 replaces every occurrence. Any other value, such
			// as closing the dialog, only returns focus to the editor.
			switch (GVals.FindCmdType)
			{
				case 1://find
					FindNext();
                    break;
                case 2://replace
					if (GVals.FindContent.Length > 0)
					{
                        try
                        {
                            // The count is taken before replacing, because afterwards the search
                            // string may no longer be found. The status bar shows this count even
                            // if the replace throws.
                            intHitCount = StringUtil.GetCountStringInString(frmDraroNo2.Ctrl_txtSqlContent.Text, GVals.FindContent, GVals.Find_DaisyoMoji_Flg);
                            if (GVals.Find_DaisyoMoji_Flg)
                            {
                                // The whole Text is assigned at once, so every occurrence is
                                // replaced in one step and the caret and selection are not kept.
                                frmDraroNo2.Ctrl_txtSqlContent.Text = frmDraroNo2.Ctrl_txtSqlContent.Text.Replace(GVals.FindContent, GVals.ReplaceContent);
                            }
                            else
                            {
                                frmDraroNo2.Ctrl_txtSqlContent.Text = StringUtil.Replace(frmDraroNo2.Ctrl_txtSqlContent.Text, GVals.FindContent, GVals.ReplaceContent, false);
                            }
                        }
                        catch
                        {
                                
                        }
						DraroNo2StatusBar.Text = intHitCount.ToString() + "個置換されました。";
					}
					else
					{
						DraroNo2StatusBar.Text = "置換元文字列は入力されません。";
					}
					break;
				default:
					frmDraroNo2.Ctrl_txtSqlContent.Focus();
					break;
			}
		}

		private void mnuFindReplace_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(13);
		}

        /// <summary>
        /// 英大文字変換
        /// </summary>
		private void Action14()
		{
            // With a selection only the selected text is upper-cased. With no selection the whole
            // text is.
            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
			
            if (frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0)
			{
				frmDraroNo2.Ctrl_txtSqlContent.SelectedText = frmDraroNo2.Ctrl_txtSqlContent.SelectedText.ToUpper();
			}
			else
			{
				frmDraroNo2.Ctrl_txtSqlContent.Text = frmDraroNo2.Ctrl_txtSqlContent.Text.ToUpper();
			}

		}

		private void mnuToUpper_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(14);
		}

        /// <summary>
        /// 英小文字変換
        /// </summary>
		private void Action15()
		{
            // Works like Action14 but lower-cases, again falling back to the whole text when
            // nothing is selected.
            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();

            if (frmDraroNo2.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectionManager.SelectedText.Length > 0)
			{
				frmDraroNo2.Ctrl_txtSqlContent.SelectedText = frmDraroNo2.Ctrl_txtSqlContent.SelectedText.ToLower();
			}
			else
			{
				frmDraroNo2.Ctrl_txtSqlContent.Text = frmDraroNo2.Ctrl_txtSqlContent.Text.ToLower();
			}

		}

		private void mnuToLower_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(15);
	    }

        /// <summary>
        /// フォント設定
        /// </summary>
		private void Action16()
		{
			// The dialog allows sizes from 9 to 32 and hides the color choice, so the ForeColor
			// set below has no effect. The editor font first given to fd.Font is then replaced by
			// GVals.ContentFont, so the dialog opens on the stored global font.
			FontDialog fd = new FontDialog();
			frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
			fd.Font = frmDraroNo2.Ctrl_txtSqlContent.Font;
            fd.Color = frmDraroNo2.Ctrl_txtSqlContent.ForeColor;
			fd.MaxSize = 32;
			fd.MinSize = 9;
			fd.FontMustExist = true;
			fd.AllowVerticalFonts = false;
            //色を設定するかどうか
			fd.ShowColor = false;
			fd.ShowEffects = true;
			fd.FixedPitchOnly = false;
			fd.AllowVectorFonts = true;

			fd.Font = GVals.ContentFont;

			// Any result other than Cancel applies the font to the editor and to
			// GVals.ContentFont, which SaveCustomPattern writes to the registry.
			if (fd.ShowDialog()!=DialogResult.Cancel)
			{
				frmDraroNo2.Ctrl_txtSqlContent.Font = fd.Font;
				GVals.ContentFont = fd.Font;
			}
		}

		private void mnuFont_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(16);
		}

        /// <summary>
        /// 自動入力
        /// </summary>
		private void Action17()
		{
            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
            frmDraroNo2.CompleteWord();
		}

		private void mnuQuickHint_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(17);
		}

        /// <summary>
        /// SQLフォーマット
        /// </summary>
        /// <param name="content"></param>
        /// <param name="front"></param>
        /// <param name="back"></param>
        /// <param name="spacecount"></param>
        /// <param name="languageFlg"></param>
        /// <returns></returns>
        private string Format_Sql(String content, string front, string back, int spacecount, int languageFlg, bool blnSpaceToTab)
        {
            // Wraps each line of content in front and back and pads it through
            // StringUtil.RightSpace, then joins the lines with CRLF. Empty content gives no lines
            // and returns an empty string.
            StringReader reader = new StringReader(content);

            StringBuilder strbuilder = new StringBuilder();
            string line = "";
            line = reader.ReadLine();

            while (line != null)
            {
                // languageFlg picks how quotes are escaped for the target string literal: 1
                // doubles quotes, 2 uses backslash escapes, and any other value copies the line
                // unchanged.
                switch (languageFlg)
                {
                    case 1:
                        // VB strings only double the quote; a backslash is an ordinary character there.
                        strbuilder.Append(front + StringUtil.RightSpace(line.Replace("\"", "\"\""), spacecount, blnSpaceToTab, GetIndentSpaceCount()) + back + "\r\n");
                        break;
                    case 2:
                        // Backslashes are doubled before quotes are escaped. In the other order,
                        // the backslash added in front of each quote would be doubled again: a\"b
                        // becomes a\\\"b.
                        strbuilder.Append(front + StringUtil.RightSpace(line.Replace("\\", "\\\\").Replace("\"", "\\\""), spacecount, blnSpaceToTab, GetIndentSpaceCount()) + back + "\r\n");
                        break;
                    default:
                        strbuilder.Append(front + StringUtil.RightSpace(line, spacecount, blnSpaceToTab, GetIndentSpaceCount()) + back + "\r\n");
                        break;
                }
                line = reader.ReadLine();
            }

            // Every line, including the last, gets a CRLF. Because the text ends with one,
            // LastIndexOf finds that final pair and only those two characters are removed. For
            // example, "x" and "y" become front+x+back, CRLF, front+y+back.
            if (strbuilder.ToString().EndsWith("\r\n"))
            {
                return strbuilder.ToString().Substring(0, strbuilder.ToString().LastIndexOf("\r\n"));
            }
            else
            {
                return strbuilder.ToString();
            }
        }

        /// <summary>
        /// The control's decimal Value is truncated to int by the cast.
        /// </summary>
        private int GetSpaceCount()
        {
            return (int)numInsertCommnt.Value;
        }

        private void mnuVB_Click(object sender, System.EventArgs e)
        {
            // The language handlers pass display names rather than the numeric languageFlg that
            // Format_Sql takes.
            ActionctxLanguageMenu_Click("VB.Net");
        }

        private void mnuCSharp_Click(object sender, System.EventArgs e)
        {
            ActionctxLanguageMenu_Click("C#");
        }

        private void mnuJava_Click(object sender, System.EventArgs e)
        {
            ActionctxLanguageMenu_Click("Java");
        }

        private void Action19()
        {
        }

        /// <summary>
        /// CSV出力
        /// </summary>
        private void Action20()
        {

            // The export needs a valid connection and a result from an earlier SELECT, meaning a
            // non-null ShowDataSet whose first table has rows. Each check returns early with a
            // message.
            if (!GVals.IsDBValid)
            {
                DBConnectError();
                return;
            }

            frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
            if (frmDraroNo2.ShowDataSet == null)
            {
                MessageBox.Show("まずSELECT文を実行してみてください。", "CSV出力警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (frmDraroNo2.ShowDataSet.Tables.Count == 0 ||
                frmDraroNo2.ShowDataSet.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("出力データが存在していません。", "CSV出力", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            #region CSV出力オプション
            // The option dialog starts from the last choices stored in fields, so a later export
            // offers the same settings.
            frmCsvOutPutOption frmCsvOutPutOption1 = new frmCsvOutPutOption();
            frmCsvOutPutOption1.Kugiri = this.mintKugiri;
            frmCsvOutPutOption1.OutPutRange = this.mintOutPutRange;
            frmCsvOutPutOption1.IsHeaderOutPut = this.IsHeaderOutPut;
            frmCsvOutPutOption1.IsDbQuotationWrap = this.IsDbQuotationWrap;
            frmCsvOutPutOption1.ShowDialog();

            // A Kugiri or OutPutRange of -1 is read as a cancelled dialog, and the stored options
            // are then left unchanged.
            if (frmCsvOutPutOption1.Kugiri == -1 || frmCsvOutPutOption1.OutPutRange == -1)
            {
                return;
            }

            this.mintKugiri = frmCsvOutPutOption1.Kugiri;
            this.mintOutPutRange = frmCsvOutPutOption1.OutPutRange;
            this.IsHeaderOutPut = frmCsvOutPutOption1.IsHeaderOutPut;
            this.IsDbQuotationWrap = frmCsvOutPutOption1.IsDbQuotationWrap;
            #endregion

            SaveFileDialog dlg = new SaveFileDialog();
            DataSet outDataSet = new DataSet();

            // OutPutRange 1 exports only selected rows. The schema of the first table is cloned,
            // and row i of the grid is matched to row i of that table by position.
            if (this.mintOutPutRange == 1)
            {
                outDataSet.Tables.Add(frmDraroNo2.ShowDataSet.Tables[0].Clone());
                bool isSelectRecord = false;

                for (int i = 0, count = frmDraroNo2.ShowDataSet.Tables[0].Rows.Count; i < count; i++)
                {
                    if (frmDraroNo2.Ctrl_dgdGrid.IsSelected(i))
                    {
                        isSelectRecord = true;
                        outDataSet.Tables[0].Rows.Add(frmDraroNo2.ShowDataSet.Tables[0].Rows[i].ItemArray);
                    }
                }
                // If no row is selected, the export stops before the save dialog opens.
                if (isSelectRecord == false)
                {
                    MessageBox.Show("選択行がありません。", "警告", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The dialog opens in the folder of the last export, or in the current directory the
            // first time.
            if (StringUtil.IsNullOrZeroLengthString(this.mstrLastOpenedFolder))
            {
                dlg.InitialDirectory = Environment.CurrentDirectory;
            }
            else
            {
                dlg.InitialDirectory = this.mstrLastOpenedFolder;
            }

            dlg.Filter = "CSVファイル(*.csv)|*.csv;"; ;
            dlg.FilterIndex = 0;
            dlg.Title = "CSVファイル出力";
            dlg.RestoreDirectory = true;
            //重複ファイル存在する場合、警告メッセージを出力
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            DialogResult dr = dlg.ShowDialog();

            if (dr == DialogResult.OK)
            {
                this.mstrLastOpenedFolder = Path.GetDirectoryName(dlg.FileName);
                
                string strKugiri = "";
                // Kugiri 0 gives a comma separator, and any other value gives a tab.
                if (this.mintKugiri == 0)
                {
                    strKugiri = ",";
                }
                else
                {
                    strKugiri = "\t";
                }

                // OutPutRange 0 writes ShowDataSet as it is. Any other value writes the copy built
                // above, which exists only for range 1.
                if (this.mintOutPutRange == 0)
                {
                    CsvUtil.DataSetToCsv(dlg.FileName, frmDraroNo2.ShowDataSet, strKugiri, this.IsHeaderOutPut, this.IsDbQuotationWrap);
                }
                else
                {
                    CsvUtil.DataSetToCsv(dlg.FileName, outDataSet, strKugiri, this.IsHeaderOutPut, this.IsDbQuotationWrap);
                }

                MessageBox.Show("[" + dlg.FileName + "]は出力成功しました。", "出力成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
  
        }

		private void mnuCSVOutput_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(20);
		}

        #region データブラウザー
        /// <summary>
        /// The clicked menu item's text is the table name. The method writes SELECT * FROM that
        /// table into the editor, followed by a commented-out condition for each column.
        /// </summary>
        private void ctxDataBrowser_Click(object sender, System.EventArgs e)
        {
            StringBuilder strbuilderWhere = new StringBuilder();
            try
            {
                frmDraroNoDataSheet2 frmDraroNoDataSheet2 = GetfrmDraroNoDataSheet2Obj();
                frmDraroNoDataSheet2.Ctrl_txtSqlContent.Text = "SELECT * FROM " + ((MenuItem)sender).Text;

                SetStatusBar("テーブル項目情報取得中、少々お待ちください…");
                // Item information is stored in mobjTableItems, which GetDefaultValue uses below
                // to build the sample value for each column.
                mobjTableItems = GCom.GetTableItemsInfo(((MenuItem)sender).Text, ref mobjLengthCTableItem);
                DataSet dsColumns = GCom.GetAllColumns(((MenuItem)sender).Text);
                // WHERE 1 = 1 is added only when the table has columns. It lets each "-- AND" line
                // be enabled by removing its comment marker, without touching the WHERE.
                if (dsColumns.Tables[0].Rows.Count > 0)
                {
                    strbuilderWhere.Append("\r\nWHERE");
                    strbuilderWhere.Append("\r\n     1 = 1\r\n");
                }

                // Each column becomes a line such as "-- AND <condition>", where GetDefaultValue
                // builds the condition from the column name, the item information and
                // mobjDateTime.
                foreach (DataRowView drw in dsColumns.Tables[0].DefaultView)
                {
                    strbuilderWhere.Append("-- AND " + GCom.GetDefaultValue(drw.Row["COLUMN_NAME"].ToString(), mobjTableItems, mobjDateTime) + "\r\n");
                }

                frmDraroNoDataSheet2.Ctrl_txtSqlContent.Text += strbuilderWhere.ToString();
                frmDraroNoDataSheet2.Ctrl_txtSqlContent.Focus();
                SetStatusBar("検索ボタン「F5」を押してください。");
            }
            catch (Exception ex)
            {
                // Any failure, including a column query with no tables, shows one error message
                // and is logged. Text already written into the editor stays there.
                MessageBox.Show("データブラウザー処理エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GCom.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the data browser menu from the table list of the current connection. The old
        /// items are cleared first, so an invalid or ODBC connection leaves the menu empty.
        /// </summary>
        private void CreateCtxDataBrowser()
        {
            try
            {
                DraroNo2StatusBar.Text = "テーブルリスト構造中…";
                string strTableName = "";
                ctxDataBrowser.MenuItems.Clear();
                if (GVals.IsDBValid && GVals.DBType != "ODBC")//odbcでは、表名が取得出来ませんので。
                {
                    this.Cursor = Cursors.WaitCursor;
                    DataSet dsTable = GCom.GetAllTables();
                    ArrayList arrayList = new ArrayList();
                    for (int i = 0; i < dsTable.Tables[0].Rows.Count; i++)
                    {
                        // An empty filter keeps every table. Otherwise mintFilterType 0 keeps
                        // names that start with the filter and 1 keeps names that contain it, both
                        // ignoring case. Any other type keeps nothing.
                        if (StringUtil.IsNullOrZeroLengthString(this.mstrTableFilter))
                        {
                            arrayList.Add(dsTable.Tables[0].Rows[i]["TABLE_NAME"].ToString().Trim());
                        }
                        else
                        {
                            strTableName = dsTable.Tables[0].Rows[i]["TABLE_NAME"].ToString().Trim();
                            switch (this.mintFilterType)
                            {
                                // With filter "m_", type 0 keeps "M_USER" and drops "T_M_X", while
                                // type 1 keeps both.
                                case 0:
                                    if (strTableName.ToUpper().StartsWith(this.mstrTableFilter.ToUpper()) == false)
                                    {
                                        // This continue goes on to the next row of the for loop,
                                        // not out of the switch.
                                        continue;
                                    }
                                    else
                                    {
                                        arrayList.Add(strTableName);
                                    }
                                    break;
                                case 1:
                                    if (strTableName.ToUpper().IndexOf(this.mstrTableFilter.ToUpper()) > -1)
                                    {
                                        arrayList.Add(strTableName);
                                    }
                                    break;
                            }
                        }
                    }

                    // Each item takes its list position as Index and shares the one click handler,
                    // which reads the table name from Text.
                    MenuItem[] menu = new MenuItem[arrayList.Count];
                    for (int x = 0; x < arrayList.Count; x++)
                    {
                        menu[x] = new MenuItem();
                        menu[x].Index = x;
                        menu[x].Text = arrayList[x].ToString().Trim();
                        menu[x].Click += new System.EventHandler(this.ctxDataBrowser_Click);
                    }
                    ctxDataBrowser.MenuItems.AddRange(menu);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("データブラウザーメニュー構造エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GCom.WriteLog(ex.ToString());
            }
            finally
            {
                // The cursor and the status bar are reset here, on the error path and on the paths
                // that skip the table query.
                this.Cursor = Cursors.Default;
                DraroNo2StatusBar.Text = "";
            }
        }
        #endregion

        /// <summary>
        /// DB接続
        /// </summary>
        private void Action21()
        {
            // The connection dialog is modal, and the rest runs only if the user confirmed it and
            // GVals.IsDBValid is set.
            DraroNo2StatusBar.Text = "";
            frmDB frmdb = new frmDB();
            frmdb.ShowDialog();
            if (GVals.DB_KAKUTEI_CLICK && GVals.IsDBValid)
            {
                // The confirm flag is cleared so a later dialog closed without confirming is not
                // taken as confirmed. Failed registry writes are ignored and the new connection is
                // still used.
                GVals.DB_KAKUTEI_CLICK = false;
                try
                {
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "isdbvalid", GVals.IsDBValid);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "dbstring", GVals.DBString);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "dbtype", GVals.DBType);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "dbindex", GVals.DBIndex);
                    RegistryUtil.CurrentUserWrite("Software\\DraroNo", "dnsindex", GVals.DNSIndex);
                }
                catch
                { }

                // ODBC turns off single- and multi-table design in both the menu and the toolbar,
                // and any other type turns them back on.
                if (GVals.DBType == "ODBC")
                {
                    mnuSingleTableDesign.Enabled = false;
                    mnuMultiTableDesign.Enabled = false;
                    tbSingleTableDesign.Enabled = false;
                    tbMultiTableDesign.Enabled = false;
                }
                else
                {
                    mnuSingleTableDesign.Enabled = true;
                    mnuMultiTableDesign.Enabled = true;
                    tbSingleTableDesign.Enabled = true;
                    tbMultiTableDesign.Enabled = true;
                }

                // The table menu is rebuilt for the new connection with the current filter
                // settings.
                CreateCtxDataBrowser();
                // The completion table list belongs to the previous connection, so it is dropped
                // and read again from this one on the next completion.
                GVals.DBAllTables = new Hashtable();

                //テータ編集画面
                if (mobjfrmDataEditor != null && !mobjfrmDataEditor.IsDisposed)
                {
                    mobjfrmDataEditor.Close();
                }
                // The field is set to null even when the editor was already disposed, so a later
                // request creates a new editor for the new connection.
                mobjfrmDataEditor = null;

                DraroNo2StatusBar.Text = "データベース接続テストは成功しました。";

            }

        }

		private void mnuDBAccess_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(21);
		}

        /// <summary>
        /// 文字列入力の補助文字列取得用の列名
        /// </summary>
        /// <param name="dataset"></param>
        protected void SetColumnNameArray(DataSet dataset)
        {
            // A null data set or one with no tables leaves the earlier column lists unchanged.
            // Otherwise both collections are replaced with new ones built from the first table's
            // columns.
            if (dataset != null && dataset.Tables.Count > 0)
            {
                frmDraroNoDataSheet2 frmDraroNo2 = GetfrmDraroNoDataSheet2Obj();
                frmDraroNo2.ColumnNames = new ArrayList();
                frmDraroNo2.CheckedColumnNames = new Hashtable();

                for (int i = 0; i < dataset.Tables[0].Columns.Count; i++)
                {
                    frmDraroNo2.ColumnNames.Add(dataset.Tables[0].Columns[i].ColumnName);
                    //デフォルトは、すべての項目をコンプリートワードのチェック対象とする
                    //でも文字入力チェック画面で、チェックを外す事ができます。
                    frmDraroNo2.CheckedColumnNames.Add(dataset.Tables[0].Columns[i].ColumnName, "");
                }
            }
        }
	}
}
