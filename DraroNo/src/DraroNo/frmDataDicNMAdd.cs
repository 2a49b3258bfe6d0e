using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// データ辞書名称の入力画面です（frmDataDicTool2 の追加ボタン）。
	/// Enter で確定すると RET_NM に前後の空白を除いた名称が入ります。Esc で閉じた時は RET_NM が空のままです。
	/// 空、「,」（DataDicMenu の区切り）を含む名称、「DataDic」セクションに既にあるキーは受け付けません。
	/// （Action0/Action1 は派生の frmTemplateNMAdd からも Gen_Act_Cmd で呼べるよう protected です。）
	/// </summary>
	internal class frmDataDicNMAdd : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.TextBox txtNM;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;
		/// <summary>
		/// 入力された名称（取消時は空）
		/// </summary>
		public string RET_NM = "";
		/// <summary>
		/// 名称の重複を調べるセクション
		/// </summary>
		protected string mstrSection = "DataDic";

		public frmDataDicNMAdd()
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
			this.txtNM = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtNM
			// 
			this.txtNM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNM.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtNM.Location = new System.Drawing.Point(0, 0);
			this.txtNM.Name = "txtNM";
			this.txtNM.Size = new System.Drawing.Size(330, 23);
			this.txtNM.TabIndex = 0;
			this.txtNM.Text = "";
			// 
			// frmDataDicNMAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(330, 24);
			this.Controls.Add(this.txtNM);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmDataDicNMAdd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "データ辞書名称";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataDicNMAdd_KeyDown);
			this.Load += new System.EventHandler(this.frmDataDicNMAdd_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		protected void Action0()
		{
			RET_NM = "";
			this.txtNM.Focus();
		}

		private void frmDataDicNMAdd_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// 名称確定処理
		/// </summary>
		protected void Action1()
		{
			string strNM = this.txtNM.Text.Trim();
			bool blnExist = true;
			if (StringUtil.IsNullOrZeroLengthString(strNM))
			{
				MessageBox.Show("名称を入力してください。", "名称必須", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtNM.Focus();
				return;
			}
			if (strNM.IndexOf(",") > -1)
			{
				MessageBox.Show("名称に「,」は使用できません。", "名称エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtNM.Focus();
				return;
			}
			try
			{
				// FindKeyValue throws when the key is not in the section.
				SystemUtil.FindKeyValue(mstrSection, strNM);
			}
			catch
			{
				blnExist = false;
			}
			if (blnExist)
			{
				MessageBox.Show("入力された名称が既に存在しています、別の名称を入力してください。", "名称重複", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtNM.Focus();
				return;
			}
			RET_NM = strNM;
			this.Close();
		}

		private void frmDataDicNMAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter:
					Gen_Act_Cmd(1);
					break;
				case Keys.Escape:
					// Escape closes with RET_NM left empty, which the caller takes as cancel.
					this.Close();
					break;
			}
		}
	}
}
