/*
 * Main MDI form logic that turns menu, toolbar and context-menu clicks into numbered commands, and
 * exposes its option controls as properties. Most clicks store a value in a field and then call
 * Gen_Act_Cmd with a number; Gen_Act_Cmd finds the private method named "Action" plus that number
 * by reflection and runs it. While a command runs, mblnRunFlg blocks any second command, and the
 * finally block clears it again. Context menus are rebuilt from configuration or from
 * GCom.HighlightingStrategyS, and their click handlers share one handler per menu, told apart by
 * the item's Text or Index. Template text is either built from mobjSHITEICOLUMN_COMMAND or read
 * from the "Template" configuration section.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;
using com.drarono.util;
using Microsoft.VisualBasic;
using System.Reflection;
using DraroNo.form.ifunc;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
//
namespace DraroNo
{
	/// <summary>
	/// 四メインフォーム
	/// </summary>
	public partial class frmMain3 : Form , MRU.IMRUClient
	{
        #region //Panelに配置されているコントロールのプロパティ(Get/Set)

		/// <summary>
		/// Plain wrapper over mstrTxtContentText with no checks, so null passes straight through.
		/// </summary>
		public string TxtContentText
		{
			get
			{
				return mstrTxtContentText;
			}
			set
			{
				mstrTxtContentText = value;
			}
		}
		/// <summary>
		/// Plain wrapper over mstrStartParamFilePath with no validation or path handling.
		/// </summary>
		public string StartParamFilePath
		{
			get
			{
				return mstrStartParamFilePath;
			}
			set
			{
				mstrStartParamFilePath = value;
			}
		}
        //

        //チェックボックス(Get/Set)
        public bool KanmaFront
        {
            get
            {
                // KanmaFront has no field of its own; it reads and writes the chkCommaPosition
                // check box directly.
                return chkCommaPosition.Checked;
            }
            set
            {
                chkCommaPosition.Checked = value;
            }
        }
        public bool KanmaBack
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public bool InsertComment
        {
            get
            {
                return chkInsertComment.Checked;
            }
            set
            {
                chkInsertComment.Checked = value;
            }
        }
        //
        //数値(Get/Set)
        public decimal IndentSpaceCount
        {
            get
            {
                return txtIndentCountUpDown.Value;
            }
            set
            {
                // NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies
                // outside the control's Minimum..Maximum, so callers restoring saved settings must
                // stay in range.
                txtIndentCountUpDown.Value = value;
            }
        }
        public decimal InertCommentSpaceCount
        {
            get
            {

                return numInsertCommnt.Value;
            }
            set
            {

                // Same range rule as IndentSpaceCount, here against the limits of numInsertCommnt.
                numInsertCommnt.Value = value;
            }
        }
        //
        //カスタム出力選択
        public int CustomPatternMenuItemIndex
        {
            get
            {
                return mintCustomPatternMenuItemIndex;
            }
            set
            {
                // Only stores the index; the check marks in ctxCustomPattern are not touched here,
                // so SetCustomPattern or CreateCustomPatternMenu must run for the menu to show it.
                mintCustomPatternMenuItemIndex = value;
            }
        }
        public string SelectedCustomPattern
        {
            get
            {
                return mstrSelectedCustomPattern;
            }
            set
            {
                mstrSelectedCustomPattern = value;
            }
        }
        //カスタム出力選択
        //
        //ツールバープロパティ(Get/Set)
        public bool DraroNo2ToolBar_Visible
        {
            get
            {
                // Control.Visible reads false while the form itself is hidden, so this getter can
                // return false even when the setter was last given true.
                return DraroNo2ToolBar.Visible;
            }
            set
            {
                // The menu check mark is set together with the bar's visibility so that the two
                // stay in step whenever this setter is used.
                mnuClassicBar.Checked = value;
                DraroNo2ToolBar.Visible = value;
            }
        }
        public bool DraroNo2ToolBar2_Visible
        {
            get
            {
                return DraroNo2ToolBar2.Visible;
            }
            set
            {
                mnuFukaBar.Checked = value;
                DraroNo2ToolBar2.Visible = value;
            }
        }
        public bool pnlOption_Visible
        {
            get
            {
                return pnlOption.Visible;
            }
            set
            {
                // Same pairing as the toolbar setters: mnuParamBar's check mark follows the option
                // panel's visibility.
                mnuParamBar.Checked = value;
                pnlOption.Visible = value;
            }
        }
        //ツールバー
        /// <summary>
        /// ODBC時のスイッチング
        /// </summary>
        /// <remarks>
        /// SQL Serverに接続時以外のものはここに記述。
        /// </remarks>
        public void SetToolBarODBC()
        {
            // The comparison trims and upper-cases both sides, so " odbc " also matches; nothing
            // here re-enables the four design items for other database types.
            if (GVals.DBType.Trim().ToUpper().Equals("ODBC".Trim().ToUpper()))
            {
                //ODBCの場合。Menuなどの使用停止処理を記述
                mnuSingleTableDesign.Enabled = false;
                mnuMultiTableDesign.Enabled = false;
                tbSingleTableDesign.Enabled = false;
                tbMultiTableDesign.Enabled = false;
            }
        }
        #endregion
        #region ////フォームコントロールと（メニュー、ツールバー）によるメソッド呼び出しコードを記述するエリア
        //トップエリアのメソッド
        public void SetStatusBar(string content)
        {
            DraroNo2StatusBar.Text = content;
        }
		public frmDraroNoDataSheet2 GetfrmDraroNoDataSheet2Obj()
		{
			//MDI親のメソッド使用時のやり方
			frmDraroNoDataSheet2 rsobj = (frmDraroNoDataSheet2)this.ActiveMdiChild;
			// The cast needs the active MDI child to be a frmDraroNoDataSheet2, or it throws
			// InvalidCastException; null is returned without an error.
			if (rsobj == null)
			{
				// When no child is active, Action1 is run and ActiveMdiChild is read again, so the
				// result is still null if no child is active afterwards.
				Action1();
				rsobj = (frmDraroNoDataSheet2)this.ActiveMdiChild;
			}
			return rsobj;
		}
        //
        //トップエリアのメソッド
        public void CallAction(int actionid)
        {
            // Uses the same "Action" plus number lookup as Gen_Act_Cmd, but it has no run flag
            // check, no sub window whitelist and no error handling, so exceptions reach the caller
            // wrapped in TargetInvocationException. Every ActionN is private, so the lookup is NonPublic.
            Type objType = this.GetType();
            System.Reflection.MethodInfo objMethodInfo = objType.GetMethod
                                      ("Action" + actionid.ToString(),
                                      System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                                      null,
                                      new Type[] { },
                                      null);
            // Passing null invokes the parameterless ActionN; with actionid 5 this runs Action5.
            objMethodInfo.Invoke(this, null);
        }
        //
        /// <summary>
        /// Actionメソッド単独呼先を制御する【これが起動の元(入り口)になる!!】
        /// </summary>
        public void Gen_Act_Cmd(int pintCmdIndex)
        {
            //実行中の二重実行対策【処理開始時】
            if (this.mblnRunFlg)
            {
                // The return comes before the try, so a blocked call leaves the flag set by the
                // running command untouched.
                return;
            }
            //
            try
            {
                // With no sub windows recorded, only the listed command ids go on; any other id
                // runs Action55 instead and returns, and the finally still clears the flag, which
                // was never set on that path.
                if (mobjSubWindowNameArrayList.Count == 0)
                {
                    switch (pintCmdIndex)
                    {
						case 0:
                        case 1:
                        case 2:
						case 7:

                        case 21:

                        case 40:
                        case 41:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case EActCmd.eTableEditor:
                        case 50:
                        
                        case EActCmd.eInsertComment:
                        
                        case 75:
						
                        case EActCmd.eTreeViewRefresh:
                        case EActCmd.eExitRightNow:
                        case 90:
                        case 92:
							break;
                        default:
                            Action55();
                            return;
                    }
                }
                //
                SetLableColor();
                // The flag is set only after the whitelist check and SetLableColor, so it is true
                // just while the chosen ActionN runs.
                mblnRunFlg = true;
                //どの親フォームのコントロールからの呼出か判別できなかったので、この方法に変更した
                // Every ActionN is private, so the lookup is NonPublic.
                Type objType = this.GetType();
                System.Reflection.MethodInfo objMethodInfo = objType.GetMethod
                                      ("Action" + pintCmdIndex.ToString(),
                                      System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                                      null,
                                      new Type[] { },
                                          null);
                // For Gen_Act_Cmd(78) this invokes Action78; an exception thrown inside it arrives
                // here wrapped in TargetInvocationException, so the catch reads InnerException.
                objMethodInfo.Invoke(this, null);
            }
            catch (System.Exception e)
            {
                try
                {
                    // Error reporting starts by setting the status bar, then shows the message in
                    // the active data sheet and in a message box.
                    this.DraroNo2StatusBar.Text = "実行異常";

                    frmDraroNoDataSheet2 rAcObj = (frmDraroNoDataSheet2)this.ActiveMdiChild;

                    if (rAcObj != null)
                    {
                        // When the inner exception is itself a TargetInvocationException, a method
                        // reached by a further reflection call threw, so the message is taken one
                        // level deeper.
                        if (e.InnerException is System.Reflection.TargetInvocationException)
                        {
                            //メッセージ
                            rAcObj.SetMsg(e.InnerException.InnerException.Message);
                        }
                        else//それ以外
                        {
                            //メッセージ
                            rAcObj.SetMsg(e.InnerException.Message);
                        }
                        //カーソル位置
                        rAcObj.Ctrl_txtSqlContent.Focus();
                    }
                    // The message box is shown whether or not a data sheet is active, using the
                    // same one- or two-level unwrapping as above.
                    if (e.InnerException is System.Reflection.TargetInvocationException)
                    {
                        //メッセージボックス 
                        System.Windows.Forms.MessageBox.Show(e.InnerException.InnerException.Message, "エラー",
                                                             System.Windows.Forms.MessageBoxButtons.OK,
                                                             System.Windows.Forms.MessageBoxIcon.Error);
   
                    }
                    else//それ以外
                    {
                        //メッセージボックス 
                        System.Windows.Forms.MessageBox.Show(e.InnerException.Message, "エラー",
                                                             System.Windows.Forms.MessageBoxButtons.OK,
                                                             System.Windows.Forms.MessageBoxIcon.Error);
   
                    }
                }
                catch (System.Exception ee1)
                {
                }
            }
            finally
            {
                // Runs on every path inside the try, including the Action55 return and errors, so
                // a failed command never leaves commands blocked.
                mblnRunFlg = false;
            }
        }
		//

        private void mnuShowCld01_Click(System.Object sender, System.EventArgs e)
        {
            //ターゲットは子供のフォーム
            this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);

        }

        private void mnuShowCld02_Click(System.Object sender, System.EventArgs e)
        {
            // The three handlers below differ only in the MdiLayout value they pass to LayoutMdi.
            this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);

        }

        private void mnuShowCld03_Click(System.Object sender, System.EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void mnuShowCld04_Click(System.Object sender, System.EventArgs e)
        {
            this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }


        public void SetCustomPattern(string pstrSelectedCustomPattern, int pintCustomPatternMenuItemIndex)
        {
            // The index must exist in ctxCustomPattern.MenuItems or the indexer throws, so
            // CreateCustomPatternMenu has to have run first.
            this.ctxCustomPattern.MenuItems[pintCustomPatternMenuItemIndex].Checked = true;
            // The Pre, Back and SpaceCount values come from the mstrSelectedCustomPattern field,
            // not from the parameter, so that field must already hold the pattern name.
            GVals.Custom_PreString = SystemUtil.FindKeyValueCutNull(this.mstrSelectedCustomPattern, "Pre");
            GVals.Custom_BackString = SystemUtil.FindKeyValueCutNull(this.mstrSelectedCustomPattern, "Back");
            //数値チェック
            if (NumberUtil.isNumber(SystemUtil.FindKeyValueCutNull(this.mstrSelectedCustomPattern, "SpaceCount")))
            {
                GVals.Custom_SpaceCountString = SystemUtil.FindKeyValueCutNull(this.mstrSelectedCustomPattern, "SpaceCount");
            }
            else
            {
                // A SpaceCount that fails NumberUtil.isNumber is stored as "0", so
                // GVals.Custom_SpaceCountString is always set after this call.
                GVals.Custom_SpaceCountString = "0";
            }
        }
        private void ctxmnuCustomPattern_Click(System.Object sender, System.EventArgs e)
        {
            // One handler serves every pattern item; the clicked item's Text is used as the name
            // and its Index as the position.
            this.mstrSelectedCustomPattern = ((MenuItem)sender).Text;

            // The item at the old index is unchecked before the new one is checked, which keeps a
            // single check mark as long as the stored index is valid.
            ctxCustomPattern.MenuItems[mintCustomPatternMenuItemIndex].Checked = false;
            ((MenuItem)sender).Checked = true;
            this.mintCustomPatternMenuItemIndex = ((MenuItem)sender).Index;

            // Same lookup and numeric fallback as SetCustomPattern, here keyed by the clicked
            // item's text.
            GVals.Custom_PreString = SystemUtil.FindKeyValueCutNull(((MenuItem)sender).Text, "Pre");
            GVals.Custom_BackString = SystemUtil.FindKeyValueCutNull(((MenuItem)sender).Text, "Back");
            //数値チェック
            if (NumberUtil.isNumber(SystemUtil.FindKeyValueCutNull(((MenuItem)sender).Text, "SpaceCount")))
            {
                GVals.Custom_SpaceCountString = SystemUtil.FindKeyValueCutNull(((MenuItem)sender).Text, "SpaceCount");
            }
            else
            {
                GVals.Custom_SpaceCountString = "0";
            }
        }
        private void CreateCustomPatternMenu()
        {
            ctxCustomPattern.MenuItems.Clear();
            //
            MenuItem mnuNeo = new MenuItem();
            // Position 0 is held by a hidden "Custom" item, so configured patterns start at 1 and
            // a stored index of 0 means this hidden entry.
            mnuNeo.Index = 0;
            mnuNeo.Text = "Custom";
            mnuNeo.Click += new EventHandler(ctxmnuCustomPattern_Click);
            mnuNeo.Visible = false;
            if (this.mintCustomPatternMenuItemIndex == 0)
            {
                mnuNeo.Checked = true;
            }
            ctxCustomPattern.MenuItems.AddRange(new MenuItem[] { mnuNeo });

            com.drarono.server.monitor.CustomXMLMonitor ec1 = new com.drarono.server.monitor.CustomXMLMonitor();
            com.drarono.server.config.CustomSection sec1 = null;
            // The "Custom" section from CustomXMLMonitor only decides whether configured items are
            // added; the item list itself comes from the CustomMenu key.
            sec1 = (com.drarono.server.config.CustomSection)ec1.Sectiones["Custom"];

            if (sec1 != null)
            {
                string lstrWkCustomMenu = SystemUtil.FindKeyValueCutNull("Custom", "CustomMenu");
                if (!StringUtil.IsNullOrZeroLengthString(lstrWkCustomMenu))
                {
                    char[] splstr = { ',' };
                    // String.Split always returns at least one element, so a value such as "A, B"
                    // gives two items, "A" and "B" after Trim.
                    string[] darr = lstrWkCustomMenu.Split(splstr);
                    if (darr.Length > 0)
                    {
                        MenuItem[] mnuNeo2 = new MenuItem[darr.Length];
                        for (int i = 0; i < darr.Length; i++)
                        {
                            mnuNeo2[i] = new MenuItem();
                            mnuNeo2[i].Index = i + 1;
                            mnuNeo2[i].Text = darr[i].Trim();
                            mnuNeo2[i].Click += new EventHandler(ctxmnuCustomPattern_Click);
                            // Items are offset by one from the stored index: with
                            // mintCustomPatternMenuItemIndex 2, darr[1] at menu position 2 is
                            // checked.
                            if (i == mintCustomPatternMenuItemIndex - 1)
                            {
                                mnuNeo2[i].Checked = true;
                            }
                        }
                        ctxCustomPattern.MenuItems.AddRange(mnuNeo2);
                    }
                }
            }
            
        }

        //フォームコントロールとメソッドを橋渡しするメソッドエリア
        //ツール
        private void ctxBenriFuncsMenu_Click(System.Object sender, System.EventArgs e)
        {
            // The cases match the exact texts set in CreateBenriFuncsMenu, so a changed text there
            // must be changed here too or the click does nothing.
            switch (((MenuItem)sender).Text)
            {
                case "フォルダ掃除機":
                    // Each click creates and shows a new modeless window, so repeated clicks open
                    // several copies.
                    frmFolderSouji fo1 = new frmFolderSouji();
                    fo1.Show();
                    break;
                case "フォルダツリー":
                    frmFolderList fl1 = new frmFolderList();
                    fl1.Show();
                    break;
                case "ファイルから内容置換":
                    frmFolderSubFilesContentReplace fr1 = new frmFolderSubFilesContentReplace();
                    fr1.Show();
                    break;
                case "フォルダ同期":
                    frmFolderRealSync fr2 = new frmFolderRealSync();
                    fr2.Show();
                    break;
                case "ファイル日時修正":
                    frmFFDateTimeKaizan fr3 = new frmFFDateTimeKaizan();
                    fr3.Show();
                    break;
                case "ファイル名整理":
                    frmFileRename fr4 = new frmFileRename();
                    fr4.Show();
                    break;
                case "DotNetヘルプ作成":
                    frmXmlHelpOutput fr5 = new frmXmlHelpOutput();
                    fr5.Show();
                    break;
                default:
                    break;
            }
        }
        private void CreateBenriFuncsMenu()
        {
            // The menu is cleared first, so calling this more than once does not duplicate items;
            // the seven items share one click handler.
            ctxBenriFuncs.MenuItems.Clear();
            //
            MenuItem mnuNeo = new MenuItem();
            mnuNeo.Text = "フォルダ掃除機";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "フォルダツリー";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "ファイルから内容置換";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "フォルダ同期";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "ファイル日時修正";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "ファイル名整理";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "DotNetヘルプ作成";
            mnuNeo.Click += new EventHandler(ctxBenriFuncsMenu_Click);
            ctxBenriFuncs.MenuItems.Add(mnuNeo);
        }

        private void ctxEncodeListMenu_Click(System.Object sender, System.EventArgs e)
        {

            // The encoding name is stored before Gen_Act_Cmd(78), so the command reads the choice
            // from mstrEncodeSelected; the run flag and whitelist checks apply to it.
            mstrEncodeSelected = ((MenuItem)sender).Text;
            Gen_Act_Cmd(78);
        }
        /// <summary>
        /// 文字コードの代一覧を作成するメニューを作る
        /// </summary>
        private void CreateEncodeListMenu()
        {
            // Item texts are passed on as they are through mstrEncodeSelected, so they must match
            // what command 78 expects.
            ctxEncodeList.MenuItems.Clear();
            //
            MenuItem mnuNeo = new MenuItem();
            mnuNeo.Text = "ASCII";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "BigUnicode";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "Default";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "Unicode";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "UTF7";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);

            mnuNeo = new MenuItem();
            mnuNeo.Text = "UTF8";
            mnuNeo.Click += new EventHandler(ctxEncodeListMenu_Click);
            ctxEncodeList.MenuItems.Add(mnuNeo);
        }

        //
        private void ctxLanguageProfile_Click(System.Object sender, System.EventArgs e)
        {
            // Command 75 is in the whitelist, so it runs even when no sub window is recorded; the
            // profile name travels through mstrNewProfileFile.
            this.mstrNewProfileFile = ((MenuItem)sender).Text;
            Gen_Act_Cmd(75);
        }

        private void CreateLanguageProfileMenu()
        {
            ctxLanguageProfile.MenuItems.Clear();
            //
            MenuItem mnuNeo = new MenuItem();
            // One item per entry of GCom.HighlightingStrategyS, labelled with the entry's
            // ToString(), in array order.
            for (int i = 0; i < GCom.HighlightingStrategyS.Length; i++)
            {
                mnuNeo = new MenuItem();
                mnuNeo.Text = GCom.HighlightingStrategyS[i].ToString();
                mnuNeo.Click += new EventHandler(ctxLanguageProfile_Click);
                ctxLanguageProfile.MenuItems.Add(mnuNeo);
            }
        }
        //

        //
        //CreateHighLightItemsMenu
        private void CreateHighLightItemsMenu()
        {
            ctxHighLightItems.MenuItems.Clear();
            //
            MenuItem mnuNeo = new MenuItem();
            // Built the same way as the language profile menu, but clicks go to
            // ctxHighLightItems_Click.
            for (int i = 0; i < GCom.HighlightingStrategyS.Length; i++)
            {
                mnuNeo = new MenuItem();
                mnuNeo.Text = GCom.HighlightingStrategyS[i].ToString();
                mnuNeo.Click += new EventHandler(ctxHighLightItems_Click);
                ctxHighLightItems.MenuItems.Add(mnuNeo);
            }
        }
        private void SetHighLightItemsMenu(string selectedname)
        {
            MenuItem mnuNeo = new MenuItem();
            // Acts like a radio group: every item whose text equals the name with ordinal == is
            // checked and all others cleared, so an unknown name leaves nothing checked.
            for (int i = 0; i < ctxHighLightItems.MenuItems.Count; i++)
            {
                mnuNeo = ctxHighLightItems.MenuItems[i];
                if (mnuNeo.Text == selectedname)
                {
                    mnuNeo.Checked = true;
                }
                else
                {
                    mnuNeo.Checked = false;
                }
            }
        }

        public void CheckHighLightItemsMenu()
        {
            //チェック機能
            frmDraroNoDataSheet2 rAcObj = GetfrmDraroNoDataSheet2Obj();
            if (rAcObj != null)
            {
                ICSharpCode.TextEditor.Document.IHighlightingStrategy hls1 = rAcObj.Ctrl_txtSqlContent.Document.HighlightingStrategy;
                if (hls1 != null)
                {
                    // The menu follows the editor's current highlighting name, and the row
                    // highlight style is only changed when a strategy exists.
                    SetHighLightItemsMenu(hls1.Name);
                    if(ChkHighlightShow)
                    {
                        if (rAcObj != null)
                        {
                            // FullRow when ChkHighlightShow is true, None otherwise.
                            rAcObj.Ctrl_txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow;
                        }
                    }
                    else
                    {
                        if (rAcObj != null)
                        {
                            rAcObj.Ctrl_txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.None;
                        }
                    }
                }
            }
        }

        private void ctxHighLightItems_Click(System.Object sender, System.EventArgs e)
        {
            mstrTempHighLightName = ((MenuItem)sender).Text;
            // The check mark is moved before command 74 runs, so it changes even if the command is
            // blocked by the run flag.
            SetHighLightItemsMenu(this.mstrTempHighLightName);

            Gen_Act_Cmd(74);
        }
        //
        private string ChangeTemplateKakko(string content)
        {
            // Square brackets are swapped for two half-width katakana characters;
            // RestoreTemplateKakko reverses this, and the round trip gives back the input only
            // when it held none of those two characters.
            return content.Replace("[", "ｬ").Replace("]", "ｭ");
        }
        private string RestoreTemplateKakko(string content)
        {
            return content.Replace("ｬ", "[").Replace("ｭ", "]");
        }

        /// <summary>
        /// テンプレートのキー値に対するコンテンツを返す【ＳＩＩテンプレート繋がり】
        /// </summary>
        /// <param name="pstrTemplateName">テンプレートの名称</param>
        /// <returns>キー値を引数として取得出来たコンテンツ文字列</returns>
        private string GetTemplateContentByName(string pstrTemplateName)
        {
            // An empty or missing Separator setting falls back to a comma.
            string lstrSeparator = com.drarono.util.SystemUtil.FindKeyValueCutNull("Template", "Separator");
            if (com.drarono.util.StringUtil.IsNullOrZeroLengthString(lstrSeparator))
            {
                lstrSeparator = ",";
            }
            switch (pstrTemplateName)
            {
                // This special name builds its text from mobjSHITEICOLUMN_COMMAND instead of
                // reading configuration.
                case "#SHITEICOLUMN_COMMAND#98723456572347":

                    
                    System.Text.StringBuilder sb;
                    sb = new System.Text.StringBuilder();
                    for (int i = 0; i < mobjSHITEICOLUMN_COMMAND.Count; i++)
                    {
                        if (i == 0)
                        {
                            //カラムをセパレータで結ぶ
                            sb.Append("#PARAM"
                                    + int.Parse(mobjSHITEICOLUMN_COMMAND[i].ToString()).ToString("00") + "#");
                        }
                        else
                        {
                            // The separator is trimmed before joining, so a setting of " ; " joins
                            // with ";".
                            sb.Append(lstrSeparator.Trim() + "#PARAM"
                                    + int.Parse(mobjSHITEICOLUMN_COMMAND[i].ToString()).ToString("00") + "#");
                        }
                    }
                    // An empty mobjSHITEICOLUMN_COMMAND gives an empty string.
                    return sb.ToString();
                default:
                    break;
            }
            // Every other name is looked up as a key in the "Template" section.
            return com.drarono.util.SystemUtil.FindKeyValueCutNull("Template", pstrTemplateName);
        }
        #endregion
	}
}
