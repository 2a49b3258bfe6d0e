// マクロ（マクロリスト・編集・実行と手順の解釈 Action60）、ﾊﾞｯﾁ実行（SqlERun）、コンソールモード（StartUpConsole.exe）
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using com.drarono.util;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// Each test drives the real dialogs in-process: handlers registered with Ui.OnModal answer the
	/// modal forms as they open, and results are read back from the sheet, the Macro settings
	/// section, setup/macro.xml or the files a macro writes.
	/// </summary>
	public class MacroTests
	{
		// マクロリストで作るマクロの保存形（{0} は出力ファイル）
		private const string Steps = "両側スペース削除,頭文字を大文字に変換,文字列変換[ #KM#_],表示内容出力(ファイル){{{0}}}";
		/// <summary>
		/// Traced through Steps: "  abc def  " is trimmed to "abc def", its initials are
		/// upper-cased to "Abc Def", and the space is replaced with "_" to give "Abc_Def". The
		/// second line does the same and gives "Ghi_Jkl", which is how Expected is built.
		/// </summary>
		private const string Input = "  abc def  \r\n ghi jkl\r\n";
		private const string Expected = "Abc_Def\r\nGhi_Jkl\r\n";


		/// <summary>
		/// Ui.Field fetches the button by its field name, and PerformClick runs the handler
		/// synchronously. Any modal form the click opens is therefore answered by an Ui.OnModal
		/// handler that must already be registered.
		/// </summary>
		private static void Click(Form f, string button) { Ui.Field<Button>(f, button).PerformClick(); }

		// 応答の中で次のモーダル画面を開く操作は、応答（タイマー）が終わってから行う
		private static void Later(Form f, MethodInvoker action) { f.BeginInvoke(action); }

		/// <summary>
		/// The command text must match an entry of lstCommands, because btnAdd appends the selected
		/// command. Commands that need a parameter open their parameter dialog during the click.
		/// </summary>
		private static void Add(frmRunMacro r, string command)
		{
			Ui.Field<ListBox>(r, "lstCommands").SelectedItem = command;
			Click(r, "btnAdd");
		}

		// パラメータをポップアップメニューから選ぶ手順。実際の操作と同じく ContextMenu.Show のメニューループが受け取る
		// キー（↓ と Enter）を先に送っておき、先頭の項目を選ばせる（XplatUI.PostMessage は Mono の内部）
		private static void Choose(frmRunMacro r, string command, string button)
		{
			// Msg and XplatUI are not public, so they are looked up by name in the Windows Forms
			// assembly.
			Assembly swf = typeof(Form).Assembly;
			Type msg = swf.GetType("System.Windows.Forms.Msg");
			// The exact parameter types select the PostMessage overload whose second argument is
			// the internal Msg enum.
			MethodInfo post = swf.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static,
				null, new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
			// The order matters: Down highlights the first menu item, then Enter chooses it.
			foreach (Keys k in new Keys[] { Keys.Down, Keys.Enter })
			{
				// Each key is posted to the editor's handle with the key code in wParam, converted
				// to the Msg enum through Enum.ToObject.
				post.Invoke(null, new object[] { r.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)k, IntPtr.Zero });
			}
			// The keys are queued before the click, so the menu loop that the button starts finds
			// them already waiting.
			Ui.Field<ListBox>(r, "lstCommands").SelectedItem = command;
			Click(r, button);
		}

		// 変数の手順をポップアップメニューから追加・挿入する
		[Fact]
		public void StepsChosenFromThePopUpMenuAreAddedAndInserted()
		{
			Ui.Reset();
			Ui.OnModal<frmMacroList>(l =>
			{
				Ui.Field<TextBox>(l, "txtMacroName").Text = "mcVar";
				Ui.OnModal<frmRunMacro>(r =>
				{
					Add(r, "両側スペース削除");
					// The first popup item is 変数1, as the saved form checked at the end shows: the
					// step is stored as 保存内容出力(主フォーム)[変数1].
					Choose(r, "保存内容出力(主フォーム)", "btnAdd");
					// The popup's menu loop runs inside the previous click, so selecting and
					// inserting are deferred until that loop has returned.
					Later(r, delegate
					{
						// With row 0 selected, btnInsert places the new step before 両側スペース削除, so
						// 結果変数保存[変数1] becomes the first saved step.
						Ui.Field<ListBox>(r, "lstMacro").SelectedIndex = 0;
						Choose(r, "結果変数保存", "btnInsert");
						Later(r, delegate { Click(r, "btnOK"); });
					});
				});
				Later(l, delegate { Click(l, "btnEdit"); });
			});
			try
			{
				// The sheet text comes back unchanged, so this editing path has only saved mcVar
				// and has not run it on " x ".
				Assert.Equal(" x ", Ui.Run(60, " x "));
				Assert.Equal("結果変数保存[変数1],両側スペース削除,保存内容出力(主フォーム)[変数1]", SystemUtil.FindKeyValue("Macro", "mcVar"));
			}
			finally
			{
				// MacroMenu is reset and mcVar is deleted even when an assertion fails, because
				// SetupTests expects the shipped MacroMenu to be empty.
				SystemUtil.SetKeyValue("Macro", "MacroMenu", "");
				SystemUtil.DelKeyValue("Macro", "mcVar");
				Ui.DisposeAnswered();
			}
		}

		// F10 のマクロリストで追加・編集（パラメータ画面つき）・保存して実行、Ctrl+F10 で再実行、名称変更・削除
		[Fact]
		public void MacroMadeInTheListIsSavedRunOnTheSheetAndRunAgainWithCtrlF10()
		{
			Ui.Reset();
			// A fresh directory keeps res.txt from an earlier run out of the check. The path
			// becomes the {..} parameter of the file-output step.
			string outFile = Path.Combine(TestEnv.NewDir(), "res.txt");
			Ui.OnModal<frmMacroList>(l =>
			{
				
				Ui.Field<TextBox>(l, "txtMacroName").Text = "mcUpper";
				Ui.OnModal<frmRunMacro>(r =>
				{
					
					Add(r, "両側スペース削除");
					Add(r, "頭文字を大文字に変換");
					// Both parameter-dialog handlers are registered before the steps that open
					// them are added: frmStringReplace for 文字列変換 and frmMacroFileOutputNM for
					// 表示内容出力(ファイル). Source " " and destination "_" are saved as [ #KM#_], and
					// Gen_Act_Cmd(1) confirms each dialog.
					Ui.OnModal<frmStringReplace>(s => { Ui.Field<TextBox>(s, "txtSrc").Text = " "; Ui.Field<TextBox>(s, "txtDes").Text = "_"; s.Gen_Act_Cmd(1); });
					Ui.OnModal<frmMacroFileOutputNM>(o => { Ui.Field<TextBox>(o, "txtFileNM").Text = outFile; o.Gen_Act_Cmd(1); });
					Later(r, delegate
					{
						Add(r, "文字列変換");
						Add(r, "表示内容出力(ファイル)");
						Click(r, "btnOK");
					});
				});
				Later(l, delegate { Click(l, "btnEdit"); });
			});
			try
			{
				// Saving from the list also ran mcUpper on the sheet, so Input comes back as
				// Expected and the same text is written to outFile.
				Assert.Equal(Expected, Ui.Run(60, Input));
				Assert.Equal(Expected, File.ReadAllText(outFile));
				Assert.Equal("mcUpper", SystemUtil.FindKeyValue("Macro", "MacroMenu"));
				Assert.Equal(string.Format(Steps, outFile), SystemUtil.FindKeyValue("Macro", "mcUpper"));
				Assert.Contains("Key=\"mcUpper\"", File.ReadAllText(Path.Combine(TestEnv.Root, "setup", "macro.xml")));

				// Deleting the file first proves that the rerun below writes it again.
				File.Delete(outFile);
				// Command 61 reruns mcUpper: " x y " is trimmed to "x y", capitalised to "X Y",
				// and becomes "X_Y". The file-output step then ends the text with "\r\n".
				Assert.Equal("X_Y\r\n", Ui.Run(61, " x y "));
				Assert.Equal("X_Y\r\n", File.ReadAllText(outFile));

				// The values are captured inside the handler, because btnDel removes the entry
				// before control returns to the asserts.
				string renamed = "";
				Ui.OnModal<frmMacroList>(l =>
				{
					
					Ui.Field<ListBox>(l, "listMacro").SelectedItem = "mcUpper";
					// frmMacroNM supplies the new name when btnRename is clicked. The saved steps
					// stay the same under the key mcRenamed.
					Ui.OnModal<frmMacroNM>(n => { Ui.Field<TextBox>(n, "txtName").Text = "mcRenamed"; n.Gen_Act_Cmd(1); });
					Later(l, delegate
					{
						Click(l, "btnRename");
						renamed = SystemUtil.FindKeyValue("Macro", "MacroMenu") + "=" + SystemUtil.FindKeyValue("Macro", "mcRenamed");
						Click(l, "btnDel");
						l.Close();
					});
				});
				// Command 60 opens the macro list on the main form, which the handler above then
				// answers.
				Ui.Main.Gen_Act_Cmd(60);
				Assert.Equal("mcRenamed=" + string.Format(Steps, outFile), renamed);
				Assert.Equal("", SystemUtil.FindKeyValue("Macro", "MacroMenu"));
				// FindKeyValueCutNull is used because FindKeyValue throws for a missing key, as
				// SetupTests checks.
				Assert.Equal("", SystemUtil.FindKeyValueCutNull("Macro", "mcRenamed"));
			}
			finally
			{
				SystemUtil.SetKeyValue("Macro", "MacroMenu", "");
				Ui.DisposeAnswered();
			}
		}

		// Action60 の規則：[..]/{..} のパラメータ、変数、ファイル出力、実行できない手順、終了の手順、変数の保存/表示メニュー
		[Fact]
		public void InterpreterHandlesParametersVariablesFileOutputAndBadSteps()
		{
			Ui.Reset();
			string dir = TestEnv.NewDir();
			File.WriteAllText(Path.Combine(dir, "in.txt"), "one\r\n two \r\n three \r\nfour");
			// The step list is set directly in MacroShowName, so command 61 runs it without going
			// through the list.
			Ui.Main.MacroShowName = new ArrayList(new string[] {
				"結果変数クリア", "結果変数保存[変数3]", "指定列抽出[3#KM#1]", "結果列追加保存[変数4]", "ありえない手順",
				"保存内容出力(主フォーム)[変数3]", "文字列変換[b#KM#B]", "結果追加保存[変数4]",
				"保存内容出力(ファイル)[変数4]{" + Path.Combine(dir, "var4") + "}", "範囲行抽出[" + Path.Combine(dir, "in.txt") + "]{2-3}",
				"●●●●●マクロ処理はここまで終了します●●●●●", "両側スペース削除" });

			Assert.Equal(" two \r\n three ", Ui.Run(61, "a,b,c\r\nd,e,f"));
			// The variables are zero-based, so 変数3 is index 2 and 変数4 is index 3.
			string[] vars = component.macro.Macro.MacroVariantArray;
			Assert.Equal("a,b,c\r\nd,e,f", vars[2]);
			// 指定列抽出[3#KM#1] takes columns 3 and 1, giving "c,a\r\nf,d", which is saved into 変数4.
			// 変数3 is then restored to the sheet, b is replaced with B, and 結果追加保存 appends
			// "a,B,c\r\nd,e,f".
			Assert.Equal("c,a\r\nf,d\r\na,B,c\r\nd,e,f", vars[3]);
			// The file-output step adds ".txt" to the name given in {..}.
			Assert.Equal(vars[3], File.ReadAllText(Path.Combine(dir, "var4.txt")));
			// An unknown step is reported in the sheet message, and the run goes on: the steps
			// after it still took effect.
			Assert.Contains("マクロコマンド[ありえない手順]は実行できません。", Ui.Sheet.GetMsg());

			// 内容保存（選択を変数1へ）と内容表示（変数4を挿入）
			Ui.Sheet.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.SelectAll();
			// Item 0 of ctxVarSave stores the current selection into 変数1, which is vars[0].
			Ui.Field<ContextMenu>(Ui.Main, "ctxVarSave").MenuItems[0].PerformClick();
			Assert.Equal(" two \r\n three ", vars[0]);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "";
			// Item 3 of ctxVarLoad inserts 変数4 into the emptied sheet.
			Ui.Field<ContextMenu>(Ui.Main, "ctxVarLoad").MenuItems[3].PerformClick();
			Assert.Equal(vars[3], Ui.Sheet.Ctrl_txtSqlContent.Text);

			// 実行時の誤り（取込ファイルなし）はエラーとして知らされる
			Ui.Main.MacroShowName = new ArrayList(new string[] { "範囲行抽出[" + Path.Combine(dir, "none.txt") + "]{1-}" });
			Ui.Run(61, "x");
			Assert.Contains("エラー：[" + Path.Combine(dir, "none.txt") + "]ファイルは存在しません。", Ui.Messages);
		}

		// ﾊﾞｯﾁ実行（Ctrl+Shift+F10）で build XML の手順を実行。GUI では誤った手順で止まる
		[Fact]
		public void BatchRunOfABuildXmlRunsTheMacroAndFileStepsAndStopsAtABadStep()
		{
			Ui.Reset();
			string dir = TestEnv.NewDir();
			// The macro goes straight into settings. Its output under out/ relies on the MkDir
			// step that runs before RunMacro.
			SystemUtil.AddKeyValue("Macro", "mcBatch", string.Format(Steps, Path.Combine(dir, "out/res.txt")));
			try
			{
				File.WriteAllText(Path.Combine(dir, "data.txt"), Input);
				// Each "D/" placeholder is replaced with the test directory, so every path in the
				// build is absolute.
				File.WriteAllText(Path.Combine(dir, "build.xml"), ("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Build>\n"
					+ "<MkDir Path=\"D/out\"/><MkDir Path=\"D/tmp\"/>\n<RunMacro MacroName=\"mcBatch\" DataFilePath=\"D/data.txt\"/>\n"
					+ "<Copy Src=\"D/out/res.txt\" Des=\"D/copy/res.txt\"/><Move Src=\"D/data.txt\" Des=\"D/tmp/data.txt\"/>\n"
					+ "<DeleteFile Path=\"D/copy/res.txt\"/><DeleteFolder Path=\"D/tmp\"/>\n"
					+ "<Copy Src=\"D/out/res.txt\"/><MkDir Path=\"D/after\"/>\n</Build>").Replace("D/", dir + "/"));
				// frmPathInput supplies the build.xml path that command 81 asks for.
				Ui.OnModal<DraroNo.form.common.frmPathInput>(p => { Ui.Field<TextBox>(p, "txtPath").Text = Path.Combine(dir, "build.xml"); p.Gen_Act_Cmd(1); });
				Ui.Main.Gen_Act_Cmd(81);

				Assert.Equal(Expected, File.ReadAllText(Path.Combine(dir, "out/res.txt")));
				Assert.Equal(Expected, Ui.Sheet.Ctrl_txtSqlContent.Text);
				// DeleteFile removes only the file, so the copy folder is left in place.
				Assert.True(Directory.Exists(Path.Combine(dir, "copy")));
				Assert.False(File.Exists(Path.Combine(dir, "copy/res.txt")));
				Assert.False(File.Exists(Path.Combine(dir, "data.txt")));
				Assert.False(Directory.Exists(Path.Combine(dir, "tmp")));
				// The Copy without Des is the bad step. The run stops there, so the MkDir that
				// follows it never creates "after".
				Assert.False(Directory.Exists(Path.Combine(dir, "after")));
				Assert.Contains("[Copy]\r\n    パス指定エラー", Ui.Sheet.GetMsg());
			}
			finally
			{
				SystemUtil.DelKeyValue("Macro", "mcBatch");
			}
		}

		/// <summary>StartUpConsole.exe を dir をカレントにして実行し、終了コードを返す（標準出力は output へ）。</summary>
		private static int RunConsole(string dir, string args, StringBuilder output)
		{
			// The path climbs from the test output directory to the shared bin folder.
			string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../bin/StartUpConsole.exe"));
			Assert.True(File.Exists(exe), exe);
			// The executable is started through mono, with its own path quoted before the caller's
			// arguments.
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
			psi.WorkingDirectory = dir;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(psi))
			{
				// OutputDataReceived fires on a thread-pool thread, so appends to output are
				// serialised with a lock.
				p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
				p.BeginOutputReadLine();
				// 待つ間もメッセージを処理する（子の起動時のクリップボード要求に、所有者のこのプロセスが答えるため）
				DateTime limit = DateTime.Now.AddSeconds(90);
				// The wait polls every 50 ms and pumps this process's message queue in between.
				while (!p.WaitForExit(50))
				{
					Application.DoEvents();
					if (DateTime.Now > limit)
					{
						// After 90 seconds the child is killed and the test fails with whatever
						// output was captured.
						p.Kill();
						Assert.Fail("StartUpConsole.exe が終了しない：" + output);
					}
				}
				// The untimed WaitForExit also lets the asynchronous output handlers finish before
				// ExitCode is read.
				p.WaitForExit();
				return p.ExitCode;
			}
		}

		// StartUpConsole.exe build.xml は画面を待たずに実行し、sqlecon.log を書いて 0（不正な XML は 1）で終わる
		[Fact]
		public void ConsoleBuildRunsUnattendedWritesSqleconLogAndExitsWithItsCode()
		{
			string dir = TestEnv.NewDir();
			// The child gets a private setup copy so that its macro.xml holds only mcUpper. The
			// output path out/res.txt is relative and resolves against the working directory dir.
			Directory.CreateDirectory(Path.Combine(dir, "setup"));
			foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup")))
			{
				File.Copy(f, Path.Combine(dir, "setup", Path.GetFileName(f)));
			}
			File.WriteAllText(Path.Combine(dir, "setup", "macro.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<CustomXML>\n\t<Section Name=\"Macro\">\n"
				+ "\t\t<Property Key=\"MacroMenu\" Value=\"mcUpper\"></Property>\n"
				+ "\t\t<Property Key=\"mcUpper\" Value=\"" + string.Format(Steps, "out/res.txt") + "\"></Property>\n\t</Section>\n</CustomXML>\n");
			File.WriteAllText(Path.Combine(dir, "data.txt"), Input);
			File.WriteAllText(Path.Combine(dir, "build.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Build>\n"
				+ "<MkDir Path=\"out\"/>\n<RunMacro MacroName=\"mcUpper\" DataFilePath=\"data.txt\"/>\n<RunMacro MacroName=\"nosuch\" DataFilePath=\"data.txt\"/>\n"
				+ "<Copy Src=\"out/res.txt\" Des=\"copy/res.txt\"/>\n<Move Src=\"copy/res.txt\" Des=\"copy/moved.txt\"/>\n"
				+ "<Copy Src=\"data.txt\" Des=\"gone.txt\"/>\n<DeleteFile Path=\"gone.txt\"/>\n</Build>\n");

			StringBuilder output = new StringBuilder();
			// The exit code is still 0 even though the nosuch macro is missing: that failure is
			// only written to the log.
			Assert.Equal(0, RunConsole(dir, "build.xml", output));
			Assert.Equal(Expected, File.ReadAllText(Path.Combine(dir, "out/res.txt")));
			// Move renamed copy/res.txt to copy/moved.txt, so only the moved name remains.
			Assert.Equal(Expected, File.ReadAllText(Path.Combine(dir, "copy/moved.txt")));
			Assert.False(File.Exists(Path.Combine(dir, "copy/res.txt")));
			Assert.False(File.Exists(Path.Combine(dir, "gone.txt")));
			string log = File.ReadAllText(Path.Combine(dir, "sqlecon.log"));
			Assert.Contains("[nosuch]マクロは存在しません", log);
			// The DeleteFile step is the last entry before the end banner, so every step ran in
			// order.
			Assert.Contains("[DeleteFile]\r\n    gone.txt\r\n☆★☆★☆ DraroNo ﾊﾞｯﾁﾓｰﾄﾞ終了", log);
			Assert.Contains("[MkDir]", output.ToString());

			// The Copy element is never closed, so parsing fails. The MkDir step before it has
			// still run.
			File.WriteAllText(Path.Combine(dir, "bad.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Build>\n<MkDir Path=\"bad1\"/>\n<Copy Src=\"a\"\n</Build>\n");
			// output is reused, so it keeps the text of the earlier run; only the log is checked
			// from here on.
			Assert.Equal(1, RunConsole(dir, "bad.xml", output));
			log = File.ReadAllText(Path.Combine(dir, "sqlecon.log"));
			Assert.Contains("[MkDir]\r\n    bad1", log);
			// The log carries the parser's line position for the malformed element.
			Assert.Contains("Line 5", log);
			Assert.DoesNotContain("ﾊﾞｯﾁﾓｰﾄﾞ終了", log);

			// A build file that does not exist also ends with code 1, and the log names the file.
			Assert.Equal(1, RunConsole(dir, "none.xml", output));
			Assert.Contains("none.xml", File.ReadAllText(Path.Combine(dir, "sqlecon.log")));
		}
	}
}
