/*
 * A modal dialog for editing the "DataDic" entries, which it reads and writes through SystemUtil
 * key/value calls. The key "DataDicMenu" holds the entry names as one comma-separated string, and
 * each name is also a key whose value is that entry's text. ListDataDicToTreeView rebuilds the
 * tree from DataDicMenu; add, delete, delete-all, rename and sort each rewrite DataDicMenu and the
 * per-entry keys before calling it. Selecting a node first saves the editor text under the entry
 * named in lastNoteNM and then loads the new entry, so edits survive switching between entries. A
 * top menu built in SetupMenus works on the editor text: HTML encode/decode, space trimming and
 * placeholder insertion.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Web;    //HttpUtility

using com.drarono.util;
using com.drarono.server.config;
using com.drarono.server.monitor;

namespace DraroNo
{
	/// <summary>
	/// frmDataDicTool の概要の説明です。
	/// </summary>
	internal class frmDataDicTool2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in SetupMenus and added to Controls there, not by the designer code.
		/// </summary>
		private Crownwood.Magic.Menus.MenuControl _topMenu = null;

        #region IDE で生成されたコード
		private System.Windows.Forms.TreeView trvDataDicNM;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAddDicDataColumn;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ContextMenu ctxRename;
		private System.Windows.Forms.MenuItem mnuReanme;
		private System.Windows.Forms.Button btnAllDelete;
        private ICSharpCode.TextEditor.TextEditorControl txtContent;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuSort;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

		/// <summary>
		/// SetupMenus runs after InitializeComponent, so the menu control is added to Controls
		/// after the designer-created panels.
		/// </summary>
		public frmDataDicTool2()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            SetupMenus();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose (disposing true), not
			// from the finalizer path.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDataDicTool2));
            this.trvDataDicNM = new System.Windows.Forms.TreeView();
            this.ctxRename = new System.Windows.Forms.ContextMenu();
            this.mnuReanme = new System.Windows.Forms.MenuItem();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAddDicDataColumn = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnAllDelete = new System.Windows.Forms.Button();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtContent = new ICSharpCode.TextEditor.TextEditorControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuSort = new System.Windows.Forms.MenuItem();
            this.pnlBottom.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvDataDicNM
            // 
            this.trvDataDicNM.ContextMenu = this.ctxRename;
            this.trvDataDicNM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDataDicNM.HideSelection = false;
            this.trvDataDicNM.ImageIndex = -1;
            this.trvDataDicNM.Location = new System.Drawing.Point(0, 0);
            this.trvDataDicNM.Name = "trvDataDicNM";
            this.trvDataDicNM.SelectedImageIndex = -1;
            this.trvDataDicNM.Size = new System.Drawing.Size(200, 560);
            this.trvDataDicNM.TabIndex = 0;
            this.trvDataDicNM.Click += new System.EventHandler(this.trvDataDicNM_Click);
            this.trvDataDicNM.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDataDicNM_AfterSelect);
            // 
            // ctxRename
            // 
            this.ctxRename.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuReanme,
            this.menuItem1,
            this.mnuSort});
            // 
            // mnuReanme
            // 
            this.mnuReanme.Index = 0;
            this.mnuReanme.Text = "名称変更(&R)";
            this.mnuReanme.Click += new System.EventHandler(this.mnuReanme_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(8, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 32);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(88, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(72, 32);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(712, 4);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(72, 32);
            this.btnQuit.TabIndex = 5;
            this.btnQuit.Text = "閉じる";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(632, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "確定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAddDicDataColumn
            // 
            this.btnAddDicDataColumn.Location = new System.Drawing.Point(552, 4);
            this.btnAddDicDataColumn.Name = "btnAddDicDataColumn";
            this.btnAddDicDataColumn.Size = new System.Drawing.Size(72, 32);
            this.btnAddDicDataColumn.TabIndex = 6;
            this.btnAddDicDataColumn.Text = "列追加";
            this.btnAddDicDataColumn.Click += new System.EventHandler(this.btnAddDicDataColumn_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAllDelete);
            this.pnlBottom.Controls.Add(this.btnDel);
            this.pnlBottom.Controls.Add(this.btnAdd);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnAddDicDataColumn);
            this.pnlBottom.Controls.Add(this.btnQuit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 560);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(800, 40);
            this.pnlBottom.TabIndex = 7;
            // 
            // btnAllDelete
            // 
            this.btnAllDelete.Location = new System.Drawing.Point(168, 4);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new System.Drawing.Size(72, 32);
            this.btnAllDelete.TabIndex = 7;
            this.btnAllDelete.Text = "全削除";
            this.btnAllDelete.Click += new System.EventHandler(this.btnAllDelete_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.trvDataDicNM);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(200, 560);
            this.pnlLeft.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtContent);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(203, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(597, 560);
            this.panel1.TabIndex = 9;
            // 
            // txtContent
            // 
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Encoding = ((System.Text.Encoding)(resources.GetObject("txtContent.Encoding")));
            this.txtContent.Location = new System.Drawing.Point(0, 0);
            this.txtContent.Name = "txtContent";
            this.txtContent.SelectedText = "";
            this.txtContent.ShowEOLMarkers = true;
            this.txtContent.ShowSpaces = true;
            this.txtContent.ShowTabs = true;
            this.txtContent.ShowVRuler = true;
            this.txtContent.Size = new System.Drawing.Size(595, 558);
            this.txtContent.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 560);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // mnuSort
            // 
            this.mnuSort.Index = 2;
            this.mnuSort.Text = "表示名称をソートする(&S)";
            this.mnuSort.Click += new System.EventHandler(this.mnuSort_Click);
            // 
            // frmDataDicTool2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmDataDicTool2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "データ辞書ツール";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataDicTool2_KeyDown);
            this.Load += new System.EventHandler(this.frmDataDicTool2_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The editor is prepared before the list is filled, because filling the list selects the
		/// first node and AfterSelect then loads that entry's text into the editor.
		/// </summary>
		private void frmDataDicTool2_Load(object sender, System.EventArgs e)
		{
            GCom.InitSyntaxHighlightingTextBox(this.txtContent);

			this.ListDataDicToTreeView();
		}

		/// <summary>
		/// データ辞書情報の取得
		/// </summary>
		/// <returns></returns>
		private void ListDataDicToTreeView()
		{
			//データ辞書ツール表示
			this.trvDataDicNM.Nodes.Clear();

			// The monitor is used only to check that a "DataDic" section exists; the names
			// themselves come from SystemUtil.
			com.drarono.server.monitor.CustomXMLMonitor xmon = new com.drarono.server.monitor.CustomXMLMonitor();
			com.drarono.server.config.CustomSection cs = null;
			
			cs = (com.drarono.server.config.CustomSection)xmon.Sectiones["DataDic"];
			if( cs != null)
			{
                //---------------------------------------------------
                //DataDicMenuを参照します。
                //---------------------------------------------------
                string sVal = SystemUtil.FindKeyValueCutNull("DataDic","DataDicMenu");
                // A null or empty DataDicMenu leaves the tree empty.
                if (!StringUtil.IsNullOrZeroLengthString(sVal) )
                {
                    char[] split = {','};
                    // Each segment is trimmed before it becomes a node, e.g. "A, B,C" gives nodes
                    // "A", "B", "C". Repeated names give repeated nodes.
                    string[] ary = sVal.Split(split);
                    if (ary.Length>0)
                    {
                        for (int i=0; i < ary.Length ; i++)
                        {
                            trvDataDicNM.Nodes.Add(ary[i].Trim());
                        }
                    }
                }
			}

            // Selecting node 0 raises AfterSelect, which saves the previous entry and loads this
            // one.
            SetTreeViewDefaultFocus();
		}

        /// <summary>
        /// ツリービューの最初のノードにフォーカスを当てます。
        /// </summary>
        private void SetTreeViewDefaultFocus()
        {
            // With no nodes there is nothing to select, and the tree only takes focus.
            if (this.trvDataDicNM.Nodes.Count > 0)
            {
                this.trvDataDicNM.SelectedNode = this.trvDataDicNM.Nodes[0];
            }
            this.trvDataDicNM.Focus();
        }
		/// <summary>
		/// Adds a new entry. The name dialog's RET_NM being null or empty means nothing is added.
		/// Otherwise a header template is stored as the entry's text, the name is appended to
		/// DataDicMenu, the tree is rebuilt and the new node is selected.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            frmDataDicNMAdd f = new frmDataDicNMAdd();
            f.ShowDialog();
            

            if (!StringUtil.IsNullOrZeroLengthString(f.RET_NM))
            {
				StringBuilder tmpBuilder = new StringBuilder();
				// The template's lines all begin with "--" and are separated with CRLF, which
				// becomes the new entry's initial text in the editor.
				tmpBuilder.Append("------------------------------------------------------------\r\n");
				tmpBuilder.Append("-- 名　　称：" + f.RET_NM + "\r\n");
				tmpBuilder.Append("-- 機能説明：\r\n");
				tmpBuilder.Append("-- 入力書式：\r\n");
				tmpBuilder.Append("-- XXX,XXX,XXX\r\n");
				tmpBuilder.Append("------------------------------------------------------------\r\n");

				SystemUtil.AddKeyValue("DataDic",f.RET_NM,tmpBuilder.ToString());

                //データ辞書辞書名
				if (StringUtil.IsNullOrZeroLengthString(SystemUtil.FindKeyValueCutNull("DataDic","DataDicMenu")))
				{
					// With an empty list the name is stored alone, so no leading comma appears: ""
					// becomes "X", while "A,B" becomes "A,B,X" in the branch below.
					SystemUtil.SetKeyValue("DataDic","DataDicMenu",SystemUtil.FindKeyValueCutNull("DataDic","DataDicMenu") + "" + f.RET_NM);
				}
				else
				{
					SystemUtil.SetKeyValue("DataDic","DataDicMenu",SystemUtil.FindKeyValueCutNull("DataDic","DataDicMenu") 
                        + "," + f.RET_NM);
				}


				//データ辞書ツール更新
                ListDataDicToTreeView();

                //--------------------------
                //最終ノードへ
                //--------------------------
                try
                {
                    if (this.trvDataDicNM.Nodes.Count>0)
                    {
                        this.trvDataDicNM.SelectedNode = this.trvDataDicNM.Nodes[this.trvDataDicNM.Nodes.Count - 1];
                    }
                }
                catch { }
			}
		}

		/// <summary>
		/// Deletes the selected entry after confirmation: its key is removed and DataDicMenu is
		/// rewritten without that name.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if (this.trvDataDicNM.SelectedNode != null)
			{
				if (!StringUtil.IsNullOrZeroLengthString(this.trvDataDicNM.SelectedNode.Text))
				{
					DialogResult dr=MessageBox.Show("本当に削除します？","削除確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
					{
						// Clears the editor so the deleted entry's text is no longer shown.
						this.txtContent.Text="";
						SystemUtil.DelKeyValue("DataDic",this.trvDataDicNM.SelectedNode.Text);

						string addStr = "";

                        //データ辞書辞書名
						string sVal = SystemUtil.FindKeyValueCutNull("DataDic","DataDicMenu");
						if (!StringUtil.IsNullOrZeroLengthString(sVal))
						{
                            char[] split = { ',' };
                            string[] ary = sVal.Split(split);
                            //文字列が空ではない場合は処理を行う

							if (ary.Length>0)
							{
								// isFirstFlg keeps the rebuilt list free of a leading comma.
								bool isFirstFlg=true;
								for (int i=0; i < ary.Length ; i++)
								{
									// Every segment whose trimmed text equals the selected name is
									// dropped, so duplicates go too. Kept names are trimmed, e.g.
									// deleting "B" from "A, B,C" leaves "A,C".
									if (ary[i].Trim() != trvDataDicNM.SelectedNode.Text)
									{
										if (isFirstFlg)
										{
											addStr = ary[i].Trim();
											isFirstFlg = false;
										}
										else
										{
											addStr = addStr +  "," + ary[i].Trim();
										}
									}
								}
								// If every name was removed, DataDicMenu is set to an empty
								// string.
								SystemUtil.SetKeyValue("DataDic","DataDicMenu",addStr);
							}
						}

						//データ辞書の更新
						this.ListDataDicToTreeView();
					}
				}
			}
		}

		/// <summary>
		/// Only the currently selected entry is saved here. Entries edited earlier were already
		/// written back by AfterSelect when the selection moved away from them.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            if (this.trvDataDicNM.SelectedNode != null)
            {
                if (!StringUtil.IsNullOrZeroLengthString(this.trvDataDicNM.SelectedNode.Text))
                {
                    SystemUtil.SetKeyValue("DataDic", this.trvDataDicNM.SelectedNode.Text , this.txtContent.Text);
                }
            }

			this.Close();
		}

		/// <summary>
		/// Closes without writing the editor text of the current entry.
		/// </summary>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Name of the entry whose text is in the editor; empty until the first selection.
		/// AfterSelect uses it to know where to save before loading another entry.
		/// </summary>
		private string lastNoteNM="";

		private void trvDataDicNM_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Saving must come before loading. Reversed, the editor text would be replaced first and
		/// the previous entry's unsaved edits would be lost.
		/// </summary>
		private void trvDataDicNM_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//-----------------------------
			//すでにあるものの場合は、バックアップする。
			//-----------------------------
			if (!StringUtil.IsNullOrZeroLengthString(this.lastNoteNM))
			{
				com.drarono.server.monitor.CustomXMLMonitor xmon = new com.drarono.server.monitor.CustomXMLMonitor();
				com.drarono.server.config.CustomSection cs = null;
			
				cs = (com.drarono.server.config.CustomSection)xmon.Sectiones["DataDic"];
                // The text is written back only if the section still has a key with that name, so
                // a name that is no longer stored is not created again here.
                if (cs != null && cs.Section.ContainsKey(this.lastNoteNM))
				{
					SystemUtil.SetKeyValue("DataDic",this.lastNoteNM, this.txtContent.Text);  
				}
			}

			string str = "";
			str = SystemUtil.FindKeyValueCutNull("DataDic",this.trvDataDicNM.SelectedNode.Text);

			this.txtContent.Text = str;
			// From now on, the editor text belongs to this entry.
			this.lastNoteNM = this.trvDataDicNM.SelectedNode.Text;
		}

        /// <summary>
        /// Appends the column dialog's InputtedContent to the editor text through
        /// StringUtil.CombinString, with "," as the separator when IsKonmaAdd is set and ""
        /// otherwise. A null or empty result leaves the text unchanged.
        /// </summary>
        private void btnAddDicDataColumn_Click(object sender, System.EventArgs e)
        {
            frmDataDicColumnAdd f = new frmDataDicColumnAdd();
            f.ShowDialog();

            if (!StringUtil.IsNullOrZeroLengthString(f.InputtedContent))
            {
                if (f.IsKonmaAdd)
                {
                    //--------
                    //comma
                    //--------
                    this.txtContent.Text = StringUtil.CombinString(this.txtContent.Text, f.InputtedContent, ",");
                }
                else
                {
                    //--------
                    //ryogawa
                    //--------
                    this.txtContent.Text = StringUtil.CombinString(this.txtContent.Text, f.InputtedContent, "");
                }
            }
            // Focus returns to the editor even when the dialog added nothing.
            this.txtContent.Focus();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form receives these keys before the
        /// focused control. Escape closes without saving the current entry, the same as btnQuit.
        /// </summary>
        private void frmDataDicTool2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }

            //Controlキーが押されているか調べる
            if (e.Control && e.KeyCode == Keys.A ) //Control+A
            {
                // Reuses the Add button's handler, which does not read its arguments, so null is
                // passed for both.
                this.btnAdd_Click(null, null);
            }


        }

        /// <summary>
        /// Enforces a 640x480 minimum size and keeps three buttons aligned to the right edge, 80
        /// pixels apart (72 wide plus an 8 pixel gap). At Width 800 this gives 552, 632 and 712,
        /// the positions set in InitializeComponent.
        /// </summary>
        private void txtContent_Resize(object sender, System.EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (this.Width < 640)
                {
                    this.Width = 640;
                }
                this.btnAddDicDataColumn.Left = this.Width -248;
                this.btnOK.Left = this.Width - 168;
                this.btnQuit.Left = this.Width - 88;


                if (this.Height < 480)
                {
                    this.Height = 480;
                }

            }

        }      

        /// <summary>
        /// Renames the selected entry. The rename dialog is pre-filled with the current name, and
        /// its DNSName is taken as the new name when not empty.
        /// </summary>
        private void mnuReanme_Click(object sender, System.EventArgs e)
        {
            if (this.trvDataDicNM.SelectedNode == null)
            {
                MessageBox.Show("選択ノードがありません。", "処理停止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frmDBDNSRename f = new frmDBDNSRename();
            f.DNSName = trvDataDicNM.SelectedNode.Text;
            f.DBType = "DataDic";
            f.ShowDialog();
            
            if (!StringUtil.IsNullOrZeroLengthString(f.DNSName))
            {
                //データ辞書辞書名
                string sVal = SystemUtil.FindKeyValueCutNull("DataDic", "DataDicMenu");
                char[] split = { ',' };
                // Entries that do not match keep their original spacing, because only the
                // comparison trims. Renaming "B" to "X" in "A, B" gives "A,X"; renaming "A"
                // instead gives "X, B".
                string[] ary = sVal.Split(split);

                sVal = "";
                for (int i=0 ;i < ary.Length ; i++)
                {
                    if (ary[i].Trim()==trvDataDicNM.SelectedNode.Text)
                    {
                        ary[i] = f.DNSName;
                    }

                    if (i==0)
                    {
                        sVal += ary[i];
                    }
                    else
                    {   
                        sVal = sVal + "," + ary[i];
                    }
                }

                SystemUtil.SetKeyValue("DataDic", "DataDicMenu",sVal);
                // The old key name is read from the node text, so this call must come before the
                // node is relabelled.
                SystemUtil.RenameKeyName("DataDic", trvDataDicNM.SelectedNode.Text, f.DNSName);

                trvDataDicNM.SelectedNode.Text = f.DNSName;
                // Keeps the next AfterSelect saving the editor text under the new name rather than
                // the old one.
                this.lastNoteNM = this.trvDataDicNM.SelectedNode.Text;
            }
        
        
        }

        /// <summary>
        /// After confirmation, removes the key of each listed entry, empties DataDicMenu and
        /// rebuilds what is then an empty tree.
        /// </summary>
        private void btnAllDelete_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = MessageBox.Show("本当にデータ辞書を全部削除します？", "全削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                this.txtContent.Text = "";


                //データ辞書辞書名
                string sVal = SystemUtil.FindKeyValueCutNull("DataDic", "DataDicMenu");
                if (!StringUtil.IsNullOrZeroLengthString(sVal))
                {
                    char[] split = { ',' };
                    string[] ary = sVal.Split(split);
                    //文字列が空ではない場合は処理を行う

                    if (ary.Length > 0)
                    {
                        for (int i = 0; i < ary.Length; i++)
                        {
                            // Each segment is passed as it was split, without trimming.
                            SystemUtil.DelKeyValue("DataDic", ary[i]);
                        }
                        SystemUtil.SetKeyValue("DataDic", "DataDicMenu", "");//空に
                    }
                }
                


                //データ辞書の更新
                this.ListDataDicToTreeView();                

            }
        }

        /// <summary>
        /// 表示名に使われているデータ辞書名をソートしてデータ辞書のデータベースを更新する
        /// </summary>
        private void mnuSort_Click(object sender, System.EventArgs e)
        {
            // Collects the displayed names rather than re-reading DataDicMenu, so the order
            // written back is built from exactly what the tree shows.
            ArrayList arrSort = new ArrayList();
            for (int i = 0; i < trvDataDicNM.Nodes.Count; i++)
            {
                TreeNode tn = trvDataDicNM.Nodes[i];
                arrSort.Add(tn.Text);
            }
            // ArrayList.Sort uses the default comparer, which for strings is the culture-sensitive
            // string comparison.
            arrSort.Sort();

            StringBuilder sValue = new StringBuilder();

            for (int i = 0; i < arrSort.Count; i++)
            {

                if (i == 0)
                {
                    sValue.Append(arrSort[i].ToString());
                }
                else
                {
                    sValue.Append("," + arrSort[i].ToString());
                }
            }

            // Only the order in DataDicMenu changes; the entry keys and their texts are untouched.
            SystemUtil.SetKeyValue("DataDic", "DataDicMenu", sValue.ToString());

            // The rebuild selects the first name in the new sorted order.
            ListDataDicToTreeView();
        }

        #region メニュー用 [Menu For Menu]
        /// <summary>
        /// メニューをセットアップします。
        /// </summary>
        protected void SetupMenus()
        {
            // A single top-level command holds the data dictionary tools; the menu is docked at
            // the top of the form.
            this._topMenu = new Crownwood.Magic.Menus.MenuControl();

            Crownwood.Magic.Menus.MenuCommand mcTop01 = new Crownwood.Magic.Menus.MenuCommand("データ辞書(&P)");
            this._topMenu.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mcTop01 });
            CreateDataDicToolMenu(mcTop01);

            this._topMenu.Dock = System.Windows.Forms.DockStyle.Top;
            // Both handlers have empty bodies.
            this._topMenu.Selected +=new Crownwood.Magic.Menus.CommandHandler(this.TopMenu_OnSelected);
            this._topMenu.Deselected += new Crownwood.Magic.Menus.CommandHandler(this.TopMenu_OnDeselected);

            this.Controls.Add(this._topMenu);
        }

        /// <summary>
        /// selectedのイベント用
        /// </summary>
        /// <param name="mc"></param>
        protected void TopMenu_OnSelected(Crownwood.Magic.Menus.MenuCommand mc)
        {
        }
        
        /// <summary>
        /// Deselectedのイベント用
        /// </summary>
        /// <param name="mc"></param>
        protected void TopMenu_OnDeselected(Crownwood.Magic.Menus.MenuCommand mc)
        {
        }


        #region データ辞書ツール用　　もちろん共通---------------------------------------------------

         /// <summary>
         /// データ辞書ツール用
         /// </summary>
        protected void CreateDataDicToolMenu(Crownwood.Magic.Menus.MenuCommand mc)
        {
            // The menu shows encode, decode, line-space trimming, a separator and ten
            // placeholders. The remaining commands created below are not added to it.
            Crownwood.Magic.Menus.MenuCommand mnuSepa01 = new Crownwood.Magic.Menus.MenuCommand("-");
            Crownwood.Magic.Menus.MenuCommand mnuSeparator = new Crownwood.Magic.Menus.MenuCommand("分割符号(&S)", Shortcut.CtrlE, new EventHandler(this.mnuSeparator_Click));
            Crownwood.Magic.Menus.MenuCommand mnuEncode = new Crownwood.Magic.Menus.MenuCommand("インコード(&E)", Shortcut.CtrlE, new EventHandler(this.mnuEncode_Click));
            Crownwood.Magic.Menus.MenuCommand mnuDecode = new Crownwood.Magic.Menus.MenuCommand("ディコード(&D)", Shortcut.CtrlD, new EventHandler(this.mnuDecode_Click));

            // Ctrl+1 to Ctrl+9 map to #PARAM01# to #PARAM09#, and Ctrl+0 maps to #PARAM10#. Every
            // placeholder goes to mnuPARAM00_Click, which inserts the command's own text.
            Crownwood.Magic.Menus.MenuCommand mnuParam01 = new Crownwood.Magic.Menus.MenuCommand("#PARAM01#", Shortcut.Ctrl1, new EventHandler(this.mnuPARAM00_Click)); //CTRL+0～9
            Crownwood.Magic.Menus.MenuCommand mnuParam02 = new Crownwood.Magic.Menus.MenuCommand("#PARAM02#", Shortcut.Ctrl2, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam03 = new Crownwood.Magic.Menus.MenuCommand("#PARAM03#", Shortcut.Ctrl3, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam04 = new Crownwood.Magic.Menus.MenuCommand("#PARAM04#", Shortcut.Ctrl4, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam05 = new Crownwood.Magic.Menus.MenuCommand("#PARAM05#", Shortcut.Ctrl5, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam06 = new Crownwood.Magic.Menus.MenuCommand("#PARAM06#", Shortcut.Ctrl6, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam07 = new Crownwood.Magic.Menus.MenuCommand("#PARAM07#", Shortcut.Ctrl7, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam08 = new Crownwood.Magic.Menus.MenuCommand("#PARAM08#", Shortcut.Ctrl8, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam09 = new Crownwood.Magic.Menus.MenuCommand("#PARAM09#", Shortcut.Ctrl9, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuParam10 = new Crownwood.Magic.Menus.MenuCommand("#PARAM10#", Shortcut.Ctrl0, new EventHandler(this.mnuPARAM00_Click));

            Crownwood.Magic.Menus.MenuCommand mnuDate = new Crownwood.Magic.Menus.MenuCommand("#DATE#",     Shortcut.CtrlShiftD, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuTime = new Crownwood.Magic.Menus.MenuCommand("#TIME#",     Shortcut.CtrlShiftT, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuDateTime = new Crownwood.Magic.Menus.MenuCommand("#DATETIME#", Shortcut.CtrlShiftE, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuNumber = new Crownwood.Magic.Menus.MenuCommand("#NUMBER#", Shortcut.CtrlShiftN, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuRightSpace = new Crownwood.Magic.Menus.MenuCommand("#RIGHTSPACE#", Shortcut.CtrlShiftR, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuLeftSpace = new Crownwood.Magic.Menus.MenuCommand("#LEFTSPACE#", Shortcut.CtrlShiftL, new EventHandler(this.mnuPARAM00_Click));
            Crownwood.Magic.Menus.MenuCommand mnuCutLineSpace = new Crownwood.Magic.Menus.MenuCommand("両側スペース削除(&L)", Shortcut.CtrlL, new EventHandler(this.mnuCutLineSpace_Click));
            mc.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[] { mnuEncode ,mnuDecode ,mnuCutLineSpace
                                                                             , mnuSepa01
                                                                             , mnuParam01
                                                                             , mnuParam02
                                                                             , mnuParam03
                                                                             , mnuParam04
                                                                             , mnuParam05
                                                                             , mnuParam06
                                                                             , mnuParam07
                                                                             , mnuParam08
                                                                             , mnuParam09
                                                                             , mnuParam10
            });
        }

        /// <summary>
        /// 分割符号追加チェック時
        /// </summary>
        private void mnuSeparator_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally and nothing is read back from it.
            frmSeparator f = new frmSeparator();
            f.ShowDialog();
        }

        /// <summary>
        /// Acts on the whole editor text, not on the selection. mnuDecode_Click reverses it.
        /// </summary>
        private void mnuEncode_Click(object sender, EventArgs e)
        {
            // The whole editor text is HTML-encoded. Running this twice encodes it twice, e.g. "&"
            // becomes "&amp;" and then "&amp;amp;".
            this.txtContent.Text = System.Web.HttpUtility.HtmlEncode(this.txtContent.Text);
        }

        /// <summary>
        /// Replaces the whole editor text with the result of GCom.CutRyogawaSpace.
        /// </summary>
        private void mnuCutLineSpace_Click(object sender, EventArgs e)
        {
            //---行頭と行末のスペースを削除する
            this.txtContent.Text = GCom.CutRyogawaSpace(this.txtContent.Text);            
        }

        /// <summary>
        /// HTML entities in the whole text are turned back into characters, e.g.
        /// "&amp;lt;b&amp;gt;" becomes "&lt;b&gt;".
        /// </summary>
        private void mnuDecode_Click(object sender, EventArgs e)
        {
            this.txtContent.Text = System.Web.HttpUtility.HtmlDecode(this.txtContent.Text);
        }


        /// <summary>
        /// The menu command's own text is assigned to the editor's SelectedText. The two space
        /// placeholders get "[, 10]" appended, e.g. "#LEFTSPACE#[, 10]"; any other command inserts
        /// its text as it is.
        /// </summary>
        private void mnuPARAM00_Click(object sender, EventArgs e)
        {
            switch (((Crownwood.Magic.Menus.MenuCommand)sender).Text)
            {
                case "#RIGHTSPACE#" :
                case "#LEFTSPACE#" :
                    txtContent.SelectedText = ((Crownwood.Magic.Menus.MenuCommand)sender).Text + "[, 10]";
                    break;
                default :
                    txtContent.SelectedText = ((Crownwood.Magic.Menus.MenuCommand)sender).Text;
                    break;
            }
        }



        #endregion
        #endregion
	}
}
