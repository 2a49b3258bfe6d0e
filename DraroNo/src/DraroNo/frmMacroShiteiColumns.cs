/*
 * Turns a typed list of column numbers into one #KM#-joined string for a macro step. Load focuses
 * the box through Gen_Act_Cmd(0); Enter runs Gen_Act_Cmd(1), which either confirms or shows a
 * message and keeps the dialog open.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.drarono.util ;

	/// <summary>
	/// マクロ 指定列抽出の列指定画面（マクロ編集のコマンド 10015、出力する列の設定）。
	/// 出力する列を、各行の項目の位置（1 から数える）で出力順に指定します（入力は "1,3,5" または "1 3 5"）。
	/// 戻り値 ReturnString = 列番号を "#KM#"（GDataDic.DATADIC_KM、カンマの代わり）でつないだ文字列。
	///   例 "3#KM#1#KM#5"（3列目、1列目、5列目の順に出力）、"2"（2列目だけ）。
	/// 手順は「指定列抽出[3#KM#1#KM#5]」として保存されます（手順はカンマ区切りで保存されるため #KM# を使う）。
	/// （Action0/Action1 は派生の frmMacroColumnToEngString からも Gen_Act_Cmd で呼べるよう protected です。）
	/// 確定時 OKFlg = true。
	/// </summary>
	internal class frmMacroShiteiColumns : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtColumns;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 列を一つだけ受け付けるか（派生の frmMacroColumnToEngString）
		/// </summary>
		protected bool mblnSingleColumn = false;

		public frmMacroShiteiColumns()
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
			this.txtColumns = new System.Windows.Forms.TextBox();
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
			this.label1.Text = "出力する列の番号を出力順に「,」区切りで（例：1,3,5）";
			// 
			// txtColumns
			// 
			this.txtColumns.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtColumns.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtColumns.Location = new System.Drawing.Point(0, 15);
			this.txtColumns.Name = "txtColumns";
			this.txtColumns.Size = new System.Drawing.Size(380, 23);
			this.txtColumns.TabIndex = 1;
			this.txtColumns.Text = "";
			// 
			// frmMacroShiteiColumns
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(380, 38);
			this.Controls.Add(this.txtColumns);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "frmMacroShiteiColumns";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "出力列指定";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMacroShiteiColumns_KeyDown);
			this.Load += new System.EventHandler(this.frmMacroShiteiColumns_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		protected void Action0()
		{
			this.txtColumns.Focus();
		}

		private void frmMacroShiteiColumns_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);	//	初期化時の処理  0
		}

		/// <summary>
		/// 列確定処理
		/// </summary>
		protected void Action1()
		{
			// Splitting on both separators accepts "1, 3" as well as "1 3"; the empty pieces
			// between adjacent separators are skipped below.
			string[] strCols = this.txtColumns.Text.Split(new char[] {',', ' '});
			string strRet = "";
			for (int i = 0; i < strCols.Length; i++)
			{
				if (strCols[i].Length == 0)
				{
					continue;
				}
				// The checks run left to right, so int.Parse only sees accepted text of at most 7
				// characters; one bad entry clears the result, so "1,x,3" is rejected as a whole.
				if (!NumberUtil.isNumber(strCols[i]) || strCols[i].Length > 7 || int.Parse(strCols[i]) < 1)
				{
					strRet = "";
					break;
				}
				// The separator goes only before the second and later numbers; order and
				// duplicates are kept, so "3,1,3" gives "3#KM#1#KM#3".
				strRet = strRet + (strRet.Length > 0 ? GDataDic.DATADIC_KM : "") + int.Parse(strCols[i]).ToString();
			}
			// An empty result covers both blank input and a rejected entry; in single-column mode
			// any separator in the result means two or more columns.
			if (strRet.Length == 0 || (mblnSingleColumn && strRet.IndexOf(GDataDic.DATADIC_KM) > -1))
			{
				MessageBox.Show(mblnSingleColumn ? "列の番号には1以上の数字を入力してください。" : "列の番号には1以上の数字を「,」区切りで入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtColumns.Focus();
				return;
			}
			this.ReturnString = strRet;
			this.OKFlg = true;
			this.Close();
		}

		/// <summary>
		/// キー操作時の処理
		/// </summary>
		private void frmMacroShiteiColumns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);	//	列確定処理  1
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
