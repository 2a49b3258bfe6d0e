/*
 * Always-on-top progress window with no control box, showing a title over a bar; the caller sets
 * the bar's maximum first, then updates the title and value as the steps run.
 */
namespace component.macro {

	/// <summary>
	/// マクロ実行中のフォームクラス
	/// </summary>
	public class frmMacroProgress : DraroNo.common.frmBaseForm {
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ProgressBar prgBar;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMacroProgress() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.lblTitle = new System.Windows.Forms.Label();
			this.prgBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(474, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prgBar
			// 
			this.prgBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.prgBar.Location = new System.Drawing.Point(0, 23);
			this.prgBar.Name = "prgBar";
			this.prgBar.Size = new System.Drawing.Size(474, 23);
			this.prgBar.TabIndex = 0;
			// 
			// frmMacroProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(474, 46);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.prgBar,
				this.lblTitle});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "frmMacroProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "マクロ実行中…";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmMacroProgress_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void Action0(){
			prgBar.Value = 0;
		}
		private void frmMacroProgress_Load(object sender, System.EventArgs e) {
			Gen_Act_Cmd(0);
		}

		/// <summary>
		/// isタイトルとプログレスをセットする
		/// </summary>
		public void SetMacroProgress(string title, int progressvalue){
			lblTitle.Text = title;
			// ProgressBar.Value must lie between Minimum and Maximum or it throws
			// ArgumentOutOfRangeException; Macro.SetMacroProgress catches that and closes this
			// window.
			prgBar.Value = progressvalue;
		}

		/// <summary>
		/// isプログレス表記の最大値をセットする
		/// </summary>
		public void SetProgressMaxValue(int progressmaxvalue){
			// Until this is called the bar keeps its default maximum of 100.
			prgBar.Maximum = progressmaxvalue;
		}

	}
}
