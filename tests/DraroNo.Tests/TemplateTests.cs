// 主画面の設定を使うテキストのジョブ（言語作成、テンプレート、データ辞書、テンプレートバックアップ）
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using com.drarono.server.config;
using com.drarono.util;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// Teardown shares EditorTests.Cleanup. Tests here change stored settings (Template, VB.Net,
	/// Language keys) and set some of them back at the end.
	/// </summary>
	public class TemplateTests : IDisposable
	{
		public TemplateTests() { Ui.Reset(); }

		public void Dispose() { EditorTests.Cleanup(); }

		private static void Click(ContextMenu menu, string text)
		{
			// Clicks only the first item with exactly this text. A missing label throws
			// ArgumentException naming it, so a wrong label fails the test instead of doing
			// nothing.
			foreach (MenuItem m in menu.MenuItems) if (m.Text == text) { m.PerformClick(); return; }
			throw new ArgumentException(text);
		}

		/// <summary>設定の節を一つ、その設定ファイルとメモリの両方に足す（利用者が setup の XML に書いた時と同じ）。</summary>
		private static void AddSection(string like, string name, params string[] keyValues)
		{
			// The new section takes the file path of the existing section named like. It is
			// written into that same XML file and registered in memory under name.
			CustomSection section = new CustomSection();
			section.Name = name;
			section.Path = ((CustomSection)new com.drarono.server.monitor.CustomXMLMonitor().Sectiones[like]).Path;
			XmlDocument doc = new XmlDocument();
			doc.Load(section.Path);
			XmlElement element = doc.CreateElement("Section");
			element.SetAttribute("Name", name);
			// keyValues is read in pairs (key, value). An odd count makes keyValues[i + 1] throw
			// IndexOutOfRangeException.
			for (int i = 0; i < keyValues.Length; i += 2)
			{
				XmlElement p = doc.CreateElement("Property");
				p.SetAttribute("Key", keyValues[i]);
				p.SetAttribute("Value", keyValues[i + 1]);
				element.AppendChild(p);
				CustomProperty property = new CustomProperty();
				property.Key = keyValues[i];
				property.Value = keyValues[i + 1];
				section.addProperty(keyValues[i], property);
			}
			doc.DocumentElement.AppendChild(element);
			doc.Save(section.Path);
			// The file is saved before the in-memory registration, so both hold the section by the
			// time a tool reads it.
			SystemUtil.AddCustomXMLSection(name, section);
		}

		[Fact]
		public void LanguageCodeFromSqlPerFormatTypeAndTheLanguageTool()
		{
			// The literal holds a double quote and a backslash, so each language's escaping shows.
			// Each line is padded to 60 characters between the quotes, hence PadRight(60).
			string sql = "select a\r\nfrom t where b = 'x\"y\\z'";
			Ui.Sheet.Ctrl_txtSqlContent.Text = sql;
			Ui.Field<MenuItem>(Ui.Main, "mnuVB").PerformClick();
			// VB：引用符は "" に
			Assert.Equal("Dim sb As New System.Text.StringBuilder\r\n"
				+ "sb.Append(\" " + "select a".PadRight(60) + " \")\r\n"
				+ "sb.Append(\" " + "from t where b = 'x\"\"y\\z'".PadRight(60) + " \")", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// C#・Java：\" と \\ に
			Ui.Sheet.Ctrl_txtSqlContent.Text = sql;
			Ui.Field<MenuItem>(Ui.Main, "mnuCSharp").PerformClick();
			Assert.EndsWith("\r\nsb.Append(\" " + "from t where b = 'x\\\"y\\\\z'".PadRight(60) + " \");", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Ui.Sheet.Ctrl_txtSqlContent.Text = sql;
			Click(Ui.Field<ContextMenu>(Ui.Main, "ctxLanguageMenu"), "Java");
			Assert.StartsWith("StringBuffer sb = new StringBuffer();\r\nsb.append(\" select a", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// F1Content keeps the SQL from before the conversion.
			Assert.Equal(sql, Ui.Sheet.F1Content);
			// 選択した行だけ
			Ui.Sheet.Ctrl_txtSqlContent.Text = sql;
			// Selecting the first 8 characters ("select a") converts only line one. Line two
			// follows the generated code unchanged.
			EditorTests.Area.Select(0, 8);
			Ui.Field<MenuItem>(Ui.Main, "mnuJava").PerformClick();
			Assert.Equal("StringBuffer sb = new StringBuffer();\r\nsb.append(\" " + "select a".PadRight(60) + " \");\r\nfrom t where b = 'x\"y\\z'", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "";
			Ui.Field<MenuItem>(Ui.Main, "mnuVB").PerformClick();
			Assert.Equal("整理内容はありません。", EditorTests.Status);

			// 言語設定：VB.Net を書き換える（変換なし、桁揃えなし）、内部言語は名称変更できない（設定は最後に戻す）
			string[] keys = { "Header", "Pre", "Back", "SpaceCount", "FormatType" };
			string[] vb = new string[keys.Length];
			for (int i = 0; i < keys.Length; i++) vb[i] = SystemUtil.FindKeyValue("VB.Net", keys[i]);
			try
			{
				Ui.OnModal<frmLanguageTool>(f =>
				{
					Ui.Field<TextBox>(f, "txtHeader").Text = "Dim s As String = \"\"";
					Ui.Field<TextBox>(f, "txtPreWord").Text = "s &= \"";
					Ui.Field<TextBox>(f, "txtBackWord").Text = " \"";
					Ui.Field<NumericUpDown>(f, "txtSpaceCount").Value = 0;
					Ui.Field<ComboBox>(f, "cboFormatType").SelectedIndex = 2;
					// The rename and OK are posted with BeginInvoke, so they run on the tool's own
					// message loop while it is shown. Renaming the built-in VB.Net yields exactly
					// one 処理停止 message.
					f.BeginInvoke(new MethodInvoker(delegate
					{
						Ui.Field<MenuItem>(f, "mnuReanme").PerformClick();
						// 別の言語を選ぶと書き換えた言語が保存される
						Ui.Field<TreeView>(f, "trvLangNames").SelectedNode = Ui.Field<TreeView>(f, "trvLangNames").Nodes[1];
						Ui.Field<Button>(f, "btnOK").PerformClick();
					}));
				});
				Ui.Main.Gen_Act_Cmd(62);
				Assert.Equal(new[] { "処理停止：内部言語の名称が変更できません。" }, Ui.Messages.ToArray());
				// FormatType 2 is the index picked in cboFormatType. With SpaceCount 0 there is no
				// padding, and the quote in a" stays unescaped.
				Assert.Equal("2", SystemUtil.FindKeyValue("VB.Net", "FormatType"));
				Ui.Sheet.Ctrl_txtSqlContent.Text = "a\"\r\nb";
				Ui.Field<MenuItem>(Ui.Main, "mnuVB").PerformClick();
				Assert.Equal("Dim s As String = \"\"\r\ns &= \"a\" \"\r\ns &= \"b \"", Ui.Sheet.Ctrl_txtSqlContent.Text);

				// 利用者の言語は名称変更でき、言語作成メニューに出る
				AddSection("VB.Net", "PLSQL", "Header", "", "Pre", "v := v || '", "Back", "';", "SpaceCount", "0", "Footer", "", "FormatType", "2");
				SystemUtil.SetKeyValue("Language", "LanguageMenu", "VB.Net,C#,Java,PLSQL");
				Ui.OnModal<frmLanguageTool>(f => f.BeginInvoke(new MethodInvoker(delegate
				{
					TreeView tree = Ui.Field<TreeView>(f, "trvLangNames");
					tree.SelectedNode = tree.Nodes[3];
					Ui.OnModal<frmLanguageNM>(nm => { Ui.Field<TextBox>(nm, "txtNM").Text = "PL/SQL"; nm.Gen_Act_Cmd(1); });
					Ui.Field<MenuItem>(f, "mnuReanme").PerformClick();
					Ui.Field<Button>(f, "btnOK").PerformClick();
				})));
				Ui.Main.Gen_Act_Cmd(62);
				Assert.Equal("VB.Net,C#,Java,PL/SQL", SystemUtil.FindKeyValue("Language", "LanguageMenu"));
				Ui.Sheet.Ctrl_txtSqlContent.Text = "select 1\r\nfrom dual";
				Click(Ui.Field<ContextMenu>(Ui.Main, "ctxLanguageMenu"), "PL/SQL");
				// Each line becomes Pre + line + Back, and the empty Header and Footer add no
				// lines.
				Assert.Equal("v := v || 'select 1';\r\nv := v || 'from dual';", Ui.Sheet.Ctrl_txtSqlContent.Text);
			}
			finally
			{
				for (int i = 0; i < keys.Length; i++) SystemUtil.SetKeyValue("VB.Net", keys[i], vb[i]);
				SystemUtil.SetKeyValue("Language", "LanguageMenu", "VB.Net,C#,Java");
			}
		}

		private static Crownwood.Magic.Menus.MenuCommand Command(Crownwood.Magic.Menus.MenuCommandCollection list, string text)
		{
			// Depth-first search through the commands and their submenus that returns the first
			// text match, or null. On null, the caller's PerformClick throws
			// NullReferenceException.
			foreach (Crownwood.Magic.Menus.MenuCommand c in list)
			{
				if (c.Text == text) return c;
				Crownwood.Magic.Menus.MenuCommand sub = Command(c.MenuCommands, text);
				if (sub != null) return sub;
			}
			return null;
		}

		[Fact]
		public void TemplateToolAndApplyingATemplateToTheLines()
		{
			Ui.OnModal<frmTemplateTool2>(f => f.BeginInvoke(new MethodInvoker(delegate
			{
				TreeView tree = Ui.Field<TreeView>(f, "trvTemplateNM");
				ICSharpCode.TextEditor.TextEditorControl text = Ui.Field<ICSharpCode.TextEditor.TextEditorControl>(f, "txtContent");
				Crownwood.Magic.Menus.MenuCommandCollection menu = Ui.Field<Crownwood.Magic.Menus.MenuControl>(f, "_topMenu").MenuCommands;
				// The last added name, 仮, ends up selected, and its new text starts with a dashed
				// line.
				foreach (string name in new string[] { "一覧", "消す", "仮" })
				{
					Ui.OnModal<frmTemplateNMAdd>(nm => { Ui.Field<TextBox>(nm, "txtNM").Text = name; nm.Gen_Act_Cmd(1); });
					Ui.Field<Button>(f, "btnAdd").PerformClick();
				}
				Assert.Equal("仮", tree.SelectedNode.Text);
				Assert.StartsWith("------", text.Text);
				// 名称変更、削除
				Ui.OnModal<frmDBDNSRename>(nm => { Ui.Field<TextBox>(nm, "txtDNSName").Text = "単票"; nm.Gen_Act_Cmd(1); });
				Ui.Field<MenuItem>(f, "mnuRename").PerformClick();
				tree.SelectedNode = tree.Nodes[1];
				Ui.Field<Button>(f, "btnDel").PerformClick();
				// HTML エンコード・デコード
				tree.SelectedNode = tree.Nodes[1];
				text.Text = "<b>&</b>";
				// Encode turns <, > and & into entities and decode restores them. Node 1 (単票) then
				// gets its final text.
				Command(menu, "インコード(&E)").PerformClick();
				Assert.Equal("&lt;b&gt;&amp;&lt;/b&gt;", text.Text);
				Command(menu, "ディコード(&D)").PerformClick();
				Assert.Equal("<b>&</b>", text.Text);
				text.Text = "#TOUPPER#[#PARAM01#]";
				// 分割符号を | に
				Ui.OnModal<frmSeparator>(sep => { Ui.Field<TextBox>(sep, "txtSeparator").Text = "|"; Ui.Field<Button>(sep, "btnOK").PerformClick(); });
				// With | as the separator, data rows are split on | when templates are applied.
				Command(menu, "分割符号(&S)").PerformClick();
				// 一覧：タグはメニューから入れる
				tree.SelectedNode = tree.Nodes[0];
				text.Text += "#NUMBER#[1, 1]. select #PARAM01# from #PARAM02#\r\n";
				text.ActiveTextAreaControl.TextArea.Select(text.Text.Length, 0);
				// Tags are inserted at the caret at the text end. The Replace calls depend on the
				// exact text inserted ("#IF_NOTNULL_PARAM03#\r\n" and "#IF_IN_PARAM01#[]\r\n") to
				// add the bodies.
				Command(menu, "#IF_NOTNULL_PARAM03#").PerformClick();
				text.Text = text.Text.Replace("#IF_NOTNULL_PARAM03#\r\n", "#IF_NOTNULL_PARAM03#\r\n where #PARAM03# = '#CONST01#'\r\n") + "\r\n";
				text.ActiveTextAreaControl.TextArea.Select(text.Text.Length, 0);
				Command(menu, "#IF_IN_PARAM01#").PerformClick();
				text.Text = text.Text.Replace("#IF_IN_PARAM01#[]\r\n", "#IF_IN_PARAM01#[id]\r\n order by #PARAM01#\r\n") + "\r\n#IF_NULL_PARAM03#\r\n where 1 = 1\r\n#END_IF_NULL_PARAM03#\r\n#DOUBLEMINUS# #MEMORYVAR01#";
				Ui.Field<Button>(f, "btnOK").PerformClick();
			})));
			// After OK, the menu holds 一覧,単票 and the separator is |. The deleted template is
			// absent from a freshly read Template section.
			Ui.Main.Gen_Act_Cmd(40);
			Assert.Equal("一覧,単票", SystemUtil.FindKeyValue("Template", "TemplateMenu"));
			Assert.Equal("|", SystemUtil.FindKeyValue("Template", "Separator"));
			Assert.Equal("#TOUPPER#[#PARAM01#]", SystemUtil.FindKeyValue("Template", "単票"));
			Assert.False(((CustomSection)new com.drarono.server.monitor.CustomXMLMonitor().Sectiones["Template"]).Section.ContainsKey("消す"));

			// メモリ変数１に選択文字列を保存し、行ごとにテンプレートを当てる
			Ui.Sheet.Ctrl_txtSqlContent.Text = "end of row";
			// "end" is saved into the first memory variable, which #MEMORYVAR01# prints after --.
			EditorTests.Area.Select(0, 3);
			Ui.Field<ContextMenu>(Ui.Main, "ctxVarSave").MenuItems[0].PerformClick();
			// The #CONST# row sets C1, and it, "-- skip" and the empty line give no block. Row one
			// has PARAM03 "a" and id, so it gets the where and order by lines. Row two has an
			// empty PARAM03, so it takes the IF_NULL block and no order by.
			string data = "#CONST#|C1\r\nid|t1|a\r\n-- skip\r\n\r\nname|t[2]|";
			Ui.Sheet.Ctrl_txtSqlContent.Text = data;
			Click(Ui.Field<ContextMenu>(Ui.Main, "ctxTemplateMenu"), "一覧");
			Assert.Equal("1. select id from t1\r\n where a = 'C1'\r\n order by id\r\n-- end\r\n"
				+ "\r\n"
				+ "2. select name from t[2]\r\n where 1 = 1\r\n-- end\r\n", Ui.Sheet.Ctrl_txtSqlContent.Text);
			Assert.Equal(data, Ui.Sheet.F1Content);
			Ui.Sheet.Ctrl_txtSqlContent.Text = "abc|x\r\nd";
			Click(Ui.Field<ContextMenu>(Ui.Main, "ctxTemplateMenu"), "単票");
			// Each row gives its upper-cased first field, and the extra field x is unused.
			Assert.Equal("ABC\r\nD\r\n", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 空のシートはテンプレートそのもの
			Ui.Sheet.Ctrl_txtSqlContent.Text = "";
			Click(Ui.Field<ContextMenu>(Ui.Main, "ctxTemplateMenu"), "単票");
			Assert.Equal("#TOUPPER#[#PARAM01#]", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// Puts the separator back to ',' after the tool stored |.
			SystemUtil.SetKeyValue("Template", "Separator", ",");
		}

		[Fact]
		public void DataDictionaryToolLookupAndAddColumn()
		{
			Ui.OnModal<frmDataDicTool2>(f => f.BeginInvoke(new MethodInvoker(delegate
			{
				TreeView tree = Ui.Field<TreeView>(f, "trvDataDicNM");
				ICSharpCode.TextEditor.TextEditorControl text = Ui.Field<ICSharpCode.TextEditor.TextEditorControl>(f, "txtContent");
				foreach (string name in new string[] { "消す", "仮" })
				{
					Ui.OnModal<frmDataDicNMAdd>(nm => { Ui.Field<TextBox>(nm, "txtNM").Text = name; nm.Gen_Act_Cmd(1); });
					Ui.Field<Button>(f, "btnAdd").PerformClick();
				}
				// 仮 becomes 都市 and gets the two rows, then 消す (node 0) is deleted. So the menu
				// holds only 都市.
				Ui.OnModal<frmDBDNSRename>(nm => { Ui.Field<TextBox>(nm, "txtDNSName").Text = "都市"; nm.Gen_Act_Cmd(1); });
				Ui.Field<MenuItem>(f, "mnuReanme").PerformClick();
				text.Text += "1,東京,tokyo\r\n2,大阪,osaka";
				tree.SelectedNode = tree.Nodes[0];
				Ui.Field<Button>(f, "btnDel").PerformClick();
				Ui.Field<Button>(f, "btnOK").PerformClick();
			})));
			Ui.Main.Gen_Act_Cmd(41);
			Assert.Equal("都市", SystemUtil.FindKeyValue("DataDic", "DataDicMenu"));
			// The typed rows were appended to the entry's existing text, so only the end is
			// checked.
			Assert.EndsWith("\r\n1,東京,tokyo\r\n2,大阪,osaka", SystemUtil.FindKeyValue("DataDic", "都市"));
			ContextMenu menu = Ui.Field<ContextMenu>(Ui.Main, "ctxDataDicMenu");
			// 行ごとに辞書の行を引く（どの列に一致しても良い、無い行は空行）
			Ui.Sheet.Ctrl_txtSqlContent.Text = "2\r\ntokyo\r\n-- c\r\n\r\n9";
			// "2" matches the first column and "tokyo" the third. The remaining three lines yield
			// two empty output lines.
			Click(menu, "都市");
			Assert.Equal("2,大阪,osaka\r\n1,東京,tokyo\r\n\r\n\r\n", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 出力する列を選ぶ、元の行を残す
			Ui.Sheet.Ctrl_txtSqlContent.Text = "#DATADIC#, 3, 2\r\n1";
			// Columns 3 and 2 of the matching row are output in that order: row 1 gives
			// "tokyo,東京".
			Click(menu, "都市");
			Assert.Equal("tokyo,東京\r\n", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// The input line stays in front and column 2 follows: "osaka,大阪".
			Ui.Sheet.Ctrl_txtSqlContent.Text = "#DATADIC_PRESERVE#,2\r\nosaka";
			Click(menu, "都市");
			Assert.Equal("osaka,大阪\r\n", Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 空のシートは辞書そのもの
			Ui.Sheet.Ctrl_txtSqlContent.Text = "";
			Click(menu, "都市");
			Assert.Equal(SystemUtil.FindKeyValue("DataDic", "都市"), Ui.Sheet.Ctrl_txtSqlContent.Text);
			// 列を追加（カンマ区切り、前後の空白を除く）
			Ui.OnModal<frmDataDicColumnAdd>(f =>
			{
				Ui.Field<TextBox>(f, "txtContext").Text = " x \r\ny";
				Ui.Field<CheckBox>(f, "chkKonma").Checked = true;
				Ui.Field<CheckBox>(f, "chkCutSpace").Checked = true;
				Ui.Field<Button>(f, "btnOK").PerformClick();
			});
			// The lines of the added text are trimmed and joined to the input lines by a comma,
			// line by line: "a" and " x " give "a,x".
			Assert.Equal("a,x\r\nb,y", Ui.Run(42, "a\r\nb"));
		}

		[Fact]
		public void TemplateBackupCopiesTheSetupFilesBesideTheExe()
		{
			// プログラムは実行ファイル（ここではテストランナー）の横の setup と templateadd.exe を読むので、そこに置く
			string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
			// names and from are parallel arrays. A file is copied only when absent and is then
			// recorded in made, so finally removes just the files this test created.
			string[] names = { "setup/datadic.xml", "setup/language.xml", "setup/macro.xml", "setup/template.xml", "templateadd.exe" };
			string[] from = {
				Path.Combine(TestEnv.Root, names[0]), Path.Combine(TestEnv.Root, names[1]), Path.Combine(TestEnv.Root, names[2]), Path.Combine(TestEnv.Root, names[3]),
				Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../bin/templateadd.exe") };
			System.Collections.Generic.List<string> made = new System.Collections.Generic.List<string>();
			bool madeSetup = !Directory.Exists(Path.Combine(exeDir, "setup"));
			try
			{
				Directory.CreateDirectory(Path.Combine(exeDir, "setup"));
				for (int i = 0; i < names.Length; i++)
				{
					string to = Path.Combine(exeDir, names[i]);
					if (!File.Exists(to)) { File.Copy(from[i], to); made.Add(to); }
				}
				string backup = TestEnv.NewDir();
				// A missing subfolder is refused with one hint. The real folder then gets the five
				// files, compared by bare file name because the backup is flat.
				Ui.OnModal<DraroNo.form.common.frmPathInput>(f => { Ui.Field<TextBox>(f, "txtPath").Text = backup + "/none"; Ui.Field<Button>(f, "btnOK").PerformClick(); });
				Ui.Main.Gen_Act_Cmd(83);
				Assert.Equal(new[] { "提示：指定されたフォルダは存在しません。" }, Ui.Messages.ToArray());
				Ui.Messages.Clear();
				Ui.OnModal<DraroNo.form.common.frmPathInput>(f => { Ui.Field<TextBox>(f, "txtPath").Text = backup; Ui.Field<Button>(f, "btnOK").PerformClick(); });
				Ui.Main.Gen_Act_Cmd(83);
				Assert.Equal(new[] { "提示：バックアップしました。" }, Ui.Messages.ToArray());
				for (int i = 0; i < names.Length; i++)
				{
					Assert.Equal(File.ReadAllBytes(Path.Combine(exeDir, names[i])), File.ReadAllBytes(Path.Combine(backup, Path.GetFileName(names[i]))));
				}
				// 前回のフォルダが次の既定になる
				string shown = null;
				// This run only reads the prefilled path and closes the dialog.
				Ui.OnModal<DraroNo.form.common.frmPathInput>(f => { shown = Ui.Field<TextBox>(f, "txtPath").Text; f.Close(); });
				Ui.Main.Gen_Act_Cmd(83);
				Assert.Equal(backup, shown);
			}
			finally
			{
				foreach (string f in made) File.Delete(f);
				if (madeSetup) Directory.Delete(Path.Combine(exeDir, "setup"));
			}
		}

		private static string Apply(string template, string text)
		{
			Ui.Sheet.Ctrl_txtSqlContent.Text = text;
			// Calls the private template menu handler by reflection with the template name,
			// skipping the menu lookup, and returns the resulting sheet text.
			Ui.Main.GetType().GetMethod("ActionctxTemplateMenu_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Ui.Main, new object[] { template });
			return Ui.Sheet.Ctrl_txtSqlContent.Text;
		}

		[Fact]
		public void TemplateTagsNumberingCaseSpacingMustChecksAndOtherTemplates()
		{
			TestEnv.Init();
			SystemUtil.SetKeyValue("Template", "Separator", ",");
			foreach (string key in new string[] { "書式", "別", "必須" })
			{
				// FindKeyValueCutNull returning "" is taken as "key absent", so the key is added
				// before SetKeyValue writes it.
				if (SystemUtil.FindKeyValueCutNull("Template", key) == "") SystemUtil.AddKeyValue("Template", key, "");
			}
			// The comment line gives no output. Numbering starts at 100 and steps by 10.
			// #LEFTSPACE# right-aligns PARAM01 in 5 places ("ab" becomes "   ab"), and #KM# gives
			// a comma.
			SystemUtil.SetKeyValue("Template", "書式", "-- 番号は 100 から 10 ずつ\r\n#NUMBERDUMY#[100, 10]#LEFTSPACE#[#PARAM01#, 5]#KM##TOUPPER#[#PARAM02#]#KM##NUMBER#");
			SystemUtil.SetKeyValue("Template", "別", "別 #PARAM01# -- 注");
			SystemUtil.SetKeyValue("Template", "必須", "#MUSTPARAM01##MUSTEQUALPARAM02#[A]#MUSTINPARAM03#[k]#PARAM01#");
			// The third row switches to template 別, giving "別 q " without its -- 注 part.
			Assert.Equal("   ab,X,100\r\n    c,YZ,110\r\n別 q \r\n", Apply("書式", "ab,x\r\nc,yz\r\nq,#APPLYTEMPLATE#[別]"));
			// Rows with an empty PARAM01, a PARAM02 other than A, or PARAM03 "x" are dropped. "ok"
			// and "k" both pass.
			Assert.Equal("a\r\nd\r\n", Apply("必須", "a,A,ok\r\n,A,k\r\nb,B,k\r\nc,A,x\r\nd,A,k"));
		}
	}
}
