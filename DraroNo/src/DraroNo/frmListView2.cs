/*
 * Shows one database table, named by the form's title, on two tabs: a list view filled from
 * ListColumnsData, and an editable grid bound to at most MAX_KENSAKU_COUNT rows of that table. The
 * run, F5, delete, commit, copy and paste actions, and the automatic commit, all call Gen_Act_Cmd
 * with an action number: 1 draws, 2 requeries with the edited condition, 3 deletes, 4 commits, 5
 * stores rows for copying and 6 pastes. RunFlg keeps those calls from overlapping. The load
 * handler opens the database objects, fills ListTableData and writes a starter condition into the
 * editor before the first draw, so the title must already hold the table name when the form loads.
 * Pasting accepts rows copied inside the grid, spreadsheet text or a single value. The two
 * spreadsheet copy buttons put an HTML table with the clipboard HTML header on the clipboard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using common;
using GlacialComponents.Controls;
using System.Text;
using System.Data;
using System.IO;

namespace DraroNo
{
  /// <summary>
  /// frmListView の概要の説明です。
  /// </summary>
  internal class frmListView2: System.Windows.Forms.Form
  {
    private TabControl tabControl1;
    private TabPage tabPage1;
    private ListView lsvDetail;
    private TabPage tabPage2;
    private Panel panel1;
    private Splitter splitter1;
    private Panel panel3;
    private component.control.SEDataGrid dgdDataDetail;
    private Button btnRun;
    private Panel pnlButton;
    private Button btnDel;
    private System.Windows.Forms.ToolTip tlpRun;
    private System.Windows.Forms.ToolTip tlpDel;
    private Button btnCommit;
    private System.Windows.Forms.ToolTip tlpCommit;
    private StatusBar stsBar;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Set only by SetLockMode, and read by Gen_Act_Cmd to choose between the read-only branch and
    /// the editing branch.
    /// </summary>
    protected bool LockModeFlg = false;
    /// <summary>
    /// Created in the load handler; general-mode requeries, deletes and commits all go through this
    /// one runner.
    /// </summary>
    protected component.dbrun.DBRun mobjDBRun;
    /// <summary>
    /// Nothing in this form fills this data set; action 1 shows whatever it holds in the list view,
    /// and SetListViewSorter reads its column types.
    /// </summary>
    public DataSet ListColumnsData = new DataSet();	//クラス > プロパティ
    /// <summary>
    /// Replaced as a whole by each requery, after which action 1 binds the grid to the new
    /// instance.
    /// </summary>
    public DataSet ListTableData = new DataSet();	//クラス > データ
    /// <summary>
    /// SetListViewSorter replaces this on every draw, so a sort column picked by a header click
    /// does not survive a redraw.
    /// </summary>
    protected ListViewItemComparer mobjListViewItemComparer = new ListViewItemComparer();	//クラス > 結果リストビューをクリックした場合のソートする為のクラス
    /// <summary>
    /// True while Gen_Act_Cmd is running; a call that finds it set returns at once and does
    /// nothing.
    /// </summary>
    protected bool RunFlg = false;
    /// <summary>
    /// Cleared at the start of each Gen_Act_Cmd run and set when the run fails; btnCommit_Click
    /// reads it afterwards to decide whether to report success.
    /// </summary>
    protected bool ErrorFlg = false;
    /// <summary>
    /// True from the start of a requery until Gen_Act_Cmd's finally block; while it is set, the
    /// error handler skips its own reload.
    /// </summary>
    protected bool F5RunFlg = false;
    /// <summary>
    /// -1 means no row has been recorded yet. The click handler records the first current row, and
    /// the current-cell handler compares against this value to detect a move to another row.
    /// </summary>
    private int mintCurrentRowIndex = -1;
    private MainMenu mainMenu1;
    private MenuItem menuItem1;
    private MenuItem mnuF5;
    private System.Windows.Forms.Button btnCopy;
    /// <summary>
    /// Grid row indexes saved by action 5 for action 6. They are positions in DefaultView at copy
    /// time, and a successful internal paste empties the list.
    /// </summary>
    protected ArrayList mobjArrayListCopyIndex = new ArrayList();
    private System.Windows.Forms.Button btnPaste;
    private ICSharpCode.TextEditor.TextEditorControl txtContent;
    private System.Windows.Forms.ToolTip tlpCopy;
    private System.Windows.Forms.Button btnColumnNameCopy;
    private System.Windows.Forms.ToolTip tlpColumnNameCopy;
    private System.Windows.Forms.Button btnCopyColumnAndData;
    private System.Windows.Forms.ToolTip tlpPaste;
    /// <summary>
    /// Names of the loaded table's columns in column order, filled once at load and given to the
    /// column selection dialog.
    /// </summary>
    protected ArrayList ColumnNames = new ArrayList();
    /// <summary>
    /// Only the keys matter here: the values are empty strings, and CopyColumnAndData tests with
    /// ContainsKey. Load adds every column, so all columns start out selected.
    /// </summary>
    protected Hashtable CheckedColumnNames = new Hashtable();
    /// <summary>
    /// Decides whether a selective copy writes the header row. Both flags start true and take the
    /// dialog's values only when it closes with OK.
    /// </summary>
    public bool IsColumnNameCopy = true;
    /// <summary>
    /// Decides whether a selective copy writes the data rows.
    /// </summary>
    public bool IsDataContentCopy = true;

    /// <summary>
    /// Builds only the controls. The database objects and the data are set up later, in the load
    /// handler.
    /// </summary>
    public frmListView2()
    {
      //
      // Windows フォーム デザイナ サポートに必要です。
      //
      InitializeComponent();    }

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The designer container holds the tooltips, so they are released with it. The child
      // controls are released by the base form.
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
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmListView2));

      this.stsBar = new System.Windows.Forms.StatusBar();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.dgdDataDetail = new component.control.SEDataGrid();
      this.pnlButton = new System.Windows.Forms.Panel();
      this.btnColumnNameCopy = new System.Windows.Forms.Button();
      this.btnPaste = new System.Windows.Forms.Button();
      this.btnCopy = new System.Windows.Forms.Button();
      this.btnCommit = new System.Windows.Forms.Button();
      this.btnDel = new System.Windows.Forms.Button();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.panel1 = new System.Windows.Forms.Panel();

      this.txtContent = new ICSharpCode.TextEditor.TextEditorControl();
      this.panel3 = new System.Windows.Forms.Panel();
      this.btnRun = new System.Windows.Forms.Button();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.lsvDetail = new System.Windows.Forms.ListView();
      this.tlpRun = new System.Windows.Forms.ToolTip(this.components);
      this.tlpDel = new System.Windows.Forms.ToolTip(this.components);
      this.tlpCommit = new System.Windows.Forms.ToolTip(this.components);
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.mnuF5 = new System.Windows.Forms.MenuItem();
      this.tlpColumnNameCopy = new System.Windows.Forms.ToolTip(this.components);
      this.tlpCopy = new System.Windows.Forms.ToolTip(this.components);
      this.tlpPaste = new System.Windows.Forms.ToolTip(this.components);
      this.btnCopyColumnAndData = new System.Windows.Forms.Button();
      this.tabControl1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgdDataDetail)).BeginInit();
      this.pnlButton.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel3.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusBar1
      // 
      this.stsBar.Location = new System.Drawing.Point(0, 509);
      this.stsBar.Name = "stsBar";
      this.stsBar.Size = new System.Drawing.Size(648, 16);
      this.stsBar.TabIndex = 2;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(648, 509);
      this.tabControl1.TabIndex = 3;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.dgdDataDetail);
      this.tabPage2.Controls.Add(this.pnlButton);
      this.tabPage2.Controls.Add(this.splitter1);
      this.tabPage2.Controls.Add(this.panel1);
      this.tabPage2.Location = new System.Drawing.Point(4, 21);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(640, 484);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "データ";
      this.tabPage2.Visible = false;
      // 
      // dgdDataDetail
      // 
      this.dgdDataDetail.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
      this.dgdDataDetail.DataMember = "";
      this.dgdDataDetail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgdDataDetail.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
      this.dgdDataDetail.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgdDataDetail.Location = new System.Drawing.Point(32, 153);
      this.dgdDataDetail.Name = "dgdDataDetail";
      this.dgdDataDetail.RowHeaderWidth = 25;
      this.dgdDataDetail.Size = new System.Drawing.Size(608, 331);
      this.dgdDataDetail.TabIndex = 5;
      this.dgdDataDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgdDataDetail_KeyDown);
      this.dgdDataDetail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgdDataDetail_KeyPress);
      this.dgdDataDetail.Validating += new System.ComponentModel.CancelEventHandler(this.dgdDataDetail_Validating);
      this.dgdDataDetail.Navigate += new System.Windows.Forms.NavigateEventHandler(this.dgdDataDetail_Navigate);
      this.dgdDataDetail.ProcessCtrlVEvent += new component.control.SEDataGrid.EventHandler(this.dgdDataDetail_ProcessCtrlVEvent);
      this.dgdDataDetail.Click += new System.EventHandler(this.dgdDataDetail_Click);
      this.dgdDataDetail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgdDataDetail_KeyUp);
      this.dgdDataDetail.CurrentCellChanged += new System.EventHandler(this.dgdDataDetail_CurrentCellChanged);
      // 
      // pnlButton
      // 
      this.pnlButton.Controls.Add(this.btnCopyColumnAndData);
      this.pnlButton.Controls.Add(this.btnColumnNameCopy);
      this.pnlButton.Controls.Add(this.btnPaste);
      this.pnlButton.Controls.Add(this.btnCopy);
      this.pnlButton.Controls.Add(this.btnCommit);
      this.pnlButton.Controls.Add(this.btnDel);
      this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlButton.Location = new System.Drawing.Point(0, 153);
      this.pnlButton.Name = "pnlButton";
      this.pnlButton.Size = new System.Drawing.Size(32, 331);
      this.pnlButton.TabIndex = 4;
      // 
      // btnColumnNameCopy
      // 
      this.btnColumnNameCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnColumnNameCopy.ForeColor = System.Drawing.SystemColors.Control;
      this.btnColumnNameCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnColumnNameCopy.Image")));
      this.btnColumnNameCopy.Location = new System.Drawing.Point(3, 130);
      this.btnColumnNameCopy.Name = "btnColumnNameCopy";
      this.btnColumnNameCopy.Size = new System.Drawing.Size(24, 24);
      this.btnColumnNameCopy.TabIndex = 4;
      this.tlpColumnNameCopy.SetToolTip(this.btnColumnNameCopy, "列名称一括コピー");
      this.btnColumnNameCopy.Click += new System.EventHandler(this.btnColumnNameCopy_Click);
      // 
      // btnPaste
      // 
      this.btnPaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnPaste.ForeColor = System.Drawing.SystemColors.Control;
      this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
      this.btnPaste.Location = new System.Drawing.Point(3, 100);
      this.btnPaste.Name = "btnPaste";
      this.btnPaste.Size = new System.Drawing.Size(24, 24);
      this.btnPaste.TabIndex = 3;
      this.tlpPaste.SetToolTip(this.btnPaste, "データ貼付（EXCELからの貼付も可能）");
      this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
      // 
      // btnCopy
      // 
      this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCopy.ForeColor = System.Drawing.SystemColors.Control;
      this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
      this.btnCopy.Location = new System.Drawing.Point(3, 70);
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Size = new System.Drawing.Size(24, 24);
      this.btnCopy.TabIndex = 2;
      this.tlpCopy.SetToolTip(this.btnCopy, "データコピー");
      this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
      // 
      // btnCommit
      // 
      this.btnCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCommit.ForeColor = System.Drawing.SystemColors.Control;
      this.btnCommit.Image = ((System.Drawing.Image)(resources.GetObject("btnCommit.Image")));
      this.btnCommit.Location = new System.Drawing.Point(4, 10);
      this.btnCommit.Name = "btnCommit";
      this.btnCommit.Size = new System.Drawing.Size(24, 24);
      this.btnCommit.TabIndex = 1;
      this.tlpCommit.SetToolTip(this.btnCommit, "コミット");
      this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
      // 
      // btnDel
      // 
      this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnDel.ForeColor = System.Drawing.SystemColors.Control;
      this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
      this.btnDel.Location = new System.Drawing.Point(3, 40);
      this.btnDel.Name = "btnDel";
      this.btnDel.Size = new System.Drawing.Size(24, 24);
      this.btnDel.TabIndex = 0;
      this.tlpDel.SetToolTip(this.btnDel, "削除");
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
      this.splitter1.Location = new System.Drawing.Point(0, 150);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(640, 3);
      this.splitter1.TabIndex = 2;
      this.splitter1.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.txtContent);
      this.panel1.Controls.Add(this.panel3);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(640, 150);
      this.panel1.TabIndex = 0;
      // 
      // txtContent
      // 
      this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtContent.Encoding = ((System.Text.Encoding)(resources.GetObject("txtContent.Encoding")));
      this.txtContent.IsIconBarVisible = false;
      this.txtContent.Location = new System.Drawing.Point(32, 0);
      this.txtContent.Name = "txtContent";
      this.txtContent.SelectedText = "";
      this.txtContent.ShowEOLMarkers = true;
      this.txtContent.ShowSpaces = true;
      this.txtContent.ShowTabs = true;
      this.txtContent.ShowVRuler = true;
      this.txtContent.Size = new System.Drawing.Size(606, 148);
      this.txtContent.TabIndex = 1;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.btnRun);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(32, 148);
      this.panel3.TabIndex = 0;
      // 
      // btnRun
      // 
      this.btnRun.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnRun.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnRun.Image = ((System.Drawing.Image)(resources.GetObject("btnRun.Image")));
      this.btnRun.Location = new System.Drawing.Point(0, 0);
      this.btnRun.Name = "btnRun";
      this.btnRun.Size = new System.Drawing.Size(32, 148);
      this.btnRun.TabIndex = 1;
      this.tlpRun.SetToolTip(this.btnRun, "SQL実行（F5）");
      this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.lsvDetail);
      this.tabPage1.Location = new System.Drawing.Point(4, 21);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(640, 484);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "テーブル構造";
      // 
      // lsvDetail
      // 
      this.lsvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lsvDetail.FullRowSelect = true;
      this.lsvDetail.HideSelection = false;
      this.lsvDetail.Location = new System.Drawing.Point(0, 0);
      this.lsvDetail.Name = "lsvDetail";
      this.lsvDetail.Size = new System.Drawing.Size(640, 484);
      this.lsvDetail.TabIndex = 0;
      this.lsvDetail.View = System.Windows.Forms.View.Details;
      this.lsvDetail.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvDetail_ColumnClick);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.menuItem1});
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 0;
      this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mnuF5});
      this.menuItem1.Text = "命令";
      this.menuItem1.Visible = false;
      // 
      // mnuF5
      // 
      this.mnuF5.Index = 0;
      this.mnuF5.Shortcut = System.Windows.Forms.Shortcut.F5;
      this.mnuF5.Text = "実行";
      this.mnuF5.Click += new System.EventHandler(this.mnuF5_Click);
      // 
      // btnCopyColumnAndData
      // 
      this.btnCopyColumnAndData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCopyColumnAndData.ForeColor = System.Drawing.SystemColors.Control;
      this.btnCopyColumnAndData.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyColumnAndData.Image")));
      this.btnCopyColumnAndData.Location = new System.Drawing.Point(4, 160);
      this.btnCopyColumnAndData.Name = "btnCopyColumnAndData";
      this.btnCopyColumnAndData.Size = new System.Drawing.Size(24, 24);
      this.btnCopyColumnAndData.TabIndex = 5;
      this.tlpColumnNameCopy.SetToolTip(this.btnCopyColumnAndData, "選択コピー");
      this.btnCopyColumnAndData.Click += new System.EventHandler(this.btnCopyColumnAndData_Click);
      // 
      // frmListView2
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
      this.ClientSize = new System.Drawing.Size(648, 525);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.stsBar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Menu = this.mainMenu1;
      this.MinimizeBox = false;
      this.Name = "frmListView2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "テーブル項目参照";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmListView2_KeyDown);
      this.Load += new System.EventHandler(this.frmListView2_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgdDataDetail)).EndInit();
      this.pnlButton.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    //--------------------------------------
    // タイトルを設定
    //--------------------------------------
    public void SetTitle(string pstrTitle)
    {
      // The title also serves as the table name for every query, so it must be set before the form
      // loads.
      this.Text = pstrTitle;
    }

    public string GetTitle()
    {
      return this.Text;
    }

    public void SetLockMode()
    {
      // Lock mode makes the grid read-only and disables the edit buttons. In Gen_Act_Cmd it
      // handles only cases 1 and 2.
      LockModeFlg = true;
      this.dgdDataDetail.ReadOnly = true;
      this.pnlButton.Enabled = false;
    }

    private void frmListView2_Load(object sender, System.EventArgs e)
    {
      try
      {
        // The runner and the metadata helper come from factories. GetSelectTop gets the table
        // name, an empty condition and the row limit.
        mobjDBRun = component.dbrun.DBRunFactory.GetDBRun();
        component.dbmeta.DBMeta objMeta = component.dbmeta.DBMetaFactory.GetDBMeta();
        // Only the first MAX_KENSAKU_COUNT rows are loaded. When exactly that many come back, the
        // status bar reports that the list may be truncated.
        ListTableData = mobjDBRun.GetDataSet(objMeta.GetSelectTop(this.Text, "", GVals.MAX_KENSAKU_COUNT),this.Text);

        // The editor is prepared before SetWhere writes the starter condition into it.
        GCom.InitSyntaxHighlightingTextBox(txtContent);

        SetWhere();
        dgdDataDetail.CaptionVisible = false;

        string strColumnName = "";
        // Column names are taken from the data just loaded, so they match the grid's columns in
        // order.
        for (int i = 0; i < ListTableData.Tables[0].Columns.Count; i++)
        {
          strColumnName = ListTableData.Tables[0].Columns[i].ColumnName;
          ColumnNames.Add(strColumnName);
          // Hashtable.Add throws on a duplicate key, so a repeated column name would end the load
          // through the error handler, which closes the form.
          CheckedColumnNames.Add(strColumnName, "");
        }

        // Draws the list view and binds the grid in whichever mode was set before loading.
        Gen_Act_Cmd(1);
      }
      catch (Exception ex)
      {
        // A failure at any step of loading, the database calls included, shows this message and
        // closes the form.
        MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.Close();
      }
    }

    //--------------------------------------
    // Sql発行処理
    // 1=GetFirstData
    //
    //--------------------------------------
    protected void Gen_Act_Cmd(int pintIndex)
    {
      // This is a re-entrancy guard. Cases 2 and the error path clear RunFlg themselves before
      // calling back into this method; without that, the nested call would return immediately.
      if (RunFlg)
      {
        return;
      }
      // Each action number runs one branch. In lock mode only actions 1 and 2 have branches, so
      // delete, commit, copy and paste requests fall to the default branch and do nothing there.
      // This covers the automatic commit and the grid's Ctrl+V event too.
      try
      {
        // Used only by the delete branch, to record whether any row was selected.
        bool blnSelectFlg = false;

        // The status text is cleared first, so an earlier message disappears unless this action
        // writes a new one.
        stsBar.Text = "";
        RunFlg = true;
        // A nested call resets these flags as well, which is why the failure paths set ErrorFlg
        // only after their reload returns.
        ErrorFlg = false;
        F5RunFlg = false;

        //--------------------------------------
        // Load処理
        //--------------------------------------
        // メタ取得
        component.dbmeta.DBMeta objMeta = component.dbmeta.DBMetaFactory.GetDBMeta();
        //--------------------------------------
        // マスタテーブル参照モード
        //--------------------------------------
        if (LockModeFlg)
        {
          switch (pintIndex)
          {
            //
            // サーチボタンクリック
            //
            case 1:
              {
                // The list view is refilled from ListColumnsData. Sort modes are set only when the
                // list view ends up with columns.
                GCom.SetDataSetToListView(this.lsvDetail, ListColumnsData);
                if (this.lsvDetail.Columns.Count > 0)
                {
                  SetListViewSorter();
                }

                if (ListTableData.Tables[0].Rows.Count == GVals.MAX_KENSAKU_COUNT)
                {
                  stsBar.Text = "先頭" + GVals.MAX_KENSAKU_COUNT + "件を表示しています。詳しい条件を絞り込んで、再検索してください。";
                }

                // Old table styles are removed before rebinding, so the grid lays out the new
                // result from scratch.
                dgdDataDetail.TableStyles.Clear();
                // In lock mode the grid is bound to the table by name. The general mode below
                // binds to DefaultView instead.
                dgdDataDetail.SetDataBinding(ListTableData, ListTableData.Tables[0].TableName);
               
                GCom.MakeDataGridAutoExtend(dgdDataDetail);

                dgdDataDetail.Refresh();

                break;
              }
            //
            // Refalshクリック
            //
            case 2:
              {

                F5RunFlg = true;
                // When part of the editor is selected, only that part is used as the condition, so
                // one condition can be run out of a larger text.
                if (this.txtContent.SelectedText.Trim().Length > 0)
                {
                  // In lock mode the requery goes through GCom.GetDataSet rather than the runner,
                  // and the view's permissions are not changed.
                  ListTableData = GCom.GetDataSet(objMeta.GetSelectTop(this.Text, GetWhere(this.txtContent.SelectedText), GVals.MAX_KENSAKU_COUNT));
                }
                else
                {
                  ListTableData = GCom.GetDataSet(objMeta.GetSelectTop(this.Text, GetWhere(this.txtContent.Text), GVals.MAX_KENSAKU_COUNT));
                }
                // RunFlg must be cleared before the nested call, or the guard at the top would
                // skip redrawing the reloaded data.
                RunFlg = false;
                Gen_Act_Cmd(1);

                break;
              }
            default:
              {
                break;
              }
          }
        }
        //--------------------------------------
        // 一般
        //--------------------------------------
        else
        {
          switch (pintIndex)
          {

            //
            // サーチボタンクリック
            //
            case 1:
              {
                GCom.SetDataSetToListView(this.lsvDetail, ListColumnsData);
                if (this.lsvDetail.Columns.Count > 0)
                {
                  SetListViewSorter();
                }

                if (ListTableData.Tables[0].Rows.Count == GVals.MAX_KENSAKU_COUNT)
                {
                  stsBar.Text = "先頭" + GVals.MAX_KENSAKU_COUNT + "を表示しています。詳しい条件を絞り込んで、再検索してください。";
                }

                dgdDataDetail.TableStyles.Clear();
                // With DefaultView as the source and an empty member, the grid's row numbers are
                // DefaultView indexes. Delete, copy, paste and the clipboard export all index
                // ListTableData.Tables[0].DefaultView with those numbers.
                dgdDataDetail.SetDataBinding(ListTableData.Tables[0].DefaultView,"");

                GCom.MakeDataGridAutoExtend(dgdDataDetail);

                dgdDataDetail.Refresh();

                break;
              }
            //
            // Refalshクリック
            //
            case 2:
              {

                F5RunFlg = true;
                if (this.txtContent.SelectedText.Trim().Length > 0)
                {
                  ListTableData = mobjDBRun.GetDataSet(objMeta.GetSelectTop(this.Text, GetWhere(this.txtContent.SelectedText), GVals.MAX_KENSAKU_COUNT),this.Text);
                }
                else
                {
                  ListTableData = mobjDBRun.GetDataSet(objMeta.GetSelectTop(this.Text, GetWhere(this.txtContent.Text), GVals.MAX_KENSAKU_COUNT),this.Text);
                }

                // The rows returned by a fresh query must have new, edit and delete turned on
                // again, because the grid edits through DefaultView.
                ListTableData.Tables[0].DefaultView.AllowNew = true;
                ListTableData.Tables[0].DefaultView.AllowDelete = true;
                ListTableData.Tables[0].DefaultView.AllowEdit = true;

                // The same nested redraw as in lock mode: the flag is cleared so that action 1 is
                // not blocked by the guard.
                RunFlg = false;
                Gen_Act_Cmd(1);

                break;
              }
            //
            // 削除ボタンクリック
            //
            case 3:
              {
                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show("削除処理を行いますか？", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                  // The selection of every row is recorded before anything is deleted, because
                  // each Delete takes a row out of DefaultView and shifts the later rows.
                  ArrayList alDelete = new ArrayList();

                  //削除用配列
                  int intCnt = 0;
                  blnSelectFlg = false;

                  // The row count comes from the grid's binding manager, so it covers the rows the
                  // grid shows through DefaultView.
                  int rowCount = this.dgdDataDetail.BindingContext[this.dgdDataDetail.DataSource, this.dgdDataDetail.DataMember].Count;

                  //--------------------------------------
                  // 削除用配列作成
                  //--------------------------------------
                  for (int i = 0; i < rowCount; i++)
                  {
                    if (this.dgdDataDetail.IsSelected(i) == true)
                    {
                      alDelete.Add("1");
                      blnSelectFlg = true;
                    }
                    else
                    {
                      alDelete.Add("0");
                    }
                  }

                  if (blnSelectFlg)
                  {
                    //--------------------------------------
                    // 削除処理
                    //--------------------------------------
                    for (int i = 0; i < rowCount; i++)
                    {
                      // Example with four rows and rows 1 and 3 selected: i=0 is kept and intCnt
                      // becomes 1; i=1 deletes view[1]; i=2 is kept and intCnt becomes 2; i=3
                      // deletes view[2], which now holds the original row 3.
                      if (alDelete[i].ToString() == "1")
                      {
                        // The grid index is read through DefaultView, in the grid's sort order. A
                        // deleted row leaves the view, so intCnt moves on only past kept rows.
                        ListTableData.Tables[0].DefaultView[intCnt].Row.Delete();
                      }
                      else
                      {
                        intCnt = intCnt + 1;
                      }
                    }

                    try
                    {
                      // If Update throws NoPKeyException, a warning is shown and the data is
                      // requeried. Any other exception reaches the outer handler, which also
                      // requeries, because F5RunFlg is false here.
                      mobjDBRun.Update(ListTableData);
                      stsBar.Text = "削除しました。";
                    }
                    catch (component.dbrun.NoPKeyException ex)
                    {
                      MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      RunFlg = false;
                      Gen_Act_Cmd(2);
                    }
                  }
                  else
                  {
                    MessageBox.Show("削除行を選択してください。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                  }
                }

                break;
              }
            //
            //コミットボタンクリック
            //
            case 4:
              {
                //--------------------------------------
                // コミット処理
                //--------------------------------------
                try
                {
                  // The whole data set is passed to Update. On NoPKeyException the requery below
                  // replaces ListTableData, so the pending edits are dropped.
                  mobjDBRun.Update(ListTableData);
                  stsBar.Text = "実行しました。";
                }
                catch (component.dbrun.NoPKeyException ex)
                {
                  MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  RunFlg = false;
                  Gen_Act_Cmd(2);
                  // Nothing was saved; set after the reload, which clears the flag.
                  ErrorFlg = true;
                }

                break;
              }
            //
            // コピーボタンクリック
            //
            case 5:
              {

                // Copying stores only grid indexes. The values are read when pasting, so edits
                // made in between are what get pasted.
                int rowCount = this.dgdDataDetail.BindingContext[dgdDataDetail.DataSource, this.dgdDataDetail.DataMember].Count;
                // LineCopyFlg is cleared here and set again only when some row is selected. Action
                // 6 reads it to decide whether clipboard Unicode text is parsed as grid rows.
                dgdDataDetail.LineCopyFlg = false;
                mobjArrayListCopyIndex = new ArrayList();

                for (int i = 0; i < rowCount; i++)
                {
                  if (this.dgdDataDetail.IsSelected(i))
                  {
                    dgdDataDetail.LineCopyFlg = true;
                    mobjArrayListCopyIndex.Add(i);
                    stsBar.Text = "コピーデータを保存しました。";
                  }
                }
                if (!dgdDataDetail.LineCopyFlg)
                {
                  // With no selected rows, the current row is used as the copy source.
                  if ((dgdDataDetail.CurrentRowIndex > -1) && (dgdDataDetail.CurrentRowIndex != rowCount))
                  {
                    mobjArrayListCopyIndex.Add(dgdDataDetail.CurrentRowIndex);
                    // The status shows the row number counting from 1; for example, index 4 is
                    // reported as row 5.
                    stsBar.Text = Convert.ToString(dgdDataDetail.CurrentRowIndex + 1) + "行目のデータをクリップボードにコピーしました。";
                  }
                  else
                  {
                    // Reached when the grid has no current row, or when the current row is the
                    // empty new-row line, whose index equals rowCount.
                    stsBar.Text = "";
                    MessageBox.Show("コピー元データは存在しません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                }

                break;

              }
            //
            // 貼り付けボタンクリック
            //
            case 6:
              {

                // Rows copied with the copy button take priority over the clipboard. Each stored
                // grid index is read through DefaultView and appended as a new row at the end of
                // the table. The list is then emptied, so each copy can be pasted only once.
                if (mobjArrayListCopyIndex.Count > 0)
                {
                  int rowIndex = -1;
                  DataRow drNew;

                  for (int i = 0; i < mobjArrayListCopyIndex.Count; i++)
                  {
                    // Indexes are stored boxed in the ArrayList, so each is converted back to int
                    // before it is used in DefaultView.
                    rowIndex = Convert.ToInt32(mobjArrayListCopyIndex[i]);
                    drNew = ListTableData.Tables[0].NewRow();
                    // Values are copied column by column into a fresh row, so the copy is a new
                    // row of its own and not a link to the source row.
                    for (int k = 0; k < ListTableData.Tables[0].DefaultView[rowIndex].Row.ItemArray.Length; k++)
                    {
                      drNew[k] = ListTableData.Tables[0].DefaultView[rowIndex].Row.ItemArray[k];
                    }
                    // Inserting at position Rows.Count appends the copy at the end of the table.
                    ListTableData.Tables[0].Rows.InsertAt(drNew, ListTableData.Tables[0].Rows.Count);
                  }

                  mobjArrayListCopyIndex = new ArrayList();
                }
                else
                {

                  // Clipboard formats are tried in this order. Spreadsheet data comes first: the
                  // XML Spreadsheet format, or DataInterchangeFormat together with text that
                  // contains a tab. Next is Unicode text when LineCopyFlg is set, then any
                  // non-empty text as a single cell value. If none of these match, a warning is
                  // shown.
                  Object objData = null;

                  //2.2 クリップボードのExcelデータ対応（空のクリップボードは Mono ではデータオブジェクトが null）
                  if (Clipboard.GetDataObject() != null && ((Clipboard.GetDataObject().GetDataPresent("XML Spreadsheet") == true)  //Excel2003
                    || ((Clipboard.GetDataObject().GetDataPresent("DataInterchangeFormat") == true) //Excel2000
                      && (Clipboard.GetDataObject().GetDataPresent(typeof(string)) == true)
                      && (Clipboard.GetDataObject().GetData(typeof(string)).ToString().IndexOf("\t") > -1)
                    )))
                  {
                    // The plain-text form of the spreadsheet data is parsed, with one line per row
                    // and tabs between cells.
                    objData = Clipboard.GetDataObject().GetData(typeof(string));
                    GetDataFromExcel_New(objData);
                  }
                  else if (dgdDataDetail.LineCopyFlg && Clipboard.GetDataObject() != null && Clipboard.GetDataObject().GetDataPresent("UnicodeText"))
                  {
                    // Taken when rows were copied in the grid and the clipboard holds Unicode text
                    // in the grid's tab-separated layout.
                    objData = Clipboard.GetDataObject().GetData("UnicodeText");
                    GetDataFromDataGrid(objData);
                  }
                  else if (Clipboard.GetDataObject() != null && !com.drarono.util.StringUtil.IsNullOrZeroLengthString(Convert.ToString(Clipboard.GetDataObject().GetData(typeof(string)))))
                  {

                    // A single text value goes into the current cell. If the current row is the
                    // grid's new-row line (its index equals Rows.Count), a row filled with DBNull
                    // is added first so that the index exists.
                    if (dgdDataDetail.CurrentCell.RowNumber > -1)
                    {
                      if (dgdDataDetail.CurrentCell.ColumnNumber > -1)
                      {
                        int intRow = dgdDataDetail.CurrentCell.RowNumber;
                        int intCol = dgdDataDetail.CurrentCell.ColumnNumber;
                        if (intRow == this.ListTableData.Tables[0].Rows.Count)
                        {
                          object[] objRow = new object[this.ListTableData.Tables[0].Columns.Count];
                          for (int i = 0; i < objRow.Length; i++)
                          {
                            objRow[i] = System.DBNull.Value;
                          }
                          ListTableData.Tables[0].Rows.Add(objRow);
                        }
                        // The value is assigned as text and converted to the column's type. A
                        // value that cannot be converted throws into the error handler, which
                        // reports it and requeries.
                        ListTableData.Tables[0].Rows[intRow][intCol] = Clipboard.GetDataObject().GetData(typeof(string)).ToString();
                      }
                    }
                  }
                  else
                  {
                    // Reached when nothing was stored by action 5 and the clipboard holds no
                    // usable text.
                    MessageBox.Show("貼付前にコピー元(データ或いは行)をコピーしてください。", "使用約定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                }



                break;
              }
            case 7:
              {
                break;
              }
            default:
              {
                break;
              }
          }
        }

        return;

        

      }
      catch (Exception ex)
      {
        // On failure the data is reloaded unless the failure came from a reload itself. F5RunFlg
        // stops a failing reload from recursing without end.
        RunFlg = false;
        if (!F5RunFlg)
        {
          Gen_Act_Cmd(2);
        }

        ErrorFlg = true;
        this.stsBar.Text = ex.Message;
        MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {

        // The flags are cleared in every case, including after the early return at the end of the
        // try block.
        RunFlg = false;
        F5RunFlg = false;
      }
    }

    //--------------------------------------
    // where句を生成
    //--------------------------------------
    protected string GetWhere(string pstrWhere)
    {
      // The condition is passed through SQLToSingleLine and trimmed before the TRUE test, so
      // leading spaces or line breaks do not hide the keyword; the test ignores case.
      pstrWhere = com.drarono.util.sql.SQLUtil.SQLToSingleLine(pstrWhere);
      pstrWhere = pstrWhere.Trim();
      // A leading "TRUE" is replaced by " 1=1 ". For example, "TRUE AND A=1" becomes " 1=1  AND
      // A=1 ". The result is padded with spaces on both sides so it can be joined into the query
      // text.
      if (pstrWhere.ToUpper().StartsWith("TRUE"))
      {
        // Only the four letters are removed, and the rest of the text stays as written.
        pstrWhere = pstrWhere.Substring(4);
        pstrWhere = " 1=1 " + pstrWhere;
      }
      return " " + pstrWhere + " ";
    }

    // ListViewのソートを行う
    protected void SetListViewSorter()
    {
      // The mode array has one more slot than ListColumnsData has columns. Slot 0 is always
      // Integer, and slot i takes its mode from column i-1. For example, columns of types Int32,
      // String and DateTime give Integer, Integer, String, DateTime.
      mobjListViewItemComparer = new ListViewItemComparer();

      // 取得したDataSetのカラム情報からカラムの型を取得し、ソート形式の配列を作成
      ListViewItemComparer.ComparerMode[] objComparerModeArray = new ListViewItemComparer.ComparerMode[ListColumnsData.Tables[0].Columns.Count + 1];
      objComparerModeArray[0] = ListViewItemComparer.ComparerMode.Integer;
      for (int i = 1; i <= ListColumnsData.Tables[0].Columns.Count; i++)
      {
        // 型(文字列)からソート形式を決定
        switch (ListColumnsData.Tables[0].Columns[i - 1].DataType.Name.Trim().ToUpper())
        {
          // The numeric types, and also Boolean, Guid and TimeSpan, all get the Integer mode.
          case "BOOLEAN":
          case "BYTE":
          case "TIMESPAN":
          case "DECIMAL":
          case "DOUBLE":
          case "GUID":
          case "INT16":
          case "INT32":
          case "INT64":
          case "SBYTE":
          case "SINGLE":
          case "UINT16":
          case "UINT32":
          case "UINT64":
            objComparerModeArray[i] = ListViewItemComparer.ComparerMode.Integer;
            break;
          case "CHAR":
          case "STRING":
            objComparerModeArray[i] = ListViewItemComparer.ComparerMode.String;
            break;
          case "DATETIME":
            objComparerModeArray[i] = ListViewItemComparer.ComparerMode.DateTime;
            break;
          // Types not listed here are sorted as strings.
          default:
            // 対応する型が無ければSTRINGとする
            objComparerModeArray[i] = ListViewItemComparer.ComparerMode.String;
            break;
        }
      }

      // マッピング
      mobjListViewItemComparer.ColumnModes = objComparerModeArray;

      // Assigning a sorter makes the list view sort with it right away, and again each time a
      // header is clicked.
      lsvDetail.ListViewItemSorter = mobjListViewItemComparer;
    }

    protected void SetWhere()
    {
      // Builds the starter text for the condition editor: a TRUE line, then one "-- AND" line per
      // column holding the value from GCom.GetDefaultValue. DateTime.Now is read once, so every
      // line uses the same moment.
      StringBuilder objSQLBuilder = new StringBuilder();

      //システム日付時刻取得
      DateTime objSystemDateTime = DateTime.Now;

      CTableItem objFirstColumnCTableItem = new CTableItem();
      Hashtable hstTableItemsInfo = GCom.GetTableItemsInfo(this.Text,ref objFirstColumnCTableItem);

      // The column list comes from GCom.GetAllColumns and not from the loaded data. The lines
      // follow the order of its DefaultView.
      DataSet dstAllColumns = GCom.GetAllColumns(this.Text);

      if (dstAllColumns.Tables[0].Rows.Count > 0)
      {
        // The condition starts with "TRUE" so that the user can uncomment any "-- AND" line below
        // it and still get a valid condition. GetWhere turns this "TRUE" into 1=1.
        objSQLBuilder.Append("\r\n" + "TRUE" + "\r\n");
      }
      foreach (DataRowView objDataRowView in dstAllColumns.Tables[0].DefaultView)
      {
        objSQLBuilder.Append("-- AND " + GCom.GetDefaultValue(objDataRowView.Row["COLUMN_NAME"].ToString(), hstTableItemsInfo, objSystemDateTime) + "\r\n");
      }

      //ＳＱＬ生成
      this.txtContent.Text = "";
      // Trim removes the line break before TRUE and the one after the last line. With no columns
      // the editor stays empty, and a requery then sends only spaces as the condition.
      this.txtContent.Text = objSQLBuilder.ToString().Trim();

    }

    /// <summary>
    /// The run button and the F5 menu item both requery with the editor's condition.
    /// </summary>
    private void btnRun_Click(object sender, System.EventArgs e)
    {

      Gen_Act_Cmd(2);
    }

    /// <summary>
    /// This override does not call base.OnKeyDown, so the form's KeyDown event, and with it
    /// frmListView2_KeyDown, is never raised.
    /// </summary>
    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
    }

    private void frmListView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }

    private void dgdDataDetail_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
    {
    }

    private void dgdDataDetail_Click(object sender, System.EventArgs e)
    {

      // Only the first click records a row. Later row changes are tracked by the current-cell
      // handler.
      if (mintCurrentRowIndex == -1)
      {
        mintCurrentRowIndex = this.dgdDataDetail.CurrentRowIndex;
      }

    }

    private void dgdDataDetail_ProcessCtrlVEvent(object sender,EventArgs e)
    {

      // Takes the same path as the paste button, so it also does nothing in lock mode.
      Gen_Act_Cmd(6);
    }

    private void dgdDataDetail_CurrentCellChanged(object sender, System.EventArgs e)
    {
      // Pending changes are committed automatically only when the current row actually changes,
      // the data has no row errors, and auto-commit is turned on.
      if (mintCurrentRowIndex != this.dgdDataDetail.CurrentRowIndex)
      {
        // The new row is recorded before the commit, so staying on the same row does not commit
        // again.
        mintCurrentRowIndex = this.dgdDataDetail.CurrentRowIndex;

        if (ListTableData.HasChanges())
        {
          if (!ListTableData.HasErrors)
          {
            // AutoCommitFlg is a global setting; when it is off, changes wait for the commit
            // button.
            if (GVals.AutoCommitFlg)
            {
              // commitを行う
              Gen_Act_Cmd(4);
            }
          }
        }
      }

    }

    private void dgdDataDetail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }

    private void btnDel_Click(object sender, System.EventArgs e)
    {

      Gen_Act_Cmd(3);
    }

    private void btnCommit_Click(object sender, System.EventArgs e)
    {
      // コミット中表示
      stsBar.Text = "コミット中…";
      // DoEvents lets the status text paint before the commit, which may take some time.
      Application.DoEvents();
      Gen_Act_Cmd(4);
      // The success message appears only if the commit did not set ErrorFlg, which an error and
      // the primary-key warning set.
      if (!ErrorFlg)
      {
        // コミット完了表示
        stsBar.Text = "コミットしました。";
        MessageBox.Show("コミットしました。", "処理成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void dgdDataDetail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    private void dgdDataDetail_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
    }

    private void dgdDataDetail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }

    private void mnuF5_Click(object sender, System.EventArgs e)
  {
    // mnuF5 carries the F5 shortcut, and choosing it requeries exactly like the run button.
    Gen_Act_Cmd(2);
  }

    private void btnCopy_Click(object sender, System.EventArgs e)
    {

      // Stores the selected grid rows, or the current row, for a later paste.
      Gen_Act_Cmd(5);
    }

    private void btnPaste_Click(object sender, System.EventArgs e)
    {

      // Pastes stored rows first; only when none are stored is the clipboard read.
      Gen_Act_Cmd(6);
    }

    private void GetDataFromDataGrid(object objData)
    {
      //クリップボードからコピーされてくる
      //タブ、改行記号分割する配列
      ArrayList objArrayList = new ArrayList();
      // Splitting on all three characters turns each CRLF into an empty token between rows.
      char[] separators = { '\t', '\r', '\n' };
      // Tabs, CR and LF are all treated as separators. Each table row takes exactly Columns.Count
      // tokens from the array, because the inner loop advances i. "(NULL)" and empty tokens become
      // DBNull. Line breaks after the last row are cut, so they add no tokens.
      string[] strArrayRow = objData.ToString().TrimEnd('\r', '\n').Split(separators);
      //行数格納変数
      for (int i = 0; i < strArrayRow.Length; i++)
      {
        //rowに格納
        for (int k = 0; k < ListTableData.Tables[0].Columns.Count; k++)
        {
          if ((strArrayRow[i] == "(NULL)") || (strArrayRow[i] == ""))
          {
            objArrayList.Add(System.DBNull.Value);
          }
          else
          {
            objArrayList.Add(strArrayRow[i]);
          }
          i = i + 1;
        }

        // Example with two columns: "a\tb\r\nc\t(NULL)" splits into a, b, empty, c, (NULL). The
        // first row takes a and b, the outer loop's own increment steps over the empty token, and
        // the second row gets c and DBNull.
        ListTableData.Tables[0].Rows.Add(objArrayList.ToArray());

        objArrayList = new ArrayList();
      }
    }

    private void GetDataFromExcel_New(object objData)
    {
      //ExcelからコピーしてClipboardに入っているデータを使用する為の処理
      //Clipboardからのデータは改行記号は最終行に必ず1つのみ入ってくる
      //Clipboardからのデータはタブが最終列にも1ついれられていて入ってくる。
      //また、改行は入れられていない

      //タブ、改行記号分割する配列
      ArrayList objArrayList = new ArrayList();
      char[] separators = { '\t' };	//改行は考えない。
      string[] strArrayRow;
      // Each clipboard line becomes one table row. Cells beyond the table's column count are
      // dropped, and missing cells become DBNull. "(NULL)" and empty cells also become DBNull.
      StringReader objExcelDatasSR = new StringReader(objData.ToString());
      // ReadLine returns null after the last line, so a final line break ends the loop without
      // adding an empty row.
      string strLine = objExcelDatasSR.ReadLine();
      int intCol = 0;
      while (strLine != null)
      {
        strArrayRow = strLine.Split(separators);

        //クリップボードからコピーされてくる表（の１行）から、
        //テーブルの'１行（列数分）'にコピーしていくためのループ、
        //表：23列　テーブル：19列　の場合、残りの(４列分。24-20=)を切ることになる。
        for (intCol = 0; intCol < ListTableData.Tables[0].Columns.Count; intCol++)
        {
          // Example with a three-column table: the line "a\t\tb\tz" gives a, DBNull, b, and z is
          // dropped; the line "a" gives a, DBNull, DBNull.
          if (intCol < strArrayRow.Length)
          {
            if ((strArrayRow[intCol] == "(NULL)") || (strArrayRow[intCol] == ""))
            {
              objArrayList.Add(System.DBNull.Value);
            }
            else
            {
              objArrayList.Add(strArrayRow[intCol]);
            }
          }
          else
          {
            //クリップボードに該当列がない場合。
            //例）表：18列　テーブル：23列　の場合、テーブルの残りの(２列分。23-20=)になにかする
            objArrayList.Add(System.DBNull.Value);
          }
        }

        // Text values are converted to the column types as the row is added. A value that cannot
        // be converted throws, and Gen_Act_Cmd's handler reports it and requeries.
        ListTableData.Tables[0].Rows.Add(objArrayList.ToArray());

        objArrayList = new ArrayList();
        strLine = objExcelDatasSR.ReadLine();
      }
    }

    private void lsvDetail_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      // ソートする列によって、ソート方法を変更する
      mobjListViewItemComparer.Column = e.Column;

      // The comparer is given the clicked column before sorting; the sort order comes from the
      // comparer.
      lsvDetail.Sort();

    }

    private void btnColumnNameCopy_Click(object sender, System.EventArgs e)
    {
      // The full copy runs only when IsDataSetNull reports false for ListColumnsData. The copy
      // itself reads ListTableData and the grid.
      if (!com.drarono.util.DBUtil.IsDataSetNull(ListColumnsData))
      {
        CopyColumnAndData(true);
        stsBar.Text = "全列名付きでデータをクリップボードにコピーしました、Excelファイルに貼り付けてください。";
      }
      else
      {
        stsBar.Text = "データオブジェクトがNULLです。";
      }
    }

    private void btnCopyColumnAndData_Click(object sender, System.EventArgs e)
    {
      // A new dialog is created on each click and filled from the choices this form has stored.
      frmTableColumnsSelect frmTableColumnsSelect = new frmTableColumnsSelect();

      frmTableColumnsSelect.ShowColumnNames = this.ColumnNames;
      frmTableColumnsSelect.CheckedColumnNames = this.CheckedColumnNames;
      frmTableColumnsSelect.IsColumnNameCopy = this.IsColumnNameCopy;
      frmTableColumnsSelect.IsDataContentCopy = this.IsDataContentCopy;

      frmTableColumnsSelect.ShowDialog();
      if (frmTableColumnsSelect.OKFlg)
      {
        this.IsColumnNameCopy = frmTableColumnsSelect.IsColumnNameCopy;
        this.IsDataContentCopy = frmTableColumnsSelect.IsDataContentCopy;

        // The dialog's choices are kept only when it closes with OK, so they are shown again the
        // next time it opens.
        this.CheckedColumnNames = frmTableColumnsSelect.CheckedColumnNames;

        CopyColumnAndData(false);
        stsBar.Text = "選択された内容をクリップボードにコピーしました、Excelファイルに貼り付けてください。";
      }
    }

    // データのクリップボードへのコピー
    protected void CopyColumnAndData(bool IsAllCopy)
    {
      //Clipboardにコピーする
      StringBuilder Html1GeneratingBuilder = new StringBuilder();
      // Builds one HTML table for pasting into a spreadsheet: an optional header row, then body
      // rows from the selected grid rows, or from every grid row when none is selected. IsAllCopy
      // forces all columns, the header and the body. Otherwise IsColumnNameCopy, IsDataContentCopy
      // and CheckedColumnNames decide what is written.
      StringBuilder HtmlHeadingBuilder = new StringBuilder();
      string columnName = "";

      // The fragment markers wrap the whole document. The offsets computed below depend on the
      // exact lengths of these markers.
      Html1GeneratingBuilder.Append("<!--StartFragment-->" + "<HTML>" + "\r\n");

      Html1GeneratingBuilder.Append("<HEAD>" + "\r\n");
      Html1GeneratingBuilder.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html;charset=UTF-8\">" + "\r\n");
      Html1GeneratingBuilder.Append("<TITLE></TITLE>" + "\r\n");
      Html1GeneratingBuilder.Append("</HEAD>" + "\r\n");

      Html1GeneratingBuilder.Append("<BODY>" + "\r\n");

      Html1GeneratingBuilder.Append("<TABLE BORDER=1 BGCOLOR='" + GVals.EXCELOUTFORMATTABLEBGCOLOR + "' CELLSPACING=0>" + "\r\n");

      //Excelの項目名を生成する
      Html1GeneratingBuilder.Append("\r\n");

      //Thead部分の生成

      if (IsAllCopy || IsColumnNameCopy)
      {
        Html1GeneratingBuilder.Append("<THEAD>" + "\r\n");
        Html1GeneratingBuilder.Append("<TR>" + "\r\n");
        for (int intCol = 0; intCol < ListTableData.Tables[0].Columns.Count; intCol++)
        {
          columnName = ListTableData.Tables[0].Columns[intCol].ColumnName;
          // For a full copy, every column is written. Otherwise only the columns whose names are
          // keys in CheckedColumnNames are written. Header cells and body cells apply the same
          // test, so their columns stay aligned.
          if (IsAllCopy)
          {
            Html1GeneratingBuilder.Append("<TD BGCOLOR='" + GVals.EXCELOUTFORMATHEADERBGCOLOR + "' BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "' ALIGN=CENTER><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATHEADERCOLOR + "'>" + columnName + "</FONT></TD>" + "\r\n");
          }
          else
          {
            if (this.CheckedColumnNames.ContainsKey(columnName))
            {
              Html1GeneratingBuilder.Append("<TD BGCOLOR='" + GVals.EXCELOUTFORMATHEADERBGCOLOR + "' BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "' ALIGN=CENTER><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATHEADERCOLOR + "'>" + columnName + "</FONT></TD>" + "\r\n");
            }
          }
        }

        Html1GeneratingBuilder.Append("</TR>" + "\r\n");
        Html1GeneratingBuilder.Append("</THEAD>" + "\r\n");
        Html1GeneratingBuilder.Append("\r\n");
      }

      //Tbody部分の生成

      if (IsAllCopy || IsDataContentCopy)
      {
        Html1GeneratingBuilder.Append("<TBODY>" + "\r\n");


        // Body rows are counted and read through the grid's DefaultView, so they appear in the
        // grid's current order.
        int rowCount = this.dgdDataDetail.BindingContext[dgdDataDetail.DataSource, this.dgdDataDetail.DataMember].Count;
        string strValue = "";
        bool blnSelectFlg = false;
        for (int intRow = 0; intRow < rowCount; intRow++)
        {
          if (this.dgdDataDetail.IsSelected(intRow))
          {
            blnSelectFlg = true;
            Html1GeneratingBuilder.Append("<TR VALIGN=TOP>" + "\r\n");
            for (int intCol = 0; intCol < ListTableData.Tables[0].DefaultView[intRow].Row.ItemArray.Length; intCol++)
            {
              // HtmlEncode keeps characters such as < and & in values from being read as markup. A
              // DBNull value becomes an empty cell because its ToString is empty.
              strValue = System.Web.HttpUtility.HtmlEncode(ListTableData.Tables[0].DefaultView[intRow].Row.ItemArray[intCol].ToString());
              // A string value with a leading zero gets a trailing non-breaking space so that a
              // spreadsheet keeps it as text. For example, "007" is not turned into 7.
              if (ListTableData.Tables[0].Columns[intCol].DataType.Name == "String" && strValue.Trim().StartsWith("0"))
              {
                strValue = strValue + "&nbsp;";
              }
              if (IsAllCopy)
              {
                Html1GeneratingBuilder.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strValue + "</FONT></TD>" + "\r\n");
              }
              else
              {
                columnName = ListTableData.Tables[0].Columns[intCol].ColumnName;
                if (this.CheckedColumnNames.ContainsKey(columnName))
                {
                  Html1GeneratingBuilder.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strValue + "</FONT></TD>" + "\r\n");
                }
              }

            }
            Html1GeneratingBuilder.Append("</TR>" + "\r\n");
          }
        }
        // When no grid row is selected, every row in the grid is copied instead.
        if (!blnSelectFlg)
        {
          for (int intRow = 0; intRow < rowCount; intRow++)
          {
            Html1GeneratingBuilder.Append("<TR VALIGN=TOP>" + "\r\n");
            for (int intCol = 0; intCol < ListTableData.Tables[0].DefaultView[intRow].Row.ItemArray.Length; intCol++)
            {
              strValue = System.Web.HttpUtility.HtmlEncode(ListTableData.Tables[0].DefaultView[intRow].Row.ItemArray[intCol].ToString());
              if (ListTableData.Tables[0].Columns[intCol].DataType.Name == "String" && strValue.Trim().StartsWith("0"))
              {
                strValue = strValue + "&nbsp;";
              }
              if (IsAllCopy)
              {
                Html1GeneratingBuilder.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strValue + "</FONT></TD>" + "\r\n");
              }
              else
              {
                columnName = ListTableData.Tables[0].Columns[intCol].ColumnName;
                if (this.CheckedColumnNames.ContainsKey(columnName))
                {
                  Html1GeneratingBuilder.Append("<TD BORDERCOLOR='" + GVals.EXCELOUTFORMATBORDERCOLOR + "'><FONT SIZE=1 FACE=\"MS UI Gothic\" COLOR='" + GVals.EXCELOUTFORMATTABLECOLOR + "'>" + strValue + "</FONT></TD>" + "\r\n");
                }
              }

            }
            Html1GeneratingBuilder.Append("</TR>" + "\r\n");
          }
        }
        Html1GeneratingBuilder.Append("</TBODY>" + "\r\n");
      }

      Html1GeneratingBuilder.Append("<TFOOT></TFOOT>" + "\r\n");
      Html1GeneratingBuilder.Append("</TABLE>" + "\r\n");
      Html1GeneratingBuilder.Append("\r\n");
      Html1GeneratingBuilder.Append("</BODY>" + "\r\n");
      Html1GeneratingBuilder.Append("</HTML>" + "<!--EndFragment-->" + "\r\n");

      //--------------------------------------
      // クリップボードの形式に合わせる
      //--------------------------------------
      // 変数定義・初期化
      int intStartData = 0;
      int intLength = 0;
      int intHtmlStart = 0;
      int intHtmlEnd = 0;
      int intNumberSize = 0;
      string tmpStartData = "";
      string tmpLength = "";
      string tmpHtmlStart = "";
      string tmpHtmlEnd = "";

      // Offsets are measured in bytes of the HTML text, not in characters, so a non-ASCII column
      // name or value counts by its encoded size.
      intLength = com.drarono.util.StringUtil.getByteCount(Html1GeneratingBuilder.ToString());

      // The extra leading "0" makes the number width one digit wider than an eight-digit length,
      // so it is 9 while the HTML is shorter than 100000000 bytes. All four header numbers are
      // padded to this width, so the header's byte size does not depend on their values.
      tmpLength = "0" + Convert.ToString(intLength).PadLeft(8, '0');
      intNumberSize = tmpLength.Length;

      //Header部分の生成
      HtmlHeadingBuilder.Append("Version:1.0" + "\r\n");
      HtmlHeadingBuilder.Append("StartHTML:\r\n");
      HtmlHeadingBuilder.Append("EndHTML:" + "\r\n");
      HtmlHeadingBuilder.Append("StartFragment:\r\n");
      HtmlHeadingBuilder.Append("EndFragment:\r\n");
      // The offsets are byte counts of the clipboard HTML header before and after the fields are
      // filled in. With the numbers left out, the five header lines take 13+12+10+16+14 = 65
      // bytes. Each of the four numbers is then written with exactly intNumberSize digits, so
      // StartHTML = 65 + 9*4 = 101 when the HTML is under 100000000 bytes.
      intStartData = com.drarono.util.StringUtil.getByteCount(HtmlHeadingBuilder.ToString()) + (intNumberSize * 4);

      // The fragment starts just after the 20-byte "<!--StartFragment-->" marker. With the
      // 101-byte header this gives StartFragment = 121.
      intHtmlStart = intStartData + 20; //20 ==  <!--StartFragment-->の長さ
      // Example: 2000 bytes of HTML with a 101-byte header gives EndFragment = 101 + 2000 - 18 =
      // 2083 and EndHTML = 2101.
      intHtmlEnd = intStartData + intLength - 18; //18 ==  <!--EndFragment-->の長さ
      // From here on intLength holds the EndHTML offset: the header's size plus the size of the
      // HTML.
      intLength = intStartData + intLength;

      tmpStartData = Convert.ToString(intStartData).PadLeft(intNumberSize, '0');
      tmpLength = Convert.ToString(intLength).PadLeft(intNumberSize, '0');
      tmpHtmlStart = Convert.ToString(intHtmlStart).PadLeft(intNumberSize, '0');
      tmpHtmlEnd = Convert.ToString(intHtmlEnd).PadLeft(intNumberSize, '0');

      // The header is rebuilt with the same labels and line breaks as the measuring pass. Changing
      // any label in only one of the two builders shifts every offset.
      HtmlHeadingBuilder = new StringBuilder();
      HtmlHeadingBuilder.Append("Version:1.0" + "\r\n");
      HtmlHeadingBuilder.Append("StartHTML:" + tmpStartData + "\r\n");
      HtmlHeadingBuilder.Append("EndHTML:" + tmpLength + "\r\n");
      HtmlHeadingBuilder.Append("StartFragment:" + tmpHtmlStart + "\r\n");
      HtmlHeadingBuilder.Append("EndFragment:" + tmpHtmlEnd + "\r\n");

      // Passing false as the second argument leaves the data on the clipboard only while this
      // application is running.
      Clipboard.SetDataObject(new DataObject(DataFormats.Html, HtmlHeadingBuilder.ToString() + Html1GeneratingBuilder.ToString()), false);

    }

  }
}
