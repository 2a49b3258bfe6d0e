/*
 * Replaces text inside either one chosen file or every file under a chosen folder, with optional
 * recursion into subfolders and an optional extension filter. The combo box picks file or folder
 * mode. The two run buttons set ReplaceMode to 1 (the whole source text as one search string) or 2
 * (source and target paired line by line), then pass a number to Gen_Act_Cmd that matches the
 * suffix of an ActionN method. Action1 and Action3 validate the input, clear the log, run
 * SingleFileContentReplace or FileContentReplace, and then save the inputs, which Action0 restores
 * at load. The replace methods read ReplaceMode, chkUTF8 and txtExtendNames straight from the
 * form, and ReplaceByLine reports matches back through the shared mblnLineReplacedFlg field. Each
 * file handled in mode 1 or 2 adds one line to the log box through AddMsg.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;

using DraroNo.common;
using com.drarono.util;
namespace DraroNo.form.ifunc
{
	/// <summary>
	/// フォルダから特定文字置換え
	///
	/// </summary>
	/// <remarks>
	/// 　2011/08/28
	///
	/// </remarks>
	internal class frmFolderSubFilesContentReplace : frmBaseForm
	{
		#region Forms Designer
		/// <summary>
		/// The constructor only builds the controls; saved inputs are restored later, during the
		/// Load event.
		/// </summary>
		public frmFolderSubFilesContentReplace() : base()
		{
			//この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}
		
		//Form はコンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		protected override void Dispose(bool Disposing)
		{
			// Managed components are disposed only when called from Dispose, not from the
			// finalizer.
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
			}
			// The base cleanup runs on both the disposing path and the finalizer path.
			base.Dispose(Disposing);
		}
		
		//コンポーネント デザイナで必要です。
		//Windows フォーム デザイナからは変更できます。
		//コード エディタを使用して変更しないで下さい。
		private System.ComponentModel.Container Components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnFolderSelect;
		/// <summary>
		/// Holds a file path or a folder path, depending on cboType, and both replace routines
		/// start from it.
		/// </summary>
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// An empty value turns filtering off in FileContentReplace; file mode never reads this
		/// box.
		/// </summary>
		private System.Windows.Forms.TextBox txtExtendNames;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlLeft1;
		private System.Windows.Forms.Panel pnlRight1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// In line mode each line of this box is a separate search string; in bulk mode the whole
		/// text, line breaks included, is one search string.
		/// </summary>
		private System.Windows.Forms.TextBox txtReplaceFrom;
		/// <summary>
		/// In line mode its lines pair by position with the lines of the source box.
		/// </summary>
		private System.Windows.Forms.TextBox txtReplaceTo;
		private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnReplaceLine;
		/// <summary>
		/// Passed to both replace routines, but only FileContentReplace acts on it.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSubFolder;
		/// <summary>
		/// Written only through AddMsg; it is cleared at the start of each run and by the full
		/// clear.
		/// </summary>
		private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.CheckBox chkUTF8;
        /// <summary>
        /// Index 0 is file mode and index 1 is folder mode; the browse and replace actions switch
        /// on this index, and the index itself is what gets saved.
        /// </summary>
        private System.Windows.Forms.ComboBox cboType;
        private Button btnClear;
        private ContextMenu ctxClearMenu;
        private MenuItem mnuClearFormAll;
        private MenuItem mnuClearReplaceContent;
        /// <summary>
        /// Static, so the last chosen location is shared by every instance of this form for the
        /// life of the process.
        /// </summary>
        private static string LastSelectedFolder = "";
		//注意: 以下のプロシージャはWindows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して修正できます。  
		//コード エディタは使用しないでください。
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFolderSubFilesContentReplace));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnFolderSelect = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExtendNames = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlRight1 = new System.Windows.Forms.Panel();
            this.txtReplaceTo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlLeft1 = new System.Windows.Forms.Panel();
            this.txtReplaceFrom = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnReplaceLine = new System.Windows.Forms.Button();
            this.chkSubFolder = new System.Windows.Forms.CheckBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.chkUTF8 = new System.Windows.Forms.CheckBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.ctxClearMenu = new System.Windows.Forms.ContextMenu();
            this.mnuClearFormAll = new System.Windows.Forms.MenuItem();
            this.mnuClearReplaceContent = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlRight1.SuspendLayout();
            this.pnlLeft1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "検索オブジェクト：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtFolder);
            this.panel1.Controls.Add(this.btnFolderSelect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 20);
            this.panel1.TabIndex = 1;
            // 
            // txtFolder
            // 
            this.txtFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFolder.Location = new System.Drawing.Point(0, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(572, 19);
            this.txtFolder.TabIndex = 0;
            this.txtFolder.Text = "";
            // 
            // btnFolderSelect
            // 
            this.btnFolderSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFolderSelect.Location = new System.Drawing.Point(572, 0);
            this.btnFolderSelect.Name = "btnFolderSelect";
            this.btnFolderSelect.Size = new System.Drawing.Size(28, 20);
            this.btnFolderSelect.TabIndex = 1;
            this.btnFolderSelect.Text = "...";
            this.btnFolderSelect.Click += new System.EventHandler(this.btnFolderSelect_Click);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(600, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "拡張子限定：　（「;」で分割入力してください。例えば：txt;vb;php）";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExtendNames
            // 
            this.txtExtendNames.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtExtendNames.Location = new System.Drawing.Point(0, 252);
            this.txtExtendNames.Name = "txtExtendNames";
            this.txtExtendNames.Size = new System.Drawing.Size(600, 19);
            this.txtExtendNames.TabIndex = 2;
            this.txtExtendNames.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlRight1);
            this.panel2.Controls.Add(this.pnlLeft1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 192);
            this.panel2.TabIndex = 4;
            // 
            // pnlRight1
            // 
            this.pnlRight1.Controls.Add(this.txtReplaceTo);
            this.pnlRight1.Controls.Add(this.label4);
            this.pnlRight1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight1.Location = new System.Drawing.Point(300, 0);
            this.pnlRight1.Name = "pnlRight1";
            this.pnlRight1.Size = new System.Drawing.Size(300, 192);
            this.pnlRight1.TabIndex = 1;
            // 
            // txtReplaceTo
            // 
            this.txtReplaceTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReplaceTo.Location = new System.Drawing.Point(0, 20);
            this.txtReplaceTo.MaxLength = 65535;
            this.txtReplaceTo.Multiline = true;
            this.txtReplaceTo.Name = "txtReplaceTo";
            this.txtReplaceTo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtReplaceTo.Size = new System.Drawing.Size(300, 172);
            this.txtReplaceTo.TabIndex = 4;
            this.txtReplaceTo.Text = "";
            this.txtReplaceTo.WordWrap = false;
            this.txtReplaceTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReplaceTo_KeyDown);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(300, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "置換後文字列";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLeft1
            // 
            this.pnlLeft1.Controls.Add(this.txtReplaceFrom);
            this.pnlLeft1.Controls.Add(this.label3);
            this.pnlLeft1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft1.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft1.Name = "pnlLeft1";
            this.pnlLeft1.Size = new System.Drawing.Size(300, 192);
            this.pnlLeft1.TabIndex = 0;
            // 
            // txtReplaceFrom
            // 
            this.txtReplaceFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtReplaceFrom.Location = new System.Drawing.Point(0, 20);
            this.txtReplaceFrom.MaxLength = 65535;
            this.txtReplaceFrom.Multiline = true;
            this.txtReplaceFrom.Name = "txtReplaceFrom";
            this.txtReplaceFrom.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtReplaceFrom.Size = new System.Drawing.Size(300, 172);
            this.txtReplaceFrom.TabIndex = 3;
            this.txtReplaceFrom.Text = "";
            this.txtReplaceFrom.WordWrap = false;
            this.txtReplaceFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReplaceFrom_KeyDown);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "置換前文字列";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(512, 424);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "一括置換";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnReplaceLine
            // 
            this.btnReplaceLine.Location = new System.Drawing.Point(418, 424);
            this.btnReplaceLine.Name = "btnReplaceLine";
            this.btnReplaceLine.Size = new System.Drawing.Size(80, 25);
            this.btnReplaceLine.TabIndex = 7;
            this.btnReplaceLine.Text = "行単位置換";
            this.btnReplaceLine.Click += new System.EventHandler(this.btnReplaceLine_Click);
            // 
            // chkSubFolder
            // 
            this.chkSubFolder.Checked = true;
            this.chkSubFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSubFolder.Location = new System.Drawing.Point(4, 424);
            this.chkSubFolder.Name = "chkSubFolder";
            this.chkSubFolder.Size = new System.Drawing.Size(144, 24);
            this.chkSubFolder.TabIndex = 5;
            this.chkSubFolder.Text = "サブフォルダも検索する";
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.SystemColors.Info;
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMsg.Location = new System.Drawing.Point(0, 271);
            this.txtMsg.MaxLength = 65535;
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(600, 150);
            this.txtMsg.TabIndex = 8;
            this.txtMsg.TabStop = false;
            this.txtMsg.Text = "";
            this.txtMsg.WordWrap = false;
            this.txtMsg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMsg_KeyDown);
            // 
            // chkUTF8
            // 
            this.chkUTF8.Location = new System.Drawing.Point(148, 424);
            this.chkUTF8.Name = "chkUTF8";
            this.chkUTF8.Size = new System.Drawing.Size(126, 24);
            this.chkUTF8.TabIndex = 6;
            this.chkUTF8.Text = "UTF8で取り扱う";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] {
            "ﾌｧｲﾙ",
            "ﾌｫﾙﾀﾞ"});
            this.cboType.Location = new System.Drawing.Point(90, 0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(60, 20);
            this.cboType.TabIndex = 0;
            this.cboType.TabStop = false;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(324, 424);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 25);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "クリア";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // ctxClearMenu
            // 
            this.ctxClearMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuClearFormAll,
            this.mnuClearReplaceContent});
            // 
            // mnuClearFormAll
            // 
            this.mnuClearFormAll.Index = 0;
            this.mnuClearFormAll.Text = "全画面";
            this.mnuClearFormAll.Click += new System.EventHandler(this.mnuClearFormAll_Click);
            // 
            // mnuClearReplaceContent
            // 
            this.mnuClearReplaceContent.Index = 1;
            this.mnuClearReplaceContent.Text = "置換内容";
            this.mnuClearReplaceContent.Click += new System.EventHandler(this.mnuClearReplaceContent_Click);
            // 
            // frmFolderSubFilesContentReplace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.chkUTF8);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.chkSubFolder);
            this.Controls.Add(this.btnReplaceLine);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.txtExtendNames);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmFolderSubFilesContentReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ファイルから内容置換";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFolderSubFilesContentReplace_KeyDown);
            this.Load += new System.EventHandler(this.frmFolderSubFilesContentReplace_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlRight1.ResumeLayout(false);
            this.pnlLeft1.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
		
		#region  標準処理 
        
        /// <summary>
        /// 初期状態を保存する
        /// 
        /// </summary>
        /// <remarks>
        /// 　2011/08/28
        /// </remarks>
        private void SaveFormValue()
        {
            // Persists every input under one section so Action0 can restore it when the form opens
            // next. The mode is stored as the combo index.
            SetKeyValue("FolderSubFilesContentReplace", "KensakuType", cboType.SelectedIndex.ToString());
            SetKeyValue("FolderSubFilesContentReplace", "Folder", txtFolder.Text);
            SetKeyValue("FolderSubFilesContentReplace", "ExtendNames", txtExtendNames.Text);
            SetKeyValue("FolderSubFilesContentReplace", "ReplaceFrom", txtReplaceFrom.Text);
            SetKeyValue("FolderSubFilesContentReplace", "ReplaceTo", txtReplaceTo.Text);
            SetKeyValue("FolderSubFilesContentReplace", "IsSubFolder", chkSubFolder.Checked.ToString());
            SetKeyValue("FolderSubFilesContentReplace", "IsUTF8", chkUTF8.Checked.ToString());
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <remarks>
        /// 　2011/08/28
        /// </remarks>
		private void Action0()
        {
            // Falls back to file mode (index 0) when the stored value is missing or not a number.
            try
            {
                // Sets the index before restoring the path. Changing the index clears txtFolder,
                // so the reverse order would wipe the restored path.
                cboType.SelectedIndex = int.Parse(GetKeyValueByAdd("FolderSubFilesContentReplace", "KensakuType"));
            }
            catch
            {
                // Example: a stored "5" makes the setter throw because the list has only two
                // items, so the mode falls back to 0. A stored "-1" is accepted and leaves no mode
                // selected.
                cboType.SelectedIndex = 0;
            }
            txtFolder.Text = GetKeyValueByAdd("FolderSubFilesContentReplace", "Folder");
            txtExtendNames.Text = GetKeyValueByAdd("FolderSubFilesContentReplace", "ExtendNames");
            txtReplaceFrom.Text = GetKeyValueByAdd("FolderSubFilesContentReplace", "ReplaceFrom");
            txtReplaceTo.Text = GetKeyValueByAdd("FolderSubFilesContentReplace", "ReplaceTo");
            // bool.ToString writes "True" or "False"; the comparison ignores case and surrounding
            // spaces, and any other value counts as false.
            if (GetKeyValueByAdd("FolderSubFilesContentReplace", "IsSubFolder").ToUpper().Trim() == "TRUE")
            {
                chkSubFolder.Checked = true;
            }
            else
            {
                chkSubFolder.Checked = false;
            }

            if (GetKeyValueByAdd("FolderSubFilesContentReplace", "IsUTF8").ToUpper().Trim() == "TRUE")
            {
                chkUTF8.Checked = true;
            }
            else
            {
                chkUTF8.Checked = false;
            }
            txtFolder.Focus();
        }

        /// <summary>
        /// 画面のロード時処理
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void frmFolderSubFilesContentReplace_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            // 0 matches the suffix of Action0, which restores the saved inputs.
            Gen_Act_Cmd(0);

        }

        /// <summary>
        /// 登録キーダウン時の動作定義
        /// 
        /// </summary>
        /// <remarks>
        /// 　2011/08/28</remarks>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void frmFolderSubFilesContentReplace_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys KeyCode = eventArgs.KeyCode;

            // KeyPreview is on, so Escape closes the form whatever control has focus.
            if (KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// 検索ファイル/フォルダ選択ボタン動作定義
        /// 
        /// </summary>
        /// <remarks>
        /// 　2011/08/28
        /// </remarks>
        private void Action2()
        {
            // When the index is -1, neither case runs and no dialog opens.
            switch (cboType.SelectedIndex)
            {
                case 0:
                    //ファイル選択
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    // The first browse in a process starts in the current directory; later browses
                    // start where the last pick was made, in either mode.
                    if (StringUtil.IsNullOrZeroLengthString(LastSelectedFolder))
                    {
                        openFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                    }
                    else
                    {
                        openFileDialog.InitialDirectory = LastSelectedFolder;
                    }
                    openFileDialog.Filter = "すべてのファイル(*.*)|*.*";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.Title = "ファイルを選択してください";
                    // Restores the process current directory after the dialog closes, because the
                    // dialog can change it.
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.CheckFileExists = true;
                    openFileDialog.CheckPathExists = true;
                    openFileDialog.Multiselect = false;
                    // On Cancel the path box keeps its previous text and LastSelectedFolder is
                    // unchanged.
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtFolder.Text = openFileDialog.FileName;
                        // In file mode, the file's directory is remembered, so the folder dialog
                        // can open at the same place.
                        LastSelectedFolder = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                    }
                    break;
                case 1:
                    //フォルダ選択
                    System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

                    folderBrowserDialog.Description = "フォルダを指定してください。";

                    if (!StringUtil.IsNullOrZeroLengthString(LastSelectedFolder))
                    {
                        // SelectedPath preselects that folder, so the tree opens at the last
                        // location.
                        folderBrowserDialog.SelectedPath = LastSelectedFolder;
                    }
                    else
                    {
                        folderBrowserDialog.SelectedPath = System.Environment.CurrentDirectory;
                    }
                    // Only existing folders can be chosen; the replace works on folders that
                    // already exist.
                    folderBrowserDialog.ShowNewFolderButton = false;
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.txtFolder.Text = folderBrowserDialog.SelectedPath;
                        // In folder mode the chosen folder itself is remembered, not its parent.
                        LastSelectedFolder = folderBrowserDialog.SelectedPath;
                    }
                    
                    break;
                    
            }
        }

		private void btnFolderSelect_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// 2 matches Action2, the browse dialog for the current mode.
			Gen_Act_Cmd(2);
		}

        /// <summary>
        /// Requires a path and at least one of the two replace texts. An empty source with a
        /// non-empty target passes this check.
        /// </summary>
        private bool IsFolderInputted()
        {
            // Only emptiness is checked; the path is not tested here for existence or for matching
            // the mode.
            if (StringUtil.IsNullOrZeroLengthString(txtFolder.Text))
            {
                MessageBox.Show("検索フォルダを入力してください。", "置換処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtFolder.Focus();
                return false;
            }
            else if (StringUtil.IsNullOrZeroLengthString(txtReplaceFrom.Text) && StringUtil.IsNullOrZeroLengthString(txtReplaceTo.Text))
            {
                MessageBox.Show("置換文字列を入力してください。", "置換処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtReplaceFrom.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Appends one log line, with a CRLF separator so that the multiline box shows each entry
        /// on its own line.
        /// </summary>
        private void AddMsg(string msg)
        {
            if (StringUtil.IsNullOrZeroLengthString(txtMsg.Text))
            {
                txtMsg.Text = msg;
            }
            else
            {
                txtMsg.Text += "\r\n" + msg;
            }
            // Moves the caret to the end so the newest message stays in view.
            txtMsg.SelectionStart = txtMsg.Text.Length;
            txtMsg.ScrollToCaret();
            // Lets the log redraw while the replace loop keeps the UI thread busy.
            Application.DoEvents();
        }
        /// <summary>
        /// 行単位で置換処理する
        /// 
        /// </summary>
        /// <param name="content"></param>
        /// <param name="src"></param>
        /// <param name="des"></param>
        /// <returns></returns>
        /// <remarks>2012/02/09</remarks>
        private string ReplaceByLine(string content, string src, string des)
        {
            // Pairs the Nth line of src with the Nth line of des. Example: src "a\nb\nc" and des
            // "x\ny" replace a with x and b with y, and they delete every c, because des runs out
            // after two lines.
            bool blnDesEnded = false;
            // ReadLine splits on CR, LF or CRLF and drops the break, so each search line is plain
            // text and matches whatever line endings the content uses.
            StringReader srcReader= new StringReader(src);
            StringReader desReader = new StringReader(des);
            string strSrcLine = srcReader.ReadLine();
            string strDesLine = desReader.ReadLine();
            // An empty src yields no lines, so the loop never runs and the content comes back
            // unchanged.
            while (strSrcLine != null)
            {
                if (strDesLine == null)
                {
                    // From here on des is no longer read, so strDesLine stays "" for all remaining
                    // src lines.
                    blnDesEnded = true;
                    strDesLine = "";
                }
                // Empty src lines are skipped, so blank lines in the source box never match.
                // Replacements run in order on the already changed content, so a later src line
                // can also match text produced by an earlier one.
                if ((strSrcLine.Length > 0) && (StringUtil.GetCountStringInString(content, strSrcLine) > 0))
                {
                    // This flag is the only signal back to the caller. The caller clears it before
                    // each file, so it reports that file alone.
                    mblnLineReplacedFlg = true;
                    // Ordering example: with src "a\nb", des "b\nc" and content "ab", the first
                    // pass gives "bb" and the second gives "cc".
                    content = content.Replace(strSrcLine, strDesLine);
                }
                // des advances even when the src line was blank or unmatched, so pairing stays by
                // position: src lines "a", "", "b" with des lines "x", "y", "z" map a to x and b
                // to z.
                strSrcLine = srcReader.ReadLine();
                if (!blnDesEnded)
                {
                    strDesLine = desReader.ReadLine();
                }
            }
            return content;
        }

        /// <summary>
        /// Subfolders are processed before the files of the current folder. The extension filter is
        /// reapplied inside each subfolder by the recursive call. Paths are joined as
        /// convertFilePath(folder) plus the entry name.
        /// </summary>
        private void FileContentReplace(string folder, bool issubfolder, string src, string des)
        {
            ArrayList dirs, files;
            // The entries are joined to convertFilePath(folder) below, so they are used as names
            // relative to folder.
            dirs = FileUtil.getSubDirectories(folder);
            files = FileUtil.getSubFiles(folder);
            if (!StringUtil.IsNullOrZeroLengthString(txtExtendNames.Text))
            {
                // The filter applies only to files; subfolders are entered whatever their names.
                files = GCom.DoFilesFilter(files, txtExtendNames.Text);
            }
            // When issubfolder is false, the loop still runs but does nothing, so only the top
            // folder is processed.
            for (int i = 0; i < dirs.Count; i++)
            {
                if (issubfolder)
                {
                    FileContentReplace(FileUtil.convertFilePath(folder) + dirs[i].ToString(), issubfolder, src, des);
                }
            }
            // One FileIO instance serves every file of this folder, and each recursive call
            // creates its own.
            com.drarono.io.@file.FileIO fileObj = new com.drarono.io.@file.FileIO();
            // fullpath is declared outside the try so that the catch can name the file that
            // failed.
            string fullpath = "", content = "";
            for (int j = 0; j < files.Count; j++)
            {
                fullpath = FileUtil.convertFilePath(folder) + files[j].ToString();
                try
                {
                    if (chkUTF8.Checked == true)
                    {
                        content = fileObj.IFileString(fullpath, Encoding.UTF8);
                        // ReplaceMode is set by the button handler before the action runs. Any
                        // value other than 1 or 2 reads the file and leaves it untouched, with no
                        // message.
                        switch (ReplaceMode)
                        {
                            case 1:
                                // Mode 1 searches for the whole source text as one string. Text
                                // typed into the multiline box breaks lines with CRLF, so a
                                // multi-line source matches only content with CRLF endings.
                                if (StringUtil.GetCountStringInString(content, src) > 0)
                                {
                                    // String.Replace is ordinal and case-sensitive and replaces
                                    // every non-overlapping match from left to right: "aaa" with
                                    // src "aa" and des "b" becomes "ba".
                                    content = content.Replace(src, des);
                                    // In mode 1 only files that matched are written, so unmatched
                                    // files are left as they were on disk.
                                    fileObj.OStringFileUTF8(fullpath, content, FileMode.Create);
                                    AddMsg(fullpath + "　置換成功");
                                }
                                else
                                {
                                    AddMsg(fullpath + "　置換内容なし");
                                }
                                break;
                            case 2:
                                // Line mode writes the file back even when nothing matched. Only
                                // the log message differs.
                                mblnLineReplacedFlg = false;
                                content = ReplaceByLine(content, src, des);
                                // FileMode.Create overwrites the file in place; no copy of the old
                                // content is kept.
                                fileObj.OStringFileUTF8(fullpath, content, FileMode.Create);
                                if (mblnLineReplacedFlg == true)
                                {
                                    AddMsg(fullpath + "　行単位置換完成");
                                }
                                else
                                {
                                    AddMsg(fullpath + "　置換内容なし");
                                }
                                break;
                        }

                    }
                    else
                    {
                        // Same flow as the UTF-8 branch, but it uses the FileIO default-encoding
                        // read and write calls instead of the UTF-8 ones.
                        content = fileObj.IFileString(fullpath);
                        switch (ReplaceMode)
                        {
                            case 1:
                                if (StringUtil.GetCountStringInString(content, src) > 0)
                                {
                                    content = content.Replace(src, des);
                                    fileObj.OStringFileDefault(fullpath, content, FileMode.Create);
                                    AddMsg(fullpath + "　置換成功");
                                }
                                else
                                {
                                    AddMsg(fullpath + "　置換内容なし");
                                }
                                break;
                            case 2:
                                mblnLineReplacedFlg = false;
                                content = ReplaceByLine(content, src, des);
                                fileObj.OStringFileDefault(fullpath, content, FileMode.Create);
                                if (mblnLineReplacedFlg == true)
                                {
                                    AddMsg(fullpath + "　行単位置換完成");
                                }
                                else
                                {
                                    AddMsg(fullpath + "　置換内容なし");
                                }
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure on one file is logged with the exception message, and the loop
                    // continues with the next file.
                    AddMsg(fullpath + "　置換失敗　" + e.Message);
                }
                // Pumps messages after each file so the window repaints and the log stays visible
                // during long runs.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// issubfolder is accepted but not used here; file mode always handles exactly one file.
        /// </summary>
        private void SingleFileContentReplace(string filename, bool issubfolder, string src, string des)
        {
            // No extension filter applies here, so the chosen file is processed whatever its
            // extension.
            string fullpath = filename;
            string content = "";
            com.drarono.io.@file.FileIO fileObj = new com.drarono.io.@file.FileIO(); 
            try
            {
                if (chkUTF8.Checked == true)
                {
                    // Same read, replace and write steps as the per-file body of
                    // FileContentReplace, applied to one path.
                    content = fileObj.IFileString(filename, Encoding.UTF8);
                    switch (ReplaceMode)
                    {
                        case 1:
                            if (StringUtil.GetCountStringInString(content, src) > 0)
                            {
                                content = content.Replace(src, des);
                                fileObj.OStringFileUTF8(fullpath, content, FileMode.Create);
                                AddMsg(fullpath + "　置換成功");
                            }
                            else
                            {
                                AddMsg(fullpath + "　置換内容なし");
                            }
                            break;
                        case 2:
                            mblnLineReplacedFlg = false;
                            content = ReplaceByLine(content, src, des);
                            fileObj.OStringFileUTF8(fullpath, content, FileMode.Create);
                            if (mblnLineReplacedFlg == true)
                            {
                                AddMsg(fullpath + "　行単位置換完成");
                            }
                            else
                            {
                                AddMsg(fullpath + "　置換内容なし");
                            }
                            break;
                    }
                }
                else
                {
                    content = fileObj.IFileString(filename);
                    switch (ReplaceMode)
                    {
                        case 1:
                            if (StringUtil.GetCountStringInString(content, src) > 0)
                            {
                                content = content.Replace(src, des);
                                fileObj.OStringFileDefault(fullpath, content, FileMode.Create);
                                AddMsg(fullpath + "　置換成功");
                            }
                            else
                            {
                                AddMsg(fullpath + "　置換内容なし");
                            }
                            break;
                        case 2:
                            mblnLineReplacedFlg = false;
                            content = ReplaceByLine(content, src, des);
                            fileObj.OStringFileDefault(fullpath, content, FileMode.Create);
                            if (mblnLineReplacedFlg == true)
                            {
                                AddMsg(fullpath + "　行単位置換完成");
                            }
                            else
                            {
                                AddMsg(fullpath + "　置換内容なし");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged rather than rethrown, so Action1 or Action3 still saves the
                // inputs and shows the finished message.
                AddMsg(fullpath + "　置換失敗　" + e.Message);
            }
        }

        /// <summary>
        /// 一括置換動作定義
        /// 
        /// </summary>
        /// <remarks>
        /// 　2011/08/28
        /// </remarks>
		private void Action1()
        {
            // When validation fails, nothing is cleared, run or saved.
            if (!IsFolderInputted())
            {
                return;
            }
            // The log is cleared for each run, so it lists only this run's files.
            txtMsg.Text = "";
            switch (cboType.SelectedIndex)
            {
                case 0:
                    
                    SingleFileContentReplace(txtFolder.Text, chkSubFolder.Checked, txtReplaceFrom.Text, txtReplaceTo.Text);
                    break;
                case 1:
                    FileContentReplace(txtFolder.Text, chkSubFolder.Checked, txtReplaceFrom.Text, txtReplaceTo.Text);
                    break;
            }
            // Saves inputs only after a run that passed validation.
            SaveFormValue();
            // This message appears after every run that passed validation, even if every file
            // failed; per-file results are only in the log.
            MessageBox.Show("一括置換処理は終わりました。", "完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		private void btnOK_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
            // The mode must be set before the action runs, because the replace methods read it
            // instead of taking it as an argument.
            ReplaceMode = 1;
			// 1 matches the suffix of Action1.
			Gen_Act_Cmd(1);
		}
        /// <summary>
        /// 行単位置換動作定義
        /// 
        /// </summary>
        /// <remarks>
        /// 　2011/08/28
        /// </remarks>
		private void Action3()
        {
            // Same steps as Action1 apart from the closing message; the line-by-line behaviour
            // comes only from ReplaceMode being 2.
            if (!IsFolderInputted())
            {
                return;
            }
            txtMsg.Text = "";
            switch (cboType.SelectedIndex)
            {
                case 0:

                    SingleFileContentReplace(txtFolder.Text, chkSubFolder.Checked, txtReplaceFrom.Text, txtReplaceTo.Text);
                    break;
                case 1:
                    FileContentReplace(txtFolder.Text, chkSubFolder.Checked, txtReplaceFrom.Text, txtReplaceTo.Text);
                    break;
            }
            SaveFormValue();
            MessageBox.Show("行単位置換処理は終わりました。", "完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnReplaceLine_Click(object eventSender, EventArgs eventArgs)
        {
            // Same as the bulk button, with mode 2 for line-by-line replacement.
            ReplaceMode = 2;
            // 3 matches the suffix of Action3.
            Gen_Act_Cmd(3);
        }

        #endregion
        /// <summary>
        /// Set by ReplaceByLine and reset by the caller before each file, so it only has meaning
        /// right after a mode 2 call.
        /// </summary>
        private bool mblnLineReplacedFlg = false;
        /// <summary>
        /// Stays 0 until a run button is pressed, then keeps the last mode, because nothing resets
        /// it.
        /// </summary>
        private int ReplaceMode = 0;

        private void txtReplaceFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // A multiline TextBox does not handle Ctrl+A by itself on this framework, so
            // select-all is done here.
            if ((e.Control == true) && (e.KeyCode == Keys.A))
            {
                txtReplaceFrom.SelectAll();
            }
        }

        private void txtReplaceTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Ctrl+A handling as the source box.
            if ((e.Control == true) && (e.KeyCode == Keys.A))
            {
                txtReplaceTo.SelectAll();
            }
        }

        private void txtMsg_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A here selects the whole log, so it can be copied.
            if ((e.Control == true) && (e.KeyCode == Keys.A))
            {
                txtMsg.SelectAll();
            }
        }

        /// <summary>
        /// Fires whenever the index changes, including when Action0 or Action4 set it, not only on
        /// a user's choice.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A file path and a folder path are not interchangeable, so switching the mode drops
            // the current path.
            txtFolder.Text = "";
        }

        private void Action4()
        {
            // Setting the index also fires the clearing handler. The checkboxes keep their state
            // and are saved as they are.
            cboType.SelectedIndex = 0;
            // Cleared explicitly because the handler runs only when the index actually changes; if
            // it was already 0, no event is raised.
            txtFolder.Text = "";
            txtExtendNames.Text = "";
            txtReplaceFrom.Text = "";
            txtReplaceTo.Text = "";
            txtMsg.Text = "";
            // Saves the cleared values, so the next opening also starts empty.
            SaveFormValue();
            txtFolder.Focus();
        }

        private void mnuClearFormAll_Click(object sender, EventArgs e)
        {
            // 4 matches the suffix of Action4, the full clear.
            Gen_Act_Cmd(4);
        }

        private void Action5()
        {
            // Only the two replace boxes are emptied on screen; the path, extensions, checkboxes
            // and log stay as they are.
            txtReplaceFrom.Text = "";
            txtReplaceTo.Text = "";
            // Only the two replace texts are cleared in storage; the other saved inputs stay.
            SetKeyValue("FolderSubFilesContentReplace", "ReplaceFrom", txtReplaceFrom.Text);
            SetKeyValue("FolderSubFilesContentReplace", "ReplaceTo", txtReplaceTo.Text);
            txtReplaceFrom.Focus();
        }

        private void mnuClearReplaceContent_Click(object sender, EventArgs e)
        {
            // 5 matches the suffix of Action5, which clears only the replace texts.
            Gen_Act_Cmd(5);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Opens the clear menu just below the button's bottom edge.
            ctxClearMenu.Show(btnClear, new Point(0, btnClear.Height));
        }

    }
}
