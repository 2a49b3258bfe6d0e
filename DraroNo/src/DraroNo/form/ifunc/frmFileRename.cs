/*
 * A Windows Forms dialog that collects files through a multi-select open dialog and renames them
 * on disk in bulk. It can give them sequential numbered names, append an extension, replace the
 * extension, or strip it. Each button click, the form load and a list selection change pass a
 * number to Gen_Act_Cmd, and the Action methods carry the same numbers in their region comments.
 * mobjFileArrayList holds full paths and lstFiles shows just the file names at the same indexes.
 * Every action that moves a file rewrites both entries, so index i always refers to the same file
 * in each.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.drarono.util;

namespace DraroNo.form.ifunc
{
	/// <summary>
	/// frmFileRename の概要の説明です。
	/// </summary>
	internal class frmFileRename : DraroNo.common.frmBaseForm
	{
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnClear;
		/// <summary>
		/// Item i is the file name of the full path at mobjFileArrayList[i]; Action3 relies on this
		/// alignment to look the path up by SelectedIndex.
		/// </summary>
		private System.Windows.Forms.ListBox lstFiles;
		private System.Windows.Forms.TextBox txtFullPath;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnENAdd;
		private System.Windows.Forms.Button btnENRename;
		private System.Windows.Forms.Button btnDelete;


		
		/// <summary>
		/// 作業フォルダ
		/// </summary>
		private string mstrLastOpenedFolder = "";
		/// <summary>
		/// ファイル名
		/// </summary>
		private ArrayList mobjFileArrayList = new ArrayList();
		/// <summary>
		/// フォームクラスのコンストラクタです。
		/// </summary>
		public frmFileRename()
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
				if( components != null )
					components.Dispose();
			}
			// Runs whether or not disposing is true; the designer container is released only on an
			// explicit Dispose.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFileRename));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.txtFullPath = new System.Windows.Forms.TextBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnENAdd = new System.Windows.Forms.Button();
            this.btnENRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnClear);
            this.pnlTop.Controls.Add(this.btnSelect);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(314, 24);
            this.pnlTop.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(258, 2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(50, 20);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "クリア";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(202, 2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(50, 20);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "選択";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "　変更ファイル選択";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstFiles
            // 
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstFiles.ItemHeight = 12;
            this.lstFiles.Location = new System.Drawing.Point(0, 24);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.ScrollAlwaysVisible = true;
            this.lstFiles.Size = new System.Drawing.Size(314, 220);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            // 
            // txtFullPath
            // 
            this.txtFullPath.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtFullPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFullPath.Location = new System.Drawing.Point(0, 244);
            this.txtFullPath.Multiline = true;
            this.txtFullPath.Name = "txtFullPath";
            this.txtFullPath.ReadOnly = true;
            this.txtFullPath.Size = new System.Drawing.Size(314, 50);
            this.txtFullPath.TabIndex = 2;
            this.txtFullPath.Text = "";
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(2, 298);
            this.btnRename.Name = "btnRename";
            this.btnRename.TabIndex = 3;
            this.btnRename.Text = "リネーム";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnENAdd
            // 
            this.btnENAdd.Location = new System.Drawing.Point(80, 298);
            this.btnENAdd.Name = "btnENAdd";
            this.btnENAdd.TabIndex = 4;
            this.btnENAdd.Text = "拡張子追加";
            this.btnENAdd.Click += new System.EventHandler(this.btnENAdd_Click);
            // 
            // btnENRename
            // 
            this.btnENRename.Location = new System.Drawing.Point(158, 298);
            this.btnENRename.Name = "btnENRename";
            this.btnENRename.TabIndex = 5;
            this.btnENRename.Text = "拡張子変更";
            this.btnENRename.Click += new System.EventHandler(this.btnENRename_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(236, 298);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "拡張子削除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmFileRename
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(314, 323);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnENRename);
            this.Controls.Add(this.btnENAdd);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.txtFullPath);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Name = "frmFileRename";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ファイル名整理";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFileRename_KeyDown);
            this.Load += new System.EventHandler(this.frmFileRename_Load);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region acts
		// アクション番号:0　アクション名:全て
		#region Action0
		private void Action0()
		{
			// Number 0 only resets the selection state, by delegating to the clear action.
			Action2();
		}
		#endregion

		#region frmFileRename_Load

		/// <summary>
		/// フォーム読込時
		/// </summary>
		private void frmFileRename_Load(object sender, System.EventArgs e)
		{
			// Passes 0, whose Action0 region clears the list, so the form opens with no files
			// selected.
			Gen_Act_Cmd( 0 );
		}
			// アクション番号:1　アクション名:Action1
		#endregion

		#region Action1
		private void Action1()
		{
			string[] aryFile;
			int i;
         
            OpenFileDialog ofd = new OpenFileDialog();

            // The first dialog starts in the process's current directory; later ones reopen the
            // folder of the last file picked.
            if( StringUtil.IsNullOrZeroLengthString(mstrLastOpenedFolder) )
            {
                ofd.InitialDirectory = System.Environment.CurrentDirectory;
            }else
            {
                ofd.InitialDirectory = mstrLastOpenedFolder;
            }
            ofd.Filter = "すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = "変更ファイルを選択してください";
            //OKボタンがクリックされたとき、ダイアログを閉じる前に現在のディレクトリを復元するかどうかを示す値を設定する。
            ofd.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたときに警告を表示するかどうかを示す値を設定する。
            ofd.CheckFileExists = true;
            //存在しないパスが指定されたときに警告を表示するかどうかを示す値を設定する。
            ofd.CheckPathExists = true;
            //複数のファイルを選択できるような設定
            ofd.Multiselect = true;

            if(ofd.ShowDialog() == DialogResult.OK)
            {

                // FileNames gives the full path of every file chosen in this dialog.
                aryFile = ofd.FileNames;

                for(i=0; i<aryFile.Length; i++){

                    // Overwritten on each pass, so the folder of the last selected file is kept.
                    mstrLastOpenedFolder = System.IO.Path.GetDirectoryName(aryFile[i]);
                    lstFiles.Items.Add(System.IO.Path.GetFileName(aryFile[i]));
                    // Appended, not replaced, so repeated selections accumulate and the same path
                    // can be added twice; Action4 checks for that, but the extension actions do
                    // not.
                    mobjFileArrayList.Add(aryFile[i]);
                }
            }
        }
		#endregion

		#region btnSelect_Click
	
		/// <summary>
		/// 選択
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 1 );
		}
		#endregion

		#region ファイルクリア
		// アクション番号:2　アクション名:ファイルクリア
		private void Action2()
		{
			lstFiles.Items.Clear();
			// A fresh list replaces the old one, dropping all paths while the list box is emptied
			// in step.
			mobjFileArrayList = new ArrayList();
			txtFullPath.Text = "";
		}
		#endregion

		#region btnClear_Click

		/// <summary>
		/// クリアボタンクリック
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 2 );
		}
		#endregion

		#region ファイルパス表示
		// アクション番号:3　アクション名:ファイルパス表示
		private void Action3()
		{
			// SelectedIndex is -1 when nothing is selected, for example after the list is cleared,
			// so the path box keeps its text.
			if( lstFiles.SelectedIndex > -1 ){
				txtFullPath.Text = mobjFileArrayList[lstFiles.SelectedIndex].ToString();
			}
		}
		#endregion

		#region list_SelectedIndexChanged

		/// <summary>
		/// 選択項目変更
		/// </summary>
		private void lstFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 3 );
		}
		#endregion
			// アクション番号:4　アクション名:Action4
		#endregion

		#region Action4
		private void Action4()
		{
			if( lstFiles.Items.Count == 0 )
			{
				GCom.ShowInfoMessageBox("処理ファイルを指定してください。");
				btnSelect.Focus();
				return;
			}

			int i;
			int k = 1;
			string strFilePath;

			// The modal sub-form supplies OKFlg and the naming parts PreWord, Ketasu, BackWord and
			// ExtName.
			ifunc.subform.frmFileRenameSub oFrm = new ifunc.subform.frmFileRenameSub();
			oFrm.ShowDialog();

			if(oFrm.OKFlg){

				if( GCom.ShowQusMessageBox("本当にファイル名を変更しますか？") == DialogResult.Yes ){

					strFilePath = "";

					// 変更前に、重複選択と変更後ファイル名の衝突を確認する
					for(i=0; i<mobjFileArrayList.Count; i++){

						// The new name is folder + PreWord + leftZero(i + 1, Ketasu) + BackWord +
						// ExtName. No dot is inserted, so for PreWord "img", BackWord "" and
						// ExtName ".jpg", the dot must come from ExtName itself.
						strFilePath = 
							System.IO.Path.GetDirectoryName( mobjFileArrayList[i].ToString() )
							+ "\\" 
							+ oFrm.PreWord
							+ StringUtil.leftZero( (i + 1).ToString(), oFrm.Ketasu)
							+ oFrm.BackWord
							+ oFrm.ExtName;

						// A target equal to the file's own current path, ignoring case, is not a
						// collision.
						bool blnFreed = ( String.Compare(mobjFileArrayList[i].ToString(), strFilePath, true) == 0 );
						// Earlier entries are checked for duplicates of this path, which aborts
						// the operation. A target that matches an earlier file's current path
						// counts as freed, because the second loop moves that earlier file first.
						for(int j=0; j<i; j++){
							if( String.Compare(mobjFileArrayList[j].ToString(), mobjFileArrayList[i].ToString(), true) == 0 ){
								GCom.ShowInfoMessageBox("同じファイルが複数選択されています。");
								return;
							}
							if( String.Compare(mobjFileArrayList[j].ToString(), strFilePath, true) == 0 ){
								blnFreed = true;
							}
						}
						// Both a file and a directory at the target block the move, unless the
						// path is freed by this same batch. A clash with a later entry's current
						// path is still reported here.
						if( !blnFreed && ( System.IO.File.Exists(strFilePath) || System.IO.Directory.Exists(strFilePath) ) ){
							GCom.ShowInfoMessageBox("変更後のファイル名が既存のファイルと重複しています。");
							return;
						}
					}

					// k runs in step with i + 1, so each file gets exactly the name validated
					// above.
					k = 1;
					for(i=0; i<mobjFileArrayList.Count; i++){

						strFilePath = 
							System.IO.Path.GetDirectoryName( mobjFileArrayList[i].ToString() )
							+ "\\" 
							+ oFrm.PreWord
							+ StringUtil.leftZero( k.ToString(), oFrm.Ketasu)
							+ oFrm.BackWord
							+ oFrm.ExtName;
                    
						//ファイル移動
						FileUtil.moveFile(mobjFileArrayList[i].ToString(), strFilePath);

						//リスト、ビュー更新
						mobjFileArrayList[i] = strFilePath;
						// The path list and the displayed name are both updated, keeping the
						// indexes aligned for later actions.
						lstFiles.Items[i] = System.IO.Path.GetFileName(strFilePath);

						k++;
					}

					GCom.ShowInfoMessageBox("ファイル名を変更しました。");
				}
			}
		}
		#endregion

		#region btnRename_Click

		/// <summary>
		/// リネームボタンクリック
		/// </summary>
		private void btnRename_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 4 );
		}
		#endregion

		#region 拡張子追加
		// アクション番号:5　アクション名:拡張子追加
		private void Action5()
		{
			// Each action that changes files starts with the same guard, sending focus to the
			// select button when the list is empty.
			if( lstFiles.Items.Count == 0 )
			{
				GCom.ShowInfoMessageBox("処理ファイルを指定してください。");
				btnSelect.Focus();
				return;
			}

			DraroNo.form.common.frmNameInput oFrm 
				= new DraroNo.form.common.frmNameInput();
			oFrm.SetTitle("拡張子指定(Enterキーで確定)");
			oFrm.SetName("");
			oFrm.ShowDialog();

			if(oFrm.OKFlg){

				string strExtName = oFrm.ReturnString;
				// Cancelled or blank input ends the action silently without asking for
				// confirmation.
				if(strExtName != null){

					if( !StringUtil.IsNullOrZeroLengthString(strExtName) ){

						if( GCom.ShowQusMessageBox("本当に拡張子を追加しますか？") == DialogResult.Yes ){

							// The extension is appended to the whole name, so "a.txt" with "bak"
							// becomes "a.txt.bak".
							for(int i=0; i<mobjFileArrayList.Count; i++){

								//ファイル移動
								FileUtil.moveFile( 
									mobjFileArrayList[i].ToString(),
									mobjFileArrayList[i].ToString() + "." + strExtName);

								//リスト、ビュー更新
								mobjFileArrayList[i] = 
									mobjFileArrayList[i].ToString() + "." + strExtName;

								lstFiles.Items[i] = 
									System.IO.Path.GetFileName(mobjFileArrayList[i].ToString());
							}

							GCom.ShowInfoMessageBox("拡張子を追加しました。");
						}
					}
				}
			}
		}
		#endregion

		#region btnENAdd_Click

		/// <summary>
		/// 拡張子追加ボタンクリック
		/// </summary>
		private void btnENAdd_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 5 );
		}
		#endregion

		#region Action6
		/// <summary>
		/// Action number 6, change extension. It follows the same input and confirm flow as Action5
		/// but replaces the last extension instead.
		/// </summary>
		private void Action6()
		{
			if( lstFiles.Items.Count == 0 )
			{
				GCom.ShowInfoMessageBox("処理ファイルを指定してください。");
				btnSelect.Focus();
				return;
			}

			DraroNo.form.common.frmNameInput oFrm 
				= new DraroNo.form.common.frmNameInput();
			oFrm.SetTitle("拡張子指定(Enterキーで確定)");
			oFrm.SetName("");
			oFrm.ShowDialog();

			if(oFrm.OKFlg){

				string strExtName = oFrm.ReturnString;
				if(strExtName != null){

					if( !StringUtil.IsNullOrZeroLengthString(strExtName) ){

						if( GCom.ShowQusMessageBox("本当に拡張子を変更しますか？") == DialogResult.Yes ){

							string strFilePath = "";

							for(int i=0; i<mobjFileArrayList.Count; i++){

								// Folder + name without its last extension + "." + input, so
								// "dir\a.txt" with "csv" becomes "dir\a.csv". A file with no
								// extension gains one.
								strFilePath = 
									System.IO.Path.GetDirectoryName( mobjFileArrayList[i].ToString() )
									+ "\\" 
									+ System.IO.Path.GetFileNameWithoutExtension( mobjFileArrayList[i].ToString() )
									+ "."
									+ strExtName;

								// The move is skipped when the path is unchanged. The comparison
								// is case-sensitive, so changing "a.TXT" to "txt" still renames
								// it.
								if( mobjFileArrayList[i].ToString().Trim() != strFilePath.Trim() ){

									//ファイル移動
									FileUtil.moveFile(mobjFileArrayList[i].ToString(), strFilePath);

									//リスト、ビュー更新
									mobjFileArrayList[i] = strFilePath;
									lstFiles.Items[i] = System.IO.Path.GetFileName(strFilePath);
								}
							}

							GCom.ShowInfoMessageBox("ファイル拡張子を変更しました。");
						}
					}
				}
			}
		}
		#endregion

		#region btnENRename_Click

		/// <summary>
		/// 拡張子変更ボタンクリック
		/// </summary>
		private void btnENRename_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 6 );
		}
		#endregion

		#region 拡張子削除
		// アクション番号:7　アクション名:拡張子削除
		private void Action7()
		{
			if( lstFiles.Items.Count == 0 )
			{
				GCom.ShowInfoMessageBox("処理ファイルを指定してください。");
				btnSelect.Focus();
				return;
			}

			int i;
			string strFilePath = "";

			if( GCom.ShowQusMessageBox("本当に拡張子を削除しますか？") == DialogResult.Yes ){
					
				for(i=0; i<mobjFileArrayList.Count; i++){

					// Only the last extension is dropped: "dir\a.tar.gz" becomes "dir\a.tar".
					strFilePath = 
						System.IO.Path.GetDirectoryName( mobjFileArrayList[i].ToString() )
						+ "\\" 
						+ System.IO.Path.GetFileNameWithoutExtension( mobjFileArrayList[i].ToString() );

					// Files that already have no extension keep their path, so no move is
					// attempted for them.
					if( mobjFileArrayList[i].ToString().Trim() != strFilePath.Trim() ){
						//ファイル移動
						FileUtil.moveFile(mobjFileArrayList[i].ToString(), strFilePath);

						//リスト、ビュー更新
						mobjFileArrayList[i] = strFilePath;
						lstFiles.Items[i] = System.IO.Path.GetFileName(strFilePath);
					}
				}

				GCom.ShowInfoMessageBox("ファイル拡張子を削除しました。");
			}
		}
		#endregion

		#region btnDelete_Click

		/// <summary>
		/// 拡張子削除ボタンクリック
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd( 7 );
		}
		#endregion

		#region frmFileRename_KeyDown

		/// <summary>
		/// キーイベント処理
		/// </summary>
		private void frmFileRename_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set on the form, so Escape closes it even while a child control has
			// focus.
			if( e.KeyCode==Keys.Escape )
			{
				this.Close();
			}
		}
		#endregion

	}
}
