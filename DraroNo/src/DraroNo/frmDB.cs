/*
 * Lets the user pick a database type, lists the saved connection entries for that type in a tree,
 * shows the selected entry's connection string one part per line, and on 決定 tests the string
 * before storing it in GVals and writing it back under the selected entry. The type is read from a
 * config section named after the combo text when the tree is listed, and the connection strings
 * are read, added, deleted and renamed through SystemUtil keyed by the trimmed type text and the
 * node text. Every reload of the tree clears the text box and reselects a node by GVals.DNSIndex.
 * Selecting a node triggers AfterSelect, which fills the text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DraroNo;
using DraroNo.common;

using com.drarono.util;
using com.drarono.server.config;
using com.drarono.server.monitor;

namespace DraroNo
{
    /// <summary>
    /// frmDB の概要の説明です。
    /// </summary>
    internal class frmDB : frmBaseForm
	{
		/// <summary>
		/// The selected item text is used as the config section name and as the SystemUtil group
		/// key, so it must match the strings added in frmDB_Load.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbDB;
		private System.Windows.Forms.TextBox txtDBString;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.StatusBar stbInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds one root node per saved entry; each node's Text is the entry name, and its index
		/// is what gets stored in GVals.DNSIndex.
		/// </summary>
		private System.Windows.Forms.TreeView trvDNS;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ContextMenu ctxDNSRename;
		private System.Windows.Forms.MenuItem mnuDSNRename;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlDB;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public frmDB()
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
			if (disposing)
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
            this.cmbDB = new System.Windows.Forms.ComboBox();
            this.txtDBString = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.stbInfo = new System.Windows.Forms.StatusBar();
            this.trvDNS = new System.Windows.Forms.TreeView();
            this.ctxDNSRename = new System.Windows.Forms.ContextMenu();
            this.mnuDSNRename = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDB = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDB.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbDB
            // 
            this.cmbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDB.Location = new System.Drawing.Point(5, 25);
            this.cmbDB.Name = "cmbDB";
            this.cmbDB.Size = new System.Drawing.Size(519, 21);
            this.cmbDB.TabIndex = 0;
            this.cmbDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbDB_KeyDown);
            this.cmbDB.SelectedIndexChanged += new System.EventHandler(this.cmbDB_SelectedIndexChanged);
            // 
            // txtDBString
            // 
            this.txtDBString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDBString.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDBString.Location = new System.Drawing.Point(183, 0);
            this.txtDBString.Multiline = true;
            this.txtDBString.Name = "txtDBString";
            this.txtDBString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDBString.Size = new System.Drawing.Size(334, 188);
            this.txtDBString.TabIndex = 2;
            this.txtDBString.Text = "";
            this.txtDBString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDBString_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(348, 266);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "決定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(430, 266);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 24);
            this.btnQuit.TabIndex = 6;
            this.btnQuit.Text = "閉じる";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // stbInfo
            // 
            this.stbInfo.Location = new System.Drawing.Point(0, 293);
            this.stbInfo.Name = "stbInfo";
            this.stbInfo.Size = new System.Drawing.Size(526, 18);
            this.stbInfo.SizingGrip = false;
            this.stbInfo.TabIndex = 6;
            // 
            // trvDNS
            // 
            this.trvDNS.ContextMenu = this.ctxDNSRename;
            this.trvDNS.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvDNS.Font = new System.Drawing.Font("ＭＳ ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.trvDNS.HideSelection = false;
            this.trvDNS.ImageIndex = -1;
            this.trvDNS.Location = new System.Drawing.Point(0, 0);
            this.trvDNS.Name = "trvDNS";
            this.trvDNS.SelectedImageIndex = -1;
            this.trvDNS.Size = new System.Drawing.Size(180, 188);
            this.trvDNS.TabIndex = 1;
            this.trvDNS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvDNS_KeyDown);
            this.trvDNS.Click += new System.EventHandler(this.trvDNS_Click);
            this.trvDNS.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDNS_AfterSelect);
            // 
            // ctxDNSRename
            // 
            this.ctxDNSRename.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuDSNRename});
            // 
            // mnuDSNRename
            // 
            this.mnuDSNRename.Index = 0;
            this.mnuDSNRename.Text = "DSN名称変更";
            this.mnuDSNRename.Click += new System.EventHandler(this.mnuDSNRename_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "データベースタイプ：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 17);
            this.label2.TabIndex = 9;
            this.label2.Text = "DNS設定：";
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(112, 266);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(58, 24);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(38, 266);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.panel1.Location = new System.Drawing.Point(0, 292);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 1);
            this.panel1.TabIndex = 11;
            // 
            // pnlDB
            // 
            this.pnlDB.Controls.Add(this.txtDBString);
            this.pnlDB.Controls.Add(this.splitter1);
            this.pnlDB.Controls.Add(this.trvDNS);
            this.pnlDB.Location = new System.Drawing.Point(5, 74);
            this.pnlDB.Name = "pnlDB";
            this.pnlDB.Size = new System.Drawing.Size(517, 188);
            this.pnlDB.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(180, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 188);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // frmDB
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(526, 311);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDB);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.stbInfo);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbDB);
            this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DB設定";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDB_KeyDown);
            this.Load += new System.EventHandler(this.frmDB_Load);
            this.Activated += new System.EventHandler(this.frmDB_Activated);
            this.pnlDB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		// 閉じる
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

		// 決定
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Any exception thrown by the test or the saving steps below is handled by the catch,
			// which marks the setting invalid and lets the user edit again.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				txtDBString.ReadOnly = true;

                stbInfo.Text = "※接続中…";
                // Removes the line breaks added by SplitDBString, so the string that is tested and
                // stored is on one line: "a=1;\r\nb=2;\r\n" becomes "a=1;b=2;".
                txtDBString.Text = txtDBString.Text.Replace("\r\n", "");

				// Success means this call returns without throwing; none of the GVals values are
				// written unless it does.
				GCom.TestDBConnection(txtDBString.Text, cmbDB.SelectedItem.ToString());

				GVals.DBString = txtDBString.Text;
				GVals.DBType   = cmbDB.SelectedItem.ToString();
                GVals.DBIndex  = cmbDB.SelectedIndex;
                if (trvDNS.SelectedNode != null)
                {
                    GVals.DNSIndex = trvDNS.SelectedNode.Index;
                }
                GVals.IsDBValid = true;

                // Writes the tested string back over the selected entry's stored value; with no
                // node selected, nothing is written.
                if (trvDNS.SelectedNode != null)
                {
                    SystemUtil.SetKeyValue(cmbDB.SelectedItem.ToString().Trim(),
                                           trvDNS.SelectedNode.Text,
                                           txtDBString.Text);
                }

                // This flag is set only here, and frmDB_Load resets it to false. It is therefore
                // true only when this showing of the form ended with a successful test.
                GVals.DB_KAKUTEI_CLICK = true;

				this.Close();
			}
			catch
			{
				Cursor.Current = Cursors.Default;

				// データベース文字列整形
				SplitDBString(txtDBString.Text);

				// ReadOnly was set at the start of the handler; it is cleared here so the
				// reformatted string can be corrected.
				txtDBString.ReadOnly = false;
				GVals.IsDBValid = false;

                stbInfo.Text   = "※接続できません。";
                MessageBox.Show("データベースに接続できません。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}

		// ロードィ
		private void frmDB_Load(object sender, System.EventArgs e)
		{
			// These texts must match the case labels in cmbDB_SelectedIndexChanged and
			// ListDNSToTreeView, because any other text gives an empty tree.
			cmbDB.Items.Add("SQLServer");
			cmbDB.Items.Add("Oracle");
			cmbDB.Items.Add("ODBC");
			cmbDB.Items.Add("MySQL");
            cmbDB.Items.Add("PostgreSQL");
            cmbDB.Items.Add("AccessDB");
			// If this changes the selection it raises SelectedIndexChanged, which already lists
			// the tree, and the call below lists it again. An index outside 0..5 throws.
			cmbDB.SelectedIndex = GVals.DBIndex;

			GVals.DB_KAKUTEI_CLICK = false;

			ListDNSToTreeView();
		}

        /// <summary>
        /// Reselects the entry chosen last time by its index. For example, DNSIndex 3 with only two
        /// nodes falls back to node 0, and with no nodes nothing is selected. Selecting raises
        /// AfterSelect, which loads that entry's string.
        /// </summary>
        private void SetTreeViewDefaultFocus()
        {
            if (trvDNS.Nodes.Count > 0)
            {
                if (trvDNS.Nodes.Count > GVals.DNSIndex)
                {
                    trvDNS.SelectedNode = trvDNS.Nodes[GVals.DNSIndex];
                }
                else
                {
                    trvDNS.SelectedNode = trvDNS.Nodes[0];
                }
                trvDNS.Focus();
            }
        }

		// データベースタイプ選択
		private void cmbDB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// All six known types take the same reload; any other text leaves the tree as it is.
			switch (cmbDB.SelectedItem.ToString())
			{
				case "SQLServer":
					ListDNSToTreeView();
					break;
				case "Oracle":
					ListDNSToTreeView();
					break;
				case "ODBC":
					ListDNSToTreeView();
					break;
				case "MySQL":
					ListDNSToTreeView();
					break;
				case "PostgreSQL":
					ListDNSToTreeView();
					break;
                case "AccessDB":
                    ListDNSToTreeView();
                    break;
				default:
					break;
			}
		}

		/// <summary>
		/// DNS記憶XMLファイルリストアップ
		/// </summary>
		private void ListDNSToTreeView()
		{
			// XMLファイルのパス設定
			CustomXMLMonitor confInfo = new CustomXMLMonitor();
			CustomSection customInfo = null;

			// Each type maps to the section of the same name; for any other text customInfo stays
			// null and the tree ends up empty.
			switch (cmbDB.SelectedItem.ToString())
			{
				case "SQLServer":
					customInfo = (CustomSection)confInfo.Sectiones["SQLServer"];
					break;
				case "Oracle":
					customInfo = (CustomSection)confInfo.Sectiones["Oracle"];
					break;
				case "ODBC":
					customInfo = (CustomSection)confInfo.Sectiones["ODBC"];
					break;
				case "MySQL":
					customInfo = (CustomSection)confInfo.Sectiones["MySQL"];
					break;
				case "PostgreSQL":
					customInfo = (CustomSection)confInfo.Sectiones["PostgreSQL"];
					break;
                case "AccessDB":
                    customInfo = (CustomSection)confInfo.Sectiones["AccessDB"];
                    break;
				default:
					break;
			}

			// ツリービュークリアー
			trvDNS.Nodes.Clear();

			// DB設定文字列クリアー
			txtDBString.Text = "";

			if (customInfo != null)
			{
				// 接続環境リストアップ
				foreach (string key in customInfo.PropertyNames)
				{
					// Only the key names come from the section; the connection string for a key is
					// fetched through SystemUtil when the node is selected.
					TreeNode node = new TreeNode(key);
					trvDNS.Nodes.Add(node);
				}
			}

			// デフォルトフォーカスセット
            SetTreeViewDefaultFocus();
		}

		/// <summary>
		/// DB入力データ整理
		/// </summary>
		/// <param name="dbstring"></param>
		private void SplitDBString(string dbstring)
		{
            // Puts each non-empty ';'-separated part on its own trimmed line. For example, "a=1;
            // b=2;" gives "a=1;\r\nb=2;\r\n", because the empty part after the final ';' is
            // skipped.
            char[] splitCh = new char[]{';'};

			// データベース文字列整形
			string[] dbStrArr = dbstring.Split(splitCh);

			// txtDBStringクリアー
			txtDBString.Text = "";

			for(int i = 0; i < dbStrArr.Length; i++)
			{
                if (!StringUtil.IsNullOrZeroLengthString(dbStrArr[i]))
                {
                    txtDBString.Text += dbStrArr[i].Trim() + ";\r\n";
                }
			}
		}

		// Enter処理
		private void frmDB_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// btnOk_Click reads neither of its arguments, so nulls are fine here.
				btnOk_Click(null, null);
			}
		}

		// cmbDB_Enter処理
		private void cmbDB_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				btnOk_Click(null, null);
			}
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape closes without testing or saving, so GVals keeps its earlier values.
                this.Close();
            }
		}

		// trvDNS_KeyDown処理
		private void trvDNS_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				btnOk_Click(null, null);
			}
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
		}

		// trvDNS_Click
		private void trvDNS_Click(object sender, System.EventArgs e)
		{
		}

		// ツリー選択値インデックス変更
        private void trvDNS_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string csStr = "";

            // Loads the stored string for this type and entry name and shows it split into lines.
            csStr = SystemUtil.FindKeyValueCutNull(cmbDB.SelectedItem.ToString().Trim(), trvDNS.SelectedNode.Text);

            SplitDBString(csStr);
        }

		// DNS追加ボタン
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			frmDNS frm = new frmDNS();
			frm.DBType = cmbDB.SelectedItem.ToString();
			frm.ShowDialog();

			// The entry is stored and the tree reloaded only when frmDNS returns both a name and
			// content. The reload also clears the text box and reselects a node by DNSIndex.
			if (!StringUtil.IsNullOrZeroLengthString(frm.RET_DNSNM) &&
				!StringUtil.IsNullOrZeroLengthString(frm.RET_DNSContent))
			{
                SystemUtil.AddKeyValue(cmbDB.SelectedItem.ToString().Trim(), frm.RET_DNSNM, frm.RET_DNSContent);
				ListDNSToTreeView();
			}
		}

		// DNS削除ボタン
		private void btnDel_Click(object sender, System.EventArgs e)
		{
            if (trvDNS.SelectedNode == null)
            {
                return;
            }

            if (MessageBox.Show("本当に削除します？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SystemUtil.DelKeyValue(cmbDB.SelectedItem.ToString().Trim(), trvDNS.SelectedNode.Text);
                // Reloading rebuilds the tree from the config section, so node indexes can shift
                // after a delete.
                ListDNSToTreeView();
            }
		}

		// FRAME AVITAVE
		private void frmDB_Activated(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Renames the selected entry through frmDBDNSRename; an empty DNSName after the dialog
        /// closes is treated as no rename.
        /// </summary>
        private void Action1()
        {
            if (trvDNS.SelectedNode == null)
            {
                MessageBox.Show("選択ノードがありません。", "処理停止", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // DSN名称変更対応
            frmDBDNSRename frm = new frmDBDNSRename();
            frm.DNSName = trvDNS.SelectedNode.Text;
            frm.DBType = cmbDB.SelectedItem.ToString().Trim();
            frm.ShowDialog();

            if (!StringUtil.IsNullOrZeroLengthString(frm.DNSName))
            {
                // Renames the stored key first, then updates the node text in place, so the node
                // keeps its position and no reload happens.
                SystemUtil.RenameKeyName(cmbDB.SelectedItem.ToString().Trim(), trvDNS.SelectedNode.Text, frm.DNSName);
                trvDNS.SelectedNode.Text = frm.DNSName;
            }
        }

        private void mnuDSNRename_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(1);
        }

        private void txtDBString_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Ctrl+A explicitly to select the whole string; other Ctrl combinations get no
            // handling here.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        txtDBString.SelectAll();
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
