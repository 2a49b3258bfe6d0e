/*
 * Keeps an editable list of folder paths, one per line, stored under the "Others"/"FileSouji"
 * setting; after a confirmation it deletes what each listed folder holds and logs the result for
 * each path. Menu items replace the list with sets of special-folder paths or add a folder picked
 * in a browse dialog. Another button turns the list into a batch script of del commands and shows
 * it in a separate output window. Each event handler only passes a number to the inherited
 * Gen_Act_Cmd, and the methods Action0 to Action5 carry the same numbers.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using DraroNo.common;
using com.drarono.util;
namespace DraroNo.form.ifunc 
{
	class frmFolderSouji : frmBaseForm
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.MenuItem mnuFolderSetup;
		private System.Windows.Forms.MenuItem mnuTempFolders;
		private System.Windows.Forms.MenuItem mnuSepcialFolders;
		private System.Windows.Forms.Button btnBatFile;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.MenuItem mnuSelectFolder;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Folder chosen in the last accepted browse dialog, so the next dialog starts there; while
		/// empty, the dialog starts at the current directory.
		/// </summary>
		string LastSelectedFolder = "";

		public frmFolderSouji()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFolderSouji));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFolderSetup = new System.Windows.Forms.MenuItem();
			this.mnuTempFolders = new System.Windows.Forms.MenuItem();
			this.mnuSepcialFolders = new System.Windows.Forms.MenuItem();
			this.mnuSelectFolder = new System.Windows.Forms.MenuItem();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnBatFile = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFolderSetup,
																					  this.mnuSelectFolder});
			// 
			// mnuFolderSetup
			// 
			this.mnuFolderSetup.Index = 0;
			this.mnuFolderSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuTempFolders,
																						   this.mnuSepcialFolders});
			this.mnuFolderSetup.Text = "特殊ﾌｫﾙﾀﾞ";
			// 
			// mnuTempFolders
			// 
			this.mnuTempFolders.Index = 0;
			this.mnuTempFolders.Text = "一時フォルダ掃除";
			this.mnuTempFolders.Click += new System.EventHandler(this.mnuTempFolders_Click);
			// 
			// mnuSepcialFolders
			// 
			this.mnuSepcialFolders.Index = 1;
			this.mnuSepcialFolders.Text = "システムフォルダ";
			this.mnuSepcialFolders.Click += new System.EventHandler(this.mnuSepcialFolders_Click);
			// 
			// mnuSelectFolder
			// 
			this.mnuSelectFolder.Index = 1;
			this.mnuSelectFolder.Text = "ﾌｫﾙﾀﾞ選択";
			this.mnuSelectFolder.Click += new System.EventHandler(this.mnuSelectFolder_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnBatFile);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 289);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(564, 36);
			this.pnlBottom.TabIndex = 0;
			this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
			// 
			// btnBatFile
			// 
			this.btnBatFile.Location = new System.Drawing.Point(398, 6);
			this.btnBatFile.Name = "btnBatFile";
			this.btnBatFile.Size = new System.Drawing.Size(75, 25);
			this.btnBatFile.TabIndex = 1;
			this.btnBatFile.Text = "Batファイル";
			this.btnBatFile.Click += new System.EventHandler(this.btnBatFile_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(482, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "掃除開始";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "並んでるフォルダの直下内容を全部削除します";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlTop
			// 
			this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(564, 24);
			this.pnlTop.TabIndex = 2;
			// 
			// txtLog
			// 
			this.txtLog.BackColor = System.Drawing.SystemColors.Info;
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtLog.Location = new System.Drawing.Point(0, 216);
			this.txtLog.MaxLength = 65535;
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(564, 70);
			this.txtLog.TabIndex = 6;
			this.txtLog.Text = "";
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 286);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(564, 3);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// txtContent
			// 
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContent.Location = new System.Drawing.Point(0, 24);
			this.txtContent.MaxLength = 65535;
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtContent.Size = new System.Drawing.Size(564, 192);
			this.txtContent.TabIndex = 8;
			this.txtContent.Text = "";
			this.txtContent.WordWrap = false;
			this.txtContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContent_KeyDown);
			// 
			// frmFolderSouji
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(564, 325);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmFolderSouji";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "フォルダ掃除機";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFolderSouji_KeyDown);
			this.Resize += new System.EventHandler(this.frmFolderSouji_Resize);
			this.Load += new System.EventHandler(this.frmFolderSouji_Load);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void Action0()
		{
			// 履歴読み込み
			try 
			{
				// Probes for the setting; if the lookup throws, the entry is created empty so the
				// read below has a value to return.
				SystemUtil.FindKeyValue("Others","FileSouji");
			} 
			catch 
			{
				SystemUtil.AddKeyValue("Others","FileSouji","");
			}
			txtContent.Text = SystemUtil.FindKeyValueCutNull("Others","FileSouji");
			txtContent.Focus();

		}

		private void frmFolderSouji_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}
		void Action1()
		{
			// An empty list shows a message and returns focus to the list instead of deleting
			// anything.
			if (!StringUtil.IsNullOrZeroLengthString(txtContent.Text)) 
			{
				// The list is saved before the confirmation, so it is kept even if the user
				// answers No.
				SystemUtil.SetKeyValue("Others","FileSouji",txtContent.Text);
				if (	MessageBox.Show("本当にファイルを削除しますか？","削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) 
				{
					// Lines are handled in order, and a failure on one line is logged without
					// stopping the loop over the remaining lines.
					StringReader sr = new StringReader(txtContent.Text);
					string line = sr.ReadLine();
					txtLog.Text = " ----- 掃除開始 -----\r\n";
					while (line!= null) 
					{
						try 
						{
							// The path is written before the delete call, so a failure note lands
							// on the same log line after a tab, e.g. " C:\work\t[掃除失敗] {message}".
							txtLog.Text += " " + line;
							FileUtil.deleteDirectoryContent(line);
							txtLog.Text += "\r\n";
						} 
						catch (Exception e) 
						{
							txtLog.Text += "\t[掃除失敗] {" + e.Message + "}\r\n";
						}
						line = sr.ReadLine();
					}
					txtLog.Text += " ----- 掃除完成 -----\r\n";
					MessageBox.Show("指定されたフォルダを掃除しました。","完成",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			} 
			else 
			{
				MessageBox.Show("掃除フォルダがありません","", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtContent.Focus();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		string GetSpecialFolder(Environment.SpecialFolder pobjSpecialFolder)
		{
			// The CRLF puts one folder on each line, which is the form that the ReadLine loops in
			// Action1 and Action4 expect.
			return Environment.GetFolderPath(pobjSpecialFolder) + "\r\n";
		}

		void Action2()
		{
			// Replaces, rather than appends to, the list with four browser and recent-item folders
			// plus the user's temp path.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Cookies));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.History));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.InternetCache));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Recent));
			sb.Append(System.IO.Path.GetTempPath()+ "\r\n");
			txtContent.Text = sb.ToString();
		}

		private void mnuTempFolders_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		void Action3()
		{
			// Replaces the list with a fixed set of system and user folders, for the user to trim
			// before cleaning.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.ApplicationData));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.CommonApplicationData));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.CommonProgramFiles));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Cookies));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Desktop));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Favorites));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.History));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.InternetCache));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.LocalApplicationData));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.MyComputer));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.MyMusic));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.MyPictures));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Personal));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.ProgramFiles));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Programs));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Recent));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.SendTo));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.StartMenu));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Startup));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.System));
			sb.Append(GetSpecialFolder(Environment.SpecialFolder.Templates));
			txtContent.Text = sb.ToString();
		}

		private void mnuSepcialFolders_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		void Action4()
		{
			if (!StringUtil.IsNullOrZeroLengthString(txtContent.Text)) 
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				StringReader sr = new StringReader(txtContent.Text);
				string line = sr.ReadLine();
				// The del commands are wrapped between echo off and echo on, so the commands
				// themselves are not echoed while the script runs.
				sb.Append("@echo off\r\n");
				sb.Append("\r\n");
				while (line!= null) 
				{
					try 
					{
						// Quoting keeps paths with spaces intact; /F forces deletion of read-only
						// files, /S recurses into subfolders and /Q skips prompts.
						sb.Append( "del /F /S /Q \"" + line + "\"\r\n");
					} 
					catch 
					{
					}
					line = sr.ReadLine();
				}
				sb.Append("\r\n");
				sb.Append("@echo on");
				// The script is only displayed in a new output window with a title; nothing is
				// written to disk or run from here.
				frmMacroOutput frm = new frmMacroOutput();
				frm.Show();
				frm.AddContent(sb.ToString(), "フォルダ掃除Batファイル");
				frm.Activate();
			} 
			else 
			{
				MessageBox.Show("掃除フォルダがありません","", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtContent.Focus();
			}
		}

		private void btnBatFile_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		private void pnlBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		//
		// リサイズされた時
		//
		private void frmFolderSouji_Resize(object sender, System.EventArgs e)
		{
			if (this.WindowState != FormWindowState.Minimized) 
			{
				// The buttons are not anchored, so each resize places them at fixed distances from
				// the right edge; this is skipped while the window is minimized.
				this.btnBatFile.Left = this.Width - 174;
				this.btnOK.Left = this.Width - 90;
			}
		}

		//
		// キーダウン処理
		//
		private void frmFolderSouji_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape closes the form even when a text box has focus.
			if (e.KeyCode == Keys.Escape) 
			{
				Close();
			}
		}

		void Action5()
		{
			// フォルダを尋ねる
			FolderBrowserDialog f = new FolderBrowserDialog();
			f.Description = "フォルダを指定してください。";
			if (!StringUtil.IsNullOrZeroLengthString(LastSelectedFolder)) 
			{
				f.SelectedPath = LastSelectedFolder;
			} 
			else 
			{
				f.SelectedPath = System.IO.Directory.GetCurrentDirectory();
			}
			// Only existing folders can be picked, since the new-folder button is hidden.
			f.ShowNewFolderButton = false;
			if (f.ShowDialog() == DialogResult.OK) 
			{
				GCom.AddMsg(txtContent, f.SelectedPath );
				// The folder is remembered only when the dialog ends with OK; a cancel keeps the
				// previous starting folder.
				LastSelectedFolder = f.SelectedPath;
			}
		}

		private void mnuSelectFolder_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);
		}

		private void txtContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// CTRL + A
			if (e.Control && e.KeyCode == Keys.A)
			{
				// Ctrl+A selects the whole folder list.
				txtContent.SelectAll();
			}
		}
	}
}
