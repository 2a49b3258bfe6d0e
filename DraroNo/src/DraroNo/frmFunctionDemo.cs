/*
 * Modeless window that lists functions of the main window, each with its key and a description.
 * Action0 fills the list and stores each command number in the row's Tag. Action1 reads the Tag of
 * the selected row and passes it to the owner's Gen_Act_Cmd. The list is left open, so several
 * functions can be run one after another. A double-click, the 実行 button, or Enter while the list
 * has focus all run the selected function. Escape and 閉じる close the window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// 機能ノウハウ画面です。主画面の機能を説明付きで一覧し、選んだ機能を主画面（owner）で
	/// 実行します（owner.Gen_Act_Cmd(機能番号)）。モードレスで表示します。
	/// </summary>
	internal class frmFunctionDemo : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.ListView lvwFunctions;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colSetsumei;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;

		/// <summary>
		/// 機能を実行する主画面
		/// </summary>
		private frmMain3 mobjOwner = null;

		public frmFunctionDemo(frmMain3 owner)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Kept separately because Action1 needs frmMain3's Gen_Act_Cmd. Owner alone would only
			// give a Form.
			mobjOwner = owner;
			// Makes this window an owned form, so it stays above the main window and is minimized
			// with it.
			this.Owner = owner;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwFunctions = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colKey = new System.Windows.Forms.ColumnHeader();
			this.colSetsumei = new System.Windows.Forms.ColumnHeader();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRun = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwFunctions
			// 
			this.lvwFunctions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colName,
				this.colKey,
				this.colSetsumei});
			this.lvwFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwFunctions.FullRowSelect = true;
			this.lvwFunctions.GridLines = true;
			this.lvwFunctions.HideSelection = false;
			this.lvwFunctions.Location = new System.Drawing.Point(0, 0);
			this.lvwFunctions.MultiSelect = false;
			this.lvwFunctions.Name = "lvwFunctions";
			this.lvwFunctions.Size = new System.Drawing.Size(560, 366);
			this.lvwFunctions.TabIndex = 0;
			this.lvwFunctions.View = System.Windows.Forms.View.Details;
			this.lvwFunctions.DoubleClick += new System.EventHandler(this.btnRun_Click);
			// 
			// colName
			// 
			this.colName.Text = "機能";
			this.colName.Width = 150;
			// 
			// colKey
			// 
			this.colKey.Text = "キー";
			this.colKey.Width = 70;
			// 
			// colSetsumei
			// 
			this.colSetsumei.Text = "説明";
			this.colSetsumei.Width = 320;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnRun);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 366);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(560, 34);
			this.pnlButtons.TabIndex = 1;
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(384, 5);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(80, 24);
			this.btnRun.TabIndex = 0;
			this.btnRun.Text = "実行";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(472, 5);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmFunctionDemo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(560, 400);
			this.Controls.Add(this.lvwFunctions);
			this.Controls.Add(this.pnlButtons);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "frmFunctionDemo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "機能ノウハウ";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFunctionDemo_KeyDown);
			this.Load += new System.EventHandler(this.frmFunctionDemo_Load);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 一覧に一行追加します。機能番号は Tag に持ちます。
		/// </summary>
		private void AddFunction(int cmd, string name, string key, string setsumei)
		{
			ListViewItem item = new ListViewItem(new string[] {name, key, setsumei});
			// The number is stored boxed as an int, and Action1 unboxes it with (int). Any other
			// Tag type would make that cast throw.
			item.Tag = cmd;
			this.lvwFunctions.Items.Add(item);
		}

		/// <summary>
		/// 初期化時の処理（機能一覧。名称とキーは主画面のメニューと同じ）
		/// </summary>
		private void Action0()
		{
			// Plain numbers and EActCmd constants are mixed here. The order of these calls is the
			// order shown in the list.
			AddFunction(27, "処理前Sql", "F1", "整形・一行化する前のSqlに戻します。");
			AddFunction(28, "Sql整形", "F2", "Sql文を読みやすい書式に整形します。");
			AddFunction(29, "Sql一行", "F3", "Sql文を一行にまとめます。");
			AddFunction(30, "Sqlクリア", "F4", "表示内容をクリアします。");
			AddFunction(31, "Sql実行", "F5", "接続中のデータベースでSqlを実行します。");
			AddFunction(EActCmd.eGetSqlFromCode, "Sql切り出し", "", "ソースコードの文字列からSqlを切り出します。");
			AddFunction(13, "キー検索/置換", "Ctrl+F", "文字列を検索・置換します。");
			AddFunction(EActCmd.eJump, "ジャンプ", "Ctrl+G", "指定した行へ移動します。");
			AddFunction(14, "大文字", "Ctrl+U", "英字を大文字に変換します。");
			AddFunction(15, "小文字", "Ctrl+L", "英字を小文字に変換します。");
			AddFunction(EActCmd.eExcelPaste, "Excel内容を整理貼付", "Ctrl+E", "Excelからコピーした内容を整理して貼り付けます。");
			AddFunction(EActCmd.eToZenkaku, "全角へ", "", "半角文字を全角文字に変換します。");
			AddFunction(EActCmd.eToHankaku, "半角へ", "", "全角文字を半角文字に変換します。");
			AddFunction(38, "文字数計算", "", "表示内容の文字数を数えます。");
			AddFunction(39, "両側からスペース削除", "", "各行の両側のスペースを削除します。");
			AddFunction(EActCmd.eStringDistinct, "文字列DISTINCT", "", "重複した行を取り除きます。");
			AddFunction(EActCmd.eFirstToUpper, "頭文字を大文字に変換", "", "各行の頭文字を大文字にします。");
			AddFunction(EActCmd.eBlockGet, "ブロック取得", "", "各行から指定した桁の範囲だけを取り出します。");
			AddFunction(EActCmd.eMakeTestString, "テスト文字列作成", "", "テスト用の文字列を作成します。");
			AddFunction(EActCmd.eKaraLineDelete, "空行削除", "", "空行を削除します。");
			AddFunction(40, "テンプレート", "", "テンプレートツールを開きます。");
			AddFunction(41, "データ辞書", "", "データ辞書ツールを開きます。");
			AddFunction(EActCmd.eMacroSetup, "マクロ設定", "F10", "マクロを作成・編集します。");
			AddFunction(EActCmd.eMacroRun, "マクロ実行", "Ctrl+F10", "マクロを実行します。");
			// Selects the first row, so 実行 and Enter work without a click first.
			if (this.lvwFunctions.Items.Count > 0)
			{
				this.lvwFunctions.Items[0].Selected = true;
			}
		}

		private void frmFunctionDemo_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 選択した機能を主画面で実行します。
		/// </summary>
		private void Action1()
		{
			// Nothing selected (for example, after the user clicks empty space) shows a message
			// instead of indexing SelectedItems[0].
			if (this.lvwFunctions.SelectedItems.Count == 0)
			{
				MessageBox.Show("実行する機能を選択してください。", "機能ノウハウ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Brings the main window forward before the command runs on it.
			mobjOwner.Activate();
			mobjOwner.Gen_Act_Cmd((int)this.lvwFunctions.SelectedItems[0].Tag);
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmFunctionDemo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				// On a focused button, Enter is left to that button, so the command does not run
				// twice.
				case Keys.Enter:
					// Only from the list; a focused button handles Enter itself.
					if (this.lvwFunctions.Focused)
					{
						Gen_Act_Cmd(1);
					}
					break;
				case Keys.Escape:
					this.Close();
					break;
			}
		}
	}
}
