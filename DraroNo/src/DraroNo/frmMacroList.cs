/*
 * Lists stored macros and lets the user run, add or edit, rename or delete them. It keeps two
 * stores in step under the "Macro" section: a comma-separated "MacroMenu" value of names, and one
 * key per macro name holding that macro's own comma-separated entries. The buttons, Enter and
 * double-click each pass a code to Gen_Act_Cmd. The Action methods read and write the stores
 * through SystemUtil and refill the list box. Running or editing fills MacroShowNames and
 * MacroCommands, and sets OKFlg and RunMacroFlg for reading after the dialog closes. frmMacroNM is
 * the rename dialog; it refuses empty names, names whose lookup succeeds, and names containing
 * commas.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DraroNo.common ;
	using GlacialComponents.Controls ;
	using component.macro ;
	using com.drarono.util ;

	/// <summary>
	/// Macro 情報マネジ
	/// </summary>
	internal class frmMacroList : DraroNo.common.frmBaseForm
	{
		/// <summary>
		/// マクロ名カ表示 ObjーX
		/// </summary>
		private System.Windows.Forms.TextBox txtMacroName;
		/// <summary>
		/// マクロリストボックス ObjーX
		/// </summary>
		private System.Windows.Forms.ListBox listMacro;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnRename;
		/// <summary>
		/// 設定 Obj（必須）
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// マクロコマンド依頼 Obj ー
		/// </summary>
		private System.Collections.ArrayList mobjMacroCommand = new System.Collections.ArrayList();
		/// <summary>
		/// マクロコマンドカ表示依頼 Obj ー
		/// </summary>
		private System.Collections.ArrayList mobjMacroShowName = new System.Collections.ArrayList();
		/// <summary>
		/// マクロ実行依頼 Obj ー
		/// </summary>
		public bool RunMacroFlg = true;
		/// <summary>
		/// マクロリスト ObjーX  新規１
		/// </summary>
		public frmMacroList()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースの後処理を実行します。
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
		/// デザイナ サポートに必要なメソッドです。 
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMacroList));
			this.txtMacroName = new System.Windows.Forms.TextBox();
			this.listMacro = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnRun = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMacroName
			// 
			this.txtMacroName.Location = new System.Drawing.Point(6, 26);
			this.txtMacroName.Name = "txtMacroName";
			this.txtMacroName.Size = new System.Drawing.Size(330, 19);
			this.txtMacroName.TabIndex = 0;
			this.txtMacroName.Text = "";
			// 
			// listMacro
			// 
			this.listMacro.ItemHeight = 12;
			this.listMacro.Location = new System.Drawing.Point(6, 50);
			this.listMacro.Name = "listMacro";
			this.listMacro.ScrollAlwaysVisible = true;
			this.listMacro.Size = new System.Drawing.Size(330, 340);
			this.listMacro.TabIndex = 1;
			this.listMacro.DoubleClick += new System.EventHandler(this.listMacro_DoubleClick);
			this.listMacro.SelectedIndexChanged += new System.EventHandler(this.listMacro_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "マクロ名：";
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(344, 26);
			this.btnRun.Name = "btnRun";
			this.btnRun.TabIndex = 3;
			this.btnRun.Text = "実行";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(344, 63);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.TabIndex = 4;
			this.btnEdit.Text = "追加/編集";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(344, 137);
			this.btnDel.Name = "btnDel";
			this.btnDel.TabIndex = 5;
			this.btnDel.Text = "削除";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(344, 174);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(344, 100);
			this.btnRename.Name = "btnRename";
			this.btnRename.TabIndex = 7;
			this.btnRename.Text = "名称変更";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// frmMacroList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(424, 391);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listMacro);
			this.Controls.Add(this.txtMacroName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMacroList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "マクロリスト";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroList_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroList_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// マクロコマンド読み取る、書き込む  ObjーX  新規２
		/// </summary>
		public System.Collections.ArrayList MacroCommands
		{
			// Returns the field itself, not a copy, so a caller shares this list.
			// SetMacroCommandArrayList and Action2 swap in new ArrayList instances, so a reference
			// taken earlier keeps the old contents.
			get {return this.mobjMacroCommand;}
			set {this.mobjMacroCommand = value;}
		}
	
		/// <summary>
		/// マクロコマンドカ表示読み取る、書き込む  ObjーX  新規３
		/// </summary>
		public System.Collections.ArrayList MacroShowNames
		{
			// Same sharing rule as MacroCommands. It holds the raw entries, one per non-empty
			// comma-separated part of the macro's stored value.
			get {return this.mobjMacroShowName;}
			set {this.mobjMacroShowName = value;}
		}

		/// <summary>
		/// マクロリスト 初期化  ObjーX
		/// </summary>
		private void Action0()
		{
			// The result is tested for null or empty, and either case leaves the list box empty.
			string mstrStoredMacro = SystemUtil.FindKeyValueCutNull("Macro", "MacroMenu");

			// Cleared first so that Action5 can call this again after a rename without duplicating
			// entries.
			this.listMacro.Items.Clear();

			if (!StringUtil.IsNullOrZeroLengthString(mstrStoredMacro))
			{
				char[] spl = {','};
				string[] strMac = mstrStoredMacro.Split(spl);

				if (strMac.Length > 0)
				{
					for (int i =0;i < strMac.Length;i++)
					{
						// Trimmed so that "a, b" shows "a" and "b"; Action3 and Action5 compare
						// stored names against these trimmed texts.
						this.listMacro.Items.Add(strMac[i].Trim());
					}
				}
			}	
		}

		/// <summary>
		/// 初期化時の処理  ObjーX
		/// </summary>
		private void frmMacroList_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	マクロリスト 初期化  0
		}

		/// <summary>
		/// マクロ、フォルトカ表示セット  POC
		/// </summary>
		protected void SetMacroCommandArrayList(string pstrMacroDefaultShowNames)
		{
			// New lists are made rather than clearing the old ones, so lists handed out earlier
			// through the properties keep their contents.
			this.mobjMacroShowName = new ArrayList();
			this.mobjMacroCommand = new ArrayList();

			char[] spl = {','};
			// Empty parts are skipped below, so "x,,y" gives two show names.
			string[] strMac = pstrMacroDefaultShowNames.Split(spl);

			for (int i=0; i < strMac.Length; i++)
			{
				if (!StringUtil.IsNullOrZeroLengthString(strMac[i]))
				{
					this.mobjMacroShowName.Add(strMac[i]);

					// Takes the first row of Macro.CommandList whose second column is a prefix of
					// the entry and records that row index. For example, if row 3 is the first to
					// match, 3 is added.
					for (int j = 0;j < Macro.CommandList.GetLength(0);j ++)
					{
						if (strMac[i].StartsWith(Macro.CommandList[j,1]))
						{
							this.mobjMacroCommand.Add(j);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// マクロ実行処理  ObjーX
		/// </summary>
		private void Action1()
		{
			// With no name entered, it shows a message and refocuses the text box, and the form
			// stays open.
			if (StringUtil.IsNullOrZeroLengthString(this.txtMacroName.Text))
			{	
				MessageBox.Show("マクロ名称を入力してください。","実行",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtMacroName.Focus();
				return;
			}

			// Any exception from the lookup or the parsing is reported as an unknown macro, and
			// the form stays open.
			try
			{
				// Unlike Action2, the text box value is used here untrimmed.
				string strMac = SystemUtil.FindKeyValue("Macro",this.txtMacroName.Text);
				SetMacroCommandArrayList(strMac);
				this.RunMacroFlg = true;
				// Both flags are set before Close so that they can be read after the dialog
				// returns.
				this.OKFlg = true;
				this.Close();
			}
			catch
			{
				MessageBox.Show("指定されたマクロが存在しません。","実行",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtMacroName.Focus();
			}
		}
		/// <summary>
		/// 実行カーソル移動  POC
		/// </summary>
		private void btnRun_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);	//	マクロ実行処理  1
		}

		/// <summary>
		/// マクロ編集処理  ObjーX
		/// </summary>
		private void Action2()
		{
			if (StringUtil.IsNullOrZeroLengthString(this.txtMacroName.Text))
			{	
				MessageBox.Show("マクロ名称を入力してください。","編集",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtMacroName.Focus();
				return;
			}

			// The trimmed name is the key for the lookup, for creating a new entry, and for
			// CurrentMacroName.
			string objKey = this.txtMacroName.Text.Trim();
			string strMac = "";
			// A failed lookup is treated as a new macro. The catch creates an empty key, appends
			// the name to MacroMenu with no leading comma when the menu is empty ("" then "m1",
			// then "m1,m2"), and adds it to the list box. strMac stays "", so both lists come out
			// empty.
			try
			{
				strMac = SystemUtil.FindKeyValue("Macro",objKey);
			}
			catch
			{
				SystemUtil.AddKeyValue("Macro",objKey,"");
				if (StringUtil.IsNullOrZeroLengthString(SystemUtil.FindKeyValueCutNull("Macro","MacroMenu")))
				{
					SystemUtil.SetKeyValue("Macro","MacroMenu",objKey);
				}
				else
				{
					SystemUtil.SetKeyValue("Macro","MacroMenu",SystemUtil.FindKeyValueCutNull("Macro","MacroMenu") + ',' + objKey);
				}

				this.listMacro.Items.Add(objKey);
			}

			SetMacroCommandArrayList(strMac);

			frmRunMacro frmRm = new frmRunMacro();
			// The editor gets copies, so a cancelled edit leaves this form's lists unchanged; the
			// lists are copied back only when the editor reports OKFlg.
			frmRm.MacroCommands = SystemUtil.CopyArray(this.mobjMacroCommand);
			frmRm.MacroShowNames = SystemUtil.CopyArray(this.mobjMacroShowName);
			frmRm.CurrentMacroName = objKey;
			frmRm.ShowDialog();
			if (frmRm.OKFlg)
			{
				mobjMacroCommand = SystemUtil.CopyArray(frmRm.MacroCommands);
				mobjMacroShowName = SystemUtil.CopyArray(frmRm.MacroShowNames);
				// The editor's RunMacroFlg decides whether this form closes with OKFlg set or
				// stays open.
				RunMacroFlg = frmRm.RunMacroFlg;

				if (RunMacroFlg)
				{
					this.OKFlg = true;
					this.Close();	//	マクロリストのウィンドウを閉じる
				}
			}
		}

		/// <summary>
		/// 追加/編集カーソル移動  POC
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);	//	マクロ編集処理  2
		}

		/// <summary>
		/// マクロ削除処理  ObjーX
		/// </summary>
		private void Action3()
		{
			// Delete and rename act on the list selection, not on the text box.
			if (this.listMacro.SelectedIndex < 0)
			{	
				MessageBox.Show("削除したいマクロを選択してください。","未選択",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.listMacro.Focus();
				return;
			}

			if (MessageBox.Show("削除処理を行いますか？","確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
			{
				return;
			}

			string strMacs = "";

			string mstrStoredMacro = SystemUtil.FindKeyValueCutNull("Macro", "MacroMenu");

			if (!StringUtil.IsNullOrZeroLengthString(mstrStoredMacro))
			{
				char[] spl = {','};
				string[] strMac = mstrStoredMacro.Split(spl);

				if (strMac.Length > 0)
				{
					// bFlag stays true until the first name is kept, so that name gets no leading
					// comma. Deleting "b" from "a, b, c" gives "a,c".
					bool bFlag = true;
					for (int i =0;i < strMac.Length;i++)
					{
						if (strMac[i].Trim() != this.listMacro.SelectedItem.ToString())
						{
							if (bFlag)
							{
								strMacs = strMac[i].Trim();
								bFlag = false;
							}
							else
							{
								strMacs = strMacs + ',' + strMac[i].Trim();
							}
						}
					}

					// The menu is rewritten only when it had a value, but the macro's own key is
					// deleted either way.
					SystemUtil.SetKeyValue("Macro","MacroMenu",strMacs);
				}
			}

			SystemUtil.DelKeyValue("Macro",this.listMacro.SelectedItem.ToString());
			// SelectedIndexChanged had copied the deleted name into the text box, and removing the
			// item does not clear it, hence the reset.
			this.listMacro.Items.Remove(this.listMacro.SelectedItem);
			this.txtMacroName.Text = "";
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(3);	//	マクロ削除処理  3
		}

		/// <summary>
		/// Closes without setting OKFlg.
		/// </summary>
		private void Action4()
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(4);	//	キャンセル処理  4
		}

		private void listMacro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selection is copied into the text box, which Run and Edit read. A cleared
			// selection (-1) leaves the text as it is.
			if (this.listMacro.SelectedIndex > -1)
			{
				this.txtMacroName.Text = this.listMacro.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// KeyPreview is true, so these keys reach the form whichever control has focus. Enter
		/// sends the same code as the Run button.
		/// </summary>
		private void frmMacroList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);	//	マクロ実行処理  1
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		private void Action5()
		{
			if (this.listMacro.SelectedIndex < 0)
			{	
				MessageBox.Show("変更したいマクロを選択してください。","未選択",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.listMacro.Focus();
				return;
			}

			// The dialog starts with the current name and, on success, returns the trimmed new
			// name in InputtedName with OKFlg set.
			frmMacroNM frmNm = new frmMacroNM();
			frmNm.InputtedName = listMacro.SelectedItem.ToString();
			frmNm.ShowDialog();
			if (frmNm.OKFlg)
			{
				string strMacs = SystemUtil.FindKeyValueCutNull("Macro","MacroMenu");
				char[] spl = {','};

				// Only the matching entry is replaced; the other parts are rejoined untrimmed.
				// Renaming "a" to "z" in "a, b" gives "z, b".
				string[] strMac = strMacs.Split(spl);
				strMacs = "";
				for (int i=0;i<strMac.Length;i++)
				{
					if (strMac[i].Trim() == listMacro.SelectedItem.ToString().Trim())
					{
						strMac[i] = frmNm.InputtedName;
					}

					// The first part gets no leading comma.
					if (i == 0)
					{
						strMacs = strMacs + strMac[i];
					}
					else
					{
						strMacs = strMacs + ',' + strMac[i];
					}
				}

				SystemUtil.SetKeyValue("Macro","MacroMenu",strMacs);

				// This runs before Action0 clears the list, while SelectedItem still holds the old
				// name that RenameKeyName needs.
				SystemUtil.RenameKeyName("Macro",listMacro.SelectedItem.ToString(),frmNm.InputtedName);
				this.txtMacroName.Text = frmNm.InputtedName;
				Action0();
				// Reselecting the new name raises SelectedIndexChanged, which copies it into the
				// text box again.
				this.listMacro.SelectedItem = frmNm.InputtedName;
			}
		}

		private void btnRename_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5);	//	マクロ名称変更処理  5
		}

		private void listMacro_DoubleClick(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);	//	マクロ編集処理  2
		}
	}

	/// <summary>
	/// マクロ入力カ表示名   ObjーX  新規１０
	/// </summary>
	internal class frmMacroNM : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.TextBox txtName;

		private System.ComponentModel.Container components = null;

		//**********会新追加********
		/// <summary>
		/// 入力された名称   ObjーX  新規１１
		/// </summary>
		public string InputtedName = "";
		//**********会新追加********

		/// <summary>
		/// マクロ入力カ表示名   ObjーX  新規１２
		/// </summary>
		public frmMacroNM()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースの後処理を実行します。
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

		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtName.Location = new System.Drawing.Point(0, 0);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(354, 23);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "";
			// 
			// frmMacroNM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(354, 24);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmMacroNM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "マクロ名称";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroNM_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroNM_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 初期化時の処理  ObjーX
		/// </summary>
		private void Action0()
		{
			// Shows whatever the caller put in InputtedName before ShowDialog.
			this.txtName.Text = this.InputtedName;
		}

		private void frmMacroNM_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	初期化時の処理  0
		}

		private void Action1()
		{	
			// Only a throwing lookup reaches the catch, and that is taken to mean the name is
			// free. An empty name, or a lookup that returns, shows a message and returns with the
			// dialog open.
			try
			{
				if (StringUtil.IsNullOrZeroLengthString(this.txtName.Text))
				{
					MessageBox.Show("名称を入力してください。","名称必須",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else
				{
					// The result is discarded; only whether the call throws matters. Keeping the
					// unchanged current name therefore counts as a duplicate.
					SystemUtil.FindKeyValue("Macro",this.txtName.Text.Trim());
					MessageBox.Show("入力された名称が既に存在しています、別の名称を入力してください。","名称重複",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}

				this.txtName.Focus();
				return;
			}
			catch
			{
			}

			// MacroMenu is comma-separated, so a name containing a comma would be read back as two
			// entries.
			if (this.txtName.Text.IndexOf(",")> -1)
			{
				MessageBox.Show("入力した名前にカンマが入っています。","不具合入力",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				this.txtName.Focus();
				return;
			}

			//**********会新追加********
			this.OKFlg = true;
			// The trimmed name is what frmMacroList writes into MacroMenu and passes to
			// RenameKeyName.
			this.InputtedName = this.txtName.Text.Trim();
			//**********会新追加********

			this.Close();
		}

		/// <summary>
		/// キー操作時の処理  ObjーX
		/// </summary>
		private void frmMacroNM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:		//	Enter
					Gen_Act_Cmd(1);	//	Enter時の処理  1
					break;
				case Keys.Escape:		//	Escape
					// Escape closes without setting OKFlg, so the caller keeps the old name.
					this.Close();
					break;
			}
		}
	}
}
