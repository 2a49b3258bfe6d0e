/*
 * Shows a small option dialog with three checkboxes, TRUNCATE, NULL output and all field names,
 * all checked at start. The caller shows the form and then reads RunFlg to learn whether the OK
 * button closed it. It also reads the three Get properties for the chosen options. Closing the
 * window any other way leaves RunFlg false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmMultiTableDataOutputOption 的概要说明.
	/// </summary>
	internal class frmMultiTableDataOutputOption :  System.Windows.Forms.Form
	{
		#region フィールド定義

		/// <summary>NULL 出力 : Check Box</summary>
		private System.Windows.Forms.CheckBox chkNULLOutput;

		/// <summary>TRUNCATE : Check Box</summary>
		private System.Windows.Forms.CheckBox chkTruncateTable;

		/// <summary>出力オプション</summary>
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>OK : Button</summary>
		private System.Windows.Forms.Button btnOK;

		/// <summary>全項目名出力 : Check Box</summary>
		private System.Windows.Forms.CheckBox cheAllFieldNamesOutput;

		/// <summary>
		/// 必要な変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>フラグ</summary>
		internal bool RunFlg = false;

		#endregion フィールド定義

		#region コンストラクタ
		public frmMultiTableDataOutputOption()
		{
			InitializeComponent();
		}
		#endregion コンストラクタ

		#region オーバーライド メソッド
		/// <summary>
		/// 使用されているリソースに後処理を実行する.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only when disposing is true; the base class is
			// always called.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion オーバーライド メソッド

		#region windows forms 設計機能で作成されたコード
		/// <summary>
		/// 設計機能 対応の指定がされている変数です.
		/// この指定をしたメソッドをコード・エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.chkNULLOutput = new System.Windows.Forms.CheckBox();
			this.chkTruncateTable = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cheAllFieldNamesOutput = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkNULLOutput
			// 
			this.chkNULLOutput.Checked = true;
			this.chkNULLOutput.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNULLOutput.Location = new System.Drawing.Point(16, 56);
			this.chkNULLOutput.Name = "chkNULLOutput";
			this.chkNULLOutput.Size = new System.Drawing.Size(124, 24);
			this.chkNULLOutput.TabIndex = 11;
			this.chkNULLOutput.Text = "NULL出力";
			// 
			// chkTruncateTable
			// 
			this.chkTruncateTable.Checked = true;
			this.chkTruncateTable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTruncateTable.Location = new System.Drawing.Point(16, 24);
			this.chkTruncateTable.Name = "chkTruncateTable";
			this.chkTruncateTable.Size = new System.Drawing.Size(124, 24);
			this.chkTruncateTable.TabIndex = 10;
			this.chkTruncateTable.Text = "TRUNCATE";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cheAllFieldNamesOutput);
			this.groupBox1.Controls.Add(this.chkTruncateTable);
			this.groupBox1.Controls.Add(this.chkNULLOutput);
			this.groupBox1.Location = new System.Drawing.Point(2, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 120);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "出力オプション";
			// 
			// cheAllFieldNamesOutput
			// 
			this.cheAllFieldNamesOutput.Checked = true;
			this.cheAllFieldNamesOutput.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cheAllFieldNamesOutput.Location = new System.Drawing.Point(16, 88);
			this.cheAllFieldNamesOutput.Name = "cheAllFieldNamesOutput";
			this.cheAllFieldNamesOutput.Size = new System.Drawing.Size(124, 24);
			this.cheAllFieldNamesOutput.TabIndex = 12;
			this.cheAllFieldNamesOutput.Text = "全項目名出力";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(100, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 13;
			this.btnOK.Text = "出力開始";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmMultiTableDataOutputOption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(276, 154);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmMultiTableDataOutputOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "詳細設定";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region btnOK - Click - btnOK
		/// <summary>
		///    OK button event.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// RunFlg is set before Close so that the caller can tell a start by OK from a close by
			// the window's close box.
			RunFlg = true;

			this.Close();
		}
		#endregion btnOK - Click - btnOK

		#region 新規項目

		#region NULL 結果出力の Check 情報を返却する
		/// <summary>
		///    NULL 結果出力された情報を返却する
		/// </summary>
		internal bool GetNULLOutput
		{
			get
			{
				// Reads the checkbox state at the time of the call, so it reflects whatever the
				// user left checked.
				return chkNULLOutput.Checked;
			}
		}
		#endregion 
		#region TRUNCATE の Check 情報を返却する
		///<summary>
		///    TRUNCATE の Check 情報を返却する
		/// </summary>
		internal bool GetTruncateTable 
		{
			get 
			{
				// Checked by default, so TRUNCATE is on unless the user clears it.
				return chkTruncateTable.Checked;
			}
		}
		#endregion

		#region AllFieldNames の CheckBox の情報 返却する
		/// <summary>
		///    AllFieldNames の CheckBox の情報 返却する
		/// </summary>
		internal bool GetAllFieldNamesOutput
		{
			get
			{
				// Also checked by default, like the other two options.
				return cheAllFieldNamesOutput.Checked;
			}
		}
		#endregion

		#endregion
	}
}
