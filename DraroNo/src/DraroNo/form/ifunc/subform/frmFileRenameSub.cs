/*
 * Collects the parts of a sequential rename: a prefix, a digit count, a suffix and an extension.
 * The caller sets the public fields before showing the form. Action0 copies them into the
 * controls, and Action1 checks the input, writes it back and sets OKFlg. Escape closes without
 * touching the fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.drarono.util;

namespace DraroNo.form.ifunc.subform
{
	/// <summary>
	/// ファイル名整理の連番指定フォームです。新しい名前は 前文字 + 連番（桁数で0埋め）+ 後文字 + 拡張子。
	/// ExtName は「.」付き（未入力なら空）で返します。
	/// </summary>
	internal class frmFileRenameSub : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPreWord;
		private System.Windows.Forms.NumericUpDown numKetasu;
		private System.Windows.Forms.TextBox txtBackWord;
		private System.Windows.Forms.TextBox txtExtName;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 連番の前に付ける文字
		/// </summary>
		public string PreWord = "";

		/// <summary>
		/// 連番の桁数
		/// </summary>
		public int Ketasu = 3;

		/// <summary>
		/// 連番の後に付ける文字
		/// </summary>
		public string BackWord = "";

		/// <summary>
		/// 拡張子（「.」付き、例：".jpg"）
		/// </summary>
		public string ExtName = "";

		public frmFileRenameSub()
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPreWord = new System.Windows.Forms.TextBox();
			this.numKetasu = new System.Windows.Forms.NumericUpDown();
			this.txtBackWord = new System.Windows.Forms.TextBox();
			this.txtExtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numKetasu)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "前文字";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPreWord
			// 
			this.txtPreWord.Location = new System.Drawing.Point(80, 8);
			this.txtPreWord.Name = "txtPreWord";
			this.txtPreWord.Size = new System.Drawing.Size(150, 19);
			this.txtPreWord.TabIndex = 1;
			this.txtPreWord.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "連番桁数";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numKetasu
			// 
			this.numKetasu.Location = new System.Drawing.Point(80, 32);
			this.numKetasu.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.numKetasu.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.numKetasu.Name = "numKetasu";
			this.numKetasu.Size = new System.Drawing.Size(60, 19);
			this.numKetasu.TabIndex = 3;
			this.numKetasu.Value = new System.Decimal(new int[] {
																	3,
																	0,
																	0,
																	0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "後文字";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBackWord
			// 
			this.txtBackWord.Location = new System.Drawing.Point(80, 56);
			this.txtBackWord.Name = "txtBackWord";
			this.txtBackWord.Size = new System.Drawing.Size(150, 19);
			this.txtBackWord.TabIndex = 5;
			this.txtBackWord.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "拡張子";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtExtName
			// 
			this.txtExtName.Location = new System.Drawing.Point(80, 80);
			this.txtExtName.Name = "txtExtName";
			this.txtExtName.Size = new System.Drawing.Size(80, 19);
			this.txtExtName.TabIndex = 7;
			this.txtExtName.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(84, 108);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 22);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "決定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmFileRenameSub
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(238, 136);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtExtName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtBackWord);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numKetasu);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPreWord);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmFileRenameSub";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "連番指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFileRenameSub_KeyDown);
			this.Load += new System.EventHandler(this.frmFileRenameSub_Load);
			((System.ComponentModel.ISupportInitialize)(this.numKetasu)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示
		private void Action0()
		{
			this.txtPreWord.Text = PreWord;
			// Assigning a Value outside the control's 1–10 range throws, so Ketasu is clamped
			// first; for example 0 shows as 1 and 12 shows as 10.
			this.numKetasu.Value = Math.Max(1, Math.Min(10, Ketasu));
			this.txtBackWord.Text = BackWord;
			// The field keeps the dot and the box hides it, so ".jpg" shows as "jpg".
			this.txtExtName.Text = ExtName.TrimStart('.');
			this.txtPreWord.Focus();
		}

		private void frmFileRenameSub_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 確定：ファイル名に使えない文字は受け付けない
		private void Action1()
		{
			// Leading dots are dropped, so ".jpg", "jpg" and " ..jpg" all become "jpg". Only the
			// extension is trimmed; spaces in the prefix and suffix are kept.
			string strExt = this.txtExtName.Text.Trim().TrimStart('.');
			string strAll = this.txtPreWord.Text + this.txtBackWord.Text + strExt;
			// One check over the joined text covers all three boxes at once.
			if (strAll.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) > -1)
			{
				GCom.ShowInfoMessageBox("ファイル名に使えない文字が入っています。");
				this.txtPreWord.Focus();
				return;
			}
			PreWord = this.txtPreWord.Text;
			// The control's bounds keep this between 1 and 10.
			Ketasu = (int)this.numKetasu.Value;
			BackWord = this.txtBackWord.Text;
			// An empty extension stays "". Otherwise exactly one dot is added, so "jpg" becomes
			// ".jpg".
			ExtName = StringUtil.IsNullOrZeroLengthString(strExt) ? "" : "." + strExt;
			this.OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmFileRenameSub_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					// KeyPreview lets Enter confirm from any control. Escape closes without
					// setting OKFlg or changing the fields.
					Gen_Act_Cmd(1);
					break;
				case Keys.Escape:
					this.Close();
					break;
			}
		}
	}
}
