// 手元機能：各ツール画面を主画面の「手元機能」メニューと TemotoStartUp の GRun.RunForm から開き、テストが作るフォルダで実行する
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.drarono.util;
using DraroNo.common;
using DraroNo.form.common;
using DraroNo.form.ifunc;
using DraroNo.form.ifunc.subform;
using NPOI.HSSF.UserModel;
using Xunit;

namespace DraroNo.Tests
{
	public class ToolTests
	{
		/// <summary>主画面のメニュー（launcher = 0）か GRun.RunForm(launcher) でツールを開く。</summary>
		private static T Open<T>(string menu, int launcher) where T : Form
		{
			// Showing the main form also creates it on first use, with the setup loaded. `Reset`
			// then drops responses and messages left by an earlier test.
			Ui.Main.Show();
			Ui.Reset();
			if (launcher == 0)
			{
				// Every context menu item whose text equals `menu` is clicked. A text that matches
				// no item opens nothing, and the `NotNull` assert below fails.
				foreach (MenuItem m in Ui.Field<ContextMenu>(Ui.Main, "ctxBenriFuncs").MenuItems) if (m.Text == menu) m.PerformClick();
			}
			else GRun.RunForm(launcher);
			// Pumps the message loop so the newly opened tool form appears in
			// `Application.OpenForms`.
			Application.DoEvents();
			T found = null;
			// If several forms of type `T` are open, the last one listed is taken.
			foreach (Form f in Application.OpenForms) if (f is T) found = (T)f;
			Assert.NotNull(found);
			return found;
		}


		/// <summary>
		/// Looks up the button by its field name, including base class fields. It pumps messages
		/// after the click so that forms and dialogs opened by it are processed.
		/// </summary>
		private static void Click(Form f, string button)
		{
			Ui.Field<Button>(f, button).PerformClick();
			Application.DoEvents();
		}

		/// <summary>子孫の中の最初の T</summary>
		private static T Find<T>(Control c) where T : Control
		{
			foreach (Control child in c.Controls)
			{
				// Depth first: a child's own subtree is searched before its next sibling, so the
				// first match in that order is returned.
				T t = child as T ?? Find<T>(child);
				if (t != null) return t;
			}
			return null;
		}

		/// <summary>
		/// Lists every file and folder below `dir`, relative to it with `/` separators, sorted
		/// ordinally and comma-joined. For example, a folder holding `sub/c.txt` and `a.txt` gives
		/// `a.txt,sub,sub/c.txt`, and an empty folder gives `""`.
		/// </summary>
		private static string Files(string dir)
		{
			string[] names = Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories);
			// `dir.Length + 1` strips the folder itself plus the separator that follows it.
			for (int i = 0; i < names.Length; i++) names[i] = names[i].Substring(dir.Length + 1).Replace('\\', '/');
			Array.Sort(names, StringComparer.Ordinal);
			return string.Join(",", names);
		}

		/// <summary>
		/// Builds a new folder under the test root. An entry ending in `/` creates only a folder.
		/// Any other entry creates its parent folders and a file whose text names the file, for
		/// example `sub/y.txt` holds `"foo y.txt\r\nbar"`.
		/// </summary>
		private static string MakeDir(params string[] files)
		{
			string dir = TestEnv.NewDir();
			foreach (string f in files)
			{
				string p = Path.Combine(dir, f);
				Directory.CreateDirectory(Path.GetDirectoryName(p));
				// The `foo` and `bar` words are what the replace tests search for, and the file
				// name in the text shows which source a copied or renamed file came from.
				if (!f.EndsWith("/")) File.WriteAllText(p, "foo " + Path.GetFileName(f) + "\r\nbar");
			}
			return dir;
		}

		/// <summary>
		/// Launcher 0 opens the tool from the main menu and 1 through `GRun.RunForm`, so both paths
		/// are checked against the same behaviour.
		/// </summary>
		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void FolderSoujiEmptiesEachListedFolderAndWritesDelCommands(int launcher)
		{
			// `keep` is never listed, so it must come through with its file intact.
			string a = MakeDir("x.txt", "sub/y.txt"), b = MakeDir("z.log"), keep = MakeDir("k.txt");
			frmFolderSouji f = Open<frmFolderSouji>("フォルダ掃除機", launcher);
			TextBox list = Ui.Field<TextBox>(f, "txtContent");
			list.Text = "";
			Click(f, "btnOK");
			Assert.Contains("：掃除フォルダがありません", Ui.Messages);

			// The trailing line break must not make the tool treat an empty line as a folder.
			list.Text = a + "\r\n" + b + "\r\n";
			Click(f, "btnOK");
			// Both folders are emptied completely, including the subfolder `sub` of `a`, yet the
			// folders themselves remain.
			Assert.Equal("", Files(a));
			Assert.Equal("", Files(b));
			Assert.Equal("k.txt", Files(keep));
			// The folder list is saved in the settings as typed, trailing line break included.
			Assert.Equal(list.Text, SystemUtil.FindKeyValue("Others", "FileSouji"));

			Click(f, "btnBatFile");
			Form output = null;
			// The batch output opens as a separate form, so it is found among the open forms.
			foreach (Form o in Application.OpenForms) if (o is frmMacroOutput) output = o;
			RichTextBox bat = Find<RichTextBox>(output);
			Assert.Contains("del /F /S /Q \"" + a + "\"\r\ndel /F /S /Q \"" + b + "\"", bat.Text);
			output.Close();

			// This menu item adds the system temp path as a line of its own.
			Ui.Field<MenuItem>(f, "mnuTempFolders").PerformClick();
			Assert.Contains(Path.GetTempPath() + "\r\n", list.Text);
			f.Close();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(2)]
		public void FolderListShowsFoldersThenFilesAndLoadsSubfoldersOnExpand(int launcher)
		{
			// Created in the order `b`, `a`, so the tree must sort the files itself.
			string dir = MakeDir("b.txt", "a.txt", "sub/c.txt");
			frmFolderList f = Open<frmFolderList>("フォルダツリー", launcher);
			TreeView tree = Ui.Field<TreeView>(f, "tvwFolder");
			// The folder box is not filled in yet, so the tool reports a missing folder.
			Click(f, "btnShow");
			Assert.Contains("提示：指定されたフォルダは存在しません。", Ui.Messages);

			Ui.Field<TextBox>(f, "txtFolder").Text = "";
			// Registers the answer for the folder dialog that `btnSelect` opens.
			Ui.Pick(dir);
			Click(f, "btnSelect");
			TreeNode root = tree.Nodes[0];
			Assert.Equal(dir, root.Text);
			Assert.Equal(3, root.Nodes.Count);
			// Folders come before files, and files are in name order even though `b.txt` was
			// written first.
			Assert.Equal("sub,a.txt,b.txt", root.Nodes[0].Text + "," + root.Nodes[1].Text + "," + root.Nodes[2].Text);
			// The subfolder's children appear only once it is expanded.
			root.Nodes[0].Expand();
			Assert.Equal("c.txt", root.Nodes[0].Nodes[0].Text);
			f.Close();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(3)]
		public void ContentReplaceRewritesFilesByExtensionSubfolderAndLine(int launcher)
		{
			string dir = MakeDir("a.txt", "b.cs", "c.log", "sub/d.txt");
			frmFolderSubFilesContentReplace f = Open<frmFolderSubFilesContentReplace>("ファイルから内容置換", launcher);
			TextBox folder = Ui.Field<TextBox>(f, "txtFolder"), from = Ui.Field<TextBox>(f, "txtReplaceFrom"), to = Ui.Field<TextBox>(f, "txtReplaceTo");
			CheckBox sub = Ui.Field<CheckBox>(f, "chkSubFolder");
			// Index 1 is the folder mode; index 0, used further down, takes a single file.
			Ui.Field<ComboBox>(f, "cboType").SelectedIndex = 1;
			folder.Text = "";
			Click(f, "btnOK");
			Assert.Contains("置換処理：検索フォルダを入力してください。", Ui.Messages);

			// 一括置換：拡張子 .txt と .cs、サブフォルダなし
			folder.Text = dir;
			Ui.Field<TextBox>(f, "txtExtendNames").Text = ".txt;.cs";
			from.Text = "foo";
			to.Text = "baz";
			sub.Checked = false;
			Ui.Field<CheckBox>(f, "chkUTF8").Checked = true;
			// Only `.txt` and `.cs` in the top folder change: `c.log` is excluded by extension and
			// `sub/d.txt` by the unchecked subfolder box.
			Click(f, "btnOK");
			Assert.Equal("baz a.txt\r\nbar", File.ReadAllText(Path.Combine(dir, "a.txt")));
			Assert.Equal("baz b.cs\r\nbar", File.ReadAllText(Path.Combine(dir, "b.cs")));
			Assert.Equal("foo c.log\r\nbar", File.ReadAllText(Path.Combine(dir, "c.log")));
			Assert.Equal("foo d.txt\r\nbar", File.ReadAllText(Path.Combine(dir, "sub/d.txt")));

			// 行単位置換：各行を対応する行に、サブフォルダも
			from.Text = "foo\r\nbar";
			to.Text = "1\r\n2";
			sub.Checked = true;
			Click(f, "btnReplaceLine");
			Assert.Equal("baz a.txt\r\n2", File.ReadAllText(Path.Combine(dir, "a.txt")));
			Assert.Equal("1 d.txt\r\n2", File.ReadAllText(Path.Combine(dir, "sub/d.txt")));
			Assert.Equal("foo c.log\r\nbar", File.ReadAllText(Path.Combine(dir, "c.log")));
			// Options are stored under the tool's settings section, which is why they come back
			// when the form is opened again.
			Assert.Equal("True", SystemUtil.FindKeyValue("FolderSubFilesContentReplace", "IsSubFolder"));
			f.Close();

			// 設定は次に開いた時に戻り、ファイル一つの置換（既定のエンコーディング）もできる
			f = Open<frmFolderSubFilesContentReplace>("ファイルから内容置換", launcher);
			Assert.Equal(".txt;.cs", Ui.Field<TextBox>(f, "txtExtendNames").Text);
			Assert.Equal(dir, Ui.Field<TextBox>(f, "txtFolder").Text);
			Ui.Field<ComboBox>(f, "cboType").SelectedIndex = 0;
			Ui.Field<TextBox>(f, "txtFolder").Text = Path.Combine(dir, "c.log");
			Ui.Field<CheckBox>(f, "chkUTF8").Checked = false;
			Ui.Field<TextBox>(f, "txtReplaceFrom").Text = "foo";
			Ui.Field<TextBox>(f, "txtReplaceTo").Text = "ok";
			Click(f, "btnOK");
			Assert.Equal("ok c.log\r\nbar", File.ReadAllText(Path.Combine(dir, "c.log")));
			f.Close();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(4)]
		public void FolderRealSyncCopiesNewAndChangedFilesByTheRules(int launcher)
		{
			// The trailing `/` makes `empty` a folder with no file, used to check that empty
			// folders are not copied.
			string src = MakeDir("a.txt", "same.txt", "b.log", "sub/c.txt", "sub2/d.log", "empty/");
			string dst = MakeDir("a.txt", "same.txt");
			// The destination `a.txt` is older than the source, so it counts as changed;
			// `same.txt` gets equal times and different text, so it must be left alone.
			File.SetLastWriteTime(Path.Combine(dst, "a.txt"), new DateTime(2001, 1, 1));
			File.WriteAllText(Path.Combine(dst, "same.txt"), "dst");
			File.SetLastWriteTime(Path.Combine(src, "same.txt"), new DateTime(2011, 1, 1));
			File.SetLastWriteTime(Path.Combine(dst, "same.txt"), new DateTime(2011, 1, 1));
			frmFolderRealSync f = Open<frmFolderRealSync>("フォルダ同期", launcher);
			Ui.Field<TextBox>(f, "txtFolder1").Text = "";
			// With folder ① empty the tool only reports it and copies nothing.
			Click(f, "btnOK");
			Assert.Contains("提示：更新元フォルダ①を入力してください。", Ui.Messages);

			// .txt だけ、サブフォルダあり、空フォルダは作らない；同じ日時のファイルはそのまま
			Ui.Field<TextBox>(f, "txtFolder1").Text = src;
			Ui.Field<TextBox>(f, "txtFolder2").Text = dst;
			Ui.Field<TextBox>(f, "txtExtNames").Text = ".txt";
			Ui.Field<CheckBox>(f, "chkSubFolder").Checked = true;
			Ui.Field<CheckBox>(f, "chkKaraFolder").Checked = false;
			Ui.Field<CheckBox>(f, "chkDatetimeFilter").Checked = false;
			Ui.Field<CheckBox>(f, "chkVersion").Checked = false;
			Ui.Field<CheckBox>(f, "chkFileReWrite").Checked = false;
			Click(f, "btnOK");
			// `b.log`, `sub2/d.log` and `empty` are skipped: the first two fail the `.txt` filter,
			// and `sub2` and `empty` would hold no copied file while empty folders are off.
			Assert.Equal("a.txt,same.txt,sub,sub/c.txt", Files(dst));
			Assert.Equal("foo a.txt\r\nbar", File.ReadAllText(Path.Combine(dst, "a.txt")));
			Assert.Equal("dst", File.ReadAllText(Path.Combine(dst, "same.txt")));
			Assert.Contains(" 新規", Ui.Field<TextBox>(f, "txtLogMsg").Text);
			Assert.Equal(".txt", SystemUtil.FindKeyValue("FolderRealSync", "ExtNames"));

			// 上書き確認に「いいえ」：更新されたファイルも置き換えない
			File.WriteAllText(Path.Combine(src, "a.txt"), "new");
			File.SetLastWriteTime(Path.Combine(src, "a.txt"), DateTime.Now.AddMinutes(1));
			Ui.Field<CheckBox>(f, "chkFileReWrite").Checked = true;
			// Only the prompt whose text contains the overwrite word is answered No. Other modals
			// get `false`, are left to the default answers, and this handler stays registered.
			Ui.OnModal(m => { if (!Ui.MessageText(m).Contains("上書き")) return false; Ui.Close(m, DialogResult.No); return true; });
			Click(f, "btnOK");
			Assert.Equal("foo a.txt\r\nbar", File.ReadAllText(Path.Combine(dst, "a.txt")));

			// 日付フォルダへ、更新日時が指定日以後のファイルだけ
			File.SetLastWriteTime(Path.Combine(src, "a.txt"), new DateTime(2000, 1, 1));
			Ui.Field<CheckBox>(f, "chkFileReWrite").Checked = false;
			Ui.Field<CheckBox>(f, "chkVersion").Checked = true;
			Ui.Field<CheckBox>(f, "chkDatetimeFilter").Checked = true;
			Ui.Field<ComboBox>(f, "cboDateTimeType").SelectedIndex = 1;
			Ui.Field<ComboBox>(f, "cboDankai").SelectedIndex = 2;
			Ui.Field<DateTimePicker>(f, "dteFileDateTime").Value = new DateTime(2010, 1, 1);
			Click(f, "btnOK");
			// The versioned copy goes into a new folder named by date and time, such as
			// `20240101_120000`. It is the only folder in `dst` starting with `2`.
			string[] versions = Directory.GetDirectories(dst, "2*");
			Assert.Single(versions);
			Assert.Matches(new Regex(@"^\d{8}_\d{6}$"), Path.GetFileName(versions[0]));
			Assert.Equal("same.txt,sub,sub/c.txt", Files(versions[0]));

			// ①から②へ、合うファイルが無い：空の下位フォルダは消すが、選んだ②のフォルダは残す
			string two = TestEnv.NewDir();
			Ui.Field<TextBox>(f, "txtFolder11").Text = two;
			Ui.Field<TextBox>(f, "txtExtNames").Text = ".csv";
			Ui.Field<CheckBox>(f, "chkVersion").Checked = false;
			// No source file matches `.csv`, so subfolders made on the way are removed again but
			// the chosen target folder itself remains.
			Click(f, "btnOntToTwo");
			Assert.True(Directory.Exists(two));
			Assert.Equal("", Files(two));
			f.Close();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(5)]
		public void FileDateTimeKaizanSetsTheCheckedTimesOfTheFolderFiles(int launcher)
		{
			string dir = MakeDir("a.txt", "b.txt", "c.txt");
			frmFFDateTimeKaizan f = Open<frmFFDateTimeKaizan>("ファイル日時修正", launcher);
			Click(f, "btnRun");
			Assert.Contains("提示：処理ファイルを指定してください。", Ui.Messages);

			// Answered by the folder dialog that `btnFolder` opens, which lists all three files.
			Ui.Pick(dir);
			Click(f, "btnFolder");
			Assert.Equal(3, Ui.Field<ListBox>(f, "lstFiles").Items.Count);
			DateTime when = new DateTime(2001, 2, 3, 4, 5, 6);
			Ui.Field<DateTimePicker>(f, "dtpLastWrite").Value = when;
			Ui.Field<CheckBox>(f, "chkLastWrite").Checked = true;
			Click(f, "btnRun");
			foreach (string name in new string[] { "a.txt", "b.txt", "c.txt" })
				Assert.Equal(when, File.GetLastWriteTime(Path.Combine(dir, name)));
			// The log begins with the count of files changed.
			Assert.StartsWith(" 3 件", Ui.Field<TextBox>(f, "txtLog").Text);
			f.Close();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(6)]
		public void FileRenameNumbersThenAddsChangesAndDeletesExtensions(int launcher)
		{
			string dir = MakeDir("c.txt", "a.txt", "b.txt");
			frmFileRename f = Open<frmFileRename>("ファイル名整理", launcher);
			Click(f, "btnRename");
			Assert.Contains("提示：処理ファイルを指定してください。", Ui.Messages);

			// Several quoted paths in one file name box select several files, in the order typed.
			Ui.Pick("\"" + Path.Combine(dir, "c.txt") + "\" \"" + Path.Combine(dir, "a.txt") + "\" \"" + Path.Combine(dir, "b.txt") + "\"");
			Click(f, "btnSelect");
			Assert.Equal(3, Ui.Field<ListBox>(f, "lstFiles").Items.Count);

			// 連番：前文字 + 3 桁の番号 + 拡張子、選んだ順
			Ui.OnModal<frmFileRenameSub>(s =>
			{
				Ui.Field<TextBox>(s, "txtPreWord").Text = "img";
				Ui.Field<NumericUpDown>(s, "numKetasu").Value = 3;
				Ui.Field<TextBox>(s, "txtExtName").Text = "jpg";
				Click(s, "btnOK");
			});
			Click(f, "btnRename");
			// Numbers follow selection order, so `img001.jpg` holds what was `c.txt`, as the next
			// assert shows. The list shows the new names.
			Assert.Equal("img001.jpg,img002.jpg,img003.jpg", Files(dir));
			Assert.Equal("foo c.txt\r\nbar", File.ReadAllText(Path.Combine(dir, "img001.jpg")));
			Assert.Equal("img001.jpg", Ui.Field<ListBox>(f, "lstFiles").Items[0]);

			// First adds `bak` as an extension, then changes that last extension to `txt`, for
			// example `img001.jpg` → `img001.jpg.bak` → `img001.jpg.txt`.
			foreach (string[] step in new string[][] { new string[] { "btnENAdd", "bak" }, new string[] { "btnENRename", "txt" } })
			{
				string ext = step[1];
				// Each click opens its own name input, answered by filling the box and calling
				// `Gen_Act_Cmd(1)` on it.
				Ui.OnModal<frmNameInput>(n => { Ui.Field<TextBox>(n, "txtName").Text = ext; n.Gen_Act_Cmd(1); });
				Click(f, step[0]);
			}
			Assert.Equal("img001.jpg.txt,img002.jpg.txt,img003.jpg.txt", Files(dir));
			// Delete removes only the last extension, so `.jpg` stays.
			Click(f, "btnDelete");
			Assert.Equal("img001.jpg,img002.jpg,img003.jpg", Files(dir));
			f.Close();
		}

		[Theory]
		[InlineData("rdoOneSheet", "開発ドキュメント")]
		[InlineData("rdoNameSpaceMultiSheets", "com.drarono.util")]
		[InlineData("rdoClassMultiSheets", "FileUtil")]
		public void XmlHelpOutputWritesTheDocFileOfComdraronoAsWorkbook(string mode, string sheet)
		{
			// Reads the XML doc file copied beside the test assembly; each `RadioButton` mode
			// writes the methods to a differently named sheet.
			string xml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "comdrarono.xml");
			string xls = Path.Combine(TestEnv.NewDir(), "help.xls");
			frmXmlHelpOutput f = Open<frmXmlHelpOutput>("DotNetヘルプ作成", 0);
			Click(f, "btnOK");
			Assert.Contains("提示：VisualStudioからコンパイルしたXMLﾌｧｲﾙを入力してください。", Ui.Messages);

			Ui.Field<TextBox>(f, "txtXmlPath").Text = xml;
			Ui.Field<RadioButton>(f, mode).Checked = true;
			Ui.Pick(xls);
			Click(f, "btnOK");
			Assert.Contains("提示：[" + xls + "]は作成しました。", Ui.Messages);
			// After a successful write the tool form closes itself.
			Assert.True(f.IsDisposed);

			HSSFWorkbook book;
			using (FileStream fs = File.OpenRead(xls)) book = new HSSFWorkbook(fs);
			Assert.Equal("表紙", book.GetSheetName(0));
			Assert.Equal("ｸﾗｽ名", book.GetSheetAt(0).GetRow(0).GetCell(2).StringCellValue);
			NPOI.SS.UserModel.ISheet detail = book.GetSheet(sheet);
			Assert.Equal("ｵﾌﾞｼﾞｪｸﾄ名", detail.GetRow(0).GetCell(3).StringCellValue);
			bool found = false;
			// Row 0 is the header, so data rows start at 1. The loop looks for the `copyFile` row
			// of `FileUtil` and checks its namespace, kind and summary text.
			for (int r = 1; r <= detail.LastRowNum; r++)
			{
				NPOI.SS.UserModel.IRow row = detail.GetRow(r);
				if (row.GetCell(1).StringCellValue == "FileUtil" && row.GetCell(3).StringCellValue.StartsWith("copyFile("))
				{
					Assert.Equal("com.drarono.util", row.GetCell(0).StringCellValue);
					Assert.Equal("ﾒｿｯﾄﾞ", row.GetCell(2).StringCellValue);
					Assert.Equal("copy  file", row.GetCell(4).StringCellValue);
					found = true;
				}
			}
			Assert.True(found);
		}
	}
}
