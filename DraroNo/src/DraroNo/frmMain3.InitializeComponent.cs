/*
 * Builds the MDI main form's menus, toolbars, option bar and status panels, and wires their
 * handlers.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using MyXls;
	
	using com.drarono;
	
	public partial class frmMain3 : System.Windows.Forms.Form, MRU.IMRUClient
	{
				
		/// <summary>
		/// Layout stays suspended until every control is configured, then resumes once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain3));
			this.DraroNo2MainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNewFile = new System.Windows.Forms.MenuItem();
			this.mnuOpenFile = new System.Windows.Forms.MenuItem();
			this.mnuSaveFile = new System.Windows.Forms.MenuItem();
			this.mnuSaveAsFile = new System.Windows.Forms.MenuItem();
			this.mnuFileList = new System.Windows.Forms.MenuItem();
			this.mnuCloseFile = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuPrintFile = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuRecentFiles = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuExitRightNow = new System.Windows.Forms.MenuItem();
			this.mnuQuit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuClassicBar = new System.Windows.Forms.MenuItem();
			this.mnuFukaBar = new System.Windows.Forms.MenuItem();
			this.mnuParamBar = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.mnuUnDo = new System.Windows.Forms.MenuItem();
			this.mnuReDo = new System.Windows.Forms.MenuItem();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.mnuExcelPaste = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuFindReplace = new System.Windows.Forms.MenuItem();
			this.mnuFindNext = new System.Windows.Forms.MenuItem();
			this.mnuJump = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuToUpper = new System.Windows.Forms.MenuItem();
			this.mnuToLower = new System.Windows.Forms.MenuItem();
			this.mnuFont = new System.Windows.Forms.MenuItem();
			this.mnuComment = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuQuickHint = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuVB = new System.Windows.Forms.MenuItem();
			this.mnuCSharp = new System.Windows.Forms.MenuItem();
			this.mnuJava = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuLanguageSetup = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuDBAccess = new System.Windows.Forms.MenuItem();
			this.mnuCSVOutput = new System.Windows.Forms.MenuItem();
			this.mnuExcelOutput = new System.Windows.Forms.MenuItem();
			this.mnuDataOutput = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.mnuDataEdit = new System.Windows.Forms.MenuItem();
			this.mnuDataBrowser = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuSingleTableDesign = new System.Windows.Forms.MenuItem();
			this.mnuMultiTableDesign = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mnuDBInfo = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuFormattedSql = new System.Windows.Forms.MenuItem();
			this.mnuFormatSql = new System.Windows.Forms.MenuItem();
			this.mnuOneLineSql = new System.Windows.Forms.MenuItem();
			this.mnuClearSql = new System.Windows.Forms.MenuItem();
			this.mnuRunSql = new System.Windows.Forms.MenuItem();
			this.mnuGetSqlFromCode = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.mnuTableList = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.mnuKCTable = new System.Windows.Forms.MenuItem();
			this.mnuKCView = new System.Windows.Forms.MenuItem();
			this.mnuKCProcedure = new System.Windows.Forms.MenuItem();
			this.mnuKCFunction = new System.Windows.Forms.MenuItem();
			this.mnuKCSequence = new System.Windows.Forms.MenuItem();
			this.mnuKCSynonym = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuMacro = new System.Windows.Forms.MenuItem();
			this.mnuMacroSetup = new System.Windows.Forms.MenuItem();
			this.mnuMacroRun = new System.Windows.Forms.MenuItem();
			this.mnuBatchRun = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnu2Roma = new System.Windows.Forms.MenuItem();
			this.mnu2Hiragana = new System.Windows.Forms.MenuItem();
			this.mnu2Katakana = new System.Windows.Forms.MenuItem();
			this.mnuToZenkaku = new System.Windows.Forms.MenuItem();
			this.mnuToHankaku = new System.Windows.Forms.MenuItem();
			this.mnuWordCount = new System.Windows.Forms.MenuItem();
			this.mnuSpaceCut = new System.Windows.Forms.MenuItem();
			this.mnuStringDistinct = new System.Windows.Forms.MenuItem();
			this.mnuFirstToUpper = new System.Windows.Forms.MenuItem();
			this.mnuBlockGet = new System.Windows.Forms.MenuItem();
			this.mnuMakeTestString = new System.Windows.Forms.MenuItem();
			this.mnuKaraLineDelete = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.mnuTemplate = new System.Windows.Forms.MenuItem();
			this.mnuDataDic = new System.Windows.Forms.MenuItem();
			this.mnuAddColumn = new System.Windows.Forms.MenuItem();
			this.mnuTemplateBackup = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.mnuOption = new System.Windows.Forms.MenuItem();
			this.mnuWindows = new System.Windows.Forms.MenuItem();
			this.mnuTopMost = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.mnuFullScreenMode = new System.Windows.Forms.MenuItem();
			this.mnuFullFunctionMode = new System.Windows.Forms.MenuItem();
			this.mnuSqlDebugMode = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.mnuWindowLableUpdate = new System.Windows.Forms.MenuItem();
			this.mnuLogWindow = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.mnuShowCld01 = new System.Windows.Forms.MenuItem();
			this.mnuShowCld02 = new System.Windows.Forms.MenuItem();
			this.mnuShowCld03 = new System.Windows.Forms.MenuItem();
			this.mnuShowCld04 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuUpdateCheck = new System.Windows.Forms.MenuItem();
			this.mnuEMail = new System.Windows.Forms.MenuItem();
			this.mnuThanksTo = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuFunctionsDemo = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.DraroNo2ToolBar = new System.Windows.Forms.ToolBar();
			this.tbNew = new System.Windows.Forms.ToolBarButton();
			this.ctxLanguageProfile = new System.Windows.Forms.ContextMenu();
			this.tbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbSave = new System.Windows.Forms.ToolBarButton();
			this.tbFileList = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.tbSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.tbDBAccess = new System.Windows.Forms.ToolBarButton();
			this.tbRunSql = new System.Windows.Forms.ToolBarButton();
			this.tbCSV = new System.Windows.Forms.ToolBarButton();
			this.tbExcel = new System.Windows.Forms.ToolBarButton();
			this.tbDataOutput = new System.Windows.Forms.ToolBarButton();
			this.tbDataEdit = new System.Windows.Forms.ToolBarButton();
			this.tbDataBrowser = new System.Windows.Forms.ToolBarButton();
			this.ctxDataBrowser = new System.Windows.Forms.ContextMenu();
			this.tbSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.tbSingleTableDesign = new System.Windows.Forms.ToolBarButton();
			this.tbMultiTableDesign = new System.Windows.Forms.ToolBarButton();
			this.tbSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.tbFormattedSql = new System.Windows.Forms.ToolBarButton();
			this.tbFormatSql = new System.Windows.Forms.ToolBarButton();
			this.tbOneLineSql = new System.Windows.Forms.ToolBarButton();
			this.tbClearSql = new System.Windows.Forms.ToolBarButton();
			this.tbSepatator4 = new System.Windows.Forms.ToolBarButton();
			this.tbVBCode = new System.Windows.Forms.ToolBarButton();
			this.tbCSharpCode = new System.Windows.Forms.ToolBarButton();
			this.tbJavaCode = new System.Windows.Forms.ToolBarButton();
			this.tbLanguage = new System.Windows.Forms.ToolBarButton();
			this.ctxLanguageMenu = new System.Windows.Forms.ContextMenu();
			this.tbSeparator5 = new System.Windows.Forms.ToolBarButton();
			this.tbAddColumn = new System.Windows.Forms.ToolBarButton();
			this.tbTemplateMenu = new System.Windows.Forms.ToolBarButton();
			this.ctxTemplateMenu = new System.Windows.Forms.ContextMenu();
			this.tbDataDicMenu = new System.Windows.Forms.ToolBarButton();
			this.ctxDataDicMenu = new System.Windows.Forms.ContextMenu();
			this.tbSeparator6 = new System.Windows.Forms.ToolBarButton();
			this.tbQuit = new System.Windows.Forms.ToolBarButton();
			this.tbExitRightNow = new System.Windows.Forms.ToolBarButton();
			this.ToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.ctxCustomPattern = new System.Windows.Forms.ContextMenu();
			this.pnlOption = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblKifu = new System.Windows.Forms.LinkLabel();
			this.chkTabToSpace = new System.Windows.Forms.CheckBox();
			this.numInsertCommnt = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.chkInsertComment = new System.Windows.Forms.CheckBox();
			this.chkHighlightShow = new System.Windows.Forms.CheckBox();
			this.chkCommaPosition = new System.Windows.Forms.CheckBox();
			this.chkKariRunSql = new System.Windows.Forms.CheckBox();
			this.txtIndentCountUpDown = new System.Windows.Forms.NumericUpDown();
			this.DraroNo2StatusBar = new System.Windows.Forms.StatusBar();
			this.pntDoc = new System.Drawing.Printing.PrintDocument();
			this.DraroNo2ToolBar2 = new System.Windows.Forms.ToolBar();
			this.tbRoma = new System.Windows.Forms.ToolBarButton();
			this.tbHiragana = new System.Windows.Forms.ToolBarButton();
			this.tbKatakana = new System.Windows.Forms.ToolBarButton();
			this.tbToZenkaku = new System.Windows.Forms.ToolBarButton();
			this.tbToHankaku = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.tbWordCount = new System.Windows.Forms.ToolBarButton();
			this.tbSpaceCut = new System.Windows.Forms.ToolBarButton();
			this.tbStringDistinct = new System.Windows.Forms.ToolBarButton();
			this.tbFirstToUpper = new System.Windows.Forms.ToolBarButton();
			this.tbSpaceLineDelete = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator4 = new System.Windows.Forms.ToolBarButton();
			this.tbComment = new System.Windows.Forms.ToolBarButton();
			this.tbGetSqlFromCode = new System.Windows.Forms.ToolBarButton();
			this.tbBlockGet = new System.Windows.Forms.ToolBarButton();
			this.tbMakeTestString = new System.Windows.Forms.ToolBarButton();
			this.tbWindowLabel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbFullScreen = new System.Windows.Forms.ToolBarButton();
			this.tbFullFunctioin = new System.Windows.Forms.ToolBarButton();
			this.tbSqlDebugMode = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbExcelPaste = new System.Windows.Forms.ToolBarButton();
			this.tbTemplateBackUp = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbVarSave = new System.Windows.Forms.ToolBarButton();
			this.ctxVarSave = new System.Windows.Forms.ContextMenu();
			this.tbVarLoad = new System.Windows.Forms.ToolBarButton();
			this.ctxVarLoad = new System.Windows.Forms.ContextMenu();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbsyntaxhighlight = new System.Windows.Forms.ToolBarButton();
			this.ctxHighLightItems = new System.Windows.Forms.ContextMenu();
			this.toolSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.tbMacroRun = new System.Windows.Forms.ToolBarButton();
			this.tbSeBuild = new System.Windows.Forms.ToolBarButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.tbBenriFunc = new System.Windows.Forms.ToolBarButton();
			this.ctxBenriFuncs = new System.Windows.Forms.ContextMenu();
			this.ToolBarImageList2 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.StatusBarEncode = new System.Windows.Forms.StatusBar();
			this.StatusBarShowEncode = new System.Windows.Forms.StatusBarPanel();
			this.statusBarMousePosition = new System.Windows.Forms.StatusBar();
			this.statusBarPanelMPos = new System.Windows.Forms.StatusBarPanel();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.ctxEncodeList = new System.Windows.Forms.ContextMenu();
			this.pnlADV = new System.Windows.Forms.Panel();
			this.toolTipADV = new System.Windows.Forms.ToolTip(this.components);
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbAmazon = new System.Windows.Forms.ToolBarButton();
			this.pnlOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numInsertCommnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIndentCountUpDown)).BeginInit();
			this.pnlStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatusBarShowEncode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMPos)).BeginInit();
			this.SuspendLayout();
			// 
			// DraroNo2MainMenu
			// 
			this.DraroNo2MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnuFile,
																							  this.menuItem2,
																							  this.menuItem3,
																							  this.menuItem4,
																							  this.menuItem5,
																							  this.menuItem6,
																							  this.mnuWindows,
																							  this.menuItem8});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNewFile,
																					this.mnuOpenFile,
																					this.mnuSaveFile,
																					this.mnuSaveAsFile,
																					this.mnuFileList,
																					this.mnuCloseFile,
																					this.menuItem11,
																					this.mnuPrintFile,
																					this.menuItem13,
																					this.mnuRecentFiles,
																					this.menuItem15,
																					this.mnuExitRightNow,
																					this.mnuQuit});
			this.mnuFile.Text = "ファイル(&F)";
			// 
			// mnuNewFile
			// 
			this.mnuNewFile.Index = 0;
			this.mnuNewFile.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuNewFile.Text = "新規作成(&N)";
			this.mnuNewFile.Click += new System.EventHandler(this.mnuNewFile_Click);
			// 
			// mnuOpenFile
			// 
			this.mnuOpenFile.Index = 1;
			this.mnuOpenFile.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuOpenFile.Text = "ファイルを開く(&O)";
			this.mnuOpenFile.Click += new System.EventHandler(this.mnuOpenFile_Click);
			// 
			// mnuSaveFile
			// 
			this.mnuSaveFile.Index = 2;
			this.mnuSaveFile.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuSaveFile.Text = "保存(&S)";
			this.mnuSaveFile.Click += new System.EventHandler(this.mnuSaveFile_Click);
			// 
			// mnuSaveAsFile
			// 
			this.mnuSaveAsFile.Index = 3;
			this.mnuSaveAsFile.Text = "名前を付けて保存(&A)";
			this.mnuSaveAsFile.Click += new System.EventHandler(this.mnuSaveAsFile_Click);
			// 
			// mnuFileList
			// 
			this.mnuFileList.Index = 4;
			this.mnuFileList.Text = "ファイルリスト管理(&M)";
			this.mnuFileList.Click += new System.EventHandler(this.mnuFileList_Click);
			// 
			// mnuCloseFile
			// 
			this.mnuCloseFile.Index = 5;
			this.mnuCloseFile.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.mnuCloseFile.Text = "閉じる(&W)";
			this.mnuCloseFile.Click += new System.EventHandler(this.mnuCloseFile_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 6;
			this.menuItem11.Text = "-";
			// 
			// mnuPrintFile
			// 
			this.mnuPrintFile.Index = 7;
			this.mnuPrintFile.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.mnuPrintFile.Text = "印刷(&P)";
			this.mnuPrintFile.Click += new System.EventHandler(this.mnuPrintFile_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 8;
			this.menuItem13.Text = "-";
			// 
			// mnuRecentFiles
			// 
			this.mnuRecentFiles.Index = 9;
			this.mnuRecentFiles.Text = "最近使ったファイル(&F)";
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 10;
			this.menuItem15.Text = "-";
			// 
			// mnuExitRightNow
			// 
			this.mnuExitRightNow.Index = 11;
			this.mnuExitRightNow.Text = "保存せず終了(&Q)";
			this.mnuExitRightNow.Click += new System.EventHandler(this.mnuExitRightNow_Click);
			// 
			// mnuQuit
			// 
			this.mnuQuit.Index = 12;
			this.mnuQuit.Text = "終了(&X)";
			this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuClassicBar,
																					  this.mnuFukaBar,
																					  this.mnuParamBar,
																					  this.menuItem26,
																					  this.mnuUnDo,
																					  this.mnuReDo,
																					  this.mnuCut,
																					  this.menuItem10,
																					  this.mnuCopy,
																					  this.mnuPaste,
																					  this.mnuExcelPaste,
																					  this.menuItem9,
																					  this.mnuFindReplace,
																					  this.mnuFindNext,
																					  this.mnuJump,
																					  this.menuItem16,
																					  this.mnuToUpper,
																					  this.mnuToLower,
																					  this.mnuFont,
																					  this.mnuComment,
																					  this.menuItem17,
																					  this.mnuQuickHint});
			this.menuItem2.Text = "編集(&E)";
			// 
			// mnuClassicBar
			// 
			this.mnuClassicBar.Checked = true;
			this.mnuClassicBar.Index = 0;
			this.mnuClassicBar.RadioCheck = true;
			this.mnuClassicBar.Text = "クラシックツールバー";
			this.mnuClassicBar.Click += new System.EventHandler(this.mnuClassicBar_Click);
			// 
			// mnuFukaBar
			// 
			this.mnuFukaBar.Index = 1;
			this.mnuFukaBar.RadioCheck = true;
			this.mnuFukaBar.Text = "付加ツールバー";
			this.mnuFukaBar.Click += new System.EventHandler(this.mnuFukaBar_Click);
			// 
			// mnuParamBar
			// 
			this.mnuParamBar.Checked = true;
			this.mnuParamBar.Index = 2;
			this.mnuParamBar.RadioCheck = true;
			this.mnuParamBar.Text = "パラメーターバー";
			this.mnuParamBar.Click += new System.EventHandler(this.mnuParamBar_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 3;
			this.menuItem26.Text = "-";
			// 
			// mnuUnDo
			// 
			this.mnuUnDo.Index = 4;
			this.mnuUnDo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.mnuUnDo.Text = "元に戻す(&Z)";
			this.mnuUnDo.Click += new System.EventHandler(this.mnuUnDo_Click);
			// 
			// mnuReDo
			// 
			this.mnuReDo.Index = 5;
			this.mnuReDo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.mnuReDo.Text = "やり直し(&Y)";
			this.mnuReDo.Click += new System.EventHandler(this.mnuReDo_Click);
			// 
			// mnuCut
			// 
			this.mnuCut.Index = 6;
			this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mnuCut.Text = "切り取り(&X)";
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 7;
			this.menuItem10.Text = "-";
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 8;
			this.mnuCopy.Text = "コピー(&C)";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 9;
			this.mnuPaste.Text = "貼り付け(&P)";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// mnuExcelPaste
			// 
			this.mnuExcelPaste.Index = 10;
			this.mnuExcelPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mnuExcelPaste.Text = "Excel内容を整理貼付(&E)";
			this.mnuExcelPaste.Click += new System.EventHandler(this.mnuExcelPaste_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 11;
			this.menuItem9.Text = "-";
			// 
			// mnuFindReplace
			// 
			this.mnuFindReplace.Index = 12;
			this.mnuFindReplace.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnuFindReplace.Text = "キー検索/置換(&F)";
			this.mnuFindReplace.Click += new System.EventHandler(this.mnuFindReplace_Click);
			// 
			// mnuFindNext
			// 
			this.mnuFindNext.Index = 13;
			this.mnuFindNext.Shortcut = System.Windows.Forms.Shortcut.CtrlF3;
			this.mnuFindNext.Text = "次へ検索";
			this.mnuFindNext.Click += new System.EventHandler(this.mnuFindNext_Click);
			// 
			// mnuJump
			// 
			this.mnuJump.Index = 14;
			this.mnuJump.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.mnuJump.Text = "ジャンプ(&G)";
			this.mnuJump.Click += new System.EventHandler(this.mnuJump_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 15;
			this.menuItem16.Text = "-";
			// 
			// mnuToUpper
			// 
			this.mnuToUpper.Index = 16;
			this.mnuToUpper.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.mnuToUpper.Text = "大文字(&U)";
			this.mnuToUpper.Click += new System.EventHandler(this.mnuToUpper_Click);
			// 
			// mnuToLower
			// 
			this.mnuToLower.Index = 17;
			this.mnuToLower.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.mnuToLower.Text = "小文字(&L)";
			this.mnuToLower.Click += new System.EventHandler(this.mnuToLower_Click);
			// 
			// mnuFont
			// 
			this.mnuFont.Index = 18;
			this.mnuFont.Text = "フォント設定";
			this.mnuFont.Click += new System.EventHandler(this.mnuFont_Click);
			// 
			// mnuComment
			// 
			this.mnuComment.Index = 19;
			this.mnuComment.Text = "コメント(&M)";
			this.mnuComment.Click += new System.EventHandler(this.mnuComment_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 20;
			this.menuItem17.Text = "-";
			// 
			// mnuQuickHint
			// 
			this.mnuQuickHint.Index = 21;
			this.mnuQuickHint.Text = "クイックヒント(Ctrl+Space)";
			this.mnuQuickHint.Click += new System.EventHandler(this.mnuQuickHint_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuVB,
																					  this.mnuCSharp,
																					  this.mnuJava,
																					  this.menuItem7,
																					  this.mnuLanguageSetup});
			this.menuItem3.Text = "言語作成(&P)";
			// 
			// mnuVB
			// 
			this.mnuVB.Index = 0;
			this.mnuVB.Text = "VB.Netコード(&B)";
			this.mnuVB.Click += new System.EventHandler(this.mnuVB_Click);
			// 
			// mnuCSharp
			// 
			this.mnuCSharp.Index = 1;
			this.mnuCSharp.Text = "C#コード(&C)";
			this.mnuCSharp.Click += new System.EventHandler(this.mnuCSharp_Click);
			// 
			// mnuJava
			// 
			this.mnuJava.Index = 2;
			this.mnuJava.Text = "Javaコード(&J)";
			this.mnuJava.Click += new System.EventHandler(this.mnuJava_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// mnuLanguageSetup
			// 
			this.mnuLanguageSetup.Index = 4;
			this.mnuLanguageSetup.Text = "言語設定(&S)";
			this.mnuLanguageSetup.Click += new System.EventHandler(this.mnuLanguageSetup_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuDBAccess,
																					  this.mnuCSVOutput,
																					  this.mnuExcelOutput,
																					  this.mnuDataOutput,
																					  this.menuItem30,
																					  this.mnuDataEdit,
																					  this.mnuDataBrowser,
																					  this.menuItem12,
																					  this.mnuSingleTableDesign,
																					  this.mnuMultiTableDesign,
																					  this.menuItem18,
																					  this.mnuDBInfo});
			this.menuItem4.Text = "データベース(&D)";
			// 
			// mnuDBAccess
			// 
			this.mnuDBAccess.Index = 0;
			this.mnuDBAccess.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.mnuDBAccess.Text = "データベース接続(&C)";
			this.mnuDBAccess.Click += new System.EventHandler(this.mnuDBAccess_Click);
			// 
			// mnuCSVOutput
			// 
			this.mnuCSVOutput.Index = 1;
			this.mnuCSVOutput.Shortcut = System.Windows.Forms.Shortcut.F8;
			this.mnuCSVOutput.Text = "CSV出力(&C)";
			this.mnuCSVOutput.Click += new System.EventHandler(this.mnuCSVOutput_Click);
			// 
			// mnuExcelOutput
			// 
			this.mnuExcelOutput.Index = 2;
			this.mnuExcelOutput.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuExcelOutput.Text = "Excel書式コピー(&E)";
			this.mnuExcelOutput.Click += new System.EventHandler(this.mnuExcelOutput_Click);
			// 
			// mnuDataOutput
			// 
			this.mnuDataOutput.Index = 3;
			this.mnuDataOutput.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.mnuDataOutput.Text = "データ出力(&D)";
			this.mnuDataOutput.Click += new System.EventHandler(this.mnuDataOutput_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 4;
			this.menuItem30.Text = "-";
			// 
			// mnuDataEdit
			// 
			this.mnuDataEdit.Index = 5;
			this.mnuDataEdit.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.mnuDataEdit.Text = "データ編集(&R)";
			this.mnuDataEdit.Click += new System.EventHandler(this.mnuDataEdit_Click);
			// 
			// mnuDataBrowser
			// 
			this.mnuDataBrowser.Index = 6;
			this.mnuDataBrowser.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.mnuDataBrowser.Text = "データブラウザー(&B)";
			this.mnuDataBrowser.Click += new System.EventHandler(this.mnuDataBrowser_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 7;
			this.menuItem12.Text = "-";
			// 
			// mnuSingleTableDesign
			// 
			this.mnuSingleTableDesign.Index = 8;
			this.mnuSingleTableDesign.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			this.mnuSingleTableDesign.Text = "シングルテーブルSql設計(&T)";
			this.mnuSingleTableDesign.Click += new System.EventHandler(this.mnuSingleTableDesign_Click);
			// 
			// mnuMultiTableDesign
			// 
			this.mnuMultiTableDesign.Index = 9;
			this.mnuMultiTableDesign.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
			this.mnuMultiTableDesign.Text = "マルチテーブルSql設計(&M)";
			this.mnuMultiTableDesign.Click += new System.EventHandler(this.mnuMultiTableDesign_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 10;
			this.menuItem18.Text = "-";
			// 
			// mnuDBInfo
			// 
			this.mnuDBInfo.Index = 11;
			this.mnuDBInfo.Text = "DB別情報(&I)";
			this.mnuDBInfo.Click += new System.EventHandler(this.mnuDBInfo_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFormattedSql,
																					  this.mnuFormatSql,
																					  this.mnuOneLineSql,
																					  this.mnuClearSql,
																					  this.mnuRunSql,
																					  this.mnuGetSqlFromCode,
																					  this.menuItem31,
																					  this.mnuTableList,
																					  this.menuItem20,
																					  this.menuItem19});
			this.menuItem5.Text = "Sqlツール(&S)";
			// 
			// mnuFormattedSql
			// 
			this.mnuFormattedSql.Index = 0;
			this.mnuFormattedSql.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuFormattedSql.Text = "処理前Sql(&F)";
			this.mnuFormattedSql.Click += new System.EventHandler(this.mnuFormattedSql_Click);
			// 
			// mnuFormatSql
			// 
			this.mnuFormatSql.Index = 1;
			this.mnuFormatSql.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuFormatSql.Text = "Sql整形(&I)";
			this.mnuFormatSql.Click += new System.EventHandler(this.mnuFormatSql_Click);
			// 
			// mnuOneLineSql
			// 
			this.mnuOneLineSql.Index = 2;
			this.mnuOneLineSql.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuOneLineSql.Text = "Sql一行(&S)";
			this.mnuOneLineSql.Click += new System.EventHandler(this.mnuOneLineSql_Click);
			// 
			// mnuClearSql
			// 
			this.mnuClearSql.Index = 3;
			this.mnuClearSql.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.mnuClearSql.Text = "Sqlクリア(&C)";
			this.mnuClearSql.Click += new System.EventHandler(this.mnuClearSql_Click);
			// 
			// mnuRunSql
			// 
			this.mnuRunSql.Index = 4;
			this.mnuRunSql.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuRunSql.Text = "Sql実行(&E)";
			this.mnuRunSql.Click += new System.EventHandler(this.mnuRunSql_Click);
			// 
			// mnuGetSqlFromCode
			// 
			this.mnuGetSqlFromCode.Index = 5;
			this.mnuGetSqlFromCode.Text = "Sql切り出し(&T)";
			this.mnuGetSqlFromCode.Click += new System.EventHandler(this.mnuGetSqlFromCode_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 6;
			this.menuItem31.Text = "-";
			// 
			// mnuTableList
			// 
			this.mnuTableList.Index = 7;
			this.mnuTableList.Shortcut = System.Windows.Forms.Shortcut.CtrlJ;
			this.mnuTableList.Text = "テーブル一覧(&J)";
			this.mnuTableList.Click += new System.EventHandler(this.mnuTableList_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 8;
			this.menuItem20.Text = "-";
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 9;
			this.menuItem19.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem21});
			this.menuItem19.Text = "基幹Sql(&K)";
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 0;
			this.menuItem21.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuKCTable,
																					   this.mnuKCView,
																					   this.mnuKCProcedure,
																					   this.mnuKCFunction,
																					   this.mnuKCSequence,
																					   this.mnuKCSynonym});
			this.menuItem21.Text = "CREATE";
			// 
			// mnuKCTable
			// 
			this.mnuKCTable.Index = 0;
			this.mnuKCTable.Text = "テーブル";
			this.mnuKCTable.Click += new System.EventHandler(this.mnuKCTable_Click);
			// 
			// mnuKCView
			// 
			this.mnuKCView.Index = 1;
			this.mnuKCView.Text = "ビュー";
			this.mnuKCView.Click += new System.EventHandler(this.mnuKCView_Click);
			// 
			// mnuKCProcedure
			// 
			this.mnuKCProcedure.Index = 2;
			this.mnuKCProcedure.Text = "プロシージャ";
			this.mnuKCProcedure.Click += new System.EventHandler(this.mnuKCProcedure_Click);
			// 
			// mnuKCFunction
			// 
			this.mnuKCFunction.Index = 3;
			this.mnuKCFunction.Text = "ユーザー関数";
			this.mnuKCFunction.Click += new System.EventHandler(this.mnuKCFunction_Click);
			// 
			// mnuKCSequence
			// 
			this.mnuKCSequence.Index = 4;
			this.mnuKCSequence.Text = "シーケンス";
			this.mnuKCSequence.Click += new System.EventHandler(this.mnuKCSequence_Click);
			// 
			// mnuKCSynonym
			// 
			this.mnuKCSynonym.Index = 5;
			this.mnuKCSynonym.Text = "シノニム";
			this.mnuKCSynonym.Click += new System.EventHandler(this.mnuKCSynonym_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuMacro,
																					  this.menuItem14,
																					  this.menuItem1,
																					  this.mnuWordCount,
																					  this.mnuSpaceCut,
																					  this.mnuStringDistinct,
																					  this.mnuFirstToUpper,
																					  this.mnuBlockGet,
																					  this.mnuMakeTestString,
																					  this.mnuKaraLineDelete,
																					  this.menuItem22,
																					  this.mnuTemplate,
																					  this.mnuDataDic,
																					  this.mnuAddColumn,
																					  this.mnuTemplateBackup,
																					  this.menuItem23,
																					  this.mnuOption});
			this.menuItem6.Text = "ツール(&T)";
			// 
			// mnuMacro
			// 
			this.mnuMacro.Index = 0;
			this.mnuMacro.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuMacroSetup,
																					 this.mnuMacroRun,
																					 this.mnuBatchRun});
			this.mnuMacro.Text = "マクロ(&M)";
			// 
			// mnuMacroSetup
			// 
			this.mnuMacroSetup.Index = 0;
			this.mnuMacroSetup.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.mnuMacroSetup.Text = "設定(&S)";
			this.mnuMacroSetup.Click += new System.EventHandler(this.mnuMacroSetup_Click);
			// 
			// mnuMacroRun
			// 
			this.mnuMacroRun.Index = 1;
			this.mnuMacroRun.Shortcut = System.Windows.Forms.Shortcut.CtrlF10;
			this.mnuMacroRun.Text = "実行(&R)";
			this.mnuMacroRun.Click += new System.EventHandler(this.mnuMacroRun_Click);
			// 
			// mnuBatchRun
			// 
			this.mnuBatchRun.Index = 2;
			this.mnuBatchRun.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF10;
			this.mnuBatchRun.Text = "ﾊﾞｯﾁ実行(&B)";
			this.mnuBatchRun.Click += new System.EventHandler(this.mnuBatchRun_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnu2Roma,
																					  this.mnu2Hiragana,
																					  this.mnu2Katakana,
																					  this.mnuToZenkaku,
																					  this.mnuToHankaku});
			this.menuItem1.Text = "文字列変換(&H)";
			// 
			// mnu2Roma
			// 
			this.mnu2Roma.Index = 0;
			this.mnu2Roma.Text = "ローマ字へ(&R)";
			this.mnu2Roma.Click += new System.EventHandler(this.mnu2Roma_Click);
			// 
			// mnu2Hiragana
			// 
			this.mnu2Hiragana.Index = 1;
			this.mnu2Hiragana.Text = "ひらがなへ(&H)";
			this.mnu2Hiragana.Click += new System.EventHandler(this.mnu2Hiragana_Click);
			// 
			// mnu2Katakana
			// 
			this.mnu2Katakana.Index = 2;
			this.mnu2Katakana.Text = "カタカナへ(&K)";
			this.mnu2Katakana.Click += new System.EventHandler(this.mnu2Katakana_Click);
			// 
			// mnuToZenkaku
			// 
			this.mnuToZenkaku.Index = 3;
			this.mnuToZenkaku.Text = "全角へ(&W)";
			this.mnuToZenkaku.Click += new System.EventHandler(this.mnuToZenkaku_Click);
			// 
			// mnuToHankaku
			// 
			this.mnuToHankaku.Index = 4;
			this.mnuToHankaku.Text = "半角へ(&N)";
			this.mnuToHankaku.Click += new System.EventHandler(this.mnuToHankaku_Click);
			// 
			// mnuWordCount
			// 
			this.mnuWordCount.Index = 3;
			this.mnuWordCount.Text = "文字数計算(&C)";
			this.mnuWordCount.Click += new System.EventHandler(this.mnuWordCount_Click);
			// 
			// mnuSpaceCut
			// 
			this.mnuSpaceCut.Index = 4;
			this.mnuSpaceCut.Text = "両側からスペース削除(&F)";
			this.mnuSpaceCut.Click += new System.EventHandler(this.mnuSpaceCut_Click);
			// 
			// mnuStringDistinct
			// 
			this.mnuStringDistinct.Index = 5;
			this.mnuStringDistinct.Text = "文字列DISTINCT(&S)";
			this.mnuStringDistinct.Click += new System.EventHandler(this.mnuStringDistinct_Click);
			// 
			// mnuFirstToUpper
			// 
			this.mnuFirstToUpper.Index = 6;
			this.mnuFirstToUpper.Text = "頭文字を大文字に変換(&U)";
			this.mnuFirstToUpper.Click += new System.EventHandler(this.mnuFirstToUpper_Click);
			// 
			// mnuBlockGet
			// 
			this.mnuBlockGet.Index = 7;
			this.mnuBlockGet.Text = "ブロック取得(&B)";
			this.mnuBlockGet.Click += new System.EventHandler(this.mnuBlockGet_Click);
			// 
			// mnuMakeTestString
			// 
			this.mnuMakeTestString.Index = 8;
			this.mnuMakeTestString.Text = "テスト文字列作成(&T)";
			this.mnuMakeTestString.Click += new System.EventHandler(this.mnuMakeTestString_Click);
			// 
			// mnuKaraLineDelete
			// 
			this.mnuKaraLineDelete.Index = 9;
			this.mnuKaraLineDelete.Text = "空行削除(&K)";
			this.mnuKaraLineDelete.Click += new System.EventHandler(this.mnuKaraLineDelete_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 10;
			this.menuItem22.Text = "-";
			// 
			// mnuTemplate
			// 
			this.mnuTemplate.Index = 11;
			this.mnuTemplate.Text = "テンプレート(&P)";
			this.mnuTemplate.Click += new System.EventHandler(this.mnuTemplate_Click);
			// 
			// mnuDataDic
			// 
			this.mnuDataDic.Index = 12;
			this.mnuDataDic.Text = "データ辞書(&D)";
			this.mnuDataDic.Click += new System.EventHandler(this.mnuDataDic_Click);
			// 
			// mnuAddColumn
			// 
			this.mnuAddColumn.Index = 13;
			this.mnuAddColumn.Text = "列を追加(&L)";
			this.mnuAddColumn.Click += new System.EventHandler(this.mnuAddColumn_Click);
			// 
			// mnuTemplateBackup
			// 
			this.mnuTemplateBackup.Index = 14;
			this.mnuTemplateBackup.Text = "テンプレートバックアップ(&K)";
			this.mnuTemplateBackup.Click += new System.EventHandler(this.mnuTemplateBackup_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 15;
			this.menuItem23.Text = "-";
			// 
			// mnuOption
			// 
			this.mnuOption.Index = 16;
			this.mnuOption.Text = "オプション(&O)";
			this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
			// 
			// mnuWindows
			// 
			this.mnuWindows.Index = 6;
			this.mnuWindows.MdiList = true;
			this.mnuWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuTopMost,
																					   this.menuItem28,
																					   this.mnuFullScreenMode,
																					   this.mnuFullFunctionMode,
																					   this.mnuSqlDebugMode,
																					   this.menuItem29,
																					   this.mnuWindowLableUpdate,
																					   this.mnuLogWindow,
																					   this.menuItem27,
																					   this.mnuShowCld01,
																					   this.mnuShowCld02,
																					   this.mnuShowCld03,
																					   this.mnuShowCld04});
			this.mnuWindows.Text = "ウィンドウズ(&W)";
			// 
			// mnuTopMost
			// 
			this.mnuTopMost.Index = 0;
			this.mnuTopMost.Text = "常に最上位(&A)";
			this.mnuTopMost.Click += new System.EventHandler(this.mnuTopMost_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 1;
			this.menuItem28.Text = "-";
			// 
			// mnuFullScreenMode
			// 
			this.mnuFullScreenMode.Index = 2;
			this.mnuFullScreenMode.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftJ;
			this.mnuFullScreenMode.Text = "全画面編集モード(&J)";
			this.mnuFullScreenMode.Click += new System.EventHandler(this.mnuFullScreenMode_Click);
			// 
			// mnuFullFunctionMode
			// 
			this.mnuFullFunctionMode.Index = 3;
			this.mnuFullFunctionMode.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftK;
			this.mnuFullFunctionMode.Text = "全機能編集モード(&K)";
			this.mnuFullFunctionMode.Click += new System.EventHandler(this.mnuFullFunctionMode_Click);
			// 
			// mnuSqlDebugMode
			// 
			this.mnuSqlDebugMode.Index = 4;
			this.mnuSqlDebugMode.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.mnuSqlDebugMode.Text = "Sqlデバッグモード(&S)";
			this.mnuSqlDebugMode.Click += new System.EventHandler(this.mnuSqlDebugMode_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 5;
			this.menuItem29.Text = "-";
			// 
			// mnuWindowLableUpdate
			// 
			this.mnuWindowLableUpdate.Index = 6;
			this.mnuWindowLableUpdate.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.mnuWindowLableUpdate.Text = "ウィンドウ表示名称変更(&U)";
			this.mnuWindowLableUpdate.Click += new System.EventHandler(this.mnuWindowLableUpdate_Click);
			// 
			// mnuLogWindow
			// 
			this.mnuLogWindow.Index = 7;
			this.mnuLogWindow.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			this.mnuLogWindow.Text = "ログウィンドウ(&L)";
			this.mnuLogWindow.Click += new System.EventHandler(this.mnuLogWindow_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 8;
			this.menuItem27.Text = "-";
			// 
			// mnuShowCld01
			// 
			this.mnuShowCld01.Index = 9;
			this.mnuShowCld01.Text = "重ねて表示(&C)";
			this.mnuShowCld01.Click += new System.EventHandler(this.mnuShowCld01_Click);
			// 
			// mnuShowCld02
			// 
			this.mnuShowCld02.Index = 10;
			this.mnuShowCld02.Text = "上下に並べて表示(&H)";
			this.mnuShowCld02.Click += new System.EventHandler(this.mnuShowCld02_Click);
			// 
			// mnuShowCld03
			// 
			this.mnuShowCld03.Index = 11;
			this.mnuShowCld03.Text = "左右に並べて表示(&V)";
			this.mnuShowCld03.Click += new System.EventHandler(this.mnuShowCld03_Click);
			// 
			// mnuShowCld04
			// 
			this.mnuShowCld04.Index = 12;
			this.mnuShowCld04.Text = "アイコンの整列(&M)";
			this.mnuShowCld04.Click += new System.EventHandler(this.mnuShowCld04_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 7;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuHelp,
																					  this.mnuUpdateCheck,
																					  this.mnuEMail,
																					  this.mnuThanksTo,
																					  this.menuItem25,
																					  this.mnuFunctionsDemo,
																					  this.menuItem24,
																					  this.mnuAbout});
			this.menuItem8.Text = "ヘルプ(&H)";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 0;
			this.mnuHelp.Text = "ヘルプ説明";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuUpdateCheck
			// 
			this.mnuUpdateCheck.Index = 1;
			this.mnuUpdateCheck.Text = "更新チェック(&U)";
			this.mnuUpdateCheck.Click += new System.EventHandler(this.mnuUpdateCheck_Click);
			// 
			// mnuEMail
			// 
			this.mnuEMail.Index = 2;
			this.mnuEMail.Text = "バグ報告、改良相談(&K)";
			this.mnuEMail.Click += new System.EventHandler(this.mnuEMail_Click);
			// 
			// mnuThanksTo
			// 
			this.mnuThanksTo.Index = 3;
			this.mnuThanksTo.Text = "感謝者(&T)";
			this.mnuThanksTo.Click += new System.EventHandler(this.mnuThanksTo_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 4;
			this.menuItem25.Text = "-";
			// 
			// mnuFunctionsDemo
			// 
			this.mnuFunctionsDemo.Index = 5;
			this.mnuFunctionsDemo.Text = "機能ノウハウ(&H)";
			this.mnuFunctionsDemo.Click += new System.EventHandler(this.mnuFunctionsDemo_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 6;
			this.menuItem24.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 7;
			this.mnuAbout.Text = "ソフトについて(&A)";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// DraroNo2ToolBar
			// 
			this.DraroNo2ToolBar.AutoSize = false;
			this.DraroNo2ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								 this.tbNew,
																								 this.tbOpen,
																								 this.tbSave,
																								 this.tbFileList,
																								 this.tbPrint,
																								 this.tbSeparator1,
																								 this.tbDBAccess,
																								 this.tbRunSql,
																								 this.tbCSV,
																								 this.tbExcel,
																								 this.tbDataOutput,
																								 this.tbDataEdit,
																								 this.tbDataBrowser,
																								 this.tbSeparator2,
																								 this.tbSingleTableDesign,
																								 this.tbMultiTableDesign,
																								 this.tbSeparator3,
																								 this.tbFormattedSql,
																								 this.tbFormatSql,
																								 this.tbOneLineSql,
																								 this.tbClearSql,
																								 this.tbSepatator4,
																								 this.tbVBCode,
																								 this.tbCSharpCode,
																								 this.tbJavaCode,
																								 this.tbLanguage,
																								 this.tbSeparator5,
																								 this.tbAddColumn,
																								 this.tbTemplateMenu,
																								 this.tbDataDicMenu,
																								 this.tbSeparator6,
																								 this.tbQuit,
																								 this.tbExitRightNow});
			this.DraroNo2ToolBar.ButtonSize = new System.Drawing.Size(24, 24);
			this.DraroNo2ToolBar.DropDownArrows = true;
			this.DraroNo2ToolBar.ImageList = this.ToolBarImageList;
			this.DraroNo2ToolBar.Location = new System.Drawing.Point(0, 0);
			this.DraroNo2ToolBar.Name = "DraroNo2ToolBar";
			this.DraroNo2ToolBar.ShowToolTips = true;
			this.DraroNo2ToolBar.Size = new System.Drawing.Size(892, 30);
			this.DraroNo2ToolBar.TabIndex = 1;
			this.DraroNo2ToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.DraroNo2ToolBar_ButtonClick);
			// 
			// tbNew
			// 
			this.tbNew.DropDownMenu = this.ctxLanguageProfile;
			this.tbNew.ImageIndex = 33;
			this.tbNew.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbNew.ToolTipText = "新規";
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 34;
			this.tbOpen.ToolTipText = "ファイルを開く";
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 35;
			this.tbSave.ToolTipText = "保存";
			// 
			// tbFileList
			// 
			this.tbFileList.ImageIndex = 38;
			this.tbFileList.ToolTipText = "ファイルリスト管理";
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 36;
			this.tbPrint.ToolTipText = "印刷";
			// 
			// tbSeparator1
			// 
			this.tbSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbDBAccess
			// 
			this.tbDBAccess.ImageIndex = 4;
			this.tbDBAccess.ToolTipText = "DB接続";
			// 
			// tbRunSql
			// 
			this.tbRunSql.ImageIndex = 32;
			this.tbRunSql.ToolTipText = "Sql実行";
			// 
			// tbCSV
			// 
			this.tbCSV.ImageIndex = 6;
			this.tbCSV.ToolTipText = "CSV出力";
			// 
			// tbExcel
			// 
			this.tbExcel.ImageIndex = 7;
			this.tbExcel.ToolTipText = "Excel書式コピー";
			// 
			// tbDataOutput
			// 
			this.tbDataOutput.ImageIndex = 8;
			this.tbDataOutput.ToolTipText = "データ出力";
			// 
			// tbDataEdit
			// 
			this.tbDataEdit.ImageIndex = 9;
			this.tbDataEdit.ToolTipText = "データ編集";
			// 
			// tbDataBrowser
			// 
			this.tbDataBrowser.DropDownMenu = this.ctxDataBrowser;
			this.tbDataBrowser.ImageIndex = 10;
			this.tbDataBrowser.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbDataBrowser.ToolTipText = "データブラウザー";
			this.ctxDataBrowser.Popup += new System.EventHandler(this.ctxDataBrowser_Popup);
			// 
			// tbSeparator2
			// 
			this.tbSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbSingleTableDesign
			// 
			this.tbSingleTableDesign.ImageIndex = 11;
			this.tbSingleTableDesign.ToolTipText = "単一テーブルSql設計";
			// 
			// tbMultiTableDesign
			// 
			this.tbMultiTableDesign.ImageIndex = 12;
			this.tbMultiTableDesign.ToolTipText = "複数テーブルSql設計";
			// 
			// tbSeparator3
			// 
			this.tbSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbFormattedSql
			// 
			this.tbFormattedSql.ImageIndex = 13;
			this.tbFormattedSql.ToolTipText = "処理前内容";
			// 
			// tbFormatSql
			// 
			this.tbFormatSql.ImageIndex = 14;
			this.tbFormatSql.ToolTipText = "Sql整形";
			// 
			// tbOneLineSql
			// 
			this.tbOneLineSql.ImageIndex = 15;
			this.tbOneLineSql.ToolTipText = "Sql一行表示";
			// 
			// tbClearSql
			// 
			this.tbClearSql.ImageIndex = 16;
			this.tbClearSql.ToolTipText = "クリア";
			// 
			// tbSepatator4
			// 
			this.tbSepatator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbVBCode
			// 
			this.tbVBCode.ImageIndex = 17;
			this.tbVBCode.ToolTipText = "VB.Netコード作成";
			// 
			// tbCSharpCode
			// 
			this.tbCSharpCode.ImageIndex = 18;
			this.tbCSharpCode.ToolTipText = "C#コード作成";
			// 
			// tbJavaCode
			// 
			this.tbJavaCode.ImageIndex = 19;
			this.tbJavaCode.ToolTipText = "Javaコード作成";
			// 
			// tbLanguage
			// 
			this.tbLanguage.DropDownMenu = this.ctxLanguageMenu;
			this.tbLanguage.ImageIndex = 22;
			this.tbLanguage.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbLanguage.ToolTipText = "言語作成";
			this.ctxLanguageMenu.Popup += new System.EventHandler(this.ctxLanguageMenu_Popup);
			// 
			// tbSeparator5
			// 
			this.tbSeparator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAddColumn
			// 
			this.tbAddColumn.ImageIndex = 23;
			this.tbAddColumn.ToolTipText = "列追加";
			// 
			// tbTemplateMenu
			// 
			this.tbTemplateMenu.DropDownMenu = this.ctxTemplateMenu;
			this.tbTemplateMenu.ImageIndex = 30;
			this.tbTemplateMenu.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbTemplateMenu.ToolTipText = "テンプレート利用";
			// 
			// tbDataDicMenu
			// 
			this.tbDataDicMenu.DropDownMenu = this.ctxDataDicMenu;
			this.tbDataDicMenu.ImageIndex = 31;
			this.tbDataDicMenu.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbDataDicMenu.ToolTipText = "データ辞書利用";
			// 
			// tbSeparator6
			// 
			this.tbSeparator6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbQuit
			// 
			this.tbQuit.ImageIndex = 28;
			this.tbQuit.ToolTipText = "終了";
			// 
			// tbExitRightNow
			// 
			this.tbExitRightNow.ImageIndex = 37;
			this.tbExitRightNow.ToolTipText = "保存せず終了";
			// 
			// ToolBarImageList
			// 
			this.ToolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarImageList.ImageStream")));
			this.ToolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlOption
			// 
			this.pnlOption.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.groupBox1,
																					this.lblKifu,
																					this.chkTabToSpace,
																					this.numInsertCommnt,
																					this.label4,
																					this.chkInsertComment,
																					this.chkHighlightShow,
																					this.chkCommaPosition,
																					this.chkKariRunSql,
																					this.txtIndentCountUpDown});
			this.pnlOption.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOption.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlOption.Location = new System.Drawing.Point(0, 60);
			this.pnlOption.Name = "pnlOption";
			this.pnlOption.Size = new System.Drawing.Size(892, 24);
			this.pnlOption.TabIndex = 2;
			this.pnlOption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlOption_Paint);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(2000, 2);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// lblKifu
			// 
			this.lblKifu.BackColor = System.Drawing.Color.Transparent;
			this.lblKifu.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblKifu.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblKifu.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblKifu.Location = new System.Drawing.Point(774, 0);
			this.lblKifu.Name = "lblKifu";
			this.lblKifu.Size = new System.Drawing.Size(118, 24);
			this.lblKifu.TabIndex = 13;
			this.lblKifu.TabStop = true;
			this.lblKifu.Text = "ご寄付をお願いします";
			this.lblKifu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblKifu.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblKifu_LinkClicked);
			// 
			// chkTabToSpace
			// 
			this.chkTabToSpace.Checked = true;
			this.chkTabToSpace.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTabToSpace.Location = new System.Drawing.Point(544, 4);
			this.chkTabToSpace.Name = "chkTabToSpace";
			this.chkTabToSpace.Size = new System.Drawing.Size(90, 18);
			this.chkTabToSpace.TabIndex = 6;
			this.chkTabToSpace.Text = "TabToSpace";
			this.chkTabToSpace.CheckedChanged += new System.EventHandler(this.chkTabToSpace_CheckedChanged);
			// 
			// numInsertCommnt
			// 
			this.numInsertCommnt.Location = new System.Drawing.Point(198, 4);
			this.numInsertCommnt.Maximum = new System.Decimal(new int[] {
																			99,
																			0,
																			0,
																			0});
			this.numInsertCommnt.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.numInsertCommnt.Name = "numInsertCommnt";
			this.numInsertCommnt.Size = new System.Drawing.Size(40, 19);
			this.numInsertCommnt.TabIndex = 2;
			this.numInsertCommnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip2.SetToolTip(this.numInsertCommnt, "Insertコメントのスペース数");
			this.numInsertCommnt.Value = new System.Decimal(new int[] {
																		 20,
																		 0,
																		 0,
																		 0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(330, 7);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(51, 15);
			this.label4.TabIndex = 8;
			this.label4.Text = "インデント";
			// 
			// chkInsertComment
			// 
			this.chkInsertComment.Checked = true;
			this.chkInsertComment.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkInsertComment.Location = new System.Drawing.Point(109, 4);
			this.chkInsertComment.Name = "chkInsertComment";
			this.chkInsertComment.Size = new System.Drawing.Size(104, 18);
			this.chkInsertComment.TabIndex = 1;
			this.chkInsertComment.Text = "Insertコメント";
			this.chkInsertComment.CheckedChanged += new System.EventHandler(this.chkInsertComment_CheckedChanged);
			// 
			// chkHighlightShow
			// 
			this.chkHighlightShow.Checked = true;
			this.chkHighlightShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHighlightShow.Location = new System.Drawing.Point(432, 4);
			this.chkHighlightShow.Name = "chkHighlightShow";
			this.chkHighlightShow.Size = new System.Drawing.Size(110, 18);
			this.chkHighlightShow.TabIndex = 5;
			this.chkHighlightShow.Text = "ハイライト行表示";
			this.chkHighlightShow.CheckedChanged += new System.EventHandler(this.chkHighlightShow_CheckedChanged);
			// 
			// chkCommaPosition
			// 
			this.chkCommaPosition.Checked = true;
			this.chkCommaPosition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCommaPosition.Location = new System.Drawing.Point(5, 4);
			this.chkCommaPosition.Name = "chkCommaPosition";
			this.chkCommaPosition.Size = new System.Drawing.Size(96, 18);
			this.chkCommaPosition.TabIndex = 0;
			this.chkCommaPosition.Text = "カンマ前置き";
			// 
			// chkKariRunSql
			// 
			this.chkKariRunSql.Location = new System.Drawing.Point(250, 4);
			this.chkKariRunSql.Name = "chkKariRunSql";
			this.chkKariRunSql.Size = new System.Drawing.Size(80, 18);
			this.chkKariRunSql.TabIndex = 3;
			this.chkKariRunSql.Text = "Sql仮実行";
			this.toolTip1.SetToolTip(this.chkKariRunSql, "Sql実行のみで、実行結果をDBに反映しません。(実行後すぐRollBackです)");
			// 
			// txtIndentCountUpDown
			// 
			this.txtIndentCountUpDown.Location = new System.Drawing.Point(380, 4);
			this.txtIndentCountUpDown.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.txtIndentCountUpDown.Name = "txtIndentCountUpDown";
			this.txtIndentCountUpDown.Size = new System.Drawing.Size(40, 19);
			this.txtIndentCountUpDown.TabIndex = 4;
			this.txtIndentCountUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtIndentCountUpDown.Value = new System.Decimal(new int[] {
																			   4,
																			   0,
																			   0,
																			   0});
			this.txtIndentCountUpDown.Leave += new System.EventHandler(this.txtIndentCountUpDown_Leave);
			// 
			// DraroNo2StatusBar
			// 
			this.DraroNo2StatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DraroNo2StatusBar.Location = new System.Drawing.Point(0, 0);
			this.DraroNo2StatusBar.Name = "DraroNo2StatusBar";
			this.DraroNo2StatusBar.Size = new System.Drawing.Size(892, 20);
			this.DraroNo2StatusBar.SizingGrip = false;
			this.DraroNo2StatusBar.TabIndex = 3;
			this.DraroNo2StatusBar.Text = "テスト";
			this.DraroNo2StatusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.DraroNo2StatusBar_DrawItem);
			// 
			// pntDoc
			// 
			this.pntDoc.DocumentName = "DraroNo Output";
			this.pntDoc.OriginAtMargins = true;
			this.pntDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pntDoc_BeginPrint);
			this.pntDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pntDoc_PrintPage);
			// 
			// DraroNo2ToolBar2
			// 
			this.DraroNo2ToolBar2.AutoSize = false;
			this.DraroNo2ToolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								  this.tbRoma,
																								  this.tbHiragana,
																								  this.tbKatakana,
																								  this.tbToZenkaku,
																								  this.tbToHankaku,
																								  this.toolSeparator1,
																								  this.tbWordCount,
																								  this.tbSpaceCut,
																								  this.tbStringDistinct,
																								  this.tbFirstToUpper,
																								  this.tbSpaceLineDelete,
																								  this.toolSeparator4,
																								  this.tbComment,
																								  this.tbGetSqlFromCode,
																								  this.tbBlockGet,
																								  this.tbMakeTestString,
																								  this.tbWindowLabel,
																								  this.toolBarButton2,
																								  this.tbFullScreen,
																								  this.tbFullFunctioin,
																								  this.tbSqlDebugMode,
																								  this.toolBarButton1,
																								  this.tbExcelPaste,
																								  this.tbTemplateBackUp,
																								  this.toolBarButton3,
																								  this.tbVarSave,
																								  this.tbVarLoad,
																								  this.toolBarButton4,
																								  this.tbsyntaxhighlight,
																								  this.toolSeparator2,
																								  this.tbMacroRun,
																								  this.tbSeBuild,
																								  this.toolSeparator3,
																								  this.tbBenriFunc,
																								  this.toolBarButton5,
																								  this.tbAmazon});
			this.DraroNo2ToolBar2.ButtonSize = new System.Drawing.Size(24, 24);
			this.DraroNo2ToolBar2.DropDownArrows = true;
			this.DraroNo2ToolBar2.ImageList = this.ToolBarImageList2;
			this.DraroNo2ToolBar2.Location = new System.Drawing.Point(0, 30);
			this.DraroNo2ToolBar2.Name = "DraroNo2ToolBar2";
			this.DraroNo2ToolBar2.ShowToolTips = true;
			this.DraroNo2ToolBar2.Size = new System.Drawing.Size(892, 30);
			this.DraroNo2ToolBar2.TabIndex = 5;
			this.DraroNo2ToolBar2.Visible = false;
			this.DraroNo2ToolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.DraroNo2ToolBar2_ButtonClick);
			// 
			// tbRoma
			// 
			this.tbRoma.ImageIndex = 0;
			this.tbRoma.ToolTipText = "ローマ字への変換";
			// 
			// tbHiragana
			// 
			this.tbHiragana.ImageIndex = 1;
			this.tbHiragana.ToolTipText = "ひらがなへの変換";
			// 
			// tbKatakana
			// 
			this.tbKatakana.ImageIndex = 2;
			this.tbKatakana.ToolTipText = "カタカナへの変換";
			// 
			// tbToZenkaku
			// 
			this.tbToZenkaku.ImageIndex = 7;
			this.tbToZenkaku.ToolTipText = "全角への変換";
			// 
			// tbToHankaku
			// 
			this.tbToHankaku.ImageIndex = 8;
			this.tbToHankaku.ToolTipText = "半角への変換";
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbWordCount
			// 
			this.tbWordCount.ImageIndex = 4;
			this.tbWordCount.ToolTipText = "文字数計算";
			// 
			// tbSpaceCut
			// 
			this.tbSpaceCut.ImageIndex = 5;
			this.tbSpaceCut.ToolTipText = "両側スペース削除";
			// 
			// tbStringDistinct
			// 
			this.tbStringDistinct.ImageIndex = 6;
			this.tbStringDistinct.ToolTipText = "文字列DISTINCT";
			// 
			// tbFirstToUpper
			// 
			this.tbFirstToUpper.ImageIndex = 3;
			this.tbFirstToUpper.ToolTipText = "頭文字を大文字に変換";
			// 
			// tbSpaceLineDelete
			// 
			this.tbSpaceLineDelete.ImageIndex = 18;
			this.tbSpaceLineDelete.ToolTipText = "空行削除";
			// 
			// toolSeparator4
			// 
			this.toolSeparator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbComment
			// 
			this.tbComment.ImageIndex = 17;
			this.tbComment.ToolTipText = "コメント(Ctrl+/)";
			// 
			// tbGetSqlFromCode
			// 
			this.tbGetSqlFromCode.ImageIndex = 11;
			this.tbGetSqlFromCode.ToolTipText = "Sql切り出し";
			// 
			// tbBlockGet
			// 
			this.tbBlockGet.ImageIndex = 13;
			this.tbBlockGet.ToolTipText = "ブロック取得";
			// 
			// tbMakeTestString
			// 
			this.tbMakeTestString.ImageIndex = 14;
			this.tbMakeTestString.ToolTipText = "テスト文字列作成";
			// 
			// tbWindowLabel
			// 
			this.tbWindowLabel.ImageIndex = 15;
			this.tbWindowLabel.ToolTipText = "ウィンドウ表示名称変更(Ctrl+B)";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbFullScreen
			// 
			this.tbFullScreen.ImageIndex = 20;
			this.tbFullScreen.ToolTipText = "全画面モード";
			// 
			// tbFullFunctioin
			// 
			this.tbFullFunctioin.ImageIndex = 21;
			this.tbFullFunctioin.ToolTipText = "全機能モード";
			// 
			// tbSqlDebugMode
			// 
			this.tbSqlDebugMode.ImageIndex = 27;
			this.tbSqlDebugMode.ToolTipText = "Sqlデバッグモード";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbExcelPaste
			// 
			this.tbExcelPaste.ImageIndex = 22;
			this.tbExcelPaste.ToolTipText = "Excel内容整理貼付";
			// 
			// tbTemplateBackUp
			// 
			this.tbTemplateBackUp.ImageIndex = 24;
			this.tbTemplateBackUp.ToolTipText = "テンプレートバックアップ";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbVarSave
			// 
			this.tbVarSave.DropDownMenu = this.ctxVarSave;
			this.tbVarSave.ImageIndex = 25;
			this.tbVarSave.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbVarSave.ToolTipText = "内容保存";
			// 
			// tbVarLoad
			// 
			this.tbVarLoad.DropDownMenu = this.ctxVarLoad;
			this.tbVarLoad.ImageIndex = 26;
			this.tbVarLoad.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbVarLoad.ToolTipText = "内容表示";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbsyntaxhighlight
			// 
			this.tbsyntaxhighlight.DropDownMenu = this.ctxHighLightItems;
			this.tbsyntaxhighlight.ImageIndex = 19;
			this.tbsyntaxhighlight.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbsyntaxhighlight.ToolTipText = "文法ハイライト";
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbMacroRun
			// 
			this.tbMacroRun.ImageIndex = 10;
			this.tbMacroRun.ToolTipText = "マクロ編集";
			// 
			// tbSeBuild
			// 
			this.tbSeBuild.ImageIndex = 23;
			this.tbSeBuild.ToolTipText = "ﾊﾞｯﾁ実行";
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbBenriFunc
			// 
			this.tbBenriFunc.DropDownMenu = this.ctxBenriFuncs;
			this.tbBenriFunc.ImageIndex = 16;
			this.tbBenriFunc.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbBenriFunc.ToolTipText = "手元機能";
			// 
			// ToolBarImageList2
			// 
			this.ToolBarImageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolBarImageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarImageList2.ImageStream")));
			this.ToolBarImageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlStatus
			// 
			this.pnlStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.StatusBarEncode,
																					this.statusBarMousePosition,
																					this.DraroNo2StatusBar});
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlStatus.Location = new System.Drawing.Point(0, 553);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(892, 20);
			this.pnlStatus.TabIndex = 7;
			// 
			// StatusBarEncode
			// 
			this.StatusBarEncode.Dock = System.Windows.Forms.DockStyle.Right;
			this.StatusBarEncode.Location = new System.Drawing.Point(700, 0);
			this.StatusBarEncode.Name = "StatusBarEncode";
			this.StatusBarEncode.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								this.StatusBarShowEncode});
			this.StatusBarEncode.ShowPanels = true;
			this.StatusBarEncode.Size = new System.Drawing.Size(82, 20);
			this.StatusBarEncode.SizingGrip = false;
			this.StatusBarEncode.TabIndex = 5;
			this.StatusBarEncode.Text = "statusBar1";
			this.StatusBarEncode.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.StatusBarEncode_PanelClick);
			this.StatusBarEncode.DoubleClick += new System.EventHandler(this.StatusBarEncode_DoubleClick);
			// 
			// StatusBarShowEncode
			// 
			this.StatusBarShowEncode.Width = 80;
			// 
			// statusBarMousePosition
			// 
			this.statusBarMousePosition.Dock = System.Windows.Forms.DockStyle.Right;
			this.statusBarMousePosition.Location = new System.Drawing.Point(782, 0);
			this.statusBarMousePosition.Name = "statusBarMousePosition";
			this.statusBarMousePosition.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																									  this.statusBarPanelMPos});
			this.statusBarMousePosition.ShowPanels = true;
			this.statusBarMousePosition.Size = new System.Drawing.Size(110, 20);
			this.statusBarMousePosition.TabIndex = 4;
			this.statusBarMousePosition.Text = "statusBar1";
			// 
			// statusBarPanelMPos
			// 
			this.statusBarPanelMPos.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelMPos.Width = 95;
			// 
			// pnlADV
			// 
			this.pnlADV.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlADV.Location = new System.Drawing.Point(0, 84);
			this.pnlADV.Name = "pnlADV";
			this.pnlADV.Size = new System.Drawing.Size(892, 28);
			this.pnlADV.TabIndex = 9;
			this.pnlADV.Visible = false;
			this.pnlADV.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlADV_Paint);
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAmazon
			// 
			this.tbAmazon.ImageIndex = 28;
			this.tbAmazon.ToolTipText = "MelvoDorアマゾンショップ";
			// 
			// frmMain3
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(892, 573);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlADV,
																		  this.pnlStatus,
																		  this.pnlOption,
																		  this.DraroNo2ToolBar2,
																		  this.DraroNo2ToolBar});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Menu = this.DraroNo2MainMenu;
			this.MinimumSize = new System.Drawing.Size(785, 480);
			this.Name = "frmMain3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DraroNo";
			this.Resize += new System.EventHandler(this.frmMain3_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain3_Closing);
			this.Load += new System.EventHandler(this.frmMain3_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain3_DragDrop);
			this.Activated += new System.EventHandler(this.frmMain3_Activated);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain3_DragEnter);
			this.pnlOption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numInsertCommnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIndentCountUpDown)).EndInit();
			this.pnlStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.StatusBarShowEncode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMPos)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
