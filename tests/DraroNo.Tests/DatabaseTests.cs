// データベースの仕事：主画面から MariaDB / PostgreSQL / ODBC（unixODBC と PostgreSQL ODBC ドライバ）に対して行う
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// xUnit creates a new instance for each test method and calls Dispose after it, so forms
	/// answered during one test are dropped before the next. The internal static helpers below
	/// carry no instance state, and each test rebuilds its tables through MakeItems or MakeSales.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		/// <summary>答えた画面を捨てる。</summary>
		public void Dispose() { Ui.DisposeAnswered(); }

		/// <summary>ボタンを押す。</summary>
		internal static void Click(object form, string button)
		{
			Ui.Field<Button>(form, button).PerformClick();
		}

		/// <summary>題が title で始まるメッセージボックスに result で答える。</summary>
		internal static void Answer(string title, DialogResult result)
		{
			// The predicate returns false for any modal form whose title does not start with
			// title, leaving it alone; only a matching form is closed with result.
			Ui.OnModal(f => { if (!f.Text.StartsWith(title)) return false; Ui.Close(f, result); return true; });
		}

		/// <summary>F9（Action21）の frmDB で種類と接続名を選び、決定する。</summary>
		internal static void Connect(string type, string node)
		{
			// The handler is registered before Gen_Act_Cmd(21) below opens frmDB. The type is
			// chosen first, and the node is then searched only among the tree's top-level nodes.
			// If no node matches, SelectedNode keeps whatever it held.
			Ui.OnModal<frmDB>(f =>
			{
				Ui.Field<ComboBox>(f, "cmbDB").SelectedItem = type;
				TreeView trv = Ui.Field<TreeView>(f, "trvDNS");
				foreach (TreeNode n in trv.Nodes) if (n.Text == node) trv.SelectedNode = n;
				Click(f, "btnOk");
				// If btnOk leaves the form open, for example after a failed connection, it is
				// closed here so the modal call can return.
				if (f.Visible) f.Close();
			});
			Ui.Main.Gen_Act_Cmd(21);
		}

		/// <summary>接続し、db_item（主キーあり、3 行）を作り直す。</summary>
		internal static void MakeItems(string type)
		{
			Ui.Reset();
			Connect(type, "local");
			Assert.True(GVals.IsDBValid);
			Assert.Equal(type, GVals.DBType);
			// DROP … IF EXISTS lets the table be rebuilt on every run, whatever state an earlier
			// test left behind.
			GCom.ExecuteSQL("DROP TABLE IF EXISTS db_item", false);
			GCom.ExecuteSQL("CREATE TABLE db_item (id INT PRIMARY KEY, name VARCHAR(20), price INT)", false);
			// Later assertions rely on these exact values: prices 120, 80 and 300, names apple,
			// banana and cherry, ordered by id.
			GCom.ExecuteSQL("INSERT INTO db_item VALUES (1,'apple',120),(2,'banana',80),(3,'cherry',300)", false);
		}

		/// <summary>db_sale（主キーなし、3 行：品 1 に 2 行、品 3 に 1 行。日時の列 sold）を作り直す。</summary>
		internal static void MakeSales()
		{
			GCom.ExecuteSQL("DROP TABLE IF EXISTS db_sale", false);
			// MySQL gets DATETIME; every other type, ODBC included, gets TIMESTAMP.
			GCom.ExecuteSQL("CREATE TABLE db_sale (item_id INT, qty INT, sold " + (GVals.DBType == "MySQL" ? "DATETIME" : "TIMESTAMP") + ")", false);
			// The quantities sum to 14 (5 + 2 + 7). The second row's NULL sold is what the
			// column-less INSERT check in DataOutputWritesInsertFiles selects.
			GCom.ExecuteSQL("INSERT INTO db_sale VALUES (1,5,'2020-01-15 09:30:15'),(1,2,NULL),(3,7,'2021-12-31 23:59:59')", false);
		}

		/// <summary>リストの項目を選ぶ（無ければ何もしない）</summary>
		internal static void Pick(object form, string list, params string[] items)
		{
			ListBox lst = Ui.Field<ListBox>(form, list);
			// Multi-select lists are cleared first so that only the given items end up selected.
			// In single mode, each SetSelected replaces the selection, so the last item found
			// wins.
			if (lst.SelectionMode != SelectionMode.One) lst.ClearSelected();
			foreach (string item in items)
			{
				int i = lst.Items.IndexOf(item);
				if (i >= 0) lst.SetSelected(i, true);
			}
		}

		/// <summary>空白と改行をまとめて 1 行にした SQL</summary>
		internal static string Flat(string sql)
		{
			// Example: "SELECT name\r\n  FROM db_item " becomes "SELECT name FROM db_item".
			return System.Text.RegularExpressions.Regex.Replace(sql, @"\s+", " ").Trim();
		}

		/// <summary>SQL の結果の 1 列目（改行区切り）</summary>
		internal static string Column(string sql)
		{
			DataSet ds = GCom.GetDataSet(sql);
			string s = "";
			// Each value is followed by "\n", so three rows give "a\nb\nc\n" and an empty result
			// gives "". A DBNull value concatenates as an empty string.
			foreach (DataRow r in ds.Tables[0].Rows) s += r[0] + "\n";
			return s;
		}

		// 接続文字列の追加・誤ったパスワードの決定・名称変更・削除、接続なしの Sql実行
		[Fact]
		public void ConnectionStringsAddTestRenameDelete()
		{
			MakeItems("MySQL");
			Connect("PostgreSQL", "local");
			// After switching from MySQL to PostgreSQL, the active connection string must be the
			// one stored for PostgreSQL/local.
			Assert.Equal(com.drarono.util.SystemUtil.FindKeyValue("PostgreSQL", "local"), GVals.DBString);
			Assert.Contains(Ui.Field<ContextMenu>(Ui.Main, "ctxDataBrowser").MenuItems.Cast<MenuItem>(), m => m.Text == "db_item");
			string nodes = "";
			Ui.OnModal<frmDB>(f =>
			{
				Ui.Field<ComboBox>(f, "cmbDB").SelectedItem = "MySQL";
				Ui.OnModal<frmDNS>(d =>
				{
					Ui.Field<TextBox>(d, "txtDNSNM").Text = "db_bad";
					Ui.Field<TextBox>(d, "txtDNSContent").Text = "Server=127.0.0.1;Database=drarono;Uid=drarono;Pwd=wrong;";
					Click(d, "btnOK");
				});
				Click(f, "btnAdd");
				TreeView trv = Ui.Field<TreeView>(f, "trvDNS");
				// nodes collects four pieces in order: the node count after the add, the renamed
				// node's text, its stored string, and the count after the delete. The expected
				// value below is 2, db_bad2, the wrong-password string and 1.
				nodes += trv.Nodes.Count;
				// Index 1 is the entry just added, after "local". Confirming it with the wrong
				// password yields the connection error and IsDBValid false that are asserted
				// below.
				trv.SelectedNode = trv.Nodes[1];
				Click(f, "btnOk");
				Ui.OnModal<frmDBDNSRename>(r =>
				{
					Ui.Field<TextBox>(r, "txtDNSName").Text = "db_bad2";
					r.Gen_Act_Cmd(1);
				});
				// This opens frmDBDNSRename, whose handler was registered just above.
				f.Gen_Act_Cmd(1);
				nodes += trv.SelectedNode.Text + com.drarono.util.SystemUtil.FindKeyValue("MySQL", "db_bad2");
				Click(f, "btnDel");
				nodes += trv.Nodes.Count;
				f.Close();
			});
			Ui.Main.Gen_Act_Cmd(21);
			Assert.Equal("2db_bad2Server=127.0.0.1;Database=drarono;Uid=drarono;Pwd=wrong;1", nodes);
			Assert.Contains("エラー情報：データベースに接続できません。", Ui.Messages);
			Assert.False(GVals.IsDBValid);
			// "db_bad" is a prefix of "db_bad2", so this one check covers both names being gone
			// from setup.xml.
			Assert.DoesNotContain("db_bad", File.ReadAllText(Path.Combine(TestEnv.Root, "setup/setup.xml")));

			// 接続が無いまま F5：プログラムの案内の後で接続画面が出る
			bool shown = false;
			// With no valid connection, running SQL posts the guidance message and then shows
			// frmDB; the handler only records that it appeared and closes it.
			Ui.OnModal<frmDB>(f => { shown = true; f.Close(); });
			Ui.Run(31, "SELECT 1");
			Assert.True(shown);
			Assert.Contains("情報：アクセスDBに接続してください。", Ui.Messages);
		}

		// SELECT は結果グリッドへ（件数は最大検索件数で確認）
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		[InlineData("ODBC")]
		public void RunSqlSelectFillsGrid(string type)
		{
			MakeItems(type);
			Ui.Run(31, "SELECT id, name FROM db_item ORDER BY id");
			DataSet ds = Ui.Sheet.ShowDataSet;
			Assert.Equal(3, ds.Tables[0].Rows.Count);
			Assert.Equal("banana", ds.Tables[0].Rows[1]["name"]);
			int max = GVals.MAX_KENSAKU_COUNT;
			try
			{
				// The limit is restored in finally so later tests see the original value. With a
				// limit of 2, the first query returns exactly 2 rows (ids 2 and 3) and raises no
				// question.
				GVals.MAX_KENSAKU_COUNT = 2;
				Ui.Run(31, "SELECT id FROM db_item WHERE id > 1");
				Assert.Equal(2, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
				// The next query matches 3 rows, which is over the limit; answering No to the
				// count question leaves the grid at 2 rows.
				Answer("検索結果件数「3件」", DialogResult.No);
				Ui.Run(31, "SELECT id FROM db_item");
			}
			finally { GVals.MAX_KENSAKU_COUNT = max; }
			Assert.Equal(2, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			Assert.Empty(Ui.Messages.FindAll(m => m.StartsWith("エラー")));
		}

		// UPDATE は仮実行ならロールバック、INSERT/DELETE、; 区切りの連続実行、失敗した文は何も残さない
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void RunSqlChangesRowsInTransaction(string type)
		{
			MakeItems(type);
			CheckBox kari = Ui.Field<CheckBox>(Ui.Main, "chkKariRunSql");
			kari.Checked = true;
			try { Ui.Run(31, "UPDATE db_item SET price = 1 WHERE id = 1"); }
			finally { kari.Checked = false; }
			// The price is still 120 because the trial run was rolled back.
			Assert.Equal("120\n", Column("SELECT price FROM db_item WHERE id = 1"));
			Ui.Run(31, "UPDATE db_item SET price = 999 WHERE id = 1");
			Assert.Equal("999\n", Column("SELECT price FROM db_item WHERE id = 1"));
			// After an UPDATE, the grid shows the changed rows; here that is the single row with
			// id 1.
			Assert.Equal(1, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			// 更新した行の検索は条件の文字列をそのまま使う
			Ui.Run(31, "UPDATE db_item SET price = 999 WHERE name = 'apple'");
			Assert.Equal(1, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			// Three statements separated by ";" and CRLF. Afterwards id 2 is gone, id 3 is renamed
			// fig and id 4 is added, giving apple, fig, date by id.
			Ui.Run(31, "INSERT INTO db_item VALUES (4,'date',50);\r\nDELETE FROM db_item WHERE id = 2;\r\nUPDATE db_item SET name = 'fig' WHERE id = 3;\r\n");
			Assert.Equal("apple\nfig\ndate\n", Column("SELECT name FROM db_item ORDER BY id"));
			// The second row repeats primary key 1, so the statement fails. The check below shows
			// that row 5 was not kept either.
			Ui.Run(31, "INSERT INTO db_item VALUES (5,'egg',1),(1,'dup',1)");
			Assert.Contains(Ui.Messages, m => m.StartsWith("エラー："));
			Assert.Equal("1\n3\n4\n", Column("SELECT id FROM db_item ORDER BY id"));
			// 仮実行の連続実行：DELETE と小文字の文も仮実行で、何も残さない
			kari.Checked = true;
			// The prices stay at 999, 300 and 50 (ids 1, 3, 4), and row 4 survives, because both
			// lower-case statements ran as trial runs.
			try { Ui.Run(31, "delete from db_item where id = 4;\r\nupdate db_item set price = 2 where id = 1;\r\n"); }
			finally { kari.Checked = false; }
			Assert.Equal("999\n300\n50\n", Column("SELECT price FROM db_item ORDER BY id"));
		}

		// 基幹Sql > CREATE > テーブル
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void CreateSkeletonForDatabaseType(string type)
		{
			MakeItems(type);
			// Action 32 returns the generated CREATE skeleton. It is run with a real table name to
			// prove it is valid SQL for this database type.
			string sql = Ui.Run(32, "");
			Assert.StartsWith("CREATE TABLE TABLE_NAME", sql);
			Ui.Run(31, sql.Replace("TABLE_NAME", "db_skel"));
			Assert.Equal("0\n", Column("SELECT COUNT(*) FROM db_skel"));
			GCom.ExecuteSQL("DROP TABLE db_skel", false);
		}

		// シングルテーブルSql設計（テーブルフィルター、SELECT の列と条件）
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void SingleTableSqlFromColumns(string type)
		{
			MakeItems(type);
			// 整形の設定（カンマ前置き・Insertコメント）は画面の既定のまま
			Ui.Field<CheckBox>(Ui.Main, "chkCommaPosition").Checked = true;
			Ui.Field<CheckBox>(Ui.Main, "chkInsertComment").Checked = true;
			string[] tabs = { "tabSelect", "tabInsert", "tabUpdate", "tabDelete" };
			string[] sqls = new string[4];
			int count = 0;
			for (int i = 0; i < tabs.Length; i++)
			{
				string tab = tabs[i];
				Ui.OnModal<frmSingleTableSQL>(f =>
				{
					Ui.OnModal<frmTableFilter>(t =>
					{
						// The filter is typed in capitals while the table is db_item. Over the
						// four tabs, count must reach 4.
						Ui.Field<TextBox>(t, "txtTableFilter").Text = "DB_IT";
						Click(t, "btnOK");
					});
					Click(f, "btnTF");
					ComboBox cmb = Ui.Field<ComboBox>(f, "cmbTables");
					count += cmb.Items.Count;
					// Only the form's comment option is turned off. The INSERT still carries "--
					// column" comments, matching the main screen's chkInsertComment set above.
					Ui.Field<CheckBox>(f, "chkComment").Checked = false;
					TabControl tc = Ui.Field<TabControl>(f, "tabSQL");
					tc.SelectedTab = Ui.Field<TabPage>(f, tab);
					if (tab == "tabSelect")
					{
						Ui.Field<ListBox>(f, "lstSelectSrc").SelectedItem = "name";
						Click(f, "cmdSelectToRight");
						Ui.Field<ListBox>(f, "lstSelectSrcDown").SelectedItem = "id";
						Click(f, "cmdSelectToRightDown");
					}
					if (tab == "tabUpdate")
					{
						Ui.Field<ListBox>(f, "lstUpdateFrom").SelectedItem = "price";
						Click(f, "btnUpdateToRight");
						Ui.Field<ListBox>(f, "lstUpdateFromDown").SelectedItem = "id";
						Click(f, "btnUpdateToRightDown");
					}
					if (tab == "tabDelete")
					{
						Ui.Field<ListBox>(f, "lstDeleteFrom").SelectedItem = "id";
						Click(f, "btnDeleteToRight");
					}
					Click(f, "cmdOK");
				});
				// Action 24 opens frmSingleTableSQL, lets the handler above drive it and returns
				// the SQL it produced.
				sqls[i] = Ui.Run(24, "");
			}
			Assert.Equal(4, count);
			Assert.Equal("SELECT name FROM db_item WHERE id = 0", Flat(sqls[0]));
			// Once flattened, the line comments would swallow the rest of the statement, so this
			// string is only compared, never run.
			Assert.Equal("INSERT INTO db_item ( id ,name ,price ) VALUES ( 0 -- id ,'' -- name ,0 -- price )", Flat(sqls[1]));
			Assert.Equal("UPDATE db_item SET price = 0 WHERE id = 0", Flat(sqls[2]));
			Assert.Equal("DELETE FROM db_item WHERE id = 0", Flat(sqls[3]));
			// 日時の列のある表の INSERT はそのまま流せる
			MakeSales();
			Ui.OnModal<frmSingleTableSQL>(f =>
			{
				Ui.Field<ComboBox>(f, "cmbTables").SelectedItem = "db_sale";
				Ui.Field<TabControl>(f, "tabSQL").SelectedTab = Ui.Field<TabPage>(f, "tabInsert");
				Click(f, "cmdOK");
			});
			// The unflattened INSERT is run, so each "--" comment still ends at its own line.
			// Default values give item_id 0 and a non-null sold.
			Ui.Run(31, Ui.Run(24, ""));
			Assert.Equal("1\n", Column("SELECT COUNT(*) FROM db_sale WHERE item_id = 0 AND sold IS NOT NULL"));
			Assert.Empty(Ui.Messages);
		}

		// マルチテーブルSql設計：内部結合（frmJoinRelationAdd）と外部結合を画面の順に作る
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void MultiTableJoinSql(string type)
		{
			MakeItems(type);
			MakeSales();
			string inner = Flat(Join("cmdInner"));
			Assert.Equal("SELECT db_item.name ,db_sale.qty FROM db_item ,db_sale WHERE db_item.id = db_sale.item_id", inner);
			Ui.Run(31, inner);
			// Item 1 has two sales and item 3 has one, so the inner join returns 3 rows.
			Assert.Equal(3, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			string outer = Flat(Join("cmdOutter"));
			Assert.Equal("SELECT db_item.name ,db_sale.qty FROM db_item LEFT JOIN db_sale ON db_item.id = db_sale.item_id", outer);
			Ui.Run(31, outer);
			// LEFT JOIN adds banana (id 2), which has no sales, for 4 rows.
			Assert.Equal(4, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			Assert.Empty(Ui.Messages);
			// 項目選択を × で閉じると、ほかの結合画面と同じく終了要求（-1）
			frmJoinSelectFields fields = new frmJoinSelectFields();
			// The form is shown and closed directly, without a button, to exercise the close-box
			// path.
			fields.Show();
			fields.Close();
			Assert.Equal(GJoin.QuitSTS_BATSU, GJoin.QuitSTS);
		}

		/// <summary>Ctrl+M：db_item と db_sale を id = item_id で結び、name と qty を選ぶ。</summary>
		private static string Join(string button)
		{
			Ui.OnModal<frmJoinSelect>(f =>
			{
				Ui.OnModal<frmSelectTables>(s =>
				{
					Pick(s, "lstSrc", "db_item", "db_sale");
					Click(s, "cmdToRight");
					Click(s, "cmdOK");
				});
				// Only the outer join asks for a main table first; db_item becomes the left side
				// of LEFT JOIN.
				if (button == "cmdOutter")
					Ui.OnModal<frmJoinSelectMainTable>(m => { Ui.Field<ComboBox>(m, "cmbTable").SelectedItem = "db_item"; Click(m, "cmdNext"); });
				Ui.OnModal<frmJoinTableRelation>(r =>
				{
					// The inner join adds its relation through frmJoinRelationAdd, while the outer
					// join picks the joined table through frmJoinSelectJoinTable. Both then fill
					// frmJoinRelationDetail.
					if (button == "cmdInner")
						Ui.OnModal<frmJoinRelationAdd>(a =>
						{
							Ui.Field<ComboBox>(a, "cmbTable1").SelectedItem = "db_item";
							Ui.Field<ComboBox>(a, "cmbTable2").SelectedItem = "db_sale";
							Click(a, "cmdNext");
						});
					else
						Ui.OnModal<frmJoinSelectJoinTable>(j => { Ui.Field<ComboBox>(j, "cmbTable").SelectedItem = "db_sale"; Click(j, "cmdNext"); });
					Ui.OnModal<frmJoinRelationDetail>(d =>
					{
						Pick(d, "lstTable1", "id");
						Pick(d, "lstTable2", "item_id");
						Click(d, "cmdAdd");
						Click(d, "cmdOK");
					});
					Click(r, "cmdJyoken");
					Ui.OnModal<frmJoinSelectFields>(s =>
					{
						// Earlier selections are cleared so that only name and qty end up in the
						// SELECT list.
						Click(s, "cmdDelAll");
						Ui.Field<ComboBox>(s, "cmbTable").SelectedItem = "db_item";
						Pick(s, "lstSrcFields", "name");
						Click(s, "cmdAdd");
						Ui.Field<ComboBox>(s, "cmbTable").SelectedItem = "db_sale";
						Pick(s, "lstSrcFields", "qty");
						Click(s, "cmdAdd");
						Click(s, "cmdOK");
					});
					Click(r, "cmdFields");
					Click(r, "cmdOK");
				});
				// The button pressed here decides the join kind. Action 25 then returns the SQL.
				Click(f, button);
			});
			return Ui.Run(25, "");
		}

		// CSV出力（F8）：直前の SELECT の結果を、区切り・見出しを選んでファイルへ
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void CsvOutputWritesLastResult(string type)
		{
			MakeItems(type);
			Ui.Run(31, "SELECT id, name FROM db_item ORDER BY id");
			string path = Path.Combine(TestEnv.NewDir(), "items.csv");
			Ui.OnModal<frmCsvOutPutOption>(f =>
			{
				Ui.Field<RadioButton>(f, "rdoKonma").Checked = true;
				Ui.Field<RadioButton>(f, "rdoAllData").Checked = true;
				Ui.Field<CheckBox>(f, "chkHeader").Checked = true;
				Ui.Field<CheckBox>(f, "chkDataDbQuotation").Checked = false;
				Click(f, "btnOK");
			});
			// The path is queued before F8 (action 20) so the output step receives it. The options
			// chosen are comma separator, all rows, header line and no quotes, as asserted below.
			Ui.Pick(path);
			Ui.Main.Gen_Act_Cmd(20);
			Assert.Equal("id,name\r\n1,apple\r\n2,banana\r\n3,cherry\r\n", File.ReadAllText(path));
			Assert.Equal(new string[] { "出力成功：[" + path + "]は出力成功しました。" }, Ui.Messages.ToArray());
		}

		// Excel書式コピー（F11、列を選ぶ）とグリッドの Ctrl+C（選んだ行だけ）：HTML の表をクリップボードへ
		[Fact]
		public void ExcelFormatCopyPutsHtmlTableOnClipboard()
		{
			MakeItems("PostgreSQL");
			Ui.Run(31, "SELECT id, name FROM db_item ORDER BY id");
			Ui.OnModal<frmTableColumnsSelect>(f =>
			{
				CheckedListBox lst = Ui.Field<CheckedListBox>(f, "chkLstColumns");
				// Column 0 (id) is unchecked and column 1 (name) is checked, so the copied table
				// has name only.
				lst.SetItemChecked(0, false);
				lst.SetItemChecked(1, true);
				Click(f, "btnOK");
			});
			Ui.Main.Gen_Act_Cmd(22);
			string html = (string)Clipboard.GetData(DataFormats.Html);
			// "Version:1.0" and "StartHTML:" are the standard header of the Windows HTML clipboard
			// format.
			Assert.StartsWith("Version:1.0\r\nStartHTML:", html);
			Assert.Contains("COLOR='#000000'>name</FONT></TD>", html);
			Assert.Contains(">cherry</FONT>", html);
			Assert.DoesNotContain(">id</FONT>", html);

			SqlDataSheetDataGrid grid = Ui.Sheet.Ctrl_dgdGrid;
			// Row 1 of the id-ordered result is banana; Ctrl+C must copy only that row.
			grid.Select(1);
			Ui.Call(grid, "ProcessCmdKey", new Message(), Keys.Control | Keys.C);
			html = (string)Clipboard.GetData(DataFormats.Html);
			Assert.Contains(">banana</FONT>", html);
			Assert.DoesNotContain(">cherry</FONT>", html);
			Assert.Empty(Ui.Messages);
		}

		// データ出力（F12）：一つのテーブル（frmSQLData）と複数のテーブルを INSERT 文の .sql ファイルへ。
		// 書いた文を Sql実行 で流し直すと同じ行に戻る。
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void DataOutputWritesInsertFiles(string type)
		{
			MakeItems(type);
			MakeSales();
			string dir = TestEnv.NewDir();
			string single = Path.Combine(dir, "one.sql");
			Ui.OnModal<frmSingleMultiTable>(f =>
			{
				Ui.OnModal<frmSQLData>(d =>
				{
					Ui.Field<ComboBox>(d, "cmbTable").SelectedItem = "db_item";
					Ui.Pick(single);
					Click(d, "btnFile");
					Click(d, "btnOK");
				});
				Click(f, "cmdSingle");
			});
			Ui.Main.Gen_Act_Cmd(23);
			string items = File.ReadAllText(single);
			Assert.Contains("'banana'", items);
			Assert.Contains("提示：「" + single + "」に出力しました。", Ui.Messages);

			Ui.OnModal<frmSingleMultiTable>(f =>
			{
				Ui.OnModal<frmSelectTables>(s =>
				{
					// The right-hand list is emptied first so that exactly db_item and db_sale are
					// chosen.
					Click(s, "cmdToLeftAll");
					Pick(s, "lstSrc", "db_item", "db_sale");
					Click(s, "cmdToRight");
					Click(s, "cmdOK");
				});
				Ui.OnModal<frmMultiTableDataOutputOption>(o =>
				{
					// The multi-table files are written without TRUNCATE statements. The
					// single-table file keeps them by default, which is why items ends with
					// db_item.sql's content.
					Ui.Field<CheckBox>(o, "chkTruncateTable").Checked = false;
					Click(o, "btnOK");
				});
				Ui.Pick(dir);
				Click(f, "cmdMulti");
			});
			Ui.Main.Gen_Act_Cmd(23);
			// 一つのテーブルの出力は既定で TRUNCATE 文が先に付く
			Assert.StartsWith("----------------------------------------\r\n-- TRUNCATE文", items);
			Assert.EndsWith(File.ReadAllText(Path.Combine(dir, "db_item.sql")), items);
			string sales = File.ReadAllText(Path.Combine(dir, "db_sale.sql"));
			Assert.StartsWith("INSERT INTO db_sale  (item_id, qty, sold)  VALUES (1, 5, ", sales);
			string sold = Column("SELECT sold FROM db_sale ORDER BY qty");
			// The stray row proves that replaying items clears the table through its TRUNCATE.
			// db_sale is emptied by hand because its file has no TRUNCATE.
			GCom.ExecuteSQL("INSERT INTO db_item VALUES (9,'stray',0)", false);
			GCom.ExecuteSQL("DELETE FROM db_sale", false);
			Ui.Run(31, items + sales);
			Assert.Equal("apple\nbanana\ncherry\n", Column("SELECT name FROM db_item ORDER BY id"));
			Assert.Equal("14\n", Column("SELECT SUM(qty) FROM db_sale"));
			// 日時は時刻まで同じ値に戻る
			Assert.Equal(sold, Column("SELECT sold FROM db_sale ORDER BY qty"));
			Assert.Contains("23:59:59", sold);
			// 列名なしの INSERT 文：NULL を書かない設定でも、位置を保つため NULL を書く
			DataSet ds = GCom.GetDataSet("SELECT item_id, qty, sold FROM db_sale WHERE sold IS NULL");
			// This overwrites one.sql, which is no longer needed.
			com.drarono.util.sql.SQLUtil.DataSetToInsertSQL("db_sale", single, ds, com.drarono.db.DBType.MySQL, new com.drarono.util.sql.InsertOption(false, false, false));
			Assert.Equal("INSERT INTO db_sale  VALUES (1, 2, NULL);\r\n", File.ReadAllText(single));
		}

		// データ編集（F7）：全分析で件数、行を直してコミット、主キーの無い表はプログラムの警告（成功とは言わない）、表を空にする
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		[InlineData("ODBC")]
		public void DataEditorCountsEditsAndEmptiesTables(string type)
		{
			MakeItems(type);
			MakeSales();
			Ui.Main.Gen_Act_Cmd(49);
			frmDataEditor editor = Ui.Field<frmDataEditor>(Ui.Main, "mobjfrmDataEditor");
			try
			{
				Ui.Field<MenuItem>(editor, "mnuAnalys2").PerformClick();
				frmShowEditTables list = Ui.Field<frmShowEditTables>(editor, "mobjFrmShowEditTables");
				// Sub-items 2 and 3 of db_item's row must both show the 3 rows after full
				// analysis.
				Assert.Equal("3", TableRow(list, "db_item").SubItems[3].Text);
				Assert.Equal("3", TableRow(list, "db_item").SubItems[2].Text);

				frmListView2 view = Edit(editor, list, "db_item");
				Click(view, "btnRun");
				Assert.Equal(3, view.ListTableData.Tables[0].Rows.Count);
				// txtContent holds the condition used by btnRun; "TRUE AND id > 1" leaves ids 2
				// and 3.
				Ui.Field<ICSharpCode.TextEditor.TextEditorControl>(view, "txtContent").Text = "TRUE AND id > 1";
				Click(view, "btnRun");
				Assert.Equal(2, view.ListTableData.Tables[0].Rows.Count);
				SetCell(view, "id", 2, "price", 555);
				Click(view, "btnCommit");
				Assert.Equal("555\n", Column("SELECT price FROM db_item WHERE id = 2"));
				Assert.Contains("処理成功：コミットしました。", Ui.Messages);
				// 読んだ後に他で変えられた行：コミットはエラーになり、成功とは言わない
				SetCell(view, "id", 3, "price", 301);
				GCom.ExecuteSQL("UPDATE db_item SET price = 302 WHERE id = 3", false);
				Click(view, "btnCommit");
				Assert.Contains(Ui.Messages, m => m.StartsWith("エラー："));
				Assert.Equal("302\n", Column("SELECT price FROM db_item WHERE id = 3"));
				// 列で並べ替えた表：削除は選んだ行に効き、空や文字の無いクリップボードは貼れない
				Ui.Field<ICSharpCode.TextEditor.TextEditorControl>(view, "txtContent").Text = "TRUE";
				Click(view, "btnRun");
				// Sorting the view by id descending makes visible row 0 id 3. Deleting it leaves
				// ids 1 and 2, showing that deletion follows the displayed order.
				view.ListTableData.Tables[0].DefaultView.Sort = "id DESC";
				DataGrid grid = Ui.Field<DataGrid>(view, "dgdDataDetail");
				grid.Select(0);
				Click(view, "btnDel");
				Assert.Equal("1\n2\n", Column("SELECT id FROM db_item ORDER BY id"));
				Clipboard.Clear();
				// An empty clipboard and a bitmap-only clipboard must each be refused with the
				// usage message.
				Click(view, "btnPaste");
				Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, new System.Drawing.Bitmap(2, 2)));
				Click(view, "btnPaste");
				// 行のコピー（Ctrl+C）の後は、改行で終わる行の文字を貼れる
				grid.Select(0);
				Ui.Call(grid, "ProcessCmdKey", new Message(), Keys.Control | Keys.C);
				// One tab-separated row ending in CRLF: id 4, name "d<e", price 10. After commit,
				// ids 1, 2 and 4 remain.
				Clipboard.SetText("4\td<e\t10\r\n");
				Click(view, "btnPaste");
				Click(view, "btnCommit");
				Assert.Equal("1\n2\n4\n", Column("SELECT id FROM db_item ORDER BY id"));
				Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, new System.Drawing.Bitmap(2, 2)));
				Click(view, "btnPaste");
				// Three refusals in total: the two pastes above plus this one.
				Assert.Equal(3, Ui.Messages.Count(m => m == "使用約定：貼付前にコピー元(データ或いは行)をコピーしてください。"));
				Click(view, "btnColumnNameCopy");
				// The "<" in the pasted name must appear escaped as &lt; in the HTML.
				Assert.Contains(">d&lt;e</FONT>", (string)Clipboard.GetData(DataFormats.Html));

				view = Edit(editor, list, "db_sale");
				SetCell(view, "qty", 7, "qty", 8);
				Click(view, "btnCommit");
				Assert.Contains("警告：プライマリーキーが存在していないので、更新できない可能性もあります。", Ui.Messages);
				// Successes stay at 2, from the commits that saved price 555 and row 4. The
				// conflicting commit and this warned commit on db_sale both add none.
				Assert.Equal(2, Ui.Messages.Count(m => m == "処理成功：コミットしました。"));

				((Button)TableRow(list, "db_sale").SubItems[5].Control).PerformClick();
				Assert.Contains("選択：【db_sale】のデータを削除しますか？", Ui.Messages);
				Assert.Equal("0", TableRow(list, "db_sale").SubItems[3].Text);
				Assert.Equal("0\n", Column("SELECT COUNT(*) FROM db_sale"));
			}
			finally
			{
				// The editor is closed in finally so a failed assertion does not leave it open for
				// later tests.
				editor.Close();
				editor.Dispose();
			}
		}

		/// <summary>データ編集の一覧でテーブル name の行</summary>
		private static GlacialComponents.Controls.GLItem TableRow(frmShowEditTables list, string name)
		{
			// Names are compared after trimming sub-item 1. An unknown name throws
			// ArgumentException carrying the name.
			foreach (GlacialComponents.Controls.GLItem item in Ui.Field<GlacialComponents.Controls.GlacialList>(list, "glstTables").Items)
				if (item.SubItems[1].Text.Trim() == name) return item;
			throw new ArgumentException(name);
		}

		/// <summary>一覧の「編集」を押して開いたテーブル name の編集画面</summary>
		private static frmListView2 Edit(frmDataEditor editor, frmShowEditTables list, string name)
		{
			((Button)TableRow(list, name).SubItems[6].Control).PerformClick();
			// Queued window messages run first so the child form opened by the click can be found
			// in MdiChildren, matched by type and title.
			Application.DoEvents();
			foreach (Form f in editor.MdiChildren)
				if (f is frmListView2 && f.Text == name) return (frmListView2)f;
			throw new ArgumentException(name);
		}

		/// <summary>編集画面のグリッドで、列 key が keyValue の行の列 column に value を入れ、セルを離れる。</summary>
		private static void SetCell(frmListView2 view, string key, int keyValue, string column, object value)
		{
			DataGrid grid = Ui.Field<DataGrid>(view, "dgdDataDetail");
			DataView dv = view.ListTableData.Tables[0].DefaultView;
			// The DataView is walked in its displayed order, which is also the grid's row order
			// when sorted. Every row whose key matches is set, not just the first.
			for (int i = 0; i < dv.Count; i++)
				if (Convert.ToInt32(dv[i][key]) == keyValue)
				{
					grid.CurrentCell = new DataGridCell(i, dv.Table.Columns.IndexOf(column));
					grid[grid.CurrentCell] = value;
				}
			// EndCurrentEdit pushes the edited cell into its DataRow so a following btnCommit sees
			// the change.
			grid.BindingContext[grid.DataSource, grid.DataMember].EndCurrentEdit();
		}

		// データブラウザー（F6）：テーブルフィルターの後のメニューでテーブルを選ぶと、WHERE の雛形付きの SELECT
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void DataBrowserWritesSelectWithWhereSkeleton(string type)
		{
			MakeItems(type);
			bool filtered = false;
			Ui.OnModal<frmTableFilter>(f =>
			{
				Ui.Field<TextBox>(f, "txtTableFilter").Text = "db_it";
				Click(f, "btnOK");
				filtered = true;
			});
			// 出たメニューで一つ目のテーブルを選ぶ。Mono の ContextMenu.Show は閉じるまで戻らず、その間はタイマーが
			// 動かないので、別のスレッドから画面のスレッドへ頼む。
			ContextMenu menu = Ui.Field<ContextMenu>(Ui.Main, "ctxDataBrowser");
			string items = null;
			System.Threading.Thread th = new System.Threading.Thread(delegate ()
			{
				// The thread polls every 200 ms, up to 100 times (about 20 seconds). The work runs
				// on the screen's thread through BeginInvoke, and only after the filter form has
				// closed.
				for (int i = 0; i < 100 && items == null; i++)
				{
					System.Threading.Thread.Sleep(200);
					Ui.Main.BeginInvoke((MethodInvoker)delegate
					{
						if (items != null || !filtered) return;
						foreach (Form f in Application.OpenForms) if (f is frmTableFilter) return;
						items = "";
						foreach (MenuItem m in menu.MenuItems) items += m.Text + ";";
						// The menu is hidden before the first item is clicked, so Ui.Run(87, "")
						// can return; Join below then waits for the thread to finish.
						Ui.Call(menu, "Hide");
						menu.MenuItems[0].PerformClick();
					});
				}
			});
			th.Start();
			Ui.Run(87, "");
			th.Join();
			// The filter "db_it" must list db_item and nothing else.
			Assert.Equal("db_item;", items);
			string sql = Ui.Sheet.Ctrl_txtSqlContent.Text;
			Assert.StartsWith("SELECT * FROM db_item\r\nWHERE\r\n     1 = 1\r\n-- AND id = 0", sql);
			Assert.Contains("-- AND name = ''", sql);
			Ui.Run(31, sql);
			Assert.Equal(3, Ui.Sheet.ShowDataSet.Tables[0].Rows.Count);
			Assert.Empty(Ui.Messages);
		}

		// テーブル一覧（Ctrl+J）で入力途中のテーブル名を補完する（接続し直すと一覧もその DB のもの）
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		public void TableListCompletesTableName(string type)
		{
			MakeItems(type);
			string only = "db_only_" + type.ToLower();
			GCom.ExecuteSQL("DROP TABLE IF EXISTS " + only, false);
			GCom.ExecuteSQL("CREATE TABLE " + only + " (id INT)", false);
			// Reconnecting loads the table list of this database, which now includes the table
			// created only here.
			Connect(type, "local");
			frmDraroNoDataSheet2 sheet = Ui.Sheet;
			sheet.Ctrl_txtSqlContent.Text = "SELECT * FROM db_only";
			// Completion works on the text before the caret, so the caret is moved to the end of
			// the partial name.
			sheet.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset = sheet.Ctrl_txtSqlContent.Text.Length;
			Ui.Main.Gen_Act_Cmd(85);
			Ui.Call(Ui.Field<Form>(sheet, "codeCompletionWindow"), "InsertSelected");
			// The completed name is inserted in capitals. Running it without error shows the
			// database resolves that spelling.
			Assert.Equal("SELECT * FROM " + only.ToUpper(), sheet.Ctrl_txtSqlContent.Text);
			Ui.Run(31, sheet.Ctrl_txtSqlContent.Text);
			Assert.Empty(Ui.Messages);
			// 「テーブル名.」で列を補完する（MariaDB は表名の大文字小文字を区別しない設定で：README、PostgreSQL は小文字の表名を大文字小文字を区別せずに）
			sheet.Ctrl_txtSqlContent.Text = "SELECT * FROM " + only + ".";
			sheet.Ctrl_txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset = sheet.Ctrl_txtSqlContent.Text.Length;
			// Typing "." after a table name offers that table's columns; the only column is id.
			Ui.Call(sheet, "HandleKeyPress", '.');
			Ui.Call(Ui.Field<Form>(sheet, "codeCompletionWindow"), "InsertSelected");
			Assert.Equal("SELECT * FROM " + only + ".id", sheet.Ctrl_txtSqlContent.Text);
		}

		// DB別情報：テーブルの一覧、ダブルクリックでテーブルの列とデータ
		[Theory]
		[InlineData("MySQL")]
		[InlineData("PostgreSQL")]
		[InlineData("ODBC")]
		public void DBInfoListsTablesAndColumns(string type)
		{
			MakeItems(type);
			int found = 0, columns = 0, rows = 0;
			Ui.OnModal<frmDBInfo>(f =>
			{
				ListView lsv = Ui.Field<ListView>(f, "lsvItemDetail");
				int col = -1;
				// The TABLE_NAME column is located by a case-insensitive header match, since its
				// position and case may differ between database types.
				foreach (ColumnHeader h in lsv.Columns) if (h.Text.ToUpper() == "TABLE_NAME") col = h.Index;
				foreach (ListViewItem it in lsv.Items)
					if (col >= 0 && it.SubItems[col].Text == "db_item") { it.Selected = true; found++; }
				Ui.OnModal<frmListView2>(l =>
				{
					columns = l.ListColumnsData.Tables[0].Rows.Count;
					rows = l.ListTableData.Tables[0].Rows.Count;
					l.Close();
				});
				Ui.Call(f, "Gen_Act_Cmd", 2);
				f.Close();
			});
			Ui.Main.Gen_Act_Cmd(26);
			// found must be exactly 1: db_item appears once in the list.
			Assert.Equal(1, found);
			// The opened frmListView2 must show db_item's 3 columns and its 3 rows.
			Assert.Equal(3, columns);
			Assert.Equal(3, rows);
			Assert.Empty(Ui.Messages);
		}
	}
}
