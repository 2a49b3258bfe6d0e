/*
 * Dialog that collects clear options: either clear everything, or clear only chosen detail items
 * (space, tab and a custom text). The caller reads and writes these through bool and string
 * properties that map straight onto the controls. Clicking a radio button enables or disables the
 * detail group. OK and Enter pass the _LineEdit1 command to the base form's Gen_Act_Cmd, while
 * Escape just closes. Action1 sets the inherited OKFlg before closing, which marks the dialog as
 * confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// ClearOption の概要の説明
	/// </summary>
	///
	internal class frmClearOption : frmBaseForm {

		private System.Windows.Forms.RadioButton rdoAllClear;
		private System.Windows.Forms.RadioButton rdoClearOption;
		private System.Windows.Forms.GroupBox gbClearDetail;
		private System.Windows.Forms.CheckBox	chkSpace;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtCustomize;
		private System.Windows.Forms.CheckBox chkCustomize;
		private System.Windows.Forms.CheckBox chkTab;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmClearOption()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmClearOption));
			this.rdoAllClear = new System.Windows.Forms.RadioButton();
			this.rdoClearOption = new System.Windows.Forms.RadioButton();
			this.gbClearDetail = new System.Windows.Forms.GroupBox();
			this.chkTab = new System.Windows.Forms.CheckBox();
			this.txtCustomize = new System.Windows.Forms.TextBox();
			this.chkCustomize = new System.Windows.Forms.CheckBox();
			this.chkSpace = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.gbClearDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// rdoAllClear
			// 
			this.rdoAllClear.Checked = true;
			this.rdoAllClear.Location = new System.Drawing.Point(10, 12);
			this.rdoAllClear.Name = "rdoAllClear";
			this.rdoAllClear.TabIndex = 0;
			this.rdoAllClear.TabStop = true;
			this.rdoAllClear.Text = "全部クリア";
			this.rdoAllClear.Click += new System.EventHandler(this.rdoAllClear_Click);
			// 
			// rdoClearOption
			// 
			this.rdoClearOption.Location = new System.Drawing.Point(12, 38);
			this.rdoClearOption.Name = "rdoClearOption";
			this.rdoClearOption.TabIndex = 1;
			this.rdoClearOption.Text = "クリア項目";
			this.rdoClearOption.Click += new System.EventHandler(this.rdoClearOption_Click);
			// 
			// gbClearDetail
			// 
			this.gbClearDetail.Controls.Add(this.chkTab);
			this.gbClearDetail.Controls.Add(this.txtCustomize);
			this.gbClearDetail.Controls.Add(this.chkCustomize);
			this.gbClearDetail.Controls.Add(this.chkSpace);
			this.gbClearDetail.Location = new System.Drawing.Point(12, 64);
			this.gbClearDetail.Name = "gbClearDetail";
			this.gbClearDetail.Size = new System.Drawing.Size(268, 94);
			this.gbClearDetail.TabIndex = 2;
			this.gbClearDetail.TabStop = false;
			this.gbClearDetail.Text = "明細部";
			// 
			// chkTab
			// 
			this.chkTab.Location = new System.Drawing.Point(130, 14);
			this.chkTab.Name = "chkTab";
			this.chkTab.TabIndex = 4;
			this.chkTab.Text = "タグ(Tab)";
			// 
			// txtCustomize
			// 
			this.txtCustomize.Location = new System.Drawing.Point(10, 66);
			this.txtCustomize.Name = "txtCustomize";
			this.txtCustomize.Size = new System.Drawing.Size(250, 19);
			this.txtCustomize.TabIndex = 3;
			this.txtCustomize.Text = "";
			// 
			// chkCustomize
			// 
			this.chkCustomize.Location = new System.Drawing.Point(10, 40);
			this.chkCustomize.Name = "chkCustomize";
			this.chkCustomize.TabIndex = 2;
			this.chkCustomize.Text = "カスタマイズ";
			// 
			// chkSpace
			// 
			this.chkSpace.Location = new System.Drawing.Point(10, 14);
			this.chkSpace.Name = "chkSpace";
			this.chkSpace.TabIndex = 0;
			this.chkSpace.Text = "スペース";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(120, 165);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(58, 22);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmClearOption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 193);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbClearDetail);
			this.Controls.Add(this.rdoClearOption);
			this.Controls.Add(this.rdoAllClear);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmClearOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "クリアオプション";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmClearOption_KeyDown);
			this.Load += new System.EventHandler(this.frmClearOption_Load);
			this.gbClearDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region メンバ

		public bool RdoAllClear
		{
			get { return this.rdoAllClear.Checked; }
			// The setter changes only Checked; gbClearDetail.Enabled is changed only in the two
			// Click handlers, so setting this from code leaves the group's state as it was.
			set { this.rdoAllClear.Checked = value; }
		}

		public bool RdoClearOption
		{
			get { return this.rdoClearOption.Checked; }
			set { this.rdoClearOption.Checked = value; }
		}

		public bool ChkSpace
		{
			get { return this.chkSpace.Checked; }
			set { this.chkSpace.Checked = value; }
		}

		public bool ChkTab
		{
			get { return this.chkTab.Checked; }
			set { this.chkTab.Checked = value; }
		}

		public bool ChkCustomize
		{
			get { return this.chkCustomize.Checked; }
			set { this.chkCustomize.Checked = value; }
		}

		public string TxtCustomizeText
		{
			get { return this.txtCustomize.Text; }
			set { this.txtCustomize.Text = value; }
		}

		#endregion

		#region グローバル関数

		private void Action0()
		{
		}

		#endregion

		private void frmClearOption_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( eDataGrid_Action._Init );
		}

		private void rdoAllClear_Click(object sender, System.EventArgs e)
		{
			// The group starts enabled even though All Clear is checked by default, so it is
			// disabled only once the user clicks this button.
			this.gbClearDetail.Enabled = false;
		}

		private void rdoClearOption_Click(object sender, System.EventArgs e)
		{
			this.gbClearDetail.Enabled = true;
		}

		private void Action1()
		{
			// OKFlg is set before Close so the caller can tell an OK from an Escape close, which
			// never sets it in this class.
			this.OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( eDataGrid_Action._LineEdit1 );
		}

		private void frmClearOption_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Enter confirms and Escape closes even while focus is inside
			// txtCustomize or another child control.
			if( e.KeyCode == Keys.Enter )
			{
				Gen_Act_Cmd( eDataGrid_Action._LineEdit1 );
			}
			else if( e.KeyCode == Keys.Escape )
			{
				this.Close();
			}
		}
	}
}
