/*
 * Builds an .xls help workbook with MyXls from a compiler-generated XML documentation file. The
 * user picks the XML file, chooses one of three sheet layouts and presses the create button. The
 * path is checked, XmlHelpExcelXML parses the file into a list of ExcelHelpLineObj rows, and the
 * user is asked for a save path before any workbook is built. Each layout writes a cover sheet
 * listing each distinct namespace/class pair (MakeFirstPage), then one or more detail sheets
 * (MakeSheet). All sheets share one mutable cell format, which callers reset to the header style
 * before each sheet. LastSelectedFolder is shared by the open and save dialogs.
 */
namespace DraroNo.form.ifunc
{
    using MyXls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using com.drarono.util;

    /// <summary>
    /// XMLから生成されたExcelHelpを作成
    /// </summary>
    public class frmXmlHelpOutput : DraroNo.common.frmBaseForm
    {
        /// <summary>
        /// Folder of the last XML file picked in Action2; while empty, both file dialogs start in
        /// the process's current directory instead.
        /// </summary>
        private string LastSelectedFolder = "";
        private Button btnOK;
        private Button btnXmlSelect;
        /// <summary>
        /// Designer container released in Dispose; the null check there allows it to stay null.
        /// </summary>
        private Container components = null;
        private GroupBox groupBox1;
        private Label label1;
        private Panel panel1;
        private RadioButton rdoClassMultiSheets;
        private RadioButton rdoNameSpaceMultiSheets;
        private RadioButton rdoOneSheet;
        private TextBox txtXmlPath;

        /// <summary>
        /// XMLからExcelヘルプ作成のコンストラクタ
        /// </summary>
        public frmXmlHelpOutput()
        {
            // Builds all controls and wires the Click, KeyDown and Load handlers, so none of the
            // handlers below fire before this call.
            this.InitializeComponent();

            return;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose call, not when the
            // finalizer runs (disposing false); the base form is disposed either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);

            return;
        }

        /// <summary>
        /// XMLからExcelヘルプ作成のコントロールをインスタンス化する
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmXmlHelpOutput));
            panel1 = new System.Windows.Forms.Panel();
            btnXmlSelect = new System.Windows.Forms.Button();
            txtXmlPath = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rdoNameSpaceMultiSheets = new System.Windows.Forms.RadioButton();
            rdoClassMultiSheets = new System.Windows.Forms.RadioButton();
            rdoOneSheet = new System.Windows.Forms.RadioButton();
            btnOK = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(btnXmlSelect);
            panel1.Controls.Add(txtXmlPath);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(474, 42);
            panel1.TabIndex = 0;
            // 
            // btnXmlSelect
            // 
            btnXmlSelect.Dock = System.Windows.Forms.DockStyle.Right;
            btnXmlSelect.Location = new System.Drawing.Point(448, 20);
            btnXmlSelect.Name = "btnXmlSelect";
            btnXmlSelect.Size = new System.Drawing.Size(26, 22);
            btnXmlSelect.TabIndex = 2;
            btnXmlSelect.Text = "...";
            btnXmlSelect.Click += new System.EventHandler(this.btnXmlSelect_Click);
            // 
            // txtXmlPath
            // 
            txtXmlPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            txtXmlPath.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtXmlPath.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            txtXmlPath.Location = new System.Drawing.Point(0, 20);
            txtXmlPath.Name = "txtXmlPath";
            txtXmlPath.Size = new System.Drawing.Size(448, 21);
            txtXmlPath.TabIndex = 1;
            txtXmlPath.Text = "";
            // 
            // label1
            // 
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(474, 20);
            label1.TabIndex = 0;
            label1.Text = "XMLパス：（VisualStudioからコンパイルされたXMLです。[例：sample/XDocSample.xml]）";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(rdoNameSpaceMultiSheets);
            this.groupBox1.Controls.Add(rdoClassMultiSheets);
            this.groupBox1.Controls.Add(rdoOneSheet);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 42);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "出力形式";
            // 
            // rdoNameSpaceMultiSheets
            // 
            rdoNameSpaceMultiSheets.Location = new System.Drawing.Point(278, 16);
            rdoNameSpaceMultiSheets.Name = "rdoNameSpaceMultiSheets";
            rdoNameSpaceMultiSheets.Size = new System.Drawing.Size(192, 24);
            rdoNameSpaceMultiSheets.TabIndex = 2;
            rdoNameSpaceMultiSheets.Text = "ネームスペースごとにシートに纏める";
            // 
            // rdoClassMultiSheets
            // 
            rdoClassMultiSheets.Location = new System.Drawing.Point(132, 16);
            rdoClassMultiSheets.Name = "rdoClassMultiSheets";
            rdoClassMultiSheets.Size = new System.Drawing.Size(152, 24);
            rdoClassMultiSheets.TabIndex = 1;
            rdoClassMultiSheets.Text = "クラスごとにシートに纏める";
            // 
            // rdoOneSheet
            // 
            rdoOneSheet.Checked = true;
            rdoOneSheet.Location = new System.Drawing.Point(8, 16);
            rdoOneSheet.Name = "rdoOneSheet";
            rdoOneSheet.Size = new System.Drawing.Size(126, 24);
            rdoOneSheet.TabIndex = 0;
            rdoOneSheet.TabStop = true;
            rdoOneSheet.Text = "一つのシートに纏める";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(186, 86);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(108, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "Excel作成";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmXmlHelpOutput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(474, 111);
            this.Controls.Add(btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmXmlHelpOutput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XMLからExcelヘルプ作成";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmXmlHelpOutput_KeyDown);
            this.Load += new System.EventHandler(this.frmXmlHelpOutput_Load);
            panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region XMLからExcelヘルプ作成のイベント

        /// <summary>
        /// 画面ロード時イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント</param>
        private void frmXmlHelpOutput_Load(object sender, System.EventArgs e)
        {
            // Passes action code 0 to the base form's dispatcher when the form loads; Action0, the
            // matching no-argument method in this class, has an empty body.
            Gen_Act_Cmd(0);
        }
        #endregion

        /// <summary>
        /// XMLからExcelヘルプ作成の文字数による幅
        /// </summary>
        private static UInt16 GetColumnWidth(string content)
        {
            // Width is the byte count from StringUtil.getByteCount times 250, so a 4-byte count
            // gives 1000. The cast to UInt16 wraps above 262 bytes: 263 bytes gives 65750, which
            // is stored as 214.
            return (UInt16)((StringUtil.getByteCount(content)) * 250);
        }

        /// <summary>
        /// 列挙型の日本語化
        /// </summary>
        public string GetObjectTypeName(ObjectTypeEnum pobjObjectTypeEnum)
        {
            // Values with no case below fall through and return this empty string.
            string strReturnValue = "";

            // Maps each enum member to a half-width katakana label shown in the type column of the
            // detail sheets; Error and None get their own labels as well.
            switch (pobjObjectTypeEnum)
            {
                case ObjectTypeEnum.N:
                    strReturnValue = "ﾈｰﾑｽﾍﾟｰｽ";
                    break;
                case ObjectTypeEnum.T:
                    strReturnValue = "ｸﾗｽ";
                    break;
                case ObjectTypeEnum.F:
                    strReturnValue = "ﾌｨｰﾙﾄﾞ";
                    break;
                case ObjectTypeEnum.P:
                    strReturnValue = "ﾌﾟﾛﾊﾟﾃｨ";
                    break;
                case ObjectTypeEnum.M:
                    strReturnValue = "ﾒｿｯﾄﾞ";
                    break;
                case ObjectTypeEnum.E:
                    strReturnValue = "ｲﾍﾞﾝﾄ";
                    break;
                case ObjectTypeEnum.Error:
                    strReturnValue = "解析ｴﾗｰ";
                    break;
                case ObjectTypeEnum.None:
                    strReturnValue = "新しい型";
                    break;
            }

            return strReturnValue;
        }

        /// <summary>
        /// XMLからExcelヘルプ作成の表紙作
        /// </summary>
        private void MakeFirstPage(MyXls.XlsDocument pobjXlsDocument, MyXls.Worksheet pobjWorksheet,
            MyXls.XF cellXF, ArrayList pobjArrayList)
        {
            // intMaxLength[k] tracks the widest content seen in cell column k+1, starting from the
            // header text width.
            MyXls.Cells myCells = pobjWorksheet.Cells;
            MyXls.ColumnInfo columnInfo;
            UInt16[] intMaxLength = new UInt16[4];

            // Row 1 is the header row and uses the format exactly as the caller passed it; data
            // rows begin at row 2.
            myCells.AddValueCellXF(1, 1, "No.", cellXF);
            intMaxLength[0] = GetColumnWidth("No.");
            myCells.AddValueCellXF(1, 2, "ﾈｰﾑｽﾍﾟｰｽ", cellXF);
            intMaxLength[1] = GetColumnWidth("ﾈｰﾑｽﾍﾟｰｽ");
            myCells.AddValueCellXF(1, 3, "ｸﾗｽ名", cellXF);
            intMaxLength[2] = GetColumnWidth("ｸﾗｽ名");
            myCells.AddValueCellXF(1, 4, "概要", cellXF);
            intMaxLength[3] = GetColumnWidth("概要");

            // From here the shared format is changed for the data rows, so the caller must reset
            // alignment and color before reusing it for another sheet's header.
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.General;
            cellXF.PatternColorIndex = 1;

            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                ExcelHelpLineObj objExcelHelpLineObj = (ExcelHelpLineObj)pobjArrayList[i];

                // Only the row-number column is centered, so alignment is switched to Centered and
                // back to General inside every iteration.
                cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
                // Row numbers count from 1 in list order, so the third entry lands in row 4 with
                // number "3".
                myCells.AddValueCellXF(i + 2, 1, (i + 1).ToString(), cellXF);
                intMaxLength[0] = Math.Max(intMaxLength[0], GetColumnWidth((i + 1).ToString()));
                cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.General;
                myCells.AddValueCellXF(i + 2, 2, objExcelHelpLineObj.NameSpace, cellXF);
                intMaxLength[1] = Math.Max(intMaxLength[1], GetColumnWidth(objExcelHelpLineObj.NameSpace));
                myCells.AddValueCellXF(i + 2, 3, objExcelHelpLineObj.ClassName, cellXF);
                intMaxLength[2] = Math.Max(intMaxLength[2], GetColumnWidth(objExcelHelpLineObj.ClassName));
                myCells.AddValueCellXF(i + 2, 4, objExcelHelpLineObj.ClassSummary, cellXF);
                intMaxLength[3] = Math.Max(intMaxLength[3], GetColumnWidth(objExcelHelpLineObj.ClassSummary));
            }

            // Index i is the zero-based column index that matches intMaxLength[i].
            for (int i = 0; i < 4; i++)
            {
                columnInfo = new MyXls.ColumnInfo(pobjXlsDocument, pobjWorksheet);
                columnInfo.ColumnIndexStart = (UInt16)i;
                columnInfo.ColumnIndexEnd = (UInt16)i;
                // Width has a lower bound of 1300 for the number column and 6000 for the others,
                // with no upper bound. A name column measuring 4500 is widened to 6000, and one
                // measuring 8000 keeps 8000.
                if ((i == 0) && (intMaxLength[i] < 1300))
                {
                    columnInfo.Width = 1300;
                }
                else if ((i > 0) && (intMaxLength[i] < 6000))
                {
                    columnInfo.Width = 6000;
                }
                else
                {
                    columnInfo.Width = intMaxLength[i];
                }
                pobjWorksheet.AddColumnInfo(columnInfo);
            }
        }

        /// <summary>
        /// XMLからExcelヘルプ作成のシートのリスト
        /// </summary>
        private void MakeSheet(MyXls.XlsDocument pobjXlsDocument, MyXls.Worksheet pobjWorksheet,
            MyXls.XF cellXF, ArrayList pobjArrayList)
        {
            // Lays out one detail sheet of eight columns: namespace, class, member type, member
            // name, summary, parameters, return value and remarks, with one row per list entry.
            MyXls.Cells myCells = pobjWorksheet.Cells;
            MyXls.ColumnInfo columnInfo;
            UInt16[] intMaxLength = new UInt16[8];

            myCells.AddValueCellXF(1, 1, "ﾈｰﾑｽﾍﾟｰｽ", cellXF);
            intMaxLength[0] = GetColumnWidth("ﾈｰﾑｽﾍﾟｰｽ");
            myCells.AddValueCellXF(1, 2, "ｸﾗｽ名", cellXF);
            intMaxLength[1] = GetColumnWidth("ｸﾗｽ名");
            myCells.AddValueCellXF(1, 3, "ﾀｲﾌﾟ", cellXF);
            intMaxLength[2] = GetColumnWidth("ﾀｲﾌﾟ");
            myCells.AddValueCellXF(1, 4, "ｵﾌﾞｼﾞｪｸﾄ名", cellXF);
            intMaxLength[3] = GetColumnWidth("ｵﾌﾞｼﾞｪｸﾄ名");
            myCells.AddValueCellXF(1, 5, "概要", cellXF);
            intMaxLength[4] = GetColumnWidth("概要");
            myCells.AddValueCellXF(1, 6, "引数", cellXF);
            intMaxLength[5] = GetColumnWidth("引数");
            myCells.AddValueCellXF(1, 7, "戻り値", cellXF);
            intMaxLength[6] = GetColumnWidth("戻り値");
            myCells.AddValueCellXF(1, 8, "解説", cellXF);
            intMaxLength[7] = GetColumnWidth("解説");

            // Data rows switch the shared format to General alignment and color index 1; the
            // caller resets both before the next header row.
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.General;
            cellXF.PatternColorIndex = 1;

            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                ExcelHelpLineObj objExcelHelpLineObj = (ExcelHelpLineObj)pobjArrayList[i];

                myCells.AddValueCellXF(i + 2, 1, objExcelHelpLineObj.NameSpace, cellXF);
                intMaxLength[0] = Math.Max(intMaxLength[0], GetColumnWidth(objExcelHelpLineObj.NameSpace));
                myCells.AddValueCellXF(i + 2, 2, objExcelHelpLineObj.ClassName, cellXF);
                intMaxLength[1] = Math.Max(intMaxLength[1], GetColumnWidth(objExcelHelpLineObj.ClassName));
                // The type label is computed twice per row, once for the cell and once for the
                // width measurement.
                myCells.AddValueCellXF(i + 2, 3, GetObjectTypeName(objExcelHelpLineObj.ObjectType), cellXF);
                intMaxLength[2] = Math.Max(intMaxLength[2], GetColumnWidth(GetObjectTypeName(objExcelHelpLineObj.ObjectType)));
                myCells.AddValueCellXF(i + 2, 4, objExcelHelpLineObj.ObjectName, cellXF);
                intMaxLength[3] = Math.Max(intMaxLength[3], GetColumnWidth(objExcelHelpLineObj.ObjectName));
                myCells.AddValueCellXF(i + 2, 5, objExcelHelpLineObj.Summary, cellXF);
                intMaxLength[4] = Math.Max(intMaxLength[4], GetColumnWidth(objExcelHelpLineObj.Summary));
                myCells.AddValueCellXF(i + 2, 6, objExcelHelpLineObj.Parameters, cellXF);
                intMaxLength[5] = Math.Max(intMaxLength[5], GetColumnWidth(objExcelHelpLineObj.Parameters));
                myCells.AddValueCellXF(i + 2, 7, objExcelHelpLineObj.ReturnValue, cellXF);
                intMaxLength[6] = Math.Max(intMaxLength[6], GetColumnWidth(objExcelHelpLineObj.ReturnValue));
                myCells.AddValueCellXF(i + 2, 8, objExcelHelpLineObj.Remarks, cellXF);
                intMaxLength[7] = Math.Max(intMaxLength[7], GetColumnWidth(objExcelHelpLineObj.Remarks));
            }

            // Each of the eight columns is clamped to the range 2000 to 10000.
            for (int i = 0; i < 8; i++)
            {
                columnInfo = new MyXls.ColumnInfo(pobjXlsDocument, pobjWorksheet);
                columnInfo.ColumnIndexStart = (UInt16)i;
                columnInfo.ColumnIndexEnd = (UInt16)i;
                // For example, 12500 becomes 10000, 1500 becomes 2000, and 4750 is kept as is.
                if (intMaxLength[i] > 10000)
                {
                    columnInfo.Width = 10000;
                }
                else if (intMaxLength[i] < 2000)
                {
                    columnInfo.Width = 2000;
                }
                else
                {
                    columnInfo.Width = intMaxLength[i];
                }
                pobjWorksheet.AddColumnInfo(columnInfo);
            }
        }

        /// <summary>
        /// XMLからExcelヘルプ作成の書類を生成して保存する
        /// </summary>
        /// <param name="pstrSaveExcelFileName">String</param>
        /// <param name="pobjArrayList">ArrayList</param>
        private void MakeExcelHelpOneSheet(string pstrSaveExcelFileName, ArrayList pobjArrayList)
        {
            // The workbook's file name is only the leaf of the chosen path; the directory is
            // passed separately to Save at the end.
            MyXls.XlsDocument myXlsDoc = new MyXls.XlsDocument();
            myXlsDoc.FileName = Path.GetFileName(pstrSaveExcelFileName);
            myXlsDoc.SummaryInformation.Author = "DraroNo";
            myXlsDoc.SummaryInformation.Subject = "DotNet Doc";
            myXlsDoc.SummaryInformation.Comments = "This excel file generated by DraroNo! http://www.dbtool.example";
            myXlsDoc.DocumentSummaryInformation.Company = "DraroNo";

            MyXls.Worksheet myWorksheet;
            // One XF is created per workbook and shared by every cell. The values set below
            // (9-point font, height in twentieths of a point, solid pattern, thin borders on all
            // sides) form the header style that MakeFirstPage and MakeSheet start from.
            MyXls.XF cellXF = myXlsDoc.NewXF();
            UInt16 fontSize = 9;
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.Font.FontName = "ＭＳ ゴシック";
            cellXF.Font.Height = (UInt16)(fontSize * 20);
            cellXF.Pattern = 1;
            cellXF.PatternColorIndex = 50;
            cellXF.UseBorder = true;
            cellXF.TopLineStyle = 1;
            cellXF.BottomLineStyle = 1;
            cellXF.LeftLineStyle = 1;
            cellXF.RightLineStyle = 1;

            // arrayList receives the first entry for each distinct namespace plus class name and
            // feeds the cover sheet; htTmp indexes those entries by the concatenated key.
            ExcelHelpLineObj objExcelHelpLineObj;
            ArrayList arrayList = new ArrayList();
            Hashtable htTmp = new Hashtable();

            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                objExcelHelpLineObj = ((ExcelHelpLineObj)pobjArrayList[i]);
                // The first entry for a key is kept. A later entry for the same key with a
                // non-empty ClassSummary overwrites the kept entry's summary, so the last
                // non-empty summary wins. The kept object is also an element of pobjArrayList, so
                // the change is visible there too.
                if (htTmp.ContainsKey(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName) == false)
                {
                    htTmp.Add(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName, objExcelHelpLineObj);
                    arrayList.Add(objExcelHelpLineObj);
                }
                else if (StringUtil.IsNullOrZeroLengthString(objExcelHelpLineObj.ClassSummary) == false)
                {
                    ExcelHelpLineObj tmp = (ExcelHelpLineObj)htTmp[objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName];
                    tmp.ClassSummary = objExcelHelpLineObj.ClassSummary;
                }
            }

            myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed("表紙");
            // Alignment and color are reset to the header style before each sheet because the
            // previous call left the shared format in its data-row state.
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.PatternColorIndex = 50;
            MakeFirstPage(myXlsDoc, myWorksheet, cellXF, arrayList);

            myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed("開発ドキュメント");
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.PatternColorIndex = 50;
            // The detail sheet gets the full, undeduplicated list, so every parsed member appears
            // in one sheet.
            MakeSheet(myXlsDoc, myWorksheet, cellXF, pobjArrayList);

            // The second argument lets MyXls write over an existing file; the save dialog has
            // already asked the user about overwriting.
            myXlsDoc.Save(Path.GetDirectoryName(pstrSaveExcelFileName), true);
        }

        /// <summary>
        /// Excelヘルプの書類を生成して保存する（クラスごとにシートに纏める）
        /// </summary>
        /// <param name="pstrSaveExcelFileName">String</param>
        /// <param name="pobjArrayList">ArrayList</param>
        private void MakeExcelHelpClassMultiSheets(string pstrSaveExcelFileName, ArrayList pobjArrayList)
        {
            MyXls.XlsDocument myXlsDoc = new MyXls.XlsDocument();
            myXlsDoc.FileName = Path.GetFileName(pstrSaveExcelFileName);
            myXlsDoc.SummaryInformation.Author = "DraroNo";
            myXlsDoc.SummaryInformation.Subject = "DotNet Doc";
            myXlsDoc.SummaryInformation.Comments = "This excel file generated by DraroNo! http://www.dbtool.example";
            myXlsDoc.DocumentSummaryInformation.Company = "DraroNo";

            MyXls.Worksheet myWorksheet;
            MyXls.XF cellXF = myXlsDoc.NewXF();
            UInt16 fontSize = 9;
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.Font.FontName = "ＭＳ ゴシック";
            cellXF.Font.Height = (UInt16)(fontSize * 20);
            cellXF.Pattern = 1;
            cellXF.PatternColorIndex = 50;
            cellXF.UseBorder = true;
            cellXF.TopLineStyle = 1;
            cellXF.BottomLineStyle = 1;
            cellXF.LeftLineStyle = 1;
            cellXF.RightLineStyle = 1;

            ExcelHelpLineObj objExcelHelpLineObj;
            ArrayList arrayList;
            // arrayListClasses keeps class names in first-seen order, because Hashtable
            // enumeration order is not defined; htTmp maps each class name to its own list of
            // rows.
            ArrayList arrayListClasses = new ArrayList();
            Hashtable htTmp = new Hashtable();
            ArrayList arrayFirstList = new ArrayList();
            Hashtable htTmpFirst = new Hashtable();

            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                objExcelHelpLineObj = ((ExcelHelpLineObj)pobjArrayList[i]);

                // Rows are grouped by ClassName alone, so classes with the same name in different
                // namespaces go to one shared sheet. The cover-sheet list below still keys on
                // namespace plus class.
                if (htTmp.ContainsKey(objExcelHelpLineObj.ClassName) == false)
                {
                    arrayList = new ArrayList();
                    htTmp.Add(objExcelHelpLineObj.ClassName, arrayList);
                    arrayListClasses.Add(objExcelHelpLineObj.ClassName);
                }
                else
                {
                    arrayList = (ArrayList)htTmp[objExcelHelpLineObj.ClassName];
                }
                arrayList.Add(objExcelHelpLineObj);

                // Same cover-sheet deduplication and summary merge as in MakeExcelHelpOneSheet.
                if (htTmpFirst.ContainsKey(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName) == false)
                {
                    htTmpFirst.Add(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName, objExcelHelpLineObj);
                    arrayFirstList.Add(objExcelHelpLineObj);
                }
                else if (StringUtil.IsNullOrZeroLengthString(objExcelHelpLineObj.ClassSummary) == false)
                {
                    ExcelHelpLineObj tmp = (ExcelHelpLineObj)htTmpFirst[objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName];
                    tmp.ClassSummary = objExcelHelpLineObj.ClassSummary;
                }
            }
            myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed("表紙");
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.PatternColorIndex = 50;
            MakeFirstPage(myXlsDoc, myWorksheet, cellXF, arrayFirstList);

            // One sheet per class, in the order classes first appeared, each named with the class
            // name as it stands.
            for (int i = 0; i < arrayListClasses.Count; i++)
            {
                myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed(arrayListClasses[i].ToString());
                cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
                cellXF.PatternColorIndex = 50;
                MakeSheet(myXlsDoc, myWorksheet, cellXF, (ArrayList)htTmp[arrayListClasses[i].ToString()]);
            }
            myXlsDoc.Save(Path.GetDirectoryName(pstrSaveExcelFileName), true);
        }

        /// <summary>
        /// Excelヘルプの書類を生成して保存する（ネームスペースごとにシートに纏める）
        /// </summary>
        /// <param name="pstrSaveExcelFileName">String</param>
        /// <param name="pobjArrayList">ArrayList</param>
        private void MakeExcelHelpNameSpaceMultiSheets(string pstrSaveExcelFileName, ArrayList pobjArrayList)
        {
            MyXls.XlsDocument myXlsDoc = new MyXls.XlsDocument();
            myXlsDoc.FileName = Path.GetFileName(pstrSaveExcelFileName);
            myXlsDoc.SummaryInformation.Author = "DraroNo";
            myXlsDoc.SummaryInformation.Subject = "DotNet Doc";
            myXlsDoc.SummaryInformation.Comments = "This excel file generated by DraroNo! http://www.dbtool.example";
            myXlsDoc.DocumentSummaryInformation.Company = "DraroNo";

            MyXls.Worksheet myWorksheet;
            MyXls.XF cellXF = myXlsDoc.NewXF();
            UInt16 fontSize = 9;
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.Font.FontName = "ＭＳ ゴシック";
            cellXF.Font.Height = (UInt16)(fontSize * 20);
            cellXF.Pattern = 1;
            cellXF.PatternColorIndex = 50;
            cellXF.UseBorder = true;
            cellXF.TopLineStyle = 1;
            cellXF.BottomLineStyle = 1;
            cellXF.LeftLineStyle = 1;
            cellXF.RightLineStyle = 1;

            ExcelHelpLineObj objExcelHelpLineObj;
            ArrayList arrayList;
            ArrayList arrayListNameSpace = new ArrayList();
            Hashtable htNameSpace = new Hashtable();
            ArrayList arrayFirstList = new ArrayList();
            Hashtable htFirst = new Hashtable();

            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                objExcelHelpLineObj = ((ExcelHelpLineObj)pobjArrayList[i]);

                // Empty or null namespaces are replaced with a fixed label on the row object
                // itself, before any key is built. This gives such rows a usable sheet name and
                // grouping key, and the label also shows up in the namespace column.
                if (StringUtil.IsNullOrZeroLengthString(objExcelHelpLineObj.NameSpace))
                {
                    objExcelHelpLineObj.NameSpace = "空ﾈｰﾑｽﾍﾟｰｽ";
                }

                // Rows are grouped by namespace; arrayListNameSpace keeps the first-seen order for
                // sheet creation.
                if (htNameSpace.ContainsKey(objExcelHelpLineObj.NameSpace) == false)
                {
                    arrayList = new ArrayList();
                    htNameSpace.Add(objExcelHelpLineObj.NameSpace, arrayList);
                    arrayListNameSpace.Add(objExcelHelpLineObj.NameSpace);
                }
                else
                {
                    arrayList = (ArrayList)htNameSpace[objExcelHelpLineObj.NameSpace];
                }
                arrayList.Add(objExcelHelpLineObj);

                if (htFirst.ContainsKey(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName) == false)
                {
                    htFirst.Add(objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName, objExcelHelpLineObj);
                    arrayFirstList.Add(objExcelHelpLineObj);
                }
                else if (StringUtil.IsNullOrZeroLengthString(objExcelHelpLineObj.ClassSummary) == false)
                {
                    ExcelHelpLineObj tmp = (ExcelHelpLineObj)htFirst[objExcelHelpLineObj.NameSpace + objExcelHelpLineObj.ClassName];
                    tmp.ClassSummary = objExcelHelpLineObj.ClassSummary;
                }
            }
            myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed("表紙");
            cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
            cellXF.PatternColorIndex = 50;
            MakeFirstPage(myXlsDoc, myWorksheet, cellXF, arrayFirstList);

            for (int i = 0; i < arrayListNameSpace.Count; i++)
            {
                // The workbook format allows at most 31 characters in a sheet name.
                string strSheetName = arrayListNameSpace[i].ToString();
                if (strSheetName.Length > 31)
                {
                    strSheetName = strSheetName.Substring(0, 31);
                }
                myWorksheet = myXlsDoc.Workbook.Worksheets.AddNamed(strSheetName);
                cellXF.HorizontalAlignment = MyXls.HorizontalAlignments.Centered;
                cellXF.PatternColorIndex = 50;
                // The group lookup uses the full namespace, not the shortened sheet name, so only
                // the sheet title is truncated.
                MakeSheet(myXlsDoc, myWorksheet, cellXF, (ArrayList)htNameSpace[arrayListNameSpace[i].ToString()]);
            }
            myXlsDoc.Save(Path.GetDirectoryName(pstrSaveExcelFileName), true);
        }

        /// <summary>
        /// XMLからExcelヘルプ作成の保存先Excelファイル名を取得する
        /// </summary>
        private string GetSaveExcelFileName()
        {
            // Returns the chosen path, or an empty string when the dialog is cancelled; Action1
            // treats the empty string as "do nothing".
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (StringUtil.IsNullOrZeroLengthString(this.LastSelectedFolder))
            {
                // Only Action2 sets LastSelectedFolder, so after an XML file is picked the save
                // dialog opens in that file's folder.
                saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
            }
            else
            {
                saveFileDialog.InitialDirectory = this.LastSelectedFolder;
            }
            saveFileDialog.Filter = "Excelﾌｧｲﾙ(*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.Title = "ファイル保存";
            // The dialog itself asks for confirmation before an existing file is replaced, and it
            // rejects paths in folders that do not exist.
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.CheckPathExists = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog.FileName;
            }

            return "";
        }
        #region methods

        /// <summary>
        /// アクション１
        /// </summary>
        private void Action0()
        {
        }

        /// <summary>
        /// アクション２
        /// </summary>
        private void Action1()
        {
            string strSaveFileName;
            ArrayList arrayListExcelHelpLine;

            // The path must be non-empty and end in ".xml". The check is case-sensitive, so
            // "Help.XML" is rejected and focus returns to the text box.
            if ((StringUtil.IsNullOrZeroLengthString(txtXmlPath.Text)) ||
                (!this.txtXmlPath.Text.EndsWith(".xml")))
            {
                GCom.ShowInfoMessageBox("VisualStudioからコンパイルしたXMLﾌｧｲﾙを入力してください。");
                this.txtXmlPath.Focus();

                return;
            }

            // Existence is checked only here; a missing file shows a message and leaves the form
            // open.
            if (com.drarono.util.FileUtil.IsFileExist(this.txtXmlPath.Text))
            {
                XmlHelpExcelXML objXmlHelpExcelXML = new XmlHelpExcelXML();
                // Parsing happens before the save dialog appears, so the parsed list is built even
                // if the user then cancels.
                arrayListExcelHelpLine = objXmlHelpExcelXML.MakeExcelHelp(this.txtXmlPath.Text);

                // Cancelling the save dialog ends the method without a message and leaves the form
                // open.
                strSaveFileName = this.GetSaveExcelFileName();

                if (!StringUtil.IsNullOrZeroLengthString(strSaveFileName))
                {
                    // Exactly one layout method runs, chosen by the checked radio button;
                    // rdoOneSheet is checked when the form is built.
                    if (this.rdoOneSheet.Checked)
                    {
                        MakeExcelHelpOneSheet(strSaveFileName, arrayListExcelHelpLine);
                    }
                    else if (this.rdoClassMultiSheets.Checked)
                    {
                        MakeExcelHelpClassMultiSheets(strSaveFileName, arrayListExcelHelpLine);
                    }
                    else if (this.rdoNameSpaceMultiSheets.Checked)
                    {
                        MakeExcelHelpNameSpaceMultiSheets(strSaveFileName, arrayListExcelHelpLine);
                    }

                    // The success message and Close run after the layout method returns; an
                    // exception from parsing or saving would skip both.
                    GCom.ShowInfoMessageBox("[" + strSaveFileName + "]は作成しました。");
                    this.Close();

                    return;
                }
            }
            else
            {
                GCom.ShowInfoMessageBox("XMLﾌｧｲﾙが存在していません。");
            }
        }

        /// <summary>
        /// XMLからExcelヘルプ作成の書類を生成して保存する
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Passes action code 1 to the base form's dispatcher, just as Load passes 0.
            Gen_Act_Cmd(1);
        }

        /// <summary>
        /// アクション3
        /// </summary>
        private void Action2()
        {
            // Picks one existing XML file and records its folder for later dialogs.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (StringUtil.IsNullOrZeroLengthString(this.LastSelectedFolder))
            {
                openFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
            }
            else
            {
                openFileDialog.InitialDirectory = this.LastSelectedFolder;
            }
            openFileDialog.Filter = "XMLファイル(*.xml)|*.xml";
            openFileDialog.Title = "XMLファイルを選択してください";
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change the default used when LastSelectedFolder is empty.
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFileName = openFileDialog.FileName;
                // GetFullPath ensures GetDirectoryName returns an absolute folder even if the
                // dialog returns a relative name.
                this.LastSelectedFolder = Path.GetDirectoryName(Path.GetFullPath(strFileName));
                this.txtXmlPath.Text = strFileName;
            }
        }

        /// <summary>
        /// XMLからExcelヘルプ作成のXMLの選択
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnXmlSelect_Click(object sender, System.EventArgs e)
        {
            // Passes action code 2 to the base form's dispatcher; Action2 is the method here that
            // opens the XML file dialog.
            Gen_Act_Cmd(2);
        }

        /// <summary>
        /// XMLからExcelヘルプ作成のEsc操作
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">KeyEventArgs</param>
        /// <remarks>Escキー押すと、画面クローズされる</remarks>
        private void frmXmlHelpOutput_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in InitializeComponent, so Escape reaches the form and closes
            // it even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }

    /// <summary>
    /// Excelヘルプお行可能成オブジェクト
    /// </summary>
    internal class ExcelHelpLineObj
    {
        /// <summary>
        /// クラス名の取得と設定
        /// </summary>
        public string ClassName
        {
            // Holds one parsed documentation row: the namespace, class and member it belongs to,
            // plus the text blocks written to the sheets.
            get
            {
                return this.mstrClassName;
            }
            set
            {
                // Null or empty names are replaced with a fixed placeholder, so grouping by class
                // never uses an empty key once the property has been set. The backing field stays
                // empty until the first assignment.
                if (StringUtil.IsNullOrZeroLengthString(value))
                {
                    this.mstrClassName = "ClassNameIsNothing";
                    return;
                }
                this.mstrClassName = value;
            }
        }

        /// <summary>メンバーの名前</summary>
        public string MemberName = "";
        /// <summary>オブジェクトのネームスペース</summary>
        public string NameSpace = "";
        /// <summary>
        /// Starts empty and is changed only through the ClassName setter.
        /// </summary>
        private string mstrClassName = "";
        /// <summary>オブジェクトのタイプ</summary>
        public ObjectTypeEnum ObjectType = ObjectTypeEnum.None;
        /// <summary>オブジェクトの名前</summary>
        public string ObjectName = "";
        /// <summary>クラスの概要</summary>
        public string ClassSummary = "";
        /// <summary>オブジェクトの概要</summary>
        public string Summary = "";
        /// <summary>オブジェクトの引数</summary>
        public string Parameters = "";
        /// <summary>オブジェクトの戻り値</summary>
        public string ReturnValue = "";
        /// <summary>オブジェクトの例</summary>
        public string Example = "";
        /// <summary>オブジェクトの解説</summary>
        public string Remarks = "";
    }
}
