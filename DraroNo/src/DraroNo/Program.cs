/*
 * Two dialogs over the current database connection. frmDBInfo lists object kinds in a tree, fills
 * a detail list for the selected kind, and opens a column dialog for a double-clicked table. It
 * routes all of these actions through Gen_Act_Cmd, which takes a mode number, and it reads
 * GVals.DBType to choose between GCom helpers and schema queries from the DB meta object. frmDNS
 * asks for a name and connection text for the DBType its caller sets, and prefills the text from
 * the matching GVals connection string. It rejects a name that SystemUtil.FindKeyValue already
 * finds for that type and hands the accepted pair back through public fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using MySql.Data.MySqlClient;
using Oracle.DataAccess.Client;

using com.drarono;
using com.drarono.util;
using component;
using component.dbmeta;

namespace DraroNo
{
	/// <summary>
	/// DB別情報表示
	/// </summary>
	internal class frmDBInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gen_Act_Cmd dispatches modes 1 and 2 on the text of this tree's root nodes, and mode 0
		/// clears the nodes added in InitializeComponent before it rebuilds them.
		/// </summary>
		private System.Windows.Forms.TreeView trvDBItems;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// Mode 1 fills this list through GCom.SetDataSetToListView, and mode 2 finds the table
		/// name in the selected row by matching the column header text.
		/// </summary>
		private System.Windows.Forms.ListView lsvItemDetail;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label lblWHERE;
		private System.Windows.Forms.TextBox txtWHERE;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pnlJyoken;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Button btnRunWhere;
		private System.Windows.Forms.ColumnHeader columnHeader0;
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// 初期化
		/// </summary>
		public frmDBInfo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds imageList1 because the list was created with it, so
			// it is disposed only on the disposing path, before the base form.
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
		/// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの
		/// 内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDBInfo));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
																													   "Item11",
																													   "Item12",
																													   "Item13"}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Item2");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Item3");
			this.trvDBItems = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlJyoken = new System.Windows.Forms.Panel();
			this.btnRunWhere = new System.Windows.Forms.Button();
			this.txtWHERE = new System.Windows.Forms.TextBox();
			this.lblWHERE = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.lsvItemDetail = new System.Windows.Forms.ListView();
			this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.pnlJyoken.SuspendLayout();
			this.SuspendLayout();
			// 
			// trvDBItems
			// 
			this.trvDBItems.Dock = System.Windows.Forms.DockStyle.Left;
			this.trvDBItems.HideSelection = false;
			this.trvDBItems.ImageList = this.imageList1;
			this.trvDBItems.ItemHeight = 24;
			this.trvDBItems.Location = new System.Drawing.Point(0, 0);
			this.trvDBItems.Name = "trvDBItems";
			this.trvDBItems.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				   new System.Windows.Forms.TreeNode("テーブル"),
																				   new System.Windows.Forms.TreeNode("ビュー"),
																				   new System.Windows.Forms.TreeNode("列")});
			this.trvDBItems.Size = new System.Drawing.Size(184, 573);
			this.trvDBItems.TabIndex = 0;
			this.trvDBItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDBItems_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(184, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 573);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlJyoken
			// 
			this.pnlJyoken.Controls.Add(this.btnRunWhere);
			this.pnlJyoken.Controls.Add(this.txtWHERE);
			this.pnlJyoken.Controls.Add(this.lblWHERE);
			this.pnlJyoken.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlJyoken.Location = new System.Drawing.Point(187, 0);
			this.pnlJyoken.Name = "pnlJyoken";
			this.pnlJyoken.Size = new System.Drawing.Size(605, 112);
			this.pnlJyoken.TabIndex = 3;
			// 
			// btnRunWhere
			// 
			this.btnRunWhere.Image = ((System.Drawing.Image)(resources.GetObject("btnRunWhere.Image")));
			this.btnRunWhere.Location = new System.Drawing.Point(0, 88);
			this.btnRunWhere.Name = "btnRunWhere";
			this.btnRunWhere.Size = new System.Drawing.Size(48, 23);
			this.btnRunWhere.TabIndex = 6;
			// 
			// txtWHERE
			// 
			this.txtWHERE.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWHERE.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtWHERE.Location = new System.Drawing.Point(48, 0);
			this.txtWHERE.Multiline = true;
			this.txtWHERE.Name = "txtWHERE";
			this.txtWHERE.Size = new System.Drawing.Size(557, 112);
			this.txtWHERE.TabIndex = 1;
			this.txtWHERE.Text = "";
			// 
			// lblWHERE
			// 
			this.lblWHERE.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblWHERE.Location = new System.Drawing.Point(0, 0);
			this.lblWHERE.Name = "lblWHERE";
			this.lblWHERE.Size = new System.Drawing.Size(48, 112);
			this.lblWHERE.TabIndex = 0;
			this.lblWHERE.Text = "\n条件文";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(187, 112);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(605, 3);
			this.splitter2.TabIndex = 4;
			this.splitter2.TabStop = false;
			// 
			// lsvItemDetail
			// 
			this.lsvItemDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader0,
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3,
																							this.columnHeader4,
																							this.columnHeader5,
																							this.columnHeader6,
																							this.columnHeader7});
			this.lsvItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lsvItemDetail.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lsvItemDetail.FullRowSelect = true;
			this.lsvItemDetail.HideSelection = false;
			this.lsvItemDetail.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																						  listViewItem1,
																						  listViewItem2,
																						  listViewItem3});
			this.lsvItemDetail.Location = new System.Drawing.Point(187, 115);
			this.lsvItemDetail.Name = "lsvItemDetail";
			this.lsvItemDetail.Size = new System.Drawing.Size(605, 458);
			this.lsvItemDetail.TabIndex = 5;
			this.lsvItemDetail.View = System.Windows.Forms.View.Details;
			this.lsvItemDetail.DoubleClick += new System.EventHandler(this.lsvItemDetail_DoubleClick);
			this.lsvItemDetail.SelectedIndexChanged += new System.EventHandler(this.lsvItemDetail_SelectedIndexChanged);
			// 
			// columnHeader0
			// 
			this.columnHeader0.Text = "No";
			this.columnHeader0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader0.Width = 30;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "オブジェクト名";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "所有者";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "タイプ";
			this.columnHeader3.Width = 120;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "状態";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "作成日付";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "更新日付";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "コメント";
			// 
			// frmDBInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.lsvItemDetail);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.pnlJyoken);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.trvDBItems);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "frmDBInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DB別情報";
			this.Load += new System.EventHandler(this.frmDBInfo_Load);
			this.pnlJyoken.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loading the form runs mode 0, which builds the tree and, by selecting the first node,
		/// also fills the list.
		/// </summary>
		private void frmDBInfo_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 0 builds the tree on load, 1 lists objects for the selected tree node, 2 opens the
		/// columns of the selected table.
		/// </summary>
		protected void Gen_Act_Cmd(int pintIndex)
		{
			// Each call gets its own DB meta object from the factory, so every selection or
			// double-click queries the database again and nothing is cached between modes.
			DBMeta gobjDBMeta = DBMetaFactory.GetDBMeta();
			ArrayList garyMeta = new ArrayList();
			
			try
			{
				// A mode other than 0, 1 or 2 matches no case and does nothing.
				switch(pintIndex)
				{
					case 0:
						// Mode 0 resets the window to 800 by 600 and hides the condition panel
						// each time it runs.
						this.Width=800;
						this.Height=600;
						this.pnlJyoken.Visible=false;
						//メタ情報処理==============================
						this.trvDBItems.Nodes.Clear();
						//テーブルなどのタイプ
						garyMeta=gobjDBMeta.GetShowItemList();
						// Each CTreeNode becomes a root node that uses its own normal and selected
						// image indices from imageList1.
						for(int i=0;i<garyMeta.Count;i++)
						{
							CTreeNode cTreeNode=(CTreeNode)garyMeta[i];
							this.trvDBItems.Nodes.Add(new TreeNode(cTreeNode.Name,cTreeNode.ImageIndex,cTreeNode.SelectedImageIndex));
						}
						// Selecting the first node raises AfterSelect, which runs mode 1 and fills
						// the list for it.
						if( this.trvDBItems.Nodes.Count > 0 )
						{
							this.trvDBItems.SelectedNode = this.trvDBItems.Nodes[0];
						}
						//Treeviewにフォーカスを移す
						this.trvDBItems.Focus();
						break;
					case 1:
						// Dispatch is on the node's display text, so these labels must match the
						// names returned by GetShowItemList exactly; an unmatched name leaves the
						// list unchanged.
						switch (this.trvDBItems.SelectedNode.Text)
						{	
							case "テーブル":
								// AccessDB reads its table list through GCom rather than the
								// schema query of the DB meta object.
								if(GVals.DBType=="AccessDB")
								{
									GCom.SetDataSetToListView(this.lsvItemDetail,GCom.GetAllTables());
								}
								else
								{
									// Other database types run the table schema query from the
									// meta object. The result passes through
									// DBUtil.CutDBNullFromDataSetByString before it is shown, and
									// the view, sequence and synonym cases below follow the same
									// pattern.
									GCom.SetDataSetToListView(this.lsvItemDetail ,DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gobjDBMeta.GETSCHEMA_TABLES())));
								}
								break;
							case "ビュー":
								GCom.SetDataSetToListView(this.lsvItemDetail ,DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gobjDBMeta.GETSCHEMA_VIEWS())));
								break;
							// This case and the synonym case can match only if GetShowItemList
							// returns nodes with these exact names.
							case "シーケンス":
								GCom.SetDataSetToListView(this.lsvItemDetail ,DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gobjDBMeta.GETSCHEMA_SEQUENCES())));
								break;
							case "シノニム":
								GCom.SetDataSetToListView(this.lsvItemDetail ,DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gobjDBMeta.GETSCHEMA_SYNONYMS())));
								break;
							case "列":
								// Selecting the column node does nothing here; columns are shown
								// only by double-clicking a table.
								break;
						}
						break;
					case 2:
						// A double-click does something only when the table node is selected; for
						// any other node kind it falls through and nothing happens.
						switch (this.trvDBItems.SelectedNode.Text)
						{	
							case "テーブル":
								string tableName = "";
								// The loop stops at the first header that matches, so if two
								// columns are named TABLE_NAME the leftmost one wins.
								for(int i=0;i<this.lsvItemDetail.Columns.Count;i++)
								{
									// The table name column is found by header text, compared
									// trimmed and upper-cased, so it works whatever position the
									// schema query puts TABLE_NAME in.
									if(this.lsvItemDetail.Columns[i].Text.ToUpper().Trim()=="TABLE_NAME")
									{
										// SelectedItems[0] is read before the selection count is
										// checked below, so a double-click with nothing selected
										// throws and lands in the outer catch, which closes the
										// form.
										tableName = this.lsvItemDetail.SelectedItems[0].SubItems[i].Text;
										break;
									}
								}
								// An empty name covers both a missing TABLE_NAME column and an
								// empty cell.
								if ( StringUtil.IsNullOrZeroLengthString(tableName))
								{
									MessageBox.Show("テーブル名は無効です。","エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
									return;
								}
								// This check runs after SelectedItems[0] has already been read
								// above.
								if(this.lsvItemDetail.SelectedItems.Count > 0 && this.lsvItemDetail.SelectedItems[0].SubItems.Count > 0)
								{
									// The dialog receives its title and column data before it is
									// shown modally, so both must be set before ShowDialog.
									frmListView2 frm = new frmListView2();
									frm.SetTitle(tableName );
									// AccessDB reads columns through GCom.GetAllColumns without
									// the DBNull step; every other type runs the column schema
									// query for the table and passes the result through that step.
									switch(GVals.DBType)
									{
										case "AccessDB":
											frm.ListColumnsData=GCom.GetAllColumns(tableName);
											break;
										default:
											frm.ListColumnsData =DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gobjDBMeta.GETSCHEMA_COLUMNS(tableName)));
											break;
									}
									// AutoCommitFlg is forced off only while the column dialog is
									// open and restored afterwards; an exception from ShowDialog
									// skips the restore and leaves it off.
									bool saveAutoCommitFlg = GVals.AutoCommitFlg;
									GVals.AutoCommitFlg = false;
									frm.ShowDialog();
									GVals.AutoCommitFlg = saveAutoCommitFlg;
								}
								break;
						}
						break;
				}
			}
			catch( Exception e)
			{
				// Any failure in any mode shows the message and closes this form.
				MessageBox.Show(e.Message,"提示情報",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// This can also run during Load in mode 0, so a failure to build the tree closes
				// the form as soon as it opens.
				this.Close();
			}
		}

		/// <summary>
		/// Any tree selection, including the one set in mode 0, refreshes the detail list.
		/// </summary>
		private void trvDBItems_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		/// <summary>
		/// Double-clicking a row opens the columns when the table node is selected.
		/// </summary>
		private void lsvItemDetail_DoubleClick(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void lsvItemDetail_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

	}
	/// <summary>
	/// DNS設置画面です。
	/// </summary>
	internal class frmDNS : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDNSNM;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDNSContent;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Label lblDBType;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must be set before the form is shown; Load reads it to pick the default connection
		/// string.
		/// </summary>
		public string DBType = "";
		
		/// <summary>
		/// Stay empty unless OK passes validation, so callers can tell a cancel from an accepted
		/// entry.
		/// </summary>
		public string RET_DNSNM ="";
		public string RET_DNSContent ="";

		public frmDNS()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実施します。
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtDNSNM = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDNSContent = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.lblDBType = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "DNS名：";
			// 
			// txtDNSNM
			// 
			this.txtDNSNM.Location = new System.Drawing.Point(8, 24);
			this.txtDNSNM.Name = "txtDNSNM";
			this.txtDNSNM.Size = new System.Drawing.Size(275, 19);
			this.txtDNSNM.TabIndex = 1;
			this.txtDNSNM.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "DB接続情報：";
			// 
			// txtDNSContent
			// 
			this.txtDNSContent.Location = new System.Drawing.Point(8, 68);
			this.txtDNSContent.Multiline = true;
			this.txtDNSContent.Name = "txtDNSContent";
			this.txtDNSContent.Size = new System.Drawing.Size(275, 146);
			this.txtDNSContent.TabIndex = 3;
			this.txtDNSContent.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(56, 218);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "確定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Location = new System.Drawing.Point(160, 218);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(75, 25);
			this.btnQuit.TabIndex = 5;
			this.btnQuit.Text = "戻る";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// lblDBType
			// 
			this.lblDBType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDBType.Location = new System.Drawing.Point(182, 2);
			this.lblDBType.Name = "lblDBType";
			this.lblDBType.Size = new System.Drawing.Size(100, 20);
			this.lblDBType.TabIndex = 6;
			this.lblDBType.Text = "label3";
			this.lblDBType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmDNS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 12);
			this.ClientSize = new System.Drawing.Size(292, 245);
			this.ControlBox = false;
			this.Controls.Add(this.lblDBType);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtDNSContent);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtDNSNM);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDNS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DNS設置";
			this.Load += new System.EventHandler(this.frmDNS_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing here leaves RET_DNSNM and RET_DNSContent at their empty defaults, which is how a
		/// caller sees a cancel.
		/// </summary>
		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{	
			try
			{
				// Both the name and the connection text must be non-empty before the duplicate
				// check runs.
				if ( StringUtil.IsNullOrZeroLengthString(this.txtDNSNM.Text) ||
					StringUtil.IsNullOrZeroLengthString(this.txtDNSContent.Text) )
				{
					MessageBox.Show("DNS名とDNS内容にはNULL値が許されません。","提示",MessageBoxButtons.OK , MessageBoxIcon.Information );
					return;
				}

				try
				{
					// FindKeyValue is used as an existence test: returning normally means the name
					// is already registered for this DBType, and throwing means it is free, so the
					// empty catch below is the success path.
					SystemUtil.FindKeyValue(this.DBType, this.txtDNSNM.Text);
					MessageBox.Show("「" + this.txtDNSNM.Text + "」というDNSは存在しています、別のDNS名称を入力してください。","提示",MessageBoxButtons.OK , MessageBoxIcon.Information );
					this.txtDNSNM.Focus();
					return;
				}
				catch
				{
				}

				// The return fields are set only after both checks pass and just before the form
				// closes.
				this.RET_DNSNM=this.txtDNSNM.Text;
				this.RET_DNSContent=this.txtDNSContent.Text;
			
				this.Close();
			}
			catch
			{
				// Only failures outside the name lookup reach here, since lookup exceptions are
				// swallowed by the inner catch.
				MessageBox.Show("データベースに接続できません。","エラー情報",MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// The label shows DBType as given, and the switch below picks the matching GVals
		/// connection string to prefill the content box.
		/// </summary>
		private void frmDNS_Load(object sender, System.EventArgs e)
		{
			this.lblDBType.Text = DBType;
			// An unlisted DBType leaves the content box empty.
			switch (DBType)
			{
				case "SQLServer":
					SplitDBString(GVals.SQLServerString );
					break;
				case "Oracle":
					SplitDBString(GVals.OracleString );
					break;
				case "ODBC":
					SplitDBString(GVals.ODBCString );
					break;
				case "MySQL":
					SplitDBString(GVals.MySQLString );
					break;
				case "PostgreSQL":
					SplitDBString(GVals.PostgreSQLString );
					break;
				case "AccessDB":
					SplitDBString(GVals.AccessDBString );
					break;
			}
		}

		private void SplitDBString(string dbstring)
		{
			char [] spChr = {';'};
			// Blank parts, including the one after a trailing ';', are dropped; each kept part is
			// trimmed and written on its own line with its ';' restored, e.g. "a=1; b=2;" becomes
			// "a=1;\r\nb=2;\r\n".
			string[] strSp = dbstring.Split(spChr);
			// The box is cleared first so that the parts below replace any earlier text instead of
			// being added after it.
			this.txtDNSContent.Text="";
			for(int i=0;i<strSp.Length;i++)
			{
				if(!StringUtil.IsNullOrZeroLengthString(strSp[i]))
				{
					this.txtDNSContent.Text += strSp[i].Trim()+";\r\n";
				}
			}
		}

	}
}
