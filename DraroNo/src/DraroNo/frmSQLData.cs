/*
 * Lets the user pick one table and an output file, then runs the shared SQLData export over a
 * one-table selection. A finally block restores GVals.SelectedTables and deletes the temporary
 * folder whether the export succeeds, finds nothing or throws. Load fills the list through
 * Gen_Act_Cmd(0); the output and file buttons call Gen_Act_Cmd(1) and Gen_Act_Cmd(2).
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DraroNo.common;
using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// 単一テーブルデータ出力フォームです。選んだテーブルのデータを INSERT 文の .sql ファイルに出力します。
	/// 出力はマルチテーブル出力と同じ progress.SQLData（テーブル一つ）で一時フォルダに作り、指定ファイルへコピーします。
	/// </summary>
	internal class frmSQLData : frmBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbTable;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkTruncateTable;
		private System.Windows.Forms.CheckBox chkNULLOutput;
		private System.Windows.Forms.CheckBox chkAllFieldNamesOutput;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSQLData()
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
			this.label1 = new System.Windows.Forms.Label();
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkTruncateTable = new System.Windows.Forms.CheckBox();
			this.chkNULLOutput = new System.Windows.Forms.CheckBox();
			this.chkAllFieldNamesOutput = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTable
			// 
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(70, 6);
			this.cmbTable.MaxDropDownItems = 20;
			this.cmbTable.Name = "cmbTable";
			this.cmbTable.Size = new System.Drawing.Size(300, 20);
			this.cmbTable.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkAllFieldNamesOutput);
			this.groupBox1.Controls.Add(this.chkNULLOutput);
			this.groupBox1.Controls.Add(this.chkTruncateTable);
			this.groupBox1.Location = new System.Drawing.Point(4, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(366, 48);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "出力オプション";
			// 
			// chkTruncateTable
			// 
			this.chkTruncateTable.Checked = true;
			this.chkTruncateTable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTruncateTable.Location = new System.Drawing.Point(12, 18);
			this.chkTruncateTable.Name = "chkTruncateTable";
			this.chkTruncateTable.Size = new System.Drawing.Size(100, 24);
			this.chkTruncateTable.TabIndex = 0;
			this.chkTruncateTable.Text = "TRUNCATE";
			// 
			// chkNULLOutput
			// 
			this.chkNULLOutput.Checked = true;
			this.chkNULLOutput.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNULLOutput.Location = new System.Drawing.Point(124, 18);
			this.chkNULLOutput.Name = "chkNULLOutput";
			this.chkNULLOutput.Size = new System.Drawing.Size(100, 24);
			this.chkNULLOutput.TabIndex = 1;
			this.chkNULLOutput.Text = "NULL出力";
			// 
			// chkAllFieldNamesOutput
			// 
			this.chkAllFieldNamesOutput.Checked = true;
			this.chkAllFieldNamesOutput.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAllFieldNamesOutput.Location = new System.Drawing.Point(236, 18);
			this.chkAllFieldNamesOutput.Name = "chkAllFieldNamesOutput";
			this.chkAllFieldNamesOutput.Size = new System.Drawing.Size(120, 24);
			this.chkAllFieldNamesOutput.TabIndex = 2;
			this.chkAllFieldNamesOutput.Text = "全項目名出力";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "出力ファイル";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(70, 87);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Size = new System.Drawing.Size(246, 19);
			this.txtFilePath.TabIndex = 4;
			this.txtFilePath.Text = "";
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(320, 86);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(50, 21);
			this.btnFile.TabIndex = 5;
			this.btnFile.Text = "参照...";
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(150, 114);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(76, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "出力開始";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmSQLData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(376, 142);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmbTable);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSQLData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "単一テーブルデータ出力";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSQLData_KeyDown);
			this.Load += new System.EventHandler(this.frmSQLData_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// 初期表示：テーブル一覧を読み込む
		private void Action0()
		{
			this.cmbTable.Items.Clear();
			// Names come from the TABLE_NAME column of the first table returned; with a null or
			// empty result the list stays empty and Action1 asks for a table.
			DataSet dstTables = GCom.GetAllTables();
			if (dstTables != null && dstTables.Tables.Count > 0)
			{
				for (int i = 0; i < dstTables.Tables[0].Rows.Count; i++)
				{
					this.cmbTable.Items.Add(dstTables.Tables[0].Rows[i]["TABLE_NAME"].ToString());
				}
			}
			if (this.cmbTable.Items.Count > 0)
			{
				this.cmbTable.SelectedIndex = 0;
			}
		}

		private void frmSQLData_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(0);
		}

		// 出力開始
		private void Action1()
		{
			if (this.cmbTable.SelectedItem == null)
			{
				GCom.ShowInfoMessageBox("テーブルを選択してください。");
				return;
			}
			string strFile = this.txtFilePath.Text.Trim();
			if (StringUtil.IsNullOrZeroLengthString(strFile))
			{
				GCom.ShowInfoMessageBox("出力ファイルを指定してください。");
				this.txtFilePath.Focus();
				return;
			}
			string strTable = this.cmbTable.SelectedItem.ToString();

			// SQLData は「フォルダ + テーブル名.sql」に書くため、一時フォルダに出してから指定ファイルへコピーする。
			// 対象テーブルは GVals.SelectedTables で渡すので、マルチテーブル出力の選択は後で元に戻す。
			string strTempDir = Path.Combine(Path.GetTempPath(), "DraroNo_" + Guid.NewGuid().ToString("N"));
			ArrayList objSelectedTables = GVals.SelectedTables;
			try
			{
				FileUtil.createDirectory(strTempDir);
				// A new list is assigned instead of clearing the old one, so the saved reference
				// still holds the original selection for the finally block.
				GVals.SelectedTables = new ArrayList();
				GVals.SelectedTables.Add(strTable);
				Progress progress = new Progress(new DraroNo.progress.SQLData(strTempDir + Path.DirectorySeparatorChar, this.chkNULLOutput.Checked, this.chkTruncateTable.Checked, this.chkAllFieldNamesOutput.Checked));
				progress.FormTitle = "単一テーブルデータ出力中…しばらくお待ち下さい。";
				progress.FormMessage = "";
				progress.Execute();

				string strOut = Path.Combine(strTempDir, strTable + ".sql");
				// データの無いテーブルと出力に失敗したテーブルは、SQLData がファイルを作らない
				if (!FileUtil.IsFileExist(strOut))
				{
					GCom.ShowInfoMessageBox("出力するデータがありませんでした。");
					// Returning here still runs the finally block but skips the success message
					// and Close, so the form stays open.
					return;
				}
				// If the copy throws, the finally block still restores the selection and removes
				// the folder before the exception leaves this method.
				FileUtil.copyFile(strOut, strFile);
			}
			finally
			{
				GVals.SelectedTables = objSelectedTables;
				if (FileUtil.IsDirExist(strTempDir))
				{
					FileUtil.deleteDirectory(strTempDir);
				}
			}
			GCom.ShowInfoMessageBox("「" + strFile + "」に出力しました。");
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}

		// 出力ファイル指定
		private void Action2()
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "SQLファイル(*.sql)|*.sql|すべてのファイル(*.*)|*.*";
			sfd.Title = "出力ファイルを指定してください";
			sfd.RestoreDirectory = true;
			// The suggested name is the selected table plus ".sql"; with no table selected it is
			// blank.
			sfd.FileName = (this.cmbTable.SelectedItem != null) ? this.cmbTable.SelectedItem.ToString() + ".sql" : "";
			if (sfd.ShowDialog(this) == DialogResult.OK)
			{
				this.txtFilePath.Text = sfd.FileName;
			}
		}

		private void btnFile_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(2);
		}

		private void frmSQLData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Escape is handled here; Enter does not start the output, which needs the
			// button.
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
