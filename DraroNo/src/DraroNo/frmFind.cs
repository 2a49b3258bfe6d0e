/*
 * Shows a search-and-replace dialog whose results pass through GVals fields rather than a return
 * value. Load copies the last search text, replacement text and case-sensitivity flag into the
 * controls. Gen_Act_Cmd writes the choices back, with FindCmdType 1 for find or 2 for replace,
 * before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// frmFind の概要の説明です。
	/// </summary>
	internal class frmFind : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFindContent;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkDaisyoMoji;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFind()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFind));
			this.label1 = new System.Windows.Forms.Label();
			this.txtFindContent = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnReplace = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkDaisyoMoji = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(6, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "検索する文字列：";
			// 
			// txtFindContent
			// 
			this.txtFindContent.Location = new System.Drawing.Point(2, 22);
			this.txtFindContent.Name = "txtFindContent";
			this.txtFindContent.Size = new System.Drawing.Size(288, 21);
			this.txtFindContent.TabIndex = 0;
			this.txtFindContent.Text = "";
			this.txtFindContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindContent_KeyDown);
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(126, 94);
			this.btnFind.Name = "btnFind";
			this.btnFind.TabIndex = 2;
			this.btnFind.Text = "検索開始";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(2, 68);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(288, 21);
			this.txtReplace.TabIndex = 1;
			this.txtReplace.Text = "";
			this.txtReplace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReplace_KeyDown);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
			this.label2.Location = new System.Drawing.Point(6, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(132, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "置換後の文字列：";
			// 
			// btnReplace
			// 
			this.btnReplace.Location = new System.Drawing.Point(206, 94);
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.TabIndex = 3;
			this.btnReplace.Text = "置換開始";
			this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkDaisyoMoji);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 117);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(292, 40);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "検索オプション";
			// 
			// chkDaisyoMoji
			// 
			this.chkDaisyoMoji.Location = new System.Drawing.Point(6, 18);
			this.chkDaisyoMoji.Name = "chkDaisyoMoji";
			this.chkDaisyoMoji.Size = new System.Drawing.Size(128, 20);
			this.chkDaisyoMoji.TabIndex = 0;
			this.chkDaisyoMoji.Text = "大小文字区別";
			// 
			// frmFind
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(292, 157);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnReplace);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.txtFindContent);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字列検索";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFind_KeyDown);
			this.Load += new System.EventHandler(this.frmFind_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnFind_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(1);
        }

        private void frmFind_Load(object sender, System.EventArgs e)
		{
			txtFindContent.Text = GVals.FindContent;
			txtReplace.Text = GVals.ReplaceContent;
            chkDaisyoMoji.Checked = GVals.Find_DaisyoMoji_Flg;
			// Reset here so that a close that skips Gen_Act_Cmd, such as Escape or the title-bar
			// button, leaves 0 for the caller.
			GVals.FindCmdType = 0;
		}

		private void txtFindContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the search box acts as find; Enter in the replacement box acts as replace.
			if(e.KeyCode == Keys.Enter)
			{
                Gen_Act_Cmd(1);
            }
		}

        private void Gen_Act_Cmd(int pintCmd)
        {
            switch (pintCmd)
            {
                // Find stores only the search text and the case flag, so ReplaceContent keeps its
                // earlier value.
                case 1:
                    //		検索文字列：	
                    //		置換文字列：	
                    //		□大小文字区別
                    //
                    //		［検索開始］	［置換開始］
                    GVals.FindCmdType = 1;
                    GVals.FindContent = txtFindContent.Text;
                    GVals.Find_DaisyoMoji_Flg = chkDaisyoMoji.Checked;
                    this.Close();
                    break;
                case 2:
                    // Replace needs a search string; on empty text the message shows and the
                    // dialog stays open, with FindCmdType still at the value set in Load.
                    if (StringUtil.IsNullOrZeroLengthString(txtFindContent.Text))
                    {
                        MessageBox.Show("まず検索内容を入力してください。");
                        return;
                    }
                    GVals.FindCmdType = 2;
                    GVals.FindContent = txtFindContent.Text;
                    GVals.ReplaceContent = txtReplace.Text;
                    GVals.Find_DaisyoMoji_Flg = chkDaisyoMoji.Checked;
                    this.Close();
                    break;
            }
        }

        private void txtReplace_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
                Gen_Act_Cmd(2);
            }
		}

		private void btnReplace_Click(object sender, System.EventArgs e)
		{
            Gen_Act_Cmd(2);
        }

		private void frmFind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Escape:
					this.Close();
					break;
			}
		}
	}
}
