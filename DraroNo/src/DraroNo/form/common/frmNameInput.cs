/*
 * Shows a one-line name dialog: the caller sets the title and starting text, shows it, then reads
 * OKFlg and ReturnString after it closes. Load runs Action0 through Gen_Act_Cmd to select the
 * whole text. Enter runs Action1, which keeps the dialog open on blank input and otherwise returns
 * the trimmed text; Esc closes with OKFlg left false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.drarono.util;

namespace DraroNo.form.common
{
	/// <summary>
	/// 名称入力フォーム（一行入力）です。SetTitle で見出し、SetName で初期値を指定し、
	/// Enter で確定（OKFlg / ReturnString）、Esc で取消します。
	/// </summary>
	public class frmNameInput : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.TextBox txtName;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNameInput()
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtName.Location = new System.Drawing.Point(0, 0);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(360, 23);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "";
			// 
			// frmNameInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(360, 24);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmNameInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "名称入力";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNameInput_KeyDown);
			this.Load += new System.EventHandler(this.frmNameInput_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 見出し（ウィンドウタイトル）を設定します。
		/// </summary>
		public void SetTitle(string t)
		{
			this.Text = t;
		}

		/// <summary>
		/// 名称の初期値を設定します。
		/// </summary>
		public void SetName(string n)
		{
			this.txtName.Text = n;
		}

		// 初期表示：入力値を全選択して、そのまま上書き入力できるようにする
		private void Action0()
		{
			this.txtName.SelectAll();
		}

		private void frmNameInput_Load(object sender, System.EventArgs e)
		{
			// Through Gen_Act_Cmd, an exception in the action shows as a message box rather than
			// escaping Load.
			Gen_Act_Cmd(0);
		}

		// 確定：空の名称は受け付けない
		private void Action1()
		{
			if (StringUtil.IsNullOrZeroLengthString(this.txtName.Text.Trim()))
			{
				MessageBox.Show("名称を入力してください。","名称必須",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtName.Focus();
				return;
			}
			// Trimmed for the result too, so "  abc " comes back as "abc".
			this.ReturnString = this.txtName.Text.Trim();
			this.OKFlg = true;
			this.Close();
		}

		private void frmNameInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Enter and Esc while the text box has focus.
			switch (e.KeyCode)
			{
				case Keys.Enter:
					Gen_Act_Cmd(1);
					break;
				case Keys.Escape:
					// Esc は OKFlg を立てずに閉じる
					this.Close();
					break;
			}
		}
	}
}
