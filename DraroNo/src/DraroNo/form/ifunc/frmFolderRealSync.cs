/*
 * Mirrors files one way, from a source folder into a target folder, for a dialog with three folder
 * boxes: source ①, source ②, and a target. It offers four directions: ① to target, ② to target, ①
 * to ②, and ② to ①. Each run checks the boxes, clears the log and cancel flag, then recurses
 * through DoSubFoldersAndFiles. That method lists subfolders and filtered files, creates missing
 * target folders, copies new files and files with a different last-write time, and removes target
 * subfolders left empty unless empty folders are kept. AddMsg writes the log, using MsgCache to
 * hold back folder-creation lines so a folder created and then removed leaves no log line.
 * Settings are read from the "FolderRealSync" section on load and written back after each run, and
 * all work runs on the UI thread, with Application.DoEvents letting the window repaint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using com.drarono.util;

namespace DraroNo.form.ifunc
{
	internal class frmFolderRealSync : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnFolder1;
		private System.Windows.Forms.TextBox txtFolder1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnFolder2;
		/// <summary>
		/// Target box for syncs ① and ②. It is also one of the three paths the empty-folder sweep
		/// never removes.
		/// </summary>
		private System.Windows.Forms.TextBox txtFolder2;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// When unchecked, the recursion does not descend. The source top level's subfolders are
		/// still created in the target but never revisited, so they stay even when empty folders
		/// are not kept.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSubFolder;
		private System.Windows.Forms.CheckBox chkFileReWrite;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtExtNames;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLogMsg;
		private System.Windows.Forms.CheckBox chkDatetimeFilter;
		private System.Windows.Forms.DateTimePicker dteFileDateTime;
		private System.Windows.Forms.ComboBox cboDateTimeType;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboDankai;
		/// <summary>
		/// Checked keeps empty target folders and logs each created folder at once. Unchecked
		/// removes empty ones and delays the creation lines in AddMsg.
		/// </summary>
		private System.Windows.Forms.CheckBox chkKaraFolder;
		private System.Windows.Forms.Button btnSetTitle;
		private System.Windows.Forms.CheckBox chkVSSCheck;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Source ② box. It is the target of the ①→② direction and the source of the ②→① direction.
		/// </summary>
		private System.Windows.Forms.TextBox txtFolder11;
		private System.Windows.Forms.Button btnFolder11;
		private System.Windows.Forms.Button btnOK1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnTwoToOne;
		private System.Windows.Forms.Button btnOntToTwo;
		/// <summary>
		/// With a timestamp folder as the target, the target usually starts out missing, so every
		/// file that passes the filters is copied as new.
		/// </summary>
		private System.Windows.Forms.CheckBox chkVersion;

		// ログキャッシュ
		private Stack MsgCache = new Stack();
		// 同期キャンセルフラグ
		private bool DoSubFoldersAndFiles_CancelFlg = false;
		// 最終フォルダー検索選択
		private string LastSelectedFolder1 = "";
		/// <summary>
		/// These start from the saved paths in Action0 and change only when a folder dialog returns
		/// OK, so typing a path into a box does not move where the dialog opens.
		/// </summary>
		private string LastSelectedFolder11 = "";
		private string LastSelectedFolder2 = "";

		public frmFolderRealSync()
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
			if (disposing )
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFolderRealSync));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOntToTwo = new System.Windows.Forms.Button();
			this.btnTwoToOne = new System.Windows.Forms.Button();
			this.btnSetTitle = new System.Windows.Forms.Button();
			this.txtFolder11 = new System.Windows.Forms.TextBox();
			this.btnFolder11 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFolder1 = new System.Windows.Forms.TextBox();
			this.btnFolder1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtFolder2 = new System.Windows.Forms.TextBox();
			this.btnFolder2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkVersion = new System.Windows.Forms.CheckBox();
			this.chkVSSCheck = new System.Windows.Forms.CheckBox();
			this.chkKaraFolder = new System.Windows.Forms.CheckBox();
			this.cboDankai = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cboDateTimeType = new System.Windows.Forms.ComboBox();
			this.dteFileDateTime = new System.Windows.Forms.DateTimePicker();
			this.chkDatetimeFilter = new System.Windows.Forms.CheckBox();
			this.txtExtNames = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkFileReWrite = new System.Windows.Forms.CheckBox();
			this.chkSubFolder = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtLogMsg = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnOK1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOntToTwo);
			this.panel1.Controls.Add(this.btnTwoToOne);
			this.panel1.Controls.Add(this.btnSetTitle);
			this.panel1.Controls.Add(this.txtFolder11);
			this.panel1.Controls.Add(this.btnFolder11);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txtFolder1);
			this.panel1.Controls.Add(this.btnFolder1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(722, 90);
			this.panel1.TabIndex = 0;
			// 
			// btnOntToTwo
			// 
			this.btnOntToTwo.Location = new System.Drawing.Point(516, 42);
			this.btnOntToTwo.Name = "btnOntToTwo";
			this.btnOntToTwo.Size = new System.Drawing.Size(100, 23);
			this.btnOntToTwo.TabIndex = 3;
			this.btnOntToTwo.Text = "↓更①⇒更②↓";
			this.btnOntToTwo.Click += new System.EventHandler(this.btnOntToTwo_Click);
			// 
			// btnTwoToOne
			// 
			this.btnTwoToOne.Location = new System.Drawing.Point(622, 42);
			this.btnTwoToOne.Name = "btnTwoToOne";
			this.btnTwoToOne.Size = new System.Drawing.Size(100, 23);
			this.btnTwoToOne.TabIndex = 4;
			this.btnTwoToOne.Text = "↑更②⇒更①↑";
			this.btnTwoToOne.Click += new System.EventHandler(this.btnTwoToOne_Click);
			// 
			// btnSetTitle
			// 
			this.btnSetTitle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSetTitle.Image = ((System.Drawing.Image)(resources.GetObject("btnSetTitle.Image")));
			this.btnSetTitle.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnSetTitle.Location = new System.Drawing.Point(668, 0);
			this.btnSetTitle.Name = "btnSetTitle";
			this.btnSetTitle.Size = new System.Drawing.Size(54, 20);
			this.btnSetTitle.TabIndex = 0;
			this.btnSetTitle.TabStop = false;
			this.btnSetTitle.Text = "設定　";
			this.btnSetTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.btnSetTitle, "ウィンドウタイトル変更");
			this.btnSetTitle.Click += new System.EventHandler(this.btnSetTitle_Click);
			// 
			// txtFolder11
			// 
			this.txtFolder11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtFolder11.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtFolder11.Location = new System.Drawing.Point(0, 64);
			this.txtFolder11.Name = "txtFolder11";
			this.txtFolder11.Size = new System.Drawing.Size(698, 21);
			this.txtFolder11.TabIndex = 5;
			this.txtFolder11.Text = "";
			// 
			// btnFolder11
			// 
			this.btnFolder11.Location = new System.Drawing.Point(698, 66);
			this.btnFolder11.Name = "btnFolder11";
			this.btnFolder11.Size = new System.Drawing.Size(22, 22);
			this.btnFolder11.TabIndex = 6;
			this.btnFolder11.Text = "...";
			this.btnFolder11.Click += new System.EventHandler(this.btnFolder11_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(534, 20);
			this.label7.TabIndex = 3;
			this.label7.Text = "更新元フォルダ②";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFolder1
			// 
			this.txtFolder1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtFolder1.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtFolder1.Location = new System.Drawing.Point(0, 20);
			this.txtFolder1.Name = "txtFolder1";
			this.txtFolder1.Size = new System.Drawing.Size(698, 21);
			this.txtFolder1.TabIndex = 1;
			this.txtFolder1.Text = "";
			// 
			// btnFolder1
			// 
			this.btnFolder1.Location = new System.Drawing.Point(698, 20);
			this.btnFolder1.Name = "btnFolder1";
			this.btnFolder1.Size = new System.Drawing.Size(22, 22);
			this.btnFolder1.TabIndex = 2;
			this.btnFolder1.Text = "...";
			this.btnFolder1.Click += new System.EventHandler(this.btnFolder1_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(722, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "更新元フォルダ①";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtFolder2);
			this.panel2.Controls.Add(this.btnFolder2);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 90);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(722, 42);
			this.panel2.TabIndex = 1;
			// 
			// txtFolder2
			// 
			this.txtFolder2.BackColor = System.Drawing.Color.LightCyan;
			this.txtFolder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFolder2.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtFolder2.Location = new System.Drawing.Point(0, 20);
			this.txtFolder2.Name = "txtFolder2";
			this.txtFolder2.Size = new System.Drawing.Size(700, 21);
			this.txtFolder2.TabIndex = 7;
			this.txtFolder2.Text = "";
			// 
			// btnFolder2
			// 
			this.btnFolder2.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFolder2.Location = new System.Drawing.Point(700, 20);
			this.btnFolder2.Name = "btnFolder2";
			this.btnFolder2.Size = new System.Drawing.Size(22, 22);
			this.btnFolder2.TabIndex = 8;
			this.btnFolder2.Text = "...";
			this.btnFolder2.Click += new System.EventHandler(this.btnFolder2_Click);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(722, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "更新先フォルダ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkVersion);
			this.groupBox1.Controls.Add(this.chkVSSCheck);
			this.groupBox1.Controls.Add(this.chkKaraFolder);
			this.groupBox1.Controls.Add(this.cboDankai);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cboDateTimeType);
			this.groupBox1.Controls.Add(this.dteFileDateTime);
			this.groupBox1.Controls.Add(this.chkDatetimeFilter);
			this.groupBox1.Controls.Add(this.txtExtNames);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.chkFileReWrite);
			this.groupBox1.Controls.Add(this.chkSubFolder);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 132);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(722, 104);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "オプション";
			// 
			// chkVersion
			// 
			this.chkVersion.Location = new System.Drawing.Point(510, 14);
			this.chkVersion.Name = "chkVersion";
			this.chkVersion.Size = new System.Drawing.Size(112, 24);
			this.chkVersion.TabIndex = 13;
			this.chkVersion.Text = "日付ﾌｫﾙﾀﾞ作成";
			// 
			// chkVSSCheck
			// 
			this.chkVSSCheck.Location = new System.Drawing.Point(390, 14);
			this.chkVSSCheck.Name = "chkVSSCheck";
			this.chkVSSCheck.Size = new System.Drawing.Size(115, 24);
			this.chkVSSCheck.TabIndex = 12;
			this.chkVSSCheck.Text = "vssver.sccを除く";
			// 
			// chkKaraFolder
			// 
			this.chkKaraFolder.Location = new System.Drawing.Point(282, 14);
			this.chkKaraFolder.Name = "chkKaraFolder";
			this.chkKaraFolder.Size = new System.Drawing.Size(106, 24);
			this.chkKaraFolder.TabIndex = 11;
			this.chkKaraFolder.Text = "空フォルダ作成";
			// 
			// cboDankai
			// 
			this.cboDankai.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDankai.Items.AddRange(new object[] {
														   "以前",
														   "イコール",
														   "以後"});
			this.cboDankai.Location = new System.Drawing.Point(340, 80);
			this.cboDankai.Name = "cboDankai";
			this.cboDankai.Size = new System.Drawing.Size(62, 20);
			this.cboDankai.TabIndex = 18;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(402, 84);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(99, 15);
			this.label6.TabIndex = 8;
			this.label6.Text = "の全部ファイル抽出";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(194, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(15, 15);
			this.label5.TabIndex = 7;
			this.label5.Text = "が";
			// 
			// cboDateTimeType
			// 
			this.cboDateTimeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDateTimeType.Items.AddRange(new object[] {
																 "作成日時",
																 "更新日時",
																 "アクセス日時"});
			this.cboDateTimeType.Location = new System.Drawing.Point(104, 80);
			this.cboDateTimeType.Name = "cboDateTimeType";
			this.cboDateTimeType.Size = new System.Drawing.Size(90, 20);
			this.cboDateTimeType.TabIndex = 16;
			// 
			// dteFileDateTime
			// 
			this.dteFileDateTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dteFileDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dteFileDateTime.Location = new System.Drawing.Point(210, 80);
			this.dteFileDateTime.Name = "dteFileDateTime";
			this.dteFileDateTime.Size = new System.Drawing.Size(128, 19);
			this.dteFileDateTime.TabIndex = 17;
			// 
			// chkDatetimeFilter
			// 
			this.chkDatetimeFilter.Location = new System.Drawing.Point(6, 80);
			this.chkDatetimeFilter.Name = "chkDatetimeFilter";
			this.chkDatetimeFilter.Size = new System.Drawing.Size(98, 20);
			this.chkDatetimeFilter.TabIndex = 15;
			this.chkDatetimeFilter.Text = "日時フィルター";
			this.chkDatetimeFilter.CheckedChanged += new System.EventHandler(this.chkDatetimeFilter_CheckedChanged);
			// 
			// txtExtNames
			// 
			this.txtExtNames.Location = new System.Drawing.Point(4, 58);
			this.txtExtNames.Name = "txtExtNames";
			this.txtExtNames.Size = new System.Drawing.Size(716, 19);
			this.txtExtNames.TabIndex = 14;
			this.txtExtNames.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(466, 18);
			this.label3.TabIndex = 2;
			this.label3.Text = "対象ファイル （拡張子を「;」で分けて入力してください。[入力例：txt;vb;php]）";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkFileReWrite
			// 
			this.chkFileReWrite.Location = new System.Drawing.Point(136, 14);
			this.chkFileReWrite.Name = "chkFileReWrite";
			this.chkFileReWrite.Size = new System.Drawing.Size(130, 24);
			this.chkFileReWrite.TabIndex = 10;
			this.chkFileReWrite.Text = "ファイルの上書き提示";
			// 
			// chkSubFolder
			// 
			this.chkSubFolder.Location = new System.Drawing.Point(4, 14);
			this.chkSubFolder.Name = "chkSubFolder";
			this.chkSubFolder.Size = new System.Drawing.Size(124, 24);
			this.chkSubFolder.TabIndex = 9;
			this.chkSubFolder.Text = "サブフォルダも検索";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(258, 498);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 26);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "更新元①同期";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.txtLogMsg);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 236);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(722, 260);
			this.panel3.TabIndex = 4;
			// 
			// txtLogMsg
			// 
			this.txtLogMsg.BackColor = System.Drawing.Color.White;
			this.txtLogMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLogMsg.Location = new System.Drawing.Point(0, 18);
			this.txtLogMsg.MaxLength = 65535;
			this.txtLogMsg.Multiline = true;
			this.txtLogMsg.Name = "txtLogMsg";
			this.txtLogMsg.ReadOnly = true;
			this.txtLogMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLogMsg.Size = new System.Drawing.Size(722, 242);
			this.txtLogMsg.TabIndex = 19;
			this.txtLogMsg.Text = "";
			this.txtLogMsg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLogMsg_KeyDown);
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(722, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "同期ログ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK1
			// 
			this.btnOK1.Location = new System.Drawing.Point(364, 498);
			this.btnOK1.Name = "btnOK1";
			this.btnOK1.Size = new System.Drawing.Size(100, 26);
			this.btnOK1.TabIndex = 21;
			this.btnOK1.Text = "更新元②同期";
			this.btnOK1.Click += new System.EventHandler(this.btnOK1_Click);
			// 
			// frmFolderRealSync
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(722, 525);
			this.Controls.Add(this.btnOK1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmFolderRealSync";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "フォルダ同期";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFolderRealSync_KeyDown);
			this.Load += new System.EventHandler(this.frmFolderRealSync_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// 日付バーション
		protected string GetDateVersionPathName() {
			// The folder name is built from the local clock down to the second, always 15
			// characters in the yyyyMMdd_HHmmss pattern. Two runs within the same second get the
			// same folder name.
			return DateTime.Now.ToString("yyyyMMdd_HHmmss");
		}

		// ウィンドウタイトル
		private void SetWindowText(bool IsRunFlg) {
			// The saved title is read again on every call, so a title saved by Action5 takes
			// effect at the next run's start and end.
			string CustomTitle = "";
			CustomTitle = GetKeyValueByAdd("FolderRealSync","TitleName");
			// An empty saved title, including one saved empty from the rename dialog, falls back
			// to the default name.
			if (StringUtil.IsNullOrZeroLengthString(CustomTitle)) CustomTitle = "フォルダ同期";
			if (IsRunFlg)
				this.Text = CustomTitle + "『実行中…』";
			else
				this.Text = CustomTitle;
		}

		// キー情報取得
		private void Action0() {
			// Restores every control from the values written by the sync actions. The title is set
			// first so a custom name shows at once.
			SetWindowText(false);
			txtFolder1.Text = GetKeyValueByAdd("FolderRealSync","Folder1");
			txtFolder11.Text = GetKeyValueByAdd("FolderRealSync","Folder11");
			txtFolder2.Text = GetKeyValueByAdd("FolderRealSync","Folder2");
			// The dialogs' start folders follow the loaded paths rather than the current
			// directory.
			LastSelectedFolder1 = txtFolder1.Text;
			LastSelectedFolder11 = txtFolder11.Text;
			LastSelectedFolder2 = txtFolder2.Text;
			// Any stored value other than "true", in any case and with any surrounding spaces,
			// leaves the box unchecked.
			if (GetKeyValueByAdd("FolderRealSync","SubFolder").ToUpper().Trim() == "TRUE") chkSubFolder.Checked = true; else chkSubFolder.Checked = false;
			if (GetKeyValueByAdd("FolderRealSync","FileReWrite").ToUpper().Trim() == "TRUE") chkFileReWrite.Checked = true; else chkFileReWrite.Checked = false;
			txtExtNames.Text = GetKeyValueByAdd("FolderRealSync","ExtNames");
			// These defaults apply when the saved index is missing or not an integer.
			cboDankai.SelectedIndex = 0;
			cboDateTimeType.SelectedIndex = 0;
			if (GetKeyValueByAdd("FolderRealSync","DatetimeFilter").ToUpper().Trim() == "TRUE") chkDatetimeFilter.Checked = true; else chkDatetimeFilter.Checked = false;
			// The stored value is fetched twice: once to test that it is an integer and once to
			// parse it.
			if (NumberUtil.isInteger(GetKeyValueByAdd("FolderRealSync","DateTimeType"))) cboDateTimeType.SelectedIndex = int.Parse(GetKeyValueByAdd("FolderRealSync","DateTimeType"));
			if (NumberUtil.isLong(GetKeyValueByAdd("FolderRealSync","FileDateTime"))) dteFileDateTime.Value = new DateTime(long.Parse(GetKeyValueByAdd("FolderRealSync","FileDateTime")));
			if (NumberUtil.isInteger(GetKeyValueByAdd("FolderRealSync","Dankai"))) cboDankai.SelectedIndex = int.Parse(GetKeyValueByAdd("FolderRealSync","Dankai"));
			if (GetKeyValueByAdd("FolderRealSync","KaraFolder").ToUpper().Trim() == "TRUE") chkKaraFolder.Checked = true; else chkKaraFolder.Checked = false;
			if (GetKeyValueByAdd("FolderRealSync","VSSCheck").ToUpper().Trim() == "TRUE") chkVSSCheck.Checked = true; else chkVSSCheck.Checked = false;
			if (GetKeyValueByAdd("FolderRealSync","VersionFolder").ToUpper().Trim() == "TRUE") chkVersion.Checked = true; else chkVersion.Checked = false;
			// The enabled state of the date controls is brought in line with the loaded checkbox.
			Action4();
			// Input starts in the source ① box.
			txtFolder1.Focus();
		}

		private void frmFolderRealSync_Load(object sender, System.EventArgs e) {
			// Passes 0, the same number as Action0, which restores the saved settings.
			Gen_Act_Cmd(0);
		}

		// ログメッセージ追加
		private void AddMsg(string msg){
			// Collects the held folder lines while they are flushed ahead of a normal message.
			string s = "";
			// When empty folders are not kept, "フォルダ新規" lines are held back. The recursion creates
			// each target folder before it knows whether any file will land there, and may delete
			// it again at the end.
			if (! chkKaraFolder.Checked) {
				// 空フォルダ作成しない場合、フォルダ新規指令を一時保存
				if (msg.EndsWith("フォルダ新規")) {
					// Only the "[path] " prefix is stacked, so a later delete line for the same
					// folder starts with exactly this text.
					MsgCache.Push(msg.Replace("フォルダ新規",""));
					return;
				} else if (msg.EndsWith("空フォルダ削除")) {
					// If the last held folder is the one being deleted, both lines are dropped and
					// nothing is logged. For example, held "[D:\out\a] " is matched by "[D:\out\a]
					// 空フォルダ削除". A delete line that does not match falls through and is logged on
					// its own, and the popped entry is discarded.
					if (MsgCache.Count >0) {
						// Recursion deletes a child before its parent, so the pops match in order.
						// With [A] and [A\b] held, deleting A\b pops [A\b], and then deleting A
						// pops [A], so nothing from either folder is logged.
						s = MsgCache.Pop().ToString();
						if (msg.StartsWith(s)) return;
					}
				} else {
					while (MsgCache.Count >0) s = (MsgCache.Pop().ToString() + "フォルダ新規\r\n" + s).Trim();
					// Held entries are popped newest first, and each one is put in front of s, so
					// they come out in creation order. With [A] and then [A\b] held, s becomes
					// "[A] フォルダ新規", a line break, then "[A\b] フォルダ新規", and the message follows.
					msg = s + "\r\n" + msg;
					// Trim removes the leading line break when nothing was held.
					msg = msg.Trim();
					// The cache is replaced, so held lines never survive into the next flush.
					MsgCache = new Stack();
				}
			}
			// No separator goes before the first line, so the log never starts with an empty line.
			if (StringUtil.IsNullOrZeroLengthString(txtLogMsg.Text))
				txtLogMsg.AppendText(msg);
			else
				txtLogMsg.AppendText("\r\n" + msg);
			// This lets the window repaint while the copy runs on the UI thread.
			Application.DoEvents();
		}

		// 日付分割チェック
		private bool CheckDateTimeDankai(DateTime pobjDateTime) {
			// The result depends on the index of cboDankai: 0 means at or before the picker value,
			// 1 means exactly equal, 2 means at or after. Any other index, including -1, rejects
			// every file.
			switch (cboDankai.SelectedIndex) {
				case 0:	//以前
					// Both bounds include the picker value itself, so a file stamped exactly at
					// that time passes with 以前 and with 以後.
					if (pobjDateTime <= dteFileDateTime.Value) return true;
					break;
				case 1:	//イコール
					// The equality is exact to the tick, so the file time must match the picker
					// value fully, not only to the shown second.
					if (pobjDateTime == dteFileDateTime.Value) return true;
					break;
				case 2:	//以後
					if (pobjDateTime >= dteFileDateTime.Value) return true;
					break;
			}
			return false;
		}

		// VSSファイルチェック
		private ArrayList DoFilesFilter_VSSFileCheck(ArrayList pobjArrayListFile) {
			// Builds a new list and leaves the input list unchanged.
			ArrayList result = new ArrayList();
			for (int i=0; i<pobjArrayListFile.Count; i++){
				// The checkbox is tested again inside the loop, so a call made while it is
				// unchecked returns a full copy of the list.
				if (chkVSSCheck.Checked) {
					// The name match is exact and case-sensitive after trimming.
					if (pobjArrayListFile[i].ToString().Trim() == "vssver.scc") continue;
				}
				result.Add(pobjArrayListFile[i]);
			}
			return result;
		}

		// 日付フィルター
		private ArrayList DoFilesFilter_Datetime(string pstrSrcfolder, ArrayList pobjArrayListFile) {
			ArrayList result = new ArrayList();
			FileInfo fi;
			// The flag is reset after each file. An unexpected date-type index therefore rejects
			// the file instead of reusing the previous file's result.
			bool CheckFlg = false;
			for (int i=0; i<pobjArrayListFile.Count; i++){
				// The name is joined with a backslash. The caller has already removed any trailing
				// separator from the folder, so the separator is not doubled.
				fi = FileUtil.getFileInfo(pstrSrcfolder + @"\" + pobjArrayListFile[i]);
				// The index of cboDateTimeType picks which of the three file times is compared: 0
				// creation, 1 last write, 2 last access.
				switch (cboDateTimeType.SelectedIndex) {
					case 0:	// 作成日時
						CheckFlg = CheckDateTimeDankai(fi.CreationTime);
						break;
					case 1:	// 更新日時
						CheckFlg = CheckDateTimeDankai(fi.LastWriteTime);
						break;
					case 2:	// アクセス日時
						CheckFlg = CheckDateTimeDankai(fi.LastAccessTime);
						break;
				}
				if (CheckFlg) {
					result.Add(pobjArrayListFile[i]);
				}
				CheckFlg = false;
			}
			return result;
		}

		// フォルダ同期
		private void DoSubFoldersAndFiles(string srcfolder ,string desfolder){
			// Once a prompt is cancelled, every later recursive call returns here at once.
			if (DoSubFoldersAndFiles_CancelFlg) return;
			// A trailing separator is removed so the combined source paths are built from a clean
			// base.
			if (srcfolder.EndsWith("/")||srcfolder.EndsWith(@"\")) srcfolder = srcfolder.Substring(0,srcfolder.Length-1);
			// Subfolders are taken from the unfiltered listing. Only files pass through the
			// extension, date and marker filters below.
			ArrayList folders = FileUtil.getSubDirectories(srcfolder);					//サブフォルダ取得
			// Entries are used as bare names and appended to both the source and target folder
			// paths.
			ArrayList files = FileUtil.getSubFiles(srcfolder);							//サブファイル取得
			//サブファイルフィルター
			if (! StringUtil.IsNullOrZeroLengthString(this.txtExtNames.Text)) files = GCom.DoFilesFilter(files,this.txtExtNames.Text);
			// サブファイルフィルター＜日付フィルター＞
			if (chkDatetimeFilter.Checked) files = DoFilesFilter_Datetime(srcfolder,files);
			// サブファイルフィルタ＜VSSファイルチェック＞
			if (chkVSSCheck.Checked) files = DoFilesFilter_VSSFileCheck(files);
			//サブフォルダループ
			for (int i=0; i<folders.Count; i++){
				//フォルダ新規
				if (! FileUtil.IsDirExist(FileUtil.convertFilePath(desfolder) + folders[i])) {
					// The target folder is created even when it will receive no files. It is
					// removed later if it is still empty and empty folders are not kept.
					AddMsg("[" + FileUtil.convertFilePath(desfolder) + folders[i] + "] フォルダ新規");
					// The creation line is logged before the folder is made, so AddMsg can hold it
					// back until it knows whether the folder will be removed.
					FileUtil.createDirectory(FileUtil.convertFilePath(desfolder) + folders[i]);
				}
				//サブフォルダチェック
				if (chkSubFolder.Checked) DoSubFoldersAndFiles(FileUtil.convertFilePath(srcfolder) + folders[i],FileUtil.convertFilePath(desfolder) + folders[i]);						//子フォルダ
			}
			//サブファイルループ
			string fnameTemp = "";
			// This level's files are handled only after all its subfolders have been recursed, so
			// deeper paths appear in the log first.
			string srcTemp,desTemp;
			for (int j=0; j<files.Count; j++){
				fnameTemp = files[j].ToString();
				srcTemp = FileUtil.convertFilePath(srcfolder) + fnameTemp;
				desTemp = FileUtil.convertFilePath(desfolder) + fnameTemp;
				// A file missing from the target is copied without any prompt, even when the
				// overwrite prompt is on.
				if (! FileUtil.IsFileExist(desTemp)) {
					AddMsg(desTemp + " 新規");
					FileUtil.copyFile(srcTemp,desTemp);
				} else {
					// Both FileInfo objects are read only when the target file exists, and only
					// their last-write ticks are compared.
					FileInfo srcfi = FileUtil.getFileInfo(srcTemp);
					FileInfo desfi = FileUtil.getFileInfo(desTemp);
					// Any difference in last-write time triggers a copy, whether the source is
					// newer or older. Equal times skip the file without checking size or content.
					if (srcfi.LastWriteTime.Ticks != desfi.LastWriteTime.Ticks) {
						if (chkFileReWrite.Checked) {
							// With the prompt on, Yes copies the file, No skips it, and Cancel
							// stops the whole run.
							DialogResult dlgResult = MessageBox.Show(srcTemp + "は更新されたので、上書きしますか？","同期処理",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
							switch (dlgResult) {
								case DialogResult.Cancel:
									// The flag stops every remaining level, because each recursive
									// call checks it on entry, and the callers above do nothing
									// after a recursive call returns.
									DoSubFoldersAndFiles_CancelFlg = true;
									// Returning here also skips this level's empty-folder check.
									return;
								case DialogResult.Yes:
									AddMsg(desTemp + " を置換");
									FileUtil.copyFile(srcTemp,desTemp);
									break;
								default:
									break;
							}
						} else {
							AddMsg(desTemp + " を置換");
							FileUtil.copyFile(srcTemp,desTemp);
						}
					}
				}
				// Repaints between files, so a long copy keeps the log and title updating.
				Application.DoEvents();
			}
			//下位フォルダの空の場合、削除
			if (!(chkKaraFolder.Checked) && desfolder != txtFolder2.Text && desfolder != txtFolder1.Text && desfolder != txtFolder11.Text) {
				// The lists are reset so that, if the folder no longer exists, both counts are
				// zero and the existence test below still blocks the delete.
				folders = new ArrayList();
				files = new ArrayList();
				if (FileUtil.IsDirExist(desfolder)) {
					folders = FileUtil.getSubDirectories(desfolder);
					files = FileUtil.getSubFiles(desfolder);
				}
				if (files.Count == 0 && folders.Count == 0 && FileUtil.IsDirExist(desfolder)) {
					AddMsg("[" + desfolder + "] 空フォルダ削除");
					FileUtil.deleteDirectory(desfolder);
				}
			}
		}

		// 同期➀実行
		private void Action1() {
			// The checks run in order (source, target, then same folder), and the first failure
			// moves focus to the box concerned and ends the action.
			if (StringUtil.IsNullOrZeroLengthString(txtFolder1.Text)) {
				GCom.ShowInfoMessageBox("更新元フォルダ①を入力してください。");
				txtFolder1.Focus();
				return;
			}
			if (StringUtil.IsNullOrZeroLengthString(txtFolder2.Text)) {
				GCom.ShowInfoMessageBox("更新先フォルダを入力してください。");
				txtFolder2.Focus();
				return;
			}
			// The same folder is allowed when dated folders are on, because the target then
			// becomes a new subfolder with a timestamp name.
			if (txtFolder1.Text.Trim() == txtFolder2.Text.Trim() && ! chkVersion.Checked) {
				GCom.ShowInfoMessageBox("同期元ﾌｫﾙﾀﾞと同期先ﾌｫﾙﾀﾞが同じなので、違うﾌｫﾙﾀﾞを指定してください。");
				txtFolder1.Focus();
				return;
			}
			// The log and its held lines are cleared so messages from an earlier run cannot pair
			// with this one.
			MsgCache = new Stack();
			this.txtLogMsg.Text = "";

			// The title marker is set and painted before the blocking copy starts, and it is
			// removed only after the settings are saved.
			SetWindowText(true);
			Application.DoEvents();
			// The cancel flag is reset before each run. Otherwise one Cancel would block every
			// later sync.
			DoSubFoldersAndFiles_CancelFlg = false;
			if (chkVersion.Checked) {
				// With dated folders on, everything is written under a fresh timestamp folder
				// inside the target.
				DoSubFoldersAndFiles(txtFolder1.Text ,Path.Combine(txtFolder2.Text, GetDateVersionPathName()));
			} else {
				DoSubFoldersAndFiles(txtFolder1.Text ,txtFolder2.Text);
			}

			// Settings are saved only after a run reaches this point, including one stopped by
			// Cancel. Runs rejected by the checks above save nothing.
			SetKeyValue("FolderRealSync","Folder1",txtFolder1.Text);
			SetKeyValue("FolderRealSync","Folder11",txtFolder11.Text);
			SetKeyValue("FolderRealSync","Folder2",txtFolder2.Text);
			SetKeyValue("FolderRealSync","SubFolder",this.chkSubFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","FileReWrite",this.chkFileReWrite.Checked.ToString());
			SetKeyValue("FolderRealSync","ExtNames",this.txtExtNames.Text);
			SetKeyValue("FolderRealSync","DatetimeFilter",chkDatetimeFilter.Checked.ToString());
			SetKeyValue("FolderRealSync","DateTimeType",cboDateTimeType.SelectedIndex.ToString());
			// The date is stored as ticks, and the saved ticks are read back with new
			// DateTime(long) on load.
			SetKeyValue("FolderRealSync","FileDateTime",dteFileDateTime.Value.Ticks.ToString());
			SetKeyValue("FolderRealSync","Dankai",cboDankai.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","KaraFolder",chkKaraFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","VSSCheck",chkVSSCheck.Checked.ToString());
			// Booleans are saved with bool.ToString and read back by comparing to "TRUE" in upper
			// case.
			SetKeyValue("FolderRealSync","VersionFolder",chkVersion.Checked.ToString());
			SetWindowText(false);
			// The completion box is shown after a Cancel as well, because the recursion simply
			// returns.
			MessageBox.Show("同期処理は完成しました。","処理完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// Passes 1, the same number as Action1, which syncs source ① into the target.
			Gen_Act_Cmd(1);
		}

		// 更新元フォルダ①指定
		private void Action2() {
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "更新元フォルダ①を指定してください。";
			// The dialog reopens at the last folder chosen, or at the current directory when none
			// has been chosen yet.
			if (! StringUtil.IsNullOrZeroLengthString(LastSelectedFolder1)) {
				dlg.SelectedPath = LastSelectedFolder1;
			} else
				dlg.SelectedPath = System.Environment.CurrentDirectory;
			// Source pickers hide the new-folder button. Only the target picker, set below, shows
			// it.
			dlg.ShowNewFolderButton = false;
			// Cancelling the dialog leaves both the box and the remembered folder unchanged.
			if (dlg.ShowDialog() == DialogResult.OK) {
				txtFolder1.Text = dlg.SelectedPath;
				LastSelectedFolder1 = dlg.SelectedPath;
			}
		}

		private void btnFolder1_Click(object sender, System.EventArgs e) {
			// Passes 2, the same number as Action2, the source ① folder picker.
			Gen_Act_Cmd(2);
		}

		// 更新先フォルダ指定
		private void Action3() {
			// Target picker. It differs from the source pickers only in its description, its
			// remembered folder, and the new-folder button being shown.
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "更新先フォルダを指定してください。";
			if (! StringUtil.IsNullOrZeroLengthString(LastSelectedFolder2)) {
				dlg.SelectedPath = LastSelectedFolder2;
			} else
				dlg.SelectedPath = System.Environment.CurrentDirectory;
			dlg.ShowNewFolderButton = true;
			if (dlg.ShowDialog() == DialogResult.OK) {
				txtFolder2.Text = dlg.SelectedPath;
				LastSelectedFolder2 = dlg.SelectedPath;
			}
		}

		private void btnFolder2_Click(object sender, System.EventArgs e) {
			// Passes 3, the same number as Action3, the target folder picker.
			Gen_Act_Cmd(3);
		}

		private void frmFolderRealSync_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Escape closes the form from any control because KeyPreview is on.
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		private void Action4() {
			// The date options are editable only while the filter is on. Their values are kept and
			// saved by every run either way.
			if (chkDatetimeFilter.Checked) {
				cboDateTimeType.Enabled = true;
				dteFileDateTime.Enabled = true;
				cboDankai.Enabled = true;
			} else {
				cboDateTimeType.Enabled = false;
				dteFileDateTime.Enabled = false;
				cboDankai.Enabled = false;
			}
		}

		private void chkDatetimeFilter_CheckedChanged(object sender, System.EventArgs e) {
			// Passes 4, the same number as Action4, which also runs at the end of Action0 so the
			// loaded state matches.
			Gen_Act_Cmd(4);
		}

		// ウィンドウタイトル
		private void Action5() {
			// The current title prefills the input. Only OK applies and saves the new name, and an
			// empty name makes SetWindowText fall back to the default on its next call.
			DraroNo.form.common.frmNameInput frmDlg = new DraroNo.form.common.frmNameInput();
			frmDlg.SetTitle("新しいウィンドウ名称を入力してください。");
			frmDlg.SetName(this.Text);
			frmDlg.ShowDialog();
			if (frmDlg.OKFlg) {
				this.Text = frmDlg.ReturnString;
				SetKeyValue("FolderRealSync","TitleName",this.Text);
			}
		}

		private void btnSetTitle_Click(object sender, System.EventArgs e) {
			// Passes 5, the same number as Action5, the title rename.
			Gen_Act_Cmd(5);
		}

		// 更新元フォルダ②指定
		private void Action6() {
			// Picker for source ②. Like the ① picker, it hides the new-folder button.
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "更新元フォルダ②を指定してください。";
			if (! StringUtil.IsNullOrZeroLengthString(LastSelectedFolder11)) {
				dlg.SelectedPath = LastSelectedFolder11;
			} else
				dlg.SelectedPath = System.Environment.CurrentDirectory;
			dlg.ShowNewFolderButton = false;
			if (dlg.ShowDialog() == DialogResult.OK) {
				txtFolder11.Text = dlg.SelectedPath;
				LastSelectedFolder11 = dlg.SelectedPath;
			}
		}

		private void btnFolder11_Click(object sender, System.EventArgs e) {
			// Passes 6, the same number as Action6, the source ② folder picker.
			Gen_Act_Cmd(6);
		}

		// 同期②実行
		private void Action7() {
			// Same steps as Action1, with source ② in place of source ①. All settings, including
			// the source ① path, are saved afterwards.
			if (StringUtil.IsNullOrZeroLengthString(txtFolder11.Text)) {
				GCom.ShowInfoMessageBox("更新元フォルダ②を入力してください。");
				txtFolder11.Focus();
				return;
			}
			if (StringUtil.IsNullOrZeroLengthString(txtFolder2.Text)) {
				GCom.ShowInfoMessageBox("更新先フォルダを入力してください。");
				txtFolder2.Focus();
				return;
			}
			// Same rules as sync ①, with source ② as the source.
			if (txtFolder11.Text.Trim() == txtFolder2.Text.Trim() && ! chkVersion.Checked) {
				GCom.ShowInfoMessageBox("同期元ﾌｫﾙﾀﾞと同期先ﾌｫﾙﾀﾞが同じなので、違うﾌｫﾙﾀﾞを指定してください。");
				txtFolder11.Focus();
				return;
			}
			MsgCache = new Stack();
			this.txtLogMsg.Text = "";

			SetWindowText(true);
			Application.DoEvents();
			DoSubFoldersAndFiles_CancelFlg = false;
			if (chkVersion.Checked) {
				DoSubFoldersAndFiles(txtFolder11.Text ,Path.Combine(txtFolder2.Text, GetDateVersionPathName()));
			} else {
				DoSubFoldersAndFiles(txtFolder11.Text ,txtFolder2.Text);
			}

			SetKeyValue("FolderRealSync","Folder1",txtFolder1.Text);
			SetKeyValue("FolderRealSync","Folder11",txtFolder11.Text);
			SetKeyValue("FolderRealSync","Folder2",txtFolder2.Text);
			SetKeyValue("FolderRealSync","SubFolder",this.chkSubFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","FileReWrite",this.chkFileReWrite.Checked.ToString());
			SetKeyValue("FolderRealSync","ExtNames",this.txtExtNames.Text);
			SetKeyValue("FolderRealSync","DatetimeFilter",chkDatetimeFilter.Checked.ToString());
			SetKeyValue("FolderRealSync","DateTimeType",cboDateTimeType.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","FileDateTime",dteFileDateTime.Value.Ticks.ToString());
			SetKeyValue("FolderRealSync","Dankai",cboDankai.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","KaraFolder",chkKaraFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","VSSCheck",chkVSSCheck.Checked.ToString());
			SetKeyValue("FolderRealSync","VersionFolder",chkVersion.Checked.ToString());
			SetWindowText(false);
			MessageBox.Show("同期処理は完成しました。","処理完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnOK1_Click(object sender, System.EventArgs e) {
			// Passes 7, the same number as Action7, which syncs source ② into the target.
			Gen_Act_Cmd(7);
		}

		// ①から②へ同期
		private void Action8() {
			// Syncs source ① into source ②. The target box is neither checked nor used, but its
			// text is still saved at the end.
			if (StringUtil.IsNullOrZeroLengthString(this.txtFolder1.Text)) {
				GCom.ShowInfoMessageBox("更新元フォルダ①を入力してください。");
				txtFolder1.Focus();
				return;
			}
			if (StringUtil.IsNullOrZeroLengthString(this.txtFolder11.Text)) {
				GCom.ShowInfoMessageBox("更新先フォルダ②を入力してください。");
				txtFolder11.Focus();
				return;
			}
			// Here source ② is the target, so the same-folder check compares the two sources.
			if (txtFolder1.Text.Trim() == txtFolder11.Text.Trim() && ! chkVersion.Checked) {
				GCom.ShowInfoMessageBox("同期元ﾌｫﾙﾀﾞと同期先ﾌｫﾙﾀﾞが同じなので、違うﾌｫﾙﾀﾞを指定してください。");
				txtFolder1.Focus();
				return;
			}
			MsgCache = new Stack();
			this.txtLogMsg.Text = "";

			SetWindowText(true);
			Application.DoEvents();
			DoSubFoldersAndFiles_CancelFlg = false;
			if (chkVersion.Checked) {
				// With dated folders on, the timestamp folder is created under source ②.
				DoSubFoldersAndFiles(txtFolder1.Text ,Path.Combine(txtFolder11.Text, GetDateVersionPathName()));
			} else {
				DoSubFoldersAndFiles(txtFolder1.Text ,txtFolder11.Text);
			}

			SetKeyValue("FolderRealSync","Folder1",txtFolder1.Text);
			SetKeyValue("FolderRealSync","Folder11",txtFolder11.Text);
			SetKeyValue("FolderRealSync","Folder2",txtFolder2.Text);
			SetKeyValue("FolderRealSync","SubFolder",this.chkSubFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","FileReWrite",this.chkFileReWrite.Checked.ToString());
			SetKeyValue("FolderRealSync","ExtNames",this.txtExtNames.Text);
			SetKeyValue("FolderRealSync","DatetimeFilter",chkDatetimeFilter.Checked.ToString());
			SetKeyValue("FolderRealSync","DateTimeType",cboDateTimeType.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","FileDateTime",dteFileDateTime.Value.Ticks.ToString());
			SetKeyValue("FolderRealSync","Dankai",cboDankai.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","KaraFolder",chkKaraFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","VSSCheck",chkVSSCheck.Checked.ToString());
			SetKeyValue("FolderRealSync","VersionFolder",chkVersion.Checked.ToString());
			SetWindowText(false);
			MessageBox.Show("同期処理は完成しました。","処理完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnOntToTwo_Click(object sender, System.EventArgs e) {
			// Passes 8, the same number as Action8, the ① to ② direction.
			Gen_Act_Cmd(8);
		}

		// 更②から①同期
		private void Action9() {
			// Syncs source ② into source ①, with the same checks as Action8. A failed check
			// focuses the same boxes in the same order.
			if (StringUtil.IsNullOrZeroLengthString(this.txtFolder1.Text)) {
				GCom.ShowInfoMessageBox("更新元フォルダ①を入力してください。");
				txtFolder1.Focus();
				return;
			}
			if (StringUtil.IsNullOrZeroLengthString(this.txtFolder11.Text)) {
				GCom.ShowInfoMessageBox("更新先フォルダ②を入力してください。");
				txtFolder11.Focus();
				return;
			}
			if (txtFolder1.Text.Trim() == txtFolder11.Text.Trim() && ! chkVersion.Checked) {
				GCom.ShowInfoMessageBox("同期元ﾌｫﾙﾀﾞと同期先ﾌｫﾙﾀﾞが同じなので、違うﾌｫﾙﾀﾞを指定してください。");
				txtFolder1.Focus();
				return;
			}
			MsgCache = new Stack();
			this.txtLogMsg.Text = "";

			SetWindowText(true);
			Application.DoEvents();
			DoSubFoldersAndFiles_CancelFlg = false;
			if (chkVersion.Checked) {
				// This direction is the reverse of the one above: source ② is copied into source
				// ①.
				DoSubFoldersAndFiles(txtFolder11.Text ,Path.Combine(txtFolder1.Text, GetDateVersionPathName()));
			} else {
				DoSubFoldersAndFiles(txtFolder11.Text ,txtFolder1.Text);
			}

			SetKeyValue("FolderRealSync","Folder1",txtFolder1.Text);
			SetKeyValue("FolderRealSync","Folder11",txtFolder11.Text);
			SetKeyValue("FolderRealSync","Folder2",txtFolder2.Text);
			SetKeyValue("FolderRealSync","SubFolder",this.chkSubFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","FileReWrite",this.chkFileReWrite.Checked.ToString());
			SetKeyValue("FolderRealSync","ExtNames",this.txtExtNames.Text);
			SetKeyValue("FolderRealSync","DatetimeFilter",chkDatetimeFilter.Checked.ToString());
			SetKeyValue("FolderRealSync","DateTimeType",cboDateTimeType.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","FileDateTime",dteFileDateTime.Value.Ticks.ToString());
			SetKeyValue("FolderRealSync","Dankai",cboDankai.SelectedIndex.ToString());
			SetKeyValue("FolderRealSync","KaraFolder",chkKaraFolder.Checked.ToString());
			SetKeyValue("FolderRealSync","VSSCheck",chkVSSCheck.Checked.ToString());
			SetKeyValue("FolderRealSync","VersionFolder",chkVersion.Checked.ToString());
			SetWindowText(false);
			MessageBox.Show("同期処理は完成しました。","処理完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void btnTwoToOne_Click(object sender, System.EventArgs e) {
			// Passes 9, the same number as Action9, the ② to ① direction.
			Gen_Act_Cmd(9);
		}

		private void txtLogMsg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Ctrl+A selects the whole read-only log.
			if (e.Control) {	// コントールは押した場合
				if (e.KeyCode == Keys.A) txtLogMsg.SelectAll();	//Ctrl+A 全選択
			}
		}
	}
}
