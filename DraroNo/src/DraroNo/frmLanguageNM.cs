/*
 * Asks for a single name. Load and the Enter key go through Gen_Act_Cmd with codes 0 and 1, and
 * Escape closes without setting OKFlg. A name counts as new only when the lookup in Action1
 * throws. In that case the trimmed text goes to InputtedName and OKFlg is set for the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmLanguageNM の概要の説明です。
	/// </summary>
	internal class frmLanguageNM : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.TextBox txtNM;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;
		public string InputtedName = "";

		public frmLanguageNM()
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
			this.txtNM = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtNM
			// 
			this.txtNM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNM.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtNM.Location = new System.Drawing.Point(0, 0);
			this.txtNM.Name = "txtNM";
			this.txtNM.Size = new System.Drawing.Size(330, 23);
			this.txtNM.TabIndex = 0;
			this.txtNM.Text = "";
			// 
			// frmLanguageNM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(330, 24);
			this.Controls.Add(this.txtNM);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmLanguageNM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "言語名称";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLanguageNM_KeyDown);
			this.Load += new System.EventHandler(this.frmLanguageNM_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void Action0()
		{
			this.txtNM.Text = InputtedName;
		}

		private void frmLanguageNM_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}
		private void Action1()
		{
			try
			{
				if(com.drarono.util.StringUtil.IsNullOrZeroLengthString(this.txtNM.Text))
				{
					MessageBox.Show("名称を入力してください。","名称必須",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else
				{
					// If FindKeyValue returns normally, the name is treated as already present. A
					// throw from it, or from anything else in this try, goes to the catch below,
					// which accepts the name.
					com.drarono.util.SystemUtil.FindKeyValue(this.txtNM.Text.Trim(),"Header");
					MessageBox.Show("入力された名称が既に存在しています、別の名称を入力してください。","名称重複",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				this.txtNM.Focus();
			}
			catch
			{
				OKFlg = true;
				InputtedName = this.txtNM.Text.Trim();
				this.Close();
			}
		}

		private void frmLanguageNM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form receive these keys while the text box has focus.
			switch(e.KeyCode)
			{
				case Keys.Enter:
					Gen_Act_Cmd(1);
					break;
				case Keys.Escape:
					this.Close();
					break;
			}
		}

	}
}
