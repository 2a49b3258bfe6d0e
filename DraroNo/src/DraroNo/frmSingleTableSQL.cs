/*
 * Runs a modal dialog that builds one SELECT, DELETE, UPDATE or INSERT statement for a single
 * table and hands it back through GVals.SingleSQL. The table combo, the arrow buttons, the build
 * button, the sort checkbox and the filter button all route into Gen_Act_Cmd with a command
 * number. Command 3 reloads the column metadata into mobjTableItems and mobjLengthCTableItem and
 * resets every list pair, and command 2 later reads those lists and that metadata. The visible tab
 * sets intSQLFlg, which picks the statement type at build time. For each condition or value
 * column, GetDefaultValue picks a placeholder literal from the column's type, pads it, and lets
 * GetComment append an optional aligned comment with the column's details.
 */
namespace DraroNo
{
	/// <summary>
	/// 単一テーブルのSQL文の生成
	/// </summary>
	internal class frmSingleTableSQL : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbTables;
		private System.Windows.Forms.RadioButton rdoSelect;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.RadioButton rdoINSERT;
		private System.Windows.Forms.RadioButton rdoDELETE;
		private System.Windows.Forms.RadioButton rdoUPDATE;
		/// <summary>
		/// Each tab pairs a left list of columns not yet chosen with a right list of chosen ones.
		/// The SELECT and UPDATE tabs have a second, lower pair for WHERE conditions.
		/// </summary>
		private System.Windows.Forms.ListBox lstSelectSrc;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstSelectDes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabControl tabSQL;
		private System.Windows.Forms.TabPage tabSelect;
		private System.Windows.Forms.TabPage tabDelete;
		private System.Windows.Forms.TabPage tabUpdate;
		private System.Windows.Forms.TabPage tabInsert;
		private System.Windows.Forms.ListBox lstSelectDesDown;
		private System.Windows.Forms.ListBox lstSelectSrcDown;
		private System.Windows.Forms.Button cmdSelectToRight;
		private System.Windows.Forms.Button cmdSelectToLeft;
		private System.Windows.Forms.Button cmdSelectToRightAll;
		private System.Windows.Forms.Button cmdSelectToLeftAll;
		private System.Windows.Forms.Button cmdSelectToRightDown;
		private System.Windows.Forms.Button cmdSelectToLeftAllDown;
		private System.Windows.Forms.Button cmdSelectToRightAllDown;
		private System.Windows.Forms.Button cmdSelectToLeftDown;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstDeleteTo;
		private System.Windows.Forms.ListBox lstDeleteFrom;
		private System.Windows.Forms.Button btnDeleteAllToLeft;
		private System.Windows.Forms.Button btnDeleteAllToRight;
		private System.Windows.Forms.Button btnDeleteToLeft;
		private System.Windows.Forms.Button btnDeleteToRight;
		private System.Windows.Forms.Button btnInsertAllToLeft;
		private System.Windows.Forms.Button btnInsertAllToRight;
		private System.Windows.Forms.Button btnInsertToLeft;
		private System.Windows.Forms.Button btnInsertToRight;
		private System.Windows.Forms.ListBox lstInsertTo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lstInsertFrom;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox lstUpdateToDown;
		private System.Windows.Forms.ListBox lstUpdateFromDown;
		private System.Windows.Forms.Button btnUpdateAllToLeft;
		private System.Windows.Forms.Button btnUpdateAllToRight;
		private System.Windows.Forms.Button btnUpdateToLeft;
		private System.Windows.Forms.Button btnUpdateToRight;
		private System.Windows.Forms.ListBox lstUpdateTo;
		private System.Windows.Forms.ListBox lstUpdateFrom;
		private System.Windows.Forms.Button btnUpdateToLeftDown;
		private System.Windows.Forms.Button btnUpdateToRightDown;
		private System.Windows.Forms.Button btnUpdateAllToLeftDown;
		private System.Windows.Forms.Button btnUpdateAllToRightDown;
		private System.Windows.Forms.CheckBox chkASC;
		private System.Windows.Forms.CheckBox chkComment;
		private System.Windows.Forms.Button btnTF;
		/// <summary>
		/// Holds the full list of table names read in command 1. Command 28 rebuilds the combo from
		/// it, so the combo can be filtered while this list keeps every name.
		/// </summary>
		private System.Collections.ArrayList mobjTableNames;
		
		/// <summary>
		/// Dispose checks this for null before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Statement type for command 2: 1 is SELECT, 2 is DELETE, 3 is UPDATE and 4 is INSERT. It
		/// starts at 1 to match the SELECT tab, which is selected first.
		/// </summary>
		private int intSQLFlg = 1;
		
		/// <summary>
		/// データ型と分類番号の対応表
		/// </summary>
		private static System.Collections.Hashtable mobjDataTypeIndex;
		
		/// <summary>
		/// テーブル項目テーブル
		/// </summary>
		protected System.Collections.Hashtable mobjTableItems = new System.Collections.Hashtable();
		/// <summary>
		/// 各項目の長さの最大値
		/// </summary>
		protected CTableItem mobjLengthCTableItem = new CTableItem();
		/// <summary>
		/// システム時間
		/// </summary>
		protected System.DateTime mobjDateTime = System.DateTime.Now;
		
		/// <summary>
		/// テーブルフィルター
		/// </summary>
		private string mstrTableFilter = "";
		/// <summary>
		/// 文字列表示タイプ
		/// </summary>
		private int mintFilterType = 0;
		
		/// <summary>
		/// 単一テーブルのSQL文の生成
		/// </summary>
		public frmSingleTableSQL()
		{
			// Creates the controls and wires their events. Loading the data waits for the Load
			// event, which runs command 1.
			InitializeComponent();
		}
		
		/// <summary>
		/// リソースの後処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		
		
		/// <summary>
		/// デザイナ サポートに必要です ｡このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSingleTableSQL));
			this.label1 = new System.Windows.Forms.Label();
			this.cmbTables = new System.Windows.Forms.ComboBox();
			this.rdoSelect = new System.Windows.Forms.RadioButton();
			this.rdoINSERT = new System.Windows.Forms.RadioButton();
			this.rdoDELETE = new System.Windows.Forms.RadioButton();
			this.rdoUPDATE = new System.Windows.Forms.RadioButton();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tabSQL = new System.Windows.Forms.TabControl();
			this.tabSelect = new System.Windows.Forms.TabPage();
			this.cmdSelectToLeftAllDown = new System.Windows.Forms.Button();
			this.cmdSelectToRightAllDown = new System.Windows.Forms.Button();
			this.cmdSelectToLeftDown = new System.Windows.Forms.Button();
			this.cmdSelectToRightDown = new System.Windows.Forms.Button();
			this.lstSelectDesDown = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstSelectSrcDown = new System.Windows.Forms.ListBox();
			this.cmdSelectToLeftAll = new System.Windows.Forms.Button();
			this.cmdSelectToRightAll = new System.Windows.Forms.Button();
			this.cmdSelectToLeft = new System.Windows.Forms.Button();
			this.cmdSelectToRight = new System.Windows.Forms.Button();
			this.lstSelectDes = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstSelectSrc = new System.Windows.Forms.ListBox();
			this.tabDelete = new System.Windows.Forms.TabPage();
			this.btnDeleteAllToLeft = new System.Windows.Forms.Button();
			this.btnDeleteAllToRight = new System.Windows.Forms.Button();
			this.btnDeleteToLeft = new System.Windows.Forms.Button();
			this.btnDeleteToRight = new System.Windows.Forms.Button();
			this.lstDeleteTo = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstDeleteFrom = new System.Windows.Forms.ListBox();
			this.tabUpdate = new System.Windows.Forms.TabPage();
			this.btnUpdateAllToLeftDown = new System.Windows.Forms.Button();
			this.btnUpdateAllToRightDown = new System.Windows.Forms.Button();
			this.btnUpdateToLeftDown = new System.Windows.Forms.Button();
			this.btnUpdateToRightDown = new System.Windows.Forms.Button();
			this.lstUpdateToDown = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstUpdateFromDown = new System.Windows.Forms.ListBox();
			this.btnUpdateAllToLeft = new System.Windows.Forms.Button();
			this.btnUpdateAllToRight = new System.Windows.Forms.Button();
			this.btnUpdateToLeft = new System.Windows.Forms.Button();
			this.btnUpdateToRight = new System.Windows.Forms.Button();
			this.lstUpdateTo = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstUpdateFrom = new System.Windows.Forms.ListBox();
			this.tabInsert = new System.Windows.Forms.TabPage();
			this.btnInsertAllToLeft = new System.Windows.Forms.Button();
			this.btnInsertAllToRight = new System.Windows.Forms.Button();
			this.btnInsertToLeft = new System.Windows.Forms.Button();
			this.btnInsertToRight = new System.Windows.Forms.Button();
			this.lstInsertTo = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstInsertFrom = new System.Windows.Forms.ListBox();
			this.chkASC = new System.Windows.Forms.CheckBox();
			this.chkComment = new System.Windows.Forms.CheckBox();
			this.btnTF = new System.Windows.Forms.Button();
			this.tabSQL.SuspendLayout();
			this.tabSelect.SuspendLayout();
			this.tabDelete.SuspendLayout();
			this.tabUpdate.SuspendLayout();
			this.tabInsert.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "テーブル：";
			// 
			// cmbTables
			// 
			this.cmbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTables.Location = new System.Drawing.Point(88, 8);
			this.cmbTables.Name = "cmbTables";
			this.cmbTables.Size = new System.Drawing.Size(300, 24);
			this.cmbTables.TabIndex = 2;
			this.cmbTables.SelectedIndexChanged += new System.EventHandler(this.cmbTables_SelectedIndexChanged);
			// 
			// rdoSelect
			// 
			this.rdoSelect.Checked = true;
			this.rdoSelect.Location = new System.Drawing.Point(472, 678);
			this.rdoSelect.Name = "rdoSelect";
			this.rdoSelect.TabIndex = 4;
			this.rdoSelect.TabStop = true;
			this.rdoSelect.Text = "SELECT";
			// 
			// rdoINSERT
			// 
			this.rdoINSERT.Location = new System.Drawing.Point(602, 712);
			this.rdoINSERT.Name = "rdoINSERT";
			this.rdoINSERT.TabIndex = 5;
			this.rdoINSERT.Text = "INSERT";
			// 
			// rdoDELETE
			// 
			this.rdoDELETE.Location = new System.Drawing.Point(602, 678);
			this.rdoDELETE.Name = "rdoDELETE";
			this.rdoDELETE.TabIndex = 6;
			this.rdoDELETE.Text = "DELETE";
			// 
			// rdoUPDATE
			// 
			this.rdoUPDATE.Location = new System.Drawing.Point(472, 712);
			this.rdoUPDATE.Name = "rdoUPDATE";
			this.rdoUPDATE.TabIndex = 7;
			this.rdoUPDATE.Text = "UPDATE";
			// 
			// cmdOK
			// 
			this.cmdOK.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.cmdOK.Location = new System.Drawing.Point(348, 534);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(98, 30);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "SQL作成";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// tabSQL
			// 
			this.tabSQL.Controls.Add(this.tabSelect);
			this.tabSQL.Controls.Add(this.tabDelete);
			this.tabSQL.Controls.Add(this.tabUpdate);
			this.tabSQL.Controls.Add(this.tabInsert);
			this.tabSQL.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.tabSQL.Location = new System.Drawing.Point(6, 44);
			this.tabSQL.Name = "tabSQL";
			this.tabSQL.SelectedIndex = 0;
			this.tabSQL.Size = new System.Drawing.Size(782, 484);
			this.tabSQL.TabIndex = 10;
			this.tabSQL.SelectedIndexChanged += new System.EventHandler(this.tabSQL_SelectedIndexChanged);
			// 
			// tabSelect
			// 
			this.tabSelect.Controls.Add(this.cmdSelectToLeftAllDown);
			this.tabSelect.Controls.Add(this.cmdSelectToRightAllDown);
			this.tabSelect.Controls.Add(this.cmdSelectToLeftDown);
			this.tabSelect.Controls.Add(this.cmdSelectToRightDown);
			this.tabSelect.Controls.Add(this.lstSelectDesDown);
			this.tabSelect.Controls.Add(this.label3);
			this.tabSelect.Controls.Add(this.lstSelectSrcDown);
			this.tabSelect.Controls.Add(this.cmdSelectToLeftAll);
			this.tabSelect.Controls.Add(this.cmdSelectToRightAll);
			this.tabSelect.Controls.Add(this.cmdSelectToLeft);
			this.tabSelect.Controls.Add(this.cmdSelectToRight);
			this.tabSelect.Controls.Add(this.lstSelectDes);
			this.tabSelect.Controls.Add(this.label2);
			this.tabSelect.Controls.Add(this.lstSelectSrc);
			this.tabSelect.Location = new System.Drawing.Point(4, 22);
			this.tabSelect.Name = "tabSelect";
			this.tabSelect.Size = new System.Drawing.Size(774, 458);
			this.tabSelect.TabIndex = 0;
			this.tabSelect.Text = "SELECT";
			// 
			// cmdSelectToLeftAllDown
			// 
			this.cmdSelectToLeftAllDown.Location = new System.Drawing.Point(410, 378);
			this.cmdSelectToLeftAllDown.Name = "cmdSelectToLeftAllDown";
			this.cmdSelectToLeftAllDown.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToLeftAllDown.TabIndex = 13;
			this.cmdSelectToLeftAllDown.Text = "<<";
			this.cmdSelectToLeftAllDown.Click += new System.EventHandler(this.cmdSelectToLeftAllDown_Click);
			// 
			// cmdSelectToRightAllDown
			// 
			this.cmdSelectToRightAllDown.Location = new System.Drawing.Point(410, 348);
			this.cmdSelectToRightAllDown.Name = "cmdSelectToRightAllDown";
			this.cmdSelectToRightAllDown.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToRightAllDown.TabIndex = 12;
			this.cmdSelectToRightAllDown.Text = ">>";
			this.cmdSelectToRightAllDown.Click += new System.EventHandler(this.cmdSelectToRightAllDown_Click);
			// 
			// cmdSelectToLeftDown
			// 
			this.cmdSelectToLeftDown.Location = new System.Drawing.Point(410, 318);
			this.cmdSelectToLeftDown.Name = "cmdSelectToLeftDown";
			this.cmdSelectToLeftDown.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToLeftDown.TabIndex = 11;
			this.cmdSelectToLeftDown.Text = "<";
			this.cmdSelectToLeftDown.Click += new System.EventHandler(this.cmdSelectToLeftDown_Click);
			// 
			// cmdSelectToRightDown
			// 
			this.cmdSelectToRightDown.Location = new System.Drawing.Point(410, 288);
			this.cmdSelectToRightDown.Name = "cmdSelectToRightDown";
			this.cmdSelectToRightDown.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToRightDown.TabIndex = 10;
			this.cmdSelectToRightDown.Text = ">";
			this.cmdSelectToRightDown.Click += new System.EventHandler(this.cmdSelectToRightDown_Click);
			// 
			// lstSelectDesDown
			// 
			this.lstSelectDesDown.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstSelectDesDown.HorizontalScrollbar = true;
			this.lstSelectDesDown.Location = new System.Drawing.Point(466, 236);
			this.lstSelectDesDown.Name = "lstSelectDesDown";
			this.lstSelectDesDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectDesDown.Size = new System.Drawing.Size(300, 212);
			this.lstSelectDesDown.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label3.Location = new System.Drawing.Point(4, 242);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 18);
			this.label3.TabIndex = 8;
			this.label3.Text = "条件フィールド：";
			// 
			// lstSelectSrcDown
			// 
			this.lstSelectSrcDown.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstSelectSrcDown.HorizontalScrollbar = true;
			this.lstSelectSrcDown.Location = new System.Drawing.Point(104, 236);
			this.lstSelectSrcDown.Name = "lstSelectSrcDown";
			this.lstSelectSrcDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectSrcDown.Size = new System.Drawing.Size(300, 212);
			this.lstSelectSrcDown.TabIndex = 7;
			// 
			// cmdSelectToLeftAll
			// 
			this.cmdSelectToLeftAll.Location = new System.Drawing.Point(410, 150);
			this.cmdSelectToLeftAll.Name = "cmdSelectToLeftAll";
			this.cmdSelectToLeftAll.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToLeftAll.TabIndex = 6;
			this.cmdSelectToLeftAll.Text = "<<";
			this.cmdSelectToLeftAll.Click += new System.EventHandler(this.cmdSelectToLeftAll_Click);
			// 
			// cmdSelectToRightAll
			// 
			this.cmdSelectToRightAll.Location = new System.Drawing.Point(410, 120);
			this.cmdSelectToRightAll.Name = "cmdSelectToRightAll";
			this.cmdSelectToRightAll.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToRightAll.TabIndex = 5;
			this.cmdSelectToRightAll.Text = ">>";
			this.cmdSelectToRightAll.Click += new System.EventHandler(this.cmdSelectToRightAll_Click);
			// 
			// cmdSelectToLeft
			// 
			this.cmdSelectToLeft.Location = new System.Drawing.Point(410, 90);
			this.cmdSelectToLeft.Name = "cmdSelectToLeft";
			this.cmdSelectToLeft.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToLeft.TabIndex = 4;
			this.cmdSelectToLeft.Text = "<";
			this.cmdSelectToLeft.Click += new System.EventHandler(this.cmdSelectToLeft_Click);
			// 
			// cmdSelectToRight
			// 
			this.cmdSelectToRight.Location = new System.Drawing.Point(410, 60);
			this.cmdSelectToRight.Name = "cmdSelectToRight";
			this.cmdSelectToRight.Size = new System.Drawing.Size(50, 23);
			this.cmdSelectToRight.TabIndex = 3;
			this.cmdSelectToRight.Text = ">";
			this.cmdSelectToRight.Click += new System.EventHandler(this.cmdSelectToRight_Click);
			// 
			// lstSelectDes
			// 
			this.lstSelectDes.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstSelectDes.HorizontalScrollbar = true;
			this.lstSelectDes.Location = new System.Drawing.Point(466, 12);
			this.lstSelectDes.Name = "lstSelectDes";
			this.lstSelectDes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectDes.Size = new System.Drawing.Size(300, 212);
			this.lstSelectDes.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(4, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "選択フィールド：";
			// 
			// lstSelectSrc
			// 
			this.lstSelectSrc.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstSelectSrc.HorizontalScrollbar = true;
			this.lstSelectSrc.Location = new System.Drawing.Point(104, 12);
			this.lstSelectSrc.Name = "lstSelectSrc";
			this.lstSelectSrc.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectSrc.Size = new System.Drawing.Size(300, 212);
			this.lstSelectSrc.TabIndex = 0;
			// 
			// tabDelete
			// 
			this.tabDelete.Controls.Add(this.btnDeleteAllToLeft);
			this.tabDelete.Controls.Add(this.btnDeleteAllToRight);
			this.tabDelete.Controls.Add(this.btnDeleteToLeft);
			this.tabDelete.Controls.Add(this.btnDeleteToRight);
			this.tabDelete.Controls.Add(this.lstDeleteTo);
			this.tabDelete.Controls.Add(this.label4);
			this.tabDelete.Controls.Add(this.lstDeleteFrom);
			this.tabDelete.Location = new System.Drawing.Point(4, 22);
			this.tabDelete.Name = "tabDelete";
			this.tabDelete.Size = new System.Drawing.Size(774, 458);
			this.tabDelete.TabIndex = 1;
			this.tabDelete.Text = "DELETE";
			// 
			// btnDeleteAllToLeft
			// 
			this.btnDeleteAllToLeft.Location = new System.Drawing.Point(410, 258);
			this.btnDeleteAllToLeft.Name = "btnDeleteAllToLeft";
			this.btnDeleteAllToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnDeleteAllToLeft.TabIndex = 20;
			this.btnDeleteAllToLeft.Text = "<<";
			this.btnDeleteAllToLeft.Click += new System.EventHandler(this.btnDeleteAllToLeft_Click);
			// 
			// btnDeleteAllToRight
			// 
			this.btnDeleteAllToRight.Location = new System.Drawing.Point(410, 212);
			this.btnDeleteAllToRight.Name = "btnDeleteAllToRight";
			this.btnDeleteAllToRight.Size = new System.Drawing.Size(50, 23);
			this.btnDeleteAllToRight.TabIndex = 19;
			this.btnDeleteAllToRight.Text = ">>";
			this.btnDeleteAllToRight.Click += new System.EventHandler(this.btnDeleteAllToRight_Click);
			// 
			// btnDeleteToLeft
			// 
			this.btnDeleteToLeft.Location = new System.Drawing.Point(410, 166);
			this.btnDeleteToLeft.Name = "btnDeleteToLeft";
			this.btnDeleteToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnDeleteToLeft.TabIndex = 18;
			this.btnDeleteToLeft.Text = "<";
			this.btnDeleteToLeft.Click += new System.EventHandler(this.btnDeleteToLeft_Click);
			// 
			// btnDeleteToRight
			// 
			this.btnDeleteToRight.Location = new System.Drawing.Point(410, 120);
			this.btnDeleteToRight.Name = "btnDeleteToRight";
			this.btnDeleteToRight.Size = new System.Drawing.Size(50, 23);
			this.btnDeleteToRight.TabIndex = 17;
			this.btnDeleteToRight.Text = ">";
			this.btnDeleteToRight.Click += new System.EventHandler(this.btnDeleteToRight_Click);
			// 
			// lstDeleteTo
			// 
			this.lstDeleteTo.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstDeleteTo.HorizontalScrollbar = true;
			this.lstDeleteTo.Location = new System.Drawing.Point(465, 12);
			this.lstDeleteTo.Name = "lstDeleteTo";
			this.lstDeleteTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstDeleteTo.Size = new System.Drawing.Size(300, 433);
			this.lstDeleteTo.TabIndex = 16;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(4, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(97, 18);
			this.label4.TabIndex = 15;
			this.label4.Text = "条件フィールド：";
			// 
			// lstDeleteFrom
			// 
			this.lstDeleteFrom.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstDeleteFrom.HorizontalScrollbar = true;
			this.lstDeleteFrom.Location = new System.Drawing.Point(104, 12);
			this.lstDeleteFrom.Name = "lstDeleteFrom";
			this.lstDeleteFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstDeleteFrom.Size = new System.Drawing.Size(300, 433);
			this.lstDeleteFrom.TabIndex = 14;
			this.lstDeleteFrom.SelectedIndexChanged += new System.EventHandler(this.lstDeleteFrom_SelectedIndexChanged);
			// 
			// tabUpdate
			// 
			this.tabUpdate.Controls.Add(this.btnUpdateAllToLeftDown);
			this.tabUpdate.Controls.Add(this.btnUpdateAllToRightDown);
			this.tabUpdate.Controls.Add(this.btnUpdateToLeftDown);
			this.tabUpdate.Controls.Add(this.btnUpdateToRightDown);
			this.tabUpdate.Controls.Add(this.lstUpdateToDown);
			this.tabUpdate.Controls.Add(this.label6);
			this.tabUpdate.Controls.Add(this.lstUpdateFromDown);
			this.tabUpdate.Controls.Add(this.btnUpdateAllToLeft);
			this.tabUpdate.Controls.Add(this.btnUpdateAllToRight);
			this.tabUpdate.Controls.Add(this.btnUpdateToLeft);
			this.tabUpdate.Controls.Add(this.btnUpdateToRight);
			this.tabUpdate.Controls.Add(this.lstUpdateTo);
			this.tabUpdate.Controls.Add(this.label7);
			this.tabUpdate.Controls.Add(this.lstUpdateFrom);
			this.tabUpdate.Location = new System.Drawing.Point(4, 22);
			this.tabUpdate.Name = "tabUpdate";
			this.tabUpdate.Size = new System.Drawing.Size(774, 458);
			this.tabUpdate.TabIndex = 2;
			this.tabUpdate.Text = "UPDATE";
			// 
			// btnUpdateAllToLeftDown
			// 
			this.btnUpdateAllToLeftDown.Location = new System.Drawing.Point(410, 378);
			this.btnUpdateAllToLeftDown.Name = "btnUpdateAllToLeftDown";
			this.btnUpdateAllToLeftDown.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateAllToLeftDown.TabIndex = 27;
			this.btnUpdateAllToLeftDown.Text = "<<";
			this.btnUpdateAllToLeftDown.Click += new System.EventHandler(this.btnUpdateAllToLeftDown_Click);
			// 
			// btnUpdateAllToRightDown
			// 
			this.btnUpdateAllToRightDown.Location = new System.Drawing.Point(410, 348);
			this.btnUpdateAllToRightDown.Name = "btnUpdateAllToRightDown";
			this.btnUpdateAllToRightDown.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateAllToRightDown.TabIndex = 26;
			this.btnUpdateAllToRightDown.Text = ">>";
			this.btnUpdateAllToRightDown.Click += new System.EventHandler(this.btnUpdateAllToRightDown_Click);
			// 
			// btnUpdateToLeftDown
			// 
			this.btnUpdateToLeftDown.Location = new System.Drawing.Point(410, 318);
			this.btnUpdateToLeftDown.Name = "btnUpdateToLeftDown";
			this.btnUpdateToLeftDown.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateToLeftDown.TabIndex = 25;
			this.btnUpdateToLeftDown.Text = "<";
			this.btnUpdateToLeftDown.Click += new System.EventHandler(this.btnUpdateToLeftDown_Click);
			// 
			// btnUpdateToRightDown
			// 
			this.btnUpdateToRightDown.Location = new System.Drawing.Point(410, 288);
			this.btnUpdateToRightDown.Name = "btnUpdateToRightDown";
			this.btnUpdateToRightDown.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateToRightDown.TabIndex = 24;
			this.btnUpdateToRightDown.Text = ">";
			this.btnUpdateToRightDown.Click += new System.EventHandler(this.btnUpdateToRightDown_Click);
			// 
			// lstUpdateToDown
			// 
			this.lstUpdateToDown.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstUpdateToDown.HorizontalScrollbar = true;
			this.lstUpdateToDown.Location = new System.Drawing.Point(466, 236);
			this.lstUpdateToDown.Name = "lstUpdateToDown";
			this.lstUpdateToDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUpdateToDown.Size = new System.Drawing.Size(300, 212);
			this.lstUpdateToDown.TabIndex = 23;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label6.Location = new System.Drawing.Point(4, 242);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(97, 18);
			this.label6.TabIndex = 22;
			this.label6.Text = "条件フィールド：";
			// 
			// lstUpdateFromDown
			// 
			this.lstUpdateFromDown.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstUpdateFromDown.HorizontalScrollbar = true;
			this.lstUpdateFromDown.Location = new System.Drawing.Point(104, 236);
			this.lstUpdateFromDown.Name = "lstUpdateFromDown";
			this.lstUpdateFromDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUpdateFromDown.Size = new System.Drawing.Size(300, 212);
			this.lstUpdateFromDown.TabIndex = 21;
			// 
			// btnUpdateAllToLeft
			// 
			this.btnUpdateAllToLeft.Location = new System.Drawing.Point(410, 150);
			this.btnUpdateAllToLeft.Name = "btnUpdateAllToLeft";
			this.btnUpdateAllToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateAllToLeft.TabIndex = 20;
			this.btnUpdateAllToLeft.Text = "<<";
			this.btnUpdateAllToLeft.Click += new System.EventHandler(this.btnUpdateAllToLeft_Click);
			// 
			// btnUpdateAllToRight
			// 
			this.btnUpdateAllToRight.Location = new System.Drawing.Point(410, 120);
			this.btnUpdateAllToRight.Name = "btnUpdateAllToRight";
			this.btnUpdateAllToRight.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateAllToRight.TabIndex = 19;
			this.btnUpdateAllToRight.Text = ">>";
			this.btnUpdateAllToRight.Click += new System.EventHandler(this.btnUpdateAllToRight_Click);
			// 
			// btnUpdateToLeft
			// 
			this.btnUpdateToLeft.Location = new System.Drawing.Point(410, 90);
			this.btnUpdateToLeft.Name = "btnUpdateToLeft";
			this.btnUpdateToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateToLeft.TabIndex = 18;
			this.btnUpdateToLeft.Text = "<";
			this.btnUpdateToLeft.Click += new System.EventHandler(this.btnUpdateToLeft_Click);
			// 
			// btnUpdateToRight
			// 
			this.btnUpdateToRight.Location = new System.Drawing.Point(410, 60);
			this.btnUpdateToRight.Name = "btnUpdateToRight";
			this.btnUpdateToRight.Size = new System.Drawing.Size(50, 23);
			this.btnUpdateToRight.TabIndex = 17;
			this.btnUpdateToRight.Text = ">";
			this.btnUpdateToRight.Click += new System.EventHandler(this.btnUpdateToRight_Click);
			// 
			// lstUpdateTo
			// 
			this.lstUpdateTo.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstUpdateTo.HorizontalScrollbar = true;
			this.lstUpdateTo.Location = new System.Drawing.Point(466, 12);
			this.lstUpdateTo.Name = "lstUpdateTo";
			this.lstUpdateTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUpdateTo.Size = new System.Drawing.Size(300, 212);
			this.lstUpdateTo.TabIndex = 16;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label7.Location = new System.Drawing.Point(4, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(97, 18);
			this.label7.TabIndex = 15;
			this.label7.Text = "更新フィールド：";
			// 
			// lstUpdateFrom
			// 
			this.lstUpdateFrom.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstUpdateFrom.HorizontalScrollbar = true;
			this.lstUpdateFrom.Location = new System.Drawing.Point(104, 12);
			this.lstUpdateFrom.Name = "lstUpdateFrom";
			this.lstUpdateFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUpdateFrom.Size = new System.Drawing.Size(300, 212);
			this.lstUpdateFrom.TabIndex = 14;
			// 
			// tabInsert
			// 
			this.tabInsert.Controls.Add(this.btnInsertAllToLeft);
			this.tabInsert.Controls.Add(this.btnInsertAllToRight);
			this.tabInsert.Controls.Add(this.btnInsertToLeft);
			this.tabInsert.Controls.Add(this.btnInsertToRight);
			this.tabInsert.Controls.Add(this.lstInsertTo);
			this.tabInsert.Controls.Add(this.label5);
			this.tabInsert.Controls.Add(this.lstInsertFrom);
			this.tabInsert.Location = new System.Drawing.Point(4, 22);
			this.tabInsert.Name = "tabInsert";
			this.tabInsert.Size = new System.Drawing.Size(774, 458);
			this.tabInsert.TabIndex = 3;
			this.tabInsert.Text = "INSERT";
			// 
			// btnInsertAllToLeft
			// 
			this.btnInsertAllToLeft.Location = new System.Drawing.Point(410, 258);
			this.btnInsertAllToLeft.Name = "btnInsertAllToLeft";
			this.btnInsertAllToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnInsertAllToLeft.TabIndex = 27;
			this.btnInsertAllToLeft.Text = "<<";
			this.btnInsertAllToLeft.Click += new System.EventHandler(this.btnInsertAllToLeft_Click);
			// 
			// btnInsertAllToRight
			// 
			this.btnInsertAllToRight.Location = new System.Drawing.Point(410, 212);
			this.btnInsertAllToRight.Name = "btnInsertAllToRight";
			this.btnInsertAllToRight.Size = new System.Drawing.Size(50, 23);
			this.btnInsertAllToRight.TabIndex = 26;
			this.btnInsertAllToRight.Text = ">>";
			this.btnInsertAllToRight.Click += new System.EventHandler(this.btnInsertAllToRight_Click);
			// 
			// btnInsertToLeft
			// 
			this.btnInsertToLeft.Location = new System.Drawing.Point(410, 166);
			this.btnInsertToLeft.Name = "btnInsertToLeft";
			this.btnInsertToLeft.Size = new System.Drawing.Size(50, 23);
			this.btnInsertToLeft.TabIndex = 25;
			this.btnInsertToLeft.Text = "<";
			this.btnInsertToLeft.Click += new System.EventHandler(this.btnInsertToLeft_Click);
			// 
			// btnInsertToRight
			// 
			this.btnInsertToRight.Location = new System.Drawing.Point(410, 120);
			this.btnInsertToRight.Name = "btnInsertToRight";
			this.btnInsertToRight.Size = new System.Drawing.Size(50, 23);
			this.btnInsertToRight.TabIndex = 24;
			this.btnInsertToRight.Text = ">";
			this.btnInsertToRight.Click += new System.EventHandler(this.btnInsertToRight_Click);
			// 
			// lstInsertTo
			// 
			this.lstInsertTo.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstInsertTo.HorizontalScrollbar = true;
			this.lstInsertTo.Location = new System.Drawing.Point(465, 12);
			this.lstInsertTo.Name = "lstInsertTo";
			this.lstInsertTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstInsertTo.Size = new System.Drawing.Size(300, 433);
			this.lstInsertTo.TabIndex = 23;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label5.Location = new System.Drawing.Point(4, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(97, 18);
			this.label5.TabIndex = 22;
			this.label5.Text = "追加フィールド：";
			// 
			// lstInsertFrom
			// 
			this.lstInsertFrom.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lstInsertFrom.HorizontalScrollbar = true;
			this.lstInsertFrom.Location = new System.Drawing.Point(104, 12);
			this.lstInsertFrom.Name = "lstInsertFrom";
			this.lstInsertFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstInsertFrom.Size = new System.Drawing.Size(300, 433);
			this.lstInsertFrom.TabIndex = 21;
			// 
			// chkASC
			// 
			this.chkASC.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.chkASC.Location = new System.Drawing.Point(435, 10);
			this.chkASC.Name = "chkASC";
			this.chkASC.Size = new System.Drawing.Size(74, 24);
			this.chkASC.TabIndex = 11;
			this.chkASC.Text = "ASC順";
			this.chkASC.CheckedChanged += new System.EventHandler(this.chkASC_CheckedChanged);
			// 
			// chkComment
			// 
			this.chkComment.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.chkComment.Location = new System.Drawing.Point(515, 10);
			this.chkComment.Name = "chkComment";
			this.chkComment.Size = new System.Drawing.Size(130, 24);
			this.chkComment.TabIndex = 12;
			this.chkComment.Text = "オリジナル情報";
			// 
			// btnTF
			// 
			this.btnTF.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnTF.Image = ((System.Drawing.Image)(resources.GetObject("btnTF.Image")));
			this.btnTF.Location = new System.Drawing.Point(392, 8);
			this.btnTF.Name = "btnTF";
			this.btnTF.Size = new System.Drawing.Size(30, 24);
			this.btnTF.TabIndex = 13;
			this.btnTF.Click += new System.EventHandler(this.btnTF_Click);
			// 
			// frmSingleTableSQL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientSize = new System.Drawing.Size(794, 567);
			this.Controls.Add(this.btnTF);
			this.Controls.Add(this.chkComment);
			this.Controls.Add(this.chkASC);
			this.Controls.Add(this.tabSQL);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.rdoUPDATE);
			this.Controls.Add(this.rdoDELETE);
			this.Controls.Add(this.rdoINSERT);
			this.Controls.Add(this.rdoSelect);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbTables);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSingleTableSQL";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "単一テーブルSQL文";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSingleTableSQL_KeyDown);
			this.Load += new System.EventHandler(this.frmSingleTableSQL_Load);
			this.tabSQL.ResumeLayout(false);
			this.tabSelect.ResumeLayout(false);
			this.tabDelete.ResumeLayout(false);
			this.tabUpdate.ResumeLayout(false);
			this.tabInsert.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// 文を作る。
		/// </summary>
		/// <param name="str01">例：NUMERIC_PRECISION</param>
		/// <param name="str02">数値</param>
		/// <param name="maxlength">最大の長さ</param>
		/// <returns>文例： ", NUMERIC_PRECISION = 38"</returns>
		private string GetString001(string str01, string str02, int maxlength)
		{
			// An empty or null value yields "", so that attribute is left out of the column
			// comment altogether.
			if (com.drarono.util.StringUtil.IsNullOrZeroLengthString(str02)) return "";
			// Pads ", name=value" to the longest length recorded for that attribute plus 2, so the
			// attributes of different columns line up in the output.
			return com.drarono.util.StringUtil.rightSpace(", " + str01 + "=" + str02, maxlength + 2);
		}
		
		/// <summary>
		/// 注釈文を取得する
		/// </summary>
		/// <param name="pobjCTableItem">項目クラス</param>
		/// <returns>注釈文を返す</returns>
		private string GetComment(CTableItem pobjCTableItem)
		{
			// A comment is produced only when the checkbox is checked and the column was found in
			// mobjTableItems. Otherwise the placeholder stands alone.
			if (chkComment.Checked && pobjCTableItem != null)
			{
				// The comparison is on the exact text of GVals.DBType, so it is case-sensitive.
				switch (GVals.DBType)
				{
					case "SQLServer": 
						// The widths come from mobjLengthCTableItem, which command 3 fills with
						// the longest value of each attribute for the current table.
						return " -- " + com.drarono.util.StringUtil.rightSpace(pobjCTableItem.ColumnName, mobjLengthCTableItem.ColumnName.Length) + 
							GetString001("DataType", pobjCTableItem.DataType, mobjLengthCTableItem.DataType.Length) + 
							GetString001("ColumnSize", pobjCTableItem.ColumnSize, mobjLengthCTableItem.ColumnSize.Length) + 
							GetString001("NumericPrecision", pobjCTableItem.NumericPrecision, mobjLengthCTableItem.NumericPrecision.Length) + 
							GetString001("NumericScale", pobjCTableItem.NumericScale, mobjLengthCTableItem.NumericScale.Length) + 
							GetString001("IsUnique", pobjCTableItem.IsUnique, mobjLengthCTableItem.IsUnique.Length) + 
							GetString001("IsKey", pobjCTableItem.IsKey, mobjLengthCTableItem.IsKey.Length) + 
							GetString001("AllowDBNull", pobjCTableItem.AllowDBNull, mobjLengthCTableItem.AllowDBNull.Length) + 
							GetString001("IsIdentity", pobjCTableItem.IsIdentity, mobjLengthCTableItem.IsIdentity.Length) + 
							GetString001("IsAutoIncrement", pobjCTableItem.IsAutoIncrement, mobjLengthCTableItem.IsAutoIncrement.Length);
					// Oracle shows IsRowID in place of the SQL Server identity and auto-increment
					// flags. Each attribute is still padded to the widest value recorded for the
					// table.
					case "Oracle": 
						return " -- " + com.drarono.util.StringUtil.rightSpace(pobjCTableItem.ColumnName, mobjLengthCTableItem.ColumnName.Length) + 
							GetString001("DataType", pobjCTableItem.DataType, mobjLengthCTableItem.DataType.Length) + 
							GetString001("ColumnSize", pobjCTableItem.ColumnSize, mobjLengthCTableItem.ColumnSize.Length) + 
							GetString001("NumericPrecision", pobjCTableItem.NumericPrecision, mobjLengthCTableItem.NumericPrecision.Length) + 
							GetString001("NumericScale", pobjCTableItem.NumericScale, mobjLengthCTableItem.NumericScale.Length) + 
							GetString001("IsUnique", pobjCTableItem.IsUnique, mobjLengthCTableItem.IsUnique.Length) + 
							GetString001("IsKey", pobjCTableItem.IsKey, mobjLengthCTableItem.IsKey.Length) + 
							GetString001("AllowDBNull", pobjCTableItem.AllowDBNull, mobjLengthCTableItem.AllowDBNull.Length) + 
							GetString001("IsRowID", pobjCTableItem.IsRowID, mobjLengthCTableItem.IsRowID.Length);
					// Only SQL Server and Oracle get column details. Any other DBType gets a fixed
					// notice instead.
					default:
						return " -- " + "まだサポートされていないデータベースです。";
				}
			}
			return "";
		}
		
		/// <summary>
		/// 指定したカラムのデフォルト値を取得する
		/// </summary>
		/// <param name="columnname">カラム名</param>
		/// <param name="pintPreLength">調整播文字</param>
		/// <returns>デフォルト値を返す</returns>
		private string GetDefaultValue(string columnname, int pintPreLength)
		{
            // The type table is static and built on first use, so every instance of the form
            // shares one copy.
            if (mobjDataTypeIndex == null)
			{
                // The table is created with a capacity of 36 and a load factor of 0.5 for its 17
                // entries. Its keys are upper-case .NET type names without the "System." prefix.
                System.Collections.Hashtable _item = new System.Collections.Hashtable(36, 0.5f);
				_item.Add("BOOLEAN", 0);
				_item.Add("BYTE", 1);
				_item.Add("CHAR", 2);
				_item.Add("STRING", 3);
				_item.Add("DATETIME", 4);
				_item.Add("TIMESPAN", 5);
				_item.Add("DECIMAL", 6);
				_item.Add("DOUBLE", 7);
				_item.Add("GUID", 8);
				_item.Add("INT16", 9);
				_item.Add("INT32", 10);
				_item.Add("INT64", 11);
				_item.Add("SBYTE", 12);
				_item.Add("SINGLE", 13);
				_item.Add("UINT16", 14);
				_item.Add("UINT32", 15);
				_item.Add("UINT64", 16);
                mobjDataTypeIndex = _item;
			}
			
			// This value is kept when the column is unknown or its type is not in the table.
			string str01 = "''";
			CTableItem pobjCTableItem;
			string name;
			
			try
			{
				// A key that is missing from the Hashtable returns null. An unknown column
				// therefore keeps "''", and GetComment gets null and returns no comment.
				pobjCTableItem = (CTableItem) mobjTableItems[columnname];
				if (pobjCTableItem != null)
				{
					// Normalizes the type name so it can be looked up in the table, for example
					// "System.Int32" becomes "INT32". A type that is not in the table keeps the
					// "''" set above.
					string strDataType = pobjCTableItem.DataType.Trim().ToUpper().Replace("SYSTEM.", "");
					if (strDataType != null)
					{
						if (mobjDataTypeIndex.ContainsKey(strDataType))
						{
                            // Each number groups .NET types by placeholder. 0 and 1 give TRUE, 2
                            // and 3 give an empty string literal, 4 gives a date in the current DB
                            // dialect, and 5 to 16 give 0. Changing a number here means changing
                            // the table above as well.
                            switch ((int)mobjDataTypeIndex[strDataType])
							{
								case 0: 
								case 1: 
									str01 = "TRUE";
									break;
								
								case 2: 
								case 3: 
									str01 = "''";
									break;
								
								case 4: 
									// The date literal depends on GVals.DBType. An unlisted
									// database falls back to an empty string literal.
									switch (GVals.DBType)
									{
										case "ODBC": 
										case "SQLServer": 
										case "AccessDB": 
											// Example: with mobjDateTime at 2:05:09 p.m. on the
											// 3rd of March of a given year, this writes that date
											// as 'yyyy/03/03 14:05:09' in single quotes.
											// mobjDateTime is reset at the start of each build in
											// command 2.
											str01 = "'" + mobjDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "'";
											break;
										
										case "Oracle": 
										case "PostgreSQL": 
											// The Oracle and PostgreSQL form wraps the same text
											// in TO_DATE with a matching format mask, so the text
											// is read as a date and not compared as a string.
											str01 = "TO_DATE('" + mobjDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "', 'YYYY/MM/DD HH24:MI:SS')";
											break;
										
										case "MySQL": 
											// MySQL uses dashes in the date and wraps the value in
											// DATE().
											str01 = "DATE('" + mobjDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
											break;
										
										default: 
											str01 = "''";
											break;
									}
									break;
								
								case 5: 
								case 6: 
								case 7: 
								case 8: 
								case 9: 
								case 10: 
								case 11: 
								case 12: 
								case 13: 
								case 14: 
								case 15: 
								case 16: 
									str01 = "0";
									break;
							}
						}
					}
				}
				
				// Pads the placeholder so the comments in the output line up.
				// Custom_SpaceCountString is the target column width, counted in bytes so
				// double-byte names count twice. Example: width 40, prefix "     ID = " of 10
				// bytes, value "''" of 2 bytes gives 40 - 12 = 28 > 0, so the value is padded to
				// 30. When the prefix and value already reach the width, the comment follows
				// directly.
				if (int.Parse(GVals.Custom_SpaceCountString) - (pintPreLength + com.drarono.util.StringUtil.getByteCount(str01)) > 0)
				{
					// The padding is applied to the value only. The prefix is already in the
					// caller's output, and its byte count is subtracted from the target width.
					name = com.drarono.util.StringUtil.rightSpace(str01, int.Parse(GVals.Custom_SpaceCountString) - pintPreLength) + GetComment(pobjCTableItem);
				}
				else
				{
					name = str01 + GetComment(pobjCTableItem);
				}
			}
			catch
			{
				// Any exception gives a bare "''" with no padding and no comment. This includes a
				// null DataType or a Custom_SpaceCountString that int.Parse cannot read.
				name = "''";
			}
			
			// The result holds the value, the padding and the comment, but no line break. The
			// caller adds the line ending.
			return name;
		}
		
		/// <summary>
		/// 各コマンドのイベント
		/// </summary>
		/// <param name="pintCmd">コマンドフラグ</param>
		private void  Gen_Act_Cmd(int pintCmd)
		{
			// Every command shares this one try block, so a failure in any step shows a message
			// box and the dialog stays open.
			try
			{
				
				switch (pintCmd)
				{
					
					// フォームのロード時イベントのコマンド
					case 1: 
						// Clears the result first, so closing the dialog without building a
						// statement leaves SingleSQL empty.
						GVals.SingleSQL = ""; //SQL作成するグロバリ変数を初期化
						
						// Restores the comment checkbox from the value saved by the last build.
						chkComment.Checked = GVals.IsComment;
						
						// The table names are read from the TABLE_NAME column of the first
						// DataTable in the returned set.
						System.Data.DataSet dstTables = GCom.GetAllTables();
						if (dstTables != null)
						{
							// mobjTableNames is created only here. The combo and this list are
							// filled in the same order, one entry per row.
							mobjTableNames = new System.Collections.ArrayList();
							int intTablesCount = dstTables.Tables[0].Rows.Count;
							for (int i = 0; i < intTablesCount; i++)
							{
								cmbTables.Items.Add(dstTables.Tables[0].Rows[i]["TABLE_NAME"].ToString());
								mobjTableNames.Add(dstTables.Tables[0].Rows[i]["TABLE_NAME"].ToString());
							}
							if (intTablesCount > 0)
							{
								cmbTables.SelectedIndex = 0;
                                // Loads the columns of the first table so the lists are not empty
                                // when the dialog opens.
                                Gen_Act_Cmd(3);
                            }
						}
						break;
					
					
					// OKボタンのイベントのコマンド
					case 2: 
						// The timestamp is taken once per build, so every date placeholder in one
						// statement shows the same value.
						mobjDateTime = System.DateTime.Now;
						// The statement is built in memory and only published to GVals.SingleSQL
						// after the type branch has finished.
						System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
						
						// SelectedItem is null when the combo is empty. The resulting exception
						// appears in the error box and the dialog stays open.
						string strTablename = cmbTables.SelectedItem.ToString();
						// intSQLFlg comes from the tab that was last selected, not from the radio
						// buttons.
						switch (intSQLFlg)
						{
							
							//SELECT文の作成時アクション
							case 1: 
								// With no columns chosen, the statement selects every column with
								// *.
								if (lstSelectDes.Items.Count == 0)
								{
									sbSQL.Append("SELECT * FROM " + strTablename + "\r\n");
                                }
								else
								{
									sbSQL.Append("SELECT ");
									// Example: chosen columns A, B and C give "SELECT A,B,C FROM
									// T" followed by a line break.
									for (int i = 0; i < lstSelectDes.Items.Count; i++)
									{
										// A comma goes after every column except the last.
										if (i == lstSelectDes.Items.Count - 1)
										{
											sbSQL.Append(lstSelectDes.Items[i].ToString());
										}
										else
										{
											sbSQL.Append(lstSelectDes.Items[i].ToString() + ",");
										}
										
                                    }
									sbSQL.Append(" FROM " + strTablename + "\r\n");
                                }
								
								if (lstSelectDesDown.Items.Count != 0)
								{
									// WHERE stands on its own line, and each condition follows on
									// its own line.
									sbSQL.Append("WHERE \r\n");
									for (int i = 0; i < lstSelectDesDown.Items.Count; i++)
									{
										if (i == 0)
										{
											// The first condition is indented by five spaces, the
											// same width as " AND ", so the column names line up.
											// That prefix's byte count is passed on for padding.
											sbSQL.Append("     " + lstSelectDesDown.Items[i].ToString() + " = " + GetDefaultValue(lstSelectDesDown.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount("     " + lstSelectDesDown.Items[i].ToString() + " = ")) + "\r\n");
										}
										else
										{
											// Example: condition columns ID (Int32) and NAME
											// (String) give the lines "     ID = 0" and " AND NAME
											// = ''", each padded and followed by its comment when
											// that is on.
											sbSQL.Append(" AND " + lstSelectDesDown.Items[i].ToString() + " = " + GetDefaultValue(lstSelectDesDown.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount(" AND " + lstSelectDesDown.Items[i].ToString() + " = ")) + "\r\n");
										}
                                    }
                                }
								break;
							
							//Delete from 文の作成時アクション
							case 2: 
								// The DELETE tab has a single list pair, and its chosen columns
								// become the WHERE conditions.
								sbSQL.Append("DELETE FROM " + strTablename + " \r\n");
								
								// With no condition columns, the DELETE has no WHERE clause and
								// affects every row.
								if (lstDeleteTo.Items.Count > 0)
								{
									sbSQL.Append("WHERE \r\n");
									for (int i = 0; i < lstDeleteTo.Items.Count; i++)
									{
										if (i == 0)
										{
											sbSQL.Append("     " + lstDeleteTo.Items[i].ToString() + " = " + GetDefaultValue(lstDeleteTo.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount("     " + lstDeleteTo.Items[i].ToString() + " = ")) + "\r\n");
										}
										else
										{
											sbSQL.Append(" AND " + lstDeleteTo.Items[i].ToString() + " = " + GetDefaultValue(lstDeleteTo.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount(" AND " + lstDeleteTo.Items[i].ToString()+ " = ")) + "\r\n");
										}
                                    }
								}
								break;
							
							//Update文の作成時アクション
							case 3: 
								// When lstUpdateTo is empty, no assignment lines are written after
								// SET.
								sbSQL.Append("UPDATE " + strTablename + " SET \r\n");
								
								for (int i = 0; i < lstUpdateTo.Items.Count; i++)
								{
									if (i == 0)
									{
										// Assignments after the first start with a comma. Both
										// prefixes are four characters plus a comma or space, so
										// the columns line up.
										sbSQL.Append("    " + lstUpdateTo.Items[i].ToString() + " = " + GetDefaultValue(lstUpdateTo.Items[i].ToString(), 
											com.drarono.util.StringUtil.getByteCount("    " + lstUpdateTo.Items[i].ToString() + " = ")) + " \r\n");
									}
									else
									{
										// Example: columns A and B give "    A = 0" and then "
										// ,B = ''".
										sbSQL.Append("    ," + lstUpdateTo.Items[i].ToString() + " = " + GetDefaultValue(lstUpdateTo.Items[i].ToString(), 
											com.drarono.util.StringUtil.getByteCount("    ," + lstUpdateTo.Items[i].ToString() + " = ")) + " \r\n");
									}
                                }
								
								// The WHERE clause is optional here, in the same way as for
								// DELETE.
								if (lstUpdateToDown.Items.Count > 0)
								{
									sbSQL.Append("WHERE \r\n");
									for (int i = 0; i < lstUpdateToDown.Items.Count; i++)
									{
										if (i == 0)
										{
											sbSQL.Append("     " + lstUpdateToDown.Items[i].ToString() + " = " + GetDefaultValue(lstUpdateToDown.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount("     " + lstUpdateToDown.Items[i].ToString() + " = ")) + " \r\n");
										}
										else
										{
											sbSQL.Append(" AND " + lstUpdateToDown.Items[i].ToString() + " = " + GetDefaultValue(lstUpdateToDown.Items[i].ToString(), 
												com.drarono.util.StringUtil.getByteCount(" AND " + lstUpdateToDown.Items[i].ToString() + " = ")) + " \r\n");
										}
                                    }
                                }
								break;
							
							//Insert Into文の作成時アクション
							case 4: 
								sbSQL.Append("INSERT INTO " + strTablename + "\r\n");
								System.Windows.Forms.ListBox RListBox;
								// With no columns moved to the right, every column still in
								// lstInsertFrom is used.
								if (lstInsertTo.Items.Count > 0)
								{
									RListBox = lstInsertTo;
								}
								else
								{
									RListBox = lstInsertFrom;
								}
								
								// The column list is written one name per line, with a leading
								// comma from the second name on.
								sbSQL.Append("( \r\n");
								for (int i = 0; i < RListBox.Items.Count; i++)
								{
									if (i == 0)
									{
										sbSQL.Append("    " + RListBox.Items[i].ToString() + " \r\n");
									}
									else
									{
										sbSQL.Append("    ," + RListBox.Items[i].ToString() + " \r\n");
									}
                                }
								sbSQL.Append(") VALUES ( \r\n");
								
								// The second pass walks the same list in the same order, so the
								// n-th value matches the n-th column.
								for (int i = 0; i < RListBox.Items.Count; i++)
								{
									if (i == 0)
									{
										// The padding prefix here is only " " or " ,", not the
										// column name, because the values are listed apart from
										// the names.
										sbSQL.Append("    " + GetDefaultValue(RListBox.Items[i].ToString(), com.drarono.util.StringUtil.getByteCount(" ")) + " \r\n");
									}
									else
									{
										sbSQL.Append("    ," + GetDefaultValue(RListBox.Items[i].ToString(), com.drarono.util.StringUtil.getByteCount(" ,")) + " \r\n");
									}
                                }
								sbSQL.Append(") \r\n");
								break;
						}
						// The statement is handed back through GVals.SingleSQL. The comment
						// checkbox state is kept for the next time the dialog opens.
						GVals.SingleSQL = sbSQL.ToString();
						
						// The statement type, table and lists are not saved. Only the comment
						// setting carries over to the next opening.
						GVals.IsComment = chkComment.Checked;
						
						// The dialog closes only after SingleSQL has been set, so the caller that
						// opened it can read the result.
						this.Close();
						break;
					
					//テーブルのコムボボックスの選択の変更イベント
					case 3: 
						
						// Reloads column metadata and the maximum attribute lengths for the
						// selected table. Both the default values and the comments use them.
						mobjTableItems = GCom.GetTableItemsInfo(cmbTables.SelectedItem.ToString(), ref mobjLengthCTableItem);
						
						// Every tab is reset. Chosen columns go back to the left-hand lists, so a
						// table change or a sort change drops all earlier choices.
						lstSelectDes.Items.Clear();
						lstSelectDesDown.Items.Clear();
						lstSelectSrc.Items.Clear();
						lstSelectSrcDown.Items.Clear();
						// chkASC.Checked is passed on as the sort flag for every list filled from
						// the table's columns.
						GCom.SetListBoxByColumns(lstSelectSrc, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						GCom.SetListBoxByColumns(lstSelectSrcDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						
						// The DELETE tab has one list pair, so it needs only one reload.
						lstDeleteFrom.Items.Clear();
						lstDeleteTo.Items.Clear();
						GCom.SetListBoxByColumns(lstDeleteFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						
						// The UPDATE tab has two pairs, one for SET columns and one for WHERE
						// conditions. Both are cleared and both left lists are refilled.
						lstUpdateFrom.Items.Clear();
						lstUpdateFromDown.Items.Clear();
						lstUpdateTo.Items.Clear();
						lstUpdateToDown.Items.Clear();
						GCom.SetListBoxByColumns(lstUpdateFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						GCom.SetListBoxByColumns(lstUpdateFromDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						
						// The INSERT tab has one pair, and its right list starts empty. Command 2
						// then uses every column of the left list.
						lstInsertFrom.Items.Clear();
						lstInsertTo.Items.Clear();
						GCom.SetListBoxByColumns(lstInsertFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						
						break;
					
					// SELECT部分の項目を選択項目に移動する
					case 4: 
						// The "all" moves rebuild the target list from the table's columns instead
						// of moving items. The order follows the ASC setting, not the order in
						// which columns were picked.
						lstSelectSrc.Items.Clear();
						GCom.SetListBoxByColumns(lstSelectDes, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					// SELECT部分の項目を未選択項目に移動する
					case 5: 
						// This mirrors command 4. The right list is cleared and the left list is
						// rebuilt with all columns.
						lstSelectDes.Items.Clear();
						GCom.SetListBoxByColumns(lstSelectSrc, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					// SELECT部分の条件項目を全て選択項目に移動する
					case 6: 
						lstSelectSrcDown.Items.Clear();
						GCom.SetListBoxByColumns(lstSelectDesDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					
					// SELECT部分の条件項目を全て未選択項目に移動する
					case 7: 
						lstSelectDesDown.Items.Clear();
						GCom.SetListBoxByColumns(lstSelectSrcDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//SELECT部分の項目を選択する
					case 8: 
						// Single moves transfer only the selected items. The lists allow extended
						// multi-select.
						GCom.MoveListBoxFromTo(lstSelectSrc, lstSelectDes);
						break;
					
					//SELECT部分の選択項目を項目に戻す
					case 9: 
						// This is the reverse of command 8 and moves the selected chosen columns
						// back to the left.
						GCom.MoveListBoxFromTo(lstSelectDes, lstSelectSrc);
						break;
					
					//SELECT部分の条件を選択する
					case 10: 
						GCom.MoveListBoxFromTo(lstSelectSrcDown, lstSelectDesDown);
						break;
					
					//SELECT部分の条件を選択しないに戻す
					case 11: 
						GCom.MoveListBoxFromTo(lstSelectDesDown, lstSelectSrcDown);
						break;
					
					//DELETE部分の選択しない項目を全て”条件項目へ”移動する
					case 12: 
						// This is the same rebuild as command 4, applied to the DELETE condition
						// list.
						lstDeleteFrom.Items.Clear();
						GCom.SetListBoxByColumns(lstDeleteTo, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					
					//DELETE部分の条件項目を全て”選択しない項目へ”移動する
					case 13: 
						lstDeleteTo.Items.Clear();
						GCom.SetListBoxByColumns(lstDeleteFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//DELETE部分の選択しない項目を条件項目へ移動
					case 14: 
						GCom.MoveListBoxFromTo(lstDeleteFrom, lstDeleteTo);
						break;
					
					//DELETE部分の条件項目を選択しないへ移動
					case 15: 
						GCom.MoveListBoxFromTo(lstDeleteTo, lstDeleteFrom);
						break;
					
					//INSETR部分の追加フィールドを”選択フィールドへ”移動する
					case 16: 
						GCom.MoveListBoxFromTo(lstInsertFrom, lstInsertTo);
						break;
					
					//INSETR部分の追加フィールドを”選択しないフィールドへ”移動する
					case 17: 
						GCom.MoveListBoxFromTo(lstInsertTo, lstInsertFrom);
						break;
					
					//INSERT部分の選択しない向後を全て選択項目へ移動
					case 18: 
						// After this, lstInsertTo holds every column, so the INSERT lists them in
						// sort order.
						lstInsertFrom.Items.Clear();
						GCom.SetListBoxByColumns(lstInsertTo, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//INSERT部分の選択項目を全て選択しない項目へ移動
					case 19: 
						lstInsertTo.Items.Clear();
						GCom.SetListBoxByColumns(lstInsertFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//UPDATE部分の更新フィールドを選択する
					case 20: 
						GCom.MoveListBoxFromTo(lstUpdateFrom, lstUpdateTo);
						break;
					
					//UPDATE部分の選択フィールドを更新フィールドに戻す
					case 21: 
						GCom.MoveListBoxFromTo(lstUpdateTo, lstUpdateFrom);
						break;
					
					//UPDATE部分の更新フィールドを全て選択する
					case 22: 
						// The same rebuild is used for the SET columns of an UPDATE.
						lstUpdateFrom.Items.Clear();
						GCom.SetListBoxByColumns(lstUpdateTo, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//UPDATE部分の選択フィールドを全て更新フィールドに戻す
					case 23: 
						lstUpdateTo.Items.Clear();
						GCom.SetListBoxByColumns(lstUpdateFrom, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//UPDATE部分の条件フィールドを選択する
					case 24: 
						GCom.MoveListBoxFromTo(lstUpdateFromDown, lstUpdateToDown);
						break;
					
					//UPDATE部分の選択条件フィールドを条件フィールドに戻す
					case 25: 
						GCom.MoveListBoxFromTo(lstUpdateToDown, lstUpdateFromDown);
						break;
					
					//UPDATE部分の条件フィールドを全て選択する
					case 26: 
						// The same rebuild is used for the UPDATE WHERE conditions.
						lstUpdateFromDown.Items.Clear();
						GCom.SetListBoxByColumns(lstUpdateToDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;
					
					//UPDATE部分の選択条件フィールドを全て条件フィールドに戻す
					case 27: 
						lstUpdateToDown.Items.Clear();
						GCom.SetListBoxByColumns(lstUpdateFromDown, cmbTables.SelectedItem.ToString(), chkASC.Checked);
						break;

                    //テーブルフィラターを開く
                    case 28:
                        // A new filter dialog is created on each click. Its state lives only in
                        // mstrTableFilter and mintFilterType on this form.
                        frmTableFilter fm = new frmTableFilter();

                        // The current filter and type are passed in, so the dialog opens with the
                        // last values.
                        fm.TableFilter = mstrTableFilter;
                        fm.FilterType = mintFilterType;

                        // ShowDialog blocks until the filter dialog closes, and KakuteiFlg is read
                        // only afterwards.
                        fm.ShowDialog();

                        // The filter is applied only when the filter dialog was confirmed.
                        // Cancelling keeps the earlier filter and table list.
                        if (fm.KakuteiFlg)
                        {
                            mstrTableFilter = fm.TableFilter;
                            mintFilterType = fm.FilterType;

                            // Filtering always works from mobjTableNames, the full list loaded at
                            // start, so a wider filter can bring tables back.
                            int intCmbItemCount = mobjTableNames.Count;
                            string strTableName = "";

                            //　テーブルのコムボボックスを再表示
                            cmbTables.Items.Clear();
                            // Example: with names ORDERS, USERS and USER_LOG and filter "user" of
                            // type 0, USERS and USER_LOG are kept. With type 1, a filter "log"
                            // keeps only USER_LOG.
                            for (int i = 0; i < intCmbItemCount; i++)
                            {
                                // An empty filter shows every table.
                                if (com.drarono.util.StringUtil.IsNullOrZeroLengthString(mstrTableFilter))
                                {
                                    cmbTables.Items.Add(mobjTableNames[i].ToString());
                                }
                                else
                                {
                                    strTableName = mobjTableNames[i].ToString();
                                    // Type 0 keeps names that start with the filter, type 1 keeps
                                    // names that contain it. Both ignore case through ToUpper. Any
                                    // other type shows no tables.
                                    switch (mintFilterType)
                                    {
                                        case 0:
                                            //　始まる文字
                                            if (strTableName.ToUpper().StartsWith(mstrTableFilter.ToUpper())) cmbTables.Items.Add(strTableName);
                                            break;

                                        case 1:
                                            //　含む文字
                                            if (strTableName.ToUpper().IndexOf(mstrTableFilter.ToUpper()) > -1) cmbTables.Items.Add(strTableName);
                                            break;
                                    }
                                }
                            }
                            //テーブルがあれば、項目を表示されます。
                            if (cmbTables.Items.Count > 0)
                            {
                                // The first matching table is selected and its columns are loaded.
                                // When no table matches, the combo stays empty and the column
                                // lists are not reloaded here.
                                cmbTables.SelectedIndex = 0;
                                Gen_Act_Cmd(3);
                            }
                            this.Refresh();
                        }
                        break;

                    default: 
					    // An unknown command number becomes an exception that the catch below
					    // shows as a message.
					    throw new System.NotSupportedException("「" + pintCmd + "」サポートできないコマンドです。");

                }
			}
			catch (System.Exception parmException)
			{
				string strMsg = parmException.Message;
				// Only the exception message is shown. The dialog stays open and GVals.SingleSQL
				// keeps whatever it held before.
				System.Windows.Forms.MessageBox.Show(strMsg, "エラー情報", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Load runs command 1, which fills the table list from the database and, when at least one
		/// table exists, selects the first one and loads its columns.
		/// </summary>
		private void  frmSingleTableSQL_Load(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(1);
		}
		
		private void  cmdOK_Click(object sender, System.EventArgs e)
		{
			// This builds the statement for the tab currently shown and closes the dialog.
			Gen_Act_Cmd(2); //OKボタンのイベントのコマンド
		}
		
		private void  tabSQL_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Maps the visible tab to the statement type used by command 2. An unknown tab name
			// falls back to SELECT.
			switch (tabSQL.SelectedTab.Name.ToString().Trim())
			{
				
				// The names compared here are the Name values set on the tab pages in
				// InitializeComponent. Renaming a tab page means changing its case here too.
				case "tabSelect":  //SELECT文
					intSQLFlg = 1;
					break;
				
				case "tabDelete":  //DELETE文
					intSQLFlg = 2;
					break;
				
				case "tabUpdate":  //UPADATE文
					intSQLFlg = 3;
					break;
				
				case "tabInsert":  //INSERT文
					intSQLFlg = 4;
					break;
				
				default: 
					intSQLFlg = 1;
					break;
				
			}
		}
		
		private void  cmbTables_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This event also fires when SelectedIndex is set in code, as in commands 1 and 28.
			Gen_Act_Cmd(3); //テーブルコムボボックスの選択の変更イベント
		}
		
		private void  cmdSelectToRightAll_Click(object sender, System.EventArgs e)
		{
			// The upper ">>" button on the SELECT tab.
			Gen_Act_Cmd(4); //SELECT部分の項目を選択項目に移動する
		}
		
		private void  cmdSelectToLeftAll_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(5); // SELECT部分の項目を未選択項目に移動する
		}
		
		private void  cmdSelectToRightAllDown_Click(object sender, System.EventArgs e)
		{
			// The lower ">>" button, which moves every column into the WHERE list.
			Gen_Act_Cmd(6); // SELECT部分の条件項目を全て選択項目に移動する
		}
		
		private void  cmdSelectToLeftAllDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(7); // SELECT部分の条件項目を全て未選択項目に移動する
		}
		
		private void  cmdSelectToRight_Click(object sender, System.EventArgs e)
		{
			// The upper ">" button, which moves the selected columns into the SELECT list.
			Gen_Act_Cmd(8); // SELECT部分の項目を選択する
		}
		
		private void  cmdSelectToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(9); // SELECT部分の選択項目を項目に戻す
		}
		
		private void  cmdSelectToRightDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(10); //SELECT部分の条件を選択する
		}
		
		private void  cmdSelectToLeftDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(11); //SELECT部分の条件を選択しないに戻す
		}
		
		private void  lstDeleteFrom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
		
		private void  btnDeleteAllToRight_Click(object sender, System.EventArgs e)
		{
			// The DELETE tab's ">>" button, which rebuilds the condition list with every column.
			Gen_Act_Cmd(12); //DELETE部分の選択しない項目を全て”条件項目へ”移動する
		}
		
		private void  btnDeleteAllToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(13); //DELETE部分の条件項目を全て”選択しない項目へ”移動する
		}
		
		private void  btnDeleteToRight_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(14); //DELETE部分の選択しない項目を条件項目へ移動
		}
		
		private void  btnDeleteToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(15); //DELETE部分の条件項目を選択しないへ移動
		}
		
		private void  btnInsertToRight_Click(object sender, System.EventArgs e)
		{
			// The INSERT tab's ">" button.
			Gen_Act_Cmd(16); //INSETR部分の追加フィールドを”選択フィールドへ”移動する
		}
		
		private void  btnInsertToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(17); //INSETR部分の追加フィールドを”選択しないフィールドへ”移動する
		}
		
		private void  btnInsertAllToRight_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(18); //INSERT部分の選択しない向後を全て選択項目へ移動
		}
		
		private void  btnInsertAllToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(19); //INSERT部分の選択項目を全て選択しない項目へ移動
		}
		
		private void  btnUpdateToRight_Click(object sender, System.EventArgs e)
		{
			// The UPDATE tab's upper ">" button, for SET columns.
			Gen_Act_Cmd(20); //UPDATE部分の更新フィールドを選択する
		}
		
		private void  btnUpdateToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(21); //UPDATE部分の選択フィールドを更新フィールドに戻す
		}
		
		private void  btnUpdateAllToRight_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(22); //UPDATE部分の更新フィールドを全て選択する
		}
		
		private void  btnUpdateAllToLeft_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(23); //UPDATE部分の選択フィールドを全て更新フィールドに戻す
		}
		
		private void  btnUpdateToRightDown_Click(object sender, System.EventArgs e)
		{
			// The UPDATE tab's lower ">" button, for WHERE conditions.
			Gen_Act_Cmd(24); //UPDATE部分の条件フィールドを選択する
		}
		
		private void  btnUpdateToLeftDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(25); //UPDATE部分の選択条件フィールドを条件フィールドに戻す
		}
		
		private void  btnUpdateAllToRightDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(26); //UPDATE部分の条件フィールドを全て選択する
		}
		
		private void  btnUpdateAllToLeftDown_Click(object sender, System.EventArgs e)
		{
			Gen_Act_Cmd(27); //UPDATE部分の選択条件フィールドを全て条件フィールドに戻す
		}
		
		private void  frmSingleTableSQL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape closes the dialog. KeyPreview is on, so this works whichever control has
			// focus.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				// Closing this way skips command 2, so GVals.SingleSQL stays as command 1 cleared
				// it.
				this.Close();
			}
		}
		
		private void  chkASC_CheckedChanged(object sender, System.EventArgs e)
		{
			// Re-sorting reloads every list through command 3, which also clears the columns
			// already chosen.
			Gen_Act_Cmd(3);
		}
		
		private void  btnTF_Click(object sender, System.EventArgs e)
		{
			// Opens the table filter dialog, and on confirmation rebuilds the table combo.
			Gen_Act_Cmd(28);
		}
	}
}
