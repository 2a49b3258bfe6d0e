/*
 * A dialog for editing per-language output templates (header, footer, prefix, suffix, space count,
 * format type and tab conversion), kept as keys in a settings section named after each language.
 * On load, the language names come from the comma-separated "LanguageMenu" key of the "Language"
 * section and become tree nodes. Changing the selection saves the fields into the previously shown
 * language's section, tracked in lastNoteNM, and then loads the new one. Confirm saves the current
 * language and closes, and the context menu renames a language in both the list and its section.
 * Event handlers pass a command number to the inherited Gen_Act_Cmd.
 */
namespace DraroNo
{
	#region using 

	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using com.drarono;
	using DraroNo.common;
	using System.Resources;
	using com.drarono.server.config;
	using com.drarono.server.monitor;
	using com.drarono.util;

	#endregion
	internal class frmLanguageTool :  frmBaseForm
	{
		#region 外部変数
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.TreeView trvLangNames;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlFill;
		private System.Windows.Forms.TextBox txtHeader;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtFooter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Numeric box whose stored value is written back as text; when loading fails to yield a
		/// usable number it is reset to 80.
		/// </summary>
		private System.Windows.Forms.NumericUpDown txtSpaceCount;
		private System.Windows.Forms.TextBox txtPreWord;
		private System.Windows.Forms.TextBox txtBackWord;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.ContextMenu CtxRenameMnu;
		private System.Windows.Forms.MenuItem mnuReanme;
		private System.Windows.Forms.GroupBox groupBoxFooter;
		private System.Windows.Forms.GroupBox groupBoxHeader;
		private System.Windows.Forms.ComboBox cboFormatType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkSpaceToTab;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region メソッド
		public frmLanguageTool()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLanguageTool));
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.trvLangNames = new System.Windows.Forms.TreeView();
			this.CtxRenameMnu = new System.Windows.Forms.ContextMenu();
			this.mnuReanme = new System.Windows.Forms.MenuItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlFill = new System.Windows.Forms.Panel();
			this.groupBoxFooter = new System.Windows.Forms.GroupBox();
			this.txtFooter = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboFormatType = new System.Windows.Forms.ComboBox();
			this.txtBackWord = new System.Windows.Forms.TextBox();
			this.txtPreWord = new System.Windows.Forms.TextBox();
			this.txtSpaceCount = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxHeader = new System.Windows.Forms.GroupBox();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.btnQuit = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.chkSpaceToTab = new System.Windows.Forms.CheckBox();
			this.pnlLeft.SuspendLayout();
			this.pnlFill.SuspendLayout();
			this.groupBoxFooter.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSpaceCount)).BeginInit();
			this.groupBoxHeader.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.trvLangNames);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(150, 421);
			this.pnlLeft.TabIndex = 0;
			// 
			// trvLangNames
			// 
			this.trvLangNames.ContextMenu = this.CtxRenameMnu;
			this.trvLangNames.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvLangNames.FullRowSelect = true;
			this.trvLangNames.HideSelection = false;
			this.trvLangNames.ImageIndex = -1;
			this.trvLangNames.Location = new System.Drawing.Point(0, 0);
			this.trvLangNames.Name = "trvLangNames";
			this.trvLangNames.SelectedImageIndex = -1;
			this.trvLangNames.Size = new System.Drawing.Size(150, 421);
			this.trvLangNames.TabIndex = 0;
			this.trvLangNames.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvLangNames_AfterSelect);
			// 
			// CtxRenameMnu
			// 
			this.CtxRenameMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuReanme});
			// 
			// mnuReanme
			// 
			this.mnuReanme.Index = 0;
			this.mnuReanme.Text = "名称変更";
			this.mnuReanme.Click += new System.EventHandler(this.mnuReanme_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(150, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 421);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlFill
			// 
			this.pnlFill.Controls.Add(this.groupBoxFooter);
			this.pnlFill.Controls.Add(this.groupBox2);
			this.pnlFill.Controls.Add(this.groupBoxHeader);
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.Location = new System.Drawing.Point(153, 0);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.Size = new System.Drawing.Size(561, 421);
			this.pnlFill.TabIndex = 2;
			this.pnlFill.Resize += new System.EventHandler(this.pnlFill_Resize);
			this.pnlFill.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFill_Paint);
			// 
			// groupBoxFooter
			// 
			this.groupBoxFooter.Controls.Add(this.txtFooter);
			this.groupBoxFooter.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxFooter.Location = new System.Drawing.Point(0, 270);
			this.groupBoxFooter.Name = "groupBoxFooter";
			this.groupBoxFooter.Size = new System.Drawing.Size(561, 150);
			this.groupBoxFooter.TabIndex = 2;
			this.groupBoxFooter.TabStop = false;
			this.groupBoxFooter.Text = "フッター";
			// 
			// txtFooter
			// 
			this.txtFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFooter.Location = new System.Drawing.Point(3, 15);
			this.txtFooter.Multiline = true;
			this.txtFooter.Name = "txtFooter";
			this.txtFooter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFooter.Size = new System.Drawing.Size(555, 132);
			this.txtFooter.TabIndex = 5;
			this.txtFooter.Text = "";
			this.txtFooter.WordWrap = false;
			this.txtFooter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFooter_KeyDown);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkSpaceToTab);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.cboFormatType);
			this.groupBox2.Controls.Add(this.txtBackWord);
			this.groupBox2.Controls.Add(this.txtPreWord);
			this.groupBox2.Controls.Add(this.txtSpaceCount);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 150);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(561, 120);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "明細";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(166, 86);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "フォーマットタイプ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboFormatType
			// 
			this.cboFormatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormatType.Location = new System.Drawing.Point(260, 88);
			this.cboFormatType.Name = "cboFormatType";
			this.cboFormatType.Size = new System.Drawing.Size(88, 20);
			this.cboFormatType.TabIndex = 5;
			// 
			// txtBackWord
			// 
			this.txtBackWord.Location = new System.Drawing.Point(82, 58);
			this.txtBackWord.Name = "txtBackWord";
			this.txtBackWord.Size = new System.Drawing.Size(470, 19);
			this.txtBackWord.TabIndex = 3;
			this.txtBackWord.Text = "";
			this.txtBackWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBackWord_KeyDown);
			// 
			// txtPreWord
			// 
			this.txtPreWord.Location = new System.Drawing.Point(82, 28);
			this.txtPreWord.Name = "txtPreWord";
			this.txtPreWord.Size = new System.Drawing.Size(470, 19);
			this.txtPreWord.TabIndex = 2;
			this.txtPreWord.Text = "";
			this.txtPreWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPreWord_KeyDown);
			// 
			// txtSpaceCount
			// 
			this.txtSpaceCount.Location = new System.Drawing.Point(82, 88);
			this.txtSpaceCount.Name = "txtSpaceCount";
			this.txtSpaceCount.Size = new System.Drawing.Size(52, 19);
			this.txtSpaceCount.TabIndex = 4;
			this.txtSpaceCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSpaceCount.Value = new System.Decimal(new int[] {
																		80,
																		0,
																		0,
																		0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 86);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "スペース数";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "接尾語";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "接頭語";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxHeader
			// 
			this.groupBoxHeader.Controls.Add(this.txtHeader);
			this.groupBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxHeader.Location = new System.Drawing.Point(0, 0);
			this.groupBoxHeader.Name = "groupBoxHeader";
			this.groupBoxHeader.Size = new System.Drawing.Size(561, 150);
			this.groupBoxHeader.TabIndex = 0;
			this.groupBoxHeader.TabStop = false;
			this.groupBoxHeader.Text = "ヘッダー";
			// 
			// txtHeader
			// 
			this.txtHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHeader.Location = new System.Drawing.Point(3, 15);
			this.txtHeader.Multiline = true;
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtHeader.Size = new System.Drawing.Size(555, 132);
			this.txtHeader.TabIndex = 1;
			this.txtHeader.Text = "";
			this.txtHeader.WordWrap = false;
			this.txtHeader.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHeader_KeyDown);
			// 
			// btnQuit
			// 
			this.btnQuit.Location = new System.Drawing.Point(632, 2);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(75, 24);
			this.btnQuit.TabIndex = 4;
			this.btnQuit.Text = "閉じる";
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(545, 2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "確定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnQuit);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 421);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(714, 30);
			this.pnlBottom.TabIndex = 5;
			this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
			// 
			// chkSpaceToTab
			// 
			this.chkSpaceToTab.Location = new System.Drawing.Point(380, 86);
			this.chkSpaceToTab.Name = "chkSpaceToTab";
			this.chkSpaceToTab.Size = new System.Drawing.Size(80, 24);
			this.chkSpaceToTab.TabIndex = 7;
			this.chkSpaceToTab.Text = "Tab変換";
			// 
			// frmLanguageTool
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(714, 451);
			this.Controls.Add(this.pnlFill);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "frmLanguageTool";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "言語作成定義";
			this.Resize += new System.EventHandler(this.frmLanguageTool_Resize);
			this.Load += new System.EventHandler(this.frmLanguageTool_Load);
			this.pnlLeft.ResumeLayout(false);
			this.pnlFill.ResumeLayout(false);
			this.groupBoxFooter.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSpaceCount)).EndInit();
			this.groupBoxHeader.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region メインコントロール用

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void pnlFill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}


		private void Action0()
		{//画面初期化


			// The position of each entry is what gets saved as FormatType, so reordering these
			// items changes the meaning of every saved setting.
			cboFormatType.Items.Clear();
			cboFormatType.Items.Add("VB風");
			cboFormatType.Items.Add("Java風");
			cboFormatType.Items.Add("処理しない");
			cboFormatType.SelectedIndex = 0;


			trvLangNames.Nodes.Clear();
			CustomXMLMonitor objMonitor = new CustomXMLMonitor();
			CustomSection objSection = null;
			
			//setup情報の読み込み
			objSection = (CustomSection)objMonitor.Sectiones["Language"]; 
			// When the settings have no "Language" section, a warning is shown and the tree stays
			// empty, so no language can be edited.
			if (objSection != null)
			{

				string lw_LanguageMenu = SystemUtil.FindKeyValueCutNull("Language","LanguageMenu");
				if(!StringUtil.IsNullOrZeroLengthString(lw_LanguageMenu))
				{
					// Entries are not trimmed, so "C#, Java" yields a node named " Java"; the
					// rename code compares trimmed names to cope with this.
					string[] langArray = lw_LanguageMenu.Split(new char[]{','});
					// Splitting a non-empty string always gives at least one entry, so Nodes[0]
					// exists here.
					if(langArray.Length > 0)
					{
						for(int lw_counter = 0 ; lw_counter < langArray.Length ; lw_counter++)
						{
							trvLangNames.Nodes.Add(langArray[lw_counter]);
						}
						trvLangNames.SelectedNode = trvLangNames.Nodes[0];
						LoadContentFromTree();
						// AfterSelect's Action1 does not run inside this action, so the shown language is
						// recorded here; otherwise its edits are not saved when another language is chosen.
						lastNoteNM = trvLangNames.SelectedNode.Text;
					}				
				}
			}
			else
			{
				MessageBox.Show("設定ファイル[setup/setup.xml]が古いので、setup.xmlとlanguage.xmlを更新してください。","言語作成機能" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
			}
		}

		private void frmLanguageTool_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);			
		}

		#region 内容の取得と保存


		/// <summary>
		/// Treeを現在の内容へ保存します。
		/// </summary>
		private void SaveContentToTree( string sectionname )
		{
			// All seven keys are written together; SpaceToTab is stored as bool.ToString(), which
			// is "True" or "False".
			SystemUtil.SetKeyValue(sectionname,"Header",txtHeader.Text);
			SystemUtil.SetKeyValue(sectionname,"Pre",txtPreWord.Text);
			SystemUtil.SetKeyValue(sectionname,"Back",txtBackWord.Text);
			SystemUtil.SetKeyValue(sectionname,"SpaceCount",txtSpaceCount.Text);
			SystemUtil.SetKeyValue(sectionname,"Footer",txtFooter.Text);
			SystemUtil.SetKeyValue(sectionname,"FormatType",cboFormatType.SelectedIndex.ToString());
			SystemUtil.SetKeyValue(sectionname,"SpaceToTab",chkSpaceToTab.Checked.ToString());
		}

		/// <summary>
		/// 現在のNodeSelectに従って、内容を表示します
		/// </summary>
		private void LoadContentFromTree()
		{
			txtHeader.Text = SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"Header");
			txtPreWord.Text = SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"Pre");
			txtBackWord.Text = SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"Back");
			try
			{
				// Parse throws on an empty or non-numeric value, and Value throws when the number
				// is outside the control's range (0 to 100 by default). For example, a stored
				// "120" falls back to 80.
				txtSpaceCount.Value = decimal.Parse(SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"SpaceCount"));
			}
			catch
			{
				txtSpaceCount.Value = 80;
			}
			txtFooter.Text = SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"Footer");

			try
			{
				// A non-numeric FormatType, or an index outside the three items (for example "3"),
				// throws; the catch treats this as an outdated file, warns and closes the dialog.
				cboFormatType.SelectedIndex = Int32.Parse(SystemUtil.FindKeyValueCutNull(trvLangNames.SelectedNode.Text ,"FormatType"));
				string wl_SpaceToTab = GetKeyValueByAdd(trvLangNames.SelectedNode.Text ,"SpaceToTab");
				// The comparison ignores case, so "True", "true" and "TRUE" all tick the box.
				if(wl_SpaceToTab.ToUpper() == "TRUE")
				{
					chkSpaceToTab.Checked = true;
				}
				else
				{
					chkSpaceToTab.Checked = false;
				}
			}
			catch
			{
				MessageBox.Show("設定ファイル[setup/language.xml]が古いので、最新ファイルを更新してください。","言語作成機能" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
				Close();
			}
		}

		/// <summary>
		/// The order matters: the old language is saved before the fields are overwritten by the
		/// new one, and then the new name is recorded for the next switch. On the first switch
		/// lastNoteNM is empty and nothing is saved.
		/// </summary>
		private void Action1()
		{//TreeのNodeが変更が下時
			if(!StringUtil.IsNullOrZeroLengthString(lastNoteNM))
			{
				SaveContentToTree(lastNoteNM);
			}
			LoadContentFromTree();
			lastNoteNM = trvLangNames.SelectedNode.Text;
		}

		private void trvLangNames_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		#endregion

		/// <summary>
		/// Only the selected language is saved here; the others were written when the user moved
		/// away from them.
		/// </summary>
		private void Action2()
		{
			if((trvLangNames.SelectedNode != null) && (!StringUtil.IsNullOrZeroLengthString(trvLangNames.SelectedNode.Text)))
			{
				SaveContentToTree(trvLangNames.SelectedNode.Text);
			}
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);			
		}

		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			// Closes without saving the edits shown for the current language.
			Close();		
		}

		private void Action3()
		{
			if (trvLangNames.SelectedNode == null)
			{
				MessageBox.Show("選択ノードがありません。","処理停止" , MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}

			// Built-in language names are compared after trimming and cannot be renamed.
			switch(trvLangNames.SelectedNode.Text.Trim())
			{
				case "VB.Net":
				case "C#":
				case "Java":
					MessageBox.Show("内部言語の名称が変更できません。","処理停止" , MessageBoxButtons.OK , MessageBoxIcon.Error);
					return;
			}

			frmLanguageNM objfrmLanguageNM = new frmLanguageNM();		
			objfrmLanguageNM.InputtedName = trvLangNames.SelectedNode.Text;
			objfrmLanguageNM.ShowDialog();
			// OKFlg is the only sign that the rename dialog was confirmed; otherwise nothing
			// changes.
			if(objfrmLanguageNM.OKFlg)
			{
				string lw_LanguageMenu = SystemUtil.FindKeyValueCutNull("Language","LanguageMenu");
				string[] NameList = lw_LanguageMenu.Split(new char[]{','});

				lw_LanguageMenu = "";
				// Rebuilds the list, swapping each matching entry for the new name. For example,
				// renaming Foo to Bar turns "VB.Net,C#,Foo" into "VB.Net,C#,Bar". Entries that do
				// not match keep their original spacing.
				for(int i = 0 ; i < NameList.Length ; i++)
				{
					if(NameList[i].Trim() == trvLangNames.SelectedNode.Text.Trim())
						NameList[i]= objfrmLanguageNM.InputtedName;				

					if(i==0)
						lw_LanguageMenu += NameList[i];
					else
						lw_LanguageMenu += "," + NameList[i];
				}
				SystemUtil.SetKeyValue("Language","LanguageMenu",lw_LanguageMenu);
				// The section is renamed using the old name, which is read from the node, so this
				// must run before the node text is changed.
				SystemUtil.RenameSectionName(trvLangNames.SelectedNode.Text.Trim(),objfrmLanguageNM.InputtedName);
				trvLangNames.SelectedNode.Text = objfrmLanguageNM.InputtedName;
				// The next selection change then saves the fields under the renamed section and
				// not under the old name.
				lastNoteNM = trvLangNames.SelectedNode.Text;
			}
		}

		private void mnuReanme_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);
		}

		/// <summary>
		/// Name of the language whose values are currently in the fields; it stays empty until a
		/// language has been shown.
		/// </summary>
		private string lastNoteNM = "" ;

		private void txtHeader_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+A selects the whole text of the box; the other three boxes repeat this.
			if(e.Control && (e.KeyCode == Keys.A))
			{
				txtHeader.SelectAll();
			}
		}

		private void txtFooter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.Control && (e.KeyCode == Keys.A))
			{
				txtFooter.SelectAll();
			}
		}

		private void txtPreWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control && (e.KeyCode == Keys.A))
			{
				txtPreWord.SelectAll();
			}
		}

		private void txtBackWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control && (e.KeyCode == Keys.A))
			{
				txtBackWord.SelectAll();
			}
		}

		private void pnlFill_Resize(object sender, System.EventArgs e)
		{
			// Widths are only adjusted above 190, so the boxes are at least 100 wide. For example,
			// a width of 561 gives 471.
			if(pnlFill.Width>190)
			{
				txtPreWord.Width = pnlFill.Width-90;
				txtBackWord.Width = pnlFill.Width-90;
			}
		}

		private void frmLanguageTool_Resize(object sender, System.EventArgs e)
		{
			// Skipped while minimized so the sizes below are not computed from a collapsed window.
			if (WindowState != FormWindowState.Minimized)
			{
				// Keeps both buttons at a fixed distance from the right edge.
				btnOK.Left = this.Width - 175;
				btnQuit.Left = this.Width - 88;

				// The header and footer share equally the height that is left after removing 26,
				// the 30-high bottom panel and the 120-high detail group. For example, a height of
				// 480 gives (480-176)/2 = 152 each.
				groupBoxHeader.Height = (this.Height - 26 - 30 - 120) / 2;
				groupBoxFooter.Height = groupBoxHeader.Height;
			}

		}

		private void pnlBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		#endregion

		#endregion

	}
}
