/*
 * Builds a block of test rows for the caller: the user picks a character type (digits, letters,
 * hiragana or katakana), a row count from 1 to 9999, an item width from 1 to 999 and a padding
 * method. The Load handler passes 0 to Gen_Act_Cmd and the OK button or the Enter key passes 1.
 * Action0 fills both combo boxes, and each later step reads their SelectedItem. Action1 makes one
 * raw string per row, pads it through GetString01, joins the rows into ReturnString, sets OKFlg
 * and closes the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.drarono.util;
using com.drarono.util.character;
using DraroNo.common;

namespace DraroNo
{
	/// <summary>
	/// frmMakeTestString の概要の説明です。
	/// </summary>
	internal class frmMakeTestString : frmBaseForm
	{
		#region フィールド定義
		/// <summary>出力類型：</summary>
		private System.Windows.Forms.Label label1;
		/// <summary>出力類型</summary>
		private System.Windows.Forms.ComboBox cboOutputType;
		/// <summary>オプション</summary>
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>出力行数：</summary>
		private System.Windows.Forms.Label label2;
		/// <summary>出力方法</summary>
		private System.Windows.Forms.ComboBox cboOutputMethod;
		/// <summary>出力方法：</summary>
		private System.Windows.Forms.Label label4;
		/// <summary>項目桁数：</summary>
		private System.Windows.Forms.Label label3;
		/// <summary>OK</summary>
		private System.Windows.Forms.Button btnOK;
		/// <summary>項目桁数</summary>
		private System.Windows.Forms.NumericUpDown numItemLength;
		/// <summary>出力行数</summary>
		private System.Windows.Forms.NumericUpDown numLinesCount;
		/// <summary>必要な変数。</summary>
		private System.ComponentModel.Container components = null;
		/// <summary>出力類型</summary>
		protected static string[] OutputType = {"数字", "英語Alpha", "ひらがな", "カタカナ"};
		/// <summary>出力方法</summary>
		protected static string[] OutputMethod = {"左側に0を埋め", "右側に0を埋め", "左側にスペースを埋め", "右側にスペースを埋め"};
		#endregion フィールド定義

		#region コンストラクタ
		/// <summary>
		/// InitializeComponent must run first, because it creates every control that Action0 and
		/// Action1 later read.
		/// </summary>
		public frmMakeTestString()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		#endregion コンストラクタ

		#region オーバーライド メソッド
		/// <summary>

		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so the component container is
			// released only on that path; the base class is always called.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion オーバーライド メソッド

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>

		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMakeTestString));
			this.label1 = new System.Windows.Forms.Label();
			this.cboOutputType = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboOutputMethod = new System.Windows.Forms.ComboBox();
			this.numItemLength = new System.Windows.Forms.NumericUpDown();
			this.numLinesCount = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numItemLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLinesCount)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "出力類型：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboOutputType
			// 
			this.cboOutputType.Dock = System.Windows.Forms.DockStyle.Top;
			this.cboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutputType.Location = new System.Drawing.Point(0, 20);
			this.cboOutputType.Name = "cboOutputType";
			this.cboOutputType.Size = new System.Drawing.Size(224, 20);
			this.cboOutputType.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboOutputMethod);
			this.groupBox1.Controls.Add(this.numItemLength);
			this.groupBox1.Controls.Add(this.numLinesCount);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 84);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "オプション";
			// 
			// cboOutputMethod
			// 
			this.cboOutputMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutputMethod.Location = new System.Drawing.Point(66, 60);
			this.cboOutputMethod.Name = "cboOutputMethod";
			this.cboOutputMethod.Size = new System.Drawing.Size(155, 20);
			this.cboOutputMethod.TabIndex = 5;
			// 
			// numItemLength
			// 
			this.numItemLength.Location = new System.Drawing.Point(66, 40);
			this.numItemLength.Maximum = new System.Decimal(new int[] {
																		  999,
																		  0,
																		  0,
																		  0});
			this.numItemLength.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.numItemLength.Name = "numItemLength";
			this.numItemLength.Size = new System.Drawing.Size(60, 19);
			this.numItemLength.TabIndex = 4;
			this.numItemLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numItemLength.Value = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			// 
			// numLinesCount
			// 
			this.numLinesCount.Location = new System.Drawing.Point(66, 20);
			this.numLinesCount.Maximum = new System.Decimal(new int[] {
																		  9999,
																		  0,
																		  0,
																		  0});
			this.numLinesCount.Minimum = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.numLinesCount.Name = "numLinesCount";
			this.numLinesCount.Size = new System.Drawing.Size(60, 19);
			this.numLinesCount.TabIndex = 3;
			this.numLinesCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numLinesCount.Value = new System.Decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 20);
			this.label4.TabIndex = 2;
			this.label4.Text = "出力方法";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "項目桁数";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "出力行数";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(74, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "作成";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmMakeTestString
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(224, 155);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cboOutputType);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMakeTestString";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "テスト文字列作成";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMakeTestString_KeyDown);
			this.Load += new System.EventHandler(this.frmMakeTestString_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numItemLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLinesCount)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Action0 - フォームロード - Load - frmMakeTestString
		/// <summary>
		/// The combo items are the static OutputType and OutputMethod arrays themselves, so the
		/// later string comparisons in Action1 and GetString01 match them exactly.
		/// </summary>
		private void Action0()
		{
			// 出力類型
			cboOutputType.Items.Clear();
			cboOutputType.Items.AddRange(OutputType);
			// Setting index 0 assumes the arrays are not empty; Action1 and GetString01 read
			// SelectedItem and would fail on null.
			cboOutputType.SelectedIndex = 0;
			// 出力方法
			cboOutputMethod.Items.Clear();
			cboOutputMethod.Items.AddRange(OutputMethod);
			cboOutputMethod.SelectedIndex = 0;


			// フォーカス
			cboOutputType.Focus();
		}

		#endregion

		#region Action00 - フォームロード - Load - frmMakeTestString
		private void frmMakeTestString_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);

		}

		#endregion

		#region 桁数情報を取得

		///時間：2010-01-29 17:18:63
		///説明
		///    出力方法によって、項目桁数まで埋める
		///入力：
		///引数１： content
		private string GetString01(
			string 	content
			)
		{
			// Example: with "左側に0を埋め" selected and width 3, the first branch hands content and 3
			// to StringUtil.leftZero.
			string 	option_wording = cboOutputMethod.SelectedItem.ToString();

            // The branch is chosen by matching the display text against OutputMethod, so the two
            // must stay the same. Text that matches nothing is returned without padding.
            if (option_wording == OutputMethod[0])
            {
                // 左側に0を埋め
                content = StringUtil.leftZero(content, (int)numItemLength.Value);
            }
            else if (option_wording == OutputMethod[1])
            {
                // 右側に0を埋め
                content = StringUtil.rightZero(content, (int)numItemLength.Value);
            }
            else if (option_wording == OutputMethod[2])
            {
                // 左側にスペースを埋め
                content = StringUtil.leftSpace(content, (int)numItemLength.Value);
            }
            else if (option_wording == OutputMethod[3])
            {
                // 右側にスペースを埋め
                content = StringUtil.rightSpace(content, (int)numItemLength.Value);
            }
			
			return content;
		}

		#endregion

		#region 取得テスト文字列３

		///時間：2010-01-29 17:18:00
		///説明
		///    取得テスト文字列３
		///入力：
		///引数１： ｉ
		private string GetString03(
			int 	i
			)
		{
			int 	a = 0;

			
			// The first branch covers indexes below n²+n, where n is CharDef.Alphas.Length, and
			// returns one letter. For example, with n=26 and i=30, a = (30-4)/26-1 = 0.
			if(i < Math.Pow(CharDef.Alphas.Length,2) + CharDef.Alphas.Length)
			{
			
				// Indexes below n map straight to one letter. Indexes from n up give the leading
				// letter of a two-letter name, which GetString02 then completes.
				if(i < CharDef.Alphas.Length)
				{
					a = i;
				}
				else
				{
					// Example with n=26 and i=27: (27-1)/26-1 = 0, so the prefix is Alphas[0].
					a = (i - i%CharDef.Alphas.Length)/CharDef.Alphas.Length - 1;
				}
				
				return CharDef.Alphas[a];
			}
			else if(i < Math.Pow(CharDef.Alphas.Length, 3))
			{
				// Indexes below n³ give a leading letter and then recurse on the middle letter index. Indexes from n³
				// up return an empty string.
				a = ((i - i%CharDef.Alphas.Length)/CharDef.Alphas.Length - 1)/CharDef.Alphas.Length - 1;
				
				// middle is the second-letter index of a three-letter name. GetString03 is called
				// on it again, and because middle is below n, that call returns a single letter.
				int 	middle = ((i - i%CharDef.Alphas.Length)/CharDef.Alphas.Length - 1) % CharDef.Alphas.Length;

				return CharDef.Alphas[a] + GetString03(middle);
			}
			
			return "";
		}

		#endregion

		#region 取得テスト文字列２

		///時間：2010-01-29 17:15:20
		///説明
		///    取得テスト文字列２
		///入力：
		///引数１： ｉ
		private string GetString02(
			int 	i
			)
		{
			// A single letter for i<n; above that, the prefix from GetString03 is followed by the
			// letter at i%n.
			if(i < CharDef.Alphas.Length)
			{
				return CharDef.Alphas[i];
			}
			
			string str = "";
			
			// GetString03 supplies every letter except the last, and the recursive GetString02
			// call below adds the last one from i%n. Example with n=26 and i=27: the prefix is
			// Alphas[0] and the last letter is Alphas[1].
			str = GetString03(i);
			
			 
			return str + GetString02(i%CharDef.Alphas.Length);
		}

		#endregion

		#region 取得テスト文字列４

		///時間：2010-01-29 17:18:41
		///説明
		///    ひらがなまたはカタカナ取得テスト文字列
		///入力：
		///引数１： pobjArrayListOutputType
		///引数２： ｉ
		private string GetString04(
			ArrayList pobjArrayListOutputType,
			int 	i
			)
		{
			string ret = "";
			
			// This works like a bijective base-n count over the given list: one character below n,
			// two below n²+n, and three below n³+n. Indexes past that return an empty string, so
			// the padded row is blank.
			if(i < pobjArrayListOutputType.Count)
			{
				ret = pobjArrayListOutputType[i].ToString();
			}
			else if(i < Math.Pow(pobjArrayListOutputType.Count,2) +pobjArrayListOutputType.Count)
			{
				// a is the first-character index. Example with Count=3 and i=5: (5-2)/3-1 = 0, so
				// the result is list[0]+list[2].
				int 	a = (i - i%pobjArrayListOutputType.Count)/pobjArrayListOutputType.Count - 1;
				
				ret = pobjArrayListOutputType[a].ToString() + pobjArrayListOutputType[i%pobjArrayListOutputType.Count].ToString();
			}
			else if(i < Math.Pow(pobjArrayListOutputType.Count, 3) + pobjArrayListOutputType.Count)
			{
				// Example with Count=3 and i=12: ((12-0)/3-1)/3-1 = 0, and middle = (4-1)%3 = 0.
				// The result is list[0] three times, which follows list[2]+list[2] at i=11.
				int 	a = ((i - i%pobjArrayListOutputType.Count)/pobjArrayListOutputType.Count - 1)/pobjArrayListOutputType.Count - 1;
				int 	middle = (i - i%pobjArrayListOutputType.Count)/pobjArrayListOutputType.Count - 1;
				middle = middle%pobjArrayListOutputType.Count;
				ret = pobjArrayListOutputType[a].ToString() + pobjArrayListOutputType[middle].ToString() + pobjArrayListOutputType[i%pobjArrayListOutputType.Count].ToString();					
			}
			
			return ret;
		}

		#endregion

		#region 出力ボタンClickAction
		/// <summary>
		/// 出力開始の処理を行う
		/// </summary>
		private void Action1()
		{
			ArrayList 	alTarget = new ArrayList();
			ArrayList 	alResult = new ArrayList();
			// The type is matched by display text against OutputType. Text that matches none of
			// the four entries leaves alResult empty, and the row loop below would then index past
			// its end.
			string 	voption_output_type = cboOutputType.SelectedItem.ToString();
			int 	voption_output_lines_count = (int)numLinesCount.Value;
			int 	voption_output_item_length = (int)numItemLength.Value;

			#region 整理行数目分のリストデータ取得しています
			// Numeric output needs no list, because the rows are built from i directly in the loop
			// below.
			if(voption_output_type == OutputType[0])
			{
			}
			else if(voption_output_type == OutputType[1])
			{
				for(int i = 0; i < voption_output_lines_count; i++)
				{
					alResult.Add(GetString02(i));
				}
			}
			else if(voption_output_type == OutputType[2])
			{
				// 「ひらがな」文字を格納する
				for(int i = 0; i < CharDef.HiraganaList.GetLength(0); i++)
				{
					// Column 0 of CharDef.HiraganaList is used for hiragana and column 1 for
					// katakana. Both lists have one entry for each row of that table.
					alTarget.Add(CharDef.HiraganaList[i, 0]);
				}
				
				// 「ひらがな」文字を格納する				
				for(int i = 0; i < voption_output_lines_count; i++)
				{
					alResult.Add(GetString04(alTarget, i));
				}
			}
			else if(voption_output_type == OutputType[3])
			{
				// 「カタカナ」文字を格納する
				for(int i = 0; i < CharDef.HiraganaList.GetLength(0); i++)
				{
					alTarget.Add(CharDef.HiraganaList[i, 1]);
				}

				// 「カタカナ」文字を格納する				
				for(int i = 0; i < voption_output_lines_count; i++)
				{
					alResult.Add(GetString04(alTarget, i));
				}
			}
			#endregion  END 整理行数目分のリストデータ取得しています

			#region 最終のリストを作成し ReturnStringに格納する
			StringBuilder sb = new StringBuilder();
			string strTmp = "";

			// For non-numeric types, alResult must hold exactly voption_output_lines_count
			// entries, one for each row.
			for(int i = 0; i < voption_output_lines_count; i++)
			{
				if(voption_output_type == OutputType[0])
				{
					// Numeric rows are just the index as text ("0", "1", …), padded by
					// GetString01. Their value grows with i and does not wrap around.
					strTmp = GetString01(i+"");
				}
				else
				{
					// The padding width is applied to every row after it is built, whatever the
					// character type.
					strTmp = GetString01(((string)alResult[i]));
				}
				
				if(i == 0)
				{
					sb.Append(strTmp);
				}
				else
				{
					// Rows are joined with CRLF and have no trailing newline after the last row.
					sb.Append("\r\n" + strTmp);
				}
			}

			// 変数へ返す値を入れて
			ReturnString = sb.ToString();
			
			// 正常終了￥フラグ設定
			OKFlg = true;

			// 閉じる
			this.Close();
			#endregion END 最終のリストを作成し￥ ReturnStringに格納する
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		#endregion

		#region EdiaFrmMakeNewString - KeyDown - KeyDown - frmMakeTestString
		/// <summary>
		/// KeyPreview is set, so the form sees these keys before the focused control does. Escape
		/// closes without setting ReturnString or OKFlg. Enter runs the same path as the OK button.
		/// </summary>
		private void frmMakeTestString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// ESCキー押下による操作内容を定義する
			if (e.KeyCode == Keys.Escape) {
						
				this.Close();
			} 
			else if (e.KeyCode == Keys.Enter)
			{
				Gen_Act_Cmd(1);
			}
		}
		#endregion EdiaFrmMakeNewString - KeyDown - KeyDown - frmMakeTestString
	}
}
