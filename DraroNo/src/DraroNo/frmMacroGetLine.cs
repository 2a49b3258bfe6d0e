/*
 * Collects a text file path and a line range for a macro step and hands them back through the base
 * form's ReturnString, ReturnString01 and OKFlg. Loading calls Gen_Act_Cmd(0) to focus the path
 * box, the browse button calls Gen_Act_Cmd(2) to fill it from a file dialog, and Enter calls
 * Gen_Act_Cmd(1) to check and confirm. Checking stops at the first bad field, shows a message and
 * focuses that field, leaving the return values as they were.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.drarono.util ;

	/// <summary>
	/// マクロ 範囲行抽出の指定画面（マクロ編集のコマンド 10013、テキストファイルの行の取り込み）。
	/// 手順は「範囲行抽出[ReturnString]{ReturnString01}」として保存されます。
	///   ReturnString   = 取り込むテキストファイルのパス（空でない。例 "C:\data\a.txt"）
	///   ReturnString01 = 行範囲「開始行-終了行」。1 から数え両端を含む。終了行が空なら最終行まで。
	///                    例 "3-10"（3～10行目）、"5-"（5行目から最後まで）、"1-"（全行）
	/// パスに「,」「[」「]」「{」「}」は使えません（手順はカンマ区切りで保存されるため）。
	/// ファイルの有無は実行時に確かめます（前の手順で作るファイルも指定できる）。確定時 OKFlg = true。
	/// </summary>
	internal class frmMacroGetLine : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// MaxLength 7 here and on txtToLine keeps a typed value at most 9,999,999, so the
		/// int.Parse calls in Action1 stay inside the int range.
		/// </summary>
		private System.Windows.Forms.TextBox txtFromLine;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtToLine;
		private System.Windows.Forms.Label label4;

		private System.ComponentModel.Container components = null;

		public frmMacroGetLine()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースの後処理を実行します。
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

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFromLine = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtToLine = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "取り込むテキストファイル：";
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(2, 20);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Size = new System.Drawing.Size(376, 19);
			this.txtFilePath.TabIndex = 1;
			this.txtFilePath.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(382, 18);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(50, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "参照...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(2, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "開始行：";
			// 
			// txtFromLine
			// 
			this.txtFromLine.Location = new System.Drawing.Point(56, 46);
			this.txtFromLine.MaxLength = 7;
			this.txtFromLine.Name = "txtFromLine";
			this.txtFromLine.Size = new System.Drawing.Size(60, 19);
			this.txtFromLine.TabIndex = 4;
			this.txtFromLine.Text = "1";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(126, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "終了行：";
			// 
			// txtToLine
			// 
			this.txtToLine.Location = new System.Drawing.Point(180, 46);
			this.txtToLine.MaxLength = 7;
			this.txtToLine.Name = "txtToLine";
			this.txtToLine.Size = new System.Drawing.Size(60, 19);
			this.txtToLine.TabIndex = 6;
			this.txtToLine.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Gray;
			this.label4.Location = new System.Drawing.Point(248, 49);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(170, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "（終了行が空なら最終行まで）";
			// 
			// frmMacroGetLine
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(436, 72);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtToLine);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtFromLine);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmMacroGetLine";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "範囲行抽出指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroGetLine_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroGetLine_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		private void Action0()
		{
			this.txtFilePath.Focus();
		}

		private void frmMacroGetLine_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	初期化時の処理  0
		}

		/// <summary>
		/// 指定確定処理
		/// </summary>
		private void Action1()
		{
			// The path and end line are trimmed first, so a path of only spaces counts as empty
			// and an end line of only spaces counts as blank.
			string strPath = this.txtFilePath.Text.Trim();
			string strTo = this.txtToLine.Text.Trim();
			if (StringUtil.IsNullOrZeroLengthString(strPath))
			{
				MessageBox.Show("取り込むテキストファイルを指定してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFilePath.Focus();
				return;
			}
			// The path is stored inside the macro step text, whose steps are joined with commas.
			if (strPath.IndexOfAny(new char[] {',', '[', ']', '{', '}'}) > -1)
			{
				MessageBox.Show("「,」「[」「]」「{」「}」はマクロに保存できないため使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFilePath.Focus();
				return;
			}
			// The || short-circuits, so int.Parse runs only on text that isNumber accepted; a
			// start line of 0 is rejected here.
			if (!NumberUtil.isNumber(this.txtFromLine.Text) || int.Parse(this.txtFromLine.Text) < 1)
			{
				MessageBox.Show("開始行には1以上の数字を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFromLine.Focus();
				return;
			}
			// A blank end line skips this check and means "to the last line"; otherwise it must be
			// a number not below the start, e.g. start 5 with end 3 fails, while end 5 gives a
			// one-line range.
			if (strTo.Length > 0 && (!NumberUtil.isNumber(strTo) || int.Parse(strTo) < int.Parse(this.txtFromLine.Text)))
			{
				MessageBox.Show("終了行には開始行以上の数字を入力するか、空にしてください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtToLine.Focus();
				return;
			}
			this.ReturnString = strPath;
			// Parsing and printing again removes leading zeros, so a start of "03" and an end of
			// "010" that pass isNumber are stored as "3-10", and start 5 with a blank end as "5-".
			this.ReturnString01 = int.Parse(this.txtFromLine.Text).ToString() + "-" + (strTo.Length > 0 ? int.Parse(strTo).ToString() : "");
			// OKFlg is set only here, after both return strings, so a caller that sees it true can
			// rely on both values.
			this.OKFlg = true;
			this.Close();
		}

		/// <summary>
		/// 参照ボタン（テキストファイルの選択）
		/// </summary>
		private void Action2()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
			// Cancelling the dialog leaves the current path unchanged; focus goes back to the path
			// box either way.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				this.txtFilePath.Text = dlg.FileName;
			}
			dlg.Dispose();
			this.txtFilePath.Focus();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// キー操作時の処理
		/// </summary>
		private void frmMacroGetLine_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Enter from any control; a focused Button is excluded so
			// that pressing Enter on the browse button does not also run the confirm step.
			if (e.KeyCode == Keys.Enter && !(this.ActiveControl is Button))
			{
				Gen_Act_Cmd(1);	//	指定確定処理  1
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
