/*
 * An MDI parent window that loads the database's table names and opens child windows for browsing
 * them. On load, it copies the global auto-commit flag into its menu and runs command 0. Command 0
 * fills TableList with upper-cased table names and opens a frmShowEditTables child. Menu handlers
 * pass an integer code to Gen_Act_Cmd: 1 closes the window, 2 closes and recreates the table child
 * with the all-analysis flag set, and 3 asks for a table name and then activates or creates a
 * frmListView2 for it. Any exception raised inside a command shows an error box and closes this
 * window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using com.drarono;
using com.drarono.util;
using component;
using component.dbmeta;

namespace DraroNo
{
	/// <summary>
	/// frmDataEditor の概要の説明です。
	/// </summary>
	public class frmDataEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu TablesMenu;
		private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuQuit;
		private System.Windows.Forms.MenuItem mnuAnalys2;
        private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuShowCld01;
		private System.Windows.Forms.MenuItem mnuShowCld02;
		private System.Windows.Forms.MenuItem mnuShowCld03;
		private System.Windows.Forms.MenuItem mnuShowCld04;
        private System.Windows.Forms.MenuItem mnuAutoCommit;
		/// <summary>
		/// The child created by command 0 and replaced by command 2; it stays null until Load runs
		/// command 0.
		/// </summary>
		private frmShowEditTables mobjFrmShowEditTables = null;
        private System.Windows.Forms.MenuItem mnuTableShitei;
		/// <summary>
		/// Copied into each table child when that child is created; Load sets it to false and the
		/// all-analysis menu sets it to true, and nothing in this form sets it back.
		/// </summary>
		private bool mblnAllAnalysisFlg = false;
		/// <summary>
		/// Maps each upper-cased table name to itself; command 0 rebuilds it from scratch and
		/// command 3 passes it to the table-name dialog.
		/// </summary>
		private System.Collections.Hashtable TableList = new System.Collections.Hashtable();

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDataEditor()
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDataEditor));
            this.TablesMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuTableShitei = new System.Windows.Forms.MenuItem();
            this.mnuAnalys2 = new System.Windows.Forms.MenuItem();
            this.mnuAutoCommit = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuQuit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuShowCld01 = new System.Windows.Forms.MenuItem();
            this.mnuShowCld02 = new System.Windows.Forms.MenuItem();
            this.mnuShowCld03 = new System.Windows.Forms.MenuItem();
            this.mnuShowCld04 = new System.Windows.Forms.MenuItem();
            // 
            // TablesMenu
            // 
            this.TablesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTableShitei,
            this.mnuAnalys2,
            this.mnuAutoCommit,
            this.menuItem3,
            this.mnuQuit});
            this.menuItem1.Text = "共通(&C)";
            // 
            // mnuTableShitei
            // 
            this.mnuTableShitei.Index = 0;
            this.mnuTableShitei.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.mnuTableShitei.Text = "テーブル名を指定(&T)";
            this.mnuTableShitei.Click += new System.EventHandler(this.mnuTableShitei_Click);
            // 
            // mnuAnalys2
            // 
            this.mnuAnalys2.Index = 1;
            this.mnuAnalys2.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            this.mnuAnalys2.Text = "全分析(&A)";
            this.mnuAnalys2.Click += new System.EventHandler(this.mnuAnalys2_Click);
            // 
            // mnuAutoCommit
            // 
            this.mnuAutoCommit.Index = 2;
            this.mnuAutoCommit.Text = "自動コミット(&C)";
            this.mnuAutoCommit.Click += new System.EventHandler(this.mnuAutoCommit_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            this.menuItem3.Text = "-";
            // 
            // mnuQuit
            // 
            this.mnuQuit.Index = 4;
            this.mnuQuit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.mnuQuit.Text = "終了(&Q)";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuShowCld01,
            this.mnuShowCld02,
            this.mnuShowCld03,
            this.mnuShowCld04});
            this.menuItem2.MdiList = true;
            this.menuItem2.Text = "ウィンドウ(&W)";
            // 
            // mnuShowCld01
            // 
            this.mnuShowCld01.Index = 0;
            this.mnuShowCld01.Text = "重ねて表示(&C)";
            this.mnuShowCld01.Click += new System.EventHandler(this.mnuShowCld01_Click);
            // 
            // mnuShowCld02
            // 
            this.mnuShowCld02.Index = 1;
            this.mnuShowCld02.Text = "上下に並べて表示(&H)";
            this.mnuShowCld02.Click += new System.EventHandler(this.mnuShowCld02_Click);
            // 
            // mnuShowCld03
            // 
            this.mnuShowCld03.Index = 2;
            this.mnuShowCld03.Text = "左右に並べて表示(&V)";
            this.mnuShowCld03.Click += new System.EventHandler(this.mnuShowCld03_Click);
            // 
            // mnuShowCld04
            // 
            this.mnuShowCld04.Index = 3;
            this.mnuShowCld04.Text = "アイコンの整列(&M)";
            this.mnuShowCld04.Click += new System.EventHandler(this.mnuShowCld04_Click);
            // 
            // frmDataEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(648, 461);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.TablesMenu;
            this.Name = "frmDataEditor";
            this.Text = "データ編集";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDataEditor_Closing);
            this.Load += new System.EventHandler(this.frmDataEditor_Load);

        }
		#endregion
		
		//*************************************************************
		//* メソッド名 : Gen_Act_Cmd
		//*
		//* 機能説明   : 指定した処理コマンドを実行する
		//*
		//* 引数       : pintIndex : Integer
		//*
		//* 戻り値     : なし
		//*
		//*************************************************************
		private void Gen_Act_Cmd(int pintIndex)
		{
			// Only command 3 uses this, to build the column-schema query for the chosen table.
			DBMeta dbm = DBMetaFactory.GetDBMeta();
			DataSet objds = new DataSet();
			bool blnFindForm = false;
			string sTable = "";
			
			try
			{
				switch (pintIndex)
				{
					// 初期化
					case 0: 
						// Command 0 reads the first table of the returned DataSet, so the
						// table-list query must put its rows there with a TABLE_NAME column.
						objds = DBUtil.CutDBNullFromDataSet(GCom.GetAllTables());
						this.TableList = new Hashtable();
						for (int i = 0; i < objds.Tables[0].Rows.Count; i++)
						{
							// Upper-casing merges names that differ only by case into one key, and
							// Hashtable.Add throws if two rows give the same key; that exception
							// reaches the catch below and closes this window.
							sTable = objds.Tables[0].Rows[i]["TABLE_NAME"].ToString().ToUpper();
							this.TableList.Add(sTable, sTable);
						}
						
						this.mobjFrmShowEditTables = new frmShowEditTables();
						// The flag is copied here at creation, so later changes to
						// mblnAllAnalysisFlg only reach children created afterwards.
						this.mobjFrmShowEditTables.AllAnalysisFlg = this.mblnAllAnalysisFlg;
						this.mobjFrmShowEditTables.MdiParent = this;
						this.mobjFrmShowEditTables.Show();
						break; 
                    case 1: 
						// 「終了」メニューのクリック
						// ウィンドウが閉じられ、プログラム終了
						Close();
						break; 
					case 2:  
						// 再分析
						mobjFrmShowEditTables.Close();
						this.mobjFrmShowEditTables.Dispose();
						Gen_Act_Cmd(0);
						break; 
					case 3: 
						// テーブル名を指定メニューのクリック
						string sResult = "";
                        frmTableNMShitei objfrm=  new frmTableNMShitei();
						objfrm.TableList = this.TableList;
						objfrm.ShowDialog();
						// A null or empty name from the dialog leaves every window unchanged.
						if (!StringUtil.IsNullOrZeroLengthString(objfrm.TableName))
						{
							sResult = objfrm.TableName.Trim();
							blnFindForm = false;
							frmListView2 wkFrm = null;
							// Existing windows are matched by exact, case-sensitive title; for
							// example, an entry of " EMP " is trimmed to "EMP" and activates the
							// window titled "EMP" instead of opening a second one.
							foreach (object frm in this.MdiChildren)
							{
								if (frm is frmListView2)
								{
									wkFrm = (frmListView2) frm;
									if (wkFrm.GetTitle() == sResult)
									{
										wkFrm.Activate();
										blnFindForm = true;
										break; 
									}
								}
							}
							
							if (!blnFindForm)
							{
								// The column data is fetched only when a new window is needed,
								// never when an existing one is reactivated.
								wkFrm = new frmListView2();
								wkFrm.MdiParent = this;
								wkFrm.SetTitle(sResult);
                                objds = DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(dbm.GETSCHEMA_COLUMNS(sResult)));
                                wkFrm.ListColumnsData = objds;
								wkFrm.Show();
							}
						}
						break; 
				}
				
			}
			catch (Exception ex)
			{
				// This also runs for failures during Load, so a failed initial table query closes
				// the editor right after the message.
				MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Close();
			}
		}
		
        //*************************************************************
        //* メソッド名 : mnuQuit_Click
        //*
        //* 機能説明   : メニュー項目がクリックされた時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.EventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void mnuQuit_Click(Object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}
		
        //*************************************************************
        //* メソッド名 : frmDataEditor_Load
        //*
        //* 機能説明   : フォームが初めて表示される時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.EventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void frmDataEditor_Load(Object sender, System.EventArgs e)
		{
			this.mblnAllAnalysisFlg = false;
            // This keeps the menu check in step with the global flag; the auto-commit handler then
            // toggles both together.
            this.mnuAutoCommit.Checked = GVals.AutoCommitFlg;
			Gen_Act_Cmd(0);
		}
		
        //*************************************************************
        //* メソッド名 : frmDataEditor_Closing
        //*
        //* 機能説明   : フォームが閉じられるまさにその時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.ComponentModel.CancelEventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void frmDataEditor_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		
        //*************************************************************
        //* メソッド名 : mnuAnalys2_Click
        //*
        //* 機能説明   : メニュー項目がクリックされた時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.EventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void mnuAnalys2_Click(Object sender, System.EventArgs e)
		{
			// This must be set before command 2 so the recreated table child receives true.
			mblnAllAnalysisFlg = true;
			//テーブル一覧から読み込み
			Gen_Act_Cmd(2);
		}

		private void mnuShowCld01_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
		}

		private void mnuShowCld02_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
		}

		private void mnuShowCld03_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
		}

		private void mnuShowCld04_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
		}

        //*************************************************************
        //* メソッド名 : mnuAutoCommit_Click
        //*
        //* 機能説明   : メニュー項目がクリックされた時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.EventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void mnuAutoCommit_Click(object sender, System.EventArgs e)
        {
            // The menu check is inverted first and then written to the global flag, so the two
            // never disagree after a click.
            this.mnuAutoCommit.Checked = !this.mnuAutoCommit.Checked;
            GVals.AutoCommitFlg = this.mnuAutoCommit.Checked;
        }

        //*************************************************************
        //* メソッド名 : mnuTableShitei_Click
        //*
        //* 機能説明   : メニュー項目がクリックされた時の動作
        //*
        //* 引数       : sender : Object
        //*              e : System.EventArgs
        //*
        //* 戻り値     : なし
        //*
        //*************************************************************
        private void mnuTableShitei_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(3);
        }
		
		
	}
}
