/*
 * Lets the user pick which columns to copy and whether to copy column names, data, or both. The
 * caller fills ShowColumnNames and, optionally, CheckedColumnNames and the two flags before
 * showing the form. Load (command 0) builds the checklist from these, ticking each name found as a
 * key. The buttons and Enter go through Gen_Act_Cmd with 1 (confirm), 2 (check all) or 3 (uncheck
 * all). Confirm replaces CheckedColumnNames with a fresh table, copies the two flags back, sets
 * OKFlg and closes. Escape closes and leaves every public field as the caller set it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// コピーする列の選択フォームです。ShowColumnNames の列をチェックリストで表示し、
	/// チェックされた列名をキー（値は空文字）にした CheckedColumnNames と、
	/// 列名コピー・データ内容コピーの指定（IsColumnNameCopy / IsDataContentCopy）を返します。
	/// </summary>
	internal class frmTableColumnsSelect : frmBaseForm
	{
		private System.Windows.Forms.CheckedListBox chkLstColumns;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.CheckBox chkColumnNameCopy;
		private System.Windows.Forms.CheckBox chkDataContentCopy;
		private System.Windows.Forms.Button btnAllCheck;
		private System.Windows.Forms.Button btnAllUnCheck;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 表示する列名（順番どおりに表示）
		/// </summary>
		public ArrayList ShowColumnNames = new ArrayList();

		/// <summary>
		/// チェックされた列名（キー：列名、値：空文字）。確定時に新しい表に入れ替えます。
		/// </summary>
		public Hashtable CheckedColumnNames = new Hashtable();

		/// <summary>
		/// 列名をコピーするかどうか
		/// </summary>
		public bool IsColumnNameCopy = true;

		/// <summary>
		/// データ内容をコピーするかどうか
		/// </summary>
		public bool IsDataContentCopy = true;

		public frmTableColumnsSelect()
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
			this.chkLstColumns = new System.Windows.Forms.CheckedListBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.chkColumnNameCopy = new System.Windows.Forms.CheckBox();
			this.chkDataContentCopy = new System.Windows.Forms.CheckBox();
			this.btnAllCheck = new System.Windows.Forms.Button();
			this.btnAllUnCheck = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkLstColumns
			// 
			this.chkLstColumns.CheckOnClick = true;
			this.chkLstColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkLstColumns.HorizontalScrollbar = true;
			this.chkLstColumns.Location = new System.Drawing.Point(0, 0);
			this.chkLstColumns.Name = "chkLstColumns";
			this.chkLstColumns.Size = new System.Drawing.Size(292, 274);
			this.chkLstColumns.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Controls.Add(this.btnAllUnCheck);
			this.pnlBottom.Controls.Add(this.btnAllCheck);
			this.pnlBottom.Controls.Add(this.chkDataContentCopy);
			this.pnlBottom.Controls.Add(this.chkColumnNameCopy);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 274);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(292, 58);
			this.pnlBottom.TabIndex = 1;
			// 
			// chkColumnNameCopy
			// 
			this.chkColumnNameCopy.Location = new System.Drawing.Point(6, 4);
			this.chkColumnNameCopy.Name = "chkColumnNameCopy";
			this.chkColumnNameCopy.Size = new System.Drawing.Size(130, 22);
			this.chkColumnNameCopy.TabIndex = 0;
			this.chkColumnNameCopy.Text = "列名をコピー";
			// 
			// chkDataContentCopy
			// 
			this.chkDataContentCopy.Location = new System.Drawing.Point(140, 4);
			this.chkDataContentCopy.Name = "chkDataContentCopy";
			this.chkDataContentCopy.Size = new System.Drawing.Size(148, 22);
			this.chkDataContentCopy.TabIndex = 1;
			this.chkDataContentCopy.Text = "データ内容をコピー";
			// 
			// btnAllCheck
			// 
			this.btnAllCheck.Location = new System.Drawing.Point(6, 30);
			this.btnAllCheck.Name = "btnAllCheck";
			this.btnAllCheck.Size = new System.Drawing.Size(70, 23);
			this.btnAllCheck.TabIndex = 2;
			this.btnAllCheck.Text = "全選択";
			this.btnAllCheck.Click += new System.EventHandler(this.btnAllCheck_Click);
			// 
			// btnAllUnCheck
			// 
			this.btnAllUnCheck.Location = new System.Drawing.Point(80, 30);
			this.btnAllUnCheck.Name = "btnAllUnCheck";
			this.btnAllUnCheck.Size = new System.Drawing.Size(70, 23);
			this.btnAllUnCheck.TabIndex = 3;
			this.btnAllUnCheck.Text = "全解除";
			this.btnAllUnCheck.Click += new System.EventHandler(this.btnAllUnCheck_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(214, 30);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "コピー";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmTableColumnsSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 332);
			this.Controls.Add(this.chkLstColumns);
			this.Controls.Add(this.pnlBottom);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTableColumnsSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "コピー列選択";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTableColumnsSelect_KeyDown);
			this.Load += new System.EventHandler(this.frmTableColumnsSelect_Load);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：前回チェックした列をチェック済みで表示する
		private void Action0()
		{
			this.chkLstColumns.Items.Clear();
			for (int i = 0; i < ShowColumnNames.Count; i++)
			{
				string strColumn = ShowColumnNames[i].ToString();
				// A null CheckedColumnNames just means nothing starts checked; matching uses each
				// name's ToString form, e.g. with ShowColumnNames [ID, NAME] and only the key
				// NAME, just the second item starts ticked.
				this.chkLstColumns.Items.Add(strColumn, CheckedColumnNames != null && CheckedColumnNames.ContainsKey(strColumn));
			}
			this.chkColumnNameCopy.Checked = IsColumnNameCopy;
			this.chkDataContentCopy.Checked = IsDataContentCopy;
		}

		private void frmTableColumnsSelect_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 確定：列を一つ以上、コピー内容を一つ以上選ぶ必要がある
		private void Action1()
		{
			// Either failed check returns with no field changed, so the dialog stays open with the
			// user's choices intact.
			if (this.chkLstColumns.CheckedItems.Count == 0)
			{
				GCom.ShowInfoMessageBox("コピーする列を選択してください。");
				return;
			}
			if (!this.chkColumnNameCopy.Checked && !this.chkDataContentCopy.Checked)
			{
				GCom.ShowInfoMessageBox("列名またはデータ内容を選択してください。");
				return;
			}
			// A new table is built rather than editing the caller's, so the object passed in is
			// left as it was; duplicate item texts collapse to a single key.
			Hashtable objChecked = new Hashtable();
			foreach (object item in this.chkLstColumns.CheckedItems)
			{
				if (!objChecked.ContainsKey(item.ToString()))
				{
					objChecked.Add(item.ToString(), "");
				}
			}
			CheckedColumnNames = objChecked;
			IsColumnNameCopy = this.chkColumnNameCopy.Checked;
			IsDataContentCopy = this.chkDataContentCopy.Checked;
			this.OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// 全選択
		private void Action2()
		{
			this.SetAllChecked(true);
		}

		private void btnAllCheck_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		// 全解除
		private void Action3()
		{
			this.SetAllChecked(false);
		}

		private void btnAllUnCheck_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void SetAllChecked(bool pblnChecked)
		{
			// Each item is ticked or cleared by index; with zero items the loop does nothing.
			for (int i = 0; i < this.chkLstColumns.Items.Count; i++)
			{
				this.chkLstColumns.SetItemChecked(i, pblnChecked);
			}
		}

		private void frmTableColumnsSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// With KeyPreview on, Enter anywhere in the form runs the confirm step, including
			// while the checklist has focus.
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
