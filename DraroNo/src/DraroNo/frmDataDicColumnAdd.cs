/*
 * Shows a multi-line text box in which the user enters one entry per line. On OK it can strip
 * whitespace from each line, then copies the text into InputtedContent and closes. The two check
 * boxes start checked. IsKonmaAdd exposes the state of one of them, and "スペース削除" decides whether
 * trimming runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;

namespace DraroNo
{
	/// <summary>
	/// frmDataDicColumnAdd の概要の説明です。
	/// </summary>
	internal class frmDataDicColumnAdd : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays empty when the dialog is closed by the close button or Escape. Only OK fills it
		/// in.
		/// </summary>
		public string InputtedContent = "";
		private System.Windows.Forms.TextBox txtContext;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkKonma;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkCutSpace;
		private System.ComponentModel.Container components = null;

		public frmDataDicColumnAdd()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtContext = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkCutSpace = new System.Windows.Forms.CheckBox();
			this.chkKonma = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtContext
			// 
			this.txtContext.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContext.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtContext.Location = new System.Drawing.Point(0, 0);
			this.txtContext.Multiline = true;
			this.txtContext.Name = "txtContext";
			this.txtContext.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtContext.Size = new System.Drawing.Size(404, 432);
			this.txtContext.TabIndex = 0;
			this.txtContext.Text = "";
			this.txtContext.WordWrap = false;
			this.txtContext.TextChanged += new System.EventHandler(this.txtContext_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(240, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 38);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "列追加";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Location = new System.Drawing.Point(320, 8);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(75, 38);
			this.btnQuit.TabIndex = 2;
			this.btnQuit.Text = "閉じる";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkCutSpace);
			this.groupBox1.Controls.Add(this.chkKonma);
			this.groupBox1.Location = new System.Drawing.Point(8, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(226, 42);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "セパレーター";
			// 
			// chkCutSpace
			// 
			this.chkCutSpace.Checked = true;
			this.chkCutSpace.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCutSpace.Location = new System.Drawing.Point(112, 14);
			this.chkCutSpace.Name = "chkCutSpace";
			this.chkCutSpace.Size = new System.Drawing.Size(100, 22);
			this.chkCutSpace.TabIndex = 5;
			this.chkCutSpace.Text = "スペース削除";
			// 
			// chkKonma
			// 
			this.chkKonma.Checked = true;
			this.chkKonma.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkKonma.Location = new System.Drawing.Point(10, 14);
			this.chkKonma.Name = "chkKonma";
			this.chkKonma.Size = new System.Drawing.Size(90, 24);
			this.chkKonma.TabIndex = 4;
			this.chkKonma.Text = "コンマ付き";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnQuit);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 432);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(404, 51);
			this.panel1.TabIndex = 5;
			// 
			// frmDataDicColumnAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(404, 483);
			this.Controls.Add(this.txtContext);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "frmDataDicColumnAdd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "データ辞書列追加";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataDicColumnAdd_KeyDown);
			this.Resize += new System.EventHandler(this.frmDataDicColumnAdd_Resize);
			this.Load += new System.EventHandler(this.frmDataDicColumnAdd_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closes without touching InputtedContent, so the caller sees "" and can treat that as a
		/// cancel.
		/// </summary>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Text is copied even when trimming is off, so unchecked input passes through unchanged.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if( this.chkCutSpace.Checked )
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// These remove trailing and leading whitespace from each line. For example, "  id
				// " becomes "id", and an all-blank line becomes "".
				System.Text.RegularExpressions.Regex trailingSpaceRegex = new System.Text.RegularExpressions.Regex( "\\s+?$" );
				System.Text.RegularExpressions.Regex leadingSpaceRegex = new System.Text.RegularExpressions.Regex( "^\\s*" );

				for( int i=0; i < this.txtContext.Lines.Length; i++ )
				{
					// The trailing pattern is applied before the leading one on each line. Every
					// line, including an empty one, gets a CRLF appended, so line order and inner
					// blank lines are kept. For example, "\tname " becomes "name\r\n".
					sb.Append( leadingSpaceRegex.Replace( trailingSpaceRegex.Replace( this.txtContext.Lines[i], "" ), "" ) + "\r\n" );
				}
				// Trim drops the last appended CRLF and any blank lines at the start or end. Blank
				// lines in the middle stay. Empty input gives "".
				this.txtContext.Text = sb.ToString().Trim();
			}

			// The copy happens after trimming and before Close, so the caller gets the cleaned
			// text and the box shows the same text.
			this.InputtedContent = this.txtContext.Text;
			this.Close();
		}

		private void frmDataDicColumnAdd_Load(object sender, System.EventArgs e)
		{

		}

		private void frmDataDicColumnAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set to true in InitializeComponent, so the form sees Escape even while
			// the text box has focus.
			if( e.KeyCode == Keys.Escape )
			{
				this.Close();
			}
		}

		private void txtContext_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void frmDataDicColumnAdd_Resize(object sender, System.EventArgs e)
		{
			// Keeps both buttons at a fixed distance from the right edge. At width 410, OK goes to
			// 240 and Quit to 320, which matches the designer layout. Below 410 they stay where
			// they are.
			if( this.Size.Width >= 410 )
			{
				this.btnOK.Left = this.Size.Width - 170;
				this.btnQuit.Left = this.Size.Width - 90;
			}
		}

		/// <summary>
		/// Read-only. The caller reads it after the dialog closes, alongside InputtedContent.
		/// </summary>
		public bool IsKonmaAdd
		{
			// The designer sets this check box to checked, so this returns true unless the user
			// unticks it.
			get{ return this.chkKonma.Checked; }
		}
	}
}
