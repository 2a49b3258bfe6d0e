/*
 * Lists database tables in a grid that shows each table's column count, record count and a
 * record-count bar, with delete, edit and analyse buttons on every row, and filters the list by
 * name. On load, Gen_Act_Cmd(0) builds the grid columns and runs a ShowEditTables job under a
 * Progress dialog to gather per-table info. It keeps the result in mobjListTables and fills the
 * grid through SetTableList. Each row action first stores the chosen table in TARGET_TABLE_NAME
 * and its grid row in TARGET_TABLE_ROWINDEX, then calls Gen_Act_Cmd with a command number.
 * Commands 1 and 3 write their results back into that row, and filtering rebuilds the grid from
 * mobjListTables without querying the database.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GlacialComponents.Controls;
using DraroNo.common;
using DraroNo.progress;
using component.dbmeta;
using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// form to show tables.
	/// </summary>
	///
	internal class frmShowEditTables : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each COLUMN_* index is a sub-item position in a grid row and must match the order in
		/// which Gen_Act_Cmd(0) adds columns; the _NM strings serve as column names and, for most
		/// columns, header text.
		/// </summary>
		protected const int COLUMN_NO = 0;
		protected const string COLUMN_NO_NM = "No";
		protected const int COLUMN_TABLENAME = 1;
		protected const string COLUMN_TABLENAME_NM = "テーブル名";

		protected const int COLUMN_COLUMNCOUNT = 2;
		protected const string COLUMN_COLUMNCOUNT_NM = "項目";

		protected const int COLUMN_RECORDCOUNT = 3;
		protected const string COLUMN_RECORDCOUNT_NM = "件数";

		protected const int COLUMN_RECORDCOUNTPROGRESSBAR = 4;
		protected const string COLUMN_RECORDCOUNTPROGRESSBAR_NM = "件数割合";

		/// <summary>
		/// The three button columns share one header string, so their names are not unique.
		/// </summary>
		protected const int COLUMN_BTN_DELETE = 5;
		protected const string COLUMN_BTN_DELETE_NM = "データ";

		protected const int COLUMN_BTN_EDIT = 6;
		protected const string COLUMN_BTN_EDIT_NM = "データ";

		protected const int COLUMN_BTN_ANALISIS = 7;
		protected const string COLUMN_BTN_ANALISIS_NM = "データ";

		protected const int COLUMN_COUNT = 8;
		protected const string COLUMN_COUNT_NM = "列数";

		/// <summary>
		/// テーブル名
		/// </summary>
		protected string TARGET_TABLE_NAME = "";

		/// <summary>
		/// テーブル行
		/// </summary>
		protected int TARGET_TABLE_ROWINDEX = 0;
		/// <summary>
		/// Rows hold text sub-items for No, name, column count and record count, and hosted
		/// controls (a ProgressBar and three Buttons) in the rest; each control carries the table
		/// name in Name and the row's build-time position in TabIndex.
		/// </summary>
		private GlacialComponents.Controls.GlacialList glstTables;
		private System.Windows.Forms.StatusBar stsShowBar;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox cboTableFilterType;
		private System.Windows.Forms.TextBox txtTableFilter;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Main（全て）分析フラグ
		/// </summary>
		public bool AllAnalysisFlg = false;

		/// <summary>
		/// 表示対象テーブル
		/// </summary>
		protected ArrayList mobjListTables = new ArrayList();

		/// <summary>
		/// 最大数
		/// </summary>
		protected int TableRecordMaxCount = 100;

		/// <summary>
		/// Only builds the controls; the table list is loaded later by the Load handler.
		/// </summary>
		public frmShowEditTables()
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
			if( disposing )
			{
				// InitializeComponent never assigns components, so this branch only runs if
				// something else fills the container.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Docking is laid out from the last control added back to the first, so pnlTop takes the
		/// top, stsShowBar the bottom and glstTables fills what is left; inside pnlTop the text box
		/// fills the space between the picture and the combo box.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShowEditTables));
			this.glstTables = new GlacialComponents.Controls.GlacialList();
			this.stsShowBar = new System.Windows.Forms.StatusBar();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cboTableFilterType = new System.Windows.Forms.ComboBox();
			this.txtTableFilter = new System.Windows.Forms.TextBox();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// glstTables
			// 
			this.glstTables.AllowColumnResize = true;
			this.glstTables.AllowMultiselect = false;
			this.glstTables.AlternateBackground = System.Drawing.Color.WhiteSmoke;
			this.glstTables.AlternatingColors = true;
			this.glstTables.AutoHeight = false;
			this.glstTables.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glstTables.BackgroundStretchToFit = true;
			this.glstTables.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
			this.glstTables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glstTables.FullRowSelect = true;
			this.glstTables.GridColor = System.Drawing.Color.LightGray;
			this.glstTables.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.glstTables.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glstTables.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glstTables.HeaderHeight = 24;
			this.glstTables.HeaderVisible = true;
			this.glstTables.HeaderWordWrap = false;
			this.glstTables.HotColumnTracking = false;
			this.glstTables.HotItemTracking = false;
			this.glstTables.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glstTables.HoverEvents = false;
			this.glstTables.HoverTime = 1;
			this.glstTables.ImageList = null;
			this.glstTables.ItemHeight = 24;
			this.glstTables.ItemWordWrap = false;
			this.glstTables.Location = new System.Drawing.Point(0, 0);
			this.glstTables.Name = "glstTables";
			this.glstTables.Selectable = true;
			this.glstTables.SelectedTextColor = System.Drawing.Color.White;
			this.glstTables.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glstTables.ShowBorder = true;
			this.glstTables.ShowFocusRect = false;
			this.glstTables.Size = new System.Drawing.Size(528, 291);
			this.glstTables.SortType = GlacialComponents.Controls.SortTypes.MergeSort;
			this.glstTables.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glstTables.TabIndex = 2;
			this.glstTables.DoubleClick += new System.EventHandler(this.glstTables_DoubleClick);
			this.glstTables.KeyDown += new System.Windows.Forms.KeyEventHandler(this.glstTables_KeyDown);
			this.glstTables.Text = "glstTables";
			// 
			// stsShowBar
			// 
			this.stsShowBar.Location = new System.Drawing.Point(0, 291);
			this.stsShowBar.Name = "stsShowBar";
			this.stsShowBar.Size = new System.Drawing.Size(528, 18);
			this.stsShowBar.TabStop = false;
			this.stsShowBar.TabIndex = 10;
			this.stsShowBar.Text = "テーブル選択";
			// 
			// pnlTop
			// 
			this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pnlTop.Controls.Add(this.txtTableFilter);
			this.pnlTop.Controls.Add(this.cboTableFilterType);
			this.pnlTop.Controls.Add(this.pictureBox1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(528, 24);
			this.pnlTop.TabIndex = 10;
			this.pnlTop.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 10;
			this.pictureBox1.TabStop = false;
			// 
			// cboTableFilterType
			// 
			this.cboTableFilterType.Dock = System.Windows.Forms.DockStyle.Right;
			this.cboTableFilterType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.cboTableFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTableFilterType.Location = new System.Drawing.Point(372, 0);
			this.cboTableFilterType.Name = "cboTableFilterType";
			this.cboTableFilterType.Size = new System.Drawing.Size(142, 24);
			this.cboTableFilterType.TabIndex = 1;
			// 
			// txtTableFilter
			// 
			this.txtTableFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTableFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtTableFilter.Location = new System.Drawing.Point(16, 0);
			this.txtTableFilter.Name = "txtTableFilter";
			this.txtTableFilter.Size = new System.Drawing.Size(356, 25);
			this.txtTableFilter.TabIndex = 0;
			this.txtTableFilter.Text = "";
			this.txtTableFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTableFilter_KeyDown);
			// 
			// frmShowEditTables
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(528, 309);
			this.Controls.Add(this.glstTables);
			this.Controls.Add(this.stsShowBar);
			this.Controls.Add(this.pnlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmShowEditTables";
			this.Text = "テーブル選択";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmShowEditTables_Load);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// テーブルリストを設定
		/// </summary>
		/// <param name="pobjListTables">テーブルリスト</param>
		private void SetTableList(ArrayList pobjListTables)
		{
			// Clearing first makes the grid show exactly the list passed in, whether that is the
			// full list or a filtered subset.
			this.glstTables.Items.Clear();

			for(int i = 0;i < pobjListTables.Count;i++)
			{
				frmShowEditTablesInfo objInfo = (frmShowEditTablesInfo)pobjListTables[i];
				// No is the 1-based position within the given list plus a trailing space, so
				// numbering restarts at 1 after every filter.
				GLItem  item = glstTables.Items.Add((i + 1).ToString() + " ");

				// The leading space is padding; every reader of this cell trims it before
				// comparing.
				item.SubItems[COLUMN_TABLENAME].Text = " " + objInfo.TABLENAME;

				item.SubItems[COLUMN_COLUMNCOUNT].Text = objInfo.COLUMNCOUNT;

				item.SubItems[COLUMN_RECORDCOUNT].Text = objInfo.RECORDCOUNT;

				System.Windows.Forms.ProgressBar objProgressBar = new System.Windows.Forms.ProgressBar();
				// The bar's scale is TableRecordMaxCount, set from ShowEditTables.MaxCount on load
				// (default 100); with a maximum of 5000, a table of 1250 records fills a quarter
				// of the bar.
				objProgressBar.Maximum = this.TableRecordMaxCount;
				objProgressBar.Minimum = 0;
				// Non-numeric counts, such as an empty string, show an empty bar.
				if (NumberUtil.isInteger(objInfo.RECORDCOUNT))
				{
					objProgressBar.Value = int.Parse(objInfo.RECORDCOUNT);
				}
				else 
				{
					objProgressBar.Value = 0;
				}
				objProgressBar.Height = 18;
				// Name and TabIndex let the shared click handlers recover the table and row from
				// sender without keeping a separate map.
				objProgressBar.Name = objInfo.TABLENAME;
				objProgressBar.TabIndex = i;
				objProgressBar.Click +=new EventHandler(this.objProgressBar_Click);
				objProgressBar.DoubleClick +=new EventHandler(this.objProgressBar_DoubleClick);
				item.SubItems[COLUMN_RECORDCOUNTPROGRESSBAR].Control = objProgressBar;

				// The buttons repeat the same Name/TabIndex scheme, so one handler per action
				// serves every row.
				Button objBtnTruncate = new Button();
				objBtnTruncate.Text = "削除";
				objBtnTruncate.BackColor = Color.LightGray;
				objBtnTruncate.Name = objInfo.TABLENAME;
				objBtnTruncate.TabIndex =i;
				objBtnTruncate.Click +=new EventHandler(this.btnTruncate_Click);
				item.SubItems[COLUMN_BTN_DELETE].Control = objBtnTruncate;


				Button objBtnEdit = new Button();
				objBtnEdit.Text = "編集";
				objBtnEdit.BackColor = Color.LightGray;
				objBtnEdit.Name = objInfo.TABLENAME;
				objBtnEdit.TabIndex =i;
				objBtnEdit.Click +=new EventHandler(this.btnEdit_Click);
				item.SubItems[COLUMN_BTN_EDIT].Control = objBtnEdit;

				Button objBtnAnalysis = new Button();
				objBtnAnalysis.Text = "計算";
				objBtnAnalysis.BackColor = Color.LightGray;
				objBtnAnalysis.Name = objInfo.TABLENAME;
				objBtnAnalysis.TabIndex =i;
				objBtnAnalysis.Click +=new EventHandler(this.btnAnalysis_Click);
				item.SubItems[COLUMN_BTN_ANALISIS].Control = objBtnAnalysis;

			}
			glstTables.Refresh();
		}

		/// <summary>
		/// SQLにそのまま埋め込めるテーブル名か判定
		/// </summary>
		/// <param name="pstrTableName">テーブル名</param>
		private bool IsSafeTableName(string pstrTableName)
		{
			// Matches only non-empty strings made entirely of word characters, $, # and dots, so
			// SALES.ORDERS passes while a name with spaces, quotes or brackets fails; \w also
			// accepts non-ASCII letters.
			return Regex.IsMatch(pstrTableName, @"^[\w$#.]+$");
		}

		/// <summary>
		/// 初期化コマンド
		/// </summary>
		/// <param name="pintIndex">初期化パターン
		/// 0：初期化。
		/// 1:truncate
		/// 2:編集
		/// 3:アナライズ
		/// 4:自由検索</param>
		private void Gen_Act_Cmd(int pintIndex)
		{
			// Only commands 2 and 3 use this; because it sits outside the try, an exception here
			// reaches the caller instead of the error box.
			DBMeta gDBMeta = DBMetaFactory.GetDBMeta();
			try
			{
				switch(pintIndex) 
				{
					// Adds the eight columns without clearing Columns first, so this command is
					// meant to run once, from Load.
					case 0 :
						//フィルタ ソリューション 
						cboTableFilterType.Items.Clear();
						cboTableFilterType.Items.Add("前方一致");
						cboTableFilterType.Items.Add("部分一致");

						// Index 0 selects prefix matching; case 4 reads the choice back by its
						// item text.
						cboTableFilterType.SelectedIndex = 0;



						GLColumn column = new GLColumn();

						column.Name = COLUMN_NO_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.NumericSort = true;
						column.Text = "No  ";
						column.Width = 40;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_TABLENAME_NM;
						column.TextAlignment = ContentAlignment.MiddleLeft;
						column.Text = " テーブル名";
						column.Width = 300;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_COLUMNCOUNT_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.NumericSort = true;
						column.Text = COLUMN_COLUMNCOUNT_NM;
						column.Width = 60;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_RECORDCOUNT_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.NumericSort = true;
						column.Text = COLUMN_RECORDCOUNT_NM;
						column.Width = 60;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_RECORDCOUNTPROGRESSBAR_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.NumericSort = true;
						column.Text = COLUMN_RECORDCOUNTPROGRESSBAR_NM;
						column.Width = 360;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_BTN_DELETE_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.Text = COLUMN_BTN_DELETE_NM;
						column.Width = 60;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_BTN_EDIT_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.Text = COLUMN_BTN_EDIT_NM;
						column.Width = 60;
						glstTables.Columns.Add(column);

						column = new GLColumn();
						column.Name = COLUMN_BTN_ANALISIS_NM;
						column.TextAlignment = ContentAlignment.MiddleRight;
						column.Text = COLUMN_BTN_ANALISIS_NM;
						column.Width = 60;
						glstTables.Columns.Add(column);

						glstTables.ItemHeight = 22;

						//--利用可能テーブル

						DataSet objDSAvaTables = null;
						// DBNull cells are stripped first; if IsDataSetNull reports no data, the
						// grid stays empty and the status bar keeps its designer text.
						objDSAvaTables = DBUtil.CutDBNullFromDataSet(GCom.GetAllTables());
						if (!DBUtil.IsDataSetNull(objDSAvaTables))
						{
							ShowEditTables objShowEditTables = new ShowEditTables();
							objShowEditTables.AllTables = objDSAvaTables;
							objShowEditTables.AllAnalysisFlg = this.AllAnalysisFlg;

							// ShowTableSArray and MaxCount are read right after Execute, which
							// relies on Execute returning only once the job has finished.
							Progress objShowEditTablesProgress = new Progress(objShowEditTables);
							objShowEditTablesProgress.FormTitle = "DB分析中…しばらくお待ち下さい。";
							objShowEditTablesProgress.FormMessage = "";
							objShowEditTablesProgress.Execute();

							// Stored as the unfiltered source for case 4; SetTableList receives
							// the same ArrayList reference.
							this.mobjListTables = objShowEditTables.ShowTableSArray;

							this.TableRecordMaxCount = objShowEditTables.MaxCount;

							SetTableList(objShowEditTables.ShowTableSArray);

							// The count comes from the GetAllTables result, not from the number of
							// rows shown.
							this.SetStatusBar("利用可能テーブル数：" +objDSAvaTables.Tables[0].Rows.Count);
						}
						txtTableFilter.Focus();
						break;
					case 1 ://truncate
						// The name is spliced into SQL text below, so it must be non-empty and
						// pass IsSafeTableName; otherwise an error is shown and nothing runs.
						if (StringUtil.IsNullOrZeroLengthString(this.TARGET_TABLE_NAME) || !IsSafeTableName(this.TARGET_TABLE_NAME))
						{
							MessageBox.Show("テーブル名は無効です。","エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
							return;
						}
						
						DialogResult rs = MessageBox.Show("【" + this.TARGET_TABLE_NAME + "】のデータを削除しますか？","選択",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
						if (rs == DialogResult.OK) 
						{
							// Access is sent DELETE FROM, and every other DBType gets TRUNCATE
							// TABLE.
							switch(GVals.DBType)
							{
								case "AccessDB":
									GCom.ExecuteSQL("DELETE FROM " + this.TARGET_TABLE_NAME,false);
									break;
								default:
									GCom.ExecuteSQL("TRUNCATE TABLE " + this.TARGET_TABLE_NAME,false);
									break;
							}



							// The list is patched in place rather than reloaded. This keeps the
							// current filter and row positions intact. The row is found through
							// TARGET_TABLE_ROWINDEX, which the button handlers look up by the
							// table name in the rows as currently ordered.
							this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNT].Text = "0";
							((System.Windows.Forms.ProgressBar)this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNTPROGRESSBAR].Control).Value = 0;
						}

						break;
					case 2 ://編集
						// If an open frmListView2 already has this table as its title, it is
						// activated instead of opening a second window; this command does not use
						// TARGET_TABLE_ROWINDEX.
						bool blnFindFlg = false;
						frmListView2 objList = null;
						foreach(object objFrom in this.ParentForm.MdiChildren)
						{
							if (objFrom is frmListView2) 
							{
								objList = ((frmListView2)objFrom);
								if (objList.GetTitle() == this.TARGET_TABLE_NAME)
								{
									objList.Activate();
									blnFindFlg = true;
									break;
								}							
							}
						}
						if (!blnFindFlg) 
						{
							objList = new frmListView2();
							// The new edit window becomes an MDI child of this form's parent, so
							// this command assumes the form is itself hosted in an MDI parent.
							objList.MdiParent = this.ParentForm;
							objList.SetTitle(this.TARGET_TABLE_NAME);

							DataSet objDS = null;
							// Column metadata comes from GetAllColumns for Access and from the
							// DBMeta schema query for other databases; DBNull cells are converted
							// before the list view receives them.
							switch(GVals.DBType)
							{
								case "AccessDB":
									objDS = DBUtil.CutDBNullFromDataSetByString(GCom.GetAllColumns(this.TARGET_TABLE_NAME));
									break;
								default:
									objDS = DBUtil.CutDBNullFromDataSetByString(GCom.GetDataSet(gDBMeta.GETSCHEMA_COLUMNS(this.TARGET_TABLE_NAME)));
									break;
							}
						
							objList.ListColumnsData = objDS;
							objList.Show();
						}
						break;
					case 3 ://アナライズ


						// Re-reads one table's column list and record count and writes both into
						// the row at TARGET_TABLE_ROWINDEX, which the analyse handler resolved by
						// name.
						DataSet objDSAnalyse = null;
						switch(GVals.DBType)
						{
							case "AccessDB":
								objDSAnalyse = GCom.GetAllColumns(this.TARGET_TABLE_NAME);
								break;
							default:
								objDSAnalyse = GCom.GetDataSet(gDBMeta.GETSCHEMA_COLUMNS(this.TARGET_TABLE_NAME));
								break;
						}
						
						
						
						// The column count is the number of schema rows; when no data comes back,
						// the cell is blanked.
						if (!DBUtil.IsDataSetNull(objDSAnalyse))
						{
							this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_COLUMNCOUNT].Text = objDSAnalyse.Tables[0].Rows.Count.ToString();
						}
						else 
						{
							this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_COLUMNCOUNT].Text = "";
						}

						// The record-count query is expected to return its value in the first cell
						// of the first table.
						DataSet objDSCount = GCom.GetDataSet(gDBMeta.GetRecordCount(this.TARGET_TABLE_NAME));
						if (!DBUtil.IsDataSetNull(objDSCount))
						{
							this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNT].Text = objDSCount.Tables[0].Rows[0][0].ToString();
							System.Windows.Forms.ProgressBar objProgressBar = (System.Windows.Forms.ProgressBar)this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNTPROGRESSBAR].Control;
							
							if (NumberUtil.isInteger(objDSCount.Tables[0].Rows[0][0].ToString()))
							{
								int intValue = int.Parse(objDSCount.Tables[0].Rows[0][0].ToString());
								// The maximum is raised when a count exceeds it and is never
								// lowered; with a maximum of 100 and a count of 250, the maximum
								// becomes 250 and the bar is full. Every row has its own bar, so
								// other rows keep their scale.
								if (intValue > objProgressBar.Maximum)
								{
									objProgressBar.Maximum = intValue;
								}
								objProgressBar.Value = intValue;
							}
							else 
							{
								objProgressBar.Value = 0;
							}



						}
						else 
						{
							this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNT].Text = "0";
							((System.Windows.Forms.ProgressBar)this.glstTables.Items[TARGET_TABLE_ROWINDEX].SubItems[COLUMN_RECORDCOUNTPROGRESSBAR].Control).Value = 0;
						}
						break;
					// Filtering trims and upper-cases both sides; the filter "cust" matches
					// CUSTOMER as a prefix, and also MY_CUSTOMER as a partial match. An empty
					// filter matches every table and restores the full list.
					case 4 :

						ArrayList objListSelect = new ArrayList();
						for(int i = 0;i<this.mobjListTables.Count;i++) 
						{
							frmShowEditTablesInfo objInfo = (frmShowEditTablesInfo)this.mobjListTables[i];
							// Compares the displayed option text, so these labels must match the
							// items added in case 0.
							switch(this.cboTableFilterType.SelectedItem.ToString())
							{
								case "前方一致":
									if (objInfo.TABLENAME.ToUpper().Trim().StartsWith(this.txtTableFilter.Text.Trim().ToUpper())) 
									{
										objListSelect.Add(objInfo);
									}
									break;
								case "部分一致":
									if (objInfo.TABLENAME.ToUpper().Trim().IndexOf(this.txtTableFilter.Text.ToUpper().Trim()) > -1) 
									{
										objListSelect.Add(objInfo);
									}
									break;

							}
						}

						this.SetTableList(objListSelect);
						this.SetStatusBar("利用可能テーブル数：" +objListSelect.Count);
						break;



				}

			}
			catch(Exception exp)
			{
				
				// Any exception from a command ends here; steps that already ran, such as rows
				// written to the grid, are kept.
				MessageBox.Show(exp.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}
		/// <summary>
		/// ステータスバー設定
		/// </summary>
		/// <param name="pstrContent">内容</param>
		private void SetStatusBar(string pstrContent) 
		{
			stsShowBar.Text = pstrContent;
		}

		/// <summary>
		/// 表示中の並び順でテーブル名の行位置を取得
		/// </summary>
		private int GetRowIndex(string pstrTableName, int pintDefault)
		{
			// Scans the rows in their current display order, so the result follows sorting and
			// filtering; e.g. a table now shown at row 3 returns 3 even if its TabIndex is 7, and
			// pintDefault is returned only when no row matches.
			for(int i = 0;i < this.glstTables.Items.Count;i++)
			{
				if (this.glstTables.Items[i].SubItems[COLUMN_TABLENAME].Text.Trim() == pstrTableName.Trim())
				{
					return i;
				}
			}
			return pintDefault;
		}

		private void objProgressBar_DoubleClick(object sender, System.EventArgs e)
		{
			// The row index is taken straight from TabIndex, the position at build time, rather
			// than looked up by name.
			this.TARGET_TABLE_NAME = ((System.Windows.Forms.ProgressBar)sender).Name;
			this.TARGET_TABLE_ROWINDEX = ((System.Windows.Forms.ProgressBar)sender).TabIndex;
			this.glstTables.Items[this.TARGET_TABLE_ROWINDEX].Selected = true;
			Gen_Act_Cmd(2);
		}

		private void objProgressBar_Click(object sender, System.EventArgs e)
		{
			this.TARGET_TABLE_NAME = ((System.Windows.Forms.ProgressBar)sender).Name;
			this.TARGET_TABLE_ROWINDEX = ((System.Windows.Forms.ProgressBar)sender).TabIndex;
			this.glstTables.Items[this.TARGET_TABLE_ROWINDEX].Selected = true;
		}


		/// <summary>
		/// アナライズ動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAnalysis_Click(object sender, System.EventArgs e)
		{
			this.TARGET_TABLE_NAME = ((System.Windows.Forms.Button)sender).Name;
			// The row is looked up by name because case 3 writes its results back into it.
			this.TARGET_TABLE_ROWINDEX = GetRowIndex(this.TARGET_TABLE_NAME, ((System.Windows.Forms.Button)sender).TabIndex);
			this.glstTables.Items[this.TARGET_TABLE_ROWINDEX].Selected = true;
			Gen_Act_Cmd(3);
		}

		/// <summary>
		///  編集処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			this.TARGET_TABLE_NAME = ((System.Windows.Forms.Button)sender).Name;
			// Edit uses the row only for selection; the edit window is found by TARGET_TABLE_NAME.
			this.TARGET_TABLE_ROWINDEX = ((System.Windows.Forms.Button)sender).TabIndex;
			this.glstTables.Items[this.TARGET_TABLE_ROWINDEX].Selected = true;
			Gen_Act_Cmd(2);
		}

		/// <summary>
		/// truncate処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnTruncate_Click(object sender, System.EventArgs e)
		{
			this.TARGET_TABLE_NAME = ((System.Windows.Forms.Button)sender).Name;
			// The row is looked up by name because case 1 resets that row's count and bar after
			// deleting.
			this.TARGET_TABLE_ROWINDEX = GetRowIndex(this.TARGET_TABLE_NAME, ((System.Windows.Forms.Button)sender).TabIndex);
			this.glstTables.Items[this.TARGET_TABLE_ROWINDEX].Selected = true;
			Gen_Act_Cmd(1);
		}

		private void glstTables_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter :
					if (this.glstTables.SelectedItems.Count >0) 
					{
						GLItem objItem = (GLItem)this.glstTables.SelectedItems[0];
						// Trimming removes the padding space added in SetTableList.
						this.TARGET_TABLE_NAME = objItem.SubItems[COLUMN_TABLENAME].Text.Trim();
						// int.Parse accepts the trailing space in the No text; the value is the
						// 1-based number, and case 2 does not read it.
						this.TARGET_TABLE_ROWINDEX = int.Parse(objItem.Text);

						Gen_Act_Cmd(2);
					}
					break;
			}
		}

		private void glstTables_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Errors raised here, such as a failed number parse, are shown in a message box.
				GlacialList objGlacialList = (GlacialList)sender;
				if (objGlacialList.SelectedItems.Count >0) 
				{
					GLItem objItem = (GLItem)objGlacialList.SelectedItems[0];
					this.TARGET_TABLE_NAME = objItem.SubItems[COLUMN_TABLENAME].Text.Trim();
					this.TARGET_TABLE_ROWINDEX = int.Parse(objItem.Text);

					Gen_Act_Cmd(2);
				}
			
			
			}
			catch(Exception exp)
			{
				
				MessageBox.Show(exp.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void frmShowEditTables_Load(object sender, System.EventArgs e)
		{
			// Must come first, because the other commands rely on the columns and on
			// mobjListTables built here.
			Gen_Act_Cmd(0);
		}

		private void txtTableFilter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter :
					// The filter is applied only when Enter is pressed, not while typing.
					Gen_Act_Cmd(4);
					break;
			}
		}


	}
}
