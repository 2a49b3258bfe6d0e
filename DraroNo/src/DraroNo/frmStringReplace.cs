/*
 * Collects the source and replacement strings for one macro string-replace step in a fixed dialog.
 * Load hands command 0 to Gen_Act_Cmd, and the button or Enter hands it 1, the numbers carried by
 * Action0 and Action1. Action0 puts focus in the source box. Action1 validates both texts, copies
 * them into SrcString and DesString, sets OKFlg and closes. Escape closes without setting OKFlg or
 * either public field, so callers should read the fields only once OKFlg is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// マクロ 文字列変換の指定画面（マクロ編集のコマンド 500）。
	/// 戻り値 SrcString（変換前、空不可）と DesString（変換後、空なら削除）。
	/// マクロ編集は手順を「文字列変換[SrcString#KM#DesString]」として保存します。
	/// 両方とも「,」「[」「]」「{」「}」と "#KM#" は受け付けません（手順はカンマ区切りで保存され、
	/// #KM# が二つの区切りのため）。前後の空白はそのまま残します。確定時 OKFlg = true。
	/// </summary>
	internal class frmStringReplace : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSrc;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDes;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 変換前の文字列
		/// </summary>
		public string SrcString = "";
		/// <summary>
		/// 変換後の文字列
		/// </summary>
		public string DesString = "";

		public frmStringReplace()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに対してクリーンアップを実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtSrc = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDes = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "変換前の文字列：";
			// 
			// txtSrc
			// 
			this.txtSrc.Location = new System.Drawing.Point(2, 22);
			this.txtSrc.Name = "txtSrc";
			this.txtSrc.Size = new System.Drawing.Size(288, 21);
			this.txtSrc.TabIndex = 1;
			this.txtSrc.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(132, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "変換後の文字列：";
			// 
			// txtDes
			// 
			this.txtDes.Location = new System.Drawing.Point(2, 68);
			this.txtDes.Name = "txtDes";
			this.txtDes.Size = new System.Drawing.Size(288, 21);
			this.txtDes.TabIndex = 3;
			this.txtDes.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(215, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "設定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmStringReplace
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(292, 124);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtDes);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtSrc);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStringReplace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字列変換";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStringReplace_KeyDown);
			this.Load += new System.EventHandler(this.frmStringReplace_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		private void Action0()
		{
			this.txtSrc.Focus();
		}

		private void frmStringReplace_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 変換文字列確定処理
		/// </summary>
		private void Action1()
		{
			// Only the source must be non-empty; an empty replacement passes, and whitespace-only
			// text passes too because nothing is trimmed.
			if (this.txtSrc.Text.Length == 0)
			{
				MessageBox.Show("変換前の文字列を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtSrc.Focus();
				return;
			}
			// Both strings are stored inside the macro step text, whose steps are joined with
			// commas and whose two strings are split at #KM#.
			char[] chrNG = new char[] {',', '[', ']', '{', '}'};
			// Both boxes are checked; for example, a source of "a,b" fails on the comma, and a
			// replacement containing the DATADIC_KM text fails even when the source is valid.
			if (this.txtSrc.Text.IndexOfAny(chrNG) > -1 || this.txtDes.Text.IndexOfAny(chrNG) > -1
				|| this.txtSrc.Text.IndexOf(GDataDic.DATADIC_KM) > -1 || this.txtDes.Text.IndexOf(GDataDic.DATADIC_KM) > -1)
			{
				MessageBox.Show("「,」「[」「]」「{」「}」と「#KM#」はマクロに保存できないため使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtSrc.Focus();
				return;
			}
			// The fields are assigned only after both checks pass, so a rejected entry leaves
			// their previous values in place.
			SrcString = this.txtSrc.Text;
			DesString = this.txtDes.Text;
			OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmStringReplace_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter:
					// A focused button handles Enter itself.
					if (!(this.ActiveControl is Button))
					{
						// Enter in either text box runs the same confirm step as the button.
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
