/*
 * Serves as the main MDI window's handling of editor child windows (frmDraroNoDataSheet2):
 * converting their text into source code for a chosen language, the startup sequence, and new,
 * open, save, save-as, close and print. Menu handlers pass a command number to Gen_Act_Cmd, which
 * matches the number of the Action method of the same name here. The Action methods reach the
 * current editor through ActiveMdiChild or GetfrmDraroNoDataSheet2Obj. They share
 * mstrLastOpenedFolder for dialog start folders, mblnSaveCancelFlg for save results and mruManager
 * for the recent-file list. Action0 creates mruManager before anything here calls Add or Remove on
 * it.
 */
#define FORM_LOADTIME
#define FORM_LOGIN
#define FORM_PRINT
#define FORM_REGISTER
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Microsoft.VisualBasic;
using MRU;
using DraroNo.common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Web;
using com.drarono.io.file;
using com.drarono.util;
namespace DraroNo
{
    public partial class frmMain3 : System.Windows.Forms.Form, IMRUClient
	{
		#region 言語作成

		#region 言語作成メニュー
		/// <summary>
		/// Converts editor text into code for the language named by the clicked menu item. It reads
		/// that language's Header, Pre, Back, SpaceCount, Footer, SpaceToTab and FormatType entries
		/// through SystemUtil and formats either the selection or the whole text with Format_Sql.
		/// The result is written back wrapped in the header and footer. Any exception not caught
		/// inside is shown in a message box titled as a language-creation failure, and the text is
		/// left as it was.
		/// </summary>
		private void ActionctxLanguageMenu_Click(string pstrLanguageName)
		{
			try 
			{
				// A direct cast, so an active child of another form type throws
				// InvalidCastException, which the outer catch reports; with no child at all the
				// result is null.
				frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                    (frmDraroNoDataSheet2)this.ActiveMdiChild;
				// With no editor open, Action55 runs instead and nothing is converted.
				if(frmDraroNoDataSheet2Obj == null)
				{
					Action55();
					return;
				}

				// An empty editor stops here with a status-bar message, before any template
				// lookup.
				if (com.drarono.util.StringUtil
                    .IsNullOrZeroLengthString(
                        frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text
                        )
                    )
				{
					DraroNo2StatusBar.Text = "整理内容はありません。"; return;
				}

				string strContent001 = "";


				// The whole text is copied into F1Content and read back into strContent001, and
				// the whole-text paths below format this copy.
				frmDraroNoDataSheet2Obj.F1Content = 
                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text;

				strContent001 = frmDraroNoDataSheet2Obj.F1Content;

				#region 違え


				#region 追加 2005-09-20 ver2.4.1
				// For these three names, FindKeyValue is called only as a probe: if the Header
				// entry cannot be found it throws, the user is asked to update the template and
				// nothing changes. Other names skip the probe. The switch trims the name, but
				// every lookup uses it untrimmed.
				switch (pstrLanguageName.Trim()) 
				{
					case "VB.Net":
						try 
						{
							SystemUtil.FindKeyValue(pstrLanguageName, "Header");
						}
						catch 
						{
							System.Windows.Forms.MessageBox.Show
                                (
                                    pstrLanguageName + "という言語が" +
                                        "作成できません、" +
                                        "言語作成テンプレートを" +
                                        "更新してください。",
									    "言語作成機能", 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Warning
                                    );
							return;
						}
						break;
					case "C#":
						try 
						{
							SystemUtil.FindKeyValue(pstrLanguageName, "Header");
						}
						catch 
						{
							System.Windows.Forms.MessageBox.Show
                                (
                                    pstrLanguageName + "という言語が" +
                                        "作成できません、" +
                                        "言語作成テンプレートを" +
                                        "更新してください。",
									    "言語作成機能", 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Warning
                                    );
							return;
						}
						break;
					case "Java": 
						try 
						{
							SystemUtil.FindKeyValue(pstrLanguageName, "Header");
						}
						catch 
						{
							System.Windows.Forms.MessageBox.Show
                                (
                                    pstrLanguageName + "という言語が" +
                                    "作成できません、" +
                                    "言語作成テンプレートを" +
                                    "更新してください。",
                                    "言語作成機能", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning
                                );
							return;
						}
						break;
				}
				#endregion

				string strHeader = 
                    SystemUtil.FindKeyValueCutNull(pstrLanguageName, "Header");
				string strPreFix = 
                    SystemUtil.FindKeyValueCutNull(pstrLanguageName, "Pre");
				string strBackString = 
                    SystemUtil.FindKeyValueCutNull(pstrLanguageName, "Back");
				// int.Parse throws on a SpaceCount value that is not an integer, and the outer
				// catch reports it.
				int intSpaceCount = int.Parse
                    (
                        SystemUtil.FindKeyValueCutNull
                            (
                                pstrLanguageName, "SpaceCount"
                            )
                    );
				string strFooter = 
                    SystemUtil.FindKeyValueCutNull(pstrLanguageName, "Footer");
				bool blnSpaceToTab = false;


				// SpaceToTab is optional: a missing or unparsable value leaves it false.
				try 
				{
					blnSpaceToTab = bool.Parse
                        (
                            SystemUtil.FindKeyValueCutNull
                                (
                                    pstrLanguageName, "SpaceToTab"
                                )
                        );
				}
				catch {}

				#region 追加1 20050822
				string strFormatType = "";
				// A settings file without a FormatType entry makes FindKeyValue throw; the user is
				// told to update setup/language.xml and the method returns with the text
				// unchanged.
				try 
				{
					strFormatType = SystemUtil.FindKeyValue
                        (
                            pstrLanguageName, "FormatType"
                        );
				}
				catch 
				{
					MessageBox.Show
                        (
                            "設定ファイル[setup/language.xml]が古いので" +
                                "、最新ファイルを更新してください。",
						        "言語作成機能", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning
                            );
					return;
				}
				#endregion

				string strFormatResult = "";

				// FormatType "0" passes mode 1 to Format_Sql, "1" passes 2, and any other value
				// passes -1. Every branch formats the selection when one exists, otherwise the
				// whole content.
				switch (strFormatType) 
				{
					case "0":
						if (StringUtil.IsNullOrZeroLengthString(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                            )
                          )
							strFormatResult = Format_Sql(strContent001, 
                                strPreFix, strBackString, intSpaceCount, 
								1, blnSpaceToTab);
						else
							strFormatResult = Format_Sql(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText, 
                                strPreFix, strBackString, intSpaceCount, 1, 
                                blnSpaceToTab);
						break;
					case "1":
						if (StringUtil.IsNullOrZeroLengthString(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                            )
                          )
							strFormatResult = Format_Sql(strContent001, 
                                strPreFix, strBackString, intSpaceCount, 
								2, blnSpaceToTab);
						else
							strFormatResult = Format_Sql(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                                , strPreFix, strBackString, intSpaceCount, 2, 
                                blnSpaceToTab);
						break;
					default:
						if (StringUtil.IsNullOrZeroLengthString(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                            )
                          )
							strFormatResult = Format_Sql(strContent001, 
                                strPreFix, strBackString, intSpaceCount, 
								- 1, blnSpaceToTab);
						else
							strFormatResult = Format_Sql(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                                , strPreFix, strBackString, intSpaceCount, -1, 
                                blnSpaceToTab);
						break;
				}

				// Only the selection is replaced when there is one; otherwise the whole text is.
				// With header "H", result "R" and footer "F", the text becomes "H\r\nR\r\nF". With
				// an empty header and footer it is just "R".
				if (StringUtil.IsNullOrZeroLengthString(
                        frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText
                    )
                   )
                {
					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text =
                        GetStringHeader001(strHeader) +
                        strFormatResult + GetStringFooter001(strFooter);
                }
				else
					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.SelectedText 
                        = GetStringHeader001(strHeader) + strFormatResult + 
                            GetStringFooter001(strFooter);
				#endregion

			}
			catch(Exception ex)
            {
				MessageBox.Show(ex.Message, "言語作成失敗", 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
		}
		#region
		/// <summary>
		/// Returns the header followed by CRLF so the formatted body starts on its own line; an
		/// empty header adds nothing, not even a blank line.
		/// </summary>
		private string GetStringHeader001(string strHeader)
		{
			if (StringUtil.IsNullOrZeroLengthString(strHeader)) return "";
			return strHeader + "\r\n";
		}
		/// <summary>
		/// Mirrors GetStringHeader001: a non-empty footer is preceded by CRLF, and an empty one
		/// adds nothing.
		/// </summary>
		private string GetStringFooter001(string strFooter)
		{
			if (StringUtil.IsNullOrZeroLengthString(strFooter)) return "";
			return "\r\n" + strFooter;
		}
		#endregion
		/// <summary>
		/// The menu caption itself is used as the language name, so captions must match the
		/// language entries in the settings.
		/// </summary>
		private void ctxLanguageMenu_Click(object sender, System.EventArgs e)
		{
			if (sender != null && sender is MenuItem)
			{
				ActionctxLanguageMenu_Click(((MenuItem)sender).Text);
                
			}
		}
		#endregion
		#endregion

		#region 便利な機能

		#region メソッド
		/// <summary>
		/// Tells the user to connect to an Access database, then runs Action21.
		/// </summary>
		protected void DBConnectError()
		{
			MessageBox.Show("アクセスDBに接続してください。", 
                "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Action21();
		}

		private void DraroNo2StatusBar_DrawItem(object sender, 
            System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
		}
		#endregion

		#region スキン非対応問題のエラー対処(任意の色)
		private void pnlOption_Paint(object sender, 
            System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Gives the link label a random color. The seed is twice the current millisecond, so 0 to
		/// 1998. Next(256) excludes 256, so each RGB part is 0 to 255. Action0 calls this only when
		/// GXML.tyek() throws.
		/// </summary>
		private void SetLableColor()
		{
			System.Random r = new System.Random(DateTime.Now.Millisecond 
                + DateTime.Now.Millisecond);
			int x  = r.Next(256);
			int y  = r.Next(256);
			int z  = r.Next(256);
			lblKifu.LinkColor = Color.FromArgb(x, y, z);
		}
		#endregion

		#region スキン非対応問題のエラー対処(ローも感情の色)
		/// <summary>
		/// Opens the string held in the clicked label's Tag with the shell's default handler;
		/// AddLinkToBar stores the URL there.
		/// </summary>
		private void LinkLabelAD_LinkClicked(object sender, 
            LinkLabelLinkClickedEventArgs e)
		{
			if (sender is LinkLabel)
			{
				LinkLabel oSender = sender as LinkLabel;
				System.Diagnostics.Process.Start(
                    oSender.Tag.ToString());
			}
		}

		/// <summary>
		/// Fills the whole panel with a vertical gradient from WhiteSmoke at the top to gray
		/// (192,192,192) at the bottom. Any exception while painting is swallowed, so painting
		/// never raises an error to the user.
		/// </summary>
		private void pnlADV_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try 
			{
				System.Drawing.Graphics g = e.Graphics;
				System.Drawing.Rectangle r = 
                    new System.Drawing.Rectangle(0, 0, pnlADV.Width, 
                    pnlADV.Height);
				System.Drawing.Brush brush = 
                    new System.Drawing.Drawing2D.LinearGradientBrush(r, 
                    System.Drawing.Color.WhiteSmoke, 
					System.Drawing.Color.FromArgb(192, 192, 192), 
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				g.FillRectangle(brush, r);
			}
			catch 
			{

			}
		}

		/// <summary>
		/// Adds one transparent link label to the 22-pixel bar at the given left offset and width,
		/// with a fixed top of 5. The URL goes in Tag for LinkLabelAD_LinkClicked, and pstrContent
		/// becomes the tooltip.
		/// </summary>
		private void AddLinkToBar(string pstrText, string pstrURL, 
            string pstrContent, int pintWidth, int pintLeft)
		{
			LinkLabel lnkLabel001 = new LinkLabel();
			lnkLabel001.BackColor = Color.Transparent;
			lnkLabel001.Text = pstrText;
			lnkLabel001.Tag = pstrURL;
			lnkLabel001.Width = pintWidth;
			lnkLabel001.Left = pintLeft;
			lnkLabel001.Top = 5;
			lnkLabel001.LinkClicked += 
                new LinkLabelLinkClickedEventHandler(
                this.LinkLabelAD_LinkClicked);
			toolTipADV.SetToolTip(lnkLabel001, pstrContent);
			pnlADV.Controls.Add(lnkLabel001);
		}

		/// <summary>
		/// Docks the bar at the top, 22 pixels high, and adds eight links. Their left edges step by
		/// 100, from 10 to 710; widths are 60 except the last two, at 90 and 120. Action0 calls
		/// this only when GXML.tyek() throws.
		/// </summary>
		private void SetAdLinkBar()
		{
			pnlADV.Visible = true;
			pnlADV.BackColor = Color.WhiteSmoke;
			pnlADV.Dock = System.Windows.Forms.DockStyle.Top;
			pnlADV.Height = 22;

			AddLinkToBar("DraroNo", 
                "http://www.tools-vendor.example/dispatch.php?pageid=drarono", 
                "データベース補助開発環境", 60, 10);
			AddLinkToBar("ERBraleren",
                "http://www.tools-vendor.example/dispatch.php?pageid=erendia", 
                "基本設計ツール", 60, 110);
			AddLinkToBar("HelpBraleren", 
                "http://www.tools-vendor.example/dispatch.php?pageid=helpendia", 
                "ウェブサイト作成ツール", 60, 210);
			AddLinkToBar("WPBraleren",
                "http://www.tools-vendor.example/dispatch.php?pageid=wpendia", 
                "ウェブ印刷ブラウザー", 60, 310);
			AddLinkToBar("SCBraleren",
                "http://www.tools-vendor.example/dispatch.php?pageid=scendia", 
                "スクリーンキャプチャー", 60, 410);
			AddLinkToBar("SqlLite",
                "http://www.tools-vendor.example/dispatch.php?" +
                "pageid=sqllite", "DraroNoから独立したSql整形ソフト", 
                60, 510);
			AddLinkToBar("Komaナレッジ", 
                "http://www.tools-vendor.example/dispatch.php?" +
                "pageid=komaknowhow", "私の知識を皆さんに共有します。", 
                90, 610);
			AddLinkToBar("Web本棚", 
                "http://www.tools-vendor.example/dispatch.php?" +
                "pageid=komabookshop", 
                "よりよい便利なサービスを提供するため、" +
                "Web本棚サイトを立ち上げました、皆さんぜひご利用ください。",
                120, 710);
		}
		#endregion
		#endregion

        #region 画面の起動と終了
        /// <summary>
        /// Startup sequence, run through Gen_Act_Cmd(0) from the Load handler. Each registry read
        /// is wrapped so that a missing or unparsable value keeps the designer's default. The order
        /// matters: menus and mruManager are built before the start-file block uses them, and an
        /// editor window is ensured before console mode runs Action81.
        /// </summary>
        private void Action0()
		{
			#region ハイライト状態チェック
			// An absent or non-boolean highlightshow value leaves the checkbox as designed.
			try 
			{
				// ハイライト状態をレジストリから呼び出して、セットする
				ChkHighlightShow = 
                    bool.Parse(RegistryUtil.CurrentUserGet
                            (
                                "Software\\DraroNo", "highlightshow"
                            )
                            .ToString()
                            );
			}
			catch {}
			#endregion
			#region 画面Postion
			// All four values share one try. If, for example, "top" is missing, Left has already
			// been applied, while Top, Width and Height keep their current values.
			try 
			{
				this.Left = int.Parse(
                    RegistryUtil.CurrentUserGet(
                        "Software\\DraroNo", "left").ToString());
				this.Top = int.Parse(
                    RegistryUtil.CurrentUserGet(
                        "Software\\DraroNo", "top").ToString());
				this.Width = int.Parse(
                    RegistryUtil.CurrentUserGet(
                        "Software\\DraroNo", "width").ToString());
				this.Height = int.Parse(
                    RegistryUtil.CurrentUserGet(
                        "Software\\DraroNo", "height").ToString());
			}
			catch 
			{

			}
			#endregion
			DraroNo2StatusBar.Text = "DraroNo起動しました。";
			#region スキン非対応問題のエラー対処(任意の色)
			// When GXML.tyek() succeeds, the label shows GXML.vipname with no underline. When it
			// throws, the label keeps its text and only gets a random link color.
			try 
			{
				GXML.tyek();
				lblKifu.Text = GXML.vipname;
				lblKifu.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			}
			catch 
			{
				SetLableColor();
			}
			#endregion
			#region 自由タイトル
			// A non-empty "titlemeta" setting replaces the window caption.
			if (!StringUtil.IsNullOrZeroLengthString(
                SystemUtil.FindKeyValueCutNull("titlemeta")))
				this.Text = SystemUtil.FindKeyValueCutNull("titlemeta");
			#endregion
			#region メニューロード
			CreateTemplateMenu();
			CreateDataDicMenu();
			CreateLanguageMenu();
			CreateBenriFuncsMenu();
			CreateHighLightItemsMenu();
			CreateLanguageProfileMenu();
			CreateEncodeListMenu();
			CreateVarSaveMenu();
			CreateVarLoadMenu();
			#endregion
			// Shares the Software\DraroNo registry key with the other settings, and hooks the
			// recent-files menu under the File menu.
			mruManager = new MRU.MRU2Manager();
			mruManager.Initialize(this, mnuRecentFiles, mnuFile, 
                "Software\\DraroNo");

			#region WEBページから入ること
			// When text came in at startup, it is trimmed and loaded into the current editor with
			// the path StartParamFilePath. ChangeFlg is cleared after Text is set, so the window
			// starts unmodified. Highlighting follows the file's extension, and the path joins the
			// recent-file list.
			if (!StringUtil.IsNullOrZeroLengthString(TxtContentText))
			{
				frmDraroNoDataSheet2 f2obj = GetfrmDraroNoDataSheet2Obj();

                f2obj.Ctrl_txtSqlContent.Text = TxtContentText.Trim();
				f2obj.SaveFileNM = StartParamFilePath;
                f2obj.SaveFileLength = GCom.GetFileSize(StartParamFilePath);
				f2obj.ChangeFlg = false;
				f2obj.Title = Path.GetFileName(StartParamFilePath);
				SetIHighlightingStrategy(f2obj.SaveFileNM);
				mruManager.Add(StartParamFilePath);
			}
			#endregion

			#region 前回のステータスにする処理
			// The three visibility flags share one try. If any read fails, all three are reset to
			// true, including those already read.
			try
			{
				pnlOption_Visible = 
                    bool.Parse(RegistryUtil.CurrentUserGet
                                    (
                                        "Software\\DraroNo",
                                        "pnloptionvisible"
                                    )
                              .ToString()
                              );
				DraroNo2ToolBar2_Visible = 
                    bool.Parse(RegistryUtil.CurrentUserGet
                                    (
                                        "Software\\DraroNo", 
                                        "se2tb2visible"
                                    )
                              .ToString()
                              );
				DraroNo2ToolBar_Visible = 
                    bool.Parse(RegistryUtil.CurrentUserGet
                                    (
                                        "Software\\DraroNo", 
                                        "se2tbvisible"
                                    )
                              .ToString()
                              );
			}
			catch
			{
				pnlOption_Visible = true;
				DraroNo2ToolBar2_Visible = true;
				DraroNo2ToolBar_Visible = true;
			}
			#endregion

			#region イメージはなくても見える
			DraroNo2ToolBar.Appearance = ToolBarAppearance.Flat;
			#endregion
			#region ツールバー高さ
			DraroNo2ToolBar.Height = 26;
			#endregion
			#region イメージはなくても見える(2)
			DraroNo2ToolBar2.Appearance = ToolBarAppearance.Flat;
			#endregion
			#region ツールバー高さ(2)
			DraroNo2ToolBar2.Height = 26;
			#endregion

			#region マルチFormの数が初期化
			// マルチFormの数が初期化
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                (frmDraroNoDataSheet2)this.ActiveMdiChild;
			// Opens a blank editor when startup has none yet, so the form never shows without a
			// document.
			if (frmDraroNoDataSheet2Obj == null) Action1();
			#endregion

			// GXML.tyek() is called again, and the link bar appears only when it throws.
			try 
			{
				GXML.tyek();
			}
			catch 
			{
				SetAdLinkBar();
			}

			// simple api null
			if (Clipboard.GetDataObject() == null) 
				Clipboard.SetDataObject("");

			#region コンソールモードチェック
			// In console mode, Action81 runs and the process exits with code 0, or with code 1 if
			// Action81 throws; the window never becomes interactive.
			if (GConsole.IsConsoleMode)
			{
				// ShowInTaskbar first: it recreates the window handle, and recreating a minimized
				// window waits for a map that never comes under Mono, so the run would hang.
				this.ShowInTaskbar = false;
				this.WindowState = FormWindowState.Minimized;
				// コンソールモード
				try
				{
					Action81();
					Environment.Exit(0); // 正常
				}
				catch 
				{
					Environment.Exit(1); // 異常
				}
			}
			#endregion


		}

		/// <summary>
		/// Startup runs through the same numbered command path as the menus, with number 0.
		/// </summary>
		private void frmMain3_Load(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(0);
			#endregion
		}
		#endregion
		#region チェック仮保存

		/// <summary>
		/// Has no backing field: the checkbox's Checked state is the stored value, so setting it in
		/// Action0 updates the UI directly.
		/// </summary>
		public bool ChkHighlightShow
		{
			set
			{
				chkHighlightShow.Checked = value;
			}
			get
			{
				return chkHighlightShow.Checked;
			}
		}

		/// <summary>
		/// Like ChkHighlightShow, this reads and writes the checkbox state directly.
		/// </summary>
		public bool ChkTabToSpace
		{
			set
			{
				chkTabToSpace.Checked = value;
			}
			get
			{
				return chkTabToSpace.Checked;
			}
		}
		#endregion

		#region ツールバー
		/// <summary>
		/// Opens a new, empty editor as an MDI child. The title adds the post-incremented seed:
		/// with a seed of 1 this window gets number 1 and the next gets 2. The window is registered
		/// in both the name list and the hashtable under its SubWinID. Hashtable.Add throws on a
		/// key that is already present. IsNewWindow is true only while the window is shown and
		/// activated, and finally resets it even if Show throws.
		/// </summary>
		private void Action1()
		{
			//意味：追加新ファイル時の処理(Sqlサーバー用整形)
			//関連:createNewFileToolBar_Click(object sender, System.EventArgs e)
			//      mnuNewFile_Click(object sender, System.EventArgs e)
			StatusBarShowEncode.Text = "Default";
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                new frmDraroNoDataSheet2();
			try 
			{
				frmDraroNoDataSheet2Obj.IsNewWindow = true;
				frmDraroNoDataSheet2Obj.MdiParent = this;
				frmDraroNoDataSheet2Obj.Title = SubWindowDefaultName
                    + mintSubWindowSeedIndex++;
				frmDraroNoDataSheet2Obj.SubWinID = "SubWinID" + 
                    RandomUtil.NumberValue(32);
				// The tab width is copied from the up-down control only when the window is
				// created; later changes do not reach existing windows.
				frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.TabIndent = 
                    (int)txtIndentCountUpDown.Value;
				frmDraroNoDataSheet2Obj.Show();
				frmDraroNoDataSheet2Obj.Activate();
				CheckHighLightItemsMenu();
				
				#region frmDraroNoDataSheet
				mobjSubWindowNameArrayList.Add(
                    frmDraroNoDataSheet2Obj.SubWinID);
				mobjSubWindowHashtable.Add(frmDraroNoDataSheet2Obj.SubWinID, 
                    frmDraroNoDataSheet2Obj);
				#endregion


			}
			finally 
			{
				frmDraroNoDataSheet2Obj.IsNewWindow = false;
			}
		}
		#endregion
		/// <summary>
		/// Routes New through Gen_Act_Cmd with 1, the number of Action1.
		/// </summary>
		private void mnuNewFile_Click(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(1);
			#endregion
		}

		#region 表示フォト
		/// <summary>
		/// Reads the file with the given encoding through FileIO into whichever editor
		/// GetfrmDraroNoDataSheet2Obj returns. Action2 opens a fresh window first when the current
		/// one already holds text.
		/// </summary>
		private void LoadFileContent(string fileName, 
            System.Text.Encoding encoding)
		{
			FileIO myfile = new FileIO();
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                GetfrmDraroNoDataSheet2Obj();
            // The text is loaded into the window returned by GetfrmDraroNoDataSheet2Obj, and
            // ChangeFlg is reset after the load so setting Text does not leave the document marked
            // modified. The file name is set only after the read, so a window whose read failed
            // has none and a later Save cannot write over the file.
            frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text = 
                myfile.IFileString(fileName, encoding);
			frmDraroNoDataSheet2Obj.ChangeFlg = false;
            frmDraroNoDataSheet2Obj.SaveFileLength = 
                GCom.GetFileSize(fileName);
			frmDraroNoDataSheet2Obj.SaveFileNM = fileName;
		}

		/// <summary>
		/// Loads a file and records it in the recent-file list. A path that no longer exists is
		/// reported and removed from the list. Any exception while loading is shown and also
		/// removes the path from the list.
		/// </summary>
		public void OpenMRUFile(string fileName, System.Text.Encoding encoding)
		{
			try
			{
				if (FileUtil.IsFileExist(fileName))
				{
					LoadFileContent(fileName, encoding);
					mruManager.Add(fileName);
				}
				else
				{
					MessageBox.Show("「" + fileName + "」は存在していません。",
						"警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					mruManager.Remove(fileName);
			}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
				mruManager.Remove(fileName);
			}
		}

		public void OpenMRUFile(string fileName)
		{
			// Encoding.Default is the system's default code page, so files opened through Action2
			// and this overload are read in that encoding.
			this.OpenMRUFile(fileName, System.Text.Encoding.Default);
		}
		#endregion
		/// <summary>
		/// Maps the current editor's highlighting name to a 1-based index into FileFilter, so Save
		/// As opens on the matching file type. HTML and ASP3/XHTML share 8. Coco, ILAsm, TeX, any
		/// unlisted name, a null strategy and no window all give 13. The numbers depend on the
		/// order of entries in FileFilter.
		/// </summary>
		private int GetFileFilterIndex()
		{
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                GetfrmDraroNoDataSheet2Obj();
			if( frmDraroNoDataSheet2Obj!=null )
			{
				IHighlightingStrategy hs = 
                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Document.HighlightingStrategy;
				if( hs!=null )
				{
					string strName=hs.Name;
					switch(strName)
					{
						case "TSQL":
							return 1;
						case "VBNET":
							return 2;
						case "C#":
							return 3;
						case "Java":
							return 4;
						case "Default":
							return 5;
						case "JavaScript":
							return 6;
						case "BAT":
							return 7;
						case "ASP3/XHTML":
						case "HTML":
							return 8;
						case "XML":
							return 9;
						case "PHP":
							return 10;
						case "C++.NET": 
							return 11;
						case "RUBY": 
							return 12;
						case "Coco":
						case "ILAsm":
						case "TeX":
							return 13;
					}
				}
			}
			return 13;
		}
		
		#region ファイルを開く
		/// <summary>
		/// Opens one or more files. A file that IsOpenedFile reports as already open is skipped
		/// without a message. mstrLastOpenedFolder is updated for every file, so the next dialog
		/// starts in the last file's folder. RestoreDirectory keeps the process's current directory
		/// unchanged.
		/// </summary>
		private void Action2()
		{
			#region 取ります
			OpenFileDialog ofd = new OpenFileDialog();
			if (StringUtil.IsNullOrZeroLengthString(mstrLastOpenedFolder))
			{
				ofd.InitialDirectory = Environment.CurrentDirectory;
			}
			else
			{
				ofd.InitialDirectory = mstrLastOpenedFolder;
			}
			ofd.Filter = FileFilter;
			ofd.FilterIndex = 1;
			ofd.Title = "ファイルを選択してください";
			ofd.RestoreDirectory = true;
			ofd.CheckFileExists = true;
			ofd.CheckPathExists = true;
			ofd.Multiselect = true;
			#endregion

			if (ofd.ShowDialog() == DialogResult.OK)
			{
				string[] fileNameArr = ofd.FileNames;
				for (int i = 0; i < fileNameArr.Length; i++) 
				{
					#region　重複ファイル開く処理
					if(IsOpenedFile(fileNameArr[i].Trim()) == false)
					{
						#region 新規処理
						frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                            GetfrmDraroNoDataSheet2Obj();
						// An empty current editor is reused; one with text triggers Action1 to
						// open a new window.
						if (!StringUtil.IsNullOrZeroLengthString(
                                frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text
                            )
                           )
						{
							Action1();
						}
						// Re-read because Action1 activates the new window, so the file goes there
						// and not into the window that held text.
						frmDraroNoDataSheet2Obj = 
                            (frmDraroNoDataSheet2)this.ActiveMdiChild;
						#endregion
						mstrLastOpenedFolder = Path.GetDirectoryName(
                            fileNameArr[i]);
						// Title and highlighting are set before OpenMRUFile loads the text; if the
						// load fails, the window keeps the new title but no file name.
						frmDraroNoDataSheet2Obj.Title = 
                            Path.GetFileName(fileNameArr[i]);
						SetIHighlightingStrategy(fileNameArr[i]);
						OpenMRUFile(fileNameArr[i]);
					}
					#endregion
				}

			}
		}
		/// <summary>
		/// Routes Open through Gen_Act_Cmd with 2, the number of Action2.
		/// </summary>
		private void mnuOpenFile_Click(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(2);
			#endregion
			
		}

		/// <summary>
		/// Chooses highlighting from the file extension through GCom. An unrecognised extension
		/// (null strategy) leaves the current highlighting unchanged. The highlight menu's check
		/// follows the new name. BAT hides line numbers, and every name other than TSQL calls
		/// SetTagVisible(false).
		/// </summary>
		protected void SetIHighlightingStrategy(string filename)
		{
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                (frmDraroNoDataSheet2)this.ActiveMdiChild;
			if(frmDraroNoDataSheet2Obj!=null)
			{
				IHighlightingStrategy hs = 
                    GCom.GetIHighlightingStrategyByExtName(
                    Path.GetExtension(filename));
				if(hs!=null)
				{
					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Document.HighlightingStrategy =
						hs;
					SetHighLightItemsMenu(hs.Name);
					if(hs.Name=="BAT")
						frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.LineViewerStyle = LineViewerStyle.None;
					if(hs.Name != "TSQL")
						frmDraroNoDataSheet2Obj.SetTagVisible(false);
				}
			}
		}

		#endregion

		#region ファイルを保存
		/// <summary>
		/// Saves the active editor. With no file name yet, it falls through to Action4, which may
		/// set the cancel flag. Otherwise the file is overwritten (FileMode.Create) in the editor's
		/// own encoding. The stored size is refreshed, ChangeFlg is cleared, the success message
		/// goes to the status bar and the window, and highlighting is reapplied for the name.
		/// </summary>
		private void Action3()
		{
			mblnSaveCancelFlg = false;
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                GetfrmDraroNoDataSheet2Obj();
			if (StringUtil.IsNullOrZeroLengthString(
                    frmDraroNoDataSheet2Obj.SaveFileNM)
                )
            {
				Action4();
            }
			else
			{
				FileIO myfile = new FileIO();
				myfile.OStringFile(frmDraroNoDataSheet2Obj.SaveFileNM, 
                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text,FileMode.Create, 
                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Encoding);
				frmDraroNoDataSheet2Obj.SaveFileLength = 
                    GCom.GetFileSize(frmDraroNoDataSheet2Obj.SaveFileNM);
				frmDraroNoDataSheet2Obj.ChangeFlg = false;
				DraroNo2StatusBar.Text = "[" + 
                    frmDraroNoDataSheet2Obj.SaveFileNM + "]" + 
                    "は保存成功しました。";
				SetIHighlightingStrategy(frmDraroNoDataSheet2Obj.SaveFileNM);
				frmDraroNoDataSheet2Obj.SetMsg("[" + 
                    frmDraroNoDataSheet2Obj.SaveFileNM + "]" + "は保存成功しました。");
			}
		}
		/// <summary>
		/// Routes Save through Gen_Act_Cmd with 3, the number of Action3.
		/// </summary>
		private void mnuSaveFile_Click(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(3);
			#endregion
		}

		/// <summary>
		/// Lets code outside this form learn whether the last save ended in a cancelled Save As
		/// dialog; Action3 and Action4 reset it to false before each save.
		/// </summary>
		public bool SaveCancelFlg
		{
			set
			{
				mblnSaveCancelFlg = value;
			}
			get
			{
				return mblnSaveCancelFlg;
			}
		}
		#endregion
		#region ファイル別名で保存

		/// <summary>
		/// Save As. Text that is empty after Trim counts as nothing to save: only the status bar
		/// changes, and the cancel flag stays false. The dialog starts in the last folder, on the
		/// filter matching the current highlighting, with the window title as the file name.
		/// Confirming writes the file, records the new name, size and title, reapplies highlighting
		/// and adds the path to the recent-file list. Cancelling sets the cancel flag.
		/// </summary>
		private void Action4()
		{
			mblnSaveCancelFlg = false;
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = 
                GetfrmDraroNoDataSheet2Obj();
			if (frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text.Trim().Length>0)
			{
				#region 取ります
				SaveFileDialog sfd = new SaveFileDialog();
				if (StringUtil.IsNullOrZeroLengthString(mstrLastOpenedFolder))
				{
					sfd.InitialDirectory = Environment.CurrentDirectory;
				}
				else
				{
					sfd.InitialDirectory = mstrLastOpenedFolder;
				}
				sfd.Filter = FileFilter;
				sfd.FilterIndex = GetFileFilterIndex();
				sfd.Title = "ファイル保存";
				sfd.OverwritePrompt = true;
				sfd.CheckPathExists = true;
				sfd.FileName = frmDraroNoDataSheet2Obj.Title;
				#endregion

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					mstrLastOpenedFolder = Path.GetDirectoryName(sfd.FileName);
					FileIO myfile = new FileIO();
                    myfile.OStringFile(sfd.FileName, 
                        frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text,
                        FileMode.Create, 
					    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Encoding);
			        frmDraroNoDataSheet2Obj.SaveFileLength = 
                        GCom.GetFileSize(sfd.FileName);
			        frmDraroNoDataSheet2Obj.ChangeFlg = false;
					frmDraroNoDataSheet2Obj.SaveFileNM = sfd.FileName;
					frmDraroNoDataSheet2Obj.Title = Path.GetFileName(sfd.FileName);
			        SetIHighlightingStrategy(sfd.FileName);
					mruManager.Add(sfd.FileName);

			        DraroNo2StatusBar.Text = "[" + sfd.FileName + "]" + 
                        "は保存成功しました。";
					frmDraroNoDataSheet2Obj.SetMsg("[" + sfd.FileName + "]" +
                        "は保存成功しました。");
				}
				else
				{
					mblnSaveCancelFlg = true;
				}
			}
			else
			{
				DraroNo2StatusBar.Text = "保存内容はありません。";
			}
		}
		/// <summary>
		/// Routes Save As through Gen_Act_Cmd with 4, the number of Action4.
		/// </summary>
		private void mnuSaveAsFile_Click(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(4);
			#endregion
		}
		/// <summary>
		/// Closes the active editor when there is one; otherwise it does nothing.
		/// </summary>
		private void Action5()
		{
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = (frmDraroNoDataSheet2)this.ActiveMdiChild;
			if(frmDraroNoDataSheet2Obj!=null)
				frmDraroNoDataSheet2Obj.Close();
		}
		#endregion

		/// <summary>
		/// Routes Close through Gen_Act_Cmd with 5, the number of Action5.
		/// </summary>
		private void mnuCloseFile_Click(object sender, System.EventArgs e)
		{
			#region イベント
			Gen_Act_Cmd(5);
			#endregion
		}

		#region 印刷
		// 印刷内容
		private void pntDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
		}

		// 印刷開始
		private void pntDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			
		}

		/// <summary>
		/// Prints the active editor through its own PrintDocument. Empty text only updates the
		/// status bar. printingText and printFont are stored from the editor text and
		/// GVals.ContentFont before the dialog opens.
		/// </summary>
		private void Action6()
		{
			frmDraroNoDataSheet2 frmDraroNoDataSheet2Obj = GetfrmDraroNoDataSheet2Obj();
            PrintDialog printDialog001 = new PrintDialog();
            if (!StringUtil.IsNullOrZeroLengthString(
                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text)
               )
			{
				printingText = frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.Text;
				printFont = GVals.ContentFont;

				// The dialog starts from fresh printer settings. The dialog's settings are applied
				// to the editor first, and the page settings are then copied from GVals onto its
				// default page settings.
				printDialog001.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
				printDialog001.AllowPrintToFile = true;
				printDialog001.AllowSelection = true;
				printDialog001.AllowSomePages = true;
				if (printDialog001.ShowDialog() == DialogResult.OK)
				{
					// The dialog's PrinterSettings, including any page-range or selection choice,
					// go to the editor's document before Print.
					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.PrinterSettings =
						printDialog001.PrinterSettings;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.
                        DefaultPageSettings.Color =
                        GVals.DefaultPageSettings.Color;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.
                        DefaultPageSettings.Landscape = 
                        GVals.DefaultPageSettings.Landscape;

                    frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.
                        DefaultPageSettings.Margins = 
                        GVals.DefaultPageSettings.Margins;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.
                        DefaultPageSettings.PaperSize =
                        GVals.DefaultPageSettings.PaperSize;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.DefaultPageSettings.PrinterResolution =
						GVals.DefaultPageSettings.PrinterResolution;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.DefaultPageSettings.PrinterSettings =
						GVals.DefaultPageSettings.PrinterSettings;

					frmDraroNoDataSheet2Obj.Ctrl_txtSqlContent.PrintDocument.Print();
				}

			}
			else
			{
				DraroNo2StatusBar.Text = "印刷内容ありません。";
			}
		}
        /// <summary>
        /// Routes Print through Gen_Act_Cmd with 6, the number of Action6.
        /// </summary>
        private void mnuPrintFile_Click(object sender, System.EventArgs e)
        {
            #region イベント
            Gen_Act_Cmd(6);
            #endregion
        }
		#endregion
	}
}
