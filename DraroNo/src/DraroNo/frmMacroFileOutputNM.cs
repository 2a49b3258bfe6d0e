/*
 * Asks for the output file of a file output macro step. Action1 trims the text, refuses empty
 * names and the characters that cannot be stored in a macro step, then stores the name in
 * InputtedFileName and sets OKFlg. The 参照 button (Action2) only fills the text box from a save
 * dialog; it does not confirm. Escape closes without setting OKFlg.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.drarono.util ;

	/// <summary>
	/// マクロ ファイル出力名指定画面（マクロ編集のコマンド 10012 表示内容出力(ファイル)、10011 保存内容出力(ファイル)）。
	/// 戻り値 InputtedFileName = 出力ファイルのパス（空でない。例 "C:\out\result.txt"、"result"）。
	/// マクロ編集はこれを手順の {..} 部分に入れるので、「,」「[」「]」「{」「}」は受け付けません。
	/// 拡張子が無い名前には出力時に MacroFileOutput が ".txt" を付けます。確定時 OKFlg = true。
	/// </summary>
	internal class frmMacroFileOutputNM : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFileNM;
		private System.Windows.Forms.Button btnBrowse;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 出力ファイル名
		/// </summary>
		public string InputtedFileName = "";

		public frmMacroFileOutputNM()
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
			this.txtFileNM = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "出力ファイル名（拡張子が無い場合は .txt を付けます）";
			// 
			// txtFileNM
			// 
			this.txtFileNM.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtFileNM.Location = new System.Drawing.Point(0, 17);
			this.txtFileNM.Name = "txtFileNM";
			this.txtFileNM.Size = new System.Drawing.Size(380, 23);
			this.txtFileNM.TabIndex = 1;
			this.txtFileNM.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(384, 17);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(50, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "参照...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// frmMacroFileOutputNM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(436, 42);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFileNM);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmMacroFileOutputNM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "出力ファイル名指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroFileOutputNM_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroFileOutputNM_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		private void Action0()
		{
			this.txtFileNM.Focus();
		}

		private void frmMacroFileOutputNM_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	初期化時の処理  0
		}

		/// <summary>
		/// ファイル名確定処理
		/// </summary>
		private void Action1()
		{
			string strNM = this.txtFileNM.Text.Trim();
			// Text made only of spaces is trimmed to empty and refused here.
			if (StringUtil.IsNullOrZeroLengthString(strNM))
			{
				MessageBox.Show("出力ファイル名を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFileNM.Focus();
				return;
			}
			// The name is stored inside the macro step text, whose steps are joined with commas.
			if (strNM.IndexOfAny(new char[] {',', '[', ']', '{', '}'}) > -1)
			{
				MessageBox.Show("「,」「[」「]」「{」「}」はマクロに保存できないため使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFileNM.Focus();
				return;
			}
			// The trimmed text is stored as typed. No extension is added and no check is made that
			// the path exists.
			this.InputtedFileName = strNM;
			this.OKFlg = true;
			this.Close();
		}

		/// <summary>
		/// 参照ボタン（保存先ファイルの選択）
		/// </summary>
		private void Action2()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
			// Choosing an existing file does not ask about overwriting.
			dlg.OverwritePrompt = false;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// If the dialog is cancelled, the earlier text is kept.
				this.txtFileNM.Text = dlg.FileName;
			}
			// Disposed here because the dialog is not added to components.
			dlg.Dispose();
			this.txtFileNM.Focus();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// キー操作時の処理
		/// </summary>
		private void frmMacroFileOutputNM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// When a button has focus, Enter is left to that button, so Enter on 参照 opens the
			// dialog instead of confirming.
			if (e.KeyCode == Keys.Enter && !(this.ActiveControl is Button))
			{
				Gen_Act_Cmd(1);	//	ファイル名確定処理  1
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
