/*
 * Shows a chosen folder's subfolders and files as a tree, reading each folder's contents only when
 * its node is first expanded. The user types a path or picks one in a folder dialog, and Action2
 * then rebuilds the tree from that root. Folder nodes keep their full path in Tag and get a
 * placeholder child so they show an expand mark, while file nodes have no Tag. The event handlers
 * pass 0, 1 or 2 to the base form's Gen_Act_Cmd, and these numbers line up with Action0 to
 * Action2.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DraroNo.common;
using com.drarono.util;

namespace DraroNo.form.ifunc
{
	/// <summary>
	/// フォルダツリー（手元機能）です。指定したフォルダの下のフォルダとファイルをツリーで表示します。
	/// 下位フォルダは開いた時に読み込みます。
	/// </summary>
	internal class frmFolderList : frmBaseForm
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.TreeView tvwFolder;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 未読込のフォルダに付ける仮ノードの文字列
		/// </summary>
		private const string DUMMY_NODE = "...";

		public frmFolderList()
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
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.pnlTop = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnShow = new System.Windows.Forms.Button();
			this.tvwFolder = new System.Windows.Forms.TreeView();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.txtFolder);
			this.pnlTop.Controls.Add(this.btnSelect);
			this.pnlTop.Controls.Add(this.btnShow);
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(464, 26);
			this.pnlTop.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "フォルダ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFolder
			// 
			this.txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFolder.Location = new System.Drawing.Point(58, 3);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(290, 19);
			this.txtFolder.TabIndex = 1;
			this.txtFolder.Text = "";
			this.txtFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFolder_KeyDown);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(352, 2);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(54, 21);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "選択";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnShow
			// 
			this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShow.Location = new System.Drawing.Point(408, 2);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(54, 21);
			this.btnShow.TabIndex = 3;
			this.btnShow.Text = "表示";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// tvwFolder
			// 
			this.tvwFolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwFolder.Location = new System.Drawing.Point(0, 26);
			this.tvwFolder.Name = "tvwFolder";
			this.tvwFolder.Size = new System.Drawing.Size(464, 360);
			this.tvwFolder.TabIndex = 1;
			this.tvwFolder.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwFolder_BeforeExpand);
			// 
			// frmFolderList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(464, 386);
			this.Controls.Add(this.tvwFolder);
			this.Controls.Add(this.pnlTop);
			this.KeyPreview = true;
			this.Name = "frmFolderList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "フォルダツリー";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFolderList_KeyDown);
			this.Load += new System.EventHandler(this.frmFolderList_Load);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示
		private void Action0()
		{
			this.tvwFolder.Nodes.Clear();
			this.txtFolder.Focus();
		}

		private void frmFolderList_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// フォルダを尋ねて、そのままツリーを表示する
		private void Action1()
		{
			FolderBrowserDialog f = new FolderBrowserDialog();
			f.Description = "フォルダを指定してください。";
			// The dialog starts at the typed path only when that path is an existing folder;
			// otherwise it opens at its default location.
			if (FileUtil.IsDirExist(this.txtFolder.Text.Trim()))
			{
				f.SelectedPath = this.txtFolder.Text.Trim();
			}
			f.ShowNewFolderButton = false;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				this.txtFolder.Text = f.SelectedPath;
				// Choosing a folder in the dialog rebuilds the tree at once, without pressing the
				// show button.
				this.Action2();
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// ツリー表示：指定フォルダを根にして、直下を読み込んで開く
		private void Action2()
		{
			string strFolder = this.txtFolder.Text.Trim();
			// The check runs before the tree is cleared, so a wrong path leaves the previous tree
			// on screen.
			if (!FileUtil.IsDirExist(strFolder))
			{
				GCom.ShowInfoMessageBox("指定されたフォルダは存在しません。");
				this.txtFolder.Focus();
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The finally block ends the update and restores the cursor even if building the
				// tree throws.
				this.tvwFolder.BeginUpdate();
				this.tvwFolder.Nodes.Clear();
				TreeNode root = new TreeNode(strFolder);
				// AddSubNodes reads the path from Tag, and BeforeExpand treats a non-null Tag as a
				// folder.
				root.Tag = strFolder;
				this.tvwFolder.Nodes.Add(root);
				this.AddSubNodes(root);
				// The root's children are already loaded and none is the placeholder, so this
				// expand does not reload them.
				root.Expand();
			}
			finally
			{
				this.tvwFolder.EndUpdate();
				this.Cursor = Cursors.Default;
			}
		}

		private void btnShow_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// フォルダノードの直下にフォルダ（名前順、仮ノード付き）、続いてファイル（名前順）を追加します。
		/// 読めないフォルダは「（アクセス不可）」と表示します。
		/// </summary>
		private void AddSubNodes(TreeNode pobjNode)
		{
			string strPath = pobjNode.Tag.ToString();
			// Clearing first removes the placeholder, so a loaded folder keeps only real entries.
			pobjNode.Nodes.Clear();
			try
			{
				ArrayList dirs = FileUtil.getSubDirectories(strPath);
				ArrayList files = FileUtil.getSubFiles(strPath);
				dirs.Sort();
				files.Sort();
				foreach (string d in dirs)
				{
					TreeNode node = new TreeNode(d);
					// The child's path is the parent's Tag joined with the child's name, so it can
					// be read when that child is expanded.
					node.Tag = Path.Combine(strPath, d);
					// The placeholder gives the node an expand mark until its real contents
					// replace it on first expand.
					node.Nodes.Add(DUMMY_NODE);
					pobjNode.Nodes.Add(node);
				}
				foreach (string f in files)
				{
					// File nodes get no Tag, so BeforeExpand never tries to load them.
					pobjNode.Nodes.Add(new TreeNode(f));
				}
			}
			catch
			{
				// On any failure, such as a folder that cannot be read, the node gets this single
				// child instead. Its text is not the placeholder, so later expands do not retry
				// the read.
				pobjNode.Nodes.Add(new TreeNode("（アクセス不可）"));
			}
		}

		private void tvwFolder_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// 仮ノードだけを持つフォルダは、開く時に初めて中身を読み込む
			if (e.Node.Tag != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == DUMMY_NODE)
			{
				this.AddSubNodes(e.Node);
			}
		}

		private void txtFolder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter in the path box shows the tree, the same as the show button.
				Gen_Act_Cmd(2);
			}
		}

		private void frmFolderList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview により、どのコントロールにフォーカスがあっても Esc で閉じる
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
