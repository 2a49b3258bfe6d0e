/*
 * Asks for an inclusive column range. The caller presets FromPos and ToPos, Action0 shows them,
 * and Action1 accepts the entry only when the start is at least 1 and the end is not below the
 * start. On success it stores both values and sets OKFlg.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// ブロック取得の桁範囲指定画面です（主画面 Action65）。
	/// FromPos / ToPos は 1 から数えた桁位置で両端を含みます（StringUtil.GetStringByStartEnd
	/// に渡すバイト桁。全角文字は2桁）。FromPos &gt;= 1、ToPos &gt;= FromPos。確定時 OKFlg = true。
	/// </summary>
	internal class frmBlockGet : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFromPos;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtToPos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;

		/// <summary>
		/// 開始桁（1から、含む）
		/// </summary>
		public int FromPos = 1;
		/// <summary>
		/// 終了桁（含む）
		/// </summary>
		public int ToPos = 1;

		public frmBlockGet()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtFromPos = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtToPos = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "開始桁：";
			// 
			// txtFromPos
			// 
			this.txtFromPos.Location = new System.Drawing.Point(58, 4);
			this.txtFromPos.MaxLength = 4;
			this.txtFromPos.Name = "txtFromPos";
			this.txtFromPos.Size = new System.Drawing.Size(50, 19);
			this.txtFromPos.TabIndex = 1;
			this.txtFromPos.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(116, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "終了桁：";
			// 
			// txtToPos
			// 
			this.txtToPos.Location = new System.Drawing.Point(170, 4);
			this.txtToPos.MaxLength = 4;
			this.txtToPos.Name = "txtToPos";
			this.txtToPos.Size = new System.Drawing.Size(50, 19);
			this.txtToPos.TabIndex = 3;
			this.txtToPos.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(4, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(230, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "1桁目から数え、両端の桁を含みます（全角は2桁）";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(54, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "取得";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmBlockGet
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(288, 48);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtToPos);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtFromPos);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmBlockGet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ブロック取得";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBlockGet_KeyDown);
			this.Load += new System.EventHandler(this.frmBlockGet_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		private void Action0()
		{
			this.txtFromPos.Text = FromPos.ToString();
			this.txtToPos.Text = ToPos.ToString();
			// The preset value is selected so that typing replaces it.
			this.txtFromPos.SelectAll();
			this.txtFromPos.Focus();
		}

		private void frmBlockGet_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 桁範囲確定処理
		/// </summary>
		private void Action1()
		{
			// Because of the short-circuit, int.Parse runs only after isNumber has accepted the
			// text.
			if (!NumberUtil.isNumber(this.txtFromPos.Text) || int.Parse(this.txtFromPos.Text) < 1)
			{
				MessageBox.Show("開始桁には1以上の数字を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtFromPos.Focus();
				return;
			}
			// For example, a start of 5 with an end of 3 is rejected, while 5 and 5 is accepted as
			// a single column.
			if (!NumberUtil.isNumber(this.txtToPos.Text) || int.Parse(this.txtToPos.Text) < int.Parse(this.txtFromPos.Text))
			{
				MessageBox.Show("終了桁には開始桁以上の数字を入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtToPos.Focus();
				return;
			}
			// The fields are assigned only after both checks pass, so a rejected entry leaves the
			// caller's values unchanged.
			FromPos = int.Parse(this.txtFromPos.Text);
			ToPos = int.Parse(this.txtToPos.Text);
			OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmBlockGet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter:
					// A focused button handles Enter itself.
					if (!(this.ActiveControl is Button))
					{
						// Skipping the focused-button case keeps a single Enter from confirming
						// twice.
						Gen_Act_Cmd(1);
					}
					break;
				case Keys.Escape:
					// Escape closes without setting OKFlg or updating FromPos and ToPos.
					this.Close();
					break;
			}
		}
	}
}
