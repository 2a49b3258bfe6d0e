/*
 * Dialog for CSV output settings: separator (comma or tab), range (all search results or selected
 * data), header output and double-quote wrapping. Separator and range are passed as integer codes
 * in mintKugiri and mintOutPutRange, with 0 for the first radio button and 1 for the second; the
 * checkbox properties read the controls directly. Action0 copies the codes into the radio buttons,
 * then resets both fields to -1. Action1 writes the radio state back as 0 or 1 and closes. Once
 * Action0 has run, the properties stay -1 until Action1 writes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// frmCsvOutPutOption の概要の説明
	/// </summary>
	///

	
	internal class frmCsvOutPutOption : frmBaseForm {

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoKonma;
		private System.Windows.Forms.RadioButton rdoTab;
		private System.Windows.Forms.RadioButton rdoAllData;
		private System.Windows.Forms.RadioButton rdoSelectedData;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkHeader;
		private System.Windows.Forms.CheckBox chkDataDbQuotation;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Separator code: 0 means comma and 1 means tab; it is -1 after Action0 until Action1 sets
		/// it.
		/// </summary>
		private int mintKugiri = 0;
		/// <summary>
		/// Range code: 0 means all search results and 1 means selected data; it follows the same -1
		/// rule as mintKugiri.
		/// </summary>
		private int mintOutPutRange = 0;

		public frmCsvOutPutOption()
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoTab = new System.Windows.Forms.RadioButton();
			this.rdoKonma = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdoSelectedData = new System.Windows.Forms.RadioButton();
			this.rdoAllData = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkHeader = new System.Windows.Forms.CheckBox();
			this.chkDataDbQuotation = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoTab);
			this.groupBox1.Controls.Add(this.rdoKonma);
			this.groupBox1.Location = new System.Drawing.Point(8, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 46);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "区切り";
			// 
			// rdoTab
			// 
			this.rdoTab.Location = new System.Drawing.Point(118, 18);
			this.rdoTab.Name = "rdoTab";
			this.rdoTab.TabIndex = 1;
			this.rdoTab.Text = "Tab";
			// 
			// rdoKonma
			// 
			this.rdoKonma.Checked = true;
			this.rdoKonma.Location = new System.Drawing.Point(10, 18);
			this.rdoKonma.Name = "rdoKonma";
			this.rdoKonma.TabIndex = 0;
			this.rdoKonma.TabStop = true;
			this.rdoKonma.Text = "コンマ";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdoSelectedData);
			this.groupBox2.Controls.Add(this.rdoAllData);
			this.groupBox2.Location = new System.Drawing.Point(8, 60);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(276, 46);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "出力内容";
			// 
			// rdoSelectedData
			// 
			this.rdoSelectedData.Location = new System.Drawing.Point(118, 18);
			this.rdoSelectedData.Name = "rdoSelectedData";
			this.rdoSelectedData.TabIndex = 1;
			this.rdoSelectedData.Text = "選択中データ";
			// 
			// rdoAllData
			// 
			this.rdoAllData.Checked = true;
			this.rdoAllData.Location = new System.Drawing.Point(10, 18);
			this.rdoAllData.Name = "rdoAllData";
			this.rdoAllData.TabIndex = 0;
			this.rdoAllData.TabStop = true;
			this.rdoAllData.Text = "全部検索結果";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(115, 185);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkHeader);
			this.groupBox3.Controls.Add(this.chkDataDbQuotation);
			this.groupBox3.Location = new System.Drawing.Point(8, 110);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(278, 70);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "オプション";
			// 
			// chkHeader
			// 
			this.chkHeader.Location = new System.Drawing.Point(10, 18);
			this.chkHeader.Name = "chkHeader";
			this.chkHeader.TabIndex = 0;
			this.chkHeader.Text = "ヘッダ出力";
			// 
			// chkDataDbQuotation
			// 
			this.chkDataDbQuotation.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.chkDataDbQuotation.Location = new System.Drawing.Point(10, 43);
			this.chkDataDbQuotation.Name = "chkDataDbQuotation";
			this.chkDataDbQuotation.Size = new System.Drawing.Size(200, 24);
			this.chkDataDbQuotation.TabIndex = 1;
			this.chkDataDbQuotation.Text = "データを「\"」で囲んで出力する";
			// 
			// frmCsvOutPutOption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 213);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmCsvOutPutOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CSV出力オプション";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCsvOutPutOption_KeyDown);
			this.Load += new System.EventHandler(this.frmCsvOutPutOption_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region メンバ

		public int Kugiri
		{
			get { return this.mintKugiri; }
			set { this.mintKugiri = value; }
		}

		public int OutPutRange
		{
			get { return this.mintOutPutRange; }
			set { this.mintOutPutRange = value; }
		}

		public bool IsHeaderOutPut
		{
			get { return this.chkHeader.Checked; }
			set { this.chkHeader.Checked = value; }
		}

		public bool IsDbQuotationWrap
		{
			get { return this.chkDataDbQuotation.Checked; }
			set { this.chkDataDbQuotation.Checked = value; }
		}
		#endregion

		#region グローバル関数

		private void Action0()
		{
			// Values other than 0 or 1 match no case and leave the designer default checked; for
			// example, Kugiri = 5 shows comma.
			switch(this.mintKugiri)
			{
				case 0:
					this.rdoKonma.Checked = true;
					break;

				case 1:
					this.rdoTab.Checked = true;
					break;
			}

			switch(this.mintOutPutRange)
			{
				case 0:
					this.rdoAllData.Checked = true;
					break;

				case 1:
					this.rdoSelectedData.Checked = true;
					break;
			}

			// Reset after loading the radio buttons, so a close without Action1 leaves both
			// properties at -1 rather than the values passed in.
			this.mintKugiri = -1;
			this.mintOutPutRange = -1;
		}

		#endregion

		private void frmCsvOutPutOption_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( eDataGrid_Action._Init );
		}

		private void Action1()
		{
			// Radio buttons in one group are exclusive, so "not comma" means tab; only 0 or 1 is
			// ever written here.
			if(this.rdoKonma.Checked)
			{
				this.mintKugiri = 0;
			}
			else
			{
				this.mintKugiri = 1;
			}

			if(this.rdoAllData.Checked)
			{
				this.mintOutPutRange = 0;
			}
			else
			{
				this.mintOutPutRange = 1;
			}

			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( eDataGrid_Action._LineEdit1 );
		}

		private void frmCsvOutPutOption_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets Enter and Escape reach this handler from any child control; Escape
			// closes without running Action1, so neither code is updated from the radio buttons.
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
