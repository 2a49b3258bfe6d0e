/*
 * Offers a small fixed dialog for picking single-table or multi-table output, by button click or
 * F1/F2, with Escape to close. Every choice funnels into Gen_Act_Cmd, which hides this form, runs
 * the chosen flow through modal dialogs and then closes it. The multi-table flow reads shared
 * selection state from GVals and GJoin after table selection, then gathers options and an output
 * folder before handing them to a progress runner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DraroNo.common;
using DraroNo.progress;
using System.Web;

namespace DraroNo
{
	internal class frmSingleMultiTable: System.Windows.Forms.Form
	{
		
		private Button cmdSingle;
		
		private Button cmdMulti;
		private Container components = null;

        public frmSingleMultiTable()
            : base()
        {

            //この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

        }

        //Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // components stays null unless the designer adds components to it, so the check
                // keeps Dispose from failing.
                if (!(components == null))
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSingleMultiTable));
            this.cmdSingle = new System.Windows.Forms.Button();
            this.cmdMulti = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdSingle
            // 
            this.cmdSingle.Location = new System.Drawing.Point(8, 6);
            this.cmdSingle.Name = "cmdSingle";
            this.cmdSingle.Size = new System.Drawing.Size(176, 44);
            this.cmdSingle.TabIndex = 0;
            this.cmdSingle.Text = "単一テーブル出力 （F１）";
            this.cmdSingle.Click += new System.EventHandler(this.cmdSingle_Click);
            // 
            // cmdMulti
            // 
            this.cmdMulti.Location = new System.Drawing.Point(8, 56);
            this.cmdMulti.Name = "cmdMulti";
            this.cmdMulti.Size = new System.Drawing.Size(176, 44);
            this.cmdMulti.TabIndex = 1;
            this.cmdMulti.Text = "マルチテーブル出力 （F２）";
            this.cmdMulti.Click += new System.EventHandler(this.cmdMulti_Click);
            // 
            // frmSingleMultiTable
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(192, 107);
            this.Controls.Add(this.cmdMulti);
            this.Controls.Add(this.cmdSingle);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSingleMultiTable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出力タイプ選択";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSingleMultiTable_KeyDown);
            this.ResumeLayout(false);
		}

        private void cmdSingle_Click(object sender, System.EventArgs e)
        {
            //単一テーブル出力
            Gen_Act_Cmd(2);
        }

        private void cmdMulti_Click(object sender, System.EventArgs e)
        {
            //マルチテーブル出力
            Gen_Act_Cmd(3);
        }

        /// <summary>
        /// pintCmd selects the action: 1 closes, 2 runs single-table output, 3 runs multi-table
        /// output, and any other value does nothing. An exception from either flow is shown in an
        /// error box, and the closing call is then not reached.
        /// </summary>
        private void Gen_Act_Cmd(int pintCmd)
        {
            //フォーム処理
            try
            {
                switch (pintCmd)
                {
                    case 1: //終了
                        this.Close();
                        break;
                    case 2: //単一テーブル出力
                        // Hidden first so only the modal child dialog is on screen; once it
                        // returns, case 1 closes this form.
                        this.Visible = false;
                        new frmSQLData().ShowDialog();
                        Gen_Act_Cmd(1);
                        break;
                    case 3: //マルチテーブル出力
                        this.Visible = false;
                        new frmSelectTables().ShowDialog();
                        // Continues only when at least one table was selected and GJoin.QuitSTS is
                        // not QuitSTS_BATSU.
                        if (GVals.SelectedTables.Count > 0 && GJoin.QuitSTS != GJoin.QuitSTS_BATSU)
                        {
                            frmMultiTableDataOutputOption f1 = new frmMultiTableDataOutputOption();
                            f1.ShowDialog();
                            // When RunFlg is false, break leaves the switch at once, so the close
                            // call at the end of this case is skipped.
                            if ((f1.RunFlg) == false)
                            {
                                break;
                            }
                            System.Windows.Forms.FolderBrowserDialog op = new System.Windows.Forms.FolderBrowserDialog();
                            op.Description = "データ出力フォルダを指定してください。";
                            op.RootFolder = Environment.SpecialFolder.Desktop;
                            op.SelectedPath = @"C:\";
                            op.ShowNewFolderButton = true;
                            if (op.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                //マルチテーブルデータ出力
                                DraroNo.common.Progress progress = new DraroNo.common.Progress(new DraroNo.progress.SQLData(op.SelectedPath, f1.GetNULLOutput, f1.GetTruncateTable, f1.GetAllFieldNamesOutput));
                                progress.FormTitle = "マルチテーブルデータ出力中…しばらくお待ち下さい。";
                                progress.FormMessage = "";
                                progress.Execute();
                            }
                        }
                        Gen_Act_Cmd(1);
                        break;
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = ex.Message;
                System.Windows.Forms.MessageBox.Show(strErrMsg, "エラー情報", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a
        /// button has focus.
        /// </summary>
        private void frmSingleMultiTable_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                //出力タイプ選択
                case Keys.F1:
                    //単一テーブル出力
                    Gen_Act_Cmd(2);
                    break;
                case Keys.F2:
                    //マルチテーブル出力
                    Gen_Act_Cmd(3);
                    break;
                case Keys.Escape:
                    //終了
                    Gen_Act_Cmd(1);
                    break;
            }
        }
    }
}
