/*
 * A dialog for picking database tables: it loads every TABLE_NAME from GCom.GetAllTables into the
 * left list, lets the user move names between the left and right lists one selection or all at
 * once, and on OK copies the right list into GVals.SelectedTables. Load, each button and Enter in
 * the filter box all go through Gen_Act_Cmd, which switches on a command number and shows any
 * exception in a message box. On load, names already in GVals.SelectedTables are selected and
 * moved right, so reopening the dialog restores the earlier choice. mblnBATSU records whether OK
 * ended the dialog, and the Closed handler uses it to set GJoin.QuitSTS.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	///		テーブル選択フォーム
	/// </summary>
	class frmSelectTables : System.Windows.Forms.Form
	{
		/// <summary>
		/// MultiExtended selection lets several names move in one click; the move commands read
		/// SelectedItems.
		/// </summary>
		private System.Windows.Forms.ListBox lstSrc;
		private System.Windows.Forms.ListBox lstDes;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdToRight;
		private System.Windows.Forms.Button cmdToLeft;
		private System.Windows.Forms.Button cmdToRightAll;
		private System.Windows.Forms.Button cmdToLeftAll;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox cboTFType;
		private System.Windows.Forms.TextBox txtTF;

		//テーブルリスト —
		private ArrayList mobjTableNames;

		//×ボタンで閉じたかどうかのフラグ
		private bool mblnBATSU = true;

		/// <summary>
		/// Holds designer components and is disposed with the form if it was created.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region	Windows 窗体设计器生成的代码

		/// <summary>
		/// Only the controls are built here; the lists are filled later by the Load handler.
		/// </summary>
		public frmSelectTables()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectTables));
            this.lstSrc = new System.Windows.Forms.ListBox();
            this.lstDes = new System.Windows.Forms.ListBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdToRight = new System.Windows.Forms.Button();
            this.cmdToLeft = new System.Windows.Forms.Button();
            this.cmdToRightAll = new System.Windows.Forms.Button();
            this.cmdToLeftAll = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTF = new System.Windows.Forms.TextBox();
            this.cboTFType = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstSrc
            // 
            this.lstSrc.ItemHeight = 12;
            this.lstSrc.Location = new System.Drawing.Point(2, 26);
            this.lstSrc.Name = "lstSrc";
            this.lstSrc.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSrc.Size = new System.Drawing.Size(270, 316);
            this.lstSrc.TabIndex = 0;
            // 
            // lstDes
            // 
            this.lstDes.ItemHeight = 12;
            this.lstDes.Location = new System.Drawing.Point(338, 26);
            this.lstDes.Name = "lstDes";
            this.lstDes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDes.Size = new System.Drawing.Size(270, 316);
            this.lstDes.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(260, 346);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 25);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "決定";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdToRight
            // 
            this.cmdToRight.Location = new System.Drawing.Point(275, 80);
            this.cmdToRight.Name = "cmdToRight";
            this.cmdToRight.Size = new System.Drawing.Size(60, 24);
            this.cmdToRight.TabIndex = 3;
            this.cmdToRight.Text = ">";
            this.cmdToRight.Click += new System.EventHandler(this.cmdToRight_Click);
            // 
            // cmdToLeft
            // 
            this.cmdToLeft.Location = new System.Drawing.Point(275, 128);
            this.cmdToLeft.Name = "cmdToLeft";
            this.cmdToLeft.Size = new System.Drawing.Size(60, 24);
            this.cmdToLeft.TabIndex = 4;
            this.cmdToLeft.Text = "<";
            this.cmdToLeft.Click += new System.EventHandler(this.cmdToLeft_Click);
            // 
            // cmdToRightAll
            // 
            this.cmdToRightAll.Location = new System.Drawing.Point(275, 176);
            this.cmdToRightAll.Name = "cmdToRightAll";
            this.cmdToRightAll.Size = new System.Drawing.Size(60, 24);
            this.cmdToRightAll.TabIndex = 5;
            this.cmdToRightAll.Text = ">>";
            this.cmdToRightAll.Click += new System.EventHandler(this.cmdToRightAll_Click);
            // 
            // cmdToLeftAll
            // 
            this.cmdToLeftAll.Location = new System.Drawing.Point(275, 224);
            this.cmdToLeftAll.Name = "cmdToLeftAll";
            this.cmdToLeftAll.Size = new System.Drawing.Size(60, 24);
            this.cmdToLeftAll.TabIndex = 6;
            this.cmdToLeftAll.Text = "<<";
            this.cmdToLeftAll.Click += new System.EventHandler(this.cmdToLeftAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTF);
            this.panel1.Controls.Add(this.cboTFType);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(610, 24);
            this.panel1.TabIndex = 7;
            // 
            // txtTF
            // 
            this.txtTF.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTF.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.txtTF.Location = new System.Drawing.Point(24, 0);
            this.txtTF.Name = "txtTF";
            this.txtTF.Size = new System.Drawing.Size(434, 21);
            this.txtTF.TabIndex = 2;
            this.txtTF.Text = "";
            this.txtTF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTF_KeyDown);
            // 
            // cboTFType
            // 
            this.cboTFType.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboTFType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTFType.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.cboTFType.Location = new System.Drawing.Point(458, 0);
            this.cboTFType.Name = "cboTFType";
            this.cboTFType.Size = new System.Drawing.Size(152, 21);
            this.cboTFType.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // frmSelectTables
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(610, 373);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmdToLeftAll);
            this.Controls.Add(this.cmdToRightAll);
            this.Controls.Add(this.cmdToLeft);
            this.Controls.Add(this.cmdToRight);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lstDes);
            this.Controls.Add(this.lstSrc);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectTables";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "テーブル選択";
            this.Load += new System.EventHandler(this.frmSelectTables_Load);
            this.Closed += new System.EventHandler(this.frmSelectTables_Closed);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>====================================================
		///		対象テーブル名を表示して、
		/// </summary>
		private void frmSelectTables_Load(object sender, System.EventArgs e)
		{
			//絞り込むオブジェクトをクリア
			cboTFType.Items.Clear();
			//コンボボックスの初期化
			cboTFType.Items.Add("前方一致");
			// Command 7 matches these two display strings literally, so renaming either one here
			// needs the same change in its switch.
			cboTFType.Items.Add("部分一致");
			//選択
			cboTFType.SelectedIndex	= 0;
			Gen_Act_Cmd(1);
		}

		/// <summary>====================================================
		///		プログラム内部の操作を集合する。
		/// </summary>
		/// <param name="pintCmd">
		///		内部でサポートされるコマンド番号
		/// </param>
		private void Gen_Act_Cmd(int pintCmd)
		{
			System.Data.DataSet dstTables	= null;
			// Reset to true for each candidate name in commands 3 to 6 and cleared once a match is
			// found on the other side.
			bool blnAdd	= false;	//ListBox中に加頻度増加かどうか

			// Any exception, such as the filter running when no table list was loaded and
			// mobjTableNames is null, stops the command and appears as an error box rather than
			// reaching the event handler.
			try
			{
				switch(pintCmd)
				{
					// Command 0 empties both lists and only turns on horizontal scrollbars, so
					// long table names stay readable.
					case 0:		//リストを清空
						lstSrc.Items.Clear();
						lstDes.Items.Clear();
						lstSrc.HorizontalScrollbar	= true;
						lstDes.HorizontalScrollbar	= true;
					break;

					case 1:		//左のリストを作成する
						// Both lists are cleared before reloading, so reopening never leaves stale
						// or duplicate names behind.
						Gen_Act_Cmd(0);				//リストを清空
						dstTables	= GCom.GetAllTables();	//テーブルリストを取得
						if (dstTables != null)
						{
							// The full name list is kept apart from lstSrc because filtering
							// (command 7) rebuilds lstSrc from it; with no tables returned it
							// stays null.
							mobjTableNames	= new ArrayList();
							// Only the first table of the DataSet and its TABLE_NAME column are
							// read.
							int intCount = dstTables.Tables[0].Rows.Count;
							for( int i=0; i<intCount; i++ )
							{
								lstSrc.Items.Add(dstTables.Tables[0].Rows[i]["TABLE_NAME"].ToString());
								mobjTableNames.Add(dstTables.Tables[0].Rows[i]["TABLE_NAME"].ToString());
							}
						}
						//前の選ばれるテーブル場合、選択された場合
						for( int i=0; i<GVals.SelectedTables.Count; i++ )
						{
							// Names are compared as strings against every item. For example, saved
							// {A, C} and list {A, B, C} select indices 0 and 2.
							for( int j=0; j<lstSrc.Items.Count; j++ )
							{
								if (lstSrc.Items[j].ToString() == GVals.SelectedTables[i].ToString())
								{
									lstSrc.SetSelected(j, true);
								}
							}
						}
						// This reuses the selected-move path, so restoring a saved choice follows
						// the same duplicate check.
						Gen_Act_Cmd(4);				//選択されたテーブルを右へ
					break;

					case 2:		//OKボタン押下
						// An empty right list keeps the form open and leaves the saved selection
						// as it was.
						if (lstDes.Items.Count==0)
						{
							MessageBox.Show("何でも選ばれません。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
						}
						//選択したテーブル名を全部
						GVals.SelectedTables	= new ArrayList();
						//リストの数ほど回る
						for( int i=0; i<lstDes.Items.Count; i++ )
						{
							// Names are stored in right-list order, which is the order in which
							// they were moved there.
							GVals.SelectedTables.Add(lstDes.Items[i]);
						}

						//後処理よりの背景だ
						GJoin.QuitSTS	= GJoin.QuitSTS_KAKUTEI;
						// This must be cleared before Close, because Close raises Closed, which
						// would otherwise overwrite QuitSTS with the cancel value.
						mblnBATSU		= false;
						//終了
						base.Close();
						break;

					case 3:		//左から右へ全部
						//左の表から
						for( int i=0; i<lstSrc.Items.Count; i++ )
						{
							blnAdd			= true;	//加頻度許可
							for( int j=0; j<lstDes.Items.Count; j++ )
							{
								// For example, left {A, B} and right {B} add only A; the left list
								// is then emptied and the right becomes {B, A}.
								if (lstSrc.Items[i].ToString() == lstDes.Items[j].ToString())
								{
									blnAdd		= false;	//加頻度禁止
									break;
								}
							}

							if (blnAdd)
							{
								lstDes.Items.Add(lstSrc.Items[i]);
							}
						}
						// Everything has been copied or already existed on the right, so the left
						// list can be emptied outright.
						lstSrc.Items.Clear();
					break;
				
					case 4:		//左から右へ選擇
						//テーブル名を取得
						for( int i=0; i<lstSrc.SelectedItems.Count; i++ )
						{
							blnAdd			= true;	//加頻度許可
							//ListBox内に同じテーブルは存在しているかどうかを確認する。
							for( int j=0; j<lstDes.Items.Count; j++ )
							{
								// The left list is left unchanged while SelectedItems is being
								// read; removal waits for the second loop so the selection is not
								// altered during iteration.
								if (lstSrc.SelectedItems[i].ToString() == lstDes.Items[j].ToString())
								{
									blnAdd	= false;	//加頻度禁止
									break;
								}
							}
							//同じテーブルが存在しない場合、右へ加頻度する
							if (blnAdd)
							{
								lstDes.Items.Add(lstSrc.SelectedItems[i]);
							}
						}
						//加頻度したテーブルと追加的なテーブル、リストから削除
						for( int i=0; i<lstDes.Items.Count; i++ )
						{
							// Every right-hand name is removed from the left, not just the
							// selected ones. This also drops names that a filter had put back on
							// the left.
							lstSrc.Items.Remove(lstDes.Items[i]);
						}
					break;

					case 5:		//右から左へ選択
						//テーブル名を取得する
						for( int i=0; i<lstDes.SelectedItems.Count; i++ )
						{
							blnAdd			= true;	//加頻度許可
							//ListBox内に同じテーブルは存在しているかどうかを確認する。
							for( int j=0; j<lstSrc.Items.Count; j++ )
							{
								if (lstDes.SelectedItems[i].ToString() == lstSrc.Items[j].ToString())
								{
									blnAdd	= false;	//加頻度禁止
									break;
								}
							}
							//追加されていないテーブル
							if (blnAdd)
							{
								lstSrc.Items.Add(lstDes.SelectedItems[i]);
							}
						}
						//右のリストからもう追加されたテーブル削除する
						for( int i=0; i<lstSrc.Items.Count; i++ )
						{
							// The same logic in the other direction: every name now on the left is
							// removed from the right.
							lstDes.Items.Remove(lstSrc.Items[i]);
						}
					break;

					case 6:		//右から左へ全部
						//右のリストから数値コマンドで回る
						for( int i=0; i<lstDes.Items.Count; i++ )
						{
							blnAdd			= true;	//加頻度許可
							//追加でずにテーブル
							for( int j=0; j<lstSrc.Items.Count; j++ )
							{
								if (lstDes.Items[i].ToString() == lstSrc.Items[j].ToString())
								{
									blnAdd	= false;	//加頻度禁止
									break;
								}
							}

							if (blnAdd)
							{
								lstSrc.Items.Add(lstDes.Items[i]);
							}
						}
						// The right list is emptied because every name is now on the left, either
						// copied or already there.
						lstDes.Items.Clear();
					break;
					
					case 7:		//フィルタリング
						// Filtering rebuilds the left list from every table, so names already on
						// the right can appear on both sides until moved again.
						lstSrc.Items.Clear();
						for( int i=0; i<mobjTableNames.Count; i++ )
						{
							// If the combo text matches neither case, no name is added, so the
							// left list stays empty.
							switch(cboTFType.SelectedItem.ToString())
							{
								case "前方一致":
									// The match ignores case and surrounding spaces; an empty
									// filter text matches every name in both modes.
									if (mobjTableNames[i].ToString().ToUpper().Trim().StartsWith(txtTF.Text.Trim().ToUpper()))
									{
										lstSrc.Items.Add(mobjTableNames[i]);
									}
									break;
								case "部分一致":
									// IndexOf above -1 means the text appears anywhere in the
									// name. For example, "ord" matches both ORDERS and T_ORDER.
									if (mobjTableNames[i].ToString().ToUpper().Trim().IndexOf(txtTF.Text.ToUpper().Trim())>-1)
									{
										lstSrc.Items.Add(mobjTableNames[i]);
									}
									break;
							}
						}
						lstSrc.Refresh();
						break;
						
						
					// An unknown command number is reported through the catch below as a message
					// box, not thrown to the caller.
					default:
						// The message includes the rejected command number inside the brackets.
						throw new System.NotSupportedException(
									"「"+pintCmd+"」サポートできないコマンドです。"
						);
				}

			}
			catch (Exception e)
			{
				// Only the exception message is shown; the exception type and stack trace are
				// dropped.
				string strMsg	= e.Message;
				MessageBox.Show(strMsg, "エラー情報", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
		// イベントプロセッシング . 開始
		//－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－

		/// <summary> 右から左へ全部
		/// </summary>
		private void cmdToLeftAll_Click(object sender, System.EventArgs e)
		{
			// The "<<" button: every name on the right returns to the left.
			Gen_Act_Cmd(6);
		}


		/// <summary> 左から右へ全部
		/// </summary>
		private void cmdToRightAll_Click(object sender, System.EventArgs e)
		{
			// The ">>" button: every name on the left moves to the right.
			Gen_Act_Cmd(3);
		}

		/// <summary> 左から右へ選擇
		/// </summary>
		private void cmdToRight_Click(object sender, System.EventArgs e)
		{
			// The ">" button: only the highlighted left names move.
			Gen_Act_Cmd(4);
		}

		/// <summary> 右から左へ選擇
		/// </summary>
		private void cmdToLeft_Click(object sender, System.EventArgs e)
		{
			// The "<" button: only the highlighted right names move back.
			Gen_Act_Cmd(5);
		}

		/// <summary> OKボタン押下
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The OK button. It closes the form only if the right list is not empty.
			Gen_Act_Cmd(2);
		}

		private void frmSelectTables_Closed(object sender, System.EventArgs e)
		{
			// A close without OK, such as the title bar X, reports -1 as cancelled.
			if (mblnBATSU)
			{
				// After OK, QuitSTS keeps the value QuitSTS_KAKUTEI that command 2 set.
				GJoin.QuitSTS	= GJoin.QuitSTS_BATSU;
			}
		}

		private void txtTF_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter applies the filter; typing alone does not refilter.
			if (e.KeyCode==Keys.Enter)
			{
				// The filter mode and text are read at this moment from cboTFType and txtTF.
				this.Gen_Act_Cmd(7);
			}
		}
	}
}
