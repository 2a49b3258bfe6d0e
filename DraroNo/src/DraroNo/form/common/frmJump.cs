/*
 * Dialog that lets the user choose a line number from 1 to MaxLineCount and hands it back as text.
 * Escape closes it without a choice; Enter or the OK button store the number in ReturnString, set
 * OKFlg and close it.
 */
namespace DraroNo.form.common {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// 指定行へジャンプするフォームです。
	/// </summary>
	public class frmJump : DraroNo.common.frmBaseForm {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numLineNo;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 最大行数
		/// </summary>
		public int MaxLineCount = 1;

		public frmJump() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.numLineNo = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLineNo)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(292, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "行番号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numLineNo
			// 
			this.numLineNo.Dock = System.Windows.Forms.DockStyle.Top;
			this.numLineNo.Location = new System.Drawing.Point(0, 18);
			this.numLineNo.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.numLineNo.Name = "numLineNo";
			this.numLineNo.Size = new System.Drawing.Size(292, 19);
			this.numLineNo.TabIndex = 1;
			this.numLineNo.Value = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(114, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(66, 20);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmJump
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 62);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOK,
																		  this.numLineNo,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.KeyPreview = true;
			this.Name = "frmJump";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "指定行へのジャンプ";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJump_KeyDown);
			this.Load += new System.EventHandler(this.frmJump_Load);
			((System.ComponentModel.ISupportInitialize)(this.numLineNo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void Action0(){
			numLineNo.Minimum = 1;
			// MaxLineCount becomes the upper bound, and NumericUpDown clamps a Value above it, so
			// the caller has to set the field before this runs.
			numLineNo.Maximum = MaxLineCount;
			// Selecting the digits on display lets typed input replace the current number rather
			// than add to it.
			numLineNo.Select(0, numLineNo.Value.ToString().Length);
		}

		private void frmJump_Load(object sender, System.EventArgs e) {
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form even while the number box has focus.
		/// </summary>
		private void frmJump_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.Escape){
				this.Close();
			}else if(e.KeyCode == Keys.Enter){
				Gen_Act_Cmd(1);
			}
		}
		private void Action1(){
			// The number is returned as text, e.g. "42"; OKFlg set to true tells an accepted
			// choice apart from an Escape close.
			this.ReturnString = numLineNo.Value.ToString();
			OKFlg = true;
			this.Close();
		}
		private void btnOK_Click(object sender, System.EventArgs e) {
			Gen_Act_Cmd(1);
		}
	}
}
