/*
 * Picks the join table from GVals.SelectedTables and passes control on to the relation-detail
 * dialog. Next stores the combo's choice in GJoin.OUTTER_JOIN_JoinTable, hides this form and shows
 * frmJoinRelationDetail modally. Back records the return status in GJoin.QuitSTS. Gen_Act_Cmd
 * handles every button and event by command number and turns any exception into a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmJoinSelectJoinTable の概要の説明
	/// </summary>
	internal class frmJoinSelectJoinTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdQuit;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.ComboBox cmbTable;
		/// <summary>
		/// True until case 1 runs; the Closed handler uses it to tell a title-bar close from a
		/// close made by this code.
		/// </summary>
		private bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinSelectJoinTable()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinSelectJoinTable));
			this.label3 = new System.Windows.Forms.Label();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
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
			this.label3.TabIndex = 12;
			this.label3.Text = "ジョインテーブル";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmdQuit
			// 
			this.cmdQuit.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdQuit.Location = new System.Drawing.Point(168, 44);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(70, 25);
			this.cmdQuit.TabIndex = 11;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.cmdNext.Location = new System.Drawing.Point(60, 44);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(70, 25);
			this.cmdNext.TabIndex = 10;
			this.cmdNext.Text = "次ぎ";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmbTable
			// 
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(0, 22);
			this.cmbTable.Name = "cmbTable";
			this.cmbTable.Size = new System.Drawing.Size(292, 20);
			this.cmbTable.TabIndex = 9;
			// 
			// frmJoinSelectJoinTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(294, 71);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.cmbTable);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinSelectJoinTable";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ジョインテーブル";
			this.Load += new System.EventHandler(this.frmJoinSelectJoinTable_Load);
			this.Closed += new System.EventHandler(this.frmJoinSelectJoinTable_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs this step's actions by command number: 1 close, 2 next, 3 back, 4 load. QuitSTS
		/// becomes -1 on a title-bar close and 0 on back; next leaves it to the later steps.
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
						// Stored before frmJoinRelationDetail is shown, so the value is already in
						// GJoin while that dialog runs.
						GJoin.OUTTER_JOIN_JoinTable = cmbTable.SelectedItem.ToString();
						// This hidden dialog waits here until the relation step closes, then
						// closes itself through case 1.
						new frmJoinRelationDetail().ShowDialog();
						this.Gen_Act_Cmd(1);
						break;
						//	戻る
					case 3:
						this.Visible = false;
						// Back also closes through case 1, which clears mblnBATSU, so this status
						// is kept.
						GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
						this.Gen_Act_Cmd(1);
						break;
						//	初期表示
					case 4:
						for (iIdx = 0; iIdx <= GVals.SelectedTables.Count - 1; iIdx++)
						{
							cmbTable.Items.Add(GVals.SelectedTables[iIdx]);
						}
						if ((GVals.SelectedTables.Count > 0))
						{
							// With no tables nothing is selected, so case 2 ends in the catch.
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

		/// <summary>
		/// Runs on every close, but QuitSTS is changed here only when the close did not come
		/// through case 1.
		/// </summary>
		private void frmJoinSelectJoinTable_Closed(object sender, System.EventArgs e)
		{
			if (mblnBATSU == true)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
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

		private void frmJoinSelectJoinTable_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(4);
		}

	}
}
