/*
 * Shows the fields and conditions chosen for a join and builds a SQL SELECT string from them.
 * Every button and the Load event call Gen_Act_Cmd with a code. Codes 4 and 5 hide this form, open
 * a sub-dialog, then read GJoin.QuitSTS to decide whether to close or show the form again. Code 9
 * reads GJoin.SelectFields, GJoin.SelectJyoken, GJoin.JoinType and GVals.SelectedTables and writes
 * GVals.MultiSQL. The result goes back to the caller through GJoin.QuitSTS.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// frmJoinTableRelation の概要の説明です。
	/// </summary>
	internal class frmJoinTableRelation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFields;
		private System.Windows.Forms.Button cmdFields;
		private System.Windows.Forms.Button cmdJyoken;
		private System.Windows.Forms.ListBox lstJyoken;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdQuit;

		//処理の実行区分
		bool mblnBATSU = true;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmJoinTableRelation()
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
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmJoinTableRelation));
			this.lstFields = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdFields = new System.Windows.Forms.Button();
			this.cmdJyoken = new System.Windows.Forms.Button();
			this.lstJyoken = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFields
			// 
			this.lstFields.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lstFields.Location = new System.Drawing.Point(0, 22);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(592, 225);
			this.lstFields.TabIndex = 0;
			this.lstFields.SelectedIndexChanged += new System.EventHandler(this.lstFields_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.PaleGreen;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(592, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "ジョイン結合情報";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmdFields
			// 
			this.cmdFields.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cmdFields.Location = new System.Drawing.Point(264, 250);
			this.cmdFields.Name = "cmdFields";
			this.cmdFields.TabIndex = 3;
			this.cmdFields.Text = "フィールド";
			this.cmdFields.Click += new System.EventHandler(this.cmdFields_Click);
			// 
			// cmdJyoken
			// 
			this.cmdJyoken.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cmdJyoken.Location = new System.Drawing.Point(264, 504);
			this.cmdJyoken.Name = "cmdJyoken";
			this.cmdJyoken.TabIndex = 5;
			this.cmdJyoken.Text = "条件";
			this.cmdJyoken.Click += new System.EventHandler(this.cmdJyoken_Click);
			// 
			// lstJyoken
			// 
			this.lstJyoken.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lstJyoken.Location = new System.Drawing.Point(0, 276);
			this.lstJyoken.Name = "lstJyoken";
			this.lstJyoken.Size = new System.Drawing.Size(592, 225);
			this.lstJyoken.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cmdOK.Location = new System.Drawing.Point(192, 532);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(84, 25);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "作成";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cmdQuit.Location = new System.Drawing.Point(328, 532);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(84, 25);
			this.cmdQuit.TabIndex = 7;
			this.cmdQuit.Text = "戻る";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// frmJoinTableRelation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(592, 561);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdJyoken);
			this.Controls.Add(this.lstJyoken);
			this.Controls.Add(this.cmdFields);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstFields);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJoinTableRelation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ジョイン情報";
			this.Load += new System.EventHandler(this.frmJoinTableRelation_Load);
			this.Closed += new System.EventHandler(this.frmJoinTableRelation_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void lstFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Closing by any route other than Gen_Act_Cmd(1), such as the title-bar close box, leaves
		/// mblnBATSU true, so QuitSTS becomes the quit status. Code 1 clears the flag first, so the
		/// status set by OK or Back is kept.
		/// </summary>
		private void frmJoinTableRelation_Closed(object sender, System.EventArgs e)
		{
			if(mblnBATSU)
			{
				GJoin.QuitSTS = GJoin.QuitSTS_BATSU;
			}
		}

		//===============================================
		private void Gen_Act_Cmd(int pintCmd)
		{
			int i;

			try
			{
				switch( pintCmd )
				{
					case (1): //閉じる
						mblnBATSU = false;
						this.Close();
						break;
					case (2): //OK
						base.Visible = false;
						// Gen_Act_Cmd(9) has its own try/catch. A failure while building the SQL
						// shows a message box, and the lines below still run.
						Gen_Act_Cmd(9);
						
						GJoin.LastJoinType = GJoin.JoinType;
						GJoin.LastSelectTables = GVals.SelectedTables;
						GJoin.QuitSTS = GJoin.QuitSTS_KAKUTEI;

						Gen_Act_Cmd(1);
						break;
					case (3): //戻る
						base.Visible = false;
						GJoin.QuitSTS = GJoin.QuitSTS_Modoru;
						Gen_Act_Cmd(1);
						break;
					case (4): //フィールド編集
						base.Visible = false;
						new frmJoinSelectFields().ShowDialog ();
						// When the field dialog closes, the quit status closes this form as well.
						// The confirm status shows the form again and reloads the field list.
						switch( GJoin.QuitSTS )
						{
							case GJoin.QuitSTS_BATSU: //終了要求
								Gen_Act_Cmd(1);
								break;
							case GJoin.QuitSTS_KAKUTEI: //(作成ボタン)
								base.Visible = true;
								Gen_Act_Cmd(7);
								break;
						}
						break;
					case (5): //条件編集
						base.Visible = false;
						// frmJoinRelationAdd opens for inner joins and frmJoinSelectJoinTable for
						// outer joins. With any other JoinType no dialog opens and the status
						// check runs at once.
						switch( GJoin.JoinType )
						{
							case GJoin.JoinType_INNER: //内部結合
								new frmJoinRelationAdd().ShowDialog ();
								break;
							case GJoin.JoinType_OUTTER: //外部結合
								new frmJoinSelectJoinTable().ShowDialog ();
								break;
						}
						switch( GJoin.QuitSTS )
						{
							case GJoin.QuitSTS_BATSU: //終了要求
								Gen_Act_Cmd(1);
								break;
							case GJoin.QuitSTS_Modoru: //戻るボタン 
							case GJoin.QuitSTS_KAKUTEI: //(作成ボタン)
								base.Visible = true;
								Gen_Act_Cmd(8);
								break;
						}
						break;
					case (6):
						Gen_Act_Cmd(7);
						Gen_Act_Cmd(8);
						break;
					case (7): //フィールド表示
						lstFields.Items.Clear();
						for(i = 0 ; i < GJoin.SelectFields.Count ; i++)
						{
							lstFields.Items.Add(GJoin.SelectFields[i].ToString() );
						}
						break;
					case (8): //条件表示
						lstJyoken.Items.Clear();
						for(i = 0 ; i < GJoin.SelectJyoken.Count ; i++)
						{
							lstJyoken.Items.Add(GJoin.SelectJyoken[i].ToString() );
						}
						break;
					case (9): //作成ボタンクリック
						string w_joyken;
						string w_Yobidashi = "";
						System.Text.StringBuilder w_Sb = new System.Text.StringBuilder();

	// Inner-join example: fields [A.x, B.y], tables [A, B] and conditions ["A.id = B.id"] give
	// "SELECT A.x ,B.y FROM A ,B WHERE A.id = B.id ".
	w_Sb.Append("SELECT ");
	
	//フィールドの作成
	if(GJoin.SelectFields.Count == 0)
	{//選択フィールドがない場合


		// With no fields selected, every column is selected.
		w_Sb.Append("* ");
	}
	else
	{//選択フィールドがある場合
		for(i = 0 ; i < GJoin.SelectFields.Count ; i++)
		{
			if(i == 0)
			{
				w_Sb.Append(GJoin.SelectFields[i].ToString() + " ");
			}
			else
			{
				w_Sb.Append("," + GJoin.SelectFields[i].ToString() + " ");
			}
		}
	}
	
	w_Sb.Append("FROM ");

	switch( GJoin.JoinType )
	{
		case GJoin.JoinType_INNER: //(形式１）
			for(int q = 0 ; q < GVals.SelectedTables.Count ; q++)
			{
				if(q == 0)
				{
					w_Sb.Append(GVals.SelectedTables[q].ToString() + " ");
				}
				else
				{
					w_Sb.Append("," + GVals.SelectedTables[q].ToString() + " ");
				}
			}
			
			break;
		case GJoin.JoinType_OUTTER: //（形式２）　LEFT JOIN

			//メインテーブルを指定する。
			w_Sb.Append(GJoin.OUTTER_JOIN_MainTable + " ");

			int q1;
			bool w_flg1 = true;
			// For each selected table, the first condition that names "table." and lacks the "@変数"
			// marker opens a LEFT JOIN, and later matches are added with AND. Example: main table
			// A, tables [A, B], conditions ["A.id = B.id", "A.k = @変数"]. This gives "LEFT JOIN B
			// ON A.id = B.id ".
			for( q1 = 0 ; q1 < GVals.SelectedTables.Count ; q1++)
			{
				w_flg1 = true;
				w_Yobidashi = GVals.SelectedTables[q1].ToString() ;
				
				for(i = 0 ; i < GJoin.SelectJyoken.Count ; i++)
				{
					w_joyken = GJoin.SelectJyoken[i].ToString();

					if( ( w_joyken.IndexOf("@変数") < 0 ) &&
						( w_joyken.IndexOf(w_Yobidashi + ".") > -1 ) )
					{
						// A condition that names the main table only once, such as "A.id = B.id"
						// while checking table A, adds nothing here. It is attached under the
						// other table it names, if that table is in the list.
						if( GJoin.OUTTER_JOIN_MainTable == w_Yobidashi &&
							w_joyken.IndexOf(GJoin.OUTTER_JOIN_MainTable + ".") == w_joyken.LastIndexOf(GJoin.OUTTER_JOIN_MainTable + ".") )
						{
						}
						else
						{
							//この条件文にテーブル名が含まれているかチェックする。
							if(w_flg1)
							{
								w_flg1 = false;

								w_Sb.Append("LEFT JOIN " +  w_Yobidashi + " " + "ON " + w_joyken + " ");
							}
							else
							{
								w_Sb.Append(					"AND " + w_joyken + " ");
							}
						}
					}
				}
			}
			break;
	}

	switch( GJoin.JoinType )
	{
		case GJoin.JoinType_INNER: //(形式１）
				
			//条件区
			for(int q = 0 ; q < GJoin.SelectJyoken.Count ; q++)
			{
				w_joyken = GJoin.SelectJyoken[q].ToString();
				if(q == 0)
				{
					w_Sb.Append("WHERE ");
					w_Sb.Append(w_joyken + " ");
				}
				else
				{
					w_Sb.Append(				"AND " +  w_joyken + " ");
				}
			}
			break;
		case GJoin.JoinType_OUTTER: //（形式２）　LEFT JOIN
			
			//条件区
			bool w_where = true;
			// Only conditions with the marker go to WHERE, because the others were already used in
			// the ON clauses.
			for(int q = 0 ; q < GJoin.SelectJyoken.Count ; q++)
			{
				w_joyken = GJoin.SelectJyoken[q].ToString();
					
				if(w_joyken.IndexOf("@変数") > -1)
				{
					if(w_where)
					{
						w_where = false;
						w_Sb.Append("WHERE ");
						w_Sb.Append(w_joyken + " ");
					}
					else
					{
						w_Sb.Append(				"AND " +  w_joyken + " ");
					}
				}
			}
				
			break;
	}
	
	// Each marker is replaced by an empty string literal, so "A.k = @変数" becomes "A.k = ''".
	GVals.MultiSQL = w_Sb.ToString().Replace("@変数","''");

						break;
				}
			}
			catch(Exception ex)
			{
				string w_Msg;

				w_Msg = ex.Message;
				MessageBox.Show(w_Msg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void cmdFields_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		private void cmdJyoken_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		private void frmJoinTableRelation_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(6);
		}


	}
}
