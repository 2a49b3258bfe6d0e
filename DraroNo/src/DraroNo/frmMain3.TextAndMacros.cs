/*
 * Text tools for the active editor sheet and the macro engine that chains them. Each menu or
 * checkbox handler only passes an EActCmd value to Gen_Act_Cmd, and the matching ActionNN method
 * does the work, most often by reading Ctrl_txtSqlContent.Text line by line through a StringReader
 * and writing a rebuilt string back. Several actions first copy the old text into F1Content.
 * Macros run through Action60, which takes its step list from frmMacroList or from the stored
 * MacroShowName list, and RunMacroSteps, which parses each step into an ID and up to two
 * parameters. Action61 sets blnMacroRunCtrlF10 around Action60 and unwraps the
 * TargetInvocationException that Action60 always throws on failure.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Resources;
using System.Net.NetworkInformation;

using System.Threading;
using System.Web;

using Microsoft.VisualBasic;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

using DraroNo;
using DraroNo.common;

using com.drarono.util;
using com.drarono.io;
using com.drarono.io.file;
using com.drarono.server.config;
using com.drarono.server.monitor;





using MyXls;


using component.sqlerun;


using System.ComponentModel.Design;
using System.Configuration.Install;


namespace DraroNo
{
	public partial class frmMain3 : System.Windows.Forms.Form,MRU.IMRUClient
	{
        /// <summary>
        /// Removes repeated lines and keeps the first copy of each in its original order. The
        /// Hashtable answers "seen before?" and the ArrayList keeps the order, because a Hashtable
        /// has no order. Example: " a", "b", "a " becomes "a", "b". Empty text yields no lines and
        /// an empty result.
        /// </summary>
        private void Action56()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();

            System.IO.StringReader strRdr = new System.IO.StringReader(tFrm.Ctrl_txtSqlContent.Text);
            string strInLine = "";
            StringBuilder newSql = new StringBuilder();

            ArrayList lstString = new ArrayList();
            Hashtable keyOneString = new System.Collections.Hashtable();

            strInLine = strRdr.ReadLine();
            while (strInLine != null)
            {
                // Lines are trimmed before the lookup, so lines that differ only in leading or
                // trailing spaces count as duplicates, and the trimmed form is what gets written
                // back.
                strInLine = strInLine.Trim();
                if (!keyOneString.ContainsKey(strInLine))
                {
                    lstString.Add(strInLine);

                    keyOneString.Add(strInLine, strInLine); 
                }
                strInLine = strRdr.ReadLine();
            }

            for (int i = 0; i < lstString.Count; i++)
            {
                // Every kept line gets CRLF, so the result always ends with a line break even when
                // the input did not.
                newSql.Append(lstString[i].ToString() + "\r\n");
            }
            tFrm.Ctrl_txtSqlContent.Text = newSql.ToString();
        }
        private void mnuStringDistinct_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eStringDistinct);
        }

        /// <summary>
        /// The conversion itself is delegated to CVbString.ToProperCase. The status text is set on
        /// every call, and Action57 calls this once per line.
        /// </summary>
        private String FirstToUpper(String content)
        {
            this.DraroNo2StatusBar.Text = "頭文字を大文字に変換する";
            return component.vbstring.CVbString.ToProperCase(content);
        }

        /// <summary>
        /// Applies FirstToUpper to each line on its own rather than to the whole text, so the
        /// conversion sees one line at a time. Every line, including the last, is followed by CRLF.
        /// </summary>
        private void Action57()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();

            System.IO.StringReader strRdr = new System.IO.StringReader(tFrm.Ctrl_txtSqlContent.Text);
            string strInLine = "";
            StringBuilder newSql = new StringBuilder();

            strInLine = strRdr.ReadLine();
            while (strInLine != null)
            {
                newSql.Append(FirstToUpper(strInLine) + "\r\n");
                strInLine = strRdr.ReadLine();
            }
            tFrm.Ctrl_txtSqlContent.Text = newSql.ToString();
        }
        private void mnuFirstToUpper_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eFirstToUpper);
        }

        private void mnuClassicBar_Click(object sender, System.EventArgs e)
        {
            // The menu check state is the single source of truth: it is flipped first and the
            // toolbar visibility is copied from it, so the two cannot drift apart. The two
            // handlers below follow the same pattern.
            this. mnuClassicBar.Checked = !this.mnuClassicBar.Checked;
            this.DraroNo2ToolBar.Visible =  this.mnuClassicBar.Checked;
        }

        private void mnuFukaBar_Click(object sender, System.EventArgs e)
        {
            this. mnuFukaBar.Checked = !this.mnuFukaBar.Checked;
            this.DraroNo2ToolBar2.Visible =  this.mnuFukaBar.Checked;
        }


        private void mnuParamBar_Click(object sender, System.EventArgs e)
        {
            this. mnuParamBar.Checked = !this.mnuParamBar.Checked;
            this.pnlOption.Visible =  this.mnuParamBar.Checked;
        }

        /// <summary>
        /// Converts the whole text in one call to CVbString.ToZenkaku, not line by line, so line
        /// breaks pass through that routine unchanged by this method.
        /// </summary>
        private void Action58()
        {
            this.DraroNo2StatusBar.Text = "入力内容を全角へ変換する";
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            tFrm.Ctrl_txtSqlContent.Text = component.vbstring.CVbString.ToZenkaku(tFrm.Ctrl_txtSqlContent.Text);

        }

        private void mnuToZenkaku_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eToZenkaku);
        }

        /// <summary>
        /// Mirror of Action58, using CVbString.ToHankaku on the whole text in one call.
        /// </summary>
        private void Action59()
        {
            this.DraroNo2StatusBar.Text = "入力内容を半角へ変換する";
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            tFrm.Ctrl_txtSqlContent.Text = component.vbstring.CVbString.ToHankaku(tFrm.Ctrl_txtSqlContent.Text);
        }

        private void mnuToHankaku_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eToHankaku);
        }

        #region マクロ用
        /// <summary>
        /// マクロコマンド保存用ArrayList
        /// </summary>
        public System.Collections.ArrayList MacroCommand
        {
            // Hands out and replaces the field reference itself. Action60 reassigns the field from
            // frmMacroList.MacroCommands. Only MacroShowName is parsed and run by the steps below.
            get
            {
                return mobjMacroCommand;
            }
            set
            {
                mobjMacroCommand = value;
            }
        }
        /// <summary>
        /// マクロコマンド表示保存用ArrayList
        /// </summary>
        public System.Collections.ArrayList MacroShowName
        {
            // These display strings are what RunMacroSteps parses, so each entry must keep the
            // "name[param1]{param2}" form. Action60 replaces the whole list after the macro list
            // dialog, so a later Ctrl+F10 runs the steps that were last chosen.
            get
            {
                return mobjMacroShowName;
            }
            set
            {
                mobjMacroShowName = value;
            }
        }
        /// <summary>
        /// マクロファイル出力処理
        /// </summary>
        /// <param name="filename">=ファイル名</param>
        /// <param name="content">=出力内容</param>
        /// <returns></returns>
        protected bool MacroFileOutput(string filename,string content)
        {
            // Any exception, including one from a null filename, is turned into false so that a
            // failed file step does not stop the macro. The caller reports the failure.
            try
            {
                FileIO fwt = new FileIO();
                // The dot test covers the whole path, so "C:\a.b\out" keeps no extension while
                // "out" becomes "out.txt".
                if (filename.IndexOf(".") == -1)
                {
                    filename += ".txt";
                }
                // The file is written with FileMode.Create.
                fwt.OStringFileDefault (filename, content, System.IO.FileMode.Create);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region マクロ実行
        /// <summary>
        /// マクロ設定(F10)とマクロ実行(Ctrl+F10、バッチのRunMacro)。
        /// MacroRunCtrlF10=false の時はマクロリスト画面を開き、そこで実行が選ばれたマクロを実行する。
        /// MacroRunCtrlF10=true の時は MacroShowName の手順(前回選んだマクロ、またはSqlERunが設定したもの)を
        /// 画面なしで実行する。手順がまだ無い時は(コンソールモード以外)マクロリスト画面を開く。
        /// 手順は「コマンド名称[パラメータ1]{パラメータ2}」で、Macro.CommandList の名称の前方一致でIDを決める。
        /// </summary>
        private void Action60()
        {
            // Traces: F10 (flag false) always shows the dialog. Ctrl+F10 with stored steps skips
            // it. Ctrl+F10 in console mode with no stored steps also skips it, so zero steps run
            // and the method finishes without output.
            if (!this.blnMacroRunCtrlF10 || (this.mobjMacroShowName.Count == 0 && !GConsole.IsConsoleMode))
            {
                frmMacroList frm = new frmMacroList();
                frm.ShowDialog();
                // 取消、または保存のみの場合は実行しない
                if (!frm.OKFlg || !frm.RunMacroFlg)
                {
                    return;
                }
                // Storing the dialog's lists here is what lets the next Ctrl+F10 rerun the same
                // macro without the dialog.
                this.mobjMacroCommand = frm.MacroCommands;
                this.mobjMacroShowName = frm.MacroShowNames;
            }
            frmDraroNoDataSheet2 tFrm = this.GetfrmDraroNoDataSheet2Obj();
            component.macro.Macro objMacro = new component.macro.Macro(this);
            // 開始文字列リセット(10003)用に実行前の表示内容を残す
            objMacro.BeforeRunMacroContent = tFrm.Ctrl_txtSqlContent.Text;
            frmMacroOutput objOutput = null;
            // mblnMacroRunFlg marks that a macro is running while the steps execute. The finally
            // block clears it and closes the progress display even when a step throws.
            this.mblnMacroRunFlg = true;
            try
            {
                // The progress total counts only the top-level steps. Sub-macro steps run with
                // progress turned off, so the bar stays within this count.
                objMacro.ShowMacroProgress(this.mobjMacroShowName.Count);
                // objOutput starts null and is passed by reference, so the output form is created
                // on the first output step and then shared with every later step and every nested
                // sub-macro.
                RunMacroSteps(this.mobjMacroShowName, objMacro, tFrm, ref objOutput, true);
            }
            catch (System.Reflection.TargetInvocationException)
            {
                // An exception that is already a TargetInvocationException is rethrown as it is,
                // so Action61 unwraps exactly one layer.
                throw;
            }
            catch (System.Exception ex)
            {
                // Action61 は InnerException を投げ直すので、ここの例外も包んで渡す
                throw new System.Reflection.TargetInvocationException(ex);
            }
            finally
            {
                this.mblnMacroRunFlg = false;
                objMacro.CloseMacroProgress();
            }
        }

        /// <summary>
        /// マクロの手順を順に実行する。「マクロ処理はここまで終了」(10009)で false を返す。
        /// 主フォームの Action にあるID は Macro.RunMacro で、その他のIDはここで処理する。
        /// </summary>
        private bool RunMacroSteps(ArrayList pobjSteps, component.macro.Macro pobjMacro, frmDraroNoDataSheet2 tFrm, ref frmMacroOutput pobjOutput, bool pblnProgress)
        {
            // Every variable command indexes this array with intVar, which comes from a parameter
            // such as 変数3 (element 2). 10010 clears all of its elements.
            string[] arrVar = component.macro.Macro.MacroVariantArray;
            // 列を扱うコマンド(10002,10015,10016)の列区切り：テンプレートの区切り文字(未設定なら「,」)
            string strSep = SystemUtil.FindKeyValueCutNull("Template", "Separator");
            if (StringUtil.IsNullOrZeroLengthString(strSep))
            {
                strSep = ",";
            }
            // Only the first character is used, because columns are split with a single char. A
            // setting of "||" acts as "|".
            strSep = strSep.Substring(0, 1);
            for (int i = 0; i < pobjSteps.Count; i++)
            {
                string strStep = pobjSteps[i].ToString();
                string strId = "";
                string strParam1 = "";
                string strParam2 = "";
                // CommandList rows hold the ID in column 0 and the display name in column 1. The
                // first row whose name is a prefix of the step wins, so if one name is the prefix
                // of another, the row order decides. Rows with an empty ID are skipped. Everything
                // after the matched name is kept raw in strParam1 for the parsing below.
                for (int j = 0; j < component.macro.Macro.CommandList.GetLength(0); j++)
                {
                    if (component.macro.Macro.CommandList[j, 0] != "" && strStep.StartsWith(component.macro.Macro.CommandList[j, 1]))
                    {
                        strId = component.macro.Macro.CommandList[j, 0];
                        strParam1 = strStep.Substring(component.macro.Macro.CommandList[j, 1].Length);
                        break;
                    }
                }
                // 名称の後ろの [パラメータ1]{パラメータ2} を分ける
                if (strParam1.EndsWith("}") && strParam1.IndexOf("{") > -1)
                {
                    int intPos = strParam1.StartsWith("[") ? strParam1.IndexOf("]{") + 1 : 0;
                    strParam2 = strParam1.Substring(intPos + 1, strParam1.Length - intPos - 2);
                    strParam1 = strParam1.Substring(0, intPos);
                }
                // Only a fully bracketed parameter survives, with its brackets stripped. Anything
                // else, including no parameter at all, becomes "".
                if (strParam1.StartsWith("[") && strParam1.EndsWith("]"))
                {
                    strParam1 = strParam1.Substring(1, strParam1.Length - 2);
                }
                else
                {
                    strParam1 = "";
                }
                // 変数n → MacroVariantArray[n-1]
                int intVar = (strParam1.StartsWith("変数") && NumberUtil.isNumber(strParam1.Substring(2))) ? int.Parse(strParam1.Substring(2)) - 1 : -1;
                if (pblnProgress)
                {
                    // The step number shown is 1-based, so the first step reports 1 of the total.
                    pobjMacro.SetMacroProgress(strStep, i + 1);
                }
                // strText and arrLines are taken once, before the switch, so every case sees the
                // content as it stood at the start of this step, even if an earlier case in a
                // fall-through changed it.
                string strText = tFrm.Ctrl_txtSqlContent.Text;
                string[] arrLines = GetMacroLines(strText);
                switch (strId)
                {
                    // A step that matches no command name is reported in the message area and
                    // skipped, and the loop goes on with the next step.
                    case "":
                        tFrm.SetMsg("マクロコマンド[" + strStep + "]は実行できません。");
                        break;
                    case "10009": // マクロ処理はここまで終了
                        // Returning false here also stops every enclosing macro, because case 996
                        // passes a false result from a sub-macro straight up.
                        return false;
                    case "10014": // 表示内容クリア(設定なし)
                        tFrm.Ctrl_txtSqlContent.Text = "";
                        break;
                    case "500": // 文字列変換[変換前#KM#変換後]
                        {
                            // intKm > 0 requires a non-empty text to search for. If the separator
                            // is missing or comes first, the text is left unchanged. Otherwise
                            // every occurrence of the part before GDataDic.DATADIC_KM is replaced
                            // by the part after it.
                            int intKm = strParam1.IndexOf(GDataDic.DATADIC_KM);
                            if (intKm > 0)
                            {
                                tFrm.Ctrl_txtSqlContent.Text = strText.Replace(strParam1.Substring(0, intKm), strParam1.Substring(intKm + GDataDic.DATADIC_KM.Length));
                            }
                            break;
                        }
                    // The file is read with the editor's current Encoding. The range is 1-based
                    // and inclusive.
                    case "10013": // 範囲行抽出[ファイルパス]{開始行-終了行}：ファイルの行を取り込む
                        {
                            if (!FileUtil.IsFileExist(strParam1))
                            {
                                throw new Exception("[" + strParam1 + "]ファイルは存在しません。");
                            }
                            string[] arrFile = GetMacroLines(new FileIO().IFileString(strParam1, tFrm.Ctrl_txtSqlContent.Encoding));
                            string[] arrRange = strParam2.Split('-');
                            int intFrom = Math.Max(int.Parse(arrRange[0]), 1) - 1;
                            int intTo = (arrRange.Length > 1 && arrRange[1].Trim().Length > 0) ? Math.Min(int.Parse(arrRange[1]), arrFile.Length) : arrFile.Length;
                            tFrm.Ctrl_txtSqlContent.Text = intFrom < intTo ? string.Join("\r\n", arrFile, intFrom, intTo - intFrom) : "";
                            break;
                        }
                    case "10015": // 指定列抽出[3#KM#1#KM#5]：指定列だけを指定順に出す
                    case "10016": // 指定列英文字変換[2]：指定列を英字(ローマ字)項目名に変換する
                        {
                            // Column numbers are 1-based and separated by GDataDic.DATADIC_KM.
                            // Empty entries are dropped, so doubled separators are ignored.
                            string[] arrCols = strParam1.Split(new string[] { GDataDic.DATADIC_KM }, StringSplitOptions.RemoveEmptyEntries);
                            for (int k = 0; k < arrLines.Length; k++)
                            {
                                string[] arrItems = arrLines[k].Split(strSep[0]);
                                if (strId == "10016")
                                {
                                    // 10016 uses only the first listed column. A blank field or a
                                    // column past the line's end is left as it is, and the line is
                                    // rejoined with the same separator.
                                    int intCol = int.Parse(arrCols[0]) - 1;
                                    if (intCol < arrItems.Length && arrItems[intCol].Trim().Length > 0)
                                    {
                                        // Kanji2Roma is given the trimmed field and this form's
                                        // window handle.
                                        arrItems[intCol] = com.drarono.util.StringConverter.Kanji2Roma(arrItems[intCol].Trim(), this.Handle);
                                    }
                                    arrLines[k] = string.Join(strSep, arrItems);
                                }
                                else
                                {
                                    // 10015 writes the listed columns in the listed order, and a
                                    // column may repeat. Example: "a,b,c" with columns 3 and 1
                                    // gives "c,a". A column past the line's end yields an empty
                                    // field.
                                    string[] arrOut = new string[arrCols.Length];
                                    for (int c = 0; c < arrCols.Length; c++)
                                    {
                                        int intCol = int.Parse(arrCols[c]) - 1;
                                        arrOut[c] = intCol < arrItems.Length ? arrItems[intCol] : "";
                                    }
                                    arrLines[k] = string.Join(strSep, arrOut);
                                }
                            }
                            // Lines are joined without a final CRLF, so a trailing line break in
                            // the original text is not kept.
                            tFrm.Ctrl_txtSqlContent.Text = string.Join("\r\n", arrLines);
                            break;
                        }
                    case "996": // 別マクロ呼び出し[マクロ名]
                        {
                            ArrayList objSub = new ArrayList();
                            // The sub-macro's steps come from the comma-separated value stored
                            // under the given name in the Macro settings section, with empty
                            // entries skipped.
                            foreach (string strSub in SystemUtil.FindKeyValue("Macro", strParam1).Split(','))
                            {
                                if (!StringUtil.IsNullOrZeroLengthString(strSub))
                                {
                                    objSub.Add(strSub);
                                }
                            }
                            // The sub-macro reuses the same Macro object, sheet and output form
                            // but shows no progress. Its false result (10009) ends this level too.
                            if (!RunMacroSteps(objSub, pobjMacro, tFrm, ref pobjOutput, false))
                            {
                                return false;
                            }
                            break;
                        }
                    case "997": // データ辞書応用[辞書名]{#DATADIC##KM#1#KM#3}
                        // When a braced parameter is given and the editor has text, a header line
                        // is put in front of the text. It is made from strParam2 with each
                        // GDataDic.DATADIC_KM replaced by the first character of the DataDic
                        // separator, or "," if that is unset. The dictionary action runs in every
                        // case, header or not.
                        if (strParam2.Length > 0 && strText.Length > 0)
                        {
                            string strDicSep = SystemUtil.FindKeyValueCutNull("DataDic", "Separator");
                            tFrm.Ctrl_txtSqlContent.Text = strParam2.Replace(GDataDic.DATADIC_KM, StringUtil.IsNullOrZeroLengthString(strDicSep) ? "," : strDicSep.Substring(0, 1)) + "\r\n" + strText;
                        }
                        ActionctxDataDicMenu_Click(strParam1);
                        break;
                    case "998": // テンプレート応用[テンプレート名]
                        // 998 and 999 hand the name in brackets to the same handlers the template
                        // and language context menus use.
                        ActionctxTemplateMenu_Click(strParam1);
                        break;
                    case "999": // 言語作成応用[言語名]
                        ActionctxLanguageMenu_Click(strParam1);
                        break;
                    case "10003": // 開始文字列リセット
                        // BeforeRunMacroContent is captured in Action60 before the first step, so
                        // this restores the text from the start of the whole run, even inside a
                        // sub-macro.
                        tFrm.Ctrl_txtSqlContent.Text = pobjMacro.BeforeRunMacroContent;
                        break;
                    case "10000": // 結果変数保存[変数n]
                        // Overwrites the variable with the current content.
                        arrVar[intVar] = strText;
                        break;
                    case "10005": // 結果追加保存[変数n]：改行して後ろに追加
                        // Example: a variable "a" plus the text "b" gives "a\r\nb". A variable
                        // that already ends in "\n" gets no extra break, and an empty variable
                        // simply takes the text.
                        if (arrVar[intVar].Length > 0 && !arrVar[intVar].EndsWith("\n"))
                        {
                            arrVar[intVar] += "\r\n";
                        }
                        arrVar[intVar] += strText;
                        break;
                    case "10002": // 結果列追加保存[変数n]：行毎に列として右に追加
                        {
                            string[] arrOld = GetMacroLines(arrVar[intVar]);
                            string[] arrNew = new string[Math.Max(arrOld.Length, arrLines.Length)];
                            for (int k = 0; k < arrNew.Length; k++)
                            {
                                // Example with "," as separator: the variable "a\r\nb" and the
                                // text "1\r\n2\r\n3" give "a,1", "b,2", ",3". An empty variable
                                // gives just "1", "2", "3", and a variable with more lines than
                                // the text gets rows like "c,".
                                arrNew[k] = (k < arrOld.Length ? arrOld[k] + strSep : (arrOld.Length > 0 ? strSep : "")) + (k < arrLines.Length ? arrLines[k] : "");
                            }
                            arrVar[intVar] = string.Join("\r\n", arrNew);
                            break;
                        }
                    case "10010": // 結果変数クリア(全変数)
                        for (int k = 0; k < arrVar.Length; k++)
                        {
                            arrVar[k] = "";
                        }
                        break;
                    case "10004": // 保存内容コンソール出力[変数n]
                        // Shows the variable through SetMsg in the sheet's message area. 10006
                        // below clears that area directly.
                        tFrm.SetMsg(arrVar[intVar]);
                        break;
                    case "10006": // コンソールメッセージクリア
                        tFrm.Ctrl_txtMsg.Text = "";
                        break;
                    case "10001": // 保存内容出力(主フォーム)[変数n]
                        tFrm.Ctrl_txtSqlContent.Text = arrVar[intVar];
                        break;
                    case "10007": // 保存内容出力(出力フォーム)[変数n]{タブ名}
                    case "10008": // 表示内容出力(出力フォーム){タブ名}
                        // One output form per top-level run, shown modeless. Each later 10007 or
                        // 10008 step adds content to it under the tab name in braces.
                        if (pobjOutput == null)
                        {
                            pobjOutput = new frmMacroOutput();
                            pobjOutput.Show();
                        }
                        pobjOutput.AddContent(strId == "10007" ? arrVar[intVar] : strText, strParam2);
                        break;
                    case "10011": // 保存内容出力(ファイル)[変数n]{ファイル名}
                    case "10012": // 表示内容出力(ファイル){ファイル名}
                        // The braced parameter is the file name, and a name without a dot gets
                        // ".txt". A failed write is only reported, and the macro continues.
                        if (!MacroFileOutput(strParam2, strId == "10011" ? arrVar[intVar] : strText))
                        {
                            tFrm.SetMsg("[" + strParam2 + "]ファイルへの出力に失敗しました。");
                        }
                        break;
                    default: // 主フォームの Action(39,58,59,57,51,52,53,30,56,63,69)
                        // IDs handled nowhere above are passed to Macro.RunMacro, which was built
                        // with this form.
                        pobjMacro.RunMacro(strId);
                        break;
                }
            }
            // true means every step ran without reaching 10009.
            return true;
        }

        /// <summary>
        /// マクロ用：文字列を行の配列にする(最後の改行の後ろは行にしない)
        /// </summary>
        private string[] GetMacroLines(string pstrContent)
        {
            // StringReader.ReadLine splits on CRLF, LF or CR and returns null after the last line,
            // so "a\r\nb\r\n" gives {"a","b"} and "" gives an empty array.
            ArrayList objLines = new ArrayList();
            System.IO.StringReader strRdr = new System.IO.StringReader(pstrContent);
            string strLine = strRdr.ReadLine();
            while (strLine != null)
            {
                objLines.Add(strLine);
                strLine = strRdr.ReadLine();
            }
            return (string[])objLines.ToArray(typeof(string));
        }
        #endregion

        private void mnuMacroSetup_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eMacroSetup);
        }

        /// <summary>
        /// Action60 reads the field behind this flag to choose between the dialog path and the
        /// direct run.
        /// </summary>
        public bool MacroRunCtrlF10
        {
            get
            {
                return blnMacroRunCtrlF10;
            }
            set
            {
                blnMacroRunCtrlF10 = value;
            }
        }

        /// <summary>
        /// Turns on the direct-run path only for this call. The finally block turns it off again,
        /// so a later F10 still opens the macro list even if the run failed.
        /// </summary>
        private void Action61()
        {
            this.blnMacroRunCtrlF10 = true;
            try
            {
                this.Action60();
            }
            catch (System.Exception e)
            {
                // Action60 wraps every failure in a TargetInvocationException, so the caller here
                // receives the original exception that the step raised.
                if (e.InnerException == null)
                {
                    throw;
                }
                throw e.InnerException;
            }
            finally
            {
                this.blnMacroRunCtrlF10 = false;
            }
        }
        private void mnuMacroRun_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eMacroRun);
        }
        /// <summary>
        /// 言語作成ツール画面を開く
        /// </summary>
        private void Action62()
        {

            // The language tool opens only when the settings contain a "Language" section. Without
            // one, a warning asks the user to update the setup files.
            CustomXMLMonitor Monitor = new CustomXMLMonitor();

            // 言語セクション
            CustomSection sectionLanguage = null;

            // 言語セクション取得
            sectionLanguage = (CustomSection)(Monitor.Sectiones["Language"]);
            // 言語セクション取得のNULLチェック
            if (sectionLanguage != null)
            {
                // 言語作成ツール画面オープン
                frmLanguageTool form = new frmLanguageTool();

                form.ShowDialog();

                // The language menu is rebuilt after the dialog closes, however it was closed, so
                // any changes made in the tool appear in the menu.
                CreateLanguageMenu();
            }
            else
            {
                // 警告：設定ファイル[setup.xml]が古いので、setup.xmlとlanguage.xmlを更新してください。
                MessageBox.Show("設定ファイル[setup/setup.xml]が古いので、setup.xmlとlanguage.xmlを更新してください。", "言語作成機能", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        private void mnuLanguageSetup_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eLanguageSetup);
        }

        /// <summary>
        /// Unlike most actions, this one uses ActiveMdiChild directly. With no child window it
        /// falls through to the "nothing to convert" message.
        /// </summary>
        private void Action63()
        {
            this.DraroNo2StatusBar.Text = "現行ソースからSqlを切り出す";
            frmDraroNoDataSheet2 tFrm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (tFrm != null)
            {
                // The old text is kept in F1Content before the content is replaced.
                tFrm.F1Content = tFrm.Ctrl_txtSqlContent.Text;
                string strTxt = tFrm.Ctrl_txtSqlContent.Text;
                System.IO.StringReader strRdr = new System.IO.StringReader(strTxt);
                string strInLine = strRdr.ReadLine();
                StringBuilder newSql = new StringBuilder();
                while (strInLine != null)
                {
                    // Each line goes to GCom.GetSqlFromCode with the double quote as the string
                    // delimiter, and every result is followed by CRLF.
                    newSql.Append(GCom.GetSqlFromCode(strInLine,"\"") + "\r\n");
                    strInLine = strRdr.ReadLine();
                }
                if (StringUtil.IsNullOrZeroLengthString(newSql.ToString()))
                {
                    this.DraroNo2StatusBar.Text = "Sqlを切り出せませんでした。";
                    return;
                }
                else
                {
                    tFrm.Ctrl_txtSqlContent.Text = newSql.ToString();
                    this.DraroNo2StatusBar.Text = "Sqlを切り出しました。";
                    return;
                }
            }
            this.DraroNo2StatusBar.Text = "変換内容はありません。";
        }

        private void mnuGetSqlFromCode_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eGetSqlFromCode);
        }

        /// <summary>
        /// Applies the numeric value as TabIndent to every sheet in mobjSubWindowNameArrayList,
        /// fetching each one from mobjSubWindowHashtable by name. The name list and the hashtable
        /// must stay in step for this lookup to find each sheet.
        /// </summary>
        private void txtIndentCountUpDown_Leave(object sender, System.EventArgs e)
        {
             Int32 i; 
            frmDraroNoDataSheet2 tFrm;
            for (i = 0; i < this.mobjSubWindowNameArrayList.Count; i++)
            {
                tFrm = (frmDraroNoDataSheet2)this.mobjSubWindowHashtable[this.mobjSubWindowNameArrayList[i].ToString()];
                tFrm.Ctrl_txtSqlContent.TabIndent =(Int32) this.txtIndentCountUpDown.Value;
            }
        }

        /// <summary>
        /// The demo form is modeless and receives this main form.
        /// </summary>
        private void Action64()
        {
            frmFunctionDemo frm = new frmFunctionDemo(this);
            frm.Show();
        }

        private void mnuFunctionsDemo_Click(object sender, System.EventArgs e)
        {
             this.Gen_Act_Cmd(EActCmd.eFunctionsDemo);
        }

        /// <summary>
        /// Checks for content before opening the dialog, so an empty sheet never shows the range
        /// dialog.
        /// </summary>
        private void Action65()
        {
            // ブロック選択範囲の文字を返す

            frmDraroNoDataSheet2 tFrm ;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            if (StringUtil.IsNullOrZeroLengthString(tFrm.Ctrl_txtSqlContent.Text))
            {
                this.DraroNo2StatusBar.Text = "入力内容はありません。";
                GCom.ShowInfoMessageBox("入力内容はありません。");
                return;
            }
            frmBlockGet frm = new frmBlockGet();
            frm.ShowDialog();

            if (frm.OKFlg)
            {
                int intFromIndex = frm.FromPos;
                int intToIndex =  frm.ToPos;

                string strTxt = tFrm.Ctrl_txtSqlContent.Text;
 
                tFrm.F1Content = strTxt;
                System.IO.StringReader strRdr = new System.IO.StringReader(strTxt);
                string strOutLine;
                string strInLine = strRdr.ReadLine();
                StringBuilder newSql = new StringBuilder();
                while (strInLine != null)
                {
                    // The loop reads one line ahead so it knows which line is last. Every line
                    // except the last gets CRLF, so the result keeps the input's line count
                    // without adding a trailing break.
                    strOutLine = strRdr.ReadLine();
                    if (strOutLine != null)
                    {
                        // The same FromPos/ToPos range from frmBlockGet is cut out of every line
                        // through StringUtil.GetStringByStartEnd, giving a column block.
                        newSql.Append(StringUtil.GetStringByStartEnd(strInLine, intFromIndex, intToIndex) + "\r\n");
                    }
                    else
                    {
                        newSql.Append(StringUtil.GetStringByStartEnd(strInLine, intFromIndex, intToIndex));
                    }
                    strInLine = strOutLine;
                }
                tFrm.Ctrl_txtSqlContent.Text = newSql.ToString();
            }
        }

        private void mnuBlockGet_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eBlockGet);
        }

        private void Action66()
        {
            // The sheet is fetched before the dialog, and its text is replaced only on OK, with
            // the old text saved in F1Content first.
            frmDraroNoDataSheet2 tFrm = this.GetfrmDraroNoDataSheet2Obj();
            frmMakeTestString frm = new frmMakeTestString();
            frm.ShowDialog();

            if (frm.OKFlg)
            {
                tFrm.F1Content = tFrm.Ctrl_txtSqlContent.Text;
                tFrm.Ctrl_txtSqlContent.Text = frm.ReturnString;
            }
        }

        private void mnuMakeTestString_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eMakeTestString);
        }

        private void Action67()
        {
            frmDraroNoDataSheet2 tFrm = this.GetfrmDraroNoDataSheet2Obj();

            DraroNo.form.common.frmNameInput frm = new DraroNo.form.common.frmNameInput();
            frm.SetTitle ("ウィンドウ表示名称変更");
            // The dialog starts with the sheet's current title.
            frm.SetName (tFrm.Title);
            frm.ShowDialog();

            if (frm.OKFlg)
            {
                // Titles are compared trimmed and without regard to case, across every MDI child.
                // Each child is cast to frmDraroNoDataSheet2, so all children are expected to be
                // of that type.
                for (int i = 0; i < MdiChildren.Length; i++)
                {
                    if (((frmDraroNoDataSheet2)MdiChildren[i]).Title.Trim().ToUpper() == frm.ReturnString.Trim().ToUpper())
                    {
                        GCom.ShowInfoMessageBox("入力された名称が既に存在しています。");
                        // On a clash the dialog opens again by calling this method anew, and that
                        // call's result ends the original one.
                        this.Action67();
                        return;
                    }
                }
                tFrm.Title = frm.ReturnString;
            }
        }

        private void mnuWindowLableUpdate_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eWindowLableUpdate);
        }

        public void ShowMousePosition(int gyou,int retsu)
        {
            try
            {
                // Shows the position as, for example, "12行, 5桁". Any exception, such as a status
                // bar with no panels, is swallowed so that tracking the mouse never interrupts the
                // editor.
                this.statusBarMousePosition.Panels[0].Text = gyou.ToString() + "行, " + retsu + "桁";
            }
            catch
            { }
        }

        private void Action68()
        {
            // numInsertCommnt is shown only while chkInsertComment is checked.
            if (this.chkInsertComment.Checked == true)
            {
                this.numInsertCommnt.Visible = true;
            }
            else
            {
                this.numInsertCommnt.Visible = false;
            }
        }

        private void chkInsertComment_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eInsertComment);
        }

        /// <summary>
        /// Removes blank lines. The lines kept are joined with CRLF between them and no trailing
        /// break, so "a\r\n\r\nb\r\n" becomes "a\r\nb".
        /// </summary>
        private void Action69()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            if (tFrm != null)
            {
                if (!StringUtil.IsNullOrZeroLengthString(tFrm.Ctrl_txtSqlContent.Text))
                {
                    this.DraroNo2StatusBar.Text = "空行削除";
                    tFrm.F1Content = tFrm.Ctrl_txtSqlContent.Text;
                    StringBuilder newSql = new StringBuilder();
                    System.IO.StringReader strRdr = new System.IO.StringReader(tFrm.Ctrl_txtSqlContent.Text);
                    string strInLine = "";

                    strInLine = strRdr.ReadLine();
                    while (strInLine != null)
                    {
                        if (!StringUtil.IsNullOrZeroLengthString(strInLine))
                        {
                            // newSql is empty only before the first kept line, so this check puts
                            // a separator between lines and never before the first one.
                            if (StringUtil.IsNullOrZeroLengthString(newSql.ToString()))
                            {
                                newSql.Append(strInLine);
                            }
                            else
                            {
                                newSql.Append("\r\n" + strInLine);
                            }
                        }
                        strInLine = strRdr.ReadLine();
                    }
                    tFrm.Ctrl_txtSqlContent.Text = newSql.ToString();
                }
                else
                {
                    this.DraroNo2StatusBar.Text = "空行削除内容はありません";
                }
            }
        }

        private void mnuKaraLineDelete_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eKaraLineDelete);
        }

        private void Action70()
        {
            this.FindNext();
        }

        private void mnuFindNext_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eFindNext);
        }

        private void Action71()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            if (tFrm != null){
                // Sends Ctrl+Divide to the active text area as a dialog key, so the editor runs
                // whatever action it binds to that key combination.
                tFrm.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.ExecuteDialogKey(Keys.Control | Keys.Divide);
            }
        }

        private void mnuComment_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eComment);
        }

        private void Action72()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            // Calls the no-argument SetTagVisible of the sheet, unlike the full-screen actions,
            // which pass an explicit value.
            tFrm.SetTagVisible();
        }

        private void mnuLogWindow_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eLogWindow);
        }

        private void Action73()
        {
            // The check state is flipped first and TopMost is copied from it, as with the toolbar
            // toggles.
            mnuTopMost.Checked =  !mnuTopMost.Checked;
            TopMost = mnuTopMost.Checked;
        }

        private void mnuTopMost_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eTopMost);
        }

        private void Action74()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (tFrm != null){
                // The strategy is looked up by the name in mstrTempHighLightName. If no strategy
                // is found, nothing changes.
                ICSharpCode.TextEditor.Document.IHighlightingStrategy Iobj = GCom.GetIHighlightingStrategy(mstrTempHighLightName);
                if(Iobj != null){
                    tFrm.Ctrl_txtSqlContent.Document.HighlightingStrategy = Iobj;
                    // SetHighLightItemsMenu is given the strategy's name. "BAT" also turns off
                    // current-line highlighting, and any name other than "TSQL" hides the tag
                    // area.
                    SetHighLightItemsMenu(Iobj.Name);
                    if(Iobj.Name == "BAT")
                    {
                        tFrm.Ctrl_txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.None;
                    }
                    if (Iobj.Name != "TSQL")
                    {
                        tFrm.SetTagVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. Action1 runs first, then the highlight name is set from
        /// mstrNewProfileFile, and only then can Action74 apply it to the active child. A sample
        /// file named "template." plus the extension of that highlighting, in the sample folder
        /// beside the executable, becomes the starting text if it exists.
        /// </summary>
        private void Action75()
        {
            Action1();
            mstrTempHighLightName = mstrNewProfileFile;
            Action74();
            string templateFile = Path.GetDirectoryName (Application.ExecutablePath)+"/sample/template." + GCom.GetHighlightingStrategyExtName(mstrTempHighLightName);
            if(FileUtil.IsFileExist(templateFile)){

                frmDraroNoDataSheet2 tFrm;
                tFrm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
                if (tFrm != null)
                {
                    FileIO fileIo = new FileIO();
                    tFrm.Ctrl_txtSqlContent.Text = fileIo.IFileString(templateFile);

                }
            }
        }

        /// <summary>
        /// Editor-only mode hides the tag area, the option panel and both toolbars. Action88
        /// differs only in keeping the tag area visible, and Action77 restores everything.
        /// </summary>
        private void Action76()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            tFrm.SetTagVisible(false);
            this.pnlOption_Visible = false;
            this.DraroNo2ToolBar2_Visible = false;
            this.DraroNo2ToolBar_Visible = false;
            this.DraroNo2StatusBar.Text = "「Ctrl+Shift+K」で全機能編集モードに戻れます。" ;
        }

        private void mnuFullScreenMode_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eFullScreenMode);
        }

        private void Action77()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            tFrm.SetTagVisible(true);
            this.pnlOption_Visible = true;
            this.DraroNo2ToolBar2_Visible = true;
            this.DraroNo2ToolBar_Visible = true;
            this.DraroNo2StatusBar.Text = "「Ctrl+Shift+J」で全画面編集モードにします。" ;
        }

        private void mnuFullFunctionMode_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eFullFunctionMode);
        }

        private void Action78()
        {
            // With no encoding selected, nothing changes. "Default" and any unknown name both map
            // to Encoding.Default.
            if (!StringUtil.IsNullOrZeroLengthString(this.mstrEncodeSelected))
            {
                frmDraroNoDataSheet2 tFrm;
                tFrm = this.GetfrmDraroNoDataSheet2Obj();

                StatusBarShowEncode.Text = this.mstrEncodeSelected;
                switch (this.mstrEncodeSelected)
                {
                    case "ASCII":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.ASCII;
                            break;
                        }
                    case "BigUnicode":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.BigEndianUnicode;
                            break;
                        }

                    case "Default":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.Default;
                            break;
                        }

                    case "Unicode":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.Unicode;
                            break;
                        }
                    case "UTF7":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.UTF7;
                            break;
                        }
                    case "UTF8":
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.UTF8;
                            break;
                        }
                    default:
                        {
                            tFrm.Ctrl_txtSqlContent.Encoding = System.Text.Encoding.Default;
                            break;
                        }
                }
                //ファイルが存在する場合、ソースを再度読み込む必要がある。
                if(!StringUtil.IsNullOrZeroLengthString (tFrm.SaveFileNM))
                {
                    if (com.drarono.util.FileUtil.IsFileExist(tFrm.SaveFileNM))
                    {

                        FileIO fileIo = new FileIO();
                        tFrm.Ctrl_txtSqlContent.Text = fileIo.IFileString(tFrm.SaveFileNM ,tFrm.Ctrl_txtSqlContent.Encoding);
                    }
                }
            }
        }

        private void StatusBarEncode_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
        {
            Int32 intY = 0;
            // The offset grows with the number of menu items and is negative, so the menu opens
            // that far above the panel's top. With 6 items, Y is -102.
            intY = ctxEncodeList.MenuItems.Count * (-17);
            ctxEncodeList.Show(StatusBarEncode, new System.
            Drawing.Point(0, intY));

        }

        private void StatusBarEncode_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void Action79()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();

            DraroNo.form.common.frmJump frm = new DraroNo.form.common.frmJump();
            // The jump limit is the editor's line count plus one.
            frm.MaxLineCount = tFrm.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Document.LineSegmentCollection.Count + 1;
            frm.ShowDialog();

            if (frm.OKFlg)
            {
                // The dialog returns a 1-based line number while Caret.Line is 0-based, so "10"
                // moves the caret to index 9.
                tFrm.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Line = int.Parse (frm.ReturnString) - 1;
            }
        }

        private void mnuJump_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eJump);
        }

        private void Action80()
        {
            this.DraroNo2StatusBar.Text = "Excelからコピーしたメモリ内容をカンマで分けて貼り付ける";
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();

            // Tab-to-comma conversion happens when the clipboard holds "XML Spreadsheet" data, or
            // "DataInterchangeFormat" data together with plain text that contains a tab. Other
            // plain text is pasted unchanged.
            if (Clipboard.GetDataObject().GetDataPresent("XML Spreadsheet") || (Clipboard.GetDataObject().GetDataPresent("DataInterchangeFormat") 
                && Clipboard.GetDataObject().GetDataPresent(typeof(String)) && (Clipboard.GetDataObject().GetData(typeof(String)).ToString().IndexOf ('\t')>-1)) )
            {
                Object oData = Clipboard.GetDataObject().GetData(typeof(String));
                char[] chrD = {'\t'};
                //tab符
                StringBuilder newContent = new StringBuilder();
                
                StringReader strRdr = new StringReader(oData.ToString());
                string strInLine = strRdr.ReadLine();
               
                string[] strAry;
                int i;
                while (strInLine != null)
                {
                    // Each cell is trimmed and the cells are joined with commas, one row per line.
                    // Example: "a \tb\r\nc\td" becomes "a,b\r\nc,d".
                    strAry = strInLine.Split(chrD);
                    for (i = 0; i <= strAry.Length - 1; i++)
                    {
                        if (i == 0)
                        {
                            newContent.Append(strAry[i].Trim());
                        }
                        else
                        {
                            newContent.Append("," + strAry[i].Trim());
                        }
                    }
                    newContent.Append("\r\n");
                    strInLine = strRdr.ReadLine();
                }
                
                // The final Trim drops the trailing CRLF of the last row, along with surrounding
                // whitespace, before the text is inserted at the caret.
                tFrm.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.InsertString(newContent.ToString().Trim());
                
            }
            else if (Clipboard.GetDataObject().GetDataPresent(typeof(System.String)))
            {
                tFrm.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.InsertString(Clipboard.GetDataObject().GetData(typeof(System.String)).ToString());
            }
            else
            {
                this.SetStatusBar("クリップボートから貼り付けられる内容はありません。");
            }
        }

        private void mnuExcelPaste_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eExcelPaste);
        }

        private void Action81()
        {
            DraroNo.form.common.frmPathInput frm = new DraroNo.form.common.frmPathInput();
            // In console mode the dialog is skipped and the build file path comes from
            // GConsole.SEBuildXML, marked as confirmed.
            if(DraroNo.common.GConsole.IsConsoleMode){
                frm.OKFlg =true;
                frm.ReturnString = DraroNo.common.GConsole .SEBuildXML;
            }
            else{
                frm.LblTitle = "ﾊﾞｯﾁ実行XML(sebuild.xml)を指定してください。";
                frm.FilePath = this.mstrSeBuildFilePath;
                frm.FileFilter = "Buildファイル(*.xml)|*.xml";
                frm.ShowDialog();
            }
            if (frm.OKFlg)
            {
                // In console mode no box may wait: SqlERun.Run logs the missing file and the run ends with 1.
                if (!FileUtil.IsFileExist(frm.ReturnString) && !DraroNo.common.GConsole.IsConsoleMode)
                {
                    GCom.ShowInfoMessageBox("指定されたBuildファイルは存在しません。");
                    return;
                }
                else
                {
                    // The path is remembered so the next dialog opens with it. SqlERun receives
                    // this form as RunForm and runs only when a sheet is available.
                    mstrSeBuildFilePath = frm.ReturnString;
                    this.SetStatusBar("ﾊﾞｯﾁ実行処理");
                    frmDraroNoDataSheet2 tFrm;
                    tFrm = this.GetfrmDraroNoDataSheet2Obj();
                    if (tFrm != null)
                    {
                        SqlERun sqlRun = new SqlERun();
                        sqlRun.RunForm = this;
                        sqlRun.Run(frm.ReturnString);
                    }
                    return;
                }
            }
        }

        private void mnuBatchRun_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eBatchSqlScript);
        }

        private void Action82()
        {
            if(this.ActiveMdiChild != null){
                frmDraroNoDataSheet2 tFrm;
                tFrm = (frmDraroNoDataSheet2)this.ActiveMdiChild;
                // Hands the work to the active sheet's CallAction2. With no active child nothing
                // happens.
                tFrm.CallAction2();
            }
        }

        private void frmMain3_Activated(object sender, System.EventArgs e)
        {
            // Each time the main window is activated, a tree view refresh command is dispatched.
            this.Gen_Act_Cmd(EActCmd.eTreeViewRefresh);
        }

        private void mnuDataEdit_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(EActCmd.eTableEditor);
        }

        private void Action83()
        {
            this.SetStatusBar("テンプレートのバックアップ処理");
            DraroNo.form.common.frmPathInput frm = new DraroNo.form.common.frmPathInput();
            frm.LblTitle = "テンプレートのバックアップフォルダを指定してください。";
            frm.FilePath = this.mstrTemplateBackUpFolder;
            frm.SelectFlg = 1;
            frm.ShowDialog();
            if (frm.OKFlg)
            {
                // The folder must already exist. It is remembered for the next dialog.
                if (!FileUtil.IsDirExist(frm.ReturnString))
                {
                    GCom.ShowInfoMessageBox("指定されたフォルダは存在しません。");
                    return;
                }
                else
                {
                    this.mstrTemplateBackUpFolder = frm.ReturnString;
                    String exeFolder = Path.GetDirectoryName (Application.ExecutablePath);

                    // The four setup XML files and templateadd.exe are copied from beside the
                    // executable into the chosen folder under the same names. Success is reported
                    // once all five copies have run.
                    com.drarono.util.FileUtil.copyFile(Path.Combine(exeFolder,@"setup\datadic.xml"), Path.Combine(mstrTemplateBackUpFolder, "datadic.xml"));
                    com.drarono.util.FileUtil.copyFile(Path.Combine(exeFolder,@"setup\language.xml"), Path.Combine(mstrTemplateBackUpFolder, "language.xml"));
                    com.drarono.util.FileUtil.copyFile(Path.Combine(exeFolder,@"setup\macro.xml"), Path.Combine(mstrTemplateBackUpFolder, "macro.xml"));
                    com.drarono.util.FileUtil.copyFile(Path.Combine(exeFolder,@"setup\template.xml"), Path.Combine(mstrTemplateBackUpFolder, "template.xml"));

                    com.drarono.util.FileUtil.copyFile(Path.Combine(exeFolder,@"templateadd.exe"), Path.Combine(mstrTemplateBackUpFolder, "templateadd.exe"));

                    this.SetStatusBar("バックアップしました。");
                    GCom.ShowInfoMessageBox("バックアップしました。");
                    return;
                }
            }
        }

        private void mnuTemplateBackup_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eTemplateBackup);
        }

        private void Action84()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            if (tFrm != null)
            {
                // The line highlighting style follows ChkHighlightShow: FullRow when true, None
                // otherwise. Focus then returns to the editor.
                if (this.ChkHighlightShow == true)
                {
                    tFrm.Ctrl_txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow;
                }
                else
                {
                    tFrm.Ctrl_txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.None;
                }

                tFrm.Ctrl_txtSqlContent.Focus();
            }
        }
        private void chkHighlightShow_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eHighlightShow);
        }

        private void Action85()
        {
            // Table name completion runs only with a valid database connection. Otherwise
            // DBConnectError handles it.
            if (GVals.IsDBValid)
            {
                //テーブル名補充
                frmDraroNoDataSheet2 tFrm;
                tFrm = this.GetfrmDraroNoDataSheet2Obj();
                tFrm.CompleteTableList();
            }
            else
            {
                this.DBConnectError();
            }
        }

        private void mnuTableList_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eTableList);
        }

        private void Action86()
        {
            Application.Exit();
        }

        private void mnuExitRightNow_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eExitRightNow);
        }

        private void Action87()
        {
            // ODBC is refused before the connection check.
            if(GVals.DBType == "ODBC"){
                System.Windows.Forms.MessageBox.Show ("データブラウザーがODBCデータベースをサポートしません。","警告",MessageBoxButtons.OK,MessageBoxIcon.Error );
                return;
            }

            if (GVals.IsDBValid)
            {
                frmTableFilter frm = new frmTableFilter();
                frm.TableFilter = this.mstrTableFilter;
                frm.FilterType = this.mintFilterType;
                frm.ShowDialog();
                // Only a confirmed filter is stored, and only then is the menu cleared and rebuilt
                // by Action50. The menu is shown whether or not the filter was changed.
                if (frm.KakuteiFlg)
                {
                    this.mstrTableFilter = frm.TableFilter;
                    this.mintFilterType = frm.FilterType;
                    this.ctxDataBrowser.MenuItems.Clear();
                    this.Action50();
                }
                if (this.DraroNo2ToolBar.Visible)
                {
                    // With the toolbar visible, the menu opens just below the data browser button,
                    // at the button's Y plus its height. Otherwise it opens at the form's top-left
                    // corner.
                    this.ctxDataBrowser.Show(this.DraroNo2ToolBar, new System.
                    Drawing.Point(tbDataBrowser.Rectangle.X, tbDataBrowser.Rectangle.Y + tbDataBrowser.Rectangle.Height));
                }
                else
                {
                    this.ctxDataBrowser.Show(this, new System.
                    Drawing.Point(0,0));
                }
            }
            else
            {
                this.DBConnectError();
            }
        }
        private void mnuDataBrowser_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eDataBrowser);
        }

        /// <summary>
        /// Same as Action76 except that the tag area stays visible.
        /// </summary>
        private void Action88()
        {
            frmDraroNoDataSheet2 tFrm;
            tFrm = this.GetfrmDraroNoDataSheet2Obj();
            tFrm.SetTagVisible(true);
            this.pnlOption_Visible = false;
            this.DraroNo2ToolBar2_Visible = false;
            this.DraroNo2ToolBar_Visible = false;
            this.DraroNo2StatusBar.Text = "「Ctrl+Shift+K」で全機能編集モードに戻れます。";
        }

        private void mnuSqlDebugMode_Click(object sender, System.EventArgs e)
        {
            this.Gen_Act_Cmd(EActCmd.eSqlDebugMode);
        }

        private void Action89(){
            //ターミナルモードでプロシージャを実行する場合のプロンプトを表示しない.
            try
            {
                // Action22 runs with its dialog flag off, and the finally block sets the flag back
                // to true even if Action22 throws, so later calls show the prompt again.
                Action22_DialogShowFlg = false;
                Action22();
            }
            finally
            {
                Action22_DialogShowFlg = true;
            }
        }
	}
}
