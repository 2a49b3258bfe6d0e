/*
 * Lets the user pick an inner or outer join, then drives the follow-up dialogs for that choice
 * through shared state in GJoin, GVals and GCom. Each button hides this form and clears the last
 * join content when the join type differs from the previous one. It then records the new type and
 * opens the table selection dialog. After that dialog, the current selection is compared with
 * GJoin.LastSelectTables, and the join content is cleared if they differ. The form then shows
 * itself again (no tables, QuitSTS_BATSU or QuitSTS_Modoru) or closes once the next dialog
 * completes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// ジョインタイプ選択フォーム
	/// </summary>
	internal class frmJoinSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOutter;
		private System.Windows.Forms.Button cmdInner;

		private System.ComponentModel.Container components = null;

		public frmJoinSelect()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// リソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DraroNo.frmJoinSelect));
            this.cmdOutter = new System.Windows.Forms.Button();
            this.cmdInner = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdOutter
            // 
            this.cmdOutter.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdOutter.Location = new System.Drawing.Point(18, 62);
            this.cmdOutter.Name = "cmdOutter";
            this.cmdOutter.Size = new System.Drawing.Size(180, 40);
            this.cmdOutter.TabIndex = 3;
            this.cmdOutter.Text = "OUTTER　JOIN";
            this.cmdOutter.Click += new System.EventHandler(this.cmdOutter_Click);
            // 
            // cmdInner
            // 
            this.cmdInner.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cmdInner.Location = new System.Drawing.Point(18, 10);
            this.cmdInner.Name = "cmdInner";
            this.cmdInner.Size = new System.Drawing.Size(180, 40);
            this.cmdInner.TabIndex = 2;
            this.cmdInner.Text = "INNER　JOIN";
            this.cmdInner.Click += new System.EventHandler(this.cmdInner_Click);
            // 
            // frmJoinSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
            this.ClientSize = new System.Drawing.Size(216, 113);
            this.Controls.Add(this.cmdOutter);
            this.Controls.Add(this.cmdInner);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmJoinSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ジョインタイプ選択";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJoinSelect_KeyDown);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Dispatches on pintCmd: 1 closes the form, 2 runs the inner-join flow, 3 runs the
		/// outer-join flow, and 4 clears the last join content if the table selection changed; any
		/// other value does nothing. Exceptions are shown in a message box instead of propagating.
		/// </summary>
		private void Gen_Act_Cmd(int pintCmd)
		{
			bool blnFlg;
			int intLoop, intLoop2;
			string strMsg = "";

			try
			{
				switch (pintCmd)
				{
					case 1:
                        
						this.Close();						
						break;
					case 2:
                        
						// Hidden rather than closed, so the form can be shown again when the user
						// backs out of a later dialog.
						this.Visible = false;
						if (DraroNo.GJoin.LastJoinType == DraroNo.GJoin.JoinType_OUTTER)
						{
							DraroNo.GCom.ClearLastJoinContent();
						}
						DraroNo.GJoin.JoinType = DraroNo.GJoin.JoinType_INNER;
						DraroNo.GJoin.LastJoinType = DraroNo.GJoin.JoinType_INNER;
						new DraroNo.frmSelectTables().ShowDialog();
						// Runs after the table dialog and before the checks below, so a changed
						// selection drops the old join content.
						Gen_Act_Cmd(4);
						if (DraroNo.GVals.SelectedTables.Count == 0 || DraroNo.GJoin.QuitSTS == DraroNo.GJoin.QuitSTS_BATSU)
						{
							this.Visible = true;
						}
						else
						{
							new DraroNo.frmJoinTableRelation().ShowDialog();
							if (DraroNo.GJoin.QuitSTS == DraroNo.GJoin.QuitSTS_Modoru)
							{
								this.Visible = true;
							}
							else
							{
								Gen_Act_Cmd(1);
							}
						}
						break;
					case 3:
                        
						this.Visible = false;
						if (DraroNo.GJoin.LastJoinType == DraroNo.GJoin.JoinType_INNER)
						{
							DraroNo.GCom.ClearLastJoinContent();
						}
						DraroNo.GJoin.JoinType = DraroNo.GJoin.JoinType_OUTTER;
						DraroNo.GJoin.LastJoinType = DraroNo.GJoin.JoinType_OUTTER;
						new DraroNo.frmSelectTables().ShowDialog();
						Gen_Act_Cmd(4);
						if (DraroNo.GVals.SelectedTables.Count == 0 || DraroNo.GJoin.QuitSTS == DraroNo.GJoin.QuitSTS_BATSU)
						{
							this.Visible = true;
						}
						else
						{
							new DraroNo.frmJoinSelectMainTable().ShowDialog();
							if (DraroNo.GJoin.QuitSTS == DraroNo.GJoin.QuitSTS_Modoru)
							{
								this.Visible = true;
							}
							else
							{
								Gen_Act_Cmd(1);
							}
						}
						break;
					case 4:
						// A count mismatch alone means the selection changed, so the else branch
						// clears without comparing names.
						if (DraroNo.GVals.SelectedTables.Count == DraroNo.GJoin.LastSelectTables.Count)
						{
							blnFlg = false;
							// After this loop blnFlg is true only if some selected table has no
							// ToString match in LastSelectTables. Example: selected {A,B}, last
							// {A,C}: A matches and the flag resets; B finds no match, so the flag
							// becomes true, the loop stops and the content is cleared.
							for (intLoop = 0; intLoop <= DraroNo.GVals.SelectedTables.Count - 1; intLoop++)
							{
								for (intLoop2 = 0; intLoop2 <= DraroNo.GJoin.LastSelectTables.Count - 1; intLoop2++)
								{
									if (DraroNo.GVals.SelectedTables[intLoop].ToString() == DraroNo.GJoin.LastSelectTables[intLoop2].ToString())
									{
										blnFlg = true;
										break;
									}
								}
								if (blnFlg)
								{
									blnFlg = false;
								}
								else
								{
									blnFlg = true;
									break;
								}
							}
							if (blnFlg)
							{
								DraroNo.GCom.ClearLastJoinContent();
							}
						}
						else
						{
							DraroNo.GCom.ClearLastJoinContent();
						}
						break;
				}

			}
			catch (System.Exception exp)
			{
				strMsg = exp.Message;
				System.Windows.Forms.MessageBox.Show(strMsg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			}
		}

		private void cmdInner_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void cmdOutter_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		/// <summary>
		/// KeyPreview is set, so Escape reaches this handler and closes the form even while a
		/// button has focus.
		/// </summary>
		private void frmJoinSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
