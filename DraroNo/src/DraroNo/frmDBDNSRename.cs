/*
 * Small dialog that edits an entry name for the database type given in DBType. The caller passes
 * the current name in DNSName and reads it back after ShowDialog. Action0 shows the name and
 * clears DNSName, and Action1 sets DNSName to the new name and closes only if the name is not
 * already stored and contains no comma. If the name is rejected, DNSName is reset to empty, so the
 * caller receives an empty value when no name was accepted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DraroNo.common;

using com.drarono.util;
using com.drarono.server.config;
using com.drarono.server.monitor;

namespace DraroNo
{
	/// <summary>
	/// Summary description for frmDBDNSRename.
	/// </summary>
    internal class frmDBDNSRename : frmBaseForm
	{
		private System.Windows.Forms.TextBox txtDNSName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// On input this is the name to edit; on output it is the accepted new name, or empty.
		/// </summary>
		public string DNSName = "";
		/// <summary>
		/// Used for the title suffix and as the group key in the existence check.
		/// </summary>
		public string DBType = "";

		public frmDBDNSRename()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtDNSName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtDNSName
            // 
            this.txtDNSName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDNSName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDNSName.Location = new System.Drawing.Point(0, 0);
            this.txtDNSName.Name = "txtDNSName";
            this.txtDNSName.Size = new System.Drawing.Size(326, 23);
            this.txtDNSName.TabIndex = 0;
            this.txtDNSName.Text = "";
            this.txtDNSName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDNSName_KeyDown);
            // 
            // frmDBDNSRename
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(326, 24);
            this.Controls.Add(this.txtDNSName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDBDNSRename";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "名称変更";
            this.Load += new System.EventHandler(this.frmDBDNSRename_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Clears DNSName after showing it, so closing without an accepted name returns an empty
        /// value.
        /// </summary>
        private void Action0()
        {
            this.Text = this.Text + "－" + DBType;
            txtDNSName.Text = DNSName;
            DNSName = "";
            txtDNSName.Focus();
        }

        private void frmDBDNSRename_Load(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(0);
        }

        private void Action1()
        {
            DNSName = txtDNSName.Text.Trim();

            // If FindKeyValue returns, the name already exists under DBType and is refused; if it
            // throws, the name is treated as free.
            try
            {
                SystemUtil.FindKeyValue(DBType, DNSName);
                MessageBox.Show("「" + DNSName + "」という名称は存在しています、別の名称を入力してください。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DNSName = "";
                txtDNSName.Focus();
            }
            catch
            {
                // Names with commas are refused; otherwise the dialog closes with DNSName holding
                // the trimmed new name.
                if (DNSName.IndexOf(",") > -1)
                {
                    MessageBox.Show("入力した名称にカンマが入っています。", "不具合入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DNSName = "";
                    txtDNSName.Focus();
                }
                else
                {
                    this.Close();
                }
            }
        }

        private void txtDNSName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Gen_Act_Cmd(1);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape closes with DNSName unchanged, which is empty unless an earlier Enter was
                // accepted.
                this.Close();
            }
        }
    }
}
