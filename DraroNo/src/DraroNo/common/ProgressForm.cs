/*
 * Modal progress dialog that runs an IProgress job and shows what it reports. The constructor
 * subscribes to the job's three events, so maximum, current value and message reports update the
 * bar and the label. On Load a one-shot timer is started; its handler calls ProgressExecute on the
 * form's thread and closes the form when the job returns or throws. The cancel button asks the job
 * to stop through ProgressCancel and closes the form at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace DraroNo.common
{
    /// <summary>
    /// 進捗表示のフォーム
    /// </summary>
    internal class ProgressForm : frmBaseForm
    {
        private DraroNo.common.IProgress mobjExcData;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblMessage;
        private System.Timers.Timer timer;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pobjExcData"></param>
        public ProgressForm(DraroNo.common.IProgress pobjExcData)
        {
            InitializeComponent();
            this.mobjExcData = pobjExcData;

            // With Minimum at 1, ProgressDisp maps a reported 0 to 1 so the value stays inside the
            // bar's range.
            this.progressBar.Minimum = 1;
            //デリゲートに処理を設定する
            this.mobjExcData.ProgressEvent += new ProgressEventHandler(ProgressDisp);
            // IProgressImpl.ProgressExecute raises MaxValueEvent before Run starts, so these
            // subscriptions must be in place before the timer fires.
            this.mobjExcData.MaxValueEvent += new MaxValueEventHandler(ProgressMaxValueSet);
            this.mobjExcData.FormMessageEvent += new FormMessageEventHandler(ProgressMessageValueSet);
        }

        /// <summary>
        /// 進捗メッセージ欄を設定するイベント
        /// </summary>
        /// <param name="message"></param>
        private void ProgressMessageValueSet(string message)
        {
            this.lblMessage.Text = message;
        }

        /// <summary>
        /// プログレスバーの最大値を設定するイベント
        /// </summary>
        /// <param name="pintMaxValue"></param>
        private void ProgressMaxValueSet(int pintMaxValue)
        {
            this.progressBar.Maximum = pintMaxValue;
        }

        /// <summary>
        /// プログレスバーの現在値をセットするイベント
        /// </summary>
        /// <param name="pintProgressCount"></param>
        private void ProgressDisp(int pintProgressCount)
        {
            // Only values below Maximum are shown: with Maximum 100, a report of 0 becomes 1, 50
            // shows 50, and 100 or more leave the bar as it was.
            if (this.progressBar.Maximum > pintProgressCount)
            {
                if (pintProgressCount == 0)
                {
                    pintProgressCount = 1;
                }
                else if (pintProgressCount > this.progressBar.Maximum)
                {
                    pintProgressCount = this.progressBar.Maximum;
                }
                this.progressBar.Value = pintProgressCount;
                this.progressBar.Refresh();
                // The job runs on the form's thread, so DoEvents here lets the bar repaint and a
                // Cancel click be handled while the job is still working.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// フォームタイトルセット
        /// </summary>
        public string FormTitle
        {
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// フォーム本体の文字列
        /// </summary>
        public string FormMessage
        {
            set
            {
                this.lblMessage.Text = value;
            }
        }
        /// <summary>
        /// キャンセルボタンの表示・非表示
        /// </summary>
        public bool IsStopButton
        {
            set
            {
                this.btnCancel.Visible = value;
            }
        }

        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナは使用しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DraroNo.common.ProgressForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(45, 33);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(327, 21);
            this.progressBar.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(45, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(393, 30);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "実行中です...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(378, 33);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer
            // 
       		this.timer.AutoReset = false;
            this.timer.Interval = 1;
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            // 
            // ProgressForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(444, 60);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "　処理中...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmProgress_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The job is not run inside Load; the timer's Elapsed is raised through the form's message
        /// loop, because SynchronizingObject is the form.
        /// </summary>
        private void frmProgress_Load(object sender, System.EventArgs e)
        {
            this.timer.AutoReset = false;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.mobjExcData.ProgressCancel();
            this.Close();
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabled first so the handler runs once; Refresh and DoEvents paint the dialog
            // before the long call blocks the thread.
            this.timer.Enabled = false;
            this.Refresh();
            Application.DoEvents();
            /*
             * IProgressのProgressExecuteが呼ばれた
             * 継承クラス内のRunメソッドがコールされる
             * Runメソッドが終わったら次の行に進み、フォームを閉じる。
             */
			try
			{
				mobjExcData.ProgressExecute();
			}
			catch(Exception ex)
			{
                // Any exception from the job ends up here and is shown in full, and the form still
                // closes afterward.
                MessageBox.Show(ex.ToString(), "メッセージ", MessageBoxButtons.OK);
			}
			this.Close();
		}
    }
}
