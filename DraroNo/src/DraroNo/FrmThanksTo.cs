/*
 * Fixed-size, top-most acknowledgements dialog with no maximize or minimize box, shown centred on
 * its parent. On Load it fills a read-only multiline text box with a fixed thank-you message and
 * focuses the OK button. Clicking the link label passes the label's own text to Process.Start, and
 * OK closes the form. Dispose releases the designer component container before the base form.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace DraroNo
{
	/// <summary>
	/// FrmThanksTo の概要の説明です。
	/// </summary>
	internal class frmThanksTo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.LinkLabel lnkWebSite;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmThanksTo()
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
			// Components are released only on an explicit Dispose (disposing true), not on the
			// finalizer path.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmThanksTo));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lnkWebSite = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(15, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(60, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(154, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "DraroNoデータベースツール";
			// 
			// lnkWebSite
			// 
			this.lnkWebSite.Location = new System.Drawing.Point(60, 32);
			this.lnkWebSite.Name = "lnkWebSite";
			this.lnkWebSite.Size = new System.Drawing.Size(176, 23);
			this.lnkWebSite.TabIndex = 3;
			this.lnkWebSite.TabStop = true;
			this.lnkWebSite.Text = "http://www.dbtool.example";
			this.lnkWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebSite_LinkClicked);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "感謝：";
			// 
			// txtContent
			// 
			this.txtContent.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtContent.Location = new System.Drawing.Point(12, 78);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ReadOnly = true;
			this.txtContent.Size = new System.Drawing.Size(320, 122);
			this.txtContent.TabIndex = 5;
			this.txtContent.TabStop = false;
			this.txtContent.Text = "";
			this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(133, 208);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmThanksTo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(344, 237);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lnkWebSite);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmThanksTo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "感謝";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmThanksTo_Load);
			this.Deactivate += new System.EventHandler(this.frmThanksTo_Deactivate);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmThanksTo_Load(object sender, System.EventArgs e)
		{
			// 介绍
			this.txtContent.Text = "山田太郎さん、佐藤一郎さん、高橋花子さん、中村次郎さん、Alex Greenさん、それに伊藤さん^^\r\n\r\n";
			// Appends to the text set just above, so the two CRLF pairs leave one blank line
			// between the names and the message.
			this.txtContent.Text += "皆の協力と激励がなければ、DraroNoは現在になれません、感謝の気持ちがいっぱいであります、心から誠にありがとうございました。";

			this.btnOK.Focus();
		}

		private void txtContent_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void lnkWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The displayed Text is also what gets started, so editing the label text changes what
			// opens.
			System.Diagnostics.Process.Start(this.lnkWebSite.Text);
			// Focus goes back to OK after the link is opened.
			btnOK.Focus();
		}

		private void frmThanksTo_Deactivate(object sender, System.EventArgs e)
		{
		}
	}
}
