/*
 * Picks one table name from TableList using a list that filters as the user types. Load (command
 * 0) clears TableName and runs the filter, and each text change reruns it (command 2). The button,
 * a double click or Enter confirms (command 1). Confirm looks up the chosen key in TableList and
 * returns the matching value in TableName. If the key is absent, the dialog stays open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// テーブル名指定フォームです。TableList（キー：大文字のテーブル名）から一つを選び、
	/// TableName に返します（取消時は空文字）。入力した文字を含むテーブルだけを一覧に表示します。
	/// </summary>
	internal class frmTableNMShitei : frmBaseForm
	{
		private System.Windows.Forms.TextBox txtTableName;
		private System.Windows.Forms.ListBox lstTables;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 選べるテーブル（キー：大文字のテーブル名、値：テーブル名）
		/// </summary>
		public Hashtable TableList = new Hashtable();

		/// <summary>
		/// 選ばれたテーブル名
		/// </summary>
		public string TableName = "";

		public frmTableNMShitei()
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
			this.txtTableName = new System.Windows.Forms.TextBox();
			this.lstTables = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtTableName
			// 
			this.txtTableName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTableName.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtTableName.Location = new System.Drawing.Point(0, 0);
			this.txtTableName.Name = "txtTableName";
			this.txtTableName.Size = new System.Drawing.Size(300, 21);
			this.txtTableName.TabIndex = 0;
			this.txtTableName.Text = "";
			this.txtTableName.TextChanged += new System.EventHandler(this.txtTableName_TextChanged);
			// 
			// lstTables
			// 
			this.lstTables.HorizontalScrollbar = true;
			this.lstTables.ItemHeight = 12;
			this.lstTables.Location = new System.Drawing.Point(0, 22);
			this.lstTables.Name = "lstTables";
			this.lstTables.Size = new System.Drawing.Size(300, 244);
			this.lstTables.TabIndex = 1;
			this.lstTables.DoubleClick += new System.EventHandler(this.lstTables_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(114, 270);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "決定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmTableNMShitei
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(300, 298);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lstTables);
			this.Controls.Add(this.txtTableName);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmTableNMShitei";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "テーブル名を指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTableNMShitei_KeyDown);
			this.Load += new System.EventHandler(this.frmTableNMShitei_Load);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示
		private void Action0()
		{
			TableName = "";
			this.Action2();
		}

		private void frmTableNMShitei_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 確定：一覧で選ばれたテーブル、なければ入力された名前（TableList にあるものだけ）
		private void Action1()
		{
			// The highlighted list entry wins over the typed text; because Action2 selects the
			// first match whenever there is one, the list entry is usually what is used. Typed
			// text is uppercased to match the key form, e.g. "emp" becomes "EMP".
			string strKey = (this.lstTables.SelectedItem != null)
				? this.lstTables.SelectedItem.ToString()
				: this.txtTableName.Text.Trim().ToUpper();
			if (TableList == null || !TableList.ContainsKey(strKey))
			{
				GCom.ShowInfoMessageBox("指定されたテーブルは存在しません。");
				this.txtTableName.Focus();
				return;
			}
			// The stored value is returned rather than the uppercase key, so a key EMP whose value
			// is Emp yields Emp.
			TableName = TableList[strKey].ToString();
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void lstTables_DoubleClick(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// 絞込：入力した文字を含むテーブルを名前順に表示し、先頭を選ぶ
		private void Action2()
		{
			// An empty filter matches every key, since IndexOf with "" returns 0.
			string strFilter = this.txtTableName.Text.Trim().ToUpper();
			ArrayList objNames = new ArrayList();
			if (TableList != null)
			{
				foreach (object key in TableList.Keys)
				{
					if (key.ToString().IndexOf(strFilter) > -1)
					{
						objNames.Add(key.ToString());
					}
				}
			}
			// Sorting makes the list order independent of the Hashtable's enumeration order.
			objNames.Sort();
			// Repainting is held off while the list is rebuilt, which happens on every keystroke.
			this.lstTables.BeginUpdate();
			this.lstTables.Items.Clear();
			this.lstTables.Items.AddRange(objNames.ToArray());
			this.lstTables.EndUpdate();
			if (this.lstTables.Items.Count > 0)
			{
				this.lstTables.SelectedIndex = 0;
			}
		}

		private void txtTableName_TextChanged(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void frmTableNMShitei_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					Gen_Act_Cmd(1);
					break;
				case Keys.Escape:
					// 取消：TableName は空のまま閉じる
					this.Close();
					break;
			}
		}
	}
}
