/*
 * Shows macro results in a tabbed window, and asks for a title for a result tab. On load,
 * frmMacroOutput removes every tab page, including the designer's sample page. Each AddContent
 * call then appends a page holding a RichTextBox with the given text, titled with the given name
 * or, when that is empty, a numbered default. frmMacroOutputNM is a small dialog: Enter stores the
 * raw text in InputtedName and sets OKFlg, and Escape closes without either.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DraroNo.common ;
	using GlacialComponents.Controls ;
	using component.macro ;
	using com.drarono.util ;

	/// <summary>
	/// マクロ出力画面  ObjーX
	/// </summary>
	internal class frmMacroOutput : DraroNo.common.frmBaseForm
	{
		/// <summary>
		/// 結果タブ ObjーX
		/// </summary>
		private System.Windows.Forms.TabControl tabMacroResult;
		/// <summary>
		/// 基礎パネル ObjーX
		/// </summary>
		private System.Windows.Forms.TabPage tabBasePage;
		/// <summary>
		/// サンブル Box ObjーX
		/// </summary>
		private System.Windows.Forms.RichTextBox txtBaseContent;
		/// <summary>
		/// 設定 ObjーX（必須）
		/// </summary>
		private System.ComponentModel.Container components = null;

		//**********会新追加********
		/// <summary>
		/// マクロ出力画面 出力番号  ObjーX
		/// </summary>
		private int mintOutputIndex = 1;
		//**********会新追加********

		/// <summary>
		/// マクロ出力画面  ObjーX
		/// </summary>
		public frmMacroOutput()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMacroOutput));
			this.tabMacroResult = new System.Windows.Forms.TabControl();
			this.tabBasePage = new System.Windows.Forms.TabPage();
			this.txtBaseContent = new System.Windows.Forms.RichTextBox();
			this.tabMacroResult.SuspendLayout();
			this.tabBasePage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMacroResult
			// 
			this.tabMacroResult.Controls.Add(this.tabBasePage);
			this.tabMacroResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMacroResult.Location = new System.Drawing.Point(0, 0);
			this.tabMacroResult.Name = "tabMacroResult";
			this.tabMacroResult.SelectedIndex = 0;
			this.tabMacroResult.Size = new System.Drawing.Size(742, 523);
			this.tabMacroResult.TabIndex = 0;
			// 
			// tabBasePage
			// 
			this.tabBasePage.Controls.Add(this.txtBaseContent);
			this.tabBasePage.Location = new System.Drawing.Point(4, 21);
			this.tabBasePage.Name = "tabBasePage";
			this.tabBasePage.Size = new System.Drawing.Size(734, 498);
			this.tabBasePage.TabIndex = 0;
			this.tabBasePage.Text = "tabBasePage";
			// 
			// txtBaseContent
			// 
			this.txtBaseContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtBaseContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtBaseContent.Location = new System.Drawing.Point(0, 0);
			this.txtBaseContent.Name = "txtBaseContent";
			this.txtBaseContent.Size = new System.Drawing.Size(734, 498);
			this.txtBaseContent.TabIndex = 0;
			this.txtBaseContent.Text = "";
			// 
			// frmMacroOutput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(742, 523);
			this.Controls.Add(this.tabMacroResult);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMacroOutput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "マクロ結果出力";
			this.Load += new System.EventHandler(this.frmMacroOutput_Load);
			this.tabMacroResult.ResumeLayout(false);
			this.tabBasePage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//**********会新追加********
		/// <summary>
		/// フォーム名称、表示フォーム名称  POC
		/// </summary>
		protected System.Windows.Forms.TabPage GetTabPage(string content,string formname)
		{
			// Only unnamed pages advance the counter. The first unnamed page is titled "出力結果1" and
			// leaves the counter at 2. A named page in between leaves the counter alone, and the
			// next unnamed page gets "出力結果2".
			string strTempFormNM = "";
			if (StringUtil.IsNullOrZeroLengthString(formname))
			{
				strTempFormNM = "出力結果" + this.mintOutputIndex.ToString();
				this.mintOutputIndex ++;
			}
			else
			{
				strTempFormNM = formname;
			}

			System.Windows.Forms.TabPage objTp = new System.Windows.Forms.TabPage(strTempFormNM);

			System.Windows.Forms.RichTextBox objRb = new System.Windows.Forms.RichTextBox();
			objTp.Controls.Add(objRb);
			objRb.Dock = System.Windows.Forms.DockStyle.Fill;
			objRb.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			objRb.Location = new System.Drawing.Point(0, 0);
			// The counter is read after any increment, so the first unnamed page's box gets Name
			// "txtContent2" and TabIndex 2. A named page takes the current value.
			objRb.Name = "txtContent" + this.mintOutputIndex.ToString();
			objRb.Size = new System.Drawing.Size(624, 468);
			// With WordWrap off, each line of the content stays on one row.
			objRb.WordWrap = false;
			objRb.TabIndex = this.mintOutputIndex;
			objRb.Text = content;

			return objTp;
		}
		//**********会新追加********

		/// <summary>
		/// 出力画面 初期化  ObjーX
		/// </summary>
		private void Action0()
		{
			// Removes every page, including tabBasePage and any page added before this runs.
			this.tabMacroResult.Controls.Clear();
		}

		/// <summary>
		/// 初期化時の処理  POC
		/// </summary>
		private void frmMacroOutput_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	出力画面 初期化  0
		}

		/// <summary>
		/// 出力画面 コンテンツ添加  POC
		/// </summary>
		public void AddContent(string content,string formname)
		{
			// The new page is appended after the existing ones.
			this.tabMacroResult.Controls.Add(GetTabPage(content,formname));
		}

		/// <summary>
		/// 出力画面 ウィンド口サブジェクト  POC
		/// </summary>
		public void SetWindowTitle(string title)
		{
			this.Text = title;
		}
	}

	/// <summary>
	///  マクロ出力画面 フォーム名称カ表示内容  ObjーX  新規１３
	/// </summary>
	internal class frmMacroOutputNM : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFormNM;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// マクロ出力画面 フォーム名称  ObjーX  新規１４
		/// </summary>
		public string InputtedName = "";

		/// <summary>
		///  マクロ出力画面 フォーム名称カ表示内容  ObjーX  新規１５
		/// </summary>
		public frmMacroOutputNM()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtFormNM = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "フォーム名称を指定しないと、デフォールト名称を表示する";
			// 
			// txtFormNM
			// 
			this.txtFormNM.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFormNM.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtFormNM.Location = new System.Drawing.Point(0, 15);
			this.txtFormNM.Name = "txtFormNM";
			this.txtFormNM.Size = new System.Drawing.Size(380, 23);
			this.txtFormNM.TabIndex = 1;
			this.txtFormNM.Text = "";
			// 
			// frmMacroOutputNM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(380, 38);
			this.Controls.Add(this.txtFormNM);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmMacroOutputNM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "出力フォーム名指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroOutputNM_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroOutputNM_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 初期化時の処理  ObjーX
		/// </summary>
		private void Action0()
		{
			// Puts the cursor in the name box so typing can start at once.
			this.txtFormNM.Focus();
		}

		private void frmMacroOutputNM_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	初期化時の処理  0
		}

		private void Action1()
		{	
			// The text is stored untrimmed and may be empty. GetTabPage turns an empty name into
			// the numbered default.
			this.InputtedName = this.txtFormNM.Text;
			this.OKFlg = true;
			this.Close();
		}

		/// <summary>
		/// キー操作時の処理  ObjーX
		/// </summary>
		private void frmMacroOutputNM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);	//	フォーム名確定処理  1
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Closes with InputtedName and OKFlg left unchanged.
				this.Close();
			}
		}
	}
}
