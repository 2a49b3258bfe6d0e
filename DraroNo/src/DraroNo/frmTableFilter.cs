/*
 * Edits a table-name filter string and its match mode in a one-line dialog. Load (command 0) fills
 * the mode combo and copies TableFilter into the text box. The button or Enter (command 1) writes
 * back the trimmed text and the combo index, then sets KakuteiFlg and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// テーブル名フィルタ設定フォームです。TableFilter（絞込文字、空は全テーブル）と
	/// FilterType（0:前方一致　1:部分一致）を指定し、確定すると KakuteiFlg が立ちます。
	/// </summary>
	internal class frmTableFilter : frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTableFilter;
		private System.Windows.Forms.ComboBox cboFilterType;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// テーブル名の絞込文字
		/// </summary>
		public string TableFilter = "";

		/// <summary>
		/// 絞込方法　0:前方一致　1:部分一致
		/// </summary>
		public int FilterType = 0;

		/// <summary>
		/// 確定されたかどうか
		/// </summary>
		public bool KakuteiFlg = false;

		public frmTableFilter()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtTableFilter = new System.Windows.Forms.TextBox();
			this.cboFilterType = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル名：";
			// 
			// txtTableFilter
			// 
			this.txtTableFilter.Location = new System.Drawing.Point(90, 3);
			this.txtTableFilter.Name = "txtTableFilter";
			this.txtTableFilter.Size = new System.Drawing.Size(170, 21);
			this.txtTableFilter.TabIndex = 1;
			this.txtTableFilter.Text = "";
			// 
			// cboFilterType
			// 
			this.cboFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilterType.Location = new System.Drawing.Point(264, 3);
			this.cboFilterType.Name = "cboFilterType";
			this.cboFilterType.Size = new System.Drawing.Size(96, 21);
			this.cboFilterType.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(364, 2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(54, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "設定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmTableFilter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(422, 28);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cboFilterType);
			this.Controls.Add(this.txtTableFilter);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTableFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "テーブルフィルタ";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTableFilter_KeyDown);
			this.Load += new System.EventHandler(this.frmTableFilter_Load);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：コンボの並び順が FilterType の値（0:前方一致　1:部分一致）になる
		private void Action0()
		{
			this.cboFilterType.Items.Clear();
			this.cboFilterType.Items.Add("前方一致");
			this.cboFilterType.Items.Add("部分一致");
			// Any FilterType other than 1 shows as the first entry, so for example 5 or -1
			// displays as prefix match, and confirming then writes back 0.
			this.cboFilterType.SelectedIndex = (FilterType == 1) ? 1 : 0;
			this.txtTableFilter.Text = TableFilter;
			// Selecting the whole text lets typing replace the previous filter directly.
			this.txtTableFilter.SelectAll();
		}

		private void frmTableFilter_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 確定
		private void Action1()
		{
			// Trimming stores whitespace-only input as "", the value meaning all tables.
			TableFilter = this.txtTableFilter.Text.Trim();
			// The combo is a drop-down list holding two items, and Action0 gives it an index, so
			// SelectedIndex here is 0 or 1.
			FilterType = this.cboFilterType.SelectedIndex;
			KakuteiFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmTableFilter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// 取消：KakuteiFlg を立てずに閉じる
				this.Close();
			}
		}
	}
}
