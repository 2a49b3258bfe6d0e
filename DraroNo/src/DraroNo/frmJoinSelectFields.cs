/*
 * Lets the user build the list of columns a join will select and hands it back through the shared
 * GJoin state. Loading fills the table combo from GVals.SelectedTables and reloads earlier picks
 * from GJoin.SelectFields into lstDesFields. Selecting index 0 during loading makes the
 * table-change command fill lstSrcFields. The add buttons put table-qualified names into
 * lstDesFields and the delete buttons take them out. Every handler forwards a command number to
 * Gen_Act_Cmd, and only the OK command writes the lower list back to GJoin.SelectFields and sets
 * GJoin.QuitSTS.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmJoinSelectFields の概要の説明
	/// </summary>
	internal class frmJoinSelectFields : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbTable;
		/// <summary>
		/// Columns of the table currently chosen in cmbTable, replaced whenever that choice
		/// changes.
		/// </summary>
		private System.Windows.Forms.ListBox lstSrcFields;
		/// <summary>
		/// Entries in the form table.field or table.*; on OK their display order becomes the order
		/// of GJoin.SelectFields.
		/// </summary>
		private System.Windows.Forms.ListBox lstDesFields;
		private System.Windows.Forms.Button cmdAddAll;
		private System.Windows.Forms.Button cmdDelAll;
		private System.Windows.Forms.Button cmdAddHoshi;
		/// <summary>
		/// Stays true until Gen_Act_Cmd closes the form itself, so the Closed handler can tell a
		/// title-bar close apart.
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the lists stay empty until the Load event runs command 3.
		/// </summary>
		public frmJoinSelectFields()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components !=null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinSelectFields));
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.lstSrcFields = new System.Windows.Forms.ListBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.lstDesFields = new System.Windows.Forms.ListBox();
			this.cmdDel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdAddAll = new System.Windows.Forms.Button();
			this.cmdDelAll = new System.Windows.Forms.Button();
			this.cmdAddHoshi = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmbTable
			// 
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(0, 22);
			this.cmbTable.Name = "cmbTable";
			this.cmbTable.Size = new System.Drawing.Size(496, 20);
			this.cmbTable.TabIndex = 0;
			this.cmbTable.SelectedIndexChanged += new System.EventHandler(this.cmbTable_SelectedIndexChanged);
			// 
			// lstSrcFields
			// 
			this.lstSrcFields.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lstSrcFields.Location = new System.Drawing.Point(0, 44);
			this.lstSrcFields.Name = "lstSrcFields";
			this.lstSrcFields.Size = new System.Drawing.Size(496, 160);
			this.lstSrcFields.TabIndex = 1;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdAdd.Location = new System.Drawing.Point(122, 206);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Text = "追加";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// lstDesFields
			// 
			this.lstDesFields.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lstDesFields.Location = new System.Drawing.Point(0, 232);
			this.lstDesFields.Name = "lstDesFields";
			this.lstDesFields.Size = new System.Drawing.Size(496, 160);
			this.lstDesFields.TabIndex = 3;
			// 
			// cmdDel
			// 
			this.cmdDel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdDel.Location = new System.Drawing.Point(165, 394);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.TabIndex = 4;
			this.cmdDel.Text = "削除";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdOK.Location = new System.Drawing.Point(195, 422);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(100, 24);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "確定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.PaleGreen;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(497, 22);
			this.label1.TabIndex = 6;
			this.label1.Text = "フィールド選択";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmdAddAll
			// 
			this.cmdAddAll.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdAddAll.Location = new System.Drawing.Point(212, 206);
			this.cmdAddAll.Name = "cmdAddAll";
			this.cmdAddAll.TabIndex = 7;
			this.cmdAddAll.Text = "すべて追加";
			this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
			// 
			// cmdDelAll
			// 
			this.cmdDelAll.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdDelAll.Location = new System.Drawing.Point(255, 394);
			this.cmdDelAll.Name = "cmdDelAll";
			this.cmdDelAll.TabIndex = 8;
			this.cmdDelAll.Text = "すべて削除";
			this.cmdDelAll.Click += new System.EventHandler(this.cmdDelAll_Click);
			// 
			// cmdAddHoshi
			// 
			this.cmdAddHoshi.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdAddHoshi.Location = new System.Drawing.Point(302, 206);
			this.cmdAddHoshi.Name = "cmdAddHoshi";
			this.cmdAddHoshi.TabIndex = 9;
			this.cmdAddHoshi.Text = "*追加";
			this.cmdAddHoshi.Click += new System.EventHandler(this.cmdAddHoshi_Click);
			// 
			// frmJoinSelectFields
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(497, 449);
			this.Controls.Add(this.cmdAddHoshi);
			this.Controls.Add(this.cmdDelAll);
			this.Controls.Add(this.cmdAddAll);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdDel);
			this.Controls.Add(this.lstDesFields);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstSrcFields);
			this.Controls.Add(this.cmbTable);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelectFields";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "フィールド選択";
			this.Load += new System.EventHandler(this.frmJoinSelectFields_Load);
			this.Closed += new System.EventHandler(this.frmJoinSelectFields_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs every action of this dialog by command number: 1 close, 2 OK, 3 load, 4 table
		/// change, 5 to 9 list edits. Any exception is shown in a message box and the dialog stays
		/// open.
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{

			int i;
			int iIdx;
			string strSrcFld;
			int SrcIndex;
			string errmsg;

			// Every command runs inside this try, so pressing Add with no field highlighted shows
			// a message box and leaves both lists as they were, because ToString on the null
			// SelectedItem throws.
			try
			{
				switch (pintCmd)
				{
						//	終了処理
					case 1:
						// Cleared before Close so that the Closed handler leaves QuitSTS as the
						// calling command set it.
						mblnBATSU = false;
						this.Close();
						break;
						//	OKボタン
					case 2:
						this.Visible = false; 
						// A new list replaces the old picks and keeps the order shown in
						// lstDesFields.
						GJoin.SelectFields = new ArrayList();
						// With an empty lower list the loop does not run and GJoin.SelectFields
						// ends up empty.
						for (i = 0; i <= lstDesFields.Items.Count - 1; i++)
						{
							GJoin.SelectFields.Add(lstDesFields.Items[i].ToString());
						}
						// Set before case 1 runs, and case 1 clears mblnBATSU, so the Closed
						// handler does not replace this status.
						GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;
						this.Gen_Act_Cmd(1);
						break;
						//	初期表示
					case 3:
						for (iIdx = 0; iIdx <= GVals.SelectedTables.Count - 1; iIdx++)
						{
							cmbTable.Items.Add(GVals.SelectedTables[iIdx]);
						}
						if ((GVals.SelectedTables.Count > 0))
						{
							// This raises SelectedIndexChanged, which fills lstSrcFields through
							// case 4. With no tables SelectedItem stays null, and the add commands
							// end in the catch below.
							cmbTable.SelectedIndex = 0;
						}
						// Earlier picks are reloaded, so reopening this step keeps them.
						for (iIdx = 0; iIdx <= GJoin.SelectFields.Count - 1; iIdx++)
						{
							// Reloaded entries go straight in with Items.Add rather than through
							// GCom.AddListBoxByString.
							lstDesFields.Items.Add(GJoin.SelectFields[iIdx].ToString());
						}
						break;
						//	選択したテーブルのフィールドを表示
					case 4:
						// Runs on each change of the combo's selection, including the one made by
						// case 3, so the upper list follows the chosen table.
						GCom.SetListBoxByColumns(lstSrcFields,cmbTable.SelectedItem.ToString(),false);
						break;
						//	フィールド追加
					case 5:
						// Entries take the form table.field; table T1 and field F1 give T1.F1.
						strSrcFld = cmbTable.SelectedItem.ToString() + "." + lstSrcFields.SelectedItem.ToString();
						GCom.AddListBoxByString(lstDesFields,strSrcFld);
						break;
						//	フィールド削除
					case 6:
						lstDesFields.Items.Remove(lstDesFields.SelectedItem);
						break;
						//	すべて追加
					case 7:
						// Each column of the upper list is prefixed with the current table, so
						// table T1 with columns A and B passes T1.A and then T1.B to
						// GCom.AddListBoxByString.
						for (SrcIndex = 0; SrcIndex <= lstSrcFields.Items.Count - 1; SrcIndex++)
						{
							GCom.AddListBoxByString(lstDesFields,cmbTable.SelectedItem.ToString()+"."+lstSrcFields.Items[SrcIndex].ToString());
						}
						break;
						//	選択中フィールド一覧をクリアし、すべて削除
					case 8:
						// Only the display is cleared; GJoin.SelectFields changes only when OK
						// copies the list back.
						lstDesFields.Items.Clear();
						break;
						//	テーブル配下＊を選択
					case 9:
						// Adds one T1.* entry for table T1 instead of each field.
						GCom.AddListBoxByString(lstDesFields,cmbTable.SelectedItem.ToString()+".*");
						break;
				}
			}
			catch (System.Exception ex)
			{
				errmsg = ex.Message;
				MessageBox.Show(errmsg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}

		private void frmJoinSelectFields_Closed(object sender, System.EventArgs e)
		{
			// The title-bar close sets QuitSTS to -1, as in the other join dialogs; OK has set 1.
			if (mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		private void frmJoinSelectFields_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}

		private void cmbTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(5);
		}

		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(6);
		}

		private void cmdAddAll_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(7);
		}

		private void cmdDelAll_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(8);
		}

		private void cmdAddHoshi_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(9);
		}

	}
}
