// 主画面のファイル・編集・文字列のジョブ（ファイル、ファイルリスト、編集、検索/置換、Excel貼付、Sqlツール、文字列変換、テスト文字列）
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so the constructor runs before every test and
	/// Dispose runs after it. A test may therefore leave extra sheets open and answered dialogs
	/// behind without affecting the next one.
	/// </summary>
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// A three-line SQL sample joined with CRLF. Several tests compare results against it
		/// character for character, so its casing and line breaks matter: for example, the
		/// upper-case command is expected to turn it into "SELECT A,B\r\nFROM T\r\nWHERE A=1".
		/// </summary>
		internal const string Lines = "select a,b\r\nfrom t\r\nwhere a=1";


		/// <summary>
		/// This is the text of the StatusBar held under the field name DraroNo2StatusBar on the
		/// main form. Tests read it right after a command to see the message that command left.
		/// </summary>
		internal static string Status { get { return Ui.Field<StatusBar>(Ui.Main, "DraroNo2StatusBar").Text; } }

		/// <summary>
		/// The text area of the active sheet's editor. Tests set a selection or caret on it before
		/// running a command, because several commands act only on the selection or at the caret.
		/// </summary>
		internal static ICSharpCode.TextEditor.TextArea Area { get { return Ui.Sheet.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea; } }

		public EditorTests() { Ui.Reset(); }

		/// <summary>
		/// テストの後：答えた画面を捨て、シートは変更なしにして一つだけ残す（後で主画面が閉じられても保存を聞かれない）。
		/// </summary>
		public void Dispose() { Cleanup(); }

		/// <summary>
		/// TemplateTests.Dispose also uses this method. Clearing ChangeFlg before closing keeps
		/// Close from stopping on a save question. Only the active sheet stays open, so the next
		/// test still has a sheet. Every MDI child is cast to frmDraroNoDataSheet2, so a child of
		/// any other type would throw InvalidCastException here.
		/// </summary>
		internal static void Cleanup()
		{
			Ui.DisposeAnswered();
			foreach (Form f in Ui.Main.MdiChildren)
			{
				((frmDraroNoDataSheet2)f).ChangeFlg = false;
				// MdiChildren is read once into an array before the loop starts, so closing sheets
				// inside the loop does not disturb the iteration.
				if (f != Ui.Main.ActiveMdiChild) f.Close();
			}
		}

		/// <summary>
		/// Builds the event a shell drag of one file would carry (FileDrop data holding a single
		/// path) and passes it straight to the main form's drop handler. Key state and coordinates
		/// are zero and all effects are allowed, so no real drag is needed.
		/// </summary>
		private static void DropFile(string path)
		{
			Ui.Main.Call_frmMain3_DragDrop(Ui.Main, new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
		}

		/// <summary>
		/// This is one long scenario whose steps depend on each other. The file a.sql written by
		/// the first save is later overwritten, reopened, listed under recent files, locked and
		/// reloaded, so the steps cannot be reordered freely.
		/// </summary>
		[Fact]
		public void NewSaveAsSaveCloseOpenRecentDropAndEncoding()
		{
			string dir = TestEnv.NewDir();
			string file = Path.Combine(dir, "a.sql");
			// Command 1 gives a sheet titled with 無題 and no file name yet. That is why the first
			// save below has to take a picked path.
			Ui.Main.Gen_Act_Cmd(1);
			frmDraroNoDataSheet2 sheet = Ui.Sheet;
			Assert.StartsWith("無題", sheet.Title);
			// count is taken while the new sheet is open, so closing it must lower the number by
			// exactly one.
			int count = Ui.Main.MdiChildren.Length;
			// 保存（名前がまだ無いので名前を付けて保存）
			sheet.Ctrl_txtSqlContent.Text = Lines;
			Ui.Pick(file);
			Ui.Main.Gen_Act_Cmd(3);
			Assert.Equal(Lines, File.ReadAllText(file));
			Assert.Equal("a.sql", sheet.Title);
			Assert.Equal(file, sheet.SaveFileNM);
			// After a successful save, the sheet is titled with the bare file name, keeps the full
			// path in SaveFileNM and is no longer marked as changed.
			Assert.False(sheet.ChangeFlg);
			MenuItem recent = Ui.Field<MenuItem>(Ui.Main, "mnuRecentFiles");
			// The newest recent-file entry comes first. Only its end (a space and the full path)
			// is checked, because its start is not fixed by this test.
			Assert.EndsWith(" " + file, recent.MenuItems[0].Text);
			// 上書き保存、閉じる
			sheet.Ctrl_txtSqlContent.Text = Lines + "\r\n-- 2";
			// SaveFileNM is already set, so this second save writes to the same path without a new
			// path being picked.
			Ui.Main.Gen_Act_Cmd(3);
			Assert.Equal(Lines + "\r\n-- 2", File.ReadAllText(file));
			Ui.Main.Gen_Act_Cmd(5);
			Assert.Equal(count - 1, Ui.Main.MdiChildren.Length);
			// 開く
			Ui.Main.Gen_Act_Cmd(1);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "other";
			Ui.Pick(file);
			Ui.Main.Gen_Act_Cmd(2);
			Assert.Equal(file, Ui.Sheet.SaveFileNM);
			Assert.Equal(Lines + "\r\n-- 2", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// Opening the .sql file also switches the editor's highlighting strategy to TSQL.
			Assert.Equal("TSQL", Ui.Sheet.Ctrl_txtSqlContent.Document.HighlightingStrategy.Name);
			Ui.Main.Gen_Act_Cmd(5);
			// 最近使ったファイル（レジストリに残る）
			File.WriteAllText(file, "select 1");
			Ui.Main.Gen_Act_Cmd(1);
			// The recent entry reads the file from disk again, so the sheet shows the rewritten
			// "select 1" rather than the earlier text.
			Ui.Field<MenuItem>(Ui.Main, "mnuRecentFiles").MenuItems[0].PerformClick();
			Assert.Equal("select 1", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Assert.Equal(file, Ui.Sheet.SaveFileNM);
			Ui.Main.Gen_Act_Cmd(5);
			// Calls the MRU manager's owner-closing handler by hand with null sender and
			// arguments, standing in for the main window closing. The registry value File1 checked
			// next is expected to hold the path.
			Ui.Field<MRU.MRU2Manager>(Ui.Main, "mruManager").OnOwnerClosing(null, null);
			Assert.Equal(file, com.drarono.util.RegistryUtil.CurrentUserGet("Software\\DraroNo\\MRU", "File1"));
			// ドラッグ＆ドロップとエンコーディング（UTF-16 で読み直す）
			string wide = Path.Combine(dir, "b.txt");
			// Encoding.Unicode writes UTF-16 with a byte order mark. Choosing the Unicode entry
			// afterwards must give back the Japanese text exactly and show Unicode in the encode
			// panel.
			File.WriteAllText(wide, "あいう\r\nabc", System.Text.Encoding.Unicode);
			DropFile(wide);
			Assert.Equal("b.txt", Ui.Sheet.Title);
			// Only an entry whose text is exactly "Unicode" is clicked. If none matches, nothing
			// happens and the asserts below fail.
			foreach (MenuItem m in Ui.Field<ContextMenu>(Ui.Main, "ctxEncodeList").MenuItems) if (m.Text == "Unicode") m.PerformClick();
			Assert.Equal("あいう\r\nabc", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Assert.Equal("Unicode", Ui.Field<StatusBarPanel>(Ui.Main, "StatusBarShowEncode").Text);
			Ui.Main.Gen_Act_Cmd(5);
			// 読めなかったファイル（他が使用中）はシートの名前にならず、保存は名前を聞く
			using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				Ui.Main.Gen_Act_Cmd(1);
				Ui.Pick(file);
				Ui.Main.Gen_Act_Cmd(2);
			}
			// The failed read shows up as a message starting with 警告：, and the sheet does not take
			// a.sql as its name.
			Assert.Contains(Ui.Messages, m => m.StartsWith("警告："));
			Ui.Sheet.Ctrl_txtSqlContent.Text = "typed";
			Ui.Pick(Path.Combine(dir, "c.sql"));
			// Because the sheet was not named after a.sql, the save goes to the picked c.sql and
			// a.sql keeps "select 1".
			Ui.Main.Gen_Act_Cmd(3);
			Assert.Equal("select 1", File.ReadAllText(file));
			Assert.Equal("typed", File.ReadAllText(Path.Combine(dir, "c.sql")));
			// 閉じるときの保存が失敗したシートは閉じない
			Ui.Sheet.Ctrl_txtSqlContent.Text = "kept";
			// The folder "none" does not exist, so the save that the close question triggers has
			// to fail.
			Ui.Sheet.SaveFileNM = Path.Combine(dir, "none", "c.sql");
			count = Ui.Main.MdiChildren.Length;
			// Answers Yes only to the dialog whose text ends with 保存しますか？. The resulting save then
			// hits the missing folder.
			Ui.OnModal(f => { if (!Ui.MessageText(f).EndsWith("保存しますか？")) return false; Ui.Close(f, DialogResult.Yes); return true; });
			Ui.Main.Gen_Act_Cmd(5);
			// An unchanged sheet count and the kept text together show that the sheet stayed open
			// with its edits.
			Assert.Equal(count, Ui.Main.MdiChildren.Length);
			Assert.Equal("kept", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 変更のあるシートのファイルをまた開いて読み直す：読み直すのはそのシートで、他のシートはそのまま
			DropFile(file);
			frmDraroNoDataSheet2 first = Ui.Sheet;
			first.Ctrl_txtSqlContent.Text = "edited";
			Ui.Main.Gen_Act_Cmd(1);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "other";
			Ui.Pick(file);
			Ui.Main.Gen_Act_Cmd(2);
			Assert.Equal("select 1", first.Ctrl_txtSqlContent.Text);
			Assert.Contains(Ui.Main.MdiChildren, f => ((frmDraroNoDataSheet2)f).Ctrl_txtSqlContent.Text == "other");
		}

		[Fact]
		public void PrintGoesThroughThePrintDialogAndAProfileSheetStartsFromTheSample()
		{
			// With empty text, the print command only sets the status 印刷内容ありません。.
			Ui.Run(6, "");
			Assert.Equal("印刷内容ありません。", Status);
			string dialog = null;
			// Closes the first modal whose type name is DialogForm with OK and records its
			// caption, which is expected to be "Print".
			Ui.OnModal(f => { if (f.GetType().Name != "DialogForm") return false; dialog = f.Text; Ui.Close(f, DialogResult.OK); return true; });
			Ui.Run(6, Lines);
			Assert.Equal("Print", dialog);
			// Whether a printer is installed depends on the machine. Only the printerless case has
			// a fixed message to check, so with a printer this check is skipped.
			if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
			{
				// プリンタが無いので印刷の設定で止まる（メッセージ欄に出る）
				Assert.EndsWith("No printers are installed.", Ui.Field<TextBox>(Ui.Sheet, "txtMsg").Text);
			}
			// 新規（文法プロファイル）：exe の横の sample/template.sql が初期内容
			string sample = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "sample");
			// made records whether the sample folder was absent beforehand, so finally deletes
			// only a folder this test created. template.sql is removed in any case.
			bool made = !Directory.Exists(sample);
			try
			{
				Directory.CreateDirectory(sample);
				File.WriteAllText(Path.Combine(sample, "template.sql"), "-- 見本\r\nselect *");
				// Picking TSQL is expected to load template.sql as the initial text. Picking Java
				// afterwards is expected to give an empty text with Java highlighting.
				foreach (MenuItem m in Ui.Field<ContextMenu>(Ui.Main, "ctxLanguageProfile").MenuItems) if (m.Text == "TSQL") m.PerformClick();
				Assert.Equal("TSQL", Ui.Sheet.Ctrl_txtSqlContent.Document.HighlightingStrategy.Name);
				Assert.Equal("-- 見本\r\nselect *", Ui.Sheet.Ctrl_txtSqlContent.Text);
				foreach (MenuItem m in Ui.Field<ContextMenu>(Ui.Main, "ctxLanguageProfile").MenuItems) if (m.Text == "Java") m.PerformClick();
				Assert.Equal("Java", Ui.Sheet.Ctrl_txtSqlContent.Document.HighlightingStrategy.Name);
				Assert.Equal("", Ui.Sheet.Ctrl_txtSqlContent.Text);
			}
			finally
			{
				File.Delete(Path.Combine(sample, "template.sql"));
				if (made) Directory.Delete(sample);
			}
		}

		/// <summary>主画面のシートのうち path を開いているもの</summary>
		internal static frmDraroNoDataSheet2 SheetOf(string path)
		{
			// Compares the full path with ==, so it matches only the exact string in SaveFileNM,
			// case and separators included. It returns null when no sheet holds the path, which
			// tests use to prove a file was not opened.
			foreach (Form f in Ui.Main.MdiChildren) if (((frmDraroNoDataSheet2)f).SaveFileNM == path) return (frmDraroNoDataSheet2)f;
			return null;
		}

		[Fact]
		public void FileListAddRemoveAndOpenEntries()
		{
			string dir = TestEnv.NewDir();
			string[] files = new string[3];
			// Each file fi holds "select i", so a sheet's text tells which file it came from.
			for (int i = 0; i < 3; i++) { files[i] = Path.Combine(dir, "f" + i + ".sql"); File.WriteAllText(files[i], "select " + i); }
			// 画面の中で開く画面（ファイル選択）に答えるため、操作は画面のメッセージループで行う
			Ui.OnModal<frmFileList>(f => f.BeginInvoke(new MethodInvoker(delegate
			{
				// All three files are added, the middle one (files[1]) is selected and deleted,
				// and then the list is loaded. So only f0 and f2 are expected to be stored and
				// opened.
				foreach (string file in files) { Ui.Pick(file); Ui.Field<Button>(f, "btnFileAdd").PerformClick(); }
				Ui.Field<ListBox>(f, "lstFileList").SelectedItem = files[1];
				Ui.Field<Button>(f, "btnFileDelete").PerformClick();
				Ui.Field<Button>(f, "btnLoadFileList").PerformClick();
			})));
			Ui.Main.Gen_Act_Cmd(90);
			// FileListMenu holds comma-separated keys. Each key's value is "file name,full path",
			// for example "f0.sql," followed by files[0].
			string[] keys = com.drarono.util.SystemUtil.FindKeyValue("FileList", "FileListMenu").Split(',');
			Assert.Equal(2, keys.Length);
			Assert.Equal("f0.sql," + files[0], com.drarono.util.SystemUtil.FindKeyValue("FileList", keys[0]));
			Assert.Equal("f2.sql," + files[2], com.drarono.util.SystemUtil.FindKeyValue("FileList", keys[1]));
			Assert.Equal("select 0", SheetOf(files[0]).Ctrl_txtSqlContent.Text);
			Assert.Equal("f2.sql", SheetOf(files[2]).Title);
			Assert.Null(SheetOf(files[1]));
			// 一覧の項目をダブルクリックしてその一つだけを開く
			SheetOf(files[0]).Close();
			SheetOf(files[2]).Close();
			// After the deletion, index 1 of the list is f2.sql. That is why files[2] is expected
			// open and files[0] is not.
			Ui.OnModal<frmFileList>(f => { Ui.Field<ListBox>(f, "lstFileList").SelectedIndex = 1; f.Gen_Act_Cmd(6); });
			Ui.Main.Gen_Act_Cmd(90);
			Assert.Equal("select 2", SheetOf(files[2]).Ctrl_txtSqlContent.Text);
			Assert.Null(SheetOf(files[0]));
			SheetOf(files[2]).Close();
		}

		[Fact]
		public void EditUndoRedoCutCopyPasteCaseCommentJump()
		{
			// When nothing is selected, 14 upper-cases and 15 lower-cases the whole text. 8 then
			// brings back the upper-case text and 9 the lower-case one.
			Assert.Equal("SELECT A,B\r\nFROM T\r\nWHERE A=1", Ui.Run(14, Lines));
			Assert.Equal(Lines, Ui.Run(15, "SELECT A,B\r\nFROM T\r\nWHERE A=1"));
			Ui.Main.Gen_Act_Cmd(8);
			Assert.Equal("SELECT A,B\r\nFROM T\r\nWHERE A=1", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Ui.Main.Gen_Act_Cmd(9);
			Assert.Equal(Lines, Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 選択だけを大文字へ、切り取り、貼り付け、コピー
			Area.Select(0, 6);
			Ui.Main.Gen_Act_Cmd(14);
			Assert.StartsWith("SELECT a,b", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// Cutting seven characters takes "SELECT " with its space, leaving the text starting
			// at "a,b". The paste at the very end then appends exactly that cut text.
			Area.Select(0, 7);
			Ui.Main.Gen_Act_Cmd(10);
			Assert.Equal("a,b\r\nfrom t\r\nwhere a=1", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Area.Select(Ui.Sheet.Ctrl_txtSqlContent.Text.Length, 0);
			Ui.Main.Gen_Act_Cmd(12);
			Assert.Equal("a,b\r\nfrom t\r\nwhere a=1SELECT ", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Area.Select(0, 3);
			Ui.Main.Gen_Act_Cmd(11);
			Assert.Equal("a,b", Clipboard.GetText());
			// コメント（行頭に -- を付け外し）
			Ui.Sheet.Ctrl_txtSqlContent.Text = Lines;
			// With only a caret on line one, the toggle works on that line alone. The first run
			// adds -- at its start and the second removes it, giving Lines back.
			Area.Select(0, 0);
			Ui.Main.Gen_Act_Cmd(71);
			Assert.StartsWith("--select a,b\r\nfrom t", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Ui.Main.Gen_Act_Cmd(71);
			Assert.Equal(Lines, Ui.Sheet.Ctrl_txtSqlContent.Text);
			// ジャンプ：３行目へ
			Ui.OnModal<DraroNo.form.common.frmJump>(f => { Ui.Field<NumericUpDown>(f, "numLineNo").Value = 3; Ui.Field<Button>(f, "btnOK").PerformClick(); });
			Ui.Main.Gen_Act_Cmd(79);
			Assert.Equal(2, Area.Caret.Line);
		}

		[Fact]
		public void FontQuickHintWindowModesAndParameterBar()
		{
			// フォント：ダイアログ（既定は GVals の字体）を OK で閉じるとその字体が編集欄に入る
			Ui.Sheet.Ctrl_txtSqlContent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 20);
			Ui.OnModal(f => { if (f.GetType().Name != "DialogForm") return false; Ui.Close(f, DialogResult.OK); return true; });
			Ui.Main.Gen_Act_Cmd(16);
			Assert.Same(GVals.ContentFont, Ui.Sheet.Ctrl_txtSqlContent.Font);
			// クイックヒント：キャレット前の単語に合う SQL 語句を選んで挿入
			Ui.Sheet.Ctrl_txtSqlContent.Text = "sel";
			Area.Select(3, 0);
			Ui.Main.Gen_Act_Cmd(17);
			Form hint = null;
			foreach (Form f in Application.OpenForms) if (f is ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow) hint = f;
			Assert.NotNull(hint);
			hint.GetType().GetMethod("InsertSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hint, null);
			Assert.Equal("SELECT", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 全画面編集モード・Sqlデバッグモード・全機能編集モード
			Ui.Main.Gen_Act_Cmd(76);
			Assert.False(Ui.Main.pnlOption_Visible || Ui.Main.DraroNo2ToolBar_Visible || Ui.Main.DraroNo2ToolBar2_Visible);
			Ui.Main.Gen_Act_Cmd(88);
			Assert.False(Ui.Main.pnlOption_Visible || Ui.Main.DraroNo2ToolBar_Visible);
			Assert.True(Ui.Field<Control>(Ui.Sheet, "DraroNo2TabControl").Visible);
			Ui.Main.Gen_Act_Cmd(77);
			Assert.True(Ui.Main.pnlOption_Visible && Ui.Main.DraroNo2ToolBar_Visible && Ui.Main.DraroNo2ToolBar2_Visible);
			// ログウィンドウ（メッセージ欄）の表示切替、パラメーターバーの表示切替
			Ui.Main.Gen_Act_Cmd(72);
			Assert.False(Ui.Field<Control>(Ui.Sheet, "DraroNo2TabControl").Visible);
			Ui.Main.Gen_Act_Cmd(72);
			Assert.True(Ui.Field<Control>(Ui.Sheet, "DraroNo2TabControl").Visible);
			Ui.Field<MenuItem>(Ui.Main, "mnuParamBar").PerformClick();
			Assert.False(Ui.Main.pnlOption_Visible);
			Ui.Field<MenuItem>(Ui.Main, "mnuParamBar").PerformClick();
			Assert.True(Ui.Main.pnlOption_Visible);
			Ui.Main.Gen_Act_Cmd(73);
			Assert.True(Ui.Main.TopMost);
			Ui.Main.Gen_Act_Cmd(73);
			Assert.False(Ui.Main.TopMost);
			// ウィンドウ表示名称変更（使われている名称は受け付けず、もう一度聞く）
			string title = Ui.Sheet.Title;
			Ui.OnModal<DraroNo.form.common.frmNameInput>(f => { Ui.Field<TextBox>(f, "txtName").Text = title; f.Gen_Act_Cmd(1); });
			Ui.OnModal<DraroNo.form.common.frmNameInput>(f => { Ui.Field<TextBox>(f, "txtName").Text = "編集A"; f.Gen_Act_Cmd(1); });
			Ui.Main.Gen_Act_Cmd(67);
			Assert.Equal("編集A", Ui.Sheet.Title);
			Assert.Equal(new[] { "提示：入力された名称が既に存在しています。" }, Ui.Messages.ToArray());
			// パラメーターバー：タブをスペースに、行ハイライト、Insertコメント桁（最後に元に戻す）
			CheckBox tab = Ui.Field<CheckBox>(Ui.Main, "chkTabToSpace");
			CheckBox highlight = Ui.Field<CheckBox>(Ui.Main, "chkHighlightShow");
			CheckBox insertComment = Ui.Field<CheckBox>(Ui.Main, "chkInsertComment");
			bool[] before = { tab.Checked, highlight.Checked, insertComment.Checked };
			try
			{
				// Each box is flipped first and then set to true, so CheckedChanged fires whatever
				// the starting state. Setting Checked to the value it already has raises no event.
				tab.Checked = !tab.Checked;
				tab.Checked = true;
				Assert.True(Ui.Sheet.Ctrl_txtSqlContent.ConvertTabsToSpaces);
				tab.Checked = false;
				Assert.False(Ui.Sheet.Ctrl_txtSqlContent.ConvertTabsToSpaces);
				highlight.Checked = !highlight.Checked;
				highlight.Checked = true;
				Assert.Equal(ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow, Ui.Sheet.Ctrl_txtSqlContent.LineViewerStyle);
				highlight.Checked = false;
				Assert.Equal(ICSharpCode.TextEditor.Document.LineViewerStyle.None, Ui.Sheet.Ctrl_txtSqlContent.LineViewerStyle);
				insertComment.Checked = !insertComment.Checked;
				insertComment.Checked = true;
				Assert.True(Ui.Field<NumericUpDown>(Ui.Main, "numInsertCommnt").Visible);
				insertComment.Checked = false;
				Assert.False(Ui.Field<NumericUpDown>(Ui.Main, "numInsertCommnt").Visible);
			}
			finally
			{
				// Restores the three boxes even when an assert fails, so later code sees the
				// states read before the changes.
				tab.Checked = before[0]; highlight.Checked = before[1]; insertComment.Checked = before[2];
			}
		}

		// ツールバー2のアマゾンショップボタン：Action93 がブラウザーに URL を渡す（ブラウザーが無いのでヘルプ説明と同じエラー）
		[Fact]
		public void ShopButtonOfTheSecondToolbarOpensTheShopPage()
		{
			Assert.NotNull(Ui.Sheet);
			// Invokes the second toolbar's private click handler with a click event for that
			// button, as a real click would.
			Ui.Call(Ui.Main, "DraroNo2ToolBar2_ButtonClick", Ui.Main, new ToolBarButtonClickEventArgs(Ui.Field<ToolBarButton>(Ui.Main, "tbAmazon")));
			Assert.Equal("実行異常", Status);
			Assert.Equal(new[] { "エラー：Cannot find the specified file" }, Ui.Messages.ToArray());
		}

		[Fact]
		public void FindNextAndReplaceWithAndWithoutCase()
		{
			// "Select" sits at offset 6, right after the six characters "-- q\r\n", and a
			// lower-case "select" comes later. With case ignored both match, hence two found.
			string text = "-- q\r\nSelect a\r\nfrom t\r\nwhere a in (select a from u)";
			Ui.OnModal<frmFind>(f => { Ui.Field<TextBox>(f, "txtFindContent").Text = "select"; Ui.Field<CheckBox>(f, "chkDaisyoMoji").Checked = false; Ui.Field<Button>(f, "btnFind").PerformClick(); });
			Ui.Run(13, text);
			Assert.Equal(6, Area.SelectionStart);
			Assert.Equal("Select", Area.SelectedText);
			Assert.StartsWith("2個検索されました", Status);
			// Find next moves to the second match. A third call finds none and reports reaching
			// the end of the text.
			Ui.Main.Gen_Act_Cmd(70);
			Assert.Equal(text.IndexOf("select"), Area.SelectionStart);
			Ui.Main.Gen_Act_Cmd(70);
			Assert.Equal("文末に着きました。", Status);
			// 大小文字区別ありの置換は "select" だけ
			Ui.OnModal<frmFind>(f => { Ui.Field<TextBox>(f, "txtFindContent").Text = "select"; Ui.Field<TextBox>(f, "txtReplace").Text = "SELECT"; Ui.Field<CheckBox>(f, "chkDaisyoMoji").Checked = true; Ui.Field<Button>(f, "btnReplace").PerformClick(); });
			Assert.Equal("-- q\r\nSelect a\r\nfrom t\r\nwhere a in (SELECT a from u)", Ui.Run(13, text));
			Assert.Equal("1個置換されました。", Status);
			// 区別なしは両方
			Ui.OnModal<frmFind>(f => { Ui.Field<TextBox>(f, "txtReplace").Text = "sel"; Ui.Field<CheckBox>(f, "chkDaisyoMoji").Checked = false; Ui.Field<Button>(f, "btnReplace").PerformClick(); });
			Assert.Equal("-- q\r\nsel a\r\nfrom t\r\nwhere a in (sel a from u)", Ui.Run(13, text));
		}

		[Fact]
		public void ExcelPasteTurnsTabsIntoCommasAtTheCaret()
		{
			// Both formats go on one DataObject. The tab-separated Text form is what the expected
			// result is built from.
			DataObject data = new DataObject();
			data.SetData("XML Spreadsheet", "<Workbook/>");
			data.SetData(DataFormats.Text, "id\tname \r\n1\t abc\r\n2\tdef\r\n");
			Clipboard.SetDataObject(data);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "-- x\r\n";
			Area.Select(6, 0);
			Ui.Main.Gen_Act_Cmd(80);
			// Tabs become commas, spaces around cells go ("name " and " abc"), and the trailing
			// CRLF is not kept. The text lands at offset 6, right after "-- x\r\n".
			Assert.Equal("-- x\r\nid,name\r\n1,abc\r\n2,def", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// DIF（タブを含む文字列）も同じ
			data = new DataObject();
			data.SetData("DataInterchangeFormat", "TABLE");
			data.SetData(DataFormats.Text, "a\tb\r\nc\td");
			Clipboard.SetDataObject(data);
			Assert.Equal("a,b\r\nc,d", Ui.Run(80, ""));
		}

		[Fact]
		public void SqlToolsRestoreFormatOptionsOneLineClearAndCut()
		{
			CheckBox comma = Ui.Field<CheckBox>(Ui.Main, "chkCommaPosition");
			NumericUpDown indent = Ui.Field<NumericUpDown>(Ui.Main, "txtIndentCountUpDown");
			CheckBox insertComment = Ui.Field<CheckBox>(Ui.Main, "chkInsertComment");
			NumericUpDown commentAt = Ui.Field<NumericUpDown>(Ui.Main, "numInsertCommnt");
			// The current check and number states are saved so finally can put them back even when
			// a format assert fails.
			bool[] before = { comma.Checked, insertComment.Checked };
			decimal[] numbers = { indent.Value, commentAt.Value };
			string insert = "insert into t (a,b) values (1,'x,y')";
			try
			{
				// 後ろカンマ・インデント２（WHERE の次の条件は一段深い）
				comma.Checked = false;
				indent.Value = 2;
				// With commas at the line end and indent 2, list items get two spaces and the
				// WHERE condition four. Command 27 then returns Lines, the text from before the
				// format, whatever the current text is.
				Assert.Equal("select\r\n  a,\r\n  b\r\nfrom\r\n  t\r\nwhere\r\n    a = 1", Ui.Run(28, Lines));
				Assert.Equal(Lines, Ui.Run(27, "changed"));
				// INSERT の値に列名コメント（桁 20 に揃える）、前カンマと後ろカンマ
				insertComment.Checked = true;
				commentAt.Value = 20;
				// Each value gets a -- comment naming its column, and the comments of both rows
				// start at the same column. The quoted 'x,y' stays one value despite its comma.
				Assert.Equal("insert into t\r\n(\r\n  a,\r\n  b\r\n)\r\nvalues\r\n(\r\n  1,                 -- a\r\n  'x,y'              -- b\r\n)\r\n", Ui.Run(28, insert));
				comma.Checked = true;
				// Leading-comma mode moves the comma to the start of the second item in both the
				// column list and the value list.
				Assert.Equal("insert into t\r\n(\r\n  a\r\n  ,b\r\n)\r\nvalues\r\n(\r\n  1                  -- a\r\n  ,'x,y'             -- b\r\n)\r\n", Ui.Run(28, insert));
			}
			finally
			{
				comma.Checked = before[0]; insertComment.Checked = before[1]; indent.Value = numbers[0]; commentAt.Value = numbers[1];
			}
			Assert.Equal("select a from t;\r\nupdate t set a=1;\r\n", Ui.Run(29, "select a\r\nfrom t;\r\nupdate t\r\nset a=1;"));
			Assert.Equal("select a /* x */ from t\r\n", Ui.Run(29, "select a /* x */\r\nfrom t"));
			// Sqlクリア：空白と指定文字だけを消す、全部消す、空の時
			Ui.OnModal<frmClearOption>(f => { f.RdoClearOption = true; f.ChkSpace = true; f.ChkTab = false; f.ChkCustomize = true; f.TxtCustomizeText = "=;"; Ui.Field<Button>(f, "btnOK").PerformClick(); });
			Assert.Equal("selecta,b\r\nfromt\r\nwherea1", Ui.Run(30, Lines.Replace("a=1", "a = 1;")));
			Ui.OnModal<frmClearOption>(f => { f.RdoAllClear = true; Ui.Field<Button>(f, "btnOK").PerformClick(); });
			Assert.Equal("", Ui.Run(30, Lines));
			Ui.Run(30, "");
			Assert.Equal("クリア内容はありません。", Status);
			// Sql切り出し：VB と Java の文字列から
			Assert.Equal("select a \r\nfrom t\r\n where a=1 \r\n", Ui.Run(63, "sql = \"select a \" & _\r\n      \"from t\"\r\nsb.append(\" where a=1 \");"));
		}

		[Fact]
		public void StringConversions()
		{
			// 全角へ・半角へ（Microsoft.VisualBasic の StrConv）
			Assert.Equal("ａｂｃ　１２３\r\nアイウ", Ui.Run(58, "abc 123\r\nｱｲｳ"));
			Assert.Equal("abc 123\r\nｱｲｳ", Ui.Run(59, "ａｂｃ　１２３\r\nアイウ"));
			Assert.Equal("アイウ　ダ", Ui.Run(58, "アイウ ﾀﾞ"));
			Assert.Equal("ｱｲｳ ﾀﾞ", Ui.Run(59, "アイウ　ダ"));
			// 文字数計算（バイト数は既定のエンコーディングで数える）
			Ui.Run(38, "ab\r\nあ");
			Assert.StartsWith("文字数計算：文字数：5 ", Ui.Messages[0]);
			Assert.Contains("Byte数：" + System.Text.Encoding.Default.GetByteCount("ab\r\nあ") + " ", Ui.Messages[0]);
			// Both ends of every line are trimmed, the tab included.
			Assert.Equal("a b\r\nc", Ui.Run(39, "  a b \r\n\tc  "));
			// Lines are trimmed and only the first of equal lines is kept, the empty line
			// included. Every output line ends with CRLF.
			Assert.Equal("b\r\na\r\n\r\nc\r\n", Ui.Run(56, "b\r\n a\r\nb\r\n\r\na \r\n\r\nc"));
			Assert.Equal("Hello World\r\nSelect Name\r\n", Ui.Run(57, "hello world\r\nSELECT name"));
			// Positions 2 to 4 give "bcd" from "abcde" but only "あ" from "xあい". The trailing empty
			// line gives no output line.
			Ui.OnModal<frmBlockGet>(f => { Ui.Field<TextBox>(f, "txtFromPos").Text = "2"; Ui.Field<TextBox>(f, "txtToPos").Text = "4"; Ui.Field<Button>(f, "btnOK").PerformClick(); });
			Assert.Equal("bcd\r\nあ", Ui.Run(65, "abcde\r\nxあい\r\n"));
			// Messages are cleared so the empty-input check sees only its single hint.
			Ui.Messages.Clear();
			Ui.Run(65, "");
			Assert.Equal(new[] { "提示：入力内容はありません。" }, Ui.Messages.ToArray());
			// Empty and whitespace-only lines are removed, along with the final line break.
			Assert.Equal("a\r\nb\r\nc", Ui.Run(69, "\r\na\r\n\r\n  \r\nb\r\nc\r\n"));
		}

		[Fact]
		public void TestStringsOfEachKindLengthLinesAndPadding()
		{
			string[] got = new string[4];
			for (int k = 0; k < 4; k++)
			{
				// kind is copied on each pass because a for loop shares one variable. Without the
				// copy, the lambda would see the loop's final value.
				int kind = k;
				Ui.OnModal<frmMakeTestString>(f =>
				{
					Ui.Field<ComboBox>(f, "cboOutputType").SelectedIndex = kind;
					Ui.Field<ComboBox>(f, "cboOutputMethod").SelectedIndex = kind;
					Ui.Field<NumericUpDown>(f, "numItemLength").Value = 3;
					Ui.Field<NumericUpDown>(f, "numLinesCount").Value = 3;
					Ui.Field<Button>(f, "btnOK").PerformClick();
				});
				// Each pass sets both combo indexes to k, with length 3 and 3 lines. For example,
				// kind 0 gives 000, 001, 002 and kind 1 gives A00, B00, C00.
				got[k] = Ui.Run(66, "old");
			}
			Assert.Equal("000\r\n001\r\n002", got[0]);
			Assert.Equal("A00\r\nB00\r\nC00", got[1]);
			Assert.Equal(" きゃ\r\n きぃ\r\n きゅ", got[2]);
			Assert.Equal("キャ\r\nキィ\r\nキュ", got[3]);
			// F1Content keeps the text from before the last command, here "old".
			Assert.Equal("old", Ui.Sheet.F1Content);
		}
	}
}
