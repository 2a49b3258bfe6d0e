/*
 * A small launcher window in which six picture buttons in a group box each call GRun.RunForm with
 * a fixed number, and a seventh button closes the form. On Load the window position is read from
 * the "Others" settings section with GetKeyValueByAdd, and on Closing it is written back with
 * SetKeyValue, both inherited from the base form. The key names must therefore match in both
 * handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TemotoStartUp
{
	/// <summary>
	/// frmMain の概要の説明です。
	/// </summary>
	public class frmMain : DraroNo.common.frmBaseForm
	{
		private System.Windows.Forms.Button btnFolderSoujiki;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox group1;
		private System.Windows.Forms.Button btnFolderTree;
		private System.Windows.Forms.Button btnFileReplaceContent;
		private System.Windows.Forms.Button btnFolderRealSyn;
		private System.Windows.Forms.Button btnFileDateUpdate;
		private System.Windows.Forms.Button btnFileNameSeiri;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent also subscribes the Load and Closing handlers, so restoring and
		/// saving the position depend on this call.
		/// </summary>
		public frmMain()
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
			// Managed components are released only when disposing is true; the base class runs its
			// cleanup in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.btnFolderSoujiki = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.group1 = new System.Windows.Forms.GroupBox();
			this.btnFileNameSeiri = new System.Windows.Forms.Button();
			this.btnFileDateUpdate = new System.Windows.Forms.Button();
			this.btnFolderRealSyn = new System.Windows.Forms.Button();
			this.btnFileReplaceContent = new System.Windows.Forms.Button();
			this.btnFolderTree = new System.Windows.Forms.Button();
			this.group1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFolderSoujiki
			// 
			this.btnFolderSoujiki.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFolderSoujiki.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFolderSoujiki.Image = ((System.Drawing.Image)(resources.GetObject("btnFolderSoujiki.Image")));
			this.btnFolderSoujiki.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFolderSoujiki.Location = new System.Drawing.Point(6, 16);
			this.btnFolderSoujiki.Name = "btnFolderSoujiki";
			this.btnFolderSoujiki.Size = new System.Drawing.Size(110, 44);
			this.btnFolderSoujiki.TabIndex = 1;
			this.btnFolderSoujiki.Text = "フォルダ掃除機";
			this.btnFolderSoujiki.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFolderSoujiki.Click += new System.EventHandler(this.btnFolderSoujiki_Click);
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(70, 159);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(94, 28);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// group1
			// 
			this.group1.Controls.Add(this.btnFileNameSeiri);
			this.group1.Controls.Add(this.btnFileDateUpdate);
			this.group1.Controls.Add(this.btnFolderRealSyn);
			this.group1.Controls.Add(this.btnFileReplaceContent);
			this.group1.Controls.Add(this.btnFolderTree);
			this.group1.Controls.Add(this.btnFolderSoujiki);
			this.group1.Controls.Add(this.btnClose);
			this.group1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.group1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.group1.Location = new System.Drawing.Point(0, 0);
			this.group1.Name = "group1";
			this.group1.Size = new System.Drawing.Size(238, 191);
			this.group1.TabIndex = 2;
			this.group1.TabStop = false;
			this.group1.Text = "手元機能リスト";
			this.group1.Enter += new System.EventHandler(this.group1_Enter);
			// 
			// btnFileNameSeiri
			// 
			this.btnFileNameSeiri.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFileNameSeiri.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFileNameSeiri.Image = ((System.Drawing.Image)(resources.GetObject("btnFileNameSeiri.Image")));
			this.btnFileNameSeiri.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFileNameSeiri.Location = new System.Drawing.Point(122, 112);
			this.btnFileNameSeiri.Name = "btnFileNameSeiri";
			this.btnFileNameSeiri.Size = new System.Drawing.Size(110, 44);
			this.btnFileNameSeiri.TabIndex = 6;
			this.btnFileNameSeiri.Text = "ﾌｧｲﾙ名整理";
			this.btnFileNameSeiri.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFileNameSeiri.Click += new System.EventHandler(this.btnFileNameSeiri_Click);
			// 
			// btnFileDateUpdate
			// 
			this.btnFileDateUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFileDateUpdate.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFileDateUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnFileDateUpdate.Image")));
			this.btnFileDateUpdate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFileDateUpdate.Location = new System.Drawing.Point(122, 64);
			this.btnFileDateUpdate.Name = "btnFileDateUpdate";
			this.btnFileDateUpdate.Size = new System.Drawing.Size(110, 44);
			this.btnFileDateUpdate.TabIndex = 4;
			this.btnFileDateUpdate.Text = "ﾌｧｲﾙ日時修正";
			this.btnFileDateUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFileDateUpdate.Click += new System.EventHandler(this.btnFileDateUpdate_Click);
			// 
			// btnFolderRealSyn
			// 
			this.btnFolderRealSyn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFolderRealSyn.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFolderRealSyn.Image = ((System.Drawing.Image)(resources.GetObject("btnFolderRealSyn.Image")));
			this.btnFolderRealSyn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFolderRealSyn.Location = new System.Drawing.Point(122, 16);
			this.btnFolderRealSyn.Name = "btnFolderRealSyn";
			this.btnFolderRealSyn.Size = new System.Drawing.Size(110, 44);
			this.btnFolderRealSyn.TabIndex = 2;
			this.btnFolderRealSyn.Text = "フォルダ同期";
			this.btnFolderRealSyn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFolderRealSyn.Click += new System.EventHandler(this.btnFolderRealSyn_Click);
			// 
			// btnFileReplaceContent
			// 
			this.btnFileReplaceContent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFileReplaceContent.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFileReplaceContent.Image = ((System.Drawing.Image)(resources.GetObject("btnFileReplaceContent.Image")));
			this.btnFileReplaceContent.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFileReplaceContent.Location = new System.Drawing.Point(6, 112);
			this.btnFileReplaceContent.Name = "btnFileReplaceContent";
			this.btnFileReplaceContent.Size = new System.Drawing.Size(110, 44);
			this.btnFileReplaceContent.TabIndex = 5;
			this.btnFileReplaceContent.Text = "ﾌｧｲﾙ内容置換";
			this.btnFileReplaceContent.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFileReplaceContent.Click += new System.EventHandler(this.btnFileReplaceContent_Click);
			// 
			// btnFolderTree
			// 
			this.btnFolderTree.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFolderTree.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnFolderTree.Image = ((System.Drawing.Image)(resources.GetObject("btnFolderTree.Image")));
			this.btnFolderTree.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFolderTree.Location = new System.Drawing.Point(6, 64);
			this.btnFolderTree.Name = "btnFolderTree";
			this.btnFolderTree.Size = new System.Drawing.Size(110, 44);
			this.btnFolderTree.TabIndex = 3;
			this.btnFolderTree.Text = "フォルダツリー";
			this.btnFolderTree.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnFolderTree.Click += new System.EventHandler(this.btnFolderTree_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(238, 191);
			this.Controls.Add(this.group1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = true;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DraroNo添付ソフト";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.group1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Restores the position saved on close. Negative values are clamped to 0 so the
				// window never opens off the top or left edge. A missing or non-numeric setting
				// makes int.Parse throw, and the empty catch then keeps the CenterScreen position.
				this.Left = Math.Max(0,int.Parse(this.GetKeyValueByAdd("Others","TomotoFormLeft")));
				// If Left parses but Top throws, Left keeps its restored value while StartPosition
				// is not switched to Manual.
				this.Top = Math.Max(0,int.Parse(this.GetKeyValueByAdd("Others","TomotoFormTop")));
				// Mono は Load の後で CenterScreen の位置に置き直すので、復元できた時は手動配置にする
				this.StartPosition = FormStartPosition.Manual;
			}
			catch
			{
			}
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so frmMain_Closing stores the position before the form goes
			// away.
			this.Close();
		}
		/// <summary>
		/// Empty, but it is subscribed to group1.Enter in InitializeComponent, so removing it means
		/// removing that subscription too.
		/// </summary>
		private void group1_Enter(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Each button passes a fixed number to RunForm; the numbers 1 to 6 must stay matched to
		/// their buttons.
		/// </summary>
		private void btnFolderSoujiki_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(1);
		}
		private void btnFolderTree_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(2);
		}
		private void btnFileReplaceContent_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(3);
		}
		private void btnFolderRealSyn_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(4);
		}
		private void btnFileDateUpdate_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(5);
		}
		private void btnFileNameSeiri_Click(object sender, System.EventArgs e)
		{
			DraroNo.common.GRun.RunForm(6);
		}
		
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saving failures are swallowed so that closing is never blocked by a settings error.
			try
			{
				// Negative coordinates are not saved, so a window dragged partly off screen keeps
				// the last stored position instead.
				if(this.Left >= 0)
				{
					// frmMain_Load reads these values back with int.Parse, so they must stay plain
					// integer strings.
					this.SetKeyValue("Others","TomotoFormLeft",this.Left.ToString());
				}
				if(this.Top >= 0)
				{
					this.SetKeyValue("Others","TomotoFormTop",this.Top.ToString());
				}
			}
			catch
			{
			}
		}

	}
}
