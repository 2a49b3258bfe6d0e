/*
 * Shows the tool's name and the running version, which GMain.VERSION fills in when the form loads
 * through Gen_Act_Cmd(0).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// ソフトについて画面（バージョン情報）です。モードレスで表示し、クリックまたは Esc で閉じます。
	/// </summary>
	internal class frmSplash : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblClose;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;

		public frmSplash()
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(12, 20);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(316, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "DraroNoデータベースツール";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitle.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 60);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(316, 20);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "バージョン";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblVersion.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// lblClose
			// 
			this.lblClose.ForeColor = System.Drawing.Color.Gray;
			this.lblClose.Location = new System.Drawing.Point(12, 100);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(316, 16);
			this.lblClose.TabIndex = 2;
			this.lblClose.Text = "クリックまたは Esc キーで閉じます";
			this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblClose.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(340, 130);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ソフトについて";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.frmSplash_Click);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSplash_KeyDown);
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初期化時の処理（バージョン表示）
		/// </summary>
		private void Action0()
		{
			// This replaces the designer's placeholder text, so the label shows a version only
			// after Load has run.
			this.lblVersion.Text = "バージョン " + GMain.VERSION;
		}

		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// The form and all three labels share this handler, because a click on a label raises that
		/// label's Click, not the form's, and the labels cover most of the client area.
		/// </summary>
		private void frmSplash_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmSplash_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set, so the form sees Escape before any child control.
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
