/*
 * Keeps a list of files, shows it in a list box, and stores it under the "FileList" section
 * through SystemUtil. The key "FileListMenu" holds a comma-joined list of GUID keys, and each GUID
 * key holds "title,path". In memory, WindowShowNameArrayList, FileListArrayList and
 * lstFileList.Items run in parallel, with one index per file. Loading, the buttons and the
 * double-click pass a number to Gen_Act_Cmd, and the Action methods carry the same numbers. Those
 * methods fill the list from storage, add open or chosen files, delete one, clear all, or close
 * with OKFlg set. On double-click they also put the chosen path and title in ReturnString and
 * ReturnString01.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using DraroNo.common;
using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// frmFileList の概要の説明です。
	/// </summary>
	public class frmFileList : frmBaseForm
	{
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFileList;
		private System.Windows.Forms.Button btnCurrentFileAdd;
		private System.Windows.Forms.Button btnFileAdd;
		private System.Windows.Forms.Button btnFileDelete;
		private System.Windows.Forms.Button btnFileClear;
		private System.Windows.Forms.Button btnLoadFileList;
		/// <summary>
		/// A read-only TextBox used as the status line; Action1 to Action4 write their results to
		/// it.
		/// </summary>
		private System.Windows.Forms.TextBox lblMsg;
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 表示用画面名リスト
        /// </summary>
        public ArrayList WindowShowNameArrayList = new ArrayList();
        /// <summary>
        /// ファイルフルパスリスト
        /// </summary>
        public ArrayList FileListArrayList = new ArrayList();

        /// <summary>
        /// メイン画面
        /// </summary>
        public frmMain3 FrmMain3 = null;

        /// <summary>
        /// [隠し属性]最後にオープンしたフォルダ情報を保存する
        /// </summary>
        public static string LastSelectedFolder = "";

		public frmFileList()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに対してクリーンアップを実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFileList));
            this.label1 = new System.Windows.Forms.Label();
            this.lstFileList = new System.Windows.Forms.ListBox();
            this.btnCurrentFileAdd = new System.Windows.Forms.Button();
            this.btnFileAdd = new System.Windows.Forms.Button();
            this.btnFileDelete = new System.Windows.Forms.Button();
            this.btnFileClear = new System.Windows.Forms.Button();
            this.btnLoadFileList = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(514, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "ファイル一覧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstFileList
            // 
            this.lstFileList.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstFileList.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
            this.lstFileList.HorizontalScrollbar = true;
            this.lstFileList.ItemHeight = 15;
            this.lstFileList.Items.AddRange(new object[] {
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg",
            "aaaaaaaa",
            "bbbbbbbb",
            "cccccccc",
            "eeeeeeee",
            "ffffffffffff",
            "gggggggg"});
            this.lstFileList.Location = new System.Drawing.Point(0, 23);
            this.lstFileList.Name = "lstFileList";
            this.lstFileList.Size = new System.Drawing.Size(514, 259);
            this.lstFileList.TabIndex = 1;
            this.lstFileList.DoubleClick += new System.EventHandler(this.lstFileList_DoubleClick);
            // 
            // btnCurrentFileAdd
            // 
            this.btnCurrentFileAdd.Location = new System.Drawing.Point(6, 306);
            this.btnCurrentFileAdd.Name = "btnCurrentFileAdd";
            this.btnCurrentFileAdd.Size = new System.Drawing.Size(116, 28);
            this.btnCurrentFileAdd.TabIndex = 2;
            this.btnCurrentFileAdd.Text = "使用中ファイル追加";
            this.btnCurrentFileAdd.Click += new System.EventHandler(this.btnCurrentFileAdd_Click);
            // 
            // btnFileAdd
            // 
            this.btnFileAdd.Location = new System.Drawing.Point(128, 306);
            this.btnFileAdd.Name = "btnFileAdd";
            this.btnFileAdd.Size = new System.Drawing.Size(75, 28);
            this.btnFileAdd.TabIndex = 3;
            this.btnFileAdd.Text = "ファイル追加";
            this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
            // 
            // btnFileDelete
            // 
            this.btnFileDelete.Location = new System.Drawing.Point(208, 306);
            this.btnFileDelete.Name = "btnFileDelete";
            this.btnFileDelete.Size = new System.Drawing.Size(75, 28);
            this.btnFileDelete.TabIndex = 4;
            this.btnFileDelete.Text = "ファイル削除";
            this.btnFileDelete.Click += new System.EventHandler(this.btnFileDelete_Click);
            // 
            // btnFileClear
            // 
            this.btnFileClear.Location = new System.Drawing.Point(288, 306);
            this.btnFileClear.Name = "btnFileClear";
            this.btnFileClear.Size = new System.Drawing.Size(75, 28);
            this.btnFileClear.TabIndex = 5;
            this.btnFileClear.Text = "リストクリア";
            this.btnFileClear.Click += new System.EventHandler(this.btnFileClear_Click);
            // 
            // btnLoadFileList
            // 
            this.btnLoadFileList.Location = new System.Drawing.Point(388, 306);
            this.btnLoadFileList.Name = "btnLoadFileList";
            this.btnLoadFileList.Size = new System.Drawing.Size(120, 28);
            this.btnLoadFileList.TabIndex = 6;
            this.btnLoadFileList.Text = "ファイルリストロード";
            this.btnLoadFileList.Click += new System.EventHandler(this.btnLoadFileList_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMsg.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(128)));
            this.lblMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg.Location = new System.Drawing.Point(0, 282);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.ReadOnly = true;
            this.lblMsg.Size = new System.Drawing.Size(514, 21);
            this.lblMsg.TabIndex = 7;
            this.lblMsg.Text = "";
            // 
            // frmFileList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(514, 336);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnLoadFileList);
            this.Controls.Add(this.btnFileClear);
            this.Controls.Add(this.btnFileDelete);
            this.Controls.Add(this.btnFileAdd);
            this.Controls.Add(this.btnCurrentFileAdd);
            this.Controls.Add(this.lstFileList);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファイルリスト";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFileList_KeyDown);
            this.Load += new System.EventHandler(this.frmFileList_Load);
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// ファイル表示名設定
        /// </summary>
        /// <param name="filetitle"></param>
        /// <param name="filepath"></param>
        protected void SetFileDescription(string filetitle, string filepath)
        {
            // Walks the stored GUID list in order and rewrites the first entry whose path matches
            // filepath. It keeps the stored path text and replaces only the title; if nothing
            // matches, storage is left as is.
            string lvstr = "";
            string lv_list_item_str = "";
            string listGuid;

            listGuid = GetKeyValueByAdd("FileList", "FileListMenu");

            string[] lvguidArray;
            lvguidArray = listGuid.Split(',');
            listGuid = "";
            for(int i=0;i<lvguidArray.Length;i++)
            {
                if(!StringUtil.IsNullOrZeroLengthString(lvguidArray[i]))
                {
                    lvstr = com.drarono.util.SystemUtil.FindKeyValueCutNull("FileList",lvguidArray[i]);
                    string[] lvarray;
                    lvarray=lvstr.Split(',');
                    // Values that do not split into exactly two parts are skipped, such as a title
                    // that itself contains a comma.
                    if (lvarray.Length == 2)
                    {
                        // Paths are compared after GetFullPath, Trim and ToUpper, so
                        // "C:\Docs\a.txt" and "c:\docs\.\A.TXT" count as the same file; relative
                        // paths are resolved against the current directory.
                        if (System.IO.Path.GetFullPath(lvarray[1].ToString()).Trim().ToUpper()
                            == System.IO.Path.GetFullPath(filepath).Trim().ToUpper())
                        {
                            lv_list_item_str = lvguidArray[i];
                            com.drarono.util.SystemUtil.SetKeyValue("FileList", lv_list_item_str, filetitle + "," + lvarray[1].ToString().Trim());
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ファイルの追加
        /// </summary>
        /// <param name="filepath"></param>
        protected void AddFile(string filetitle, string filepath)
        {
            // A path already listed, by the same full-path, case-insensitive comparison, only gets
            // its display title refreshed in memory and in storage; the list box and the GUID list
            // stay unchanged, so no duplicate row appears.
            bool isDupl = false;
            for (int cnt = 0; cnt < FileListArrayList.Count; cnt++)
            {
                if (System.IO.Path.GetFullPath(FileListArrayList[cnt].ToString()).Trim().ToUpper()
                    == System.IO.Path.GetFullPath(filepath).Trim().ToUpper())
                {
                    WindowShowNameArrayList[cnt] = filetitle;
                    SetFileDescription(filetitle, filepath);
                    isDupl = true;
                    break;
                }
            }
            if (!isDupl)
            {
                // The three lists are appended together so that one index means the same file in
                // each; Action6 reads the title by the list box index.
                WindowShowNameArrayList.Add(filetitle);
                FileListArrayList.Add(filepath);
                lstFileList.Items.Add(filepath);

                string newguid;
                string listGuid;

                // A new GUID becomes the storage key: it is appended to the FileListMenu value
                // (e.g. "g1,g2" becomes "g1,g2,g3"), then given the value "title,path".
                newguid = System.Guid.NewGuid().ToString();
                listGuid = GetKeyValueByAdd("FileList", "FileListMenu");
                if (StringUtil.IsNullOrZeroLengthString(listGuid))
                {
                    listGuid = newguid;
                }
                else
                {
                    listGuid = listGuid + "," + newguid;
                }
                com.drarono.util.SystemUtil.SetKeyValue("FileList", "FileListMenu", listGuid);
                com.drarono.util.SystemUtil.AddKeyValue("FileList", newguid, filetitle + "," + filepath);
            }
        }

        /// <summary>
        /// ファイルの削除
        /// </summary>
        /// <param name="filepath"></param>
        protected void DelFile(string filepath)
        {
            // IndexOf matches the exact stored string, not the normalized comparison used
            // elsewhere; filepath comes from the selected list box item, which is the same string
            // held at that index.
            int lvhit = FileListArrayList.IndexOf(filepath);
            WindowShowNameArrayList.RemoveAt(lvhit);
            FileListArrayList.RemoveAt(lvhit);
            lstFileList.Items.Remove(filepath);			
            // Keeps a selection near the removed row: with three rows, removing index 2 leaves two
            // and selects index 1, while removing index 0 selects the new index 0.
            if(lstFileList.Items.Count>0)
            {
                if(lvhit<lstFileList.Items.Count)
                    lstFileList.SelectedIndex = lvhit;
                else
                    lstFileList.SelectedIndex = lstFileList.Items.Count - 1;
            }

            string lv_list_item_str = "";
            string lvstr = "";
            string listGuid;
            listGuid = GetKeyValueByAdd("FileList", "FileListMenu");

            string[] lvguidArray;
            lvguidArray = listGuid.Split(',');
            listGuid = "";
            // Rebuilds FileListMenu from the GUIDs whose entry has two parts and a different path,
            // and remembers the matching GUID so its own key can be deleted.
            for (int i = 0; i < lvguidArray.Length; i++)
            {
                if (!StringUtil.IsNullOrZeroLengthString(lvguidArray[i]))
                {
                    lvstr = com.drarono.util.SystemUtil.FindKeyValueCutNull("FileList", lvguidArray[i]);
                    string[] lvarray;
                    lvarray = lvstr.Split(',');
                    if (lvarray.Length == 2)
                    {
                        if (System.IO.Path.GetFullPath(lvarray[1].ToString()).Trim().ToUpper()
                            == System.IO.Path.GetFullPath(filepath).Trim().ToUpper())
                        {
                            lv_list_item_str = lvguidArray[i];
                        }
                        else
                        {
                            if (StringUtil.IsNullOrZeroLengthString(listGuid))
                            {
                                listGuid = lvguidArray[i];
                            }
                            else
                            {
                                listGuid = listGuid + "," + lvguidArray[i];
                            }
                        }
                    }
                }
            }
            // Storage is rewritten only when a matching entry was found; otherwise FileListMenu
            // and every key stay untouched.
            if (!StringUtil.IsNullOrZeroLengthString(lv_list_item_str))
            {
                com.drarono.util.SystemUtil.SetKeyValue("FileList", "FileListMenu", listGuid);
                com.drarono.util.SystemUtil.DelKeyValue("FileList", lv_list_item_str);
            }
        }

        protected void ClearFile()
        {
            // Empties the in-memory lists and the list box first. It then deletes each GUID key
            // named in FileListMenu and blanks that list; any exception is shown as a message, and
            // the in-memory lists stay empty.
            WindowShowNameArrayList.Clear();
            FileListArrayList.Clear();
            lstFileList.Items.Clear();

            try
            {
                string getstr;
                string[] getbarray;
                
                getstr = GetKeyValueByAdd("FileList", "FileListMenu");
                getbarray = getstr.Split(',');

                for (int cnt = 0; cnt < getbarray.Length; cnt++)
                {
                    if (!StringUtil.IsNullOrZeroLengthString(getbarray[cnt]))
                    {
                        com.drarono.util.SystemUtil.DelKeyValue("FileList", getbarray[cnt]);
                    }
                }

                com.drarono.util.SystemUtil.SetKeyValue("FileList", "FileListMenu", "");
            }
            catch (Exception e)
            {
                GCom.ShowInfoMessageBox(e.Message);
            }
        }

        private void frmFileList_Load(object sender, System.EventArgs e)
        {
            // Each event handler here only passes a number to Gen_Act_Cmd; the Action methods
            // below are numbered to match.
            Gen_Act_Cmd(0);
        }

        private void Action0()
        {
            // Only the list box is cleared here, which also removes the designer's sample rows;
            // the two ArrayLists are appended to as they are.
            lstFileList.Items.Clear();

            string listGuid;
            listGuid = GetKeyValueByAdd("FileList", "FileListMenu");

            string lvvalstr;
            string lvstr="";

            string[] lvguidArray;
            lvguidArray = listGuid.Split(',');
            for (int i = 0; i < lvguidArray.Length; i++)
            {
                if (!StringUtil.IsNullOrZeroLengthString(lvguidArray[i]))
                {
                    lvvalstr = lvguidArray[i];
                    lvstr = com.drarono.util.SystemUtil.FindKeyValueCutNull("FileList", lvvalstr);
                    // GUIDs with no stored value, or with a value that does not split into exactly
                    // two parts, are skipped. A broken entry is added to none of the three lists,
                    // so it never shifts the parallel indexes.
                    if (!StringUtil.IsNullOrZeroLengthString(lvstr))
                    {
                        string[] lvarray;
                        lvarray = lvstr.Split(',');
                        if (lvarray.Length == 2)
                        {
                            WindowShowNameArrayList.Add(lvarray[0].Trim());
                            FileListArrayList.Add(lvarray[1].Trim());
                            lstFileList.Items.Add(lvarray[1].Trim());
                        }
                    }
                }
            }
        }

        private void Action1()
        {
            // Adds every MDI child of the main window that has a save file name, using its Title
            // as display name; with no main window set, nothing happens and the message is not
            // changed.
            if (FrmMain3 != null)
            {
                bool isAdd = false;
                frmDraroNoDataSheet2 fr;
                for (int i = 0; i < FrmMain3.MdiChildren.Length; i++)
                {
                    fr = (frmDraroNoDataSheet2)FrmMain3.MdiChildren[i];
                    if (fr != null && !StringUtil.IsNullOrZeroLengthString(fr.SaveFileNM))
                    {
                        isAdd = true;
                        AddFile(fr.Title, fr.SaveFileNM);
                    }
                }

                // The message reports whether at least one child was passed to AddFile; an
                // already-listed file also counts, since AddFile then refreshes its title.
                if (isAdd)
                {
                    lblMsg.Text = "使用中ファイルをリスト項目に追加しました。";
                }
                else
                {
                    lblMsg.Text = "";
                }
            }
        }

        private void btnCurrentFileAdd_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(1);
        }

        private void Action2()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // LastSelectedFolder is static, so the folder chosen in one dialog instance becomes
            // the starting folder of the next for the life of the process; until it is set, the
            // current directory is used.
            if(StringUtil.IsNullOrZeroLengthString(LastSelectedFolder))
            {
                ofd.InitialDirectory = Environment.CurrentDirectory;
            }
            else
            {
                ofd.InitialDirectory = LastSelectedFolder;
            }
            ofd.Filter = "DraroNo利用可能テキストファイル|*.sql;*.vb;*.cs;*.java;*.txt;*.js;*.bat;*.htm;*.html;*.inc;*.xml;*.php;*.c;*.cpp;*.rb|すべてのファイル(*.*)|*.*";
            ofd.Title = "ファイルを選択してください";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = true;

            // ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string[] lvfns = ofd.FileNames;
                for(int i=0; i < lvfns.Length; i++)
                {
                    // With several files selected, the folder of the last one is what remains in
                    // LastSelectedFolder.
                    LastSelectedFolder = System.IO.Path.GetDirectoryName(lvfns[i]);
                    // A chosen file takes its file name as display title, e.g. "a.sql" from
                    // "C:\work\a.sql".
                    AddFile(System.IO.Path.GetFileName(lvfns[i]), lvfns[i]);
                }
                lblMsg.Text = "リスト項目を追加しました。";
            }
        }

        private void btnFileAdd_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(2);
        }

        private void Action3()
        {
            // With a row selected, deletes it through DelFile, passing the row text, which is the
            // stored path.
            if (lstFileList.SelectedIndex < 0)
            {
                GCom.ShowInfoMessageBox("削除リスト項目を選択してください。");
                lblMsg.Text = "";
            }
            else
            {
                lblMsg.Text = "選択された項目を削除しました。";
                DelFile(lstFileList.SelectedItem.ToString());
            }
        }

        private void btnFileDelete_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(3);
        }

        private void Action4()
        {
            lblMsg.Text = "リスト項目をクリアしました。";
            ClearFile();
        }

        private void btnFileClear_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(4);
        }

        private void Action5()
        {
			// Closes with OKFlg set but does not set ReturnString, unlike the double-click path in
			// Action6.
			OKFlg = true;
			this.Close();
        }

        private void btnLoadFileList_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(5);
        }

        private void frmFileList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape closes without setting OKFlg.
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void Action6()
        {
            // Does nothing when no row is selected. Otherwise returns the path and, by the same
            // index in WindowShowNameArrayList, its title, or "無題" when that list is shorter.
            if (lstFileList.SelectedIndex > -1)
            {
                ReturnString = lstFileList.SelectedItem.ToString();
                if(lstFileList.SelectedIndex < WindowShowNameArrayList.Count)
                    ReturnString01 = WindowShowNameArrayList[lstFileList.SelectedIndex].ToString();
                else
                    ReturnString01 = "無題";
                OKFlg = true;
                this.Close();
            }
        }

        private void lstFileList_DoubleClick(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(6);
        }
	}
}
