/*
 * A small fixed dialog that shows and edits one separator string stored under the "Template" /
 * "Separator" key through SystemUtil. On load, Gen_Act_Cmd(1) fills the text box with the stored
 * value; pressing Enter in the box or clicking the button calls Gen_Act_Cmd(2), which writes the
 * text back and closes the form.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using com.drarono.util;

	/// <summary>
	///		分割符号設定フォーム
	/// </summary>
	class frmSeparator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSeparator;
		private System.Windows.Forms.Button btnOK;

		private System.ComponentModel.Container components = null;

		#region	Windows 窗体设计器生成的代码

		public frmSeparator()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		/// <summary>
		/// 清理所有正在使用的资源。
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


		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSeparator));
            this.label1 = new System.Windows.Forms.Label();
            this.txtSeparator = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "分割符号：";
            // 
            // txtSeparator
            // 
            this.txtSeparator.Location = new System.Drawing.Point(72, 2);
            this.txtSeparator.Name = "txtSeparator";
            this.txtSeparator.Size = new System.Drawing.Size(122, 21);
            this.txtSeparator.TabIndex = 1;
            this.txtSeparator.Text = "";
            this.txtSeparator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeparator_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(198, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(54, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "設定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSeparator
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(258, 27);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSeparator);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeparator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分割符号";
            this.Load += new System.EventHandler(this.frmSeparator_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>====================================================
		///		プログラム内部の操作を集合する。
		/// </summary>
		/// <param name="pintActCmd">
		///	サポートされている命令値
		/// 
		///		1	分割符号コンボボックスを読み込む
		///		2	設定変更
		/// 
		/// </param>
		protected void Gen_Act_Cmd( int pintActCmd )
		{
			// Any command value other than 1 or 2 falls through and does nothing.
			switch( pintActCmd )
			{
				case 1:		//分割符号コンボボックスを読み込む
					txtSeparator.Text	= SystemUtil.FindKeyValueCutNull("Template", "Separator");
					break;
					
				case 2:		//設定変更
					SystemUtil.SetKeyValue("Template", "Separator", txtSeparator.Text);
					// The text is written before the form closes, so both the Enter key and the
					// button leave the setting saved.
					base.Close();
					break;
			}
		}

		private void txtSeparator_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter triggers saving; other keys reach the text box as usual.
			if (e.KeyCode==Keys.Enter)
			{
				this.Gen_Act_Cmd(2);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void frmSeparator_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}
		

	}
}
