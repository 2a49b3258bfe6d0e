/*
 * A form for keeping a set of named text templates. A tree on the left lists the names parsed from
 * a comma-separated TemplateMenu value, and an editor on the right holds the body of the selected
 * name. Whenever the selection changes, the editor text is first written back under lastNoteNM and
 * then the new body is loaded, so lastNoteNM must always name the template whose text is in the
 * editor. The Add, Delete, Rename, Delete All and Sort actions each rewrite the stored list, and
 * most also rebuild the tree from it. A top menu inserts placeholder tokens at the caret, and
 * Ctrl+Space in the editor opens a completion window.
 */
using System;
using System.Drawing;
using System.Collections;  
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text;
using System.Web;
using Crownwood.Magic.Menus;

using ICSharpCode.TextEditor.Gui.CompletionWindow;

using MyXls;
using component;

using com.drarono.util;
using com.drarono.server;
using com.drarono.server.monitor;
using com.drarono.server.config;

namespace DraroNo
{
	/// <summary>
	/// テンプレート登録ツール
	/// </summary>
	internal class frmTemplateTool2 : Form
	{
		/// <summary>
		/// Each node's text is the key used to read and write that template's body, and node order
		/// follows the order of entries in the TemplateMenu list.
		/// </summary>
		private TreeView trvTemplateNM;
		private Button btnAdd;
		private Button btnDel;
		private Button btnQuit;
		private Button btnOK;
		private Panel pnlBottom;
		private Panel pnlLeft;
		private Panel pnlFill;
		private Splitter splitter1;

		/// <summary>
		/// Built in SetupMenus and docked at the top; its items act on txtContent.
		/// </summary>
		private MenuControl _topMenu				= null;
		private System.Windows.Forms.ContextMenu ctxRename;
		private System.Windows.Forms.MenuItem mnuRename;
		private Button btnAllDelete;
		/// <summary>
		/// Holds the body of the template named by lastNoteNM; every menu command edits or replaces
		/// its text.
		/// </summary>
		private ICSharpCode.TextEditor.TextEditorControl txtContent;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuSort;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// コード補完ウインド
		/// </summary>
		internal ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow codeCompletionWindow = null;

		/// <summary>
		/// Ctlキーが押されたフラグ
		/// </summary>
		private bool ControlKey = false;

		/// <summary>
		/// Name of the template currently loaded in the editor; it stays empty until the first tree
		/// selection, and while empty AfterSelect does not write anything back.
		/// </summary>
		private string lastNoteNM = "";

		#region コンストラクタ
		/// <summary>
		///  コンストラクタ
		/// </summary>
		public frmTemplateTool2()
		{
			// The designer controls, txtContent among them, must exist before SetupMenus builds
			// menu items whose handlers write into the editor.
			InitializeComponent();
			SetupMenus();
		}
		#endregion

		/// <summary>
		/// 分割符号１行をクリック
		/// </summary>
		private void mnuSeparator_Click(object sender, System.EventArgs e)
		{
			// Modal; nothing is read back from the dialog afterwards.
			frmSeparator frm = new frmSeparator();
			frm.ShowDialog();
		}

		/// <summary>
		/// Encodeをクリック
		/// </summary>
		private void mnuEncode_Click(object sender, System.EventArgs e)
		{
			// Encodes the whole editor text rather than the selection, e.g. "<a>" becomes
			// "&lt;a&gt;".
			txtContent.Text = HttpUtility.HtmlEncode(txtContent.Text);
		}

		/// <summary>
		/// Decodeをクリック
		/// </summary>
		private void mnuDecode_Click(object sender, System.EventArgs e)
		{
			// The inverse of mnuEncode_Click, also over the whole text, so "&lt;a&gt;" becomes
			// "<a>" again.
			txtContent.Text = HttpUtility.HtmlDecode(txtContent.Text);
		}

		/// <summary>
		/// テンプレート特殊文字をクリック
		/// </summary>
		private void mnuPARAM00_Click(object sender, System.EventArgs e)
		{
			// This handler is wired only to MenuCommand items, and the item's own caption (e.g.
			// "#PARAM01#") is the token to insert, so the caption and the inserted token must stay
			// identical.
			MenuCommand menu = (MenuCommand)sender;

			// Assigning SelectedText replaces the current selection, or inserts at the caret when
			// nothing is selected, with what GCom.SetTextInContent returns for the caption.
			txtContent.SelectedText = GCom.SetTextInContent(menu.Text);
		}

		#region テンプレートツールメニュー
		/// <summary>
		/// テンプレートツール　メニュー
		/// </summary>
		protected void CreateTemplateToolMenu(MenuCommand mc)
		{
			MenuCommand mci;
			MenuCommand mcs;
			MenuCommand mcd;
			MenuCommand mcl;
			MenuCommand mcIfNotNull;
			MenuCommand mcIN;
			MenuCommand mcIfNull;
			MenuCommand mcMustIn;
			MenuCommand mcMustEqual;
			MenuCommand mcMustParam;
			MenuCommand mcp;
			// The same ten slots are reused for every group: once a group's items are added to its
			// submenu, the slots are overwritten with the next group's items, while the submenu
			// keeps the items it was given.
			MenuCommand[] mcpi = new MenuCommand[10];

			// *********************************
			// 規定関連メニュー
			// *********************************
			mci = new MenuCommand("分割符号(&S)", Shortcut.CtrlE, new EventHandler(mnuSeparator_Click));
			// A single separator instance that the final AddRange places at several positions in
			// the menu.
			mcl = new MenuCommand("-");
			// Encode and decode act on the whole editor text; see mnuEncode_Click and
			// mnuDecode_Click.
			mcs = new MenuCommand("インコード(&E)", Shortcut.CtrlE, new EventHandler(mnuEncode_Click));
			mcd = new MenuCommand("ディコード(&D)", Shortcut.CtrlD, new EventHandler(mnuDecode_Click));

			// *********************************
			// IF_IN　文字列はパラメータ１がパラメータ２～１０のいずれかに存在する場合のみ出力
			// *********************************
			mcIN = new MenuCommand("IF_IN");
			// Each caption is exactly the token inserted by mnuPARAM00_Click, so renaming an item
			// changes the text it inserts.
			mcpi[0] = new MenuCommand("#IF_IN_PARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#IF_IN_PARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#IF_IN_PARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#IF_IN_PARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#IF_IN_PARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#IF_IN_PARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#IF_IN_PARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#IF_IN_PARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#IF_IN_PARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#IF_IN_PARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcIN.MenuCommands.Add(mcpi[0]);
			mcIN.MenuCommands.Add(mcpi[1]);
			mcIN.MenuCommands.Add(mcpi[2]);
			mcIN.MenuCommands.Add(mcpi[3]);
			mcIN.MenuCommands.Add(mcpi[4]);
			mcIN.MenuCommands.Add(mcpi[5]);
			mcIN.MenuCommands.Add(mcpi[6]);
			mcIN.MenuCommands.Add(mcpi[7]);
			mcIN.MenuCommands.Add(mcpi[8]);
			mcIN.MenuCommands.Add(mcpi[9]);

			// *********************************
			// IF_NULL　パラメータ１がNULLの場合のみ出力
			// *********************************
			mcIfNull = new MenuCommand("IF_NULL");
			// Same ten-item pattern as IF_IN; only the token prefix differs.
			mcpi[0] = new MenuCommand("#IF_NULL_PARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#IF_NULL_PARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#IF_NULL_PARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#IF_NULL_PARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#IF_NULL_PARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#IF_NULL_PARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#IF_NULL_PARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#IF_NULL_PARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#IF_NULL_PARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#IF_NULL_PARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcIfNull.MenuCommands.Add(mcpi[0]);
			mcIfNull.MenuCommands.Add(mcpi[1]);
			mcIfNull.MenuCommands.Add(mcpi[2]);
			mcIfNull.MenuCommands.Add(mcpi[3]);
			mcIfNull.MenuCommands.Add(mcpi[4]);
			mcIfNull.MenuCommands.Add(mcpi[5]);
			mcIfNull.MenuCommands.Add(mcpi[6]);
			mcIfNull.MenuCommands.Add(mcpi[7]);
			mcIfNull.MenuCommands.Add(mcpi[8]);
			mcIfNull.MenuCommands.Add(mcpi[9]);

			// *********************************
			// IF_NOTNULL　パラメータ１がNOTNULLの場合のみ出力
			// *********************************
			mcIfNotNull = new MenuCommand("IF_NOTNULL");
			// Same pattern, with IF_NOTNULL tokens.
			mcpi[0] = new MenuCommand("#IF_NOTNULL_PARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#IF_NOTNULL_PARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#IF_NOTNULL_PARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#IF_NOTNULL_PARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#IF_NOTNULL_PARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#IF_NOTNULL_PARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#IF_NOTNULL_PARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#IF_NOTNULL_PARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#IF_NOTNULL_PARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#IF_NOTNULL_PARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcIfNotNull.MenuCommands.Add(mcpi[0]);
			mcIfNotNull.MenuCommands.Add(mcpi[1]);
			mcIfNotNull.MenuCommands.Add(mcpi[2]);
			mcIfNotNull.MenuCommands.Add(mcpi[3]);
			mcIfNotNull.MenuCommands.Add(mcpi[4]);
			mcIfNotNull.MenuCommands.Add(mcpi[5]);
			mcIfNotNull.MenuCommands.Add(mcpi[6]);
			mcIfNotNull.MenuCommands.Add(mcpi[7]);
			mcIfNotNull.MenuCommands.Add(mcpi[8]);
			mcIfNotNull.MenuCommands.Add(mcpi[9]);

			// *********************************
			// MUSTIN　パラメータ１が null か パラメータ２～１０のいずれかに存在する場合のみ出力する (or条件でない)
			// *********************************
			mcMustIn =new MenuCommand("MUSTIN");
			// Same pattern; the MUSTIN tokens have no underscore before PARAM.
			mcpi[0] = new MenuCommand("#MUSTINPARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#MUSTINPARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#MUSTINPARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#MUSTINPARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#MUSTINPARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#MUSTINPARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#MUSTINPARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#MUSTINPARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#MUSTINPARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#MUSTINPARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcMustIn.MenuCommands.Add(mcpi[0]);
			mcMustIn.MenuCommands.Add(mcpi[1]);
			mcMustIn.MenuCommands.Add(mcpi[2]);
			mcMustIn.MenuCommands.Add(mcpi[3]);
			mcMustIn.MenuCommands.Add(mcpi[4]);
			mcMustIn.MenuCommands.Add(mcpi[5]);
			mcMustIn.MenuCommands.Add(mcpi[6]);
			mcMustIn.MenuCommands.Add(mcpi[7]);
			mcMustIn.MenuCommands.Add(mcpi[8]);
			mcMustIn.MenuCommands.Add(mcpi[9]);

			// *********************************
			// MUSTEQUAL　パラメータ１が null か パラメータ２と等しくない場合のみ出力する (or条件でない)
			// *********************************
			mcMustEqual =new MenuCommand("MUSTEQUAL");
			// Same pattern, with MUSTEQUAL tokens.
			mcpi[0] = new MenuCommand("#MUSTEQUALPARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#MUSTEQUALPARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#MUSTEQUALPARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#MUSTEQUALPARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#MUSTEQUALPARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#MUSTEQUALPARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#MUSTEQUALPARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#MUSTEQUALPARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#MUSTEQUALPARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#MUSTEQUALPARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcMustEqual.MenuCommands.Add(mcpi[0]);
			mcMustEqual.MenuCommands.Add(mcpi[1]);
			mcMustEqual.MenuCommands.Add(mcpi[2]);
			mcMustEqual.MenuCommands.Add(mcpi[3]);
			mcMustEqual.MenuCommands.Add(mcpi[4]);
			mcMustEqual.MenuCommands.Add(mcpi[5]);
			mcMustEqual.MenuCommands.Add(mcpi[6]);
			mcMustEqual.MenuCommands.Add(mcpi[7]);
			mcMustEqual.MenuCommands.Add(mcpi[8]);
			mcMustEqual.MenuCommands.Add(mcpi[9]);

			// *********************************
			// MUSTPARAM　パラメータがいずれか一つでも入力されているか
			// *********************************
			mcMustParam =new MenuCommand("MUSTPARAM");
			// Same pattern, with MUSTPARAM tokens.
			mcpi[0] = new MenuCommand("#MUSTPARAM01#",	new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#MUSTPARAM02#",	new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#MUSTPARAM03#",	new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#MUSTPARAM04#",	new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#MUSTPARAM05#",	new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#MUSTPARAM06#",	new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#MUSTPARAM07#",	new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#MUSTPARAM08#",	new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#MUSTPARAM09#",	new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#MUSTPARAM10#",	new EventHandler(mnuPARAM00_Click));
			mcMustParam.MenuCommands.Add(mcpi[0]);
			mcMustParam.MenuCommands.Add(mcpi[1]);
			mcMustParam.MenuCommands.Add(mcpi[2]);
			mcMustParam.MenuCommands.Add(mcpi[3]);
			mcMustParam.MenuCommands.Add(mcpi[4]);
			mcMustParam.MenuCommands.Add(mcpi[5]);
			mcMustParam.MenuCommands.Add(mcpi[6]);
			mcMustParam.MenuCommands.Add(mcpi[7]);
			mcMustParam.MenuCommands.Add(mcpi[8]);
			mcMustParam.MenuCommands.Add(mcpi[9]);

			// *********************************
			// パラメータ
			// *********************************
			mcp = new MenuCommand("PARAM");
			// Plain parameter tokens get Ctrl+digit shortcuts. Ctrl+1 through Ctrl+9 map to
			// PARAM01 through PARAM09, and Ctrl+0 maps to PARAM10.
			mcpi[0] = new MenuCommand("#PARAM01#",		Shortcut.Ctrl1, new EventHandler(mnuPARAM00_Click));
			mcpi[1] = new MenuCommand("#PARAM02#",		Shortcut.Ctrl2, new EventHandler(mnuPARAM00_Click));
			mcpi[2] = new MenuCommand("#PARAM03#",		Shortcut.Ctrl3, new EventHandler(mnuPARAM00_Click));
			mcpi[3] = new MenuCommand("#PARAM04#",		Shortcut.Ctrl4, new EventHandler(mnuPARAM00_Click));
			mcpi[4] = new MenuCommand("#PARAM05#",		Shortcut.Ctrl5, new EventHandler(mnuPARAM00_Click));
			mcpi[5] = new MenuCommand("#PARAM06#",		Shortcut.Ctrl6, new EventHandler(mnuPARAM00_Click));
			mcpi[6] = new MenuCommand("#PARAM07#",		Shortcut.Ctrl7, new EventHandler(mnuPARAM00_Click));
			mcpi[7] = new MenuCommand("#PARAM08#",		Shortcut.Ctrl8, new EventHandler(mnuPARAM00_Click));
			mcpi[8] = new MenuCommand("#PARAM09#",		Shortcut.Ctrl9, new EventHandler(mnuPARAM00_Click));
			mcpi[9] = new MenuCommand("#PARAM10#",		Shortcut.Ctrl0, new EventHandler(mnuPARAM00_Click));
			mcp.MenuCommands.Add(mcpi[0]);
			mcp.MenuCommands.Add(mcpi[1]);
			mcp.MenuCommands.Add(mcpi[2]);
			mcp.MenuCommands.Add(mcpi[3]);
			mcp.MenuCommands.Add(mcpi[4]);
			mcp.MenuCommands.Add(mcpi[5]);
			mcp.MenuCommands.Add(mcpi[6]);
			mcp.MenuCommands.Add(mcpi[7]);
			mcp.MenuCommands.Add(mcpi[8]);
			mcp.MenuCommands.Add(mcpi[9]);

			// *********************************
			// 日時文字
			// *********************************
			MenuCommand mcDate =				new MenuCommand("#DATE#",			Shortcut.CtrlShiftD, new EventHandler(mnuPARAM00_Click));
			// Date and time tokens use Ctrl+Shift+letter shortcuts, so they do not collide with
			// the Ctrl+digit parameter keys.
			MenuCommand mcTime =				new MenuCommand("#TIME#",			Shortcut.CtrlShiftT, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcDateTime =			new MenuCommand("#DATETIME#",		Shortcut.CtrlShiftE, new EventHandler(mnuPARAM00_Click));

			// Number, minus, space and case tokens are top-level items instead of a submenu. They
			// are inserted through the same caption-as-token handler.
			MenuCommand mcNumber =				new MenuCommand("#NUMBER#",			Shortcut.CtrlShiftN, new EventHandler(mnuPARAM00_Click));
			// The only token in this block with no shortcut key.
			MenuCommand mcDoublenumber =		new MenuCommand("#NUMBERDUMY#",			new EventHandler(mnuPARAM00_Click));
			MenuCommand mcDoubleMinus =			new MenuCommand("#DOUBLEMINUS#",	Shortcut.CtrlShiftM, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcRighttSpec =			new MenuCommand("#RIGHTSPACE#",		Shortcut.CtrlShiftR, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcLeftSpec =			new MenuCommand("#LEFTSPACE#",		Shortcut.CtrlShiftL, new EventHandler(mnuPARAM00_Click));

			MenuCommand mcToUpper =				new MenuCommand("#TOUPPER#",		Shortcut.CtrlShiftU, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcToLower =				new MenuCommand("#TOLOWER#",		Shortcut.CtrlShiftP, new EventHandler(mnuPARAM00_Click));

			// *********************************
			// 定数メニュー
			// *********************************
			MenuCommand mcJyoSu =				new MenuCommand("定数");
			// Constant tokens have no shortcuts and go into the 定数 submenu.
			MenuCommand mcJs01 =				new MenuCommand("#CONST01#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs02 =				new MenuCommand("#CONST02#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs03 =				new MenuCommand("#CONST03#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs04 =				new MenuCommand("#CONST04#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs05 =				new MenuCommand("#CONST05#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs06 =				new MenuCommand("#CONST06#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs07 =				new MenuCommand("#CONST07#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs08 =				new MenuCommand("#CONST08#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs09 =				new MenuCommand("#CONST09#",		new EventHandler(mnuPARAM00_Click));
			MenuCommand mcJs10 =				new MenuCommand("#CONST10#",		new EventHandler(mnuPARAM00_Click));
			mcJyoSu.MenuCommands.Add(mcJs01);
			mcJyoSu.MenuCommands.Add(mcJs02);
			mcJyoSu.MenuCommands.Add(mcJs03);
			mcJyoSu.MenuCommands.Add(mcJs04);
			mcJyoSu.MenuCommands.Add(mcJs05);
			mcJyoSu.MenuCommands.Add(mcJs06);
			mcJyoSu.MenuCommands.Add(mcJs07);
			mcJyoSu.MenuCommands.Add(mcJs08);
			mcJyoSu.MenuCommands.Add(mcJs09);
			mcJyoSu.MenuCommands.Add(mcJs10);

			// **********************************************************
			// 両側スペース削除
			// **********************************************************
			MenuCommand mcLast =           new MenuCommand("両側スペース削除(&L)",		Shortcut.CtrlL, new EventHandler(mnuCutLineSpace_Click));

			//**************************
			// メモリ変数
			//**************************
			MenuCommand mcMemoryVarMenu =			new MenuCommand("メモリ変数");
			// Memory variable tokens use Ctrl+Shift+digit; as with PARAM, the 0 key maps to the
			// tenth item.
			MenuCommand mcMemoryVar01 =				new MenuCommand("#MEMORYVAR01#",		Shortcut.CtrlShift1, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar02 =				new MenuCommand("#MEMORYVAR02#",		Shortcut.CtrlShift2, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar03 =				new MenuCommand("#MEMORYVAR03#",		Shortcut.CtrlShift3, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar04 =				new MenuCommand("#MEMORYVAR04#",		Shortcut.CtrlShift4, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar05 =				new MenuCommand("#MEMORYVAR05#",		Shortcut.CtrlShift5, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar06 =				new MenuCommand("#MEMORYVAR06#",		Shortcut.CtrlShift6, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar07 =				new MenuCommand("#MEMORYVAR07#",		Shortcut.CtrlShift7, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar08 =				new MenuCommand("#MEMORYVAR08#",		Shortcut.CtrlShift8, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar09 =				new MenuCommand("#MEMORYVAR09#",		Shortcut.CtrlShift9, new EventHandler(mnuPARAM00_Click));
			MenuCommand mcMemoryVar10 =				new MenuCommand("#MEMORYVAR10#",		Shortcut.CtrlShift0, new EventHandler(mnuPARAM00_Click));
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar01);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar02);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar03);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar04);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar05);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar06);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar07);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar08);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar09);
			mcMemoryVarMenu.MenuCommands.Add(mcMemoryVar10);

			// *********************************
			// メニュー
			// *********************************
			mc.MenuCommands.AddRange(new MenuCommand[]{
														  mci, mcl, mcs, mcd, mcLast, mcl, mcp,
														  mcl, mcIN, mcIfNull, mcIfNotNull, mcl, mcMustParam, mcMustIn, mcMustEqual, mcl, mcJyoSu, mcl, mcMemoryVarMenu, mcl, mcDate,
														  mcTime, mcDateTime, mcNumber, mcDoublenumber, mcDoubleMinus, mcl, mcLeftSpec, mcRighttSpec, mcToUpper, mcToLower
													  });
		}
		#endregion

		#region SetupMenus　トップメニュー
		/// <summary>
		/// トップメニュー
		/// </summary>
		protected void SetupMenus()
		{
			// A new MenuControl is created on each call, so this method should run once per form,
			// as the constructor does.
			_topMenu = new MenuControl();

			// メニュー追加（テンプレート）
			MenuCommand mcTemplate = new MenuCommand("テンプレート(&P)");
			// The top-level item is registered first and then filled by CreateTemplateToolMenu;
			// both steps must finish before the control is shown.
			_topMenu.MenuCommands.AddRange(new MenuCommand[] {mcTemplate});
			CreateTemplateToolMenu(mcTemplate);

			// メニューの設定
			_topMenu.Dock = DockStyle.Top;
			// Both handlers are empty, so selecting or leaving the top menu has no effect beyond
			// the menu's own display.
			_topMenu.Selected += new CommandHandler(TopMenu_OnSelected);
			_topMenu.Deselected += new CommandHandler(TopMenu_OnDeselected);
			// Added after the designer controls, with DockStyle.Top, so the menu sits above the
			// tree and editor panels.
			this.Controls.Add(_topMenu);
		}
		#endregion

		#region TopMenu_OnSelected
		/// <summary>
		/// メニュー表示
		/// </summary>
		protected void TopMenu_OnSelected(MenuCommand mc)
		{
		}
		#endregion

		#region TopMenu_OnDeselected
		/// <summary>
		/// メニュー非表示
		/// </summary>
		protected void TopMenu_OnDeselected(MenuCommand mc)
		{
		}
		#endregion

		#region 両側スペース削除
		/// <summary>
		/// 両側スペース削除
		/// </summary>
		private void mnuCutLineSpace_Click(object sender, System.EventArgs e)
		{
			// Replaces the whole editor text with the result of GCom.CutRyogawaSpace, not only the
			// selection.
			txtContent.Text = GCom.CutRyogawaSpace(txtContent.Text);
		}
		#endregion

		#region クリーンアップ処理
		/// <summary>
		/// クリーンアップ処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal, not when reached from
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in every case, so the form's own handle and child controls are
			// released.
			base.Dispose(disposing);
		}
		#endregion

		#region Designerサポート用のメソッド
		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTemplateTool2));
			this.trvTemplateNM = new System.Windows.Forms.TreeView();
			this.ctxRename = new System.Windows.Forms.ContextMenu();
			this.mnuRename = new System.Windows.Forms.MenuItem();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnAllDelete = new System.Windows.Forms.Button();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlFill = new System.Windows.Forms.Panel();
			this.txtContent = new ICSharpCode.TextEditor.TextEditorControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuSort = new System.Windows.Forms.MenuItem();
			this.pnlBottom.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlFill.SuspendLayout();
			this.SuspendLayout();
			// 
			// trvTemplateNM
			// 
			this.trvTemplateNM.ContextMenu = this.ctxRename;
			this.trvTemplateNM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvTemplateNM.HideSelection = false;
			this.trvTemplateNM.ImageIndex = -1;
			this.trvTemplateNM.Location = new System.Drawing.Point(0, 0);
			this.trvTemplateNM.Name = "trvTemplateNM";
			this.trvTemplateNM.SelectedImageIndex = -1;
			this.trvTemplateNM.Size = new System.Drawing.Size(200, 560);
			this.trvTemplateNM.TabIndex = 0;
			this.trvTemplateNM.Click += new System.EventHandler(this.trvTemplateNM_Click);
			this.trvTemplateNM.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvTemplateNM_AfterSelect);
			// 
			// ctxRename
			// 
			this.ctxRename.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuRename,
                                                                                      this.menuItem1,
                                                                                      this.mnuSort});
			// 
			// mnuRename
			// 
			this.mnuRename.Index = 0;
			this.mnuRename.Text = "名称変更(&R)";
			this.mnuRename.Click += new System.EventHandler(this.mnuRename_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(8, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 32);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "追加";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(88, 4);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(72, 32);
			this.btnDel.TabIndex = 3;
			this.btnDel.Text = "削除";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Location = new System.Drawing.Point(718, 4);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(72, 32);
			this.btnQuit.TabIndex = 5;
			this.btnQuit.Text = "閉じる";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(638, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 32);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "確定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnAllDelete);
			this.pnlBottom.Controls.Add(this.btnAdd);
			this.pnlBottom.Controls.Add(this.btnDel);
			this.pnlBottom.Controls.Add(this.btnQuit);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 560);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(800, 40);
			this.pnlBottom.TabIndex = 6;
			// 
			// btnAllDelete
			// 
			this.btnAllDelete.Location = new System.Drawing.Point(168, 4);
			this.btnAllDelete.Name = "btnAllDelete";
			this.btnAllDelete.Size = new System.Drawing.Size(72, 32);
			this.btnAllDelete.TabIndex = 6;
			this.btnAllDelete.Text = "全削除";
			this.btnAllDelete.Click += new System.EventHandler(this.btnAllDelete_Click);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.trvTemplateNM);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(200, 560);
			this.pnlLeft.TabIndex = 7;
			// 
			// pnlFill
			// 
			this.pnlFill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlFill.Controls.Add(this.txtContent);
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.Location = new System.Drawing.Point(203, 0);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.Size = new System.Drawing.Size(597, 560);
			this.pnlFill.TabIndex = 8;
			// 
			// txtContent
			// 
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContent.Encoding = ((System.Text.Encoding)(resources.GetObject("txtContent.Encoding")));
			this.txtContent.Location = new System.Drawing.Point(0, 0);
			this.txtContent.Name = "txtContent";
			this.txtContent.SelectedText = "";
			this.txtContent.ShowEOLMarkers = true;
			this.txtContent.ShowSpaces = true;
			this.txtContent.ShowTabs = true;
			this.txtContent.ShowVRuler = true;
			this.txtContent.Size = new System.Drawing.Size(595, 558);
			this.txtContent.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 560);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// mnuSort
			// 
			this.mnuSort.Index = 2;
			this.mnuSort.Text = "表示名称をソートする(&S)";
			this.mnuSort.Click += new System.EventHandler(this.mnuSort_Click);
			// 
			// frmTemplateTool2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.pnlFill);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlBottom);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "frmTemplateTool2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "テンプレートツール";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTemplateTool2_KeyDown);
			this.Resize += new System.EventHandler(this.frmTemplateTool2_Resize);
			this.Load += new System.EventHandler(this.frmTemplateTool2_Load);
			this.pnlBottom.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlFill.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Resize
		/// <summary>
		/// Resize
		/// </summary>
		private void frmTemplateTool2_Resize(object sender, System.EventArgs e)
		{
			// Skipped while minimized, so the clamps below do not act on the minimized window
			// size.
			if (this.WindowState != FormWindowState.Minimized)
			{
				// Setting Width here raises Resize again; the second pass finds 640 and does not
				// loop.
				if (this.Width < 640)
					this.Width = 640;
				// Keeps the two buttons right-aligned. For example, Width 800 gives OK at 628 and
				// Close at 708, i.e. 72-pixel buttons with an 8-pixel gap.
				btnOK.Left   = this.Width - 172;
				btnQuit.Left = this.Width - 92;

				// Minimum height of 480; like the width clamp, this re-enters Resize once.
				if (this.Height < 480)
					this.Height = 480;

			}
		}
		#endregion

		#region frmTemplateTool2_Load
		/// <summary>
		/// ロード
		/// </summary>
		private void frmTemplateTool2_Load(object sender, System.EventArgs e)
		{
			// The editor is configured before the list is loaded, because loading selects the
			// first node and fills the editor through AfterSelect.
			GCom.InitSyntaxHighlightingTextBox(txtContent);

			// テンプレート一覧
			this.ListTemplateToTreeView();

			// コンテンツのイベントを設定
			txtContent.ActiveTextAreaControl.TextArea.KeyEventHandler += new ICSharpCode.TextEditor.KeyEventHandler(this.HandleKeyPress);
			// This KeyDown handler records the Control state that HandleKeyPress reads when the
			// next character arrives.
			txtContent.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(txtContent_KeyDown);
			// Wheel events are routed by TextAreaMouseWheel, since the text area's own wheel
			// handling is switched off on the next line.
			txtContent.ActiveTextAreaControl.MouseWheel += new MouseEventHandler(this.TextAreaMouseWheel);
			//スクロール処理を false にすると、補完中はホイールを補完ウインドに渡す
			this.txtContent.ActiveTextAreaControl.DoHandleMousewheel = false;
		}
		#endregion

		#region マウススクロール
		/// <summary>
		/// マウススクロール
		/// </summary>
		private void TextAreaMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The cast holds because this handler is attached only to
			// ActiveTextAreaControl.MouseWheel in Load.
			ICSharpCode.TextEditor.TextAreaControl ta = (ICSharpCode.TextEditor.TextAreaControl)sender;
			// When a completion window is open and visible, the wheel scrolls its list. Otherwise
			// the text area must scroll itself, because its built-in handling is disabled.
			if (this.codeCompletionWindow != null && !this.codeCompletionWindow.IsDisposed && this.codeCompletionWindow.Visible)
			{
				this.codeCompletionWindow.HandleMouseWheel(e);
			}
			else
			{
				ta.HandleMouseWheel(e);
			}
		}
		#endregion

		#region HandleKeyPress
		/// <summary>
		/// キーダウン前イベント
		/// </summary>
		private bool HandleKeyPress(char ch)
		{
			// ControlKey comes from the last KeyDown in the text area, so Ctrl+Space opens the
			// completion window. It uses provider argument 1 and '.' as the trigger character.
			if (ControlKey && ch == ' ')
			{
				this.codeCompletionWindow =
					ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(this,
                    this.txtContent, "", new component.codecomplete.AutoCompleteDataProvider(1), '.');

				// Returning true marks the key as handled, so the space is not typed into the
				// text.
				return true;
			}
			// Every other character, and a space typed without Ctrl, goes to the editor unchanged.
			return false;
		}
		#endregion

		#region txtContent_KeyDown
		/// <summary>
		/// ソース部のキーダウン
		/// </summary>
		private void txtContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Overwritten on each key down, so ControlKey reflects only the modifier of the most
			// recent key press.
			ControlKey = e.Control;
		}
		#endregion

		#region ListTemplateToTreeView
		/// <summary>
		/// テンプレート一覧を初期化
		/// </summary>
		private void ListTemplateToTreeView()
		{
			// Cleared first, so that repeated calls rebuild the tree instead of appending
			// duplicates.
			trvTemplateNM.Nodes.Clear();
			// No node is listed when the Template section is missing. The names come only from the
			// TemplateMenu string, not from the section's keys.
			CustomXMLMonitor xm = new CustomXMLMonitor();
			CustomSection section = null;
			section = (CustomSection)xm.Sectiones["Template"];

			if (section != null)
			{
				string TemplateMenu = SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu");
				if (StringUtil.IsNullOrZeroLengthString(TemplateMenu) == false)
				{
					char[] ct = new char[] {','};
					// For example, "A, B ,C" yields nodes "A", "B" and "C" after Trim, while
					// "A,,B" yields a node with empty text between them.
					string[] temparr = TemplateMenu.Split(ct);
					if (temparr.Length > 0)
					{
						for (int i = 0; i < temparr.Length; i++)
						{
							trvTemplateNM.Nodes.Add(temparr[i].Trim());
						}
					}
				}
			}
			// Selecting node 0 fires AfterSelect, which writes the editor text back under
			// lastNoteNM before loading node 0's body.
			this.SetTreeViewDefaultFocus();
		}
		#endregion

		#region SetTreeViewDefaultFocus
		/// <summary>
		/// ツリーの初期化
		/// </summary>
		private void SetTreeViewDefaultFocus()
		{
			// With no nodes nothing is selected, so the editor text and lastNoteNM stay as they
			// were.
			if (trvTemplateNM.Nodes.Count > 0)
			{
				trvTemplateNM.SelectedNode = trvTemplateNM.Nodes[0];
			}
			trvTemplateNM.Focus();
		}
		#endregion

		#region btnAdd_Click　追加ボタン
		/// <summary>
		/// 追加ボタン
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Modal; an empty or null RET_NM afterwards is taken as a cancel and nothing is
			// stored.
			frmTemplateNMAdd fm = new frmTemplateNMAdd();
			fm.ShowDialog();
			if (StringUtil.IsNullOrZeroLengthString(fm.RET_NM) == false)
			{
				// New templates start with a comment header that carries the chosen name, ready
				// for the user to fill in.
				StringBuilder sb = new StringBuilder();
				sb.Append("------------------------------------------------------------\r\n");
				sb.Append("-- 名　　称：" + fm.RET_NM + "\r\n");
				sb.Append("-- 機能説明：\r\n");
				sb.Append("-- 引数説明：\r\n");
				sb.Append("-- 入力書式：\r\n");
				sb.Append("-- XXX,XXX,XXX\r\n");
				sb.Append("------------------------------------------------------------\r\n");

				// The body is stored first, under the new name as its key.
				SystemUtil.AddKeyValue("Template", fm.RET_NM, sb.ToString());
				// With an empty list the name becomes the whole list. Otherwise it is appended
				// after a comma, e.g. "A,B" plus "C" gives "A,B,C".
				if (StringUtil.IsNullOrZeroLengthString(SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu")))
				{
					SystemUtil.SetKeyValue("Template", "TemplateMenu", SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu") + "" + fm.RET_NM);
				}
				else
				{
					SystemUtil.SetKeyValue("Template", "TemplateMenu", SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu") + "," + fm.RET_NM);
				}

				// The rebuild selects node 0, which saves the current editor text under lastNoteNM
				// and loads node 0.
				this.ListTemplateToTreeView();
				try{
					// The new name was appended last, so selecting the last node loads its header
					// into the editor. Any exception from the selection is swallowed.
					if (trvTemplateNM.Nodes.Count > 0) trvTemplateNM.SelectedNode = trvTemplateNM.Nodes[trvTemplateNM.Nodes.Count - 1];}
				catch{}
			}
		}
		#endregion

		#region btnDel_Click　削除ボタン
		/// <summary>
		/// 削除ボタン
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selected node whose text is non-empty.
			if (this.trvTemplateNM.SelectedNode != null && StringUtil.IsNullOrZeroLengthString(this.trvTemplateNM.SelectedNode.Text) == false)
			{
				if (MessageBox.Show("本当に削除します？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The editor is cleared before the rebuild, whose AfterSelect writes that text
					// back only if the ContainsKey check still finds lastNoteNM.
					txtContent.Text = "";
					// The body entry is removed before the list is rewritten.
					SystemUtil.DelKeyValue("Template", this.trvTemplateNM.SelectedNode.Text);
					string strtmp = "";
					// The list is rebuilt without every entry whose trimmed text equals the
					// selected name, e.g. "A,B,C" minus B gives "A,C". Duplicate names are all
					// dropped.
					string TemplateMenu = SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu");
					if (StringUtil.IsNullOrZeroLengthString(TemplateMenu) == false)
					{
						char[] ct = new char[] {','};
						string[] temparr = TemplateMenu.Split(ct);
						if (temparr.Length > 0)
						{
							bool first = true;
							for (int i = 0; i < temparr.Length; i++)
							{
								if (temparr[i].Trim() != this.trvTemplateNM.SelectedNode.Text)
								{
									if (first == true)
									{
										strtmp = temparr[i].Trim();
										first = false;
									}
									else
									{
										strtmp = strtmp + "," + temparr[i].Trim();
									}
								}
							}
							// An empty result is stored when the deleted name was the only entry.
							SystemUtil.SetKeyValue("Template", "TemplateMenu", strtmp);
						}
					}
					// The rebuild reselects the first remaining node, if there is one.
					this.ListTemplateToTreeView();
				}
			}
		}
		#endregion

		#region btnOK_Click　確定ボタン
		/// <summary>
		/// 確定ボタン
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only the selected template is saved here. Other templates were already written back
			// by AfterSelect when the selection moved away from them.
			if (this.trvTemplateNM.SelectedNode != null && StringUtil.IsNullOrZeroLengthString(this.trvTemplateNM.SelectedNode.Text) == false)
			{
				SystemUtil.SetKeyValue("Template", this.trvTemplateNM.SelectedNode.Text, txtContent.Text);
			}
			// The form closes even when no node was selected and nothing was saved.
			this.Close();
		}
		#endregion

		#region btnQuit_Click　閉じるボタン
		/// <summary>
		/// 閉じるボタン
		/// </summary>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			// Closes without saving the current editor text; edits already written by earlier
			// selection changes remain stored.
			this.Close();
		}
		#endregion

		#region trvTemplateNM_Click
		/// <summary>
		/// ツリークリック
		/// </summary>
		private void trvTemplateNM_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region trvTemplateNM_AfterSelect
		/// <summary>
		/// ツリー選択
		/// </summary>
		private void trvTemplateNM_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The outgoing template is saved before the new one is loaded, so edits survive moving
			// between nodes.
			if (StringUtil.IsNullOrZeroLengthString(lastNoteNM) == false)
			{
				CustomXMLMonitor xm = new CustomXMLMonitor();
				CustomSection section = (CustomSection)xm.Sectiones["Template"];
				// Written only while the key still exists, so a template that was just deleted is
				// not recreated from the cleared editor.
				if (section != null && section.Section.ContainsKey(lastNoteNM))
				{
					SystemUtil.SetKeyValue("Template", lastNoteNM, txtContent.Text);
				}
			}

			string str = "";
			// The body is looked up by the new node's text, which is the same key that Add, Rename
			// and OK use.
			str = SystemUtil.FindKeyValueCutNull("Template", trvTemplateNM.SelectedNode.Text);
			txtContent.Text = str;
			// Updated after loading, so the next selection change saves the editor text under this
			// name.
			lastNoteNM = trvTemplateNM.SelectedNode.Text;
		}
		#endregion

		#region ShortKey

		#region frmTemplateTool2_KeyDown
		/// <summary>
		/// ダイアログの脱退キー
		/// </summary>
		private void frmTemplateTool2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 脱退(ESC)ショートカット
			if (e.KeyCode == Keys.Escape)
			{
				// KeyPreview is on, so Escape closes the form even while the editor has focus.
				this.Close();
			}
			if (e.Control && e.KeyCode == Keys.A)
			{
				// Ctrl+A opens the add dialog; the null arguments are never read by btnAdd_Click.
				btnAdd_Click(null, null);
			}
		}
		#endregion

		#endregion

		#region 名称変更
		/// <summary>
		/// 名称変更メニュー
		/// </summary>
		private void mnuRename_Click(object sender, System.EventArgs e)
		{
			// Rename needs a selected node; without one it shows an error and stops.
			if (trvTemplateNM.SelectedNode == null) 
			{
				MessageBox.Show("選択ノードがありません。", "処理停止", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The dialog is prefilled with the current name and given "Template" as its type.
			frmDBDNSRename frm = new frmDBDNSRename();
			frm.DNSName = trvTemplateNM.SelectedNode.Text;
			frm.DBType = "Template";
			frm.ShowDialog();
			// An empty name read back from the dialog means no rename.
			if (StringUtil.IsNullOrZeroLengthString(frm.DNSName) == false)
			{
				// Rewrites the list with the matching entry replaced; other entries keep their
				// stored spacing. For example, "A, B" with B renamed to X gives "A,X".
				string s = SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu");
				string[] sarr = s.Split(',');
				s = "";
				for (int i = 0; i < sarr.Length; i++)
				{
					if (sarr[i].Trim() == trvTemplateNM.SelectedNode.Text)
					{
						sarr[i] = frm.DNSName;
					}
					if (i == 0)
						s = s + sarr[i];
					else
						s = s + "," + sarr[i];
				}

				// The list and the body key are both renamed, so the next rebuild and the next
				// lookup agree.
				SystemUtil.SetKeyValue("Template", "TemplateMenu", s);
				SystemUtil.RenameKeyName("Template", trvTemplateNM.SelectedNode.Text, frm.DNSName);
				// The node text is changed in place rather than rebuilding the tree, so the
				// selection and the editor text stay put.
				trvTemplateNM.SelectedNode.Text = frm.DNSName;
				// Follows the new name, so the next selection change saves the editor text under
				// the renamed key instead of the old one.
				this.lastNoteNM = trvTemplateNM.SelectedNode.Text;
			}
		}
		#endregion

		#region btnAllDelete_Click　全削除ボタン
		/// <summary>
		/// 全削除ボタン
		/// </summary>
		private void btnAllDelete_Click(object sender, System.EventArgs e)
		{
			// Needs a Yes answer; No leaves everything as it is.
			if (MessageBox.Show("本当にテンプレートを全部削除します？", "全削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Cleared first so that the rebuild's AfterSelect has only empty text to consider
				// for lastNoteNM.
				txtContent.Text = "";
				string TemplateMenu = SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu");
				if (StringUtil.IsNullOrZeroLengthString(TemplateMenu) == false)
				{
					char[] ct = new char[] {','};
					string[] temparr = TemplateMenu.Split(ct);
					if (temparr.Length > 0)
					{
						for (int i = 0; i < temparr.Length; i++)
						{
								// Each name listed in TemplateMenu has its body entry removed.
								SystemUtil.DelKeyValue("Template", temparr[i]);
						}
					}
					// The list is emptied only when it held something. An already empty list is
					// left unchanged.
					SystemUtil.SetKeyValue("Template", "TemplateMenu", "");
				}
				// The rebuilt tree is empty, so no node is selected and lastNoteNM keeps its old
				// name.
				this.ListTemplateToTreeView();
			}
		}
		#endregion

		/// <summary>
		/// Reorders the stored list alphabetically by the names shown in the tree, then rebuilds
		/// the tree from that list.
		/// </summary>
		private void mnuSort_Click(object sender, System.EventArgs e)
		{
			ArrayList al = new ArrayList();
			// Names are taken from the nodes, which are already trimmed, not from the raw stored
			// string.
			for (int i = 0; i < this.trvTemplateNM.Nodes.Count; i++)
			{
				TreeNode tn = trvTemplateNM.Nodes[i];
				al.Add(tn.Text);
			}
			// ArrayList.Sort uses the strings' own comparison, e.g. "b, A, c" is stored back as
			// "A,b,c".
			al.Sort();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < al.Count; i++)
			{
				if (i == 0)
					sb.Append(al[i].ToString());
				else
					sb.Append("," + al[i].ToString());
			}
			// Only the order changes; the body entries are untouched.
			SystemUtil.SetKeyValue("Template", "TemplateMenu", sb.ToString());
			// The rebuild selects the first name in the new order, saving the current editor text
			// first.
			this.ListTemplateToTreeView();

		}


	}

}
