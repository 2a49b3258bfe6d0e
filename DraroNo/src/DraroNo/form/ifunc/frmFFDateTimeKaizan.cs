/*
 * Sets creation, last-write and last-access times on a list of files. Files come from a
 * multi-select file picker or from every file directly under a chosen folder. They are kept in
 * mobjFileArrayList in step with lstFiles, and Action3 clears both together. mstrLastOpenedFolder
 * remembers the folder of the last added file to seed the next picker. Action4 applies only the
 * checked times after confirmation, carries on past a failing file, and writes a count and
 * per-file errors to txtLog. Load and every button go through Gen_Act_Cmd, which ignores a new
 * action while one runs.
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
	/// ファイル日時修正（手元機能）です。選んだファイル（またはフォルダ直下の全ファイル）の
	/// 作成日時・更新日時・アクセス日時を、チェックした項目だけ指定の日時に変更します。
	/// </summary>
	internal class frmFFDateTimeKaizan : frmBaseForm
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnFolder;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ListBox lstFiles;
		private System.Windows.Forms.GroupBox grpDateTime;
		private System.Windows.Forms.CheckBox chkCreation;
		private System.Windows.Forms.CheckBox chkLastWrite;
		private System.Windows.Forms.CheckBox chkLastAccess;
		private System.Windows.Forms.DateTimePicker dtpCreation;
		private System.Windows.Forms.DateTimePicker dtpLastWrite;
		private System.Windows.Forms.DateTimePicker dtpLastAccess;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.TextBox txtLog;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 対象ファイル（フルパス、lstFiles と同じ順）
		/// </summary>
		private ArrayList mobjFileArrayList = new ArrayList();

		/// <summary>
		/// 最後に開いたフォルダ
		/// </summary>
		private string mstrLastOpenedFolder = "";

		public frmFFDateTimeKaizan()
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
			this.btnFile = new System.Windows.Forms.Button();
			this.btnFolder = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.grpDateTime = new System.Windows.Forms.GroupBox();
			this.chkCreation = new System.Windows.Forms.CheckBox();
			this.chkLastWrite = new System.Windows.Forms.CheckBox();
			this.chkLastAccess = new System.Windows.Forms.CheckBox();
			this.dtpCreation = new System.Windows.Forms.DateTimePicker();
			this.dtpLastWrite = new System.Windows.Forms.DateTimePicker();
			this.dtpLastAccess = new System.Windows.Forms.DateTimePicker();
			this.btnRun = new System.Windows.Forms.Button();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.pnlTop.SuspendLayout();
			this.grpDateTime.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnClear);
			this.pnlTop.Controls.Add(this.btnFolder);
			this.pnlTop.Controls.Add(this.btnFile);
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(344, 24);
			this.pnlTop.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "　対象ファイル選択";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(116, 2);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(70, 20);
			this.btnFile.TabIndex = 1;
			this.btnFile.Text = "ファイル";
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// btnFolder
			// 
			this.btnFolder.Location = new System.Drawing.Point(192, 2);
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.Size = new System.Drawing.Size(70, 20);
			this.btnFolder.TabIndex = 2;
			this.btnFolder.Text = "フォルダ";
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(268, 2);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(70, 20);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "クリア";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// lstFiles
			// 
			this.lstFiles.HorizontalScrollbar = true;
			this.lstFiles.ItemHeight = 12;
			this.lstFiles.Location = new System.Drawing.Point(0, 26);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.ScrollAlwaysVisible = true;
			this.lstFiles.Size = new System.Drawing.Size(344, 160);
			this.lstFiles.TabIndex = 1;
			// 
			// grpDateTime
			// 
			this.grpDateTime.Controls.Add(this.dtpLastAccess);
			this.grpDateTime.Controls.Add(this.dtpLastWrite);
			this.grpDateTime.Controls.Add(this.dtpCreation);
			this.grpDateTime.Controls.Add(this.chkLastAccess);
			this.grpDateTime.Controls.Add(this.chkLastWrite);
			this.grpDateTime.Controls.Add(this.chkCreation);
			this.grpDateTime.Location = new System.Drawing.Point(4, 190);
			this.grpDateTime.Name = "grpDateTime";
			this.grpDateTime.Size = new System.Drawing.Size(336, 92);
			this.grpDateTime.TabIndex = 2;
			this.grpDateTime.TabStop = false;
			this.grpDateTime.Text = "変更する日時";
			// 
			// chkCreation
			// 
			this.chkCreation.Location = new System.Drawing.Point(10, 16);
			this.chkCreation.Name = "chkCreation";
			this.chkCreation.Size = new System.Drawing.Size(110, 22);
			this.chkCreation.TabIndex = 0;
			this.chkCreation.Text = "作成日時";
			// 
			// chkLastWrite
			// 
			this.chkLastWrite.Checked = true;
			this.chkLastWrite.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLastWrite.Location = new System.Drawing.Point(10, 40);
			this.chkLastWrite.Name = "chkLastWrite";
			this.chkLastWrite.Size = new System.Drawing.Size(110, 22);
			this.chkLastWrite.TabIndex = 2;
			this.chkLastWrite.Text = "更新日時";
			// 
			// chkLastAccess
			// 
			this.chkLastAccess.Location = new System.Drawing.Point(10, 64);
			this.chkLastAccess.Name = "chkLastAccess";
			this.chkLastAccess.Size = new System.Drawing.Size(110, 22);
			this.chkLastAccess.TabIndex = 4;
			this.chkLastAccess.Text = "アクセス日時";
			// 
			// dtpCreation
			// 
			this.dtpCreation.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCreation.Location = new System.Drawing.Point(126, 16);
			this.dtpCreation.Name = "dtpCreation";
			this.dtpCreation.Size = new System.Drawing.Size(200, 19);
			this.dtpCreation.TabIndex = 1;
			// 
			// dtpLastWrite
			// 
			this.dtpLastWrite.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtpLastWrite.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLastWrite.Location = new System.Drawing.Point(126, 40);
			this.dtpLastWrite.Name = "dtpLastWrite";
			this.dtpLastWrite.Size = new System.Drawing.Size(200, 19);
			this.dtpLastWrite.TabIndex = 3;
			// 
			// dtpLastAccess
			// 
			this.dtpLastAccess.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtpLastAccess.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLastAccess.Location = new System.Drawing.Point(126, 64);
			this.dtpLastAccess.Name = "dtpLastAccess";
			this.dtpLastAccess.Size = new System.Drawing.Size(200, 19);
			this.dtpLastAccess.TabIndex = 5;
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(134, 286);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(76, 23);
			this.btnRun.TabIndex = 3;
			this.btnRun.Text = "実行";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// txtLog
			// 
			this.txtLog.BackColor = System.Drawing.SystemColors.Info;
			this.txtLog.Location = new System.Drawing.Point(0, 312);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(344, 60);
			this.txtLog.TabIndex = 4;
			this.txtLog.Text = "";
			// 
			// frmFFDateTimeKaizan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(344, 372);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.grpDateTime);
			this.Controls.Add(this.lstFiles);
			this.Controls.Add(this.pnlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmFFDateTimeKaizan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ファイル日時修正";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFFDateTimeKaizan_KeyDown);
			this.Load += new System.EventHandler(this.frmFFDateTimeKaizan_Load);
			this.pnlTop.ResumeLayout(false);
			this.grpDateTime.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：リストを空にし、日時を現在日時にする
		private void Action0()
		{
			// Called directly, because Gen_Act_Cmd is still running Action0 and would ignore a
			// nested Gen_Act_Cmd(3).
			this.Action3();
			DateTime now = DateTime.Now;
			this.dtpCreation.Value = now;
			this.dtpLastWrite.Value = now;
			this.dtpLastAccess.Value = now;
		}

		private void frmFFDateTimeKaizan_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// ファイル選択（複数可、リストに追加）
		private void Action1()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// Falls back to the process's current directory until a file has been added.
			ofd.InitialDirectory = StringUtil.IsNullOrZeroLengthString(mstrLastOpenedFolder) ? Environment.CurrentDirectory : mstrLastOpenedFolder;
			ofd.Filter = "すべてのファイル(*.*)|*.*";
			ofd.Title = "日時を修正するファイルを選択してください";
			ofd.RestoreDirectory = true;
			ofd.CheckFileExists = true;
			ofd.Multiselect = true;
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				foreach (string f in ofd.FileNames)
				{
					this.AddFile(f);
				}
			}
		}

		private void btnFile_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// フォルダ選択（直下の全ファイルをリストに追加）
		private void Action2()
		{
			FolderBrowserDialog f = new FolderBrowserDialog();
			f.Description = "日時を修正するファイルのフォルダを指定してください。";
			f.SelectedPath = StringUtil.IsNullOrZeroLengthString(mstrLastOpenedFolder) ? Environment.CurrentDirectory : mstrLastOpenedFolder;
			f.ShowNewFolderButton = false;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				// Each returned name is combined with the chosen folder below, and the list is
				// sorted first so files are added in order.
				ArrayList files = FileUtil.getSubFiles(f.SelectedPath);
				files.Sort();
				foreach (string name in files)
				{
					this.AddFile(Path.Combine(f.SelectedPath, name));
				}
			}
		}

		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// ファイルを対象に追加します（同じファイルは一度だけ）。
		/// </summary>
		private void AddFile(string pstrFile)
		{
			// Updated even for a duplicate, so the next picker opens at the last folder used.
			mstrLastOpenedFolder = Path.GetDirectoryName(pstrFile);
			// Duplicates are found by exact string match of the full path.
			if (!mobjFileArrayList.Contains(pstrFile))
			{
				mobjFileArrayList.Add(pstrFile);
				this.lstFiles.Items.Add(pstrFile);
			}
		}

		// クリア
		private void Action3()
		{
			this.lstFiles.Items.Clear();
			mobjFileArrayList = new ArrayList();
			this.txtLog.Text = "";
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		// 実行：チェックされた日時だけを各ファイルに設定し、結果を表示する
		private void Action4()
		{
			if (mobjFileArrayList.Count == 0)
			{
				GCom.ShowInfoMessageBox("処理ファイルを指定してください。");
				this.btnFile.Focus();
				return;
			}
			if (!this.chkCreation.Checked && !this.chkLastWrite.Checked && !this.chkLastAccess.Checked)
			{
				GCom.ShowInfoMessageBox("変更する日時を選択してください。");
				return;
			}
			if (GCom.ShowQusMessageBox("本当にファイルの日時を変更しますか？") != DialogResult.Yes)
			{
				return;
			}

			int intOK = 0;
			System.Text.StringBuilder sbErr = new System.Text.StringBuilder();
			// Every file gets the same picker values.
			foreach (string f in mobjFileArrayList)
			{
				// 1ファイルの失敗は記録して、残りのファイルは続けて処理する
				try
				{
					if (this.chkCreation.Checked)
					{
						File.SetCreationTime(f, this.dtpCreation.Value);
					}
					if (this.chkLastWrite.Checked)
					{
						File.SetLastWriteTime(f, this.dtpLastWrite.Value);
					}
					// アクセス日時は最後に設定する（他の変更で上書きされないように）
					if (this.chkLastAccess.Checked)
					{
						File.SetLastAccessTime(f, this.dtpLastAccess.Value);
					}
					// Counted only when every checked setter succeeded; a file that fails on a
					// later setter may already have had an earlier time changed.
					intOK++;
				}
				catch (Exception ex)
				{
					// Each failure adds one line: the path, a tab, then the exception message in
					// braces.
					sbErr.Append(" " + f + "\t[失敗] {" + ex.Message + "}\r\n");
				}
			}
			// The log is replaced by the count and the error lines, and the info box shows even
			// when no file succeeded.
			this.txtLog.Text = " " + intOK + " 件のファイルの日時を変更しました。\r\n" + sbErr.ToString();
			GCom.ShowInfoMessageBox("ファイルの日時を変更しました。");
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		private void frmFFDateTimeKaizan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview により、どのコントロールにフォーカスがあっても Esc で閉じる
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
