/*
 * Asks which dictionary columns a data dictionary step should return and turns the answer into
 * DataDicReturnString. Load focuses the column box, and the 設定 button or Enter runs Action1
 * through Gen_Act_Cmd. Action1 splits the text, checks each piece, joins the column numbers with
 * GDataDic.DATADIC_KM and puts the marker chosen by the check box in front. Escape closes without
 * setting OKFlg.
 */
namespace DraroNo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.drarono.util;

	/// <summary>
	///		マクロ データ辞書応用のパラメータ設定画面（マクロ編集のコマンド 997）。
	///		辞書名はこの画面の前にメニューで選ばれ、手順の [..] 部分になります。この画面は取得列だけを決め、
	///		手順は「データ辞書応用[辞書名]{DataDicReturnString}」として保存されます。
	///		DataDicReturnString = データ辞書適用（frmMain3 ActionctxDataDicMenu_Click）で表示内容の1行目に置く
	///		"#DATADIC#,n,m" 行の「,」を "#KM#"（GDataDic.DATADIC_KM）に置き換えたもの（列番号は辞書の行の 1 から数えた位置）。
	///		  例 "#DATADIC##KM#1#KM#3"（1列目と3列目）、"#DATADIC_PRESERVE##KM#2"（元の値,2列目）。
	///		  列を指定しない時は ""（辞書の行全体。手順は「データ辞書応用[辞書名]」）。
	///		実行時は #KM# を DataDic/Separator の先頭文字（未設定なら「,」）に戻して1行目に置きます。確定時 OKFlg = true。
	/// </summary>
	internal class frmDataDicParamsSetup : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtColumns;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkPreserve;
		private System.Windows.Forms.Label label2;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 取得列の指定（#DATADIC# 行の「,」を #KM# にしたもの。列指定なしは空）
		/// </summary>
		public string DataDicReturnString = "";

		public frmDataDicParamsSetup()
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtColumns = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.chkPreserve = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "取得列：";
			// 
			// txtColumns
			// 
			this.txtColumns.Location = new System.Drawing.Point(72, 2);
			this.txtColumns.Name = "txtColumns";
			this.txtColumns.Size = new System.Drawing.Size(122, 21);
			this.txtColumns.TabIndex = 1;
			this.txtColumns.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(198, 2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(54, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "設定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chkPreserve
			// 
			this.chkPreserve.Location = new System.Drawing.Point(6, 28);
			this.chkPreserve.Name = "chkPreserve";
			this.chkPreserve.Size = new System.Drawing.Size(246, 20);
			this.chkPreserve.TabIndex = 2;
			this.chkPreserve.Text = "元の値を残す（#DATADIC_PRESERVE#）";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Location = new System.Drawing.Point(4, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(250, 30);
			this.label2.TabIndex = 4;
			this.label2.Text = "辞書の列番号を「,」区切りで（例：1,3）。空の場合は辞書の行全体を取得します。";
			// 
			// frmDataDicParamsSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(258, 84);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.chkPreserve);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtColumns);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDataDicParamsSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "データ辞書パラメータ";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataDicParamsSetup_KeyDown);
			this.Load += new System.EventHandler(this.frmDataDicParamsSetup_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初期化時の処理
		/// </summary>
		private void Action0()
		{
			this.txtColumns.Focus();
		}

		private void frmDataDicParamsSetup_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// パラメータ確定処理
		/// </summary>
		private void Action1()
		{
			// Spaces also separate, so "1, 3" splits into "1", "", "3", and the empty piece is
			// skipped below.
			string[] strCols = this.txtColumns.Text.Split(new char[] {',', ' '});
			string strRet = "";
			for (int i = 0; i < strCols.Length; i++)
			{
				if (strCols[i].Length == 0)
				{
					continue;
				}
				// || stops at the first failing test, so int.Parse runs only on text that isNumber
				// accepted and that has at most seven characters, which keeps it inside int range.
				// Zero is refused.
				if (!NumberUtil.isNumber(strCols[i]) || strCols[i].Length > 7 || int.Parse(strCols[i]) < 1)
				{
					MessageBox.Show("列番号には1以上の数字を「,」区切りで入力してください。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.txtColumns.Focus();
					return;
				}
				// Parsing again drops leading zeros ("03" becomes 3). Repeated numbers are kept,
				// so "1,1" gives two entries. Example: "1,3" builds "#KM#1#KM#3".
				strRet = strRet + GDataDic.DATADIC_KM + int.Parse(strCols[i]).ToString();
			}
			// Without columns the whole dictionary row is taken, so no #DATADIC# line is needed.
			if (strRet.Length > 0)
			{
				// Continuing the example, the unchecked box gives "#DATADIC##KM#1#KM#3".
				strRet = (this.chkPreserve.Checked ? "#DATADIC_PRESERVE#" : "#DATADIC#") + strRet;
			}
			// Text made only of commas and spaces gives "" and still counts as confirmed.
			DataDicReturnString = strRet;
			OKFlg = true;
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		private void frmDataDicParamsSetup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter:
					// A focused button handles Enter itself.
					if (!(this.ActiveControl is Button))
					{
						Gen_Act_Cmd(1);
					}
					break;
				case Keys.Escape:
					// Escape closes without setting OKFlg; the step is then saved without columns.
					this.Close();
					break;
			}
		}
	}
}
