/*
 * Shows a path dialog set up through public fields and read back through OKFlg and ReturnString.
 * LblTitle and FilePath are read once on Load by Action0, while FileFilter and SelectFlg are read
 * each time the reference picker opens. The OK button and Enter both run Action1, which rejects
 * blank text and otherwise returns the trimmed path and closes. The reference button runs Action2,
 * which fills the text box from a folder or file picker without closing. All actions go through
 * Gen_Act_Cmd, so a call made while another action runs is ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.drarono.util;

namespace DraroNo.form.common
{
	/// <summary>
	/// パス入力フォームです。ファイル（SelectFlg=0、FileFilter で絞込）またはフォルダ（SelectFlg=1）を
	/// 入力または参照で指定し、確定すると OKFlg と ReturnString（パス）を返します。
	/// </summary>
	public class frmPathInput : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnRef;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 見出しの文言
		/// </summary>
		public string LblTitle = "";

		/// <summary>
		/// パスの初期値
		/// </summary>
		public string FilePath = "";

		/// <summary>
		/// ファイル選択時のフィルタ（例："Buildファイル(*.xml)|*.xml"）
		/// </summary>
		public string FileFilter = "";

		/// <summary>
		/// 選択区分　0:ファイル　1:フォルダ
		/// </summary>
		public int SelectFlg = 0;

		public frmPathInput()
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnRef = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(4, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(420, 18);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "パスを指定してください。";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(4, 26);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(364, 21);
			this.txtPath.TabIndex = 1;
			this.txtPath.Text = "";
			// 
			// btnRef
			// 
			this.btnRef.Location = new System.Drawing.Point(372, 25);
			this.btnRef.Name = "btnRef";
			this.btnRef.Size = new System.Drawing.Size(52, 23);
			this.btnRef.TabIndex = 2;
			this.btnRef.Text = "参照...";
			this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(180, 54);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmPathInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(428, 82);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnRef);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPathInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "パス指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPathInput_KeyDown);
			this.Load += new System.EventHandler(this.frmPathInput_Load);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示
		private void Action0()
		{
			// An empty LblTitle keeps the designer's default prompt.
			if (!StringUtil.IsNullOrZeroLengthString(LblTitle))
			{
				this.lblTitle.Text = LblTitle;
			}
			this.txtPath.Text = FilePath;
			this.txtPath.SelectAll();
		}

		private void frmPathInput_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 確定：入力されたパスを返す（存在チェックは呼出元で行う）
		private void Action1()
		{
			if (StringUtil.IsNullOrZeroLengthString(this.txtPath.Text.Trim()))
			{
				GCom.ShowInfoMessageBox("パスを指定してください。");
				this.txtPath.Focus();
				return;
			}
			this.ReturnString = this.txtPath.Text.Trim();
			this.OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// 参照：SelectFlg=1 ならフォルダ、それ以外はファイルを選ぶ
		private void Action2()
		{
			string strPath = this.txtPath.Text.Trim();
			// Any value other than 1, not just 0, selects the file picker.
			if (SelectFlg == 1)
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				fbd.Description = this.lblTitle.Text;
				// The text seeds the folder picker only when it names an existing folder.
				if (FileUtil.IsDirExist(strPath))
				{
					fbd.SelectedPath = strPath;
				}
				// A cancelled picker leaves the text unchanged.
				if (fbd.ShowDialog(this) == DialogResult.OK)
				{
					this.txtPath.Text = fbd.SelectedPath;
				}
			}
			else
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Title = this.lblTitle.Text;
				ofd.Filter = StringUtil.IsNullOrZeroLengthString(FileFilter) ? "すべてのファイル(*.*)|*.*" : FileFilter;
				ofd.CheckFileExists = true;
				ofd.RestoreDirectory = true;
				// An existing file is split, so "/tmp/a/b.xml" opens in /tmp/a with b.xml
				// preselected; any other text leaves the picker's defaults.
				if (FileUtil.IsFileExist(strPath))
				{
					ofd.InitialDirectory = System.IO.Path.GetDirectoryName(strPath);
					ofd.FileName = System.IO.Path.GetFileName(strPath);
				}
				if (ofd.ShowDialog(this) == DialogResult.OK)
				{
					this.txtPath.Text = ofd.FileName;
				}
			}
		}

		private void btnRef_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void frmPathInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview により、テキストボックスにフォーカスがあっても Enter / Esc を受ける
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
