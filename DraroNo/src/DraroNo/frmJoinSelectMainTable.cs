/*
 * Picks the main table of a join from GVals.SelectedTables and passes control on to
 * frmJoinTableRelation. Next stores the choice in GJoin.OUTTER_JOIN_MainTable and compares it with
 * GJoin.LastMainTable to decide whether earlier join content is cleared. It then records the
 * choice as the last main table and shows the relation dialog modally. Back and a title-bar close
 * set GJoin.QuitSTS, and every action runs through Gen_Act_Cmd, which shows any exception in a
 * message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmJoinSelectMainTable の概要の説明
	/// </summary>
	internal class frmJoinSelectMainTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cmbTable;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdQuit;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Stays true unless case 1 closes the form, which tells the Closed handler that the
		/// title-bar button was used.
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinSelectMainTable()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinSelectMainTable));
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmbTable
			// 
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(0, 22);
			this.cmbTable.Name = "cmbTable";
			this.cmbTable.Size = new System.Drawing.Size(294, 20);
			this.cmbTable.TabIndex = 1;
			// 
			// cmdNext
			// 
			this.cmdNext.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdNext.Location = new System.Drawing.Point(52, 44);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(80, 25);
			this.cmdNext.TabIndex = 2;
			this.cmdNext.Text = "次ぎ";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdQuit.Location = new System.Drawing.Point(160, 44);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(80, 25);
			this.cmdQuit.TabIndex = 3;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.PaleGreen;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(294, 22);
			this.label3.TabIndex = 8;
			this.label3.Text = "主テーブル";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmJoinSelectMainTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(294, 69);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.cmbTable);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelectMainTable";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "主テーブル";
			this.Load += new System.EventHandler(this.frmJoinSelectMainTable_Load);
			this.Closed += new System.EventHandler(this.frmJoinSelectMainTable_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs this step's actions by command number: 1 close, 2 next, 3 back, 4 load. QuitSTS
		/// becomes -1 on a title-bar close and 0 on back.
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{

			int iIdx;
			string errmsg;

			try
			{
				switch (pintCmd)
				{
						//	終了処理
					case 1:
						mblnBATSU = false;
						this.Close();
						break;
						//	次へボタン
					case 2:
						this.Visible = false; 
						GJoin.OUTTER_JOIN_MainTable = cmbTable.SelectedItem.ToString();
						//	前回の主テーブルと異なったら、すべてクリアする
						if (GJoin.LastMainTable != GJoin.OUTTER_JOIN_MainTable)
						{
							// For example, going from main table T1 to T2 calls
							// GCom.ClearLastJoinContent, while picking T1 again keeps the earlier
							// content.
							GCom.ClearLastJoinContent();
						}
						// Must follow the comparison above; set earlier, the check would never see
						// a change and old join content would carry over to a new main table.
						GJoin.LastMainTable = GJoin.OUTTER_JOIN_MainTable;
						// Blocks while this dialog stays hidden; afterwards it closes through case
						// 1 and leaves QuitSTS to the later steps.
						new frmJoinTableRelation().ShowDialog();
						this.Gen_Act_Cmd(1);
						break;
						//	戻る
					case 3:
						this.Visible = false;
						// Case 1 clears mblnBATSU before closing, so the Closed handler does not
						// replace this back status.
						GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
						this.Gen_Act_Cmd(1);
						break;
						//	初期表示
					case 4:
						// Tables are listed in GVals.SelectedTables order, and the first one is
						// preselected below.
						for (iIdx = 0; iIdx <= GVals.SelectedTables.Count - 1; iIdx++)
						{
							cmbTable.Items.Add(GVals.SelectedTables[iIdx]);
						}
						if ((GVals.SelectedTables.Count > 0))
						{
							// With no tables SelectedItem stays null, and case 2 then ends in the
							// catch.
							cmbTable.SelectedIndex = 0;
						}
						break;
				}
			}
			catch (System.Exception ex)
			{
				errmsg = ex.Message;
				MessageBox.Show(errmsg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(2);
		}

		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(3);
		}

		private void frmJoinSelectMainTable_Closed(object sender, System.EventArgs e)
		{
			if (mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		private void frmJoinSelectMainTable_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}

	}
}
