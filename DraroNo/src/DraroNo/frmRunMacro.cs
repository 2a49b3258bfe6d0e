/*
 * Implements a macro editing dialog: the left list shows every command in
 * component.macro.Macro.CommandList, and the right list holds the macro being built. The Add and
 * Insert buttons add the selected command to the macro. Depending on the command's code, this
 * happens at once, after a parameter dialog closes with OK, or after a choice from a context menu,
 * which goes through CtxMenuForNames_Click and Action7. Each button handler calls Gen_Act_Cmd with
 * the number of the matching ActionN method. mobjMacroCommands holds command row indexes and is
 * kept in step, position by position, with the right list. Saving joins the right list's texts
 * with commas and writes them to the "Macro" setting named by CurrentMacroName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using com.drarono.util;


namespace DraroNo
{
	/// <summary>
	/// マクロ編集画面です。
	/// </summary>
	public class frmRunMacro : common.frmBaseForm
	{
		/// <summary>
		/// Lists every command, one per row of CommandList, so an item's index here is the
		/// CommandList row index that gets stored in mobjMacroCommands.
		/// </summary>
		private System.Windows.Forms.ListBox lstCommands;
		/// <summary>
		/// Shows the macro's steps, each as the command text plus any "[...]" or "{...}" parameter
		/// suffix. Item i always corresponds to mobjMacroCommands[i].
		/// </summary>
		private System.Windows.Forms.ListBox lstMacro;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnToPrevious;
		private System.Windows.Forms.Button btnToNext;
		/// <summary>
		/// One context menu is reused for several commands. Action2 clears and refills it each
		/// time, so it only ever holds the items of the latest command.
		/// </summary>
		private System.Windows.Forms.ContextMenu CtxMenuForNames;
		private System.Windows.Forms.Button btnKariSave;
		private System.Windows.Forms.Button btnInsert;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Text of the context menu item picked last, set by CtxMenuForNames_Click. Action7 places
		/// it inside the square brackets of the new step's display text.
		/// </summary>
		private string mstrCtxShowName = "";
		/// <summary>
		/// When true, Action2 and Action7 insert the new step before the selected macro line
		/// instead of appending it. btnInsert_Click and CtxMenuForNames_Click set it only around a
		/// single Gen_Act_Cmd call.
		/// </summary>
		private bool mblnInsertFlg = false;
		/** コンテキストメニューを何から表示するかを制御するフラグ */
		private int mintCtxMenuShowFlg = -1;

		#region 共通定義
		/// <summary>
		/// Holds CommandList row indexes stored as strings, one per macro step, in the same order
		/// as lstMacro. Every add, insert, delete and move changes both at the same position.
		/// </summary>
		private ArrayList mobjMacroCommands = new ArrayList();
		/// <summary>
		/// Before the form loads, the caller supplies the display strings that Action0 puts into
		/// lstMacro. Action1 then replaces this list with a fresh one rebuilt from lstMacro.
		/// </summary>
		private ArrayList mobjMacroShowNames = new ArrayList();
		#endregion

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public frmRunMacro()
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
			// Only disposes the designer container during an explicit Dispose. The base form's
			// Dispose runs in both cases.
			if (disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

 
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRunMacro));
			this.lstCommands = new System.Windows.Forms.ListBox();
			this.lstMacro = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnToPrevious = new System.Windows.Forms.Button();
			this.btnToNext = new System.Windows.Forms.Button();
			this.CtxMenuForNames = new System.Windows.Forms.ContextMenu();
			this.btnKariSave = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstCommands
			// 
			this.lstCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstCommands.HorizontalScrollbar = true;
			this.lstCommands.ItemHeight = 12;
			this.lstCommands.Location = new System.Drawing.Point(0, 0);
			this.lstCommands.Name = "lstCommands";
			this.lstCommands.Size = new System.Drawing.Size(315, 460);
			this.lstCommands.TabIndex = 0;
			// 
			// lstMacro
			// 
			this.lstMacro.Dock = System.Windows.Forms.DockStyle.Right;
			this.lstMacro.HorizontalScrollbar = true;
			this.lstMacro.ItemHeight = 12;
			this.lstMacro.Location = new System.Drawing.Point(399, 0);
			this.lstMacro.Name = "lstMacro";
			this.lstMacro.Size = new System.Drawing.Size(320, 460);
			this.lstMacro.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnOK.Location = new System.Drawing.Point(315, 431);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(84, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "実行";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(317, 40);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "追加　⇒";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(317, 240);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(80, 24);
			this.btnClear.TabIndex = 4;
			this.btnClear.Text = "全部クリア";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(317, 200);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "コマンド削除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnToPrevious
			// 
			this.btnToPrevious.Location = new System.Drawing.Point(317, 120);
			this.btnToPrevious.Name = "btnToPrevious";
			this.btnToPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnToPrevious.TabIndex = 6;
			this.btnToPrevious.Text = "↑";
			this.btnToPrevious.Click += new System.EventHandler(this.btnToPrevious_Click);
			// 
			// btnToNext
			// 
			this.btnToNext.Location = new System.Drawing.Point(317, 160);
			this.btnToNext.Name = "btnToNext";
			this.btnToNext.Size = new System.Drawing.Size(80, 24);
			this.btnToNext.TabIndex = 7;
			this.btnToNext.Text = "↓";
			this.btnToNext.Click += new System.EventHandler(this.btnToNext_Click);
			// 
			// btnKariSave
			// 
			this.btnKariSave.Location = new System.Drawing.Point(317, 280);
			this.btnKariSave.Name = "btnKariSave";
			this.btnKariSave.Size = new System.Drawing.Size(80, 24);
			this.btnKariSave.TabIndex = 8;
			this.btnKariSave.Text = "保存";
			this.btnKariSave.Click += new System.EventHandler(this.btnKariSave_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(317, 80);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(80, 24);
			this.btnInsert.TabIndex = 9;
			this.btnInsert.Text = "挿入　⇒";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// frmRunMacro
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(719, 461);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnKariSave);
			this.Controls.Add(this.btnToNext);
			this.Controls.Add(this.btnToPrevious);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lstMacro);
			this.Controls.Add(this.lstCommands);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "frmRunMacro";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "マクロ編集";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRunMacro_KeyDown);
			this.Resize += new System.EventHandler(this.frmRunMacro_Resize);
			this.Load += new System.EventHandler(this.frmRunMacro_Load);
			this.ResumeLayout(false);

		}

		#endregion

		#region メソッド
		/// <summary>
		/// 画面起動時の処理(Gen_Act_Cmd=0)
		/// </summary>
		private void Action0() {

            #region 定義ファイルから取得

            // GetLength(0) is the number of CommandList rows. Column 1 holds the text shown to the
            // user, and column 0 holds the code that Action2 and Action7 branch on.
            for (int i = 0; i < component.macro.Macro.CommandList.GetLength(0); i++)
            {
                this.lstCommands.Items.Add(component.macro.Macro.CommandList[i,1]);
            }

            // The macro list starts from MacroShowNames as the caller set it. For example, a list
            // holding "A" and "B" becomes two lines. If the list is empty, the macro list starts
            // empty.
            for(int i = 0; i < mobjMacroShowNames.Count; i++)
			{
				this.lstMacro.Items.Add(mobjMacroShowNames[i].ToString());
			}
            // Appends the current macro's name to the title, for example "マクロ編集－name", so the
            // dialog shows which setting will be overwritten on save.
            this.Text = this.Text + @"－" + CurrentMacroName;
            #endregion
		}

		/// <summary>
		/// 画面起動時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmRunMacro_Load(object sender, System.EventArgs e)
		{
			// Lays the lists and buttons out again from the final width: Resize also fires while the
			// form is auto-scaled, and the children are scaled after that, which hid the buttons.
			frmRunMacro_Resize(this, e);
			// Fills both lists only after the layout pass above, so CurrentMacroName and
			// MacroShowNames must be set before the form is shown.
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 編集したマクロを保存実行処理(Gen_Act_Cmd=1)
		/// </summary>
		private void Action1() {
			// Marks the dialog as confirmed before anything is saved. The flag stays true even if
			// writing the setting fails below.
			OKFlg = true;
			//マクロのコマンドを保存する。
			
			//マクロに表示される文字列を再構築する。(マクロ内で使用する)
			mobjMacroShowNames = new ArrayList();
			// Copies each line's text exactly as displayed, parameter suffixes included. This
			// rebuilt list is the one MacroShowNames returns after the dialog closes.
			for(int i = 0; i < lstMacro.Items.Count; i++)
			{
				mobjMacroShowNames.Add(lstMacro.Items[i].ToString());
			}

			// 取得した情報を XmlSetupFile に格納する
			string strCommands = "";
			// Every exception from building or writing the setting ends up in the warning below.
			// The dialog then closes anyway, with OKFlg still true.
			try {
			// Joins the lines with commas and no spaces. For example, "A", "B[x]" and "C" become
			// "A,B[x],C". An empty macro saves an empty string.
			for(int i = 0; i < mobjMacroShowNames.Count;i++)
			{
				if(i==0)
				{
					strCommands = mobjMacroShowNames[i].ToString();
				}
				else
				{
					strCommands = strCommands + "," + mobjMacroShowNames[i].ToString();
				}
			}
			
			// Overwrites the value stored under the current macro's name in the "Macro" section
			// with the joined string.
			com.drarono.util.SystemUtil.SetKeyValue("Macro", CurrentMacroName , strCommands);
			}
			catch
			{
				// Shown when the setting could not be written. The text asks the user to update
				// setup.xml and macro.xml.
				MessageBox.Show("設定ファイル[setup/setup.xml]が古いので、setup.xmlとmacro.xmlを更新してください。",
					"マクロ保存失敗",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			
			//ダイアログを閉じる
			this.Close();

		}

		#region 画面コントロールのイベント
		/// <summary>
		/// 終了ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Saves and closes. Because RunMacroFlg is left unchanged here, it keeps its default
			// of true unless the 保存 button set it first.
			Gen_Act_Cmd(1);
		}

		/// <summary>
		/// Exposes the field itself, so a caller and the form share one ArrayList object until
		/// either side assigns a new one.
		/// </summary>
		public ArrayList MacroCommands
		{
			get
			{
				return mobjMacroCommands;
			}
			set
			{
				mobjMacroCommands = value;
			}
		}

		/// <summary>
		/// Action1 assigns a new ArrayList to the field, so a caller must read this property again
		/// after the dialog closes to get the saved lines.
		/// </summary>
		public ArrayList MacroShowNames
		{
			get
			{
				return mobjMacroShowNames;
			}
			set
			{
				mobjMacroShowNames = value;
			}
		}

		/// <summary>
		/// パラメータでの処理
		/// </summary>
		private void Action2() {

             
			// Nothing is added when no command is selected. Every branch below reads the same
			// selected row's column 0 code.
			if (this.lstCommands.SelectedIndex > -1)
			{
                #region   //コンテキストメニューの初期化 & 名称取り込み & コンテキストメニューの表示
                // For this code, the menu items come from the comma-separated MacroMenu value in
                // the Macro section. The step itself is only added later, when an item is clicked.
                if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "996")
                {
                    this.CtxMenuForNames.MenuItems.Clear();

                    // If the value is null or empty, no items are added, but the cleared menu is
                    // still shown below.
                    String str996 = com.drarono.util.SystemUtil.FindKeyValueCutNull("Macro", "MacroMenu");
                    if (!StringUtil.IsNullOrZeroLengthString(str996))
                    {
                        // Splits on commas and trims each entry for the menu text. For example,
                        // "A, B" gives the items "A" and "B".
                        String[] lst996 = str996.Split(',');
                        if (lst996.Length > 0)
                        {
                            // Index records each item's position in the menu. Every item shares
                            // the same click handler, which reads the item's Text and InsertFlg.
                            SE_MenuItem[] mlst996 = new SE_MenuItem[lst996.Length];
                            for (int i = 0; i < lst996.Length; i++)
                            {
                                mlst996[i] = new SE_MenuItem();
                                mlst996[i].Index = i;
                                mlst996[i].Text = lst996[i].Trim();
                                mlst996[i].Click += new EventHandler(this.CtxMenuForNames_Click);
                                // The insert mode travels on each item, because mblnInsertFlg is
                                // reset in btnInsert_Click's finally block and would otherwise be
                                // lost by the time the chosen step is added.
                                mlst996[i].InsertFlg = this.mblnInsertFlg;
                            }
                            this.CtxMenuForNames.MenuItems.AddRange(mlst996);
                        }
                    }

                    // Opens the menu just below the button that started the action, at x 0 and y
                    // equal to the button's height. btnAdd_Click sets this field to 0 and
                    // btnInsert_Click sets it to 1.
                    switch (this.mintCtxMenuShowFlg)
                    {
                        case 0: // 追加ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnAdd, new Point(0, this.btnAdd.Height));
                            break;
                        case 1: // 挿入ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnInsert, new Point(0, this.btnInsert.Height));
                            break;
                        default:
                            // No other value is expected here, because only the two button
                            // handlers set the field before Gen_Act_Cmd(2).
                            throw new Exception("予想外mintCtxMenuShowFlg=["+this.mintCtxMenuShowFlg+"]");
                    }
                }
                #endregion
                #region   //ファイルの出力名称指定用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10012")
				{
					// The dialog is modal, so the step is added synchronously here. In insert mode
					// it is still inserted before the selected line.
					frmMacroFileOutputNM frm = new frmMacroFileOutputNM();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
                        if (this.mblnInsertFlg)
                        {
                            // The command row index is inserted first and the display line second,
                            // both at the currently selected position. This keeps the two lists
                            // aligned.
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex, this.lstCommands.SelectedItem.ToString() + "{" + frm.InputtedFileName + "}");
                        }
                        else
                        {
                            // Display text becomes the command text followed by the entered file
                            // name in braces. For example, "cmd" plus "out.txt" gives
                            // "cmd{out.txt}".
                            this.lstMacro.Items.Add(this.lstCommands.SelectedItem.ToString() + "{" + frm.InputtedFileName + "}");
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }
                    }
                }
                #endregion
                #region   //テキストファイルの取り込み名称指定用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10013")
				{
					frmMacroGetLine frm = new frmMacroGetLine();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
                        if (this.mblnInsertFlg)
                        {
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]{" + frm.ReturnString01 + "}"
                            );
                        }
                        else
                        {
                            this.lstMacro.Items.Add(
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]{" + frm.ReturnString01 + "}"
                            );
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }
                    }
				}
                #endregion
                #region   //表示結果を別名でファイル出力用名称指定用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10008")
				{
					// Same pattern as the file-name dialog above, using frmMacroOutputNM's
					// InputtedName as the brace suffix.
					frmMacroOutputNM frm = new frmMacroOutputNM();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
                        if (this.mblnInsertFlg)
                        {
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex, this.lstCommands.SelectedItem.ToString() + "{" + frm.InputtedName + "}");
                        }
                        else
                        {
                            this.lstMacro.Items.Add(this.lstCommands.SelectedItem.ToString() + "{" + frm.InputtedName + "}");
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }
                    }
                }
                #endregion
                #region   //文字列置き換え用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "500")
				{
					frmStringReplace frm = new frmStringReplace();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
						// Both strings are placed in one bracket, separated by "#KM#". For
						// example, source "a" and replacement "b" give "cmd[a#KM#b]".
						string strSrc = frm.SrcString;
						string strDes = frm.DesString;
                        if (this.mblnInsertFlg)
                        {
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString() + "[" + strSrc + "#KM#" + strDes + "]"
                            );
                        }
                        else
                        {
                            // Appends a step only when the dialog returned OK. Cancelling adds
                            // nothing to either list.
                            this.lstMacro.Items.Add(this.lstCommands.SelectedItem.ToString() + "[" + strSrc + "#KM#" + strDes + "]");
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }
                    }
                }
                #endregion
                #region   //ダイアログ呼び出し前の表示コンテキストメニューの設定
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "999")
                {
                    // Builds the menu from the comma-separated LanguageMenu value in the Language
                    // section, with the same empty-value and trimming behaviour as above.
                    this.CtxMenuForNames.MenuItems.Clear();

                    String str999 = com.drarono.util.SystemUtil.FindKeyValueCutNull("Language", "LanguageMenu");
                    if (!StringUtil.IsNullOrZeroLengthString(str999))
                    {
                        String[] lst999 = str999.Split(',');
                        if (lst999.Length > 0)
                        {
                            SE_MenuItem[] mlst999 = new SE_MenuItem[lst999.Length];
                            for (int i = 0; i < lst999.Length; i++)
                            {
                                mlst999[i] = new SE_MenuItem();
                                mlst999[i].Index = i;
                                mlst999[i].Text = lst999[i].Trim();
                                mlst999[i].Click += new EventHandler(this.CtxMenuForNames_Click);
                                mlst999[i].InsertFlg = this.mblnInsertFlg;
                            }
                            this.CtxMenuForNames.MenuItems.AddRange(mlst999);
                        }
                    }

                    switch (this.mintCtxMenuShowFlg)
                    {
                        case 0: // 追加ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnAdd, new Point(0, this.btnAdd.Height));
                            break;
                        case 1: // 挿入ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnInsert, new Point(0, this.btnInsert.Height));
                            break;
                        default:
                            throw new Exception("予想外mintCtxMenuShowFlg=["+this.mintCtxMenuShowFlg+"]");
                    }
                }
                #endregion
                #region   //ダイアログ呼び出し前のコンテキストメニューを設定
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10000"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10005"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10002"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10001"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10007"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10011"
                    || component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10004")
                {

                    // For this group of codes, the menu lists variable slots rather than settings
                    // values. It has one item per element of MacroVariantArray.
                    this.CtxMenuForNames.MenuItems.Clear();
                    SE_MenuItem[] mlstVariant  = new SE_MenuItem[component.macro.Macro.MacroVariantArray.Length];
                    for(int i = 0 ; i < component.macro.Macro.MacroVariantArray.Length ; i ++)
                    {
                        mlstVariant[i] = new SE_MenuItem();
                        mlstVariant[i].Index = i;
                        // Labels are 1-based. For example, an array of length 3 gives 変数1, 変数2 and
                        // 変数3. Each item's Index stays 0-based.
                        mlstVariant[i].Text  = "変数" + (i + 1).ToString();
                        mlstVariant[i].Click += new EventHandler(this.CtxMenuForNames_Click);
                        mlstVariant[i].InsertFlg = this.mblnInsertFlg;
                    }
                    this.CtxMenuForNames.MenuItems.AddRange(mlstVariant);
                    switch (this.mintCtxMenuShowFlg)
                    {
                        case 0: // 追加ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnAdd, new Point(0, this.btnAdd.Height));
                            break;
                        case 1: // 挿入ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnInsert, new Point(0, this.btnInsert.Height));
                            break;
                        default:
                            throw new Exception("予想外mintCtxMenuShowFlg=["+this.mintCtxMenuShowFlg+"]");
                    }
                }
                #endregion
 
                #region  //テンプレート情報コンテキストメニュー表示
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "998")
                {
                    // Builds the menu from the comma-separated TemplateMenu value in the Template
                    // section, handled the same way as the other settings-based menus.
                    this.CtxMenuForNames.MenuItems.Clear();

                    String str998 = com.drarono.util.SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu");
                    if (!StringUtil.IsNullOrZeroLengthString(str998))
                    {
                        String[] lst998 = str998.Split(',');
                        if (lst998.Length > 0)
                        {
                            SE_MenuItem[] mlst998 = new SE_MenuItem[lst998.Length];
                            for (int i = 0; i < lst998.Length; i++)
                            {
                                mlst998[i] = new SE_MenuItem();
                                mlst998[i].Index = i;
                                mlst998[i].Text = lst998[i].Trim();
                                mlst998[i].Click += new EventHandler(this.CtxMenuForNames_Click);
                                mlst998[i].InsertFlg = this.mblnInsertFlg;
                            }
                            this.CtxMenuForNames.MenuItems.AddRange(mlst998);
                        }
                    }

                    switch (this.mintCtxMenuShowFlg)
                    {
                        case 0: // 追加ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnAdd, new Point(0, this.btnAdd.Height));
                            break;
                        case 1: // 挿入ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnInsert, new Point(0, this.btnInsert.Height));
                            break;
                        default:
                            throw new Exception("予想外mintCtxMenuShowFlg=["+this.mintCtxMenuShowFlg+"]");
                    }
                }
                #endregion
                #region   //英字項目名作成用列名指定用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10016")
				{
					// The dialog's ReturnString goes in square brackets. For example, "cmd" plus
					// "x" gives "cmd[x]". Nothing is added when the dialog is cancelled.
					frmMacroColumnToEngString frm = new frmMacroColumnToEngString();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
                        if (this.mblnInsertFlg)
                        {
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]"
                            );
                        }
                        else
                        {
                            this.lstMacro.Items.Add(
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]"
                            );
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }

                    }
                }
                #endregion
                #region   //select文が出力する列の設定用ダイアログを呼びだす
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10015")
				{
					// Same bracket format as the previous dialog, taking ReturnString from
					// frmMacroShiteiColumns.
					frmMacroShiteiColumns frm = new frmMacroShiteiColumns();
					frm.ShowDialog();
					if(frm.OKFlg)
					{
                        if (this.mblnInsertFlg)
                        {
                            this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]"
                            );
                        }
                        else
                        {
                            this.lstMacro.Items.Add(
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + frm.ReturnString + "]"
                            );
                            this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                        }
                    }
                }
                #endregion
                #region   //データディクショナリ情報コンテキストメニュー表示
                else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "997")
                {
                    // Builds the menu from the comma-separated DataDicMenu value in the DataDic
                    // section. Action7 later opens a parameter dialog for this code as well.
                    this.CtxMenuForNames.MenuItems.Clear();

                    String str997 = com.drarono.util.SystemUtil.FindKeyValueCutNull("DataDic", "DataDicMenu");
                    if (!StringUtil.IsNullOrZeroLengthString(str997))
                    {
                        String[] lst997 = str997.Split(',');
                        if (lst997.Length > 0)
                        {
                            SE_MenuItem[] mlst997 = new SE_MenuItem[lst997.Length];
                            for (int i = 0; i < lst997.Length; i++)
                            {
                                mlst997[i] = new SE_MenuItem();
                                mlst997[i].Index = i;
                                mlst997[i].Text = lst997[i].Trim();
                                mlst997[i].Click += new EventHandler(this.CtxMenuForNames_Click);
                                mlst997[i].InsertFlg = this.mblnInsertFlg;
                            }
                            this.CtxMenuForNames.MenuItems.AddRange(mlst997);
                        }
                    }

                    switch (this.mintCtxMenuShowFlg)
                    {
                        case 0: // 追加ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnAdd, new Point(0, this.btnAdd.Height));
                            break;
                        case 1: // 挿入ボタンから呼んだ場合
                            this.CtxMenuForNames.Show(this.btnInsert, new Point(0, this.btnInsert.Height));
                            break;
                        default:
                            throw new Exception("予想外mintCtxMenuShowFlg=["+this.mintCtxMenuShowFlg+"]");
                    }
                }
                #endregion
                #region   //通常処理
                else {
                    // Any code not listed above is added directly, with no parameters. Its display
                    // text is exactly the command text.
                    if (this.mblnInsertFlg)
                    {
                        this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                        this.lstMacro.Items.Insert(
                            this.lstMacro.SelectedIndex, this.lstCommands.SelectedItem);
                    }
                    else
                    {
                        // Adds the selected item object itself rather than a copy of its text. The
                        // display line is therefore identical to the command list entry.
                        this.lstMacro.Items.Add(this.lstCommands.SelectedItem);
                        this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                    }
                }
                #endregion
            }

		}

		/// <summary>
		///「追加」ボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Marks the Add button as the context menu anchor before Action2 runs. mblnInsertFlg
			// is false here, so steps are appended.
			this.mintCtxMenuShowFlg = 0;
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// 全部クリア
		/// </summary>
		private void Action3() {
			// Empties all three stores together so no leftover command index or display name
			// survives. The setting itself is only changed when the macro is saved.
			this.lstMacro.Items.Clear();
			mobjMacroCommands.Clear();
			mobjMacroShowNames.Clear();
		}

		/// <summary>
		/// 全部クリアボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
            // Clears only after the user answers Yes. Any other answer leaves the macro untouched.
            if (MessageBox.Show("選択されたマクロコマンドを全部クリアしてよろしいでしょうか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Gen_Act_Cmd(3);
            }

        }

		/// <summary>
		/// マクロの削除
		/// </summary>
		private void Action4() {

			// A line must be selected; otherwise the message below is shown and nothing changes.
			if(this.lstMacro.SelectedIndex > -1)
			{
				int nMacroSelectedIndex = this.lstMacro.SelectedIndex;

                // Removes the command index first, using the selection that is still valid, and
                // then removes the display line at the same position.
                this.mobjMacroCommands.RemoveAt(this.lstMacro.SelectedIndex);
				this.lstMacro.Items.RemoveAt(this.lstMacro.SelectedIndex);
					
				if(nMacroSelectedIndex < this.lstMacro.Items.Count)
				{
					#region  //選択行が削除された行よりも手前の場合
                    this.lstMacro.SelectedIndex  = nMacroSelectedIndex;
					#endregion  //選択行が削除された行よりも手前の場合
				}
				else if(this.lstMacro.Items.Count > 0)
				{
					#region  //選択行が削除された行よりも手前ではない
					this.lstMacro.SelectedIndex = this.lstMacro.Items.Count - 1;
					#endregion
				}

			}
			else
			{
				#region  //選択行が未設定の場合
				// Shown when Delete is pressed with no macro line selected.
				MessageBox.Show("削除したいコマンドを選択してください。","警告",MessageBoxButtons.OK,MessageBoxIcon.Information);		
				#endregion
			}  
			return;
		}

		/// <summary>
		/// マクロの削除ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);
		}

		/// <summary>
		/// 選択したマクロのコマンドを一つ上のコマンド位置に移動
		/// </summary>
		private void Action5() {

			// Only a line below the first can move up. With no selection, or with the first line
			// selected, nothing happens.
			if(this.lstMacro.SelectedIndex > 0 )
			{
				#region  //選択している行の上が存在する
				
				object objWork = this.lstMacro.Items[this.lstMacro.SelectedIndex];
				int  iSelectedNumber = this.lstMacro.SelectedIndex - 1;
				
				this.lstMacro.Items.RemoveAt(this.lstMacro.SelectedIndex);
				this.lstMacro.Items.Insert(iSelectedNumber, objWork);

				// Swaps the two command entries so mobjMacroCommands follows the display lines'
				// new order.
				string strWork = this.mobjMacroCommands[iSelectedNumber + 1].ToString();
				this.mobjMacroCommands[(iSelectedNumber + 1)] = this.mobjMacroCommands[iSelectedNumber].ToString();
				this.mobjMacroCommands[iSelectedNumber] = strWork;

				// Keeps the moved line selected, so repeated clicks keep moving the same step.
				this.lstMacro.SelectedIndex = iSelectedNumber;
		
				#endregion  //選択している行の上が存在する  
			}  
			return;
		}

		/// <summary>
		/// マクロの上移動ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnToPrevious_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);
		}

		/// <summary>
		/// 選択したマクロのコマンドを一つ下のコマンド位置に移動
		/// </summary>
		private void Action6() {

			// With no selection nothing happens. The last line cannot move down and returns below.
			if( this.lstMacro.SelectedIndex > -1 && this.lstMacro.SelectedIndex < (this.lstMacro.Items.Count) )
			{

				// Leaves the last line where it is. Its command entry is not touched.
				if(this.lstMacro.SelectedIndex == ( this.lstMacro.Items.Count - 1) )
				{
					#region  //選択している行が既に一番最後の行だった場合
					return;
					#endregion  //選択している行が既に一番最後の行だった場合
				}

				int        intSelectedNumber = this.lstMacro.SelectedIndex;
				object     objWork           = this.lstMacro.Items[this.lstMacro.SelectedIndex];

				// intSelectedNumer に2足して、選択している行の２つ下に動かす
				int        intDestRowNumber  = (this.lstMacro.SelectedIndex + 2);

				if(intDestRowNumber >= this.lstMacro.Items.Count)
				{
					// Appends when the destination is past the end, because Insert cannot place an
					// item beyond the last index plus one.
					this.lstMacro.Items.Add(objWork);
				}
				else
				{
					// 追加される位置は、リストの上から数えて intDestRowNumber の場所に追加される。
					this.lstMacro.Items.Insert(intDestRowNumber, objWork);
				}

				// The copy sits after the selection, so the selected index still points at the
				// original line being removed.
				this.lstMacro.Items.RemoveAt(this.lstMacro.SelectedIndex);

				// Swaps the command entry with the one below it, matching the display lines'
				// one-step move down.
				string strWork = this.mobjMacroCommands[intSelectedNumber].ToString();
				this.mobjMacroCommands[intSelectedNumber] = this.mobjMacroCommands[(intSelectedNumber + 1)].ToString();
				this.mobjMacroCommands[(intSelectedNumber + 1)] = strWork;
				// 選択行を intSelectedNumber に１足した位置にする。
				this.lstMacro.SelectedIndex = (intSelectedNumber + 1);
			}
			return;

		}

		/// <summary>
		/// マクロの下移動ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnToNext_Click(object sender, System.EventArgs e)
		{
			// Moves the selected macro line down one place through Action6.
			Gen_Act_Cmd(6);
		}

        /// <summary>
        /// パラメータでの処理
        /// </summary>
        private void Action7()
        {
            //データディクショナリパラメータ選択用ダイアログを呼びだす
            if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "997")
            {
                // This branch runs after a data dictionary menu item is picked. Its result text is
                // optional, as the checks below show.
                frmDataDicParamsSetup frm = new frmDataDicParamsSetup();
                frm.ShowDialog();
                // A step is added even when this dialog is cancelled. In that case it only carries
                // the chosen menu name in brackets.
                if (frm.OKFlg)
                {
                    if (this.mblnInsertFlg)
                    {
                        this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                    }
                    else
                    {
                        this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                    }
                    // An empty dialog result gives "cmd[name]", while a non-empty one gives
                    // "cmd[name]{result}".
                    if (StringUtil.IsNullOrZeroLengthString(frm.DataDicReturnString))
                    {
                        if (this.mblnInsertFlg)
                        {
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + this.mstrCtxShowName + "]"
                            );
                        }
                        else
                        {
                            this.lstMacro.Items.Add(
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + this.mstrCtxShowName + "]"
                            );

                        }
                    }
                    else
                    {
                        if (this.mblnInsertFlg)
                        {
                            this.lstMacro.Items.Insert(
                                this.lstMacro.SelectedIndex,
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + this.mstrCtxShowName
                                    + "]{" + frm.DataDicReturnString + "}"
                            );
                        }
                        else
                        {
                            this.lstMacro.Items.Add(
                                this.lstCommands.SelectedItem.ToString()
                                    + "[" + this.mstrCtxShowName
                                    + "]{" + frm.DataDicReturnString + "}"
                            );

                        }
                    }
                }
                else
                {
                    // Cancelled dialog: the step is still inserted or appended, with only the
                    // chosen menu name in brackets.
                    if (this.mblnInsertFlg)
                    {
                        this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex,
                            this.lstCommands.SelectedIndex.ToString());
                        this.lstMacro.Items.Insert(
                            this.lstMacro.SelectedIndex,
                            this.lstCommands.SelectedItem.ToString()
                                + "[" + this.mstrCtxShowName + "]"
                        );
                    }
                    else
                    {
                        this.lstMacro.Items.Add(
                            this.lstCommands.SelectedItem.ToString()
                                + "[" + this.mstrCtxShowName + "]"
                        );
                        this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                    }
                }
            }
            #region   //flg指定ファイル出力用名称指定用ダイアログを呼びだす
            else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10011")
            {
                // Both the chosen variable name and the entered file name are kept, as
                // "cmd[name]{file}". Cancelling adds nothing.
                frmMacroFileOutputNM frm = new frmMacroFileOutputNM();
                frm.ShowDialog();
                // Only an OK result adds a step. Otherwise neither list changes.
                if (frm.OKFlg)
                {
                    if (this.mblnInsertFlg)
                    {
                        this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                        this.lstMacro.Items.Insert(
                            this.lstMacro.SelectedIndex,
                            this.lstCommands.SelectedItem.ToString()
                                + "[" + this.mstrCtxShowName
                                + "]{" + frm.InputtedFileName + "}"
                        );
                    }
                    else
                    {
                        this.lstMacro.Items.Add(
                            this.lstCommands.SelectedItem.ToString()
                                + "[" + this.mstrCtxShowName
                                + "]{" + frm.InputtedFileName + "}"
                        );
                        this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                    }
                }
            }
            #endregion
            #region   //ver指定ファイル出力用名称指定用ダイアログを呼びだす
            else if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "10007")
            {
                // Same format as the previous branch, with frmMacroOutputNM's InputtedName in
                // braces.
                frmMacroOutputNM frm = new frmMacroOutputNM();
                frm.ShowDialog();
                // Cancelling returns without adding a step.
                if (!frm.OKFlg)
                {
                    return;
                }
                if (this.mblnInsertFlg)
                {
                    this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                    this.lstMacro.Items.Insert(
                        this.lstMacro.SelectedIndex,
                          this.lstCommands.SelectedItem.ToString()
                              + "[" + this.mstrCtxShowName
                              + "]{" + frm.InputtedName + "}"
                    );
                }
                else
                {
                    this.lstMacro.Items.Add(
                        this.lstCommands.SelectedItem.ToString()
                            + "[" + this.mstrCtxShowName
                            + "]{" + frm.InputtedName + "}"
                    );
                    this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                }
            }
            #endregion
            else
            {
                #region   //通常処理
                // Rejects a step that calls the macro currently being edited. The check compares
                // the picked menu name with CurrentMacroName.
                if (component.macro.Macro.CommandList[this.lstCommands.SelectedIndex, 0] == "996"
                    && this.mstrCtxShowName == CurrentMacroName)
                {
                    MessageBox.Show("マクロは繰り返し呼び出すことができません。", "仕様制限", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // All remaining menu-based commands are added as "cmd[name]", inserted before the
                // selected line in insert mode and appended otherwise.
                if (this.mblnInsertFlg)
                {
                    this.mobjMacroCommands.Insert(this.lstMacro.SelectedIndex, this.lstCommands.SelectedIndex.ToString());
                    this.lstMacro.Items.Insert(
                        this.lstMacro.SelectedIndex,
                        this.lstCommands.SelectedItem.ToString()
                            + "[" + this.mstrCtxShowName + "]"
                    );
                }
                else
                {
                    this.lstMacro.Items.Add(
                        this.lstCommands.SelectedItem.ToString()
                            + "[" + this.mstrCtxShowName + "]"
                    );
                    this.mobjMacroCommands.Add(this.lstCommands.SelectedIndex.ToString());
                }
                #endregion
            }
        }

		/// <summary>
		/// コンテキストメニューの選択後の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CtxMenuForNames_Click(object sender, System.EventArgs e)
		{
            // Mono raises the click inside ContextMenu.Show, while Action2 still runs and
            // Gen_Act_Cmd would refuse Action7, so the step is added after Show has returned.
            this.BeginInvoke((MethodInvoker)delegate
            {
                // Reads the choice from the clicked SE_MenuItem. Action7 then uses this text for
                // the brackets.
                this.mstrCtxShowName = ((SE_MenuItem)sender).Text;
                this.mblnInsertFlg = ((SE_MenuItem)sender).InsertFlg;
                try
                {
                    this.Gen_Act_Cmd(7);
                }
                finally
                {
                    // Clears insert mode even if Action7 throws, so a later Add cannot insert by
                    // mistake.
                    this.mblnInsertFlg = false;
                }
            });
        }

		/// <summary>
		/// 画面でキー操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmRunMacro_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//リターンキーが押下された場合
			if (e.KeyCode == Keys.Enter)
			{
				// KeyPreview is on, so Enter saves and closes from anywhere in the form, in the
				// same way as the 実行 button.
				Gen_Act_Cmd(1);
			}
			//Escキーが押下された場合
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape closes without calling Action1, so OKFlg is not set here and nothing is
				// written to the settings.
				this.Close();
			}
		}

		/// <summary>
		/// 編集したマクロを仮保存実行処理(Gen_Act_Cmd=1)
		/// </summary>
		private void btnKariSave_Click(object sender, System.EventArgs e)
		{
			// Clears the run flag before saving, so the caller can tell a save-only close from the
			// 実行 button, which leaves the flag true.
			RunMacroFlg = false;
			Gen_Act_Cmd(1);
		}

		#endregion
		#endregion

		#region データ

		#region 戻り値用プロパティ
		#region public string CurrentMacroName...変数
		/// <summary>
		/// 戻り値用のフィールド
		/// </summary>
		public string CurrentMacroName = "";
		#endregion
		#region public bool RunMacroFlg...変数
		/// <summary>
        /// マクロを実行するかどうか
		/// </summary>
		public bool RunMacroFlg = true;
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Inserts a step before the selected macro line when both a command and a macro line are
		/// selected. Otherwise it falls back to appending or to doing nothing, as traced below.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			this.mintCtxMenuShowFlg = 1;
			// With an empty macro there is nothing to insert before, so the command is simply
			// appended.
			if(this.lstMacro.Items.Count > 0 )
			{
				// Insert mode needs both selections. The flag is set only for this one Gen_Act_Cmd
				// call and reset in finally.
				if(this.lstMacro.SelectedIndex > -1 && this.lstCommands.SelectedIndex > -1)
				{
					// 割込みフラグON
					this.mblnInsertFlg = true;
					try
					{
					Gen_Act_Cmd(2);
					}
					finally
					{
						// 割込みフラグOFF
						this.mblnInsertFlg = false;
					}
				}
				else if(this.lstCommands.SelectedIndex > -1)
				{
					// If macro lines exist but none is selected, the selected command is appended.
					// If no command is selected, nothing happens.
					Gen_Act_Cmd(2);
				}
			}
			else
			{
				// Empty macro: Action2 appends. If no command is selected, Action2 itself does
				// nothing.
				Gen_Act_Cmd(2);
			}

		}

		/// <summary>
		/// Shares the form width between the two lists and the button column. Load also calls it
		/// once.
		/// </summary>
		private void frmRunMacro_Resize(object sender, System.EventArgs e)
		{
			if(this.WindowState != FormWindowState.Minimized)
			{
				// Reserves 105 pixels for the buttons and halves the rest. For example, a width of
				// 725 gives (725 − 5 − 100) / 2 = 310.
				lstCommands.Width = (this.Width - 5 - 100) / 2;
				// The macro list is 5 pixels wider than the command list. With the example above
				// it is 315, docked to the right edge.
				lstMacro.Width = lstCommands.Width + 5;
				// Places each button 2 pixels right of the command list, for example at 312. btnOK
				// is docked to the bottom and needs no positioning.
				btnAdd.Left = lstCommands.Width + 2;
				btnInsert.Left = lstCommands.Width + 2;
				btnToPrevious.Left = lstCommands.Width + 2;
				btnToNext.Left = lstCommands.Width + 2;
				btnDelete.Left = lstCommands.Width + 2;
				btnClear.Left = lstCommands.Width + 2;
				btnKariSave.Left = lstCommands.Width + 2;
			}
		}
	}
	
	}
