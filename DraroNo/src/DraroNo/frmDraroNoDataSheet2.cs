/*
 * Runs one SQL editing sheet as a child of the frmMain3 window: a syntax-highlighting editor on
 * top, with a bottom tab control that holds a read-only message log and a read-only result grid.
 * Load and Activated go through Gen_Act_Cmd, which finds a private ActionN method by reflection
 * and runs it under a run flag, so a second guarded call made while one runs returns at once.
 * Setup happens in Action0, and the check against the file on disk happens in Action2. Edits set
 * ChangeFlg, which the Closing handler uses to ask about saving before it removes SubWinID from
 * the parent's window lists. Key handlers add table and column completion from database metadata
 * cached in GVals, and Ctrl+digit macro slots.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

using com.drarono.util;
using component.codecomplete;

namespace DraroNo
{
	/// <summary>
	/// DraroNoDataSheet の概要の説明です。
	/// </summary>
	public class frmDraroNoDataSheet2 : frmDraroNoDataSheetBaseForm
	{
		private System.Windows.Forms.StatusBar SheetStatusBar;
		private System.Windows.Forms.TabControl DraroNo2TabControl;
		private System.Windows.Forms.TabPage TabPageData;
		private System.Windows.Forms.TabPage TabPageMsg;
		/// <summary>
		/// Result grid on the data tab. Action1 rebinds it to mobjDataSet, and Action0 forwards its
		/// Ctrl+C event to the parent's action 89.
		/// </summary>
		private DraroNo.SqlDataSheetDataGrid dgdGrid;
		private System.Windows.Forms.TextBox txtMsg;
		private System.Windows.Forms.Splitter DataSheetSplitter1;
		/// <summary>
		/// The SQL editor. InitTextBoxLoad attaches its key, mouse and change handlers to
		/// ActiveTextAreaControl, not InitializeComponent.
		/// </summary>
		private ICSharpCode.TextEditor.TextEditorControl txtSqlContent;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public System.Collections.ArrayList ColumnNames = new System.Collections.ArrayList();
		public System.Collections.Hashtable CheckedColumnNames = new System.Collections.Hashtable();
		public bool IsColumnNameCopy = true;
		public bool IsDataContentCopy = true;
		/// <summary>
		/// Data set shown in the grid. Action1 reads Tables[0], so it must hold at least one table
		/// when Action1 runs.
		/// </summary>
		System.Data.DataSet mobjDataSet = null;
		private string mstrF1Content = "";
		/// <summary>
		/// Set by TextContent_DocumentChanged on any edit and cleared after a reload in Action2.
		/// While it is true, closing asks whether to save.
		/// </summary>
		private bool mblnChangeFlg = false;
		/// <summary>
		/// Mirrors the txtMsg text. Each message helper appends the same text here, and the buffer
		/// restarts whenever the box was empty, so GetMsg returns only what was written since the
		/// box was last empty.
		/// </summary>
		private System.Text.StringBuilder mobjLogMsgContent = new StringBuilder() ;
		/// <summary>
		/// File length recorded when the file was loaded. Action2 compares it with the length on
		/// disk to notice outside changes.
		/// </summary>
		private long mlngSaveFileLength = 0;
		/// <summary>
		/// Path of the file behind this sheet. When it is empty, Action2 does nothing.
		/// </summary>
		private string mstrSaveFileNM = "";
		/// <summary>
		/// Key under which the parent lists this sheet. Closing removes it from both of the
		/// parent's collections.
		/// </summary>
		private string mstrSubWinID = "";
		/// <summary>
		/// Guard for Gen_Act_Cmd: true while an action runs, so a nested call returns without
		/// running anything.
		/// </summary>
		private bool mblnRunFlg = false;
		/// <summary>
		/// Set only on the No path of closing, so that the nested Close call skips the prompt.
		/// </summary>
		private bool ForceToCloseFlg = false;
		/// <summary>
		/// When true, Activated skips the menu refresh and the file check.
		/// </summary>
		public bool IsNewWindow = false;
		/// <summary>
		/// Last completion window opened. TextAreaMouseWheel sends wheel input to it while it is
		/// visible.
		/// </summary>
		internal ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow codeCompletionWindow = null;

		public frmDraroNoDataSheet2()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDraroNoDataSheet2));
			this.SheetStatusBar = new System.Windows.Forms.StatusBar();
			this.DraroNo2TabControl = new System.Windows.Forms.TabControl();
			this.TabPageMsg = new System.Windows.Forms.TabPage();
			this.txtMsg = new System.Windows.Forms.TextBox();
			this.TabPageData = new System.Windows.Forms.TabPage();
			this.dgdGrid = new DraroNo.SqlDataSheetDataGrid();
			this.DataSheetSplitter1 = new System.Windows.Forms.Splitter();
			this.txtSqlContent = new ICSharpCode.TextEditor.TextEditorControl();
			this.DraroNo2TabControl.SuspendLayout();
			this.TabPageMsg.SuspendLayout();
			this.TabPageData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgdGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// SheetStatusBar
			// 
			this.SheetStatusBar.Location = new System.Drawing.Point(0, 433);
			this.SheetStatusBar.Name = "SheetStatusBar";
			this.SheetStatusBar.Size = new System.Drawing.Size(592, 20);
			this.SheetStatusBar.TabIndex = 0;
			this.SheetStatusBar.Text = "MainMenuのステータスを利用";
			this.SheetStatusBar.Visible = false;
			// 
			// DraroNo2TabControl
			// 
			this.DraroNo2TabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.DraroNo2TabControl.AllowDrop = true;
			this.DraroNo2TabControl.Controls.Add(this.TabPageMsg);
			this.DraroNo2TabControl.Controls.Add(this.TabPageData);
			this.DraroNo2TabControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DraroNo2TabControl.Location = new System.Drawing.Point(0, 283);
			this.DraroNo2TabControl.Name = "DraroNo2TabControl";
			this.DraroNo2TabControl.SelectedIndex = 0;
			this.DraroNo2TabControl.Size = new System.Drawing.Size(592, 150);
			this.DraroNo2TabControl.TabIndex = 1;
			this.DraroNo2TabControl.TabStop = false;
			// 
			// TabPageMsg
			// 
			this.TabPageMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TabPageMsg.Controls.Add(this.txtMsg);
			this.TabPageMsg.Location = new System.Drawing.Point(4, 4);
			this.TabPageMsg.Name = "TabPageMsg";
			this.TabPageMsg.Size = new System.Drawing.Size(584, 125);
			this.TabPageMsg.TabIndex = 1;
			this.TabPageMsg.Text = "メッセージ";
			// 
			// txtMsg
			// 
			this.txtMsg.AllowDrop = true;
			this.txtMsg.BackColor = System.Drawing.Color.White;
			this.txtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMsg.ContextMenu = this.CtxMenuMsg;
			this.txtMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtMsg.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtMsg.HideSelection = false;
			this.txtMsg.Location = new System.Drawing.Point(0, 0);
			this.txtMsg.Multiline = true;
			this.txtMsg.Name = "txtMsg";
			this.txtMsg.ReadOnly = true;
			this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtMsg.Size = new System.Drawing.Size(582, 123);
			this.txtMsg.TabIndex = 0;
			this.txtMsg.TabStop = false;
			this.txtMsg.Text = "";
			// 
			// TabPageData
			// 
			this.TabPageData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TabPageData.Controls.Add(this.dgdGrid);
			this.TabPageData.Location = new System.Drawing.Point(4, 4);
			this.TabPageData.Name = "TabPageData";
			this.TabPageData.Size = new System.Drawing.Size(584, 125);
			this.TabPageData.TabIndex = 0;
			this.TabPageData.Text = "データ";
			// 
			// dgdGrid
			// 
			this.dgdGrid.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
			this.dgdGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgdGrid.CaptionVisible = false;
			this.dgdGrid.DataMember = "";
			this.dgdGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgdGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgdGrid.Location = new System.Drawing.Point(0, 0);
			this.dgdGrid.Name = "dgdGrid";
			this.dgdGrid.ReadOnly = true;
			this.dgdGrid.Size = new System.Drawing.Size(582, 123);
			this.dgdGrid.TabIndex = 0;
			this.dgdGrid.TabStop = false;
			// 
			// DataSheetSplitter1
			// 
			this.DataSheetSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DataSheetSplitter1.Location = new System.Drawing.Point(0, 280);
			this.DataSheetSplitter1.Name = "DataSheetSplitter1";
			this.DataSheetSplitter1.Size = new System.Drawing.Size(592, 3);
			this.DataSheetSplitter1.TabIndex = 2;
			this.DataSheetSplitter1.TabStop = false;
			// 
			// txtSqlContent
			// 
			this.txtSqlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSqlContent.Location = new System.Drawing.Point(0, 0);
			this.txtSqlContent.Name = "txtSqlContent";
			this.txtSqlContent.SelectedText = "";
			this.txtSqlContent.ShowEOLMarkers = true;
			this.txtSqlContent.ShowSpaces = true;
			this.txtSqlContent.ShowTabs = true;
			this.txtSqlContent.ShowVRuler = true;
			this.txtSqlContent.Size = new System.Drawing.Size(592, 280);
			this.txtSqlContent.TabIndex = 3;
			// 
			// frmDraroNoDataSheet2
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(592, 453);
			this.Controls.Add(this.txtSqlContent);
			this.Controls.Add(this.DataSheetSplitter1);
			this.Controls.Add(this.DraroNo2TabControl);
			this.Controls.Add(this.SheetStatusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmDraroNoDataSheet2";
			this.Text = "DraroNoDataSheet";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDraroNoDataSheet2_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDraroNoDataSheet2_Closing);
			this.Load += new System.EventHandler(this.frmDraroNoDataSheet2_Load);
			this.Activated += new System.EventHandler(this.frmDraroNoDataSheet2_Activated);
			this.DraroNo2TabControl.ResumeLayout(false);
			this.TabPageMsg.ResumeLayout(false);
			this.TabPageData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgdGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Plain accessor. Setting it does not rebind the grid; SetDataSetToDataGrid does, because
		/// it also runs Action1.
		/// </summary>
		public System.Data.DataSet ShowDataSet
		{
			get
			{
				return mobjDataSet;
			}
			set
			{
				mobjDataSet=value;
			}
		}

		public string F1Content
		{
			get
			{
				return mstrF1Content;
			}
			set
			{
				mstrF1Content=value;
			}
		}



		public bool ChangeFlg
		{
			get
			{
				return mblnChangeFlg;
			}
			set
			{
				mblnChangeFlg = value;
			}
		}

		/// <summary>
		/// The setter only repoints the field. The control that InitializeComponent placed in the
		/// form stays where it is.
		/// </summary>
		public SqlDataSheetDataGrid Ctrl_dgdGrid
		{
			get
			{
				return  dgdGrid;
			}
			set
			{
				dgdGrid = value ;
			}

		}

		public ICSharpCode.TextEditor.TextEditorControl Ctrl_txtSqlContent
		{
			get
			{
				return  txtSqlContent;
			}
			set
			{
				txtSqlContent = value ;
			}

		}

		public System.Windows.Forms.TextBox Ctrl_txtMsg
		{
			get
			{
				return  txtMsg;
			}
			set
			{
				txtMsg = value ;
			}

		}

		/// <summary>
		/// Appends text with no line break, so callers supply their own. When the box is empty, the
		/// text replaces it and the log buffer restarts. It always switches to the message tab,
		/// even when the text is null or empty.
		/// </summary>
		public void AddMsg(string msgcontent)
		{
			if (!StringUtil.IsNullOrZeroLengthString(msgcontent))
			{
				if (StringUtil.IsNullOrZeroLengthString(txtMsg.Text ))
                {
					txtMsg.Text = msgcontent ;
					mobjLogMsgContent = new StringBuilder(); 
					mobjLogMsgContent.Append(msgcontent);
				}
				else
				{
					txtMsg.AppendText(msgcontent);
					mobjLogMsgContent.Append(msgcontent);
				}
			}
			SetActiveTag(2);
		}

		public string GetMsg()
		{
			return mobjLogMsgContent.ToString();

		}

		/// <summary>
		/// Like AddMsg, but puts "\r\n" before each message after the first. For example, "A" then
		/// "B" gives "A\r\nB" in both the box and the log buffer.
		/// </summary>
		public void SetMsg(string msgcontent)
		{
			if (!StringUtil.IsNullOrZeroLengthString(msgcontent))
			{
				if (StringUtil.IsNullOrZeroLengthString(txtMsg.Text ))
                {
					txtMsg.Text = msgcontent ;
					mobjLogMsgContent = new StringBuilder(); 
					mobjLogMsgContent.Append(msgcontent);
				}
				else
				{
					txtMsg.AppendText("\r\n"+msgcontent);
					mobjLogMsgContent.Append("\r\n"+msgcontent);
				}
			}
			SetActiveTag(2);
		}

		/// <summary>
		/// Same as SetMsg, but leaves the selected tab alone, so the user's current tab is not
		/// switched.
		/// </summary>
		public void SetMsgByBackground(string msgcontent)
		{
			if (!StringUtil.IsNullOrZeroLengthString(msgcontent))
			{
				if (StringUtil.IsNullOrZeroLengthString(txtMsg.Text))
				{
					txtMsg.Text = msgcontent;
					mobjLogMsgContent = new StringBuilder();
					mobjLogMsgContent.Append(msgcontent);
				}
				else
				{
					txtMsg.AppendText("\r\n" + msgcontent);
					mobjLogMsgContent.Append("\r\n" + msgcontent);
				}
			}
		}

		/// <summary>
		/// Compared with the file's length on disk by Action2, which also updates it after a
		/// reload.
		/// </summary>
		public long SaveFileLength
		{
			get
			{
				return mlngSaveFileLength;
			}
			set
			{
				mlngSaveFileLength = value;
			}
		}

		public string SaveFileNM
		{
			get
			{
				return mstrSaveFileNM;
			}
			set
			{
				mstrSaveFileNM = value;
			}
		}

		public string SubWinID
		{
			get
			{
				return mstrSubWinID;
			}
			set
			{
				mstrSubWinID = value;
			}
		}

		/// <summary>
		/// Maps to the window caption, which the save prompt quotes.
		/// </summary>
		public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text= value;
			}
		}

		/// <summary>
		/// クラスの関数を動的に取得し起動する。元VB関数群
		/// </summary>
		protected void Gen_Act_Cmd(int pintCmdIndex)
		{

			// すでに動いている場合は実行禁止
			if (mblnRunFlg == true)
			{
				return;
			}
			try
			{
				// 実行フラグON
				this.mblnRunFlg = true;
				System.Type t = this.GetType();

				// Index 0 resolves to Action0 and 2 to Action2. The lookup asks for an instance,
				// non-public method with no parameters, so a public or parameterised ActionN is
				// not found.
				string strMth = "Action" + pintCmdIndex;
				System.Reflection.MethodInfo mi = t.GetMethod(strMth,
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic,
					null,
					new System.Type[]{},
					null);
				// With no matching method, mi is null and Invoke throws. That exception, or one
				// thrown by the action itself (which reflection wraps in
				// TargetInvocationException), ends in the error box below, and finally clears the
				// flag so later commands still run.
				mi.Invoke(this,null);
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message ,"エラー",MessageBoxButtons.OK ,MessageBoxIcon.Error);
			}
			finally
			{
				// 実行フラグOFF
				this.mblnRunFlg = false;
			}
		}	
	
		/// <summary>
		/// One-time setup run from Load. It applies the shared font and highlighting, takes the
		/// line-highlight and tab-conversion settings from the parent, and then attaches the editor
		/// handlers. ParentForm is cast to frmMain3 without a check, so the sheet expects to be
		/// hosted by that form.
		/// </summary>
		private void Action0()
		{
			txtSqlContent.Font = GVals.ContentFont;
			GCom.InitSyntaxHighlightingTextBox(txtSqlContent);
			if (((frmMain3)this.ParentForm).ChkHighlightShow)
				txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow;
			else
				txtSqlContent.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.None;
			txtSqlContent.ConvertTabsToSpaces = ((frmMain3)this.ParentForm).ChkTabToSpace;
			// The text is cleared before InitTextBoxLoad attaches the DocumentChanged handler, so
			// this reset does not set ChangeFlg.
			txtSqlContent.Text = "";
			txtSqlContent.Focus();
			this.InitTextBoxLoad();

			dgdGrid.ProcessCtrlCEvent += new SqlDataSheetDataGrid.EventHandler(SqlDataSheetDataGrid_ProcessCtrlCEvent);

			((frmMain3)this.ParentForm).ShowMousePosition(1,1);
		}

		/// <summary>
		/// Hands Ctrl+C in the grid to the parent's action 89. Failures go to the message pane
		/// instead of an error box.
		/// </summary>
		private void SqlDataSheetDataGrid_ProcessCtrlCEvent(Object sender,System.EventArgs e)
		{
			try
			{
				if (this.ParentForm != null)
				{
					((frmMain3)this.ParentForm).CallAction(89);
				}
			}
			catch (System.Exception ex)
			{
				SetMsg(ex.Message);
			}		
		}

		/// <summary>
		/// Runs Action0 through the guarded dispatcher.
		/// </summary>
		private void frmDraroNoDataSheet2_Load(object sender, System.EventArgs e)
		{
			this.Gen_Act_Cmd(0);
		
		}

		/// <summary>
		/// Tag 1 selects the data tab (index 1) and tag 2 the message tab (index 0), following the
		/// order in which InitializeComponent added the pages. Other values change nothing.
		/// </summary>
		public void SetActiveTag(int pintTagIndex)
		{
			switch(pintTagIndex)
			{
				case 1:
					DraroNo2TabControl.SelectedIndex = 1;
					break;
				case 2:
					DraroNo2TabControl.SelectedIndex = 0;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Rebinds the grid to the first table of mobjDataSet. Clearing TableStyles first drops the
		/// styles left from an earlier result. A null data set, or one with no tables, throws here.
		/// </summary>
		private void Action1()
		{


			dgdGrid.TableStyles.Clear();
			dgdGrid.SetDataBinding(mobjDataSet, mobjDataSet.Tables[0].TableName );
			GCom.MakeDataGridAutoExtend(this.dgdGrid);
			dgdGrid.Refresh();

		}

		/// <summary>
		/// Calls Action1 directly rather than through Gen_Act_Cmd, so the run flag is not checked
		/// and exceptions reach the caller.
		/// </summary>
		public void SetDataSetToDataGrid(System.Data.DataSet pobjDataSet)
		{
			this.mobjDataSet = pobjDataSet;
			Action1();			
		}

		/// <summary>
		/// Does nothing unless the parent is frmMain3. On a close that goes ahead, after the save
		/// prompt or when there were no edits, it removes SubWinID from the parent's two
		/// collections.
		/// </summary>
		private void frmDraroNoDataSheet2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

			frmMain3 frm = null;
			// During the nested close from the No branch, this returns at once and the outer
			// handler does the removal.
			if (this.ForceToCloseFlg)
                return;
			if (this.ParentForm is frmMain3)
			{
				frm = (frmMain3)this.ParentForm;
				// Makes this sheet the active one while the prompt that names it is up.
				this.Activate();
                

				// Yes saves through the parent's action 3 and still closes unless that save throws
				// or sets SaveCancelFlg; a throw sets SaveCancelFlg too. No closes again with
				// ForceToCloseFlg set, so this handler returns at once on the nested close. Cancel
				// sets SaveCancelFlg, which the parent can check to stop its own close sequence.
				if (ChangeFlg == true)
				{
					switch(System.Windows.Forms.MessageBox.Show("【" + Title + "】への変更を保存しますか？","DraroNo",
						MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1))
					{
						case DialogResult.Yes:
							{
								try
								{
									frm.CallAction(3);
								}
								catch (System.Exception ex)
								{
									this.txtMsg.Text = this.txtMsg.Text + "\r\n" + ex.Message;
									mobjLogMsgContent.Append("\r\n" + ex.Message);
									frm.SaveCancelFlg = true;
									e.Cancel = true;
									return;
								}
								if (frm.SaveCancelFlg) 
								{
									e.Cancel = true;
									return;
								}
							}
							break;
						case DialogResult.No:
							{
                                ForceToCloseFlg = true;
                                this.Visible = false;
                                this.Close();

							}
							break;
						case DialogResult.Cancel:
							{
								frm.SaveCancelFlg = true;
								e.Cancel = true;
								return;
							}
					}

				}

				// Reached after Yes with a save that did not cancel, after No, or when there were
				// no edits. Cancel and failed saves return earlier and keep the entries.
				frm.mobjSubWindowNameArrayList.Remove(SubWinID);
				frm.mobjSubWindowHashtable.Remove(SubWinID);

			}
		}

		/// <summary>
		/// Only file drops are handed to the parent's drop handler. Other data is ignored here.
		/// </summary>
		private void txtSqlContent_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				frmMain3 frm = null;
				if (this.ParentForm is frmMain3)
				{
					frm = (frmMain3)this.ParentForm;
					frm.Call_frmMain3_DragDrop(sender,e);
				}
			}
		}

		/// <summary>
		/// Accepts every drag over the editor; filtering happens on drop.
		/// </summary>
		private void txtSqlContent_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
		}

		/// <summary>
		/// Raised by the inner TextArea, attached in InitTextBoxLoad, so sender is that TextArea
		/// and e.X, e.Y are in its coordinates. PointToScreen converts them for the popup.
		/// </summary>
		private void txtSqlContent_MouseUp(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				ICSharpCode.TextEditor.TextArea textArea = sender as ICSharpCode.TextEditor.TextArea;
				Crownwood.Magic.Menus.MenuCommand cmdBar = new Crownwood.Magic.Menus.MenuCommand("-");
				Crownwood.Magic.Menus.MenuCommand cmdLock;
				// The lock item's caption and icon index (1 or 0) follow the document's current
				// read-only state. Both captions call the same toggle.
				if (this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.ReadOnly == true)
				{
					cmdLock = new Crownwood.Magic.Menus.MenuCommand("ロック解除(&L)", this.Base_CtxImgLst, 1, new EventHandler(this.ctxMnuLock_Click));
				}
				else
				{
					cmdLock = new Crownwood.Magic.Menus.MenuCommand("ロック(&L)", this.Base_CtxImgLst, 0, new EventHandler(this.ctxMnuLock_Click));
				}
				Crownwood.Magic.Menus.MenuCommand cmdCopy = new Crownwood.Magic.Menus.MenuCommand("コピー(&C)", this.Base_CtxImgLst, 2, new EventHandler(this.ctxCopy_Click));
				Crownwood.Magic.Menus.MenuCommand cmdCut = new Crownwood.Magic.Menus.MenuCommand("切取(&T)", this.Base_CtxImgLst, 3, new EventHandler(this.ctxCut_Click));
				Crownwood.Magic.Menus.MenuCommand cmdPaste = new Crownwood.Magic.Menus.MenuCommand("貼付(&P)", this.Base_CtxImgLst, 4, new EventHandler(this.ctxPaste_Click));
				Crownwood.Magic.Menus.MenuCommand cmdLogW = new Crownwood.Magic.Menus.MenuCommand("ログウィンドウ(&V)", new EventHandler(this.ctxLogWindow_Click));

				Crownwood.Magic.Menus.PopupMenu ctxMenu = new Crownwood.Magic.Menus.PopupMenu();
				ctxMenu.MenuCommands.AddRange(new Crownwood.Magic.Menus.MenuCommand[]{cmdLock
																						 ,cmdBar
																						 ,cmdCopy	
																						 ,cmdCut
																						 ,cmdPaste
																						 ,cmdBar
																						 ,cmdLogW});
				ctxMenu.TrackPopup(textArea.PointToScreen(new System.Drawing.Point(e.X,e.Y)));

			}
		}
		/// <summary>
		/// Flips the document's read-only state and reports the new state in the message pane,
		/// which SetMsg also brings to the front.
		/// </summary>
		private void ctxMnuLock_Click(object sender, System.EventArgs e)
		{
			this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.ReadOnly = ! this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.ReadOnly;
			this.txtSqlContent.BackColor = Color.White;
			if (this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.ReadOnly == true)
			{
				this.SetMsg("入力領域はロックします。");
			}
			else
			{
				this.SetMsg("入力領域はロック解除します。");
			}
		}

		private void ctxCopy_Click(object sender, System.EventArgs e)
		{
			this.txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(sender,e);
		}

		private void ctxCut_Click(object sender, System.EventArgs e)
		{
			this.txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(sender,e);
		}
			
		/// <summary>
		/// Pastes only when the clipboard holds one of these text formats, so other data is
		/// ignored.
		/// </summary>
		private void ctxPaste_Click(object sender, System.EventArgs e)
		{
			if (Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text) 
				|| Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText) 
				|| Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.StringFormat) 
				|| Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.OemText) 
				|| Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Rtf))
				this.txtSqlContent.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender,e);
		}

		/// <summary>
		/// Empties both the box and the log buffer, so the next message starts a fresh log.
		/// </summary>
		private void ClearMsg()
		{
			this.txtMsg.Text="";
			mobjLogMsgContent = new StringBuilder(); 
		}

		/// <summary>
		/// Only navigation keys refresh the position here. Typed edits refresh it through
		/// TextContent_DocumentChanged.
		/// </summary>
		private void txtSqlContent_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.PageDown:
				case System.Windows.Forms.Keys.PageUp:
				case System.Windows.Forms.Keys.End:
				case System.Windows.Forms.Keys.Home:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Down:
					// Runs display_position on the UI thread, which reads the caret and calls
					// into the parent form.
					this.display_position();
					break;
			}
		}
		
		private void txtSqlContent_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.display_position();
		}

		void display_position()
		{
			if (this.ParentForm != null)
			{
				((frmMain3)this.ParentForm).ShowMousePosition(this.txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Line+1,this.txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Column+1);
			}
		}

		private void ctxLogWindow_Click(object sender, System.EventArgs e)
		{
			SetTagVisible();
		
		}

		/// <summary>
		/// Toggles the bottom pane. For example, a visible pane is hidden together with its
		/// splitter, and the Fill-docked editor takes the space.
		/// </summary>
		public void SetTagVisible()
		{
			this.SetTagVisible(!this.DraroNo2TabControl.Visible);
		}

		/// <summary>
		/// Maps a digit key name to a macro slot. "D3" loses its D and parses to 3, giving slot 2,
		/// while "D0" gives slot 9. Keys 1 to 9 and then 0 therefore map to slots 0 to 9 in
		/// keyboard order.
		/// </summary>
		private int GetVarIndex(string content)
		{
			content = content.Replace("D","");
			int intRet = int.Parse(content);
			if (intRet ==0)
				return 9;
			else
				return intRet-1;
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so this handler runs before the focused editor
		/// sees the key. Both branches use GetVarIndex for the slot number.
		/// </summary>
		private void frmDraroNoDataSheet2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+Shift+digit stores the selection in a slot. Ctrl+digit without Shift reads
			// the slot back over the selection.
			if (e.Control && e.Shift)
			{
				switch(e.KeyCode)
				{
					case Keys.D0:
					case Keys.D1:
					case Keys.D2:
					case Keys.D3:
					case Keys.D4:
					case Keys.D5:
					case Keys.D6:
					case Keys.D7:
					case Keys.D8:
					case Keys.D9:
					{
						if (StringUtil.IsNullOrZeroLengthString(txtSqlContent.SelectedText))
						{
							((frmMain3)this.ParentForm).SetStatusBar("選択中内容はありません。");
						}
						else
						{
							component.macro.Macro.MacroVariantArray[GetVarIndex(e.KeyCode.ToString())] = txtSqlContent.SelectedText;
							if (this.ParentForm != null)
								((frmMain3)this.ParentForm).SetVarSaveMsg(GetVarIndex(e.KeyCode.ToString()));
						}
						break;
					}							
				}
			}
			else if (e.Control)
			{
				switch(e.KeyCode)
				{
					case Keys.D0:
					case Keys.D1:
					case Keys.D2:
					case Keys.D3:
					case Keys.D4:
					case Keys.D5:
					case Keys.D6:
					case Keys.D7:
					case Keys.D8:
					case Keys.D9:
					{
						txtSqlContent.SelectedText = component.macro.Macro.MacroVariantArray[GetVarIndex(e.KeyCode.ToString())];
						if (this.ParentForm != null)
							((frmMain3)this.ParentForm).SetVarLoadMsg(GetVarIndex(e.KeyCode.ToString()));
						break;
					}
					
				}
			}
		}
		/// <summary>
		/// Public way for other code to run the file check. It bypasses Gen_Act_Cmd, so the run
		/// flag is not used, although Action2 catches its own exceptions.
		/// </summary>
		public void CallAction2()
		{
			this.Action2();
		}
		/// <summary>
		/// Keeps the sheet in line with its file on disk. It copies the file's read-only attribute
		/// onto the document and offers a reload when the length differs from SaveFileLength: for
		/// example, 120 stored against 135 on disk prompts the question.
		/// </summary>
		private void Action2()
		{
			try
			{
				if (!StringUtil.IsNullOrZeroLengthString(this.SaveFileNM))
				{
					System.IO.FileInfo objFileInfo = com.drarono.util.FileUtil.getFileInfo(this.SaveFileNM);
					if ((objFileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
					{
						this.txtSqlContent.Document.ReadOnly = true;
                        if (this.ParentForm != null)
                            ((frmMain3)this.ParentForm).SetStatusBar("読み取り専用ﾌｧｲﾙです");
					}
					else
					{
						this.txtSqlContent.Document.ReadOnly = false;
					}
					if (objFileInfo.Length != this.SaveFileLength )
					{
						if (GCom.ShowQusMessageBox("外部でファイルが変更されていますので、読み直しますか？") == DialogResult.Yes )
						{
							com.drarono.io.file.FileIO fileIO = new com.drarono.io.file.FileIO();
							// Reads the file with the editor's current encoding. Assigning Text
							// fires DocumentChanged, which sets ChangeFlg, so the flag must be
							// cleared after this line, not before.
							this.txtSqlContent.Text = fileIO.IFileString(this.SaveFileNM , this.txtSqlContent.Encoding);
							this.ChangeFlg = false;
							// Storing the new length stops the prompt from repeating. Answering No
							// keeps the old length, so the question comes back on the next
							// activation.
							this.SaveFileLength = objFileInfo.Length;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				SetMsg(ex.Message);
			}
			
		}

		/// <summary>
		/// Unless IsNewWindow is set, each activation refreshes the parent's highlight menu and
		/// runs the file check through the guarded dispatcher.
		/// </summary>
		private void frmDraroNoDataSheet2_Activated(object sender, System.EventArgs e)
		{
			try
			{
				if (!IsNewWindow)
				{
					if (this.ParentForm != null)
						((frmMain3)this.ParentForm).CheckHighLightItemsMenu();
                    Gen_Act_Cmd(2);
				}
			}
			catch (System.Exception ex)
			{
				SetMsg(ex.Message);
			}


		}

        public void SetTagVisible(bool visible)
		{
			this.DraroNo2TabControl.Visible = visible;
			this.DataSheetSplitter1.Visible = visible;
		}

        /// <summary>
        /// Each call adds another copy of every handler, so it is run once, from Action0. Turning
        /// off DoHandleMousewheel passes wheel scrolling to TextAreaMouseWheel, which can route it
        /// to an open completion window instead.
        /// </summary>
        protected void InitTextBoxLoad()
        {
            this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.DocumentChanged += new ICSharpCode.TextEditor.Document.DocumentEventHandler(this.TextContent_DocumentChanged);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.DragEnter += new DragEventHandler(this.txtSqlContent_DragEnter);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.DragDrop += new DragEventHandler(this.txtSqlContent_DragDrop);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.MouseUp += new MouseEventHandler(this.txtSqlContent_MouseUp);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.MouseDown += new MouseEventHandler(this.txtSqlContent_MouseDown);
            // Receives typed characters. When HandleKeyPress returns true, the editor does not
            // insert that character.
            this.txtSqlContent.ActiveTextAreaControl.TextArea.KeyEventHandler += new ICSharpCode.TextEditor.KeyEventHandler(this.HandleKeyPress);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.KeyDown+=new KeyEventHandler(this.txtSqlContent_KeyDown);
            this.txtSqlContent.ActiveTextAreaControl.TextArea.KeyUp += new KeyEventHandler(this.txtSqlContent_KeyUp);

            this.txtSqlContent.ActiveTextAreaControl.MouseWheel += new MouseEventHandler(this.TextAreaMouseWheel);

            this.txtSqlContent.ActiveTextAreaControl.DoHandleMousewheel = false;
        }

		/// <summary>
		/// Any edit marks the sheet as changed and refreshes the caret position shown by the
		/// parent.
		/// </summary>
		private void TextContent_DocumentChanged(object sender, ICSharpCode.TextEditor.Document.DocumentEventArgs e)
		{
			this.mblnChangeFlg=true;
			this.display_position();

		}

		/// <summary>
		/// A visible completion window takes the wheel; otherwise the area scrolls itself, since
		/// its own wheel handling is turned off in InitTextBoxLoad. The local variable shadows the
		/// field and is the TextAreaControl that raised the event.
		/// </summary>
		private void TextAreaMouseWheel(object sender, MouseEventArgs e)
		{
			ICSharpCode.TextEditor.TextAreaControl txtSqlContent = (ICSharpCode.TextEditor.TextAreaControl)sender;

			if (codeCompletionWindow != null)
			{
				if (! codeCompletionWindow.IsDisposed)
				{
					if (codeCompletionWindow.Visible)
					{
						codeCompletionWindow.HandleMouseWheel(e);
						return;
					}
				}
			}

			txtSqlContent.HandleMouseWheel(e);
		}

        /// <summary>
        /// Modifier state copied in txtSqlContent_KeyDown and read by HandleKeyPress, which
        /// receives only the character.
        /// </summary>
        bool ControlKey = false;
        bool ShiftKey = false;

        /// <summary>
        /// Ctrl+Space opens word completion and swallows the space. A '.' without Shift opens
        /// table-column completion and returns true, so the editor does not insert it.
        /// txtSqlContent_KeyDown has already inserted that '.' and moved the caret past it, so
        /// CompleteTableItem sees it just before the caret.
        /// </summary>
        bool HandleKeyPress(char ch)
        {
            if (ControlKey && ch == ' ')
            {
                CompleteWord();
                return true;
            }

            if (ch == '.' && !ShiftKey)
            {
                CompleteTableItem();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the table list only while GVals.DBAllTables is empty. Each name is trimmed and
        /// upper-cased, then stored as a key with a null value, which CompleteTableItem later
        /// replaces with its column list, and appended to GVals.DBAllTablesSort in row order.
        /// Exceptions are swallowed, and GVals.DBAllTables is assigned only at the end, so a failed
        /// load leaves it empty and the next call tries again.
        /// </summary>
        public void TableInitalize()
        {
            try
            {
                if (GVals.DBAllTables.Count == 0)
                {
                    System.Collections.Hashtable table = new System.Collections.Hashtable();
                    GVals.DBAllTablesSort = new System.Collections.ArrayList();
                    
                    System.Data.DataSet objDataSet = GCom.GetAllTables();
                    for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
                    {

                        table.Add(objDataSet.Tables[0].Rows[i]["TABLE_NAME"].ToString().Trim().ToUpper(), null);
                        GVals.DBAllTablesSort.Add(objDataSet.Tables[0].Rows[i]["TABLE_NAME"].ToString().Trim().ToUpper());

                    }
                    GVals.DBAllTables = table;
                }
            }
            catch { }
        }


        //DOTをいれたとき動く
        public void CompleteTableItem()
        {
            string textline = txtSqlContent.ActiveTextAreaControl.Document.GetText(txtSqlContent.ActiveTextAreaControl.Document.GetLineSegment(txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Line));
            // The column is the caret offset minus the line's start offset. For example, caret
            // offset 57 on a line starting at offset 48 gives column 9.
            int caretColumn = txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset - txtSqlContent.ActiveTextAreaControl.Document.GetLineSegment(txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Line).Offset;
            string tablenm = "";
            //カーソルから逆回りでスペース、タブ、,が出るまで

            for (int i = caretColumn - 1; i > -1; i--)
            {
                // Walks left from the caret until a space, tab or comma, dropping dots. On "SELECT
                // e." with column 9: index 8 is the dot (skipped), index 7 gives "e", and index 6
                // is a space, so the name is "E". Other characters such as '(' are kept, and a
                // caret at column 0 yields an empty name.
                if (textline[i] == ' ' || textline[i] == '\t' || textline[i] == ',')
                    break;
                else if (textline[i] != '.')
                    tablenm = textline[i] + tablenm;
            }
            tablenm = tablenm.ToUpper();

            // Completion needs a name and GVals.IsDBValid; otherwise nothing is shown.
            if (!StringUtil.IsNullOrZeroLengthString(tablenm) && (GVals.IsDBValid == true))
            {
                //DBTable の取得
                TableInitalize();

                //コードコンプリート内容を作成
                System.Collections.ArrayList tablecolumns = new System.Collections.ArrayList();
                // Names missing from the loaded table list show no window. A null entry means the
                // columns were never fetched; they are fetched once here and cached under the same
                // key.
                if (GVals.DBAllTables.ContainsKey(tablenm))
                {
                    tablecolumns = (System.Collections.ArrayList)GVals.DBAllTables[tablenm];
                    if (tablecolumns == null)
                    {
                        tablecolumns = new System.Collections.ArrayList();

                        System.Data.DataSet objDataSet = GCom.GetAllColumns(tablenm);
                        for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
                        {
                            tablecolumns.Add(objDataSet.Tables[0].Rows[i]["COLUMN_NAME"].ToString().Trim());
                        }
                        GVals.DBAllTables[tablenm] = tablecolumns;

                    }
                    // The window is kept in codeCompletionWindow so that the wheel handler can
                    // reach it.
                    this.Refresh();
                    codeCompletionWindow = ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(
                        this,
                        this.txtSqlContent,
                        "",
                        new AutoCompleteDataProvider(AutoCompleteDataProvider.AutoCompleteType.TableColumn, tablecolumns),
                        '.');
                    
                }
            }
        }

        /// <summary>
        /// Shows every loaded table name in the order of GVals.DBAllTablesSort. If loading failed
        /// or found no tables, no window opens.
        /// </summary>
        public void CompleteTableList()
        {
            this.TableInitalize();
            if (GVals.DBAllTablesSort.Count > 0)
            {
                this.Refresh();
                codeCompletionWindow = ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(
                    this,
                    this.txtSqlContent,
                    "",
                    new AutoCompleteDataProvider(AutoCompleteDataProvider.AutoCompleteType.TableAll, GVals.DBAllTablesSort),
                    '.');

            }
        }
        /// <summary>
        /// Opens a word list built by AutoCompleteDataProvider alone, without any database lookup.
        /// </summary>
        public void CompleteWord()
        {
            this.Refresh();
            codeCompletionWindow = ICSharpCode.TextEditor.Gui.CompletionWindow.CodeCompletionWindow.ShowCompletionWindow(
                this,
                this.txtSqlContent,
                "",
                new AutoCompleteDataProvider(AutoCompleteDataProvider.AutoCompleteType.Word),
                '.');
        }

        /// <summary>
        /// Records Ctrl and Shift for HandleKeyPress. A period from the main keys or the keypad,
        /// without Shift, is inserted here and the caret moved one past it (for example, offset 10
        /// becomes 11) before the character event reaches HandleKeyPress.
        /// </summary>
        private void txtSqlContent_KeyDown(object sender, KeyEventArgs e)
        {
            ControlKey = e.Control;
            ShiftKey = e.Shift;
            if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
            {
                if (!ShiftKey)
                {
                    this.txtSqlContent.Document.Insert(this.txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset, ".");
                    System.Drawing.Point caretpos = this.txtSqlContent.ActiveTextAreaControl.TextArea.Document.OffsetToPosition(this.txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Offset + 1);
                    this.txtSqlContent.ActiveTextAreaControl.TextArea.Caret.Position = caretpos;
                    this.txtSqlContent.ActiveTextAreaControl.TextArea.ScrollToCaret();
                }
                    
            }
        }
	}
}
