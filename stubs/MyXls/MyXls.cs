// MyXls の代用品（スタンドイン）: 呼び出し側が使う API だけを持ち、NPOI で本物の .xls を書く。
using System;
using System.Collections;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace MyXls
{
	/// <summary>文字の横位置</summary>
	public enum HorizontalAlignments { General = 0, Centered = 1 }

	/// <summary>Excel 文書（ブック一つ）。Save で FileName のファイルを指定フォルダに書く。</summary>
	public class XlsDocument
	{
		internal HSSFWorkbook mobjBook = new HSSFWorkbook();
		private Hashtable mobjStyles = new Hashtable();
		private Workbook mobjWorkbook;
		private SummaryInformationSection mobjSummary = new SummaryInformationSection();
		private DocumentSummaryInformationSection mobjDocSummary = new DocumentSummaryInformationSection();
		public string FileName;

		public XlsDocument() { mobjWorkbook = new Workbook(this); }
		public SummaryInformationSection SummaryInformation { get { return mobjSummary; } }
		public DocumentSummaryInformationSection DocumentSummaryInformation { get { return mobjDocSummary; } }
		public Workbook Workbook { get { return mobjWorkbook; } }
		public XF NewXF() { return new XF(); }

		/// <summary>フォルダ dir に FileName の名前で保存する。overwrite が false で既にあれば例外。</summary>
		public void Save(string dir, bool overwrite)
		{
			string path = Path.Combine(dir == null ? "" : dir, FileName);
			if (!overwrite && File.Exists(path)) throw new IOException("ファイルは既に存在します: " + path);
			mobjBook.CreateInformationProperties();
			// NPOI は null の値を書けないので、設定されたものだけを渡す
			if (mobjSummary.Author != null) mobjBook.SummaryInformation.Author = mobjSummary.Author;
			if (mobjSummary.Subject != null) mobjBook.SummaryInformation.Subject = mobjSummary.Subject;
			if (mobjSummary.Comments != null) mobjBook.SummaryInformation.Comments = mobjSummary.Comments;
			if (mobjDocSummary.Company != null) mobjBook.DocumentSummaryInformation.Company = mobjDocSummary.Company;
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write)) mobjBook.Write(fs);
		}

		/// <summary>XF のその時点の内容に当たるセル書式（同じ内容なら使い回す。.xls は書式数に上限があるため）</summary>
		internal ICellStyle GetStyle(XF xf)
		{
			string key = xf.HorizontalAlignment + "|" + xf.Font.FontName + "|" + xf.Font.Height + "|" + xf.Pattern + "|" + xf.PatternColorIndex + "|"
				+ xf.UseBorder + "|" + xf.TopLineStyle + "|" + xf.BottomLineStyle + "|" + xf.LeftLineStyle + "|" + xf.RightLineStyle + "|" + xf.BottomLineColorIndex;
			ICellStyle style = (ICellStyle)mobjStyles[key];
			if (style != null) return style;
			style = mobjBook.CreateCellStyle();
			style.Alignment = xf.HorizontalAlignment == HorizontalAlignments.Centered ? HorizontalAlignment.Center : HorizontalAlignment.General;
			IFont font = mobjBook.CreateFont();
			if (xf.Font.FontName != null) font.FontName = xf.Font.FontName;
			if (xf.Font.Height > 0) font.FontHeight = xf.Font.Height;
			style.SetFont(font);
			style.FillPattern = (FillPattern)xf.Pattern;
			style.FillForegroundColor = (short)xf.PatternColorIndex;
			if (xf.UseBorder)
			{
				style.BorderTop = (BorderStyle)xf.TopLineStyle;
				style.BorderBottom = (BorderStyle)xf.BottomLineStyle;
				style.BorderLeft = (BorderStyle)xf.LeftLineStyle;
				style.BorderRight = (BorderStyle)xf.RightLineStyle;
				if (xf.BottomLineColorIndex != 0) style.BottomBorderColor = (short)xf.BottomLineColorIndex;
			}
			mobjStyles[key] = style;
			return style;
		}
	}

	public class SummaryInformationSection
	{
		public string Author;
		public string Subject;
		public string Comments;
	}

	public class DocumentSummaryInformationSection
	{
		public string Company;
	}

	public class Workbook
	{
		private Worksheets mobjSheets;
		internal Workbook(XlsDocument doc) { mobjSheets = new Worksheets(doc); }
		public Worksheets Worksheets { get { return mobjSheets; } }
	}

	public class Worksheets
	{
		private XlsDocument mobjDoc;
		internal Worksheets(XlsDocument doc) { mobjDoc = doc; }
		/// <summary>名前付きのシートを末尾に追加する（.xls のシート名は 31 文字まで、大文字小文字を区別せず一意なので、重なる名前には (2)、(3)… を付ける）</summary>
		public Worksheet AddNamed(string name)
		{
			string s = name.Length > 31 ? name.Substring(0, 31) : name;
			for (int i = 2; mobjDoc.mobjBook.GetSheetIndex(s) >= 0; i++)
			{
				string n = "(" + i + ")";
				s = (name.Length > 31 - n.Length ? name.Substring(0, 31 - n.Length) : name) + n;
			}
			return new Worksheet(mobjDoc, mobjDoc.mobjBook.CreateSheet(s));
		}
	}

	public class Worksheet
	{
		private ISheet mobjSheet;
		private Cells mobjCells;
		internal Worksheet(XlsDocument doc, ISheet sheet) { mobjSheet = sheet; mobjCells = new Cells(doc, sheet); }
		public Cells Cells { get { return mobjCells; } }

		/// <summary>列幅（1/256 文字単位）を ColumnIndexStart..ColumnIndexEnd（0 始まり）に付ける。追加した時点の値を使う。</summary>
		public void AddColumnInfo(ColumnInfo ci)
		{
			for (int i = ci.ColumnIndexStart; i <= ci.ColumnIndexEnd; i++)
				mobjSheet.SetColumnWidth(i, Math.Min((int)ci.Width, 255 * 256));
		}
	}

	/// <summary>シートのセル。行・列の番号は 1 始まり。</summary>
	public class Cells
	{
		private XlsDocument mobjDoc;
		private ISheet mobjSheet;
		internal Cells(XlsDocument doc, ISheet sheet) { mobjDoc = doc; mobjSheet = sheet; }

		public Cell AddValueCell(int row, int col, object value) { return AddValueCellXF(row, col, value, null); }

		/// <summary>値のセルを書く。xf はこの時点の内容が使われる（後で xf を変えてもこのセルは変わらない）。</summary>
		public Cell AddValueCellXF(int row, int col, object value, XF xf)
		{
			IRow r = mobjSheet.GetRow(row - 1);
			if (r == null) r = mobjSheet.CreateRow(row - 1);
			ICell c = r.CreateCell(col - 1);
			if (value is string) c.SetCellValue((string)value);
			else if (value is bool) c.SetCellValue((bool)value);
			else if (value is DateTime) c.SetCellValue((DateTime)value);
			else if (value is IConvertible && !(value is DBNull) && !(value is char)) c.SetCellValue(Convert.ToDouble(value));
			else if (value != null && !(value is DBNull)) c.SetCellValue(value.ToString());
			if (xf != null) c.CellStyle = mobjDoc.GetStyle(xf);
			return new Cell(c);
		}
	}

	public class Cell
	{
		internal ICell mobjCell;
		internal Cell(ICell cell) { mobjCell = cell; }
	}

	/// <summary>列幅の指定</summary>
	public class ColumnInfo
	{
		public ushort ColumnIndexStart;
		public ushort ColumnIndexEnd;
		public ushort Width;
		public ColumnInfo(XlsDocument doc, Worksheet sheet) { }
	}

	/// <summary>セル書式。Height はツイップ（1/20 ポイント）。</summary>
	public class XF
	{
		private Font mobjFont = new Font();
		public HorizontalAlignments HorizontalAlignment;
		public ushort Pattern;
		public ushort PatternColorIndex;
		public bool UseBorder;
		public ushort TopLineStyle;
		public ushort BottomLineStyle;
		public ushort LeftLineStyle;
		public ushort RightLineStyle;
		public ushort BottomLineColorIndex;
		internal XF() { }
		public Font Font { get { return mobjFont; } }
	}

	public class Font
	{
		public string FontName;
		public ushort Height;
	}
}
