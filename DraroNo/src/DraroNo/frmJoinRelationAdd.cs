/*
 * First step of adding an inner join condition. Two tables are chosen from GVals.SelectedTables,
 * handed to frmJoinRelationDetail through GJoin, and the result is reported in GJoin.QuitSTS. Next
 * (Enter) and Back (Escape) both close through Action1, which clears mblnBATSU. After that, the
 * Closed handler writes QuitSTS_BATSU only when the window was closed some other way, such as with
 * ×.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// 内部結合の結合条件追加フォームです。選択テーブルから結合する二つのテーブル
	/// （GJoin.INNER_JOIN_Table1 / INNER_JOIN_Table2）を選び、結合詳細（frmJoinRelationDetail）で
	/// 列どうしの条件を GJoin.SelectJyoken に追加します。GJoin.QuitSTS は -1:×で閉じた　0:戻る　1:確定。
	/// </summary>
	internal class frmJoinRelationAdd : frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTable1;
		private System.Windows.Forms.ComboBox cmbTable2;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdQuit;

		/// <summary>
		/// ボタンを通さずに（×で）閉じたかどうか
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinRelationAdd()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbTable1 = new System.Windows.Forms.ComboBox();
			this.cmbTable2 = new System.Windows.Forms.ComboBox();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル①";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTable1
			// 
			this.cmbTable1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable1.Location = new System.Drawing.Point(76, 6);
			this.cmbTable1.Name = "cmbTable1";
			this.cmbTable1.Size = new System.Drawing.Size(212, 20);
			this.cmbTable1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "テーブル②";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTable2
			// 
			this.cmbTable2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable2.Location = new System.Drawing.Point(76, 32);
			this.cmbTable2.Name = "cmbTable2";
			this.cmbTable2.Size = new System.Drawing.Size(212, 20);
			this.cmbTable2.TabIndex = 3;
			// 
			// cmdNext
			// 
			this.cmdNext.Location = new System.Drawing.Point(70, 60);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(75, 23);
			this.cmdNext.TabIndex = 4;
			this.cmdNext.Text = "次へ";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Location = new System.Drawing.Point(152, 60);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(75, 23);
			this.cmdQuit.TabIndex = 5;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// frmJoinRelationAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(294, 88);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.cmbTable2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbTable1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinRelationAdd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "結合テーブル";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJoinRelationAdd_KeyDown);
			this.Load += new System.EventHandler(this.frmJoinRelationAdd_Load);
			this.Closed += new System.EventHandler(this.frmJoinRelationAdd_Closed);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：選択テーブルを両方のコンボに入れ、前回の組合せ（なければ1番目と2番目）を選ぶ
		private void Action0()
		{
			for (int i = 0; i < GVals.SelectedTables.Count; i++)
			{
				this.cmbTable1.Items.Add(GVals.SelectedTables[i]);
				this.cmbTable2.Items.Add(GVals.SelectedTables[i]);
			}
			if (this.cmbTable1.Items.Count > 0)
			{
				// IndexOf returns -1 when the previous Table1 is not listed, and Math.Max turns
				// that into 0.
				this.cmbTable1.SelectedIndex = Math.Max(0, this.cmbTable1.Items.IndexOf(GJoin.INNER_JOIN_Table1));
				int intIdx2 = this.cmbTable2.Items.IndexOf(GJoin.INNER_JOIN_Table2);
				// With one table, Min(1, 0) selects index 0 in both boxes. With two or more tables
				// it selects index 1.
				this.cmbTable2.SelectedIndex = (intIdx2 > -1) ? intIdx2 : Math.Min(1, this.cmbTable2.Items.Count - 1);
			}
		}

		private void frmJoinRelationAdd_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 終了：QuitSTS は次へ・戻るで設定済みなので、Closed で上書きさせない
		private void Action1()
		{
			// Must be cleared before Close, because Close raises Closed, which would otherwise
			// overwrite QuitSTS with BATSU.
			mblnBATSU = false;
			this.Close();
		}

		// 次へ：二つのテーブルを GJoin に渡して結合詳細を開き、閉じたらこの画面も閉じる
		private void Action2()
		{
			// A SelectedItem can be null when SelectedTables is empty.
			if (this.cmbTable1.SelectedItem == null || this.cmbTable2.SelectedItem == null)
			{
				GCom.ShowInfoMessageBox("テーブルを選択してください。");
				return;
			}
			// The window is hidden while the detail dialog is modal, then closed when the dialog
			// returns.
			this.Visible = false;
			GJoin.INNER_JOIN_Table1 = this.cmbTable1.SelectedItem.ToString();
			GJoin.INNER_JOIN_Table2 = this.cmbTable2.SelectedItem.ToString();
			// 結合詳細が QuitSTS（1:確定　0:戻る）を設定する
			new frmJoinRelationDetail().ShowDialog();
			// Whatever QuitSTS the detail dialog set is kept, because Action1 clears mblnBATSU.
			this.Action1();
		}

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		// 戻る
		private void Action3()
		{
			this.Visible = false;
			// Set before Action1, which leaves the value unchanged.
			GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
			this.Action1();
		}

		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void frmJoinRelationAdd_Closed(object sender, System.EventArgs e)
		{
			// Still true only when neither Action2 nor Action3 ran.
			if (mblnBATSU)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		private void frmJoinRelationAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview により、Enter は次へ、Esc は戻る
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(2);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Gen_Act_Cmd(3);
			}
		}
	}
}
