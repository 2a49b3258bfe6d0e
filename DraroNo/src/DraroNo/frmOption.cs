/*
 * Shows four GVals settings when loaded (Gen_Act_Cmd(0)) and writes all four back only through
 * Gen_Act_Cmd(1), which both the OK button and Enter call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// オプション設定フォームです。GVals の UpdateCheck・DataGridResultShow・ContentColorShow・
	/// MAX_KENSAKU_COUNT を表示し、OK で GVals に反映します（レジストリへは終了時に frmMain3 が保存）。
	/// </summary>
	internal class frmOption : frmBaseForm
	{
		private System.Windows.Forms.CheckBox chkUpdateCheck;
		private System.Windows.Forms.CheckBox chkDataGridResultShow;
		private System.Windows.Forms.CheckBox chkContentColorShow;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numMaxKensakuCount;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOption()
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
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.chkUpdateCheck = new System.Windows.Forms.CheckBox();
			this.chkDataGridResultShow = new System.Windows.Forms.CheckBox();
			this.chkContentColorShow = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numMaxKensakuCount = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numMaxKensakuCount)).BeginInit();
			this.SuspendLayout();
			// 
			// chkUpdateCheck
			// 
			this.chkUpdateCheck.Location = new System.Drawing.Point(12, 8);
			this.chkUpdateCheck.Name = "chkUpdateCheck";
			this.chkUpdateCheck.Size = new System.Drawing.Size(280, 22);
			this.chkUpdateCheck.TabIndex = 0;
			this.chkUpdateCheck.Text = "起動時に更新をチェックする";
			// 
			// chkDataGridResultShow
			// 
			this.chkDataGridResultShow.Location = new System.Drawing.Point(12, 32);
			this.chkDataGridResultShow.Name = "chkDataGridResultShow";
			this.chkDataGridResultShow.Size = new System.Drawing.Size(280, 22);
			this.chkDataGridResultShow.TabIndex = 1;
			this.chkDataGridResultShow.Text = "その他のSQL文も結果を表で表示する";
			// 
			// chkContentColorShow
			// 
			this.chkContentColorShow.Location = new System.Drawing.Point(12, 56);
			this.chkContentColorShow.Name = "chkContentColorShow";
			this.chkContentColorShow.Size = new System.Drawing.Size(280, 22);
			this.chkContentColorShow.TabIndex = 2;
			this.chkContentColorShow.Text = "SQL文を色付けで表示する";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 84);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(130, 18);
			this.label1.TabIndex = 3;
			this.label1.Text = "検索データの最大件数";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numMaxKensakuCount
			// 
			this.numMaxKensakuCount.Location = new System.Drawing.Point(146, 84);
			this.numMaxKensakuCount.Maximum = new System.Decimal(new int[] {
																			   1000000,
																			   0,
																			   0,
																			   0});
			this.numMaxKensakuCount.Minimum = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numMaxKensakuCount.Name = "numMaxKensakuCount";
			this.numMaxKensakuCount.Size = new System.Drawing.Size(90, 19);
			this.numMaxKensakuCount.TabIndex = 4;
			this.numMaxKensakuCount.Value = new System.Decimal(new int[] {
																			 500,
																			 0,
																			 0,
																			 0});
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(116, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(66, 22);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmOption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(298, 140);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.numMaxKensakuCount);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkContentColorShow);
			this.Controls.Add(this.chkDataGridResultShow);
			this.Controls.Add(this.chkUpdateCheck);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOption_KeyDown);
			this.Load += new System.EventHandler(this.frmOption_Load);
			((System.ComponentModel.ISupportInitialize)(this.numMaxKensakuCount)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：現在の GVals の値を表示する
		private void Action0()
		{
			this.chkUpdateCheck.Checked = GVals.UpdateCheck;
			this.chkDataGridResultShow.Checked = GVals.DataGridResultShow;
			this.chkContentColorShow.Checked = GVals.ContentColorShow;
			// NumericUpDown.Value throws when set outside Minimum..Maximum, so the stored count is
			// clamped first: 0 shows as 1 and 2,000,000 shows as 1,000,000.
			this.numMaxKensakuCount.Value = Math.Max(this.numMaxKensakuCount.Minimum, Math.Min(this.numMaxKensakuCount.Maximum, GVals.MAX_KENSAKU_COUNT));
		}

		private void frmOption_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// OK：GVals に反映して閉じる
		private void Action1()
		{
			// Only this method writes to GVals, so closing the window by any other route leaves
			// the settings unchanged.
			GVals.UpdateCheck = this.chkUpdateCheck.Checked;
			GVals.DataGridResultShow = this.chkDataGridResultShow.Checked;
			GVals.ContentColorShow = this.chkContentColorShow.Checked;
			// The control allows only 1 to 1,000,000 and no decimal places are set, so the cast to
			// int cannot overflow.
			GVals.MAX_KENSAKU_COUNT = (int)this.numMaxKensakuCount.Value;
			this.OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmOption_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview sends keys to the form first, so Enter confirms from any control.
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// 取消：GVals は変えずに閉じる
				this.Close();
			}
		}
	}
}
